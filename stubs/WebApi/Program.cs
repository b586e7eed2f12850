// Stand-in for the program's web API server (the service that the gateway classes post JSON requests to).
// A local HTTP service that answers the routes the client calls, from the program's database opened through
// the provider and connection string "Reports" of its config:
//   Security/Relogin                 {LoginName, Token}        -> {Token} a new token for an enabled login, "" otherwise
//   Security/GetSecuirtyOperationLog {Token, filterCriteria}   -> {Token, DataList, ProcessDetails} the rows of
//                                                                 SECURITY_OPERATION_LOG that match the filter
// A request with a token this service did not hand out gets an empty Token and ProcessStatus 0.
// Usage: WebApi.exe [Prefix [ConnectionString]]   (defaults: appSettings Prefix, connection string Reports)
using System;
using System.Collections;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.Common;
using System.Globalization;
using System.IO;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Web.Script.Serialization;

namespace WebApiStandIn
{
    internal static class Program
    {
        private static readonly JavaScriptSerializer oJson = new JavaScriptSerializer { MaxJsonLength = int.MaxValue };
        private static readonly Dictionary<string, string> oTokens = new Dictionary<string, string>();
        private static DbProviderFactory oFactory;
        private static string sConnectionString;

        // The object type comes back by its name, as the report's own rows show it.
        private const string LOG_SQL = "SELECT CASE SOL.OBJECT_TYPE WHEN 0 THEN 'Document' WHEN 1 THEN 'Task' WHEN 2 THEN 'Part' WHEN 5 THEN 'Project' END AS OBJECT_TYPE,"
            + " SOL.OPERATION, SOL.DESCRIPTION, G.GENEALOGY_STRING AS OBJECT_DESCRIPTION, SOL.LOGIN_NAME,"
            + " UM.USER_NAME, O.ORIGIN_NAME, SOL.IP_ADDRESS, SOL.LOG_TIME, UGM.GROUP_DESC FROM SECURITY_OPERATION_LOG SOL"
            + " LEFT JOIN GENEALOGY G ON G.GENO_KEY = SOL.GENO_KEY"
            + " LEFT JOIN USER_MSTR UM ON UM.LOGIN_NAME = SOL.LOGIN_NAME"
            + " LEFT JOIN ORIGIN O ON O.ORIGIN_CODE = UM.ORIGIN_CODE"
            + " LEFT JOIN USERS_IN_GROUP UIG ON UIG.LOGIN_NAME = SOL.LOGIN_NAME AND UIG.IS_PRIMARY = 1"
            + " LEFT JOIN USER_GROUP_MSTR UGM ON UGM.GROUP_CODE = UIG.GROUP_CODE";

        private static int Main(string[] args)
        {
            string sPrefix = args.Length > 0 ? args[0] : ConfigurationManager.AppSettings["Prefix"];
            ConnectionStringSettings oSettings = ConfigurationManager.ConnectionStrings["Reports"];
            if (string.IsNullOrEmpty(sPrefix) || oSettings == null)
            {
                Console.Error.WriteLine("Usage: WebApi.exe Prefix (or appSettings Prefix), with the connection string Reports in the config");
                return 2;
            }
            oFactory = DbProviderFactories.GetFactory(oSettings.ProviderName);
            sConnectionString = args.Length > 1 ? args[1] : oSettings.ConnectionString;
            HttpListener oListener = new HttpListener();
            oListener.Prefixes.Add(sPrefix);
            oListener.Start();
            Console.WriteLine("Listening on " + sPrefix);
            string sBasePath = new Uri(sPrefix.Replace("+", "localhost").Replace("*", "localhost")).AbsolutePath;
            while (true)
            {
                HttpListenerContext oContext = oListener.GetContext();
                try
                {
                    string sRoute = oContext.Request.Url.AbsolutePath.Substring(sBasePath.Length).Trim('/');
                    string sBody;
                    using (StreamReader oReader = new StreamReader(oContext.Request.InputStream, Encoding.UTF8))
                        sBody = oReader.ReadToEnd();
                    Dictionary<string, object> oRequest = oJson.Deserialize<Dictionary<string, object>>(sBody) ?? new Dictionary<string, object>();
                    object oAnswer;
                    if (string.Equals(sRoute, "Security/Relogin", StringComparison.OrdinalIgnoreCase))
                        oAnswer = Relogin(oRequest);
                    else if (string.Equals(sRoute, "Security/GetSecuirtyOperationLog", StringComparison.OrdinalIgnoreCase))
                        oAnswer = SecurityOperationLog(oRequest);
                    else
                    {
                        Send(oContext, 404, new Dictionary<string, object> { { "Message", "No route " + sRoute } });
                        continue;
                    }
                    Send(oContext, 200, oAnswer);
                }
                catch (Exception ex)
                {
                    Send(oContext, 500, new Dictionary<string, object> { { "Message", ex.Message } });
                }
            }
        }

