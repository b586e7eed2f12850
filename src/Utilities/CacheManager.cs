using System;
using System.Collections.Generic;
using System.Data;
using Shared;

namespace Utilities
{
    /// <summary>
    /// Keeps master lists that many screens read, loaded once per program run and handed out as copies.
    /// Known lists: USER_MASTER (LOGIN_NAME, USER_NAME, ORIGIN_CODE, DISPLN_CODE, USERDISABLED).
    /// </summary>
    public class CacheManager
    {
        private static readonly Dictionary<string, string> oQueries = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
        {
            { "USER_MASTER", "*,SELECT LOGIN_NAME, USER_NAME, ORIGIN_CODE, DISPLN_CODE, USERDISABLED FROM USER_MSTR ORDER BY USER_NAME" },
        };
        private static readonly Dictionary<string, DataSet> oCache = new Dictionary<string, DataSet>(StringComparer.OrdinalIgnoreCase);
        private Tools oTools;

        public CacheManager(ref Tools oTools)
        {
            this.oTools = oTools;
        }

        /// <summary>Puts a copy of the list sKey in oDs; on failure oDs is left and sErr holds the message.</summary>
        public void GetFromCache(string sKey, ref DataSet oDs, ref string sErr)
        {
            try
            {
                DataSet oCached;
                lock (oCache)
                {
                    if (!oCache.TryGetValue(sKey, out oCached))
                    {
                        string sSql;
                        if (!oQueries.TryGetValue(sKey, out sSql))
                            throw new Exception("Unknown cache list: " + sKey);
                        oCached = new DataSet();
                        if (oTools.GetData(oTools.Native, new[] { sSql }, ref oCached, ref sErr) != 1)
                            return;
                        oCache[sKey] = oCached;
                    }
                }
                oDs = oCached.Copy();
            }
            catch (Exception ex)
            {
                sErr = ex.Message;
                try { oTools.ErrorLog(ex.ToString(), ex.Message, "GetFromCache", "CacheManager", "Utilities"); }
                catch { }
            }
        }
    }
}
