using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace Search
{
    /// <summary>
    /// What every pick list of the program shares: loading the candidates, showing frmSelectList and handing
    /// the choice back in the caller's DataSet, marked by ROW_STATUS the way the callers save it:
    /// 'U' a row that was there before and stays, 'A' a row added by this pick, 'D' a row that was there
    /// before ('U') and is now unchecked. A row added earlier ('A') and now unchecked is dropped.
    /// </summary>
    internal static class SelectionList
    {
        internal const string ROW_STATUS = "ROW_STATUS";

        /// <summary>
        /// Loads sSql (values as @parameters from oParameters, which may be null), lets the user pick (rows whose
        /// sKey is in oPreSelected or in the caller's table start checked) and on OK replaces oDs with the merged
        /// choice. On Cancel oDs is left as it was. Returns 1 (also on Cancel, with bOk false), or -1 with the
        /// database's message.
        /// </summary>
        internal static int Pick(Shared.Tools oTools, string sTitle, string sSql, IDictionary<string, object> oParameters, string sKey, string[] sColumns,
            string[] sCaptions, bool bSingle, bool bMandatory, ICollection<string> oPreSelected, ref DataSet oDs, ref bool bOk, ref bool bAll, ref string sErr)
        {
            DataSet oDsList = new DataSet();
            bOk = false;
            if (oTools.QueryWithParameters(sSql, oParameters, ref oDsList, ref sErr) != 1)
                return -1;
            DataTable oDtList = oDsList.Tables.Count > 0 ? oDsList.Tables[0] : new DataTable();
            return Pick(sTitle, oDtList, sKey, sColumns, sCaptions, bSingle, bMandatory, oPreSelected, ref oDs, ref bOk, ref bAll);
        }

        internal static int Pick(string sTitle, DataTable oDtList, string sKey, string[] sColumns, string[] sCaptions,
            bool bSingle, bool bMandatory, ICollection<string> oPreSelected, ref DataSet oDs, ref bool bOk, ref bool bAll)
        {
            HashSet<string> oChecked = new HashSet<string>(oPreSelected ?? new string[0]);
            if (oDs != null && oDs.Tables.Count > 0 && oDs.Tables[0].Columns.Contains(sKey))
                foreach (DataRow oDr in oDs.Tables[0].Rows)
                    if (!oDs.Tables[0].Columns.Contains(ROW_STATUS) || oDr[ROW_STATUS].ToString() != "D")
                        oChecked.Add(oDr[sKey].ToString().Trim());

            using (frmSelectList oFrm = new frmSelectList(sTitle, oDtList, sKey, sColumns, sCaptions, bSingle, oChecked, bMandatory))
            {
                if (oFrm.ShowDialog() != DialogResult.OK)
                    return 1;
                bOk = true;
                bAll = oFrm.AllSelected;
                oDs = Merge(oDs, oDtList, oFrm.SelectedRows, sKey);
            }
            return 1;
        }

        /// <summary>The caller's first table (or a copy of the candidates' columns) updated to the chosen rows.</summary>
        internal static DataSet Merge(DataSet oDsOld, DataTable oDtList, List<DataRow> oChosen, string sKey)
        {
            DataTable oResult;
            if (oDsOld != null && oDsOld.Tables.Count > 0 && oDsOld.Tables[0].Columns.Count > 0)
                oResult = oDsOld.Tables[0].Copy();
            else
            {
                oResult = oDtList.Clone();
                oResult.TableName = "Table";
                if (oResult.Columns.Contains(frmSelectList.CHECK_COLUMN)) oResult.Columns.Remove(frmSelectList.CHECK_COLUMN);
            }
            if (!oResult.Columns.Contains(sKey))
                oResult.Columns.Add(sKey, oDtList.Columns[sKey].DataType);
            if (!oResult.Columns.Contains(ROW_STATUS))
            {
                oResult.Columns.Add(ROW_STATUS, typeof(string));
                foreach (DataRow oDr in oResult.Rows) oDr[ROW_STATUS] = "U";
            }

            HashSet<string> oChosenKeys = new HashSet<string>();
            foreach (DataRow oDr in oChosen) oChosenKeys.Add(oDr[sKey].ToString().Trim());

            HashSet<string> oKept = new HashSet<string>();
            for (int i = oResult.Rows.Count - 1; i >= 0; i--)
            {
                DataRow oDr = oResult.Rows[i];
                string sValue = oDr[sKey].ToString().Trim();
                if (oChosenKeys.Contains(sValue))
                {
                    if (oDr[ROW_STATUS].ToString() == "D") oDr[ROW_STATUS] = "U";
                    oKept.Add(sValue);
                }
                else if (oDr[ROW_STATUS].ToString() == "U" || oDr[ROW_STATUS].ToString() == "D")
                    oDr[ROW_STATUS] = "D";
                else
                    oResult.Rows.RemoveAt(i);
            }
            foreach (DataRow oDr in oChosen)
            {
                if (oKept.Contains(oDr[sKey].ToString().Trim())) continue;
                DataRow oNew = oResult.NewRow();
                foreach (DataColumn oColumn in oDtList.Columns)
                    if (oColumn.ColumnName != frmSelectList.CHECK_COLUMN && oResult.Columns.Contains(oColumn.ColumnName))
                        oNew[oColumn.ColumnName] = oDr[oColumn];
                oNew[ROW_STATUS] = "A";
                oResult.Rows.Add(oNew);
            }
            oResult.AcceptChanges();
            DataSet oDsNew = new DataSet();
            oDsNew.Tables.Add(oResult);
            return oDsNew;
        }

        /// <summary>The values of a list such as "1,2", "'A','B'" or " N'A', N'B'", without quotes ("'A,B'" is one value).</summary>
        internal static List<string> ParseList(string sList)
        {
            List<string> oValues = new List<string>();
            if (string.IsNullOrEmpty(sList)) return oValues;
            foreach (string sPart in System.Text.RegularExpressions.Regex.Split(sList, ",(?=(?:[^']*'[^']*')*[^']*$)")) // commas outside quotes
            {
                string sValue = sPart.Trim();
                if (sValue.StartsWith("N'")) sValue = sValue.Substring(1);
                if (sValue.Length >= 2 && sValue.StartsWith("'") && sValue.EndsWith("'")) sValue = sValue.Substring(1, sValue.Length - 2).Replace("''", "'");
                if (sValue.Length > 0) oValues.Add(sValue);
            }
            return oValues;
        }

        /// <summary>
        /// "@p0,@p1,..." for the integers of a list such as "1,2," (with bText, for its texts, as in "'A','B'"), each added
        /// to oParameters under sPrefix, for use inside IN (...); a list without such values gives "NULL", which matches nothing.
        /// </summary>
        internal static string InList(string sList, string sPrefix, IDictionary<string, object> oParameters, bool bText = false)
        {
            List<string> oNames = new List<string>();
            foreach (string sValue in ParseList(sList))
            {
                object oValue = sValue;
                if (!bText)
                {
                    int iId;
                    if (!int.TryParse(sValue, out iId)) continue;
                    oValue = iId;
                }
                string sName = "@" + sPrefix + oNames.Count;
                oParameters[sName] = oValue;
                oNames.Add(sName);
            }
            return oNames.Count == 0 ? "NULL" : string.Join(",", oNames.ToArray());
        }
    }
}
