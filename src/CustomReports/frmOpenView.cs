/*
 * Lists saved report views for one report type and opens the chosen one in frmConfigureReport as
 * read-only. On load, two queries go through oTools.GetData into the shared oDs: table 0 fills the
 * public list (MODE=1), and table 1 fills the current login's private list (MODE=0). Focus changes
 * and tab switches copy the focused row's VIEW_NAME into txtReport_Name.Text and its VIEW_ID into
 * txtReport_Name.Tag, and enable or disable btnOpen. Open later parses that Tag back into a view
 * id, so the text box is the only link between the selection and the opened view.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Shared;
using NucleusEnumerators = Shared.NucleusEnumerators;

namespace Reports.CustomReports
{
    public partial class frmOpenView : Form
    {
        /// <summary>
        /// Leaves oTools null, so Load throws at oTools.LoginName; that exception lands in Load's
        /// catch, and the logging call there fails silently too.
        /// </summary>
        public frmOpenView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The ref parameters are only read into fields and never assigned, so nothing flows back
        /// to the caller.
        /// </summary>
        public frmOpenView(ref Tools roTools, ref int riReportType)
        {
            InitializeComponent();
            oTools = roTools;
            iReportType = riReportType;
        }

        /// <summary>
        /// riViewID narrows both lists to that single view; the default of -1 means no filter.
        /// </summary>
        public frmOpenView(ref Tools roTools, ref int riReportType, int riViewID)
        {
            InitializeComponent();
            oTools = roTools;
            iReportType = riReportType;
            iViewID = riViewID;
        }

        #region Events

        private void frmOpenView_Load(object sender, EventArgs e)
        {
            string[] sSQLs = new string[2];
            // The designer selects index 0 (public), so switching to the private tab here raises
            // tcSave_SelectedIndexChanged before any data is bound; both lists are still empty
            // then, so txtReport_Name is cleared.
            tcSave.SelectedTab = tpPrivate;

            oDs = new DataSet();
            int iRecordsAffected = -1;
            string sErrMsg = string.Empty;
            try
            {
                // Doubling single quotes keeps the login inside the N'...' literal below; for
                // example, ab'c becomes ab''c.
                string sLoginName = oTools.LoginName.ToString().Replace("'", "''");

                // Two SELECTs are joined by UNION. Rows with FROM_QBR=0 take their template name
                // from REPORT_TEMPLATE_MASTER, and rows with FROM_QBR=1 take it from
                // QBR_RPT_TEMPLATE_HDR, aliased to TEMPLATE_NAME so both halves share one column
                // list. The string, including its leading "*," prefix, is passed to GetData
                // exactly as built.
                sSQLs[0] = @"*,(SELECT DISTINCT RCV.VIEW_NAME,RCV.VIEW_ID,RCV.MODE,RCV.CREATED_BY,RCV.TEMPLATE_ID,RTM.TEMPLATE_NAME
                                    FROM REPORT_CONFIG_VIEW RCV 
                                    LEFT OUTER JOIN REPORT_PARAMETERS RP ON  RP.VIEW_ID= RCV.VIEW_ID 
                                    LEFT OUTER JOIN REPORT_TEMPLATE_MASTER RTM ON  RTM.TEMPLATE_ID= RCV.TEMPLATE_ID
                                    WHERE RP.REPORT_TYPE= " + iReportType + " AND RCV.MODE=1 AND RCV.FROM_QBR=0)" +
                                    " UNION " +
                                    @"(SELECT DISTINCT RCV.VIEW_NAME,RCV.VIEW_ID,RCV.MODE,RCV.CREATED_BY,RCV.TEMPLATE_ID,QRTH.REPORT_TEMPLATE_NAME AS TEMPLATE_NAME
                                    FROM REPORT_CONFIG_VIEW RCV 
                                    LEFT OUTER JOIN REPORT_PARAMETERS RP ON  RP.VIEW_ID= RCV.VIEW_ID 
                                    LEFT OUTER JOIN QBR_RPT_TEMPLATE_HDR QRTH ON  QRTH.REPORT_TEMPLATE_ID= RCV.TEMPLATE_ID
                                    WHERE RP.REPORT_TYPE= " + iReportType + " AND RCV.MODE=1 AND RCV.FROM_QBR=1)";

                // Same shape as the public query, but it takes MODE=0 rows and only those whose
                // CREATED_BY equals the escaped login.
                sSQLs[1] = @"*,(SELECT DISTINCT RCV.VIEW_NAME,RCV.VIEW_ID,RCV.MODE,RCV.CREATED_BY,RCV.TEMPLATE_ID,RTM.TEMPLATE_NAME
                                FROM REPORT_CONFIG_VIEW RCV 
                                LEFT OUTER JOIN REPORT_PARAMETERS RP ON  RP.VIEW_ID= RCV.VIEW_ID 
                                LEFT OUTER JOIN REPORT_TEMPLATE_MASTER RTM ON  RTM.TEMPLATE_ID= RCV.TEMPLATE_ID
                                WHERE RP.REPORT_TYPE= " + iReportType + " AND RCV.MODE=0 AND RCV.FROM_QBR=0 AND CREATED_BY= N'" + sLoginName + "') " +
                                " UNION " +
                                @"(SELECT DISTINCT RCV.VIEW_NAME,RCV.VIEW_ID,RCV.MODE,RCV.CREATED_BY,RCV.TEMPLATE_ID,QRTH.REPORT_TEMPLATE_NAME AS TEMPLATE_NAME
                                    FROM REPORT_CONFIG_VIEW RCV 
                                    LEFT OUTER JOIN REPORT_PARAMETERS RP ON  RP.VIEW_ID= RCV.VIEW_ID 
                                    LEFT OUTER JOIN QBR_RPT_TEMPLATE_HDR QRTH ON  QRTH.REPORT_TEMPLATE_ID= RCV.TEMPLATE_ID
                                    WHERE RP.REPORT_TYPE= " + iReportType + " AND RCV.MODE=0 AND RCV.FROM_QBR=1 AND CREATED_BY= N'" + sLoginName + "')";

                // The filter is added by text replacement after each FROM_QBR condition; for
                // example, with iViewID 42, "RCV.FROM_QBR=0" becomes "RCV.FROM_QBR=0 AND
                // RCV.VIEW_ID=42". Each query has one =0 half and one =1 half, so every half gets
                // the filter.
                if (iViewID != -1)
                {
                    sSQLs[0] = sSQLs[0].Replace("RCV.FROM_QBR=0", "RCV.FROM_QBR=0 AND RCV.VIEW_ID=" + iViewID).Replace("RCV.FROM_QBR=1", "RCV.FROM_QBR=1 AND RCV.VIEW_ID=" + iViewID);
                    sSQLs[1] = sSQLs[1].Replace("RCV.FROM_QBR=0", "RCV.FROM_QBR=0 AND RCV.VIEW_ID=" + iViewID).Replace("RCV.FROM_QBR=1", "RCV.FROM_QBR=1 AND RCV.VIEW_ID=" + iViewID);
                }
                // A return of -1 skips all binding and leaves both lists empty. The code reads
                // table 0 as public and table 1 as private, in the same order as sSQLs.
                iRecordsAffected = this.oTools.GetData(this.oTools.Native, sSQLs, ref oDs, ref sErrMsg);
                if (iRecordsAffected != -1)
                {
                    if (oDs != null && oDs.Tables != null)
                    {

                        // Only the public table gets a primary key, on VIEW_ID; the private table
                        // has none.
                        oDs.Tables[0].PrimaryKey = new DataColumn[] { oDs.Tables[0].Columns["VIEW_ID"] };
                        xtlPublicView.KeyFieldName = "VIEW_Id";
                        xtlPublicView.DataSource = oDs.Tables[0].DefaultView;
                        xtlPrivate.KeyFieldName = "VIEW_Id";
                        xtlPrivate.DataSource = oDs.Tables[1].DefaultView;
                    }
                    // When a list has rows, its first row is focused so a view starts out
                    // preselected. The private list is handled second, matching the tab chosen
                    // above.
                    if (xtlPublicView.Nodes.Count > 0)
                    {
                        xtlPublicView.FocusedNode = xtlPublicView.Nodes.FirstNode;
                    }
                    if (xtlPrivate.Nodes.Count > 0)
                    {
                        xtlPrivate.FocusedNode = xtlPrivate.Nodes.FirstNode;
                    }
                }
            }
            catch (Exception ex)
            {
                // The error is logged under "LoadData"; the inner empty catch swallows any failure
                // of the logging itself, such as a null oTools.
                try
                {
                    this.oTools.ErrorLog(ex.ToString(), ex.Message, "LoadData", this.Name, "Masters");
                }
                catch
                {
                }
            }
            finally
            {
                sSQLs = null;
            }
        }


        /// <summary>
        /// On the public list, btnOpen depends only on the login having FullControl on the report
        /// builder object, not on the focused row. The row's name and id are then copied into the
        /// text box for Open to use.
        /// </summary>
        private void xtlPublicView_FocusedNodeChanged(object sender, DevExpress.XtraTreeList.FocusedNodeChangedEventArgs e)
        {
            WSecurity.CSecurity oSecurity = new WSecurity.CSecurity(ref this.oTools);
            bool bSecurityStatus = false;
            string sSecurityDenyMsg = string.Empty;
            try
            {
                if (xtlPublicView.Selection[0] != null)
                {
                    // check the security for each report
                    bSecurityStatus = oSecurity.SM_CheckSecurity(NucleusEnumerators.Nucleus_Objects.NRS_Reports_Builder,
                                    -1, oTools.LoginName, WSecurity.CSecurity.SecurityAccess.FullControl, ref sSecurityDenyMsg);
                    if (!bSecurityStatus)
                    {
                        btnOpen.Enabled = false;
                    }
                    else
                        btnOpen.Enabled = true;

                    // Tag holds VIEW_ID as a string; Open converts it back with Convert.ToInt32.
                    txtReport_Name.Text = xtlPublicView.Selection[0]["VIEW_NAME"].ToString();
                    txtReport_Name.Tag = xtlPublicView.Selection[0]["VIEW_ID"].ToString();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Wrench Enterprise", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            finally
            {
                oSecurity = null;
            }
        }
        
        /// <summary>
        /// On the private list, btnOpen is enabled only when the row's CREATED_BY matches the
        /// login, ignoring case through ToUpper; for example, "abc" and "ABC" match.
        /// </summary>
        private void xtlPrivate_FocusedNodeChanged(object sender, DevExpress.XtraTreeList.FocusedNodeChangedEventArgs e)
        {
            try
            {
                if (xtlPrivate.Selection[0] != null)
                {
                    if (!oTools.LoginName.ToString().ToUpper().Equals(xtlPrivate.Selection[0]["CREATED_BY"].ToString().ToUpper()))
                    {
                       btnOpen.Enabled = false;
                    }
                    else
                         btnOpen.Enabled = true;

                    txtReport_Name.Text = xtlPrivate.Selection[0]["VIEW_NAME"].ToString();
                    txtReport_Name.Tag = xtlPrivate.Selection[0]["VIEW_ID"].ToString();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Wrench Enterprise", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            finally
            {

            }
        }

        /// <summary>
        /// Open shows its own errors in a message box, so this catch logs only exceptions that
        /// escape it.
        /// </summary>
        private void btnOpen_Click(object sender, EventArgs e)
        {
            try
            {
                Open();
            }
            catch (Exception ex)
            {
                try
                {
                    this.oTools.ErrorLog(ex.ToString(), ex.Message, "btnOpen_Click", this.Name, "Reports");
                }
                catch
                {
                }
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            try
            {
                this.Close();
            }
            catch (Exception ex)
            {
                try
                {
                    this.oTools.ErrorLog(ex.ToString(), ex.Message, "btnClose_Click", this.Name, "Reports");
                }
                catch
                {
                }
            }
        }

        #endregion

        #region functions

        /// <summary>
        /// The local oDs and iViewID hide the fields of the same names, so the loaded lists and any
        /// view id given to the constructor are left untouched here.
        /// </summary>
        private void Open()
        {
            string[] sSQLs = new string[1];
            string sErrMsg = string.Empty;
            DataSet oDs = new DataSet();
            int iRecordsAffected = -1;
            int iViewID = -1;
            try
            {
                // If the text box is empty or its Tag is null, iViewID stays -1 and the query runs
                // for VIEW_ID=-1. A non-numeric Tag makes Convert.ToInt32 throw, which is reported
                // in the message box below.
                if (!txtReport_Name.Text.Equals(string.Empty))
                {
                    if (txtReport_Name.Tag != null)
                    {
                        iViewID = Convert.ToInt32(txtReport_Name.Tag.ToString());
                    }
                }
                // to populate report definition from REPORT_PARMETERS table
                sSQLs[0] = "*,SELECT RPD.ID,RPD.SORT_ID,RP.REPORT_TYPE,RP.PARM_ID,RP.SELECTED_ID, " +
                           "CASE WHEN RP.SELECTED_VALUE = 'NULL' THEN '' ELSE RP.SELECTED_VALUE END "+
                            " AS  SELECTED_VALUE, RP.IS_VARIABLE as ICHK," +
                         " RP.VIEW_ID,RPD.PARM_NAME,RPD.SELECTION_TYPE,'' as SELECTION ,RCV.TEMPLATE_ID, RCV.MODE,RCV.CREATED_BY, RP.IS_SELECT_ALL,IS_SINGLE " +
                         " FROM REPORT_PARAMETERS RP " +
                         " LEFT OUTER JOIN RPT_PARM_DEF RPD ON RP.FIELD_ID=RPD.ID " +
                         " LEFT OUTER JOIN REPORT_CONFIG_VIEW RCV on RCV.VIEW_ID=RP.VIEW_ID" +
                         " WHERE RP.VIEW_ID=" + iViewID + " ORDER BY SORT_ID ";

                iRecordsAffected = this.oTools.GetData(this.oTools.Native, sSQLs, ref oDs, ref sErrMsg);

                // The dialog opens only when at least one parameter row was returned; otherwise
                // the method ends without any message.
                if (iRecordsAffected > 0)
                {
                    if (oDs != null && oDs.Tables.Count > 0 && oDs.Tables[0].Rows.Count > 0)
                    {
                        bool IsReadOnly = true;
                        // IsReadOnly is true and goes in by ref; its value is not read again after
                        // the dialog closes.
                        frmConfigureReport oConfigReports = new frmConfigureReport(ref this.oTools,
                                oDs, ref IsReadOnly, iReportType);

                        // The dialog is modal. After it closes, a non-empty ReportName, together
                        // with TemplateName, is written into the selected row of whichever tab is
                        // current, and into the text box.
                        oConfigReports.ShowDialog();
                        if (tcSave.SelectedTab == tpPrivate)
                        {
                            if (xtlPrivate.Selection.Count > 0 && oConfigReports.ReportName != string.Empty)
                            {
                                xtlPrivate.Selection[0]["VIEW_NAME"] = oConfigReports.ReportName;
                                xtlPrivate.Selection[0]["TEMPLATE_NAME"] = oConfigReports.TemplateName;
                                txtReport_Name.Text = oConfigReports.ReportName;
                            }
                        }
                        else
                        {
                            if (xtlPublicView.Selection.Count > 0 && oConfigReports.ReportName != string.Empty)
                            {
                                xtlPublicView.Selection[0]["VIEW_NAME"] = oConfigReports.ReportName;
                                xtlPublicView.Selection[0]["TEMPLATE_NAME"] = oConfigReports.TemplateName;
                                txtReport_Name.Text = oConfigReports.ReportName;
                            }
                        }
                        // A form shown with ShowDialog is not disposed when it closes, so it is
                        // disposed here after its properties have been read.
                        oConfigReports.Dispose();
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, oTools.ApplicationName , MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            finally
            {
                sSQLs = null;
            }
        }

        #endregion


        /// <summary>
        /// A double click on the public list repeats the FullControl check. When the check fails,
        /// the deny message is shown only if it is non-empty, and the view is not opened.
        /// </summary>
        private void xtlPublicView_DoubleClick(object sender, EventArgs e)
        {            
            WSecurity.CSecurity oSecurity = new WSecurity.CSecurity(ref this.oTools);
            bool bSecurityStatus = false;
            string sSecurityDenyMsg = string.Empty;
            try
            {
                if (xtlPublicView.Selection.Count > 0)
                {
                    bSecurityStatus = oSecurity.SM_CheckSecurity(NucleusEnumerators.Nucleus_Objects.NRS_Reports_Builder,
                                    -1, oTools.LoginName, WSecurity.CSecurity.SecurityAccess.FullControl, ref sSecurityDenyMsg);
                    if (!bSecurityStatus)
                    {
                        if (sSecurityDenyMsg.Trim().Length > 0)
                            MessageBox.Show(sSecurityDenyMsg, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    Open();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            finally
            {
                oSecurity = null;
            }
        }

        /// <summary>
        /// A double click on the private list opens the view with no security or creator check,
        /// unlike the public handler.
        /// </summary>
        private void xtlPrivate_DoubleClick(object sender, EventArgs e)
        {
            string sErrMsg = string.Empty;
            try
            {
                if (xtlPrivate.Selection.Count > 0)
                {
                    Open();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            finally
            {

            }
        }

        /// <summary>
        /// Selection[0] is read without checking the count, so an empty list throws; the exception
        /// is logged under this handler's name.
        /// </summary>
        private void tcSave_TabIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (tcSave.SelectedTab == tpPrivate)
                {
                    txtReport_Name.Text = xtlPrivate.Selection[0]["VIEW_NAME"].ToString();
                    txtReport_Name.Tag = xtlPrivate.Selection[0]["VIEW_ID"].ToString();
                }
                else
                {
                    txtReport_Name.Text = xtlPublicView.Selection[0]["VIEW_NAME"].ToString();
                    txtReport_Name.Tag = xtlPublicView.Selection[0]["VIEW_ID"].ToString();
                }
            }
            catch (Exception ex)
            {
                try
                {
                    this.oTools.ErrorLog(ex.ToString(), ex.Message, "tcSave_TabIndexChanged", this.Name, "Reports");
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// btnOpen is enabled first, then disabled if the check fails. The private tab requires
        /// Delete access and the public tab requires FullControl, and the private branch here does
        /// not compare CREATED_BY.
        /// </summary>
        private void tcSave_SelectedIndexChanged(object sender, EventArgs e)
        {
            WSecurity.CSecurity oSecurity = new WSecurity.CSecurity(ref this.oTools);
            bool bSecurityStatus = false;
            string sSecurityDenyMsg = string.Empty;
            btnOpen.Enabled = true;

            try
            {
                if (tcSave.SelectedTab ==tpPrivate)
                {
                    bSecurityStatus = oSecurity.SM_CheckSecurity( NucleusEnumerators.Nucleus_Objects.NRS_Reports_Builder,    
                                    -1, oTools.LoginName, WSecurity.CSecurity.SecurityAccess.Delete, ref sSecurityDenyMsg);
                    if (!bSecurityStatus)
                    {
                        btnOpen.Enabled = false;
                    }
                    if (xtlPrivate.Selection.Count >  0)
                    {
                        txtReport_Name.Text = xtlPrivate.Selection[0]["VIEW_NAME"].ToString();
                        txtReport_Name.Tag = xtlPrivate.Selection[0]["VIEW_ID"].ToString();
                    }
                    else
                    {
                        // Only Text is cleared and Tag keeps its old id, but Open checks Text
                        // first, so an empty Text still gives view id -1.
                        txtReport_Name.Text = string.Empty; ;
                    }
                }
                else
                {
                     bSecurityStatus = oSecurity.SM_CheckSecurity(NucleusEnumerators.Nucleus_Objects.NRS_Reports_Builder,
                                     -1, oTools.LoginName, WSecurity.CSecurity.SecurityAccess.FullControl, ref sSecurityDenyMsg);
                     if (!bSecurityStatus)
                     {
                         btnOpen.Enabled = false;
                     }
                     if (xtlPublicView.Selection.Count > 0)
                     {
                         txtReport_Name.Text = xtlPublicView.Selection[0]["VIEW_NAME"].ToString();
                         txtReport_Name.Tag = xtlPublicView.Selection[0]["VIEW_ID"].ToString();
                     }
                     else
                     {
                         // Exceptions from either branch are swallowed by the empty catch below,
                         // with no message or log.
                         txtReport_Name.Text = string.Empty;
                     }
                }
            }
            catch
            {
            }
        }
    }
}
