using System;
using System.Collections.Generic;
using System.Data;
using Shared.NucleusEnumerators;

namespace WSecurity
{
    /// <summary>
    /// The permissions of logins on the program's objects. A right is a row of SM_OBJECT_RIGHTS for an object type,
    /// an object id (-1: every object of the type), an access and either a login or a user group; a login holds the
    /// rights given to it and to the groups it is in (USERS_IN_GROUP). FullControl holds every access.
    /// </summary>
    public class CSecurity
    {
        /// <summary>The kinds of access a right gives; the number is stored in SM_OBJECT_RIGHTS.ACCESS_TYPE.</summary>
        public enum SecurityAccess
        {
            View = 1,
            Execute = 2,
            ViewExecute = 3,
            READ_ONLY = 4,
            Edit = 5,
            Write = 6,
            Modify = 7,
            ACCESS_RW = 8,
            ADD = 9,
            CreateNewReport = 10,
            SECURITY_CREATE = 11,
            Delete = 12,
            FullControl = 99,
        }

        private Shared.Tools oTools;

        public CSecurity(ref Shared.Tools oTools)
        {
            this.oTools = oTools;
        }

        /// <summary>
        /// True when sLoginName holds eAccess (or FullControl) on object iObjectId of eObjectType, through a right for
        /// that object or for every object of the type (-1), given to the login or to one of its groups. False with a
        /// message in sMessage otherwise, also when the rights cannot be read.
        /// </summary>
        public bool SM_CheckSecurity(Nucleus_Objects eObjectType, int iObjectId, string sLoginName, SecurityAccess eAccess, ref string sMessage)
        {
            try
            {
                DataSet oDs = new DataSet();
                string sErr = string.Empty;
                Dictionary<string, object> oParameters = new Dictionary<string, object>
                {
                    { "@type", (int)eObjectType }, { "@id", iObjectId }, { "@access", (int)eAccess },
                    { "@full", (int)SecurityAccess.FullControl }, { "@login", sLoginName }
                };
                if (oTools.QueryWithParameters("SELECT COUNT(*) AS RIGHT_ROWS FROM SM_OBJECT_RIGHTS"
                    + " WHERE OBJECT_TYPE = @type AND (OBJECT_ID = @id OR OBJECT_ID = -1) AND ACCESS_TYPE IN (@access, @full)"
                    + " AND (LOGIN_NAME = @login OR GROUP_CODE IN (SELECT GROUP_CODE FROM USERS_IN_GROUP WHERE LOGIN_NAME = @login))",
                    oParameters, ref oDs, ref sErr) != 1)
                {
                    sMessage = "The permissions could not be checked.\n" + sErr;
                    return false;
                }
                if (Convert.ToInt32(oDs.Tables[0].Rows[0]["RIGHT_ROWS"]) > 0)
                    return true;
                sMessage = "You do not have the " + eAccess.ToString().Replace('_', ' ') + " right on "
                    + eObjectType.ToString().Replace('_', ' ') + (iObjectId == -1 ? string.Empty : " " + iObjectId) + ".";
                return false;
            }
            catch (Exception ex)
            {
                sMessage = ex.Message;
                try { oTools.ErrorLog(ex.ToString(), ex.Message, "SM_CheckSecurity", "CSecurity", "WSecurity"); }
                catch { }
                return false;
            }
        }

        /// <summary>
        /// The join and condition that widen a project list under project security beyond the projects the login is a
        /// resource of, to the projects opened to the login or to one of its groups in SM_PROJECT_VIEW_RIGHTS. sJoin gets
        /// "&lt;sJoinType&gt; (...) PVR ON PVR.ORDER_ID = &lt;sAlias&gt;.ORDER_ID" (at most one PVR row per project), sCondition
        /// " OR PVR.ORDER_ID IS NOT NULL " to be joined to the caller's resource condition. A project opened this way comes
        /// once for each of its resource rows in the caller's join.
        /// </summary>
        public void ProjectViewResourcesSecurity(ref string sJoin, ref string sCondition, string sJoinType, string sLoginName, string sAlias)
        {
            string sLogin = oTools.CompileSQL(sLoginName);
            sJoin = " " + sJoinType + " (SELECT DISTINCT ORDER_ID FROM SM_PROJECT_VIEW_RIGHTS WHERE LOGIN_NAME = N'" + sLogin + "'"
                + " OR GROUP_CODE IN (SELECT GROUP_CODE FROM USERS_IN_GROUP WHERE LOGIN_NAME = N'" + sLogin + "')) PVR"
                + " ON PVR.ORDER_ID = " + sAlias + ".ORDER_ID ";
            sCondition = " OR PVR.ORDER_ID IS NOT NULL ";
        }
    }
}
