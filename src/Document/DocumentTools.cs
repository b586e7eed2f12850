using System;
using System.Collections.Generic;
using System.Data;
using Shared;

namespace Document
{
    /// <summary>The document module's calls: picking documents (DOC_INFO) and opening a document's file.</summary>
    public class DocumentTools
    {
        private Tools oTools;

        public DocumentTools(ref Tools oTools)
        {
            this.oTools = oTools;
        }

        private const string DOCUMENT_SQL = "SELECT IDOC_ID, DOC_NO, REV_NO_VALUE, DOC_DESCRIPTION, ORDER_ID FROM DOC_INFO ORDER BY DOC_NO";

        /// <summary>
        /// Lets the user pick documents (one with IsSingle or multiple == 0). oDs.Tables[0] gets IDOC_ID,
        /// DOC_NO, REV_NO_VALUE, DOC_DESCRIPTION, ORDER_ID of the chosen ones; sIdocIds lists the documents
        /// chosen before (in) and after (out, "1,2"); strLevel and strFilter are cleared. Returns 1 (also on
        /// Cancel, oDs left as it was), or -1 with the message. DOC_INFO holds the latest revisions only, and
        /// associated documents are not listed, so bLatestRevision and bWithAssociated change nothing.
        /// </summary>
        public int Get_Documents(ref DataSet oDs, bool IsSingle, bool bLatestRevision, bool bWithAssociated, int multiple, ref string sIdocIds,
            ref string strLevel, ref string strFilter, ref string sErr)
        {
            try
            {
                bool bOk = false, bAll = false;
                DataSet oDsBefore = oDs;
                if (Search.SelectionList.Pick(oTools, "Select Documents", DOCUMENT_SQL, null, "IDOC_ID", new[] { "DOC_NO", "REV_NO_VALUE", "DOC_DESCRIPTION" },
                    new[] { "Document No", "Revision", "Description" }, IsSingle || multiple == 0, false, Search.SelectionList.ParseList(sIdocIds),
                    ref oDs, ref bOk, ref bAll, ref sErr) != 1)
                    return -1;
                if (bOk)
                {
                    List<string> oIds = new List<string>();
                    foreach (DataRow oDr in oDs.Tables[0].Rows)
                        if (oDr["ROW_STATUS"].ToString() != "D") oIds.Add(oDr["IDOC_ID"].ToString());
                    sIdocIds = string.Join(",", oIds.ToArray());
                    strLevel = string.Empty;
                    strFilter = string.Empty;
                }
                return 1;
            }
            catch (Exception ex)
            {
                return Failed(ex, "Get_Documents", ref sErr);
            }
        }

        /// <summary>As above, with bMultiSelect choosing several documents; iProjectId &gt; 0 lists only that project's.</summary>
        public int Get_Documents(ref DataSet oDsObject, bool bMultiSelect, bool bLatestRevision, ref string sErr, int iProjectId)
        {
            try
            {
                bool bOk = false, bAll = false;
                string sSql = iProjectId > 0 ? DOCUMENT_SQL.Replace(" ORDER BY", " WHERE ORDER_ID = @project ORDER BY") : DOCUMENT_SQL;
                return Search.SelectionList.Pick(oTools, "Select Documents", sSql, new Dictionary<string, object> { { "@project", iProjectId } }, "IDOC_ID", new[] { "DOC_NO", "REV_NO_VALUE", "DOC_DESCRIPTION" },
                    new[] { "Document No", "Revision", "Description" }, !bMultiSelect, false, null, ref oDsObject, ref bOk, ref bAll, ref sErr);
            }
            catch (Exception ex)
            {
                return Failed(ex, "Get_Documents", ref sErr);
            }
        }

        /// <summary>
        /// Opens the file of document iDocId: of its revision iIntRevNo (DOC_INFO_REV) or, with -1, of the
        /// current one (DOC_INFO). sFilepath gets the local copy, or the message when it fails (-1).
        /// </summary>
        public int View(int iDocId, ref string sFilepath, int iIntRevNo, int iVersion)
        {
            string sErr = string.Empty;
            DataSet oDs = new DataSet();
            string sSql = iIntRevNo < 0 ? "SELECT FILE_ID FROM DOC_INFO WHERE IDOC_ID = @doc" : "SELECT FILE_ID FROM DOC_INFO_REV WHERE IDOC_ID = @doc AND INT_REV_NO = @rev";
            if (oTools.QueryWithParameters(sSql, new Dictionary<string, object> { { "@doc", iDocId }, { "@rev", iIntRevNo } }, ref oDs, ref sErr) != 1 || oDs.Tables[0].Rows.Count == 0 || oDs.Tables[0].Rows[0]["FILE_ID"] == DBNull.Value)
            {
                sFilepath = sErr.Length > 0 ? sErr : "The document has no file.";
                return -1;
            }
            Utilities.DocumentTools oFiles = new Utilities.DocumentTools(ref oTools);
            string sFile = string.Empty;
            if (oFiles.Copy_File(Convert.ToInt32(oDs.Tables[0].Rows[0]["FILE_ID"]), ref sFile, ref sErr) != 1 || oFiles.View(sFile, ref sErr) != 1)
            {
                sFilepath = sErr;
                return -1;
            }
            sFilepath = sFile;
            return 1;
        }

        private int Failed(Exception ex, string sMethod, ref string sErr)
        {
            sErr = ex.Message;
            try { oTools.ErrorLog(ex.ToString(), ex.Message, sMethod, "DocumentTools", "Document"); }
            catch { }
            return -1;
        }
    }
}