        private static void Send(HttpListenerContext oContext, int iStatus, object oAnswer)
        {
            byte[] bBody = Encoding.UTF8.GetBytes(oJson.Serialize(oAnswer));
            oContext.Response.StatusCode = iStatus;
            oContext.Response.ContentType = "application/json; charset=utf-8";
            oContext.Response.ContentLength64 = bBody.Length;
            oContext.Response.OutputStream.Write(bBody, 0, bBody.Length);
            oContext.Response.Close();
        }

        private static string Text(Dictionary<string, object> oValues, string sKey)
        {
            object oValue;
            return oValues.TryGetValue(sKey, out oValue) && oValue != null ? oValue.ToString() : string.Empty;
        }

        private static DataTable Query(string sSql, Dictionary<string, object> oParameters)
        {
            using (DbConnection oCon = oFactory.CreateConnection())
            {
                oCon.ConnectionString = sConnectionString;
                oCon.Open();
                using (DbCommand oCmd = oCon.CreateCommand())
                {
                    oCmd.CommandText = sSql;
                    foreach (KeyValuePair<string, object> oPair in oParameters)
                    {
                        DbParameter oParameter = oCmd.CreateParameter();
                        oParameter.ParameterName = oPair.Key;
                        oParameter.Value = oPair.Value ?? DBNull.Value;
                        oCmd.Parameters.Add(oParameter);
                    }
                    DataTable oDt = new DataTable();
                    using (DbDataReader oReader = oCmd.ExecuteReader())
                        oDt.Load(oReader);
                    return oDt;
                }
            }
        }

        /// <summary>A new token for an enabled login of USER_MSTR.</summary>
        private static object Relogin(Dictionary<string, object> oRequest)
        {
            string sLogin = Text(oRequest, "LoginName");
            DataTable oDt = Query("SELECT LOGIN_NAME FROM USER_MSTR WHERE LOGIN_NAME = @login AND ISNULL(USERDISABLED, 0) = 0",
                new Dictionary<string, object> { { "@login", sLogin } });
            string sToken = string.Empty;
            if (oDt.Rows.Count > 0)
            {
                sToken = Guid.NewGuid().ToString("N");
                lock (oTokens) oTokens[sToken] = sLogin;
            }
            return new Dictionary<string, object> { { "Token", sToken } };
        }

        /// <summary>
        /// The security operation log rows that match the request's filterCriteria: PROPERTY a column (alias.COLUMN
        /// or COLUMN of the log), OPERATOR 1 =, 9 &gt;=, 10 &lt;=, 13 one of the comma-separated values, joined by
        /// CONDITION_START1 (AND / OR). A value of a *_TIME or *_DATE column is compared as a date.
        /// </summary>
        private static object SecurityOperationLog(Dictionary<string, object> oRequest)
        {
            string sToken = Text(oRequest, "Token");
            bool bKnown;
            lock (oTokens) bKnown = sToken.Length > 0 && oTokens.ContainsKey(sToken);
            if (!bKnown)
                return Response(string.Empty, null, 0, "The session token is not valid; sign in again.");

