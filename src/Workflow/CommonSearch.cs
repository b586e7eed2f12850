using System.Data;
using Shared;

namespace Workflow
{
    /// <summary>The workflow module's user search: the program's user pick list (see Search.CommomSearch).</summary>
    public class CommonSearch
    {
        private Tools oTools;

        public CommonSearch(ref Tools oTools)
        {
            this.oTools = oTools;
        }

        /// <summary>Users (LOGIN_NAME, USER_NAME, ROW_STATUS) merged with those already in ods. Returns 1, or -1 with the message in sRemarks.</summary>
        public int Get_SelectUsers(ref DataSet ods, ref string sRemarks)
        {
            return new Search.CommomSearch(ref oTools).Get_SelectUsers(ref ods, ref sRemarks, false, false);
        }
    }
}
