/*
 * Lists the saved custom reports that the current login may see and runs the chosen action on the
 * selected item. Each action follows the same path: read the report id from the item's Tag, query
 * that report's rows, check access, then open a dialog or run SQL. Open and OpenWith load the
 * report with all its criteria rows. They show the variable-parameter dialog when any row has
 * IS_VARIABLE=1, and the fixed-criteria dialog otherwise; they differ in the bIsOpen value they
 * share with those dialogs. ManageSingleView opens the report editor, Deleteview removes the
 * report, and CreateShortCut adds a desktop shortcut row; the calling handlers reload the list
 * with FillData afterwards. The icon or list display choice is read from MESSAGE_SETTING on load
 * and written back on every toggle.
 */
#region Namespace Inclusions

using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using WSecurity;
using Shared;
using NucleusEnumerators = Shared.NucleusEnumerators;

#endregion

namespace Reports.SPBR
{
    #region CLASS frmSPRSelectedReports

    public class frmSPRSelectedReports : System.Windows.Forms.Form
    {
        #region Data Members

        /// <summary>
        /// Shared Tools instance handed in by the constructor; it supplies the login name, the
        /// Native connection, GetData, ExecuteSQL, CompileSQL, error logging and help, and it is
        /// passed on to every dialog opened from here.
        /// </summary>
        Shared.Tools oTools;
        /// <summary>
        /// Set to true by Open and to false by OpenWith just before the criteria dialogs are built;
        /// those dialogs receive it by ref, so they read this field directly and can change it.
        /// </summary>
        private bool bIsOpen = false;
        /// <summary>
        /// Holds the name of the last report loaded. FillData sets it to the first listed report,
        /// and Open, OpenWith and ManageSingleView overwrite it with the selected report's name
        /// before passing it to a dialog.
        /// </summary>
        private string sReportName = string.Empty;

        #endregion

        /// <summary>
        /// Keeps the caller's Tools instance; every query, access check and child dialog on this
        /// form uses it.
        /// </summary>
        public frmSPRSelectedReports(ref Shared.Tools roTools)
        {
            oTools = roTools;

            InitializeComponent();
        }

        #region Events

        /// <summary>
        /// Opens the report creation dialog modally. The list is reloaded only after the dialog
        /// closes, so a newly saved report appears straight away.
        /// </summary>
        private void lblConfiReport_Click(object sender, System.EventArgs e)
        {
            try
            {
                frmSPBRCreateReports objNew = new frmSPBRCreateReports(ref oTools);
                objNew.ShowDialog();
                FillData();
            }
            catch (System.Exception)
            { }
        }
        
        /// <summary>
        /// Opens the manage dialog modally, then reloads the list so that renamed or removed
        /// reports are reflected.
        /// </summary>
        private void lblManage_Click(object sender, System.EventArgs e)
        {
            try
            {
                frmSPBRManageView objNew = new frmSPBRManageView(ref oTools);
                objNew.ShowDialog();
                FillData();
            }
            catch (System.Exception)
            { }
        }

