using System;
using System.Data;
using System.Windows.Forms;
using Shared;

namespace RevisionManagement
{
    /// <summary>
    /// Picks revisions of the revision series (REV_SERIES_DTL_MSTR: REV_SERIES_ID, INTERNAL_REV_NO,
    /// EXTERNAL_REV_NO), one or several. The revisions in sRevSeriesID (a quoted list of EXTERNAL_REV_NO)
    /// start checked. After OK, oDsRev.Tables[0] holds the chosen rows; after Cancel oDsRev is null. The
    /// series are the same for every project, so sProjectId and bpIDExist (the caller's context) change nothing.
    /// </summary>
    public class frmShowRevisionSeries : Search.frmSelectList
    {
        public frmShowRevisionSeries(ref Tools oTools, ref string sRevSeriesID, bool bIsSingleSelection, string sProjectId, bool bpIDExist)
            : base("Select Revision", LoadRevisions(oTools), "EXTERNAL_REV_NO", new[] { "EXTERNAL_REV_NO", "INTERNAL_REV_NO" },
                new[] { "Revision", "Internal Revision" }, bIsSingleSelection, Search.SelectionList.ParseList(sRevSeriesID), false)
        {
        }

        public DataSet oDsRev { get; set; }

        private static DataTable LoadRevisions(Tools oTools)
        {
            DataSet oDs = new DataSet();
            string sErr = string.Empty;
            string[] sSQL = { "*,SELECT REV_SERIES_ID, INTERNAL_REV_NO, EXTERNAL_REV_NO FROM REV_SERIES_DTL_MSTR ORDER BY REV_SERIES_ID, INTERNAL_REV_NO" };
            if (oTools.GetData(oTools.Native, sSQL, ref oDs, ref sErr) != 1)
                throw new Exception(sErr);
            return oDs.Tables[0];
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            if (DialogResult == DialogResult.OK)
            {
                oDsRev = new DataSet();
                oDsRev.Tables.Add(SelectedTable());
            }
            base.OnFormClosed(e);
        }
    }
}