            StringBuilder sbWhere = new StringBuilder();
            Dictionary<string, object> oParameters = new Dictionary<string, object>();
            IEnumerable oCriteria = oRequest.ContainsKey("filterCriteria") ? oRequest["filterCriteria"] as IEnumerable : null;
            foreach (object oItem in oCriteria ?? new object[0])
            {
                Dictionary<string, object> oCriterion = oItem as Dictionary<string, object>;
                if (oCriterion == null) continue;
                string sProperty = Text(oCriterion, "PROPERTY").Trim();
                if (!Regex.IsMatch(sProperty, @"^([A-Za-z_]+\.)?[A-Za-z_0-9]+$"))
                    return Response(sToken, null, 0, "Unknown property: " + sProperty);
                if (!sProperty.Contains(".")) sProperty = "SOL." + sProperty;
                string sJoin = sbWhere.Length == 0 ? " WHERE " : string.Equals(Text(oCriterion, "CONDITION_START1").Trim(), "OR", StringComparison.OrdinalIgnoreCase) ? " OR " : " AND ";
                int iOperator = Convert.ToInt32(oCriterion.ContainsKey("OPERATOR") ? oCriterion["OPERATOR"] : 1);
                int iDataType = Convert.ToInt32(oCriterion.ContainsKey("DATA_TYPE") ? oCriterion["DATA_TYPE"] : 1);
                bool bDate = sProperty.EndsWith("_TIME", StringComparison.OrdinalIgnoreCase) || sProperty.EndsWith("_DATE", StringComparison.OrdinalIgnoreCase);
                string sValue = Text(oCriterion, "PROPERTY_VALUE");
                List<string> oNames = new List<string>();
                foreach (string sPart in iOperator == 13 ? sValue.Split(',') : new[] { sValue })
                {
                    if (iOperator == 13 && sPart.Trim().Length == 0) continue;
                    string sName = "@p" + oParameters.Count;
                    oParameters[sName] = bDate ? (object)DateTime.Parse(sPart.Trim(), CultureInfo.InvariantCulture)
                        : iDataType == 0 ? (object)Convert.ToInt32(sPart.Trim()) : sPart.Trim();
                    oNames.Add(sName);
                }
                string sCondition;
                switch (iOperator)
                {
                    case 1: sCondition = sProperty + " = " + oNames[0]; break;
                    case 9: sCondition = sProperty + " >= " + oNames[0]; break;
                    case 10: sCondition = sProperty + " <= " + oNames[0]; break;
                    case 13: sCondition = oNames.Count == 0 ? "1 = 0" : sProperty + " IN (" + string.Join(", ", oNames.ToArray()) + ")"; break;
                    default: return Response(sToken, null, 0, "Unknown operator: " + iOperator);
                }
                sbWhere.Append(sJoin).Append(sCondition);
            }
            DataTable oDt = Query(LOG_SQL + sbWhere + " ORDER BY SOL.LOG_TIME", oParameters);
            List<Dictionary<string, object>> oRows = new List<Dictionary<string, object>>();
            foreach (DataRow oDr in oDt.Rows)
            {
                Dictionary<string, object> oRow = new Dictionary<string, object>();
                foreach (DataColumn oColumn in oDt.Columns)
                    oRow[oColumn.ColumnName] = oDr[oColumn] == DBNull.Value ? null : oDr[oColumn];
                oRows.Add(oRow);
            }
            return Response(sToken, oRows, 1, string.Empty);
        }

        private static object Response(string sToken, object oDataList, int iStatus, string sMessage)
        {
            return new Dictionary<string, object>
            {
                { "Token", sToken },
                { "DataList", oDataList },
                { "ProcessDetails", new object[] { new Dictionary<string, object> { { "ProcessStatus", iStatus }, { "ProcessMessage", sMessage } } } },
            };
        }
    }
}