        /// <summary>
        /// Sets up the window buttons, fills the list, then applies the display mode stored for
        /// this login before applying the colour scheme.
        /// </summary>
        private void frmSPRSelectedReports_Load(object sender, System.EventArgs e)
        {
            try
            {
                string[] szSQL_ = new string[1];
                string szMsg_ = string.Empty;
                DataSet ods = new DataSet();
                int iRes = -1;

                // The minimise, restore and close buttons on the tool strip are shown only while
                // the form is maximised; the Resize handler repeats this rule.
                if (this.WindowState == FormWindowState.Maximized)
                {
                    this.tsbMinimise.Visible = true;
                    this.tsbRestore.Visible = true;
                    this.tsbClose.Visible = true;
                }
                else
                {
                    this.tsbMinimise.Visible = false;
                    this.tsbRestore.Visible = false;
                    this.tsbClose.Visible = false;
                }

                FillData();
                int iValue = 0;
                // Reads this login's stored CONFIG_REPORT value. Like every query this form sends
                // to GetData, the string begins with "*,", and the login name is passed through
                // CompileSQL before it is placed in the quoted literal.
                szSQL_[0] = "*,SELECT CONFIG_REPORT FROM MESSAGE_SETTING WHERE LOGIN_NAME =  N'" + oTools.CompileSQL(oTools.LoginName) + "'";
                iRes = oTools.GetData(oTools.Native, szSQL_, ref ods, ref szMsg_);

                // This method treats a result of exactly 1 as success, while the other methods
                // accept any result above 0.
                if (iRes == 1)
                {
                    if (ods != null && ods.Tables.Count > 0 && ods.Tables[0].Rows.Count > 0)
                    {
                        // TryParse sets iValue to 0 when the value is empty or not numeric, so a
                        // missing setting falls back to icon view. A stored "1" selects List view
                        // and sets the link text to offer icon view. Any other number leaves the
                        // view as the designer set it.
                        int.TryParse(ods.Tables[0].Rows[0]["CONFIG_REPORT"].ToString(), out iValue);
                        if (iValue == 0)
                        {
                            this.lVSPBR.View = View.LargeIcon;
                            this.lnklblShowInListView.Text = "Switch to List View";
                        }
                        else if (iValue == 1)
                        {
                            this.lVSPBR.View = View.List;
                            this.lnklblShowInListView.Text = "Switch to Icon View";
                        }
                    }

                    // Both image lists are attached whenever the query succeeds, even when no
                    // setting row exists for this login.
                    this.lVSPBR.LargeImageList = this.imgImagesReport32;
                    this.lVSPBR.SmallImageList = this.imgImagesReport16;
                }

                // The colour scheme is applied last, after the list and view mode are in place.
                iRes = oTools.changeColour(this, null, ref szMsg_);
            }
            catch (System.Exception ex)
            {
                // Any failure during load is shown as an information message, and the form stays
                // open.
                string szMsg = ex.Message;
                MessageBox.Show(szMsg, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// To fill the List View
        /// </summary>
        private void FillData()
        {
            string[] szSQL = new string[1];
            DataSet oDs = new DataSet();
            string szErr = string.Empty;

            try
            {
                // Returns the reports flagged ACCESSIBILITY = 1 plus those created by the current
                // login, so another user's private reports never appear.
                szSQL[0] = "*,SELECT CONFIG_REPORT_ID,CONFIG_REPORT_NAME,REPORT_TEMPLATE_ID FROM SPR_CONFIG_REPORT " +
                    " where ACCESSIBILITY = 1 or created_by =   N'" + oTools.CompileSQL(oTools.LoginName) + "'";
                // If GetData does not return a positive result, the list keeps whatever items it
                // already had.
                if (oTools.GetData(oTools.Native, szSQL, ref oDs, ref szErr) > 0)
                {
                    if (oDs != null && oDs.Tables.Count > 0 && oDs.Tables[0].Rows.Count > 0)
                    {
                        // sReportName takes the first returned report's name, which is not
                        // necessarily the one the user later selects.
                        sReportName = oDs.Tables[0].Rows[0]["CONFIG_REPORT_NAME"].ToString();
                        // The list is cleared only once a non-empty result is in hand, so the
                        // reload replaces the old items rather than adding to them.
                        this.lVSPBR.Clear();
                        foreach (DataRow dr in oDs.Tables[0].Rows)
                        {
                            // Image index 0 is used because each report image list holds a single
                            // image.
                            ListViewItem item1 = new ListViewItem(dr["CONFIG_REPORT_NAME"].ToString(), 0);
                            this.lVSPBR.Items.AddRange(new System.Windows.Forms.ListViewItem[] { item1 });

                            lVSPBR.LargeImageList = imgImagesReport32;
                            item1.StateImageIndex = 0;
                            item1.ForeColor = System.Drawing.Color.White;
                            // The Tag stores CONFIG_REPORT_ID as a string. Every action method
                            // turns it back into an int with Convert.ToInt32, so this is the only
                            // link between a list item and its database row.
                            item1.Tag = dr["CONFIG_REPORT_ID"].ToString();

                        }
                    }
                    else
                    {
                        // A successful query that returns no rows empties the list.
                        this.lVSPBR.Clear();
                    }
                }

            }
            catch (System.Exception ex)
            {
                // The error is shown to the user and also written to the error log under this
                // form's name and the Reports module.
                MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                oTools.ErrorLog(ex.ToString(), ex.Message, "", this.Name, "Reports");
            }
            finally
            {
            }
        }

        /// <summary>
        /// To fire the open Load; riReportId names the report in place of the selected item (the report editor's
        /// Generate Report opens the report it has just saved).
        /// </summary>
        public void Open(int? riReportId = null)
        {
            int? lReportId = riReportId;
            string[] szSQL = new string[1];
            string szMsg = string.Empty;
            DataSet ds = new DataSet();
            DataTable dtFilter = null;
            DataTable dtCriteria = null;
            // Marks this as the Open path; the fixed-criteria dialog and the variable dialog both
            // receive this flag by ref.
            this.bIsOpen = true;
            WSecurity.CSecurity oSecurity = new CSecurity(ref oTools);
            bool IsAssigned = false;
            try
            {
                // With nothing selected, the exception below goes to the catch block, which shows
                // it as a warning.
                if (lReportId != null || lVSPBR.SelectedItems.Count > 0)
                {
                    if (lReportId != null || this.lVSPBR.SelectedItems[0].Tag != null)
                    {
                        // A Tag that is not numeric makes Convert.ToInt32 throw, and the catch
                        // block shows that error message.
                        lReportId = lReportId ?? Convert.ToInt32(this.lVSPBR.SelectedItems[0].Tag.ToString());
                        if (lReportId != null)
                        {
                            // Joins the report header to its saved criteria rows, their parameter
                            // definitions, the template header and its stored procedure. The left
                            // joins keep the header even when a report has no saved criteria; it
                            // then comes back as one row with empty criteria columns. Rows are
                            // ordered by PARAM_ID.
                            szSQL[0] = "*,SELECT SCR.CONFIG_REPORT_ID,SCR.CONFIG_REPORT_NAME,SCR.REPORT_TEMPLATE_ID," +
                                "  SGRD.GEN_REPORT_ID,SGRD.PARAM_ID,SGRD.SELECTED_ID,SGRD.SELECTED_VALUE,SGRD.IS_VARIABLE,SGRD.IS_SINGLE," +
                                " SIPD.PARAM_ID,SIPD.PARAM_NAME,SIPD.FIELD_NAME,SIPD.SELECTION_TYPE,SIPD.SQL,SIPD.INPUT_TYPE," +
                                " SSD.SP_NAME,SSD.SP_ID,SCR.CREATED_BY,'' as SELECTION,SCR.ACCESSIBILITY,SCR.IS_CONVERT_TO_PDF " +
                                " FROM SPR_CONFIG_REPORT SCR " +
                                " LEFT OUTER JOIN SPR_GEN_REPORT_DTLS SGRD ON SGRD.CONFIG_REPORT_ID=SCR.CONFIG_REPORT_ID" +
                                " LEFT OUTER JOIN SPR_INPUT_PARM_DEF SIPD ON SIPD.PARAM_ID=SGRD.PARAM_ID" +
                                " LEFT OUTER JOIN SPR_RPT_TEMPLATE_HDR SSI ON SCR.REPORT_TEMPLATE_ID=SSI.REPORT_TEMPLATE_ID" +
                                " LEFT OUTER JOIN SPR_SP_DETAILS SSD ON SSD.SP_ID=SSI.SP_ID" +
                                " WHERE SCR.CONFIG_REPORT_ID=" + lReportId + " ORDER BY SIPD.PARAM_ID";

                            if (oTools.GetData(oTools.Native, szSQL, ref ds, ref szMsg) > 0)
                            {
                                if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                                {
                                    // The header columns repeat on every joined row, so the first
                                    // row supplies the name, accessibility and creator.
                                    sReportName = ds.Tables[0].Rows[0]["CONFIG_REPORT_NAME"].ToString();
                                    // ACCESSIBILITY 0 means only the creator may open the report.
                                    // The login name and CREATED_BY are compared after ToUpper, so
                                    // "abc" matches "ABC". Any other value defers to the View
                                    // right in the security module.
                                    if (Convert.ToInt32(ds.Tables[0].Rows[0]["ACCESSIBILITY"].ToString()) == 0)
                                    {
                                        if (!oTools.LoginName.ToString().ToUpper().Equals(ds.Tables[0].Rows[0]["CREATED_BY"].ToString().ToUpper()))
                                        {
                                            throw new Exception("You don't have enough permissions to view this Report");
                                        }
                                    }
                                    else
                                    {
                                        // When the right is refused, any message from the security
                                        // check is shown and the method returns without opening a
                                        // dialog.
                                        IsAssigned = oSecurity.SM_CheckSecurity(NucleusEnumerators.Nucleus_Objects.SPBR_REPORTS, -1,
                                                                  oTools.LoginName, CSecurity.SecurityAccess.View, ref szMsg);
                                        if (!IsAssigned)
                                        {
                                            if (szMsg.Length > 0)
                                                MessageBox.Show(szMsg, "Wrench Enterprise", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                            return;
                                        }
                                    }

                                    // Copies the loaded table, filters the copy's view to rows
                                    // where IS_VARIABLE=1, and turns the filtered view into
                                    // dtFilter. For example, three criteria rows with IS_VARIABLE
                                    // 0, 1, 0 give one row, which selects the variable dialog.
                                    // Rows where IS_VARIABLE is null, as for a report with no
                                    // criteria, do not pass the filter.
                                    string szFilter = "IS_VARIABLE=1";
                                    dtCriteria = ds.Tables[0].DefaultView.ToTable();
                                    dtCriteria.DefaultView.RowFilter = szFilter;
                                    dtFilter = dtCriteria.DefaultView.ToTable();

                                    if (dtFilter != null && dtFilter.Rows.Count < 1)
                                    {
                                        // No variable criteria: the saved criteria are used as
                                        // they are. The whole data set is passed by ref along with
                                        // bIsOpen and the report name.
                                        frmSPBRSelectedReportCriteria frmReoprt = new frmSPBRSelectedReportCriteria(ref oTools, ref ds, ref this.bIsOpen, this.sReportName);
                                        frmReoprt.ShowDialog();
                                    }
                                    else
                                    {
                                        // At least one variable criterion: this dialog lets the
                                        // user enter values before the report runs. It receives
                                        // the data set by value and bIsOpen by ref.
                                        frmSPBRVariableParameters frmVariableReoprt = new frmSPBRVariableParameters(ref oTools, ds, ref this.bIsOpen, this.sReportName);
                                        frmVariableReoprt.ShowDialog();
                                    }

                                }
                            }
                        }

                    }
                }
                else
                {
                    // This message reaches the user through the catch block below.
                    throw new Exception("Select atleast one item");
                }
            }
            catch (System.Exception ex)
            {
                // Permission refusals thrown above, selection errors and query errors all end here
                // as a single warning.
                MessageBox.Show(ex.Message, "Wrench Enterprise", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            finally
            {
            }
        }

        private void tsmIOpen_Click(object sender, EventArgs e)
        {
            this.Open();
        }

        private void navBarOpen_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            this.Open();
        }

        private void tsmIOpenWith_Click(object sender, EventArgs e)
        {
            this.OpenWith();
        }
        
        private void OpenWith()
        {
            string[] szSQL = new string[1];
            string szMsg = string.Empty;
            DataSet ds = new DataSet();
            DataTable dtCriteria = null;
            DataTable dtFilter = null;
            // Marks this as the OpenWith path; it is set before any check, so it is already false
            // even if the method stops early.
            this.bIsOpen = false;
            int? lReportId = null;
            WSecurity.CSecurity oSecurity = new CSecurity(ref oTools);
            try
            {
                if (lVSPBR.SelectedItems.Count > 0)
                {
                    if (this.lVSPBR.SelectedItems[0].Tag != null)
                    {
                        lReportId = Convert.ToInt32(this.lVSPBR.SelectedItems[0].Tag.ToString());
                        if (lReportId != null)
                        {
                            // Same joined query as Open: the report header, its criteria,
                            // parameter definitions, template and stored procedure, ordered by
                            // PARAM_ID.
                            szSQL[0] = "*,SELECT SCR.CONFIG_REPORT_ID,SCR.CONFIG_REPORT_NAME,SCR.REPORT_TEMPLATE_ID,  " +
                                "SGRD.GEN_REPORT_ID,SGRD.PARAM_ID,SGRD.SELECTED_ID,SGRD.SELECTED_VALUE,SGRD.IS_VARIABLE,SGRD.IS_SINGLE," +
                                " SIPD.PARAM_ID,SIPD.PARAM_NAME,SIPD.FIELD_NAME,SIPD.SELECTION_TYPE,SIPD.SQL,SIPD.INPUT_TYPE," +
                                " SSD.SP_NAME,SSD.SP_ID,SCR.CREATED_BY,'' as SELECTION,SCR.ACCESSIBILITY,SCR.IS_CONVERT_TO_PDF" +
                                " FROM SPR_CONFIG_REPORT SCR " +
                                " LEFT OUTER JOIN SPR_GEN_REPORT_DTLS SGRD ON SGRD.CONFIG_REPORT_ID=SCR.CONFIG_REPORT_ID" +
                                " LEFT OUTER JOIN SPR_INPUT_PARM_DEF SIPD ON SIPD.PARAM_ID=SGRD.PARAM_ID" +
                                " LEFT OUTER JOIN SPR_RPT_TEMPLATE_HDR SSI ON SCR.REPORT_TEMPLATE_ID=SSI.REPORT_TEMPLATE_ID" +
                                " LEFT OUTER JOIN SPR_SP_DETAILS SSD ON SSD.SP_ID=SSI.SP_ID" +
                                " WHERE SCR.CONFIG_REPORT_ID=" + lReportId + " ORDER BY SIPD.PARAM_ID";

                            if (oTools.GetData(oTools.Native, szSQL, ref ds, ref szMsg) > 0)
                            {
                                if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                                {
                                    sReportName = ds.Tables[0].Rows[0]["CONFIG_REPORT_NAME"].ToString();
                                    // Same access rule as Open: a private report is limited to its
                                    // creator (case-insensitive match), and any other report needs
                                    // the View right.
                                    if (Convert.ToInt32(ds.Tables[0].Rows[0]["ACCESSIBILITY"].ToString()) == 0)
                                    {
                                        if (!oTools.LoginName.ToString().ToUpper().Equals(ds.Tables[0].Rows[0]["CREATED_BY"].ToString().ToUpper()))
                                        {
                                            throw new Exception("You don't have enough permissions to view this Report");
                                        }
                                    }
                                    else
                                    {
                                        bool IsAssigned = oSecurity.SM_CheckSecurity(NucleusEnumerators.Nucleus_Objects.SPBR_REPORTS, -1,
                                                                   oTools.LoginName, CSecurity.SecurityAccess.View, ref szMsg);
                                        if (!IsAssigned)
                                        {
                                            if (szMsg.Length > 0)
                                                MessageBox.Show(szMsg, "Wrench Enterprise", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                            return;
                                        }
                                    }

                                    if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                                    {
                                        string szFilter = "IS_VARIABLE=1";
                                        // The names are swapped compared with Open: dtFilter is
                                        // the full copy, and dtCriteria holds only the rows with
                                        // IS_VARIABLE=1.
                                        dtFilter = ds.Tables[0].DefaultView.ToTable();
                                        dtFilter.DefaultView.RowFilter = szFilter;
                                        dtCriteria = dtFilter.DefaultView.ToTable();

                                        // With no variable rows, the fixed-criteria dialog
                                        // receives bIsOpen as false.
                                        if (dtCriteria != null && dtCriteria.Rows.Count < 1)
                                        {
                                            frmSPBRSelectedReportCriteria frmReoprt = new frmSPBRSelectedReportCriteria(ref oTools, ref ds, ref this.bIsOpen, this.sReportName);
                                            frmReoprt.ShowDialog();
                                        }
                                        else
                                        {
                                            // This overload of the variable-parameter dialog takes
                                            // no bIsOpen flag; only the data set and the report
                                            // name are passed.
                                            frmSPBRVariableParameters frmVariableReoprt = new frmSPBRVariableParameters(ref oTools, ds, this.sReportName);
                                            frmVariableReoprt.ShowDialog();
                                        }
                                    }
                                }
                            }
                        }

                    }
                }
                else
                {
                    throw new Exception("Select atleast one item");
                }
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message, "Wrench Enterprise", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            finally
            {
                // Drops the local query array once the method is done.
                szSQL = null;
            }
        }

        /// <summary>
        /// Opens the editor for the selected report, then reloads the list so that any edits show.
        /// </summary>
        private void navBManage_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            this.ManageSingleView();
            FillData();
        }

        private void tsmIMange_Click(object sender, EventArgs e)
        {
            this.ManageSingleView();
            FillData();
        }

        /// <summary>
        /// Checks that the user may edit the selected report, then opens the report editor with the
        /// report's full data.
        /// </summary>
        private void ManageSingleView()
        {
            DataSet ods = new DataSet();
            // Passed to the editor together with the loaded data; the editor is built from the
            // loaded report rows rather than empty.
            bool blnM = true;
            string[] szSQL = new string[1];
            string szErr = string.Empty;
            WSecurity.CSecurity oSecurity = new CSecurity(ref oTools);
            int? ItemId = null;

            try
            {
                if (lVSPBR.SelectedItems.Count > 0)
                {
                    if (lVSPBR.SelectedItems[0].Tag != null)
                    {
                        ItemId = Convert.ToInt32(lVSPBR.SelectedItems[0].Tag.ToString());
                        if (ItemId != null)
                        {
                            // Like the Open query, but it also brings back the description and the
                            // template name, and it exposes IS_VARIABLE under the alias ICHK for
                            // the editor.
                            szSQL[0] = "*,SELECT SCR.CONFIG_REPORT_ID,SCR.CONFIG_REPORT_NAME,SCR.CONFIG_REPORT_DESC,SCR.REPORT_TEMPLATE_ID,SCR.IS_CONVERT_TO_PDF,SGRD.IS_SINGLE, " +
                               " SGRD.GEN_REPORT_ID,SGRD.PARAM_ID,SGRD.SELECTED_ID,SGRD.SELECTED_VALUE,SGRD.IS_VARIABLE as ICHK,SRTH.REPORT_TEMPLATE_NAME," +
                               " SIPD.PARAM_ID,SIPD.PARAM_NAME,SIPD.FIELD_NAME,SIPD.SELECTION_TYPE,SIPD.SQL,SIPD.INPUT_TYPE," +
                               " SSD.SP_NAME,SSD.SP_ID,SCR.CREATED_BY,'' as SELECTION,SCR.ACCESSIBILITY" +
                               " FROM SPR_CONFIG_REPORT SCR " +
                               " LEFT OUTER JOIN SPR_GEN_REPORT_DTLS SGRD ON SGRD.CONFIG_REPORT_ID=SCR.CONFIG_REPORT_ID" +
                               " LEFT OUTER JOIN SPR_INPUT_PARM_DEF SIPD ON SIPD.PARAM_ID=SGRD.PARAM_ID" +
                               " LEFT OUTER JOIN SPR_RPT_TEMPLATE_HDR SRTH ON SRTH.REPORT_TEMPLATE_ID=SCR.REPORT_TEMPLATE_ID" +
                               " LEFT OUTER JOIN SPR_SP_DETAILS SSD ON SSD.SP_ID=SRTH.SP_ID" +
                               " WHERE SCR.CONFIG_REPORT_ID=" + ItemId + "ORDER BY SIPD.PARAM_ID";
                            // A failed query raises the message from GetData, which the catch
                            // block shows.
                            if (oTools.GetData(oTools.Native, szSQL, ref ods, ref szErr) > 0)
                            {
                                if (ods == null || ods.Tables.Count == 0 || ods.Tables[0].Rows.Count == 0)
                                {
                                    throw new Exception("The selected report no longer exists.");
                                }
                                sReportName = ods.Tables[0].Rows[0]["CONFIG_REPORT_NAME"].ToString();
                                // A private report may be edited only by its creator. A shared
                                // report needs the Edit right, not the View right that Open
                                // checks.
                                if (Convert.ToInt32(ods.Tables[0].Rows[0]["ACCESSIBILITY"].ToString()) == 0)
                                {
                                    if (!oTools.LoginName.ToString().ToUpper().Equals(ods.Tables[0].Rows[0]["CREATED_BY"].ToString().ToUpper()))
                                    {
                                        throw new Exception("You don't have enough permissions to edit this Report.");
                                    }
                                }
                                else
                                {
                                    bool IsAssigned = oSecurity.SM_CheckSecurity(NucleusEnumerators.Nucleus_Objects.SPBR_REPORTS, -1,
                                                             oTools.LoginName, CSecurity.SecurityAccess.Edit, ref szErr);
                                    if (!IsAssigned)
                                    {
                                        if (szErr.Length > 0)
                                            MessageBox.Show(szErr, "Wrench Enterprise", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                        return;
                                    }
                                }

                                if (ods != null && ods.Tables.Count > 0 && ods.Tables[0].Rows.Count > 0)
                                {
                                    // The editor runs modally; the calling handler reloads the
                                    // list after it closes.
                                    frmSPBRCreateReports objNew = new frmSPBRCreateReports(ref oTools, ods, blnM);
                                    objNew.ShowDialog();
                                }
                            }
                            else
                            {
                                // szErr holds the error text from GetData, so the user sees the
                                // database error itself.
                                throw new Exception(szErr);
                            }
                        }
                    }
                }
                else
                {
                    throw new Exception("Select atleast one item");
                }
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message, "Wrench Enterprise", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            finally
            {
                oSecurity = null;
                szSQL = null;
            }

        }

        /// <summary>
        /// Deletes the selected report and then reloads the list, whether or not the delete went
        /// through.
        /// </summary>
        private void tsmIDeleteView_Click(object sender, EventArgs e)
        {
            this.Deleteview();
            FillData();
        }

        /// <summary>
        /// Public so that other code can delete the currently selected report. With no selection it
        /// does nothing and shows no message.
        /// </summary>
        public void Deleteview()
        {
            DataSet ds = new DataSet();
            WSecurity.CSecurity oSecurity = new CSecurity(ref oTools);
            string[] szSQL = new string[2];
            string[] szSQL1 = new string[2];
            string[] SelectSQL = new string[1];
            int? iConfigReportID = null;
            string szErr = string.Empty;
            try
            {
                if (lVSPBR.SelectedItems.Count > 0)
                {
                    if (lVSPBR.SelectedItems[0].Tag != null)
                    {
                        iConfigReportID = Convert.ToInt32(lVSPBR.SelectedItems[0].Tag.ToString());
                        if (iConfigReportID != null)
                        {

                            // Only the accessibility flag and the creator are needed to decide
                            // whether this login may delete the report.
                            SelectSQL[0] = "*,SELECT SCR.ACCESSIBILITY,SCR.CREATED_BY " +
                                       " FROM  SPR_CONFIG_REPORT SCR WHERE SCR.CONFIG_REPORT_ID=" + iConfigReportID.Value + "";
                            if (oTools.GetData(oTools.Native, SelectSQL, ref ds, ref szErr) > 0)
                            {
                                if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                                {
                                    // A private report may be deleted only by its creator. A
                                    // shared report needs the Delete right, and a refusal returns
                                    // before any row is removed.
                                    if (Convert.ToInt32(ds.Tables[0].Rows[0]["ACCESSIBILITY"].ToString()) == 0)
                                    {
                                        if (!oTools.LoginName.ToString().ToUpper().Equals(ds.Tables[0].Rows[0]["CREATED_BY"].ToString().ToUpper()))
                                        {
                                            throw new Exception("You don't have enough permissions to delete this view.");
                                        }
                                    }
                                    else
                                    {
                                        bool IsAssigned = oSecurity.SM_CheckSecurity(NucleusEnumerators.Nucleus_Objects.SPBR_REPORTS, -1,
                                                                  oTools.LoginName, CSecurity.SecurityAccess.Delete, ref szErr);
                                        if (!IsAssigned)
                                        {
                                            if (szErr.Length > 0)
                                                MessageBox.Show(szErr, "Wrench Enterprise", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                            return;
                                        }
                                    }
                                }
                            }

                            // The criteria rows in SPR_GEN_REPORT_DTLS are deleted before the
                            // header row. Both statements go to ExecuteSQL in one call.
                            szSQL[0] = "DELETE FROM SPR_GEN_REPORT_DTLS WHERE  CONFIG_REPORT_ID=" + iConfigReportID.Value + "";
                            szSQL[1] = "DELETE FROM SPR_CONFIG_REPORT WHERE CONFIG_REPORT_ID=" + iConfigReportID.Value + "";
                            // A negative result raises the message from ExecuteSQL; any other
                            // result is reported as a successful delete.
                            if (oTools.ExecuteSQL(oTools.Native, szSQL, ref szSQL1, ref szErr) < 0)
                            {
                                throw new Exception(szErr);
                            }
                            else
                            {
                                MessageBox.Show("View deleted successfully", "Wrench Enterprise", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            }
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message, "Wrench Enterprise", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            finally
            {
                oSecurity = null;
                SelectSQL = null;
            }
        }

        /// <summary>
        /// Same as the context-menu delete: removes the report, then reloads the list.
        /// </summary>
        private void navBaDelete_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            try
            {
                this.Deleteview();
                FillData();
            }
            catch (System.Exception)
            { }
        }

        /// <summary>
        /// Minimises and also hides the form, so it leaves both the screen and the taskbar.
        /// </summary>
        private void tsbMinimise_Click(object sender, EventArgs e)
        {
            try
            {
                this.WindowState = FormWindowState.Minimized;
                Hide();
            }
            catch { }
        }

        private void tsbRestore_Click(object sender, EventArgs e)
        {
            try
            {
                // Returns the form to normal size and makes it visible, centred and topmost.
                // TopMost stays true after this handler finishes.
                this.WindowState = FormWindowState.Normal;
                this.StartPosition = FormStartPosition.CenterScreen;
                this.Visible = true;
                this.TopMost = true;
                Refresh();
                this.BringToFront();
            }
            catch (System.Exception)
            { }
        }

        /// <summary>
        /// Closing raises FormClosing, which hands the form to UIOperations.Close with its title.
        /// </summary>
        private void tsbClose_Click(object sender, EventArgs e)
        {
            try
            {
                this.Close();
            }
            catch (System.Exception)
            { }
            finally
            { }
        }

        /// <summary>
        /// Adds a desktop shortcut row for the selected report and then refreshes the reports
        /// explorer view.
        /// </summary>
        private void CreateShortCut()
        {
            string[] szSQL = new string[1];
            int? ItemId = null;
            string SzShortName = string.Empty;
            string SzShortDescription = string.Empty;
            string[] scmdStr = new string[1];
            string szErr = string.Empty;

            try
            {
                if (lVSPBR.SelectedItems.Count > 0)
                {
                    if (this.lVSPBR.SelectedItems[0].Tag != null)
                    {
                        ItemId = Convert.ToInt32(this.lVSPBR.SelectedItems[0].Tag.ToString());
                        // The shortcut name is "Shortcut to " followed by the item's text, and the
                        // description is the bare text; both go through CompileSQL before being
                        // placed in the insert.
                        SzShortName = "Shortcut to " + lVSPBR.SelectedItems[0].Text.ToString();
                        SzShortDescription = lVSPBR.SelectedItems[0].Text.ToString();
                        if (ItemId != null)
                        {
                            // The row records the login, the SPBR_REPORTS value of Nucleus_Objects
                            // as an int, the report id, the shortcut name and description, and a
                            // shortcut type of 3.
                            szSQL[0] = "INSERT INTO SHORTCUTS (LOGIN_NAME,OBJECT,OBJECT_ID,SHORTCUT_NAME,SHORTCUT_DESCR,SHORTCUT_TYPE) " 
                                        + "VALUES( N'" + oTools.CompileSQL(oTools.LoginName.ToString()) + "'," +
                                        (int)NucleusEnumerators.Nucleus_Objects.SPBR_REPORTS + "," + ItemId + ", N'" +
                                        oTools.CompileSQL(SzShortName.ToString()) + "', N'" +
                                        oTools.CompileSQL(SzShortDescription.ToString()) + "',3 )";
                            if (oTools.ExecuteSQL(oTools.Native, szSQL, ref scmdStr, ref szErr) < 0)
                            {
                                throw new Exception(szErr);
                            }
                            // Runs only after the insert succeeds, because a failed insert throws
                            // first.
                            UIOperations.ExplorerViewOperations(UIOperations.ExpViewOprTypes.REPORTS);
                        }
                    }
                }
                else
                {
                    throw new Exception("Select atleast one item");
                }
            }
            catch (System.Exception ex)
            {
                string szMsg = ex.Message;
                // When ExecuteSQL reports its duplicate-value error, the message is replaced by
                // one saying that a shortcut for this report already exists; all other errors are
                // shown as they are.
                if (szErr == "\nERROR: Duplicate value found, cannot proceed")
                {
                    szMsg = "Shortcut for  Report  ' " + SzShortDescription.ToString() + " ' is already existing in the Desktop.";
                }
                MessageBox.Show(szMsg, "Wrench Enterprise", MessageBoxButtons.OK, MessageBoxIcon.Warning);

            }
            finally
            {
                szSQL = null;
            }

        }

        /// <summary>
        /// Keeps the tool strip visible and shows the window-control buttons only while the form is
        /// maximised, the same rule Load applies.
        /// </summary>
        private void frmSPRSelectedReports_Resize(object sender, EventArgs e)
        {
            this.tsmISelectRep.Visible = true;
            if (this.WindowState == FormWindowState.Maximized)
            {
                this.tsbMinimise.Visible = true;
                this.tsbRestore.Visible = true;
                this.tsbClose.Visible = true;
            }
            else
            {
                this.tsbMinimise.Visible = false;
                this.tsbRestore.Visible = false;
                this.tsbClose.Visible = false;
            }
        }

        /// <summary>
        /// Makes sure the tool strip stays visible whenever the minimum size changes.
        /// </summary>
        private void frmSPRSelectedReports_MinimumSizeChanged(object sender, EventArgs e)
        {
            this.tsmISelectRep.Visible = true;
        }

        /// <summary>
        /// Hands the closing form and its title to UIOperations.Close.
        /// </summary>
        private void frmSPRSelectedReports_FormClosing(object sender, FormClosingEventArgs e)
        {
            UIOperations.Close(Text, this);
        }

        /// <summary>
        /// A double-click goes through OpenWith, not Open.
        /// </summary>
        private void lVSPBR_DoubleClick(object sender, EventArgs e)
        {
            this.OpenWith();
        }

        private void navBarOpenWith_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            this.OpenWith();
        }

        private void navBShortCut_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            this.CreateShortCut();
        }

        private void tsmiCreateShort_Click(object sender, EventArgs e)
        {
            this.CreateShortCut();
        }

        /// <summary>
        /// Re-centres the form every time it is activated, so any move the user makes is undone on
        /// the next activation.
        /// </summary>
        private void frmSPRSelectedReports_Activated(object sender, EventArgs e)
        {
            this.CenterToScreen();
        }

        /// <summary>
        /// Opens help through the shared Tools instance.
        /// </summary>
        private void nbiHelp_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            oTools.ShowHelp_Event();
        }

        /// <summary>
        /// Toggles between icon and list view and saves the choice for this login. The link's
        /// current text is the only record of which mode is shown.
        /// </summary>
        private void lnklblShowInListView_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                string[] SQL = new string[1];
                string[] str = new string[1];
                string szErr = string.Empty;
                int iRes = -1;
                int iValue = 0;

                // If the link reads "Switch to List View", the form is in icon view: it changes to
                // List, updates the text, and stores 1. Otherwise it changes to LargeIcon and
                // stores 0. These are the same values Load reads back.
                if (this.lnklblShowInListView.Text == "Switch to List View")
                {
                    this.lVSPBR.View = View.List;
                    this.lnklblShowInListView.Text = "Switch to Icon View";
                    this.lVSPBR.LargeImageList = this.imgImagesReport32;
                    this.lVSPBR.SmallImageList = this.imgImagesReport16;
                    iValue = 1;
                }
                else
                {
                    this.lVSPBR.View = View.LargeIcon;
                    this.lnklblShowInListView.Text = "Switch to List View";
                    this.lVSPBR.LargeImageList = this.imgImagesReport32;
                    this.lVSPBR.SmallImageList = this.imgImagesReport16;
                    iValue = 0;
                }

                // A single statement that updates this login's MESSAGE_SETTING row when one exists
                // and inserts it otherwise, so each login keeps one saved setting.
                SQL[0] = "If exists (Select CONFIG_REPORT from MESSAGE_SETTING " +
                    " Where LOGIN_NAME =  N'" + oTools.CompileSQL(oTools.LoginName) + "') " +
                          "Update MESSAGE_SETTING set CONFIG_REPORT= " + iValue + " Where LOGIN_NAME =  N'" + oTools.CompileSQL(oTools.LoginName) + "' " +
                          "else INSERT INTO MESSAGE_SETTING(LOGIN_NAME, CONFIG_REPORT ) values( N'" + oTools.CompileSQL(oTools.LoginName) + "'," + iValue + ")";
                iRes = oTools.ExecuteSQL(oTools.Native, SQL, ref str, ref szErr);
            }
            catch (System.Exception ex)
            {
                string szMsg = ex.Message;
                MessageBox.Show(szMsg, "Wrench Enterprise", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        #endregion

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Disposes the components container when called from Dispose, then lets the base form
            // release its own resources.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSPRSelectedReports));
            this.tsmISelectRep = new System.Windows.Forms.ToolStrip();
            this.tsbClose = new System.Windows.Forms.ToolStripButton();
            this.tsbRestore = new System.Windows.Forms.ToolStripButton();
            this.tsbMinimise = new System.Windows.Forms.ToolStripButton();
            this.navBCSPReport = new DevExpress.XtraNavBar.NavBarControl();
            this.navGpOptions = new DevExpress.XtraNavBar.NavBarGroup();
            this.navBarOpen = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarOpenWith = new DevExpress.XtraNavBar.NavBarItem();
            this.navBManage = new DevExpress.XtraNavBar.NavBarItem();
            this.navBShortCut = new DevExpress.XtraNavBar.NavBarItem();
            this.navBaDelete = new DevExpress.XtraNavBar.NavBarItem();
            this.nbgInformation = new DevExpress.XtraNavBar.NavBarGroup();
            this.nbiHelp = new DevExpress.XtraNavBar.NavBarItem();
            this.lVSPBR = new System.Windows.Forms.ListView();
            this.cmsSpView = new System.Windows.Forms.ContextMenuStrip();
            this.tsmIOpen = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmIOpenWith = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmIMange = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiCreateShort = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmIDeleteView = new System.Windows.Forms.ToolStripMenuItem();
            this.panel1 = new System.Windows.Forms.Panel();
            this.lnklblShowInListView = new System.Windows.Forms.LinkLabel();
            this.lblAvlReports = new System.Windows.Forms.Label();
            this.pbManageRep = new System.Windows.Forms.PictureBox();
            this.lblManage = new System.Windows.Forms.Label();
            this.pbConfiRep = new System.Windows.Forms.PictureBox();
            this.lblConfiReport = new System.Windows.Forms.Label();
            this.imgListTemp = new System.Windows.Forms.ImageList();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.imgImagesReport32 = new System.Windows.Forms.ImageList();
            this.imgImagesReport16 = new System.Windows.Forms.ImageList();
            this.tsmISelectRep.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.navBCSPReport)).BeginInit();
            this.cmsSpView.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbManageRep)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbConfiRep)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tsmISelectRep
            // 
            this.tsmISelectRep.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbClose,
            this.tsbRestore,
            this.tsbMinimise});
            this.tsmISelectRep.Location = new System.Drawing.Point(0, 0);
            this.tsmISelectRep.Name = "tsmISelectRep";
            this.tsmISelectRep.Size = new System.Drawing.Size(807, 25);
            this.tsmISelectRep.TabIndex = 3;
            this.tsmISelectRep.Text = "toolStrip1";
            // 
            // tsbClose
            // 
            this.tsbClose.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.tsbClose.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbClose.Image = ((System.Drawing.Image)(resources.GetObject("tsbClose.Image")));
            this.tsbClose.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbClose.Name = "tsbClose";
            this.tsbClose.Size = new System.Drawing.Size(23, 22);
            this.tsbClose.Text = "Close";
            this.tsbClose.Click += new System.EventHandler(this.tsbClose_Click);
            // 
            // tsbRestore
            // 
            this.tsbRestore.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.tsbRestore.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbRestore.Image = ((System.Drawing.Image)(resources.GetObject("tsbRestore.Image")));
            this.tsbRestore.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbRestore.Name = "tsbRestore";
            this.tsbRestore.Size = new System.Drawing.Size(23, 22);
            this.tsbRestore.Text = "Restore";
            this.tsbRestore.Click += new System.EventHandler(this.tsbRestore_Click);
            // 
            // tsbMinimise
            // 
            this.tsbMinimise.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.tsbMinimise.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbMinimise.Image = ((System.Drawing.Image)(resources.GetObject("tsbMinimise.Image")));
            this.tsbMinimise.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbMinimise.Name = "tsbMinimise";
            this.tsbMinimise.Size = new System.Drawing.Size(23, 22);
            this.tsbMinimise.Text = "Minimize";
            this.tsbMinimise.Click += new System.EventHandler(this.tsbMinimise_Click);
            // 
            // navBCSPReport
            // 
            this.navBCSPReport.ActiveGroup = this.navGpOptions;
            this.navBCSPReport.ContentButtonHint = null;
            this.navBCSPReport.Dock = System.Windows.Forms.DockStyle.Fill;
            this.navBCSPReport.Groups.AddRange(new DevExpress.XtraNavBar.NavBarGroup[] {
            this.navGpOptions,
            this.nbgInformation});
            this.navBCSPReport.Items.AddRange(new DevExpress.XtraNavBar.NavBarItem[] {
            this.navBarOpen,
            this.navBarOpenWith,
            this.navBManage,
            this.navBShortCut,
            this.navBaDelete,
            this.nbiHelp});
            this.navBCSPReport.Location = new System.Drawing.Point(0, 0);
            this.navBCSPReport.Name = "navBCSPReport";
            this.navBCSPReport.OptionsNavPane.ExpandedWidth = 169;
            this.navBCSPReport.Size = new System.Drawing.Size(169, 511);
            this.navBCSPReport.TabIndex = 4;
            this.navBCSPReport.Text = "navBarControl1";
            this.navBCSPReport.View = new DevExpress.XtraNavBar.ViewInfo.XPExplorerBarViewInfoRegistrator();
            // 
            // navGpOptions
            // 
            this.navGpOptions.Caption = "Options";
            this.navGpOptions.Expanded = true;
            this.navGpOptions.GroupStyle = DevExpress.XtraNavBar.NavBarGroupStyle.LargeIconsList;
            this.navGpOptions.ItemLinks.AddRange(new DevExpress.XtraNavBar.NavBarItemLink[] {
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarOpen),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarOpenWith),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBManage),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBShortCut),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBaDelete)});
            this.navGpOptions.Name = "navGpOptions";
            // 
            // navBarOpen
            // 
            this.navBarOpen.Caption = "Open";
            this.navBarOpen.Name = "navBarOpen";
            this.navBarOpen.SmallImage = ((System.Drawing.Image)(resources.GetObject("navBarOpen.SmallImage")));
            this.navBarOpen.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.navBarOpen_LinkClicked);
            // 
            // navBarOpenWith
            // 
            this.navBarOpenWith.Caption = "Open With";
            this.navBarOpenWith.Name = "navBarOpenWith";
            this.navBarOpenWith.SmallImage = ((System.Drawing.Image)(resources.GetObject("navBarOpenWith.SmallImage")));
            this.navBarOpenWith.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.navBarOpenWith_LinkClicked);
            // 
            // navBManage
            // 
            this.navBManage.Caption = "Manage";
            this.navBManage.Name = "navBManage";
            this.navBManage.SmallImage = ((System.Drawing.Image)(resources.GetObject("navBManage.SmallImage")));
            this.navBManage.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.navBManage_LinkClicked);
            // 
            // navBShortCut
            // 
            this.navBShortCut.Caption = "Create ShortCut";
            this.navBShortCut.Name = "navBShortCut";
            this.navBShortCut.SmallImage = ((System.Drawing.Image)(resources.GetObject("navBShortCut.SmallImage")));
            this.navBShortCut.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.navBShortCut_LinkClicked);
            // 
            // navBaDelete
            // 
            this.navBaDelete.Caption = "Delete";
            this.navBaDelete.Name = "navBaDelete";
            this.navBaDelete.SmallImage = ((System.Drawing.Image)(resources.GetObject("navBaDelete.SmallImage")));
            this.navBaDelete.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.navBaDelete_LinkClicked);
            // 
            // nbgInformation
            // 
            this.nbgInformation.Caption = "Information";
            this.nbgInformation.Expanded = true;
            this.nbgInformation.GroupStyle = DevExpress.XtraNavBar.NavBarGroupStyle.SmallIconsText;
            this.nbgInformation.ItemLinks.AddRange(new DevExpress.XtraNavBar.NavBarItemLink[] {
            new DevExpress.XtraNavBar.NavBarItemLink(this.nbiHelp)});
            this.nbgInformation.Name = "nbgInformation";
            // 
            // nbiHelp
            // 
            this.nbiHelp.Caption = "Help";
            this.nbiHelp.Name = "nbiHelp";
            this.nbiHelp.SmallImage = ((System.Drawing.Image)(resources.GetObject("nbiHelp.SmallImage")));
            this.nbiHelp.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.nbiHelp_LinkClicked);
            // 
            // lVSPBR
            // 
            this.lVSPBR.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.lVSPBR.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lVSPBR.ContextMenuStrip = this.cmsSpView;
            this.lVSPBR.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lVSPBR.Location = new System.Drawing.Point(3, 153);
            this.lVSPBR.Name = "lVSPBR";
            this.lVSPBR.Size = new System.Drawing.Size(628, 355);
            this.lVSPBR.TabIndex = 5;
            this.lVSPBR.UseCompatibleStateImageBehavior = false;
            this.lVSPBR.DoubleClick += new System.EventHandler(this.lVSPBR_DoubleClick);
            // 
            // cmsSpView
            // 
            this.cmsSpView.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmIOpen,
            this.tsmIOpenWith,
            this.tsmIMange,
            this.tsmiCreateShort,
            this.tsmIDeleteView});
            this.cmsSpView.Name = "cmsSpView";
            this.cmsSpView.Size = new System.Drawing.Size(163, 114);
            // 
            // tsmIOpen
            // 
            this.tsmIOpen.Image = ((System.Drawing.Image)(resources.GetObject("tsmIOpen.Image")));
            this.tsmIOpen.Name = "tsmIOpen";
            this.tsmIOpen.Size = new System.Drawing.Size(162, 22);
            this.tsmIOpen.Text = "Open";
            this.tsmIOpen.Click += new System.EventHandler(this.tsmIOpen_Click);
            // 
            // tsmIOpenWith
            // 
            this.tsmIOpenWith.Image = ((System.Drawing.Image)(resources.GetObject("tsmIOpenWith.Image")));
            this.tsmIOpenWith.Name = "tsmIOpenWith";
            this.tsmIOpenWith.Size = new System.Drawing.Size(162, 22);
            this.tsmIOpenWith.Text = "OpenWith";
            this.tsmIOpenWith.Click += new System.EventHandler(this.tsmIOpenWith_Click);
            // 
            // tsmIMange
            // 
            this.tsmIMange.Image = ((System.Drawing.Image)(resources.GetObject("tsmIMange.Image")));
            this.tsmIMange.Name = "tsmIMange";
            this.tsmIMange.Size = new System.Drawing.Size(162, 22);
            this.tsmIMange.Text = "Manage";
            this.tsmIMange.Click += new System.EventHandler(this.tsmIMange_Click);
            // 
            // tsmiCreateShort
            // 
            this.tsmiCreateShort.Image = ((System.Drawing.Image)(resources.GetObject("tsmiCreateShort.Image")));
            this.tsmiCreateShort.Name = "tsmiCreateShort";
            this.tsmiCreateShort.Size = new System.Drawing.Size(162, 22);
            this.tsmiCreateShort.Text = "Create Shortcut";
            this.tsmiCreateShort.Click += new System.EventHandler(this.tsmiCreateShort_Click);
            // 
            // tsmIDeleteView
            // 
            this.tsmIDeleteView.Image = ((System.Drawing.Image)(resources.GetObject("tsmIDeleteView.Image")));
            this.tsmIDeleteView.Name = "tsmIDeleteView";
            this.tsmIDeleteView.Size = new System.Drawing.Size(162, 22);
            this.tsmIDeleteView.Text = "Delete";
            this.tsmIDeleteView.Click += new System.EventHandler(this.tsmIDeleteView_Click);
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.panel1.Controls.Add(this.lnklblShowInListView);
            this.panel1.Controls.Add(this.lblAvlReports);
            this.panel1.Controls.Add(this.pbManageRep);
            this.panel1.Controls.Add(this.lblManage);
            this.panel1.Controls.Add(this.pbConfiRep);
            this.panel1.Controls.Add(this.lblConfiReport);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(3, 3);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(628, 144);
            this.panel1.TabIndex = 7;
            // 
            // lnklblShowInListView
            // 
            this.lnklblShowInListView.AutoSize = true;
            this.lnklblShowInListView.Location = new System.Drawing.Point(514, 121);
            this.lnklblShowInListView.Name = "lnklblShowInListView";
            this.lnklblShowInListView.Size = new System.Drawing.Size(96, 13);
            this.lnklblShowInListView.TabIndex = 6;
            this.lnklblShowInListView.TabStop = true;
            this.lnklblShowInListView.Text = "Switch to List View";
            this.lnklblShowInListView.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnklblShowInListView_LinkClicked);
            // 
            // lblAvlReports
            // 
            this.lblAvlReports.AutoSize = true;
            this.lblAvlReports.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAvlReports.ForeColor = System.Drawing.SystemColors.Window;
            this.lblAvlReports.Location = new System.Drawing.Point(13, 121);
            this.lblAvlReports.Name = "lblAvlReports";
            this.lblAvlReports.Size = new System.Drawing.Size(147, 13);
            this.lblAvlReports.TabIndex = 4;
            this.lblAvlReports.Text = " List of Available Reports";
            // 
            // pbManageRep
            // 
            this.pbManageRep.Image = ((System.Drawing.Image)(resources.GetObject("pbManageRep.Image")));
            this.pbManageRep.Location = new System.Drawing.Point(14, 68);
            this.pbManageRep.Name = "pbManageRep";
            this.pbManageRep.Size = new System.Drawing.Size(37, 42);
            this.pbManageRep.TabIndex = 3;
            this.pbManageRep.TabStop = false;
            // 
            // lblManage
            // 
            this.lblManage.AutoSize = true;
            this.lblManage.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblManage.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblManage.ForeColor = System.Drawing.SystemColors.Window;
            this.lblManage.Location = new System.Drawing.Point(57, 79);
            this.lblManage.Name = "lblManage";
            this.lblManage.Size = new System.Drawing.Size(94, 13);
            this.lblManage.TabIndex = 2;
            this.lblManage.Text = "Manage Report";
            this.lblManage.Click += new System.EventHandler(this.lblManage_Click);
            // 
            // pbConfiRep
            // 
            this.pbConfiRep.Image = ((System.Drawing.Image)(resources.GetObject("pbConfiRep.Image")));
            this.pbConfiRep.Location = new System.Drawing.Point(14, 18);
            this.pbConfiRep.Name = "pbConfiRep";
            this.pbConfiRep.Size = new System.Drawing.Size(37, 42);
            this.pbConfiRep.TabIndex = 1;
            this.pbConfiRep.TabStop = false;
            // 
            // lblConfiReport
            // 
            this.lblConfiReport.AutoSize = true;
            this.lblConfiReport.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblConfiReport.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblConfiReport.ForeColor = System.Drawing.SystemColors.Window;
            this.lblConfiReport.Location = new System.Drawing.Point(57, 28);
            this.lblConfiReport.Name = "lblConfiReport";
            this.lblConfiReport.Size = new System.Drawing.Size(129, 13);
            this.lblConfiReport.TabIndex = 0;
            this.lblConfiReport.Text = "Configure New Report";
            this.lblConfiReport.Click += new System.EventHandler(this.lblConfiReport_Click);
            // 
            // imgListTemp
            // 
            this.imgListTemp.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgListTemp.ImageStream")));
            this.imgListTemp.TransparentColor = System.Drawing.Color.Transparent;
            this.imgListTemp.Images.SetKeyName(0, "Additional Reports-32x32.png");
            // 
            // splitContainer1
            // 
            this.splitContainer1.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 25);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.navBCSPReport);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.tableLayoutPanel1);
            this.splitContainer1.Size = new System.Drawing.Size(807, 511);
            this.splitContainer1.SplitterDistance = 169;
            this.splitContainer1.TabIndex = 8;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.panel1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.lVSPBR, 0, 1);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 150F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(634, 511);
            this.tableLayoutPanel1.TabIndex = 10;
            // 
            // imgImagesReport32
            // 
            this.imgImagesReport32.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgImagesReport32.ImageStream")));
            this.imgImagesReport32.TransparentColor = System.Drawing.Color.Transparent;
            this.imgImagesReport32.Images.SetKeyName(0, "Custome report-32x32.png");
            // 
            // imgImagesReport16
            // 
            this.imgImagesReport16.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgImagesReport16.ImageStream")));
            this.imgImagesReport16.TransparentColor = System.Drawing.Color.Transparent;
            this.imgImagesReport16.Images.SetKeyName(0, "reports.png");
            // 
            // frmSPRSelectedReports
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(807, 536);
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.tsmISelectRep);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(813, 564);
            this.Name = "frmSPRSelectedReports";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Selected Reports";
            this.MinimumSizeChanged += new System.EventHandler(this.frmSPRSelectedReports_MinimumSizeChanged);
            this.Activated += new System.EventHandler(this.frmSPRSelectedReports_Activated);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmSPRSelectedReports_FormClosing);
            this.Load += new System.EventHandler(this.frmSPRSelectedReports_Load);
            this.Resize += new System.EventHandler(this.frmSPRSelectedReports_Resize);
            this.tsmISelectRep.ResumeLayout(false);
            this.tsmISelectRep.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.navBCSPReport)).EndInit();
            this.cmsSpView.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbManageRep)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbConfiRep)).EndInit();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        #region Component Designer Data Members

        /// <summary>
        /// Top tool strip that holds the close, restore and minimise buttons; Resize and
        /// MinimumSizeChanged keep it visible.
        /// </summary>
        private System.Windows.Forms.ToolStrip tsmISelectRep;
        private System.Windows.Forms.ToolStripButton tsbClose;
        private System.Windows.Forms.ToolStripButton tsbRestore;
        private System.Windows.Forms.ToolStripButton tsbMinimise;
        private DevExpress.XtraNavBar.NavBarControl navBCSPReport;
        private DevExpress.XtraNavBar.NavBarGroup navGpOptions;
        /// <summary>
        /// Main report list. Each item's Tag holds the CONFIG_REPORT_ID that every action reads,
        /// and its context menu offers the same actions as the navigation bar.
        /// </summary>
        private System.Windows.Forms.ListView lVSPBR;
        private System.Windows.Forms.ContextMenuStrip cmsSpView;
        private System.Windows.Forms.ToolStripMenuItem tsmIOpen;
        private System.Windows.Forms.ToolStripMenuItem tsmIOpenWith;
        private System.Windows.Forms.ToolStripMenuItem tsmIMange;
        private System.Windows.Forms.ToolStripMenuItem tsmiCreateShort;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.PictureBox pbConfiRep;
        private System.Windows.Forms.Label lblConfiReport;
        private System.Windows.Forms.PictureBox pbManageRep;
        private System.Windows.Forms.Label lblManage;
        private System.Windows.Forms.ToolStripMenuItem tsmIDeleteView;
        private DevExpress.XtraNavBar.NavBarItem navBarOpen;
        private DevExpress.XtraNavBar.NavBarItem navBarOpenWith;
        private DevExpress.XtraNavBar.NavBarItem navBManage;
        private DevExpress.XtraNavBar.NavBarItem navBShortCut;
        private DevExpress.XtraNavBar.NavBarItem navBaDelete;
        private System.Windows.Forms.ImageList imgListTemp;
        private System.Windows.Forms.Label lblAvlReports;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private DevExpress.XtraNavBar.NavBarGroup nbgInformation;
        private DevExpress.XtraNavBar.NavBarItem nbiHelp;
        /// <summary>
        /// The text of this link records the current display mode; the toggle handler compares it
        /// against "Switch to List View".
        /// </summary>
        private System.Windows.Forms.LinkLabel lnklblShowInListView;
        /// <summary>
        /// Large images for icon view; FillData gives every item image index 0 from this list.
        /// </summary>
        public System.Windows.Forms.ImageList imgImagesReport32;
        /// <summary>
        /// Small images attached for list view whenever the display mode is set.
        /// </summary>
        public System.Windows.Forms.ImageList imgImagesReport16;
        private System.ComponentModel.IContainer components = null;

        #endregion
    }

    #endregion
}
