using System;
using System.Collections.Generic;
using System.Data;

namespace WSecurity
{
    /// <summary>The administrative roles of a login.</summary>
    public class Tools
    {
        private Shared.Tools oTools;

        public Tools(ref Shared.Tools oTools)
        {
            this.oTools = oTools;
        }

        /// <summary>
        /// 1 when the login is a report administrator: a row of SM_REPORT_ADMINS names the login itself or a group the
        /// login is in (USERS_IN_GROUP); 0 otherwise. 0 also when the roles cannot be read (the message is in sErrMsg),
        /// so that a failure never grants administration.
        /// </summary>
        public int GetAdminAccess(string sLoginName, ref string sErrMsg)
        {
            try
            {
                DataSet oDs = new DataSet();
                if (oTools.QueryWithParameters("SELECT COUNT(*) AS ADMIN_ROWS FROM SM_REPORT_ADMINS WHERE LOGIN_NAME = @login"
                    + " OR GROUP_CODE IN (SELECT GROUP_CODE FROM USERS_IN_GROUP WHERE LOGIN_NAME = @login)",
                    new Dictionary<string, object> { { "@login", sLoginName } }, ref oDs, ref sErrMsg) != 1)
                    return 0;
                return Convert.ToInt32(oDs.Tables[0].Rows[0]["ADMIN_ROWS"]) > 0 ? 1 : 0;
            }
            catch (Exception ex)
            {
                sErrMsg = ex.Message;
                try { oTools.ErrorLog(ex.ToString(), ex.Message, "GetAdminAccess", "Tools", "WSecurity"); }
                catch { }
                return 0;
            }
        }
    }
}
