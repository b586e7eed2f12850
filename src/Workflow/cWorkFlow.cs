using System.Data;
using Shared;

namespace Workflow
{
    /// <summary>Workflow helpers used by the reports.</summary>
    public class cWorkFlow
    {
        private Tools oTools;

        public cWorkFlow(ref Tools oTools)
        {
            this.oTools = oTools;
        }

        /// <summary>The distinct combinations of the columns sFieldName in oDtSource, as a new table of those columns.</summary>
        public DataTable SelectDistinct(DataTable oDtSource, string[] sFieldName)
        {
            return new DataView(oDtSource).ToTable(true, sFieldName);
        }
    }
}
