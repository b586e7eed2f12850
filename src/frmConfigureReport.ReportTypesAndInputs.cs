/*
 * Drives the report-origin part of the report setup wizard and fills the category, report type,
 * filter-criteria and input-parameter controls from tables in the shared oDsDetails DataSet. The
 * three origin handlers use iLastSelOrgin (0, 1 or 2) to skip repeat clicks. On a real change they
 * rearrange the tab pages and visible controls, reset the input-field tables and refilter the
 * RPT_CATEGORY view. A category choice flows into FillReportTypes, which binds cboRptType and
 * resets iFilterLoaded. FillWrenchFilters later binds the criteria tree and calls
 * FillWreInputFields, which splits parameter rows between the available grid (oDtInputFields) and
 * the selected grid (oDtSelInputFields). SelectGroup and GetTableView open search dialogs and load
 * what they return into the group grid or the filter criteria.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraNavBar;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using Microsoft.Reporting.WinForms;
using System.Web.Services.Protocols;
using Microsoft.Win32;

namespace Reports
{
    public partial class frmConfigureReport : System.Windows.Forms.Form
    {
        /// <summary>
        /// Passes a copy of the current RPT_GROUPS table by ref to Get_SelectGroups, and treats a
        /// return value other than 1 as failure with sErrMsg as the message. When the returned
        /// DataSet has rows, they replace RPT_GROUPS in oDsDetails and the group grid is rebound.
        /// Errors are logged and shown here rather than rethrown, so the catch in btnGroup_Click
        /// only sees exceptions raised outside this method.
        /// </summary>
        private void SelectGroup()
        {
            string sErrMsg = string.Empty;
            oTools.Msg("Initialising");
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
            DataSet oDsGroups = new DataSet();
            try
            {
                Search.CommomSearch oCommmonSearch = new global::Search.CommomSearch(ref oTools);
                // When oDsDetails is null or holds no tables, nothing is copied and
                // Get_SelectGroups receives an empty DataSet.
                if (oDsDetails != null && oDsDetails.Tables.Count > 0)
                {
                    // A copy is added because a DataTable can belong to only one DataSet, and
                    // adding the original table that oDsDetails owns would throw.
                    oDsGroups.Tables.Add(oDsDetails.Tables["RPT_GROUPS"].Copy());
                }
                if (oCommmonSearch.Get_SelectGroups(ref oDsGroups, ref sErrMsg) != 1)
                    throw new System.Exception(sErrMsg);
                // An empty or missing result leaves the existing RPT_GROUPS table and the grid
                // binding as they were.
                if (oDsGroups != null && oDsGroups.Tables.Count != 0 && oDsGroups.Tables[0].Rows.Count > 0)
                {
                    // The old table is removed first because oDsDetails cannot hold two tables
                    // named RPT_GROUPS. The incoming table is renamed before it is added, so every
                    // later lookup by that name finds it.
                    oDsDetails.Tables.Remove("RPT_GROUPS");
                    oDsGroups.Tables[0].TableName = "RPT_GROUPS";
                    // Copy again, since oDsGroups still owns its own table.
                    oDsDetails.Tables.Add(oDsGroups.Tables["RPT_GROUPS"].Copy());
                    // Rows whose ROW_STATUS is 'D' stay in the table but are hidden from the grid,
                    // which is bound to this view.
                    oDsDetails.Tables["RPT_GROUPS"].DefaultView.RowFilter = "ROW_STATUS <> 'D'";
                    // Marks every copied row Unchanged, so the loaded groups are not treated as
                    // pending additions by any later change tracking.
                    oDsDetails.Tables["RPT_GROUPS"].AcceptChanges();

                    // A key on GROUP_CODE allows Rows.Find by code. Setting the key throws if
                    // codes repeat, and that exception is logged and shown by the catch below.
                    oDsDetails.Tables["RPT_GROUPS"].PrimaryKey = new DataColumn[]{
                        oDsDetails.Tables["RPT_GROUPS"].Columns["GROUP_CODE"]
                    };

                    // The grid is bound to the DefaultView rather than the table, so the
                    // ROW_STATUS filter set above applies on screen.
                    grdUserGroups.DataSource = oDsDetails.Tables["RPT_GROUPS"].DefaultView;
                    grdUserGroups.MainView = gvUserGroups;
                    grdUserGroups.Refresh();
                }
            }
            catch (Exception objException)
            {
                //Log the error
                try
                {
                    // The nested try keeps a failure while logging from stopping the message box
                    // from showing.
                    oTools.ErrorLog(objException.ToString(), objException.Message, "SelectGroup", this.Name, "Reports");
                }
                catch { }
                MessageBox.Show(objException.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            finally
            {
                // Clears the "Initialising" status message on both success and failure.
                oTools.Msg();
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
                oDsGroups = null;
            }
        }

        /// <summary>
        /// Calls SelectUser and logs and shows any exception that escapes it, so the exception does
        /// not reach the form's unhandled-exception path.
        /// </summary>
        private void btnUser_Click(object sender, EventArgs e)
        {
            try
            {
                SelectUser();
            }
            catch (Exception objException)
            {
                //Log the error
                try
                {
                    oTools.ErrorLog(objException.ToString(), objException.Message, "btnUser_Click", this.Name, "Reports");
                }
                catch { }
                MessageBox.Show(objException.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// Runs the group search. SelectGroup catches its own exceptions, so this handler's catch
        /// only sees failures outside it.
        /// </summary>
        private void btnGroup_Click(object sender, EventArgs e)
        {
            try
            {
                SelectGroup();
            }
            catch (Exception objException)
            {
                //Log the error
                try
                {
                    oTools.ErrorLog(objException.ToString(), objException.Message, "btnGroup_Click", this.Name, "Reports");
                }
                catch { }
                MessageBox.Show(objException.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// Switches the wizard to the SSRS origin. SetSSRSOptions has its own catch, so this outer
        /// one is seldom reached.
        /// </summary>
        private void optSqlRS_Click(object sender, EventArgs e)
        {
            try
            {
                SetSSRSOptions();
            }
            catch (Exception objException)
            {
                //Log the error
                try
                {
                    oTools.ErrorLog(objException.ToString(), objException.Message, "SelectGroup", this.Name, "Reports");
                }
                catch { }
                MessageBox.Show(objException.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// iLastSelOrgin value 2 marks this origin as the current one. A second click returns at
        /// once, so the reset below runs only when the origin actually changes. The filters,
        /// input-parameter and output-format pages are removed and the Next button caption becomes
        /// Finish to match the shorter page set. The URL and viewer controls are shown in place of
        /// the file/view picker and the report type combo.
        /// </summary>
        private void SetSSRSOptions()
        {
            try
            {
                if (iLastSelOrgin == 2)
                    return;
                iLastSelOrgin = 2;
                btnNext.Text = "&Finish";
                if (xtcReports.TabPages.Contains(xtpFilters))
                    xtcReports.TabPages.Remove(xtpFilters);

                if (xtcReports.TabPages.Contains(xtpInputParameters))
                    xtcReports.TabPages.Remove(xtpInputParameters);

                if (xtcReports.TabPages.Contains(xtpOutputFormats))
                    xtcReports.TabPages.Remove(xtpOutputFormats);

                btnSel.Visible = false;
                btnRemove.Visible = false;
                lblCaption.Visible = false;
                lblCaption.Text = "Select RDL File : *";
                txtFile_View.Text = String.Empty;
                txtFile_View.Tag = null;
                txtFile_View.Visible = false;
                txtURL.Visible = true;
                lblURL.Visible = true;
                cboRptType.Visible = false;
                lblViewer.Visible = true;
                cboViewerType.Visible = true;
                lblReportType.Visible = false;
                // Fresh empty tables and cleared grids and criteria drop any parameters left over
                // from the previous origin. Without this, a later FillWreInputFields could treat
                // stale selected rows as current.
                oDtInputFields = new DataTable();
                oDtSelInputFields = new DataTable();
                flcCriteria.FilterString = String.Empty;
                flcCriteria.FilterColumns.Clear();
                xtlCriteria.DataSource = null;
                grdInputFiels.DataSource = null;
                grdSelInputFields.DataSource = null;

                // The filter is cleared before a new one is set, so no earlier filter stays in
                // force if the assignment below fails.
                oDsDetails.Tables["RPT_CATEGORY"].DefaultView.RowFilter = "";
                //Apply filters
                if (optWrenchRS.Checked)
                {
                    // With optWrenchRS checked, only categories whose IS_WRENCH_CAT is 1 are
                    // listed. Otherwise every category except REPORT_CAT_ID 6 is listed.
                    oDsDetails.Tables["RPT_CATEGORY"].DefaultView.RowFilter = "IS_WRENCH_CAT =1";
                }
                else
                { 
                    oDsDetails.Tables["RPT_CATEGORY"].DefaultView.RowFilter = " REPORT_CAT_ID<>  " + 6;
                }
                // The previous category may not pass the new filter, so the selection is cleared
                // and the user has to pick a category again.
                cboRptCat.SelectedIndex = -1;
            }
            catch (Exception objException)
            {
                //Log the error
                try
                {
                    oTools.ErrorLog(objException.ToString(), objException.Message, "SelectGroup", this.Name, "Reports");
                }
                catch { }
                MessageBox.Show(objException.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// Rebuilds the tab strip in the fixed order Basic, Type of report, Filters, Input
        /// parameters, Output formats. It does this by removing every page and adding each one
        /// back, because TabPages.Add appends at the end and adding back only the missing pages
        /// would leave them out of order.
        /// </summary>
        private void ShowAllTabPages()
        {
            try
            {
                // Returns early when the type page is selected and the tab set already matches the
                // origin. That is the case when optSqlRS is checked and the input-parameter page
                // is absent, or when optSqlRS is unchecked and that page is present.
                if ((xtcReports.SelectedTabPage == xtpTypeOfRpt) &&
                    ((optSqlRS.Checked && !xtcReports.TabPages.Contains(xtpInputParameters)) ||
                    (!optSqlRS.Checked && xtcReports.TabPages.Contains(xtpInputParameters))))
                {
                    return;
                }
                if (xtcReports.TabPages.Contains(xtpBasic))
                    xtcReports.TabPages.Remove(xtpBasic);

                if (xtcReports.TabPages.Contains(xtpTypeOfRpt))
                    xtcReports.TabPages.Remove(xtpTypeOfRpt);

                if (xtcReports.TabPages.Contains(xtpFilters))
                    xtcReports.TabPages.Remove(xtpFilters);

                if (xtcReports.TabPages.Contains(xtpInputParameters))
                    xtcReports.TabPages.Remove(xtpInputParameters);

                if (xtcReports.TabPages.Contains(xtpOutputFormats))
                    xtcReports.TabPages.Remove(xtpOutputFormats);

                if (!xtcReports.TabPages.Contains(xtpBasic))
                    xtcReports.TabPages.Add(xtpBasic);

                // This branch always runs, because the type page was removed just above.
                if (!xtcReports.TabPages.Contains(xtpTypeOfRpt))
                {
                    // The category and report type indexes are saved before the page that shows
                    // those combos is added back, and restored afterwards, so rebuilding the tabs
                    // does not change the user's selection.
                    int iCatSelIndx = cboRptCat.SelectedIndex;
                    int iRptTypeIndex = cboRptType.SelectedIndex;
                    xtcReports.TabPages.Add(xtpTypeOfRpt);
                    cboRptCat.SelectedIndex = iCatSelIndx;
                    cboRptType.SelectedIndex = iRptTypeIndex;
                }

                if (!xtcReports.TabPages.Contains(xtpFilters))
                    xtcReports.TabPages.Add(xtpFilters);

                if (!xtcReports.TabPages.Contains(xtpInputParameters))
                    xtcReports.TabPages.Add(xtpInputParameters);

                if (!xtcReports.TabPages.Contains(xtpOutputFormats))
                    xtcReports.TabPages.Add(xtpOutputFormats);
            }
            catch (Exception objException)
            {
                //Log the error
                try
                {
                    oTools.ErrorLog(objException.ToString(), objException.Message, "ShowAllTabPages", this.Name, "Reports");
                }
                catch { }
                MessageBox.Show(objException.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// iLastSelOrgin value 0 marks this origin as the current one, and a repeat click returns
        /// at once. The handler restores every tab page, moves to the report-type page, shows the
        /// report type combo, hides the file/view picker and the SSRS URL and viewer controls, and
        /// starts with empty input-field tables.
        /// </summary>
        private void optWrenchRS_Click(object sender, EventArgs e)
        {
            try
            {
                if (iLastSelOrgin == 0)
                    return;
                iLastSelOrgin = 0;

                ShowAllTabPages();
                xtcReports.SelectedTabPage = xtpTypeOfRpt;
                btnNext.Text = "&Next";
                btnSel.Visible = false;
                btnRemove.Visible = false;
                lblCaption.Visible = false;
                txtFile_View.Visible = false;
                txtFile_View.Text = String.Empty;
                txtFile_View.Tag = null;
                cboRptType.Visible = true;
                lblReportType.Visible = true;
                oDtInputFields = new DataTable();
                oDtSelInputFields = new DataTable();
                txtURL.Visible = false;
                lblURL.Visible = false;
                lblViewer.Visible = false;
                cboViewerType.Visible = false;
                xtlCriteria.DataSource = null;
                grdInputFiels.DataSource = null;
                grdSelInputFields.DataSource = null;

                //Apply filters
                if (optWrenchRS.Checked)
                {
                    // Applies the same category filter rule as SetSSRSOptions: categories with
                    // IS_WRENCH_CAT 1 when optWrenchRS is checked, otherwise every category except
                    // REPORT_CAT_ID 6.
                    oDsDetails.Tables["RPT_CATEGORY"].DefaultView.RowFilter = "IS_WRENCH_CAT =1";
                }
                else
                {
                    oDsDetails.Tables["RPT_CATEGORY"].DefaultView.RowFilter = " REPORT_CAT_ID<>  " + 6;
                }
                // Enables optWrench and optCVS again, since the hybrid origin leaves optCVS
                // disabled.
                optWrench.Enabled = true;
                optCVS.Enabled = true;
                // Clears the category, because the category list has just been refiltered.
                cboRptCat.SelectedIndex = -1; 
            }
            catch (Exception objException)
            {
                //Log the error
                try
                {
                    oTools.ErrorLog(objException.ToString(), objException.Message, "optWrenchRS_Click", this.Name, "Reports");
                }
                catch { }
                MessageBox.Show(objException.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// iLastSelOrgin value 1 marks this origin as the current one, and a repeat click returns
        /// at once. The handler restores every tab page and shows the table/view picker (btnSel,
        /// btnRemove and txtFile_View, with a caption). It hides the report type combo and the SSRS
        /// controls, disables optCVS, and clears the criteria and both input-field grids.
        /// </summary>
        private void optHybridOption_Click(object sender, EventArgs e)
        {
            try
            {
                if (iLastSelOrgin == 1)
                    return;
                iLastSelOrgin = 1;

                ShowAllTabPages();
                optCVS.Enabled = false;
                xtcReports.SelectedTabPage = xtpTypeOfRpt;
                btnNext.Text = "&Next";
                btnSel.Visible = true;
                btnRemove.Visible = true;
                lblCaption.Visible = true;
                lblCaption.Text = "Select Table View : *";
                txtFile_View.Visible = true;
                txtFile_View.Text = String.Empty;
                txtFile_View.Tag = null;
                cboRptType.Visible = false;
                lblReportType.Visible = false;
                oDtInputFields = new DataTable();
                oDtSelInputFields = new DataTable();
                lblURL.Visible = false;
                txtURL.Visible = false;
                lblViewer.Visible = false;
                cboViewerType.Visible = false;
                // If optCVS was checked, the choice moves to optWrench, so an option that is
                // disabled here is not left selected.
                if (optCVS.Checked)
                {
                    optWrench.Checked = true;
                    optWrench.Enabled = true;
                    optCVS.Enabled = false;
                }
                flcCriteria.FilterString = String.Empty;
                flcCriteria.FilterColumns.Clear();
                xtlCriteria.DataSource = null;
                grdInputFiels.DataSource = null;
                grdSelInputFields.DataSource = null;
                //Apply filters
                if (optWrenchRS.Checked)
                {
                    oDsDetails.Tables["RPT_CATEGORY"].DefaultView.RowFilter = "IS_WRENCH_CAT =1";
                }
                else
                {
                    oDsDetails.Tables["RPT_CATEGORY"].DefaultView.RowFilter = " REPORT_CAT_ID<>  " + 6;
                }
                cboRptCat.SelectedIndex = -1; 
            }
            catch (Exception objException)
            {
                //Log the error
                try
                {
                    oTools.ErrorLog(objException.ToString(), objException.Message, "optHybridOption_Click", this.Name, "Reports");
                }
                catch { }
                MessageBox.Show(objException.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// iFilterLoaded is reset to 0 before anything else, even when no category is selected, so
        /// the next FillWrenchFilters call reloads the criteria instead of keeping those of the old
        /// category. Categories 1, 2 and 4 bind cboRptType to the RPT_TYPE view filtered by
        /// category. The STOREDPROCEDURE category binds it to the whole RPT_SPs view. Any other id
        /// leaves the combo empty.
        /// </summary>
        private void FillReportTypes()
        {
            try
            {
                int iSelRowCatId = 0;
                iFilterLoaded = 0;
                if (cboRptCat.SelectedIndex == -1)
                    return;

                // If parsing fails, iSelRowCatId keeps 0, which matches no case, so the combo
                // stays empty.
                int.TryParse(cboRptCat.SelectedValue.ToString(), out iSelRowCatId);
                // The DataSource is set to null before Items.Clear, because ComboBox.Items cannot
                // be changed while a data source is bound and the call would throw.
                cboRptType.DataSource = null;
                cboRptType.SelectedIndex = -1;
                cboRptType.Refresh();
                cboRptType.Items.Clear();
                switch(iSelRowCatId)
                {
                    case 1:
                    case 2:
                    case 4:
                        {
                            if (cboRptCat.SelectedIndex == -1)
                            {
                                cboRptType.DataSource = null;
                                return;
                            }
                            // The handler is detached while DataSource, the display and value
                            // members and SelectedIndex are set, so
                            // cboRptType_SelectedIndexChanged does not fire for these in-between
                            // states. Removing a new delegate works because delegates compare
                            // equal when they share the same target and method.
                            cboRptType.SelectedIndexChanged -= new System.EventHandler(this.cboRptType_SelectedIndexChanged);
                            oDsDetails.Tables["RPT_TYPE"].DefaultView.RowFilter = "";
                            // The category value is written into the filter as is. For example,
                            // category 2 gives "REPORT_CAT_ID=2".
                            oDsDetails.Tables["RPT_TYPE"].DefaultView.RowFilter = "REPORT_CAT_ID=" + cboRptCat.SelectedValue;
                            cboRptType.DataSource = oDsDetails.Tables["RPT_TYPE"].DefaultView;
                            cboRptType.DisplayMember = "DESCRIPTION";
                            cboRptType.ValueMember = "REPORT_TYPE_ID";
                            cboRptType.SelectedIndex = -1;
                            // Attached again only after SelectedIndex has been set back to -1, so
                            // the next event fires on a real user choice.
                            cboRptType.SelectedIndexChanged += new System.EventHandler(this.cboRptType_SelectedIndexChanged);
                            break;
                        }
                    // Stored procedures are not filtered by category. Any RowFilter left on
                    // RPT_SPs is cleared, and the combo's value is still read from REPORT_TYPE_ID.
                    case (int)Reports.clsReports.enmSSRSReportCategory.STOREDPROCEDURE:
                        {
                            cboRptType.SelectedIndexChanged -= new System.EventHandler(this.cboRptType_SelectedIndexChanged);
                            oDsDetails.Tables["RPT_SPs"].DefaultView.RowFilter = "";
                            cboRptType.DataSource = oDsDetails.Tables["RPT_SPs"].DefaultView;
                            cboRptType.DisplayMember = "DESCRIPTION";
                            cboRptType.ValueMember = "REPORT_TYPE_ID";
                            cboRptType.SelectedIndex = -1;
                            cboRptType.SelectedIndexChanged += new System.EventHandler(this.cboRptType_SelectedIndexChanged);

                            break;
                        }
                }
            }
            catch (Exception objException)
            {
                //Log the error
                try
                {
                    oTools.ErrorLog(objException.ToString(), objException.Message, "FillReportTypes", this.Name, "Report");
                }
                catch { }

                if (objException.Message.Length > 0)
                    MessageBox.Show(objException.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            finally
            {
            }
        }

        /// <summary>
        /// Picks the filter panel by origin. The wrench origin shows pnlWrenchfilters and loads it.
        /// The hybrid origin clears oDsWrenchFilters and shows pnlHybridFilters. When neither
        /// option is checked, both panels stay hidden.
        /// </summary>
        private void FillFilters()
        {
            try
            {
                pnlHybridFilters.Visible = false;
                pnlWrenchfilters.Visible = false;
                if (optWrenchRS.Checked)
                {
                    pnlWrenchfilters.Visible = true;
                    pnlWrenchfilters.Dock = DockStyle.Fill;
                    FillWrenchFilters();
                }
                else if (optHybridOption.Checked)
                {
                    oDsWrenchFilters = null;
                    pnlHybridFilters.Visible = true;
                    pnlHybridFilters.Dock = DockStyle.Fill;
                }
            }
            catch (Exception objException)
            {
                //Log the error
                try
                {
                    oTools.ErrorLog(objException.ToString(), objException.Message, "FillFilters", this.Name, "Report");
                }
                catch { }

                if (objException.Message.Length > 0)
                    MessageBox.Show(objException.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            finally
            {
            }
        }

        /// <summary>
        /// iFilterLoaded works as a load-once flag. Once it is 1, the method only shows the panel
        /// and returns, leaving the criteria tree and the input-field grids as they are until
        /// FillReportTypes resets the flag. When the parameter table has no rows, the flag stays 0,
        /// so the next call tries again.
        /// </summary>
        private void FillWrenchFilters()
        {
            string[] sFilterTables = new string[1];
            string sMsg = string.Empty;
            int iSelRowCatId = -1;
            int iSelRptTypeId = -1;
            try
            {
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
                pnlWrenchfilters.Visible = true;
                pnlWrenchfilters.Dock = DockStyle.Fill;
                if (iFilterLoaded != 0)
                    return;
                if (cboRptCat.SelectedIndex != -1)
                {
                    // The parsed category is also stored in the iReportCategory field.
                    int.TryParse(cboRptCat.SelectedValue.ToString(), out iSelRowCatId);
                    iReportCategory = iSelRowCatId;
                    if (cboRptType.SelectedIndex != -1)
                        int.TryParse(cboRptType.SelectedValue.ToString(), out iSelRptTypeId);
                    if (iSelRowCatId != (int)Reports.clsReports.enmSSRSReportCategory.STOREDPROCEDURE)
                    {
                        if (oDsDetails.Tables["RPT_RPT_PARAM_DEF"].Rows.Count > 0)
                        {
                            oDsDetails.Tables["RPT_RPT_PARAM_DEF"].DefaultView.RowFilter = "";
                            // For category 1 the filter is "RPT_CAT=1 and IS_VARIABLE<>1", so rows
                            // whose IS_VARIABLE is 0 or 2 appear in the criteria tree.
                            oDsDetails.Tables["RPT_RPT_PARAM_DEF"].DefaultView.RowFilter = "RPT_CAT=" + iSelRowCatId + " and  IS_VARIABLE<>1" ;
                            // A null RootValue makes the nodes whose parent value is null the
                            // roots of the tree. It is set before DataSource, so the tree is built
                            // with it.
                            xtlCriteria.RootValue = null;
                            xtlCriteria.DataSource = oDsDetails.Tables["RPT_RPT_PARAM_DEF"].DefaultView;
                            xtlCriteria.Dock = DockStyle.Fill;
                            iFilterLoaded = 1;
                        }
                        else
                        {
                            xtlCriteria.DataSource = null;
                        }
                    }
                    else if (iSelRowCatId == (int)Reports.clsReports.enmSSRSReportCategory.STOREDPROCEDURE)
                    {
                        // With no procedure chosen, the criteria tree and both grids are cleared
                        // and the method returns before FillWreInputFields, with iFilterLoaded
                        // still 0.
                        if (cboRptType.SelectedIndex == -1)
                        {
                            xtlCriteria.DataSource = null;
                            grdInputFiels.DataSource = null;
                            grdSelInputFields.DataSource = null;
                            return;
                        }
                        if (oDsDetails.Tables["RPT_SP_PARAM_DEF"].Rows.Count > 0)
                        {
                            oDsDetails.Tables["RPT_SP_PARAM_DEF"].DefaultView.RowFilter = "";
                            // For example, procedure 7 adds "and SP_ID=7", so only that
                            // procedure's parameters for this category reach the tree.
                            oDsDetails.Tables["RPT_SP_PARAM_DEF"].DefaultView.RowFilter = "RPT_CAT=" + iSelRowCatId + " and SP_ID=" + iSelRptTypeId;
                            
                            DataTable dtFrltrs = oDsDetails.Tables["RPT_SP_PARAM_DEF"].DefaultView.ToTable();
                            xtlCriteria.RootValue = null;
                            xtlCriteria.DataSource = oDsDetails.Tables["RPT_SP_PARAM_DEF"].DefaultView;
                            iFilterLoaded = 1;
                        }
                        else
                        {
                            xtlCriteria.DataSource = null;
                        }
                    }
                    // Runs after either branch whenever a category is selected, so the
                    // input-parameter grids follow the category and procedure just used for the
                    // criteria.
                    FillWreInputFields(iSelRowCatId);
                }
                else
                {
                    // With no category selected, the cached wrench filters are dropped.
                    oDsWrenchFilters = null;
                }
            }
            catch (Exception objException)
            {
                //Log the error
                try
                {
                    oTools.ErrorLog(objException.ToString(), objException.Message, "FillWrenchFilters", this.Name, "Report");
                }
                catch { }

                if (objException.Message.Length > 0)
                    MessageBox.Show(objException.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            finally
            {
                // The finally block restores the default cursor on every exit, including the early
                // return when filters are already loaded.
                sFilterTables = null;
                sMsg = null;
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
            }
        }

        /// <summary>
        /// For the wrench origin, SetVariablesFields runs before FillWreInputFields because the
        /// second method selects rows by the IS_VARIABLE values the first one writes. For the
        /// hybrid origin, the only work here is to clear both grids when no table view has been
        /// chosen. Otherwise the grids are left as they are. When neither option is checked,
        /// nothing happens.
        /// </summary>
        private void FillInputParameters()
        {
            try
            {
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
                int iSelRowCatId = -1;
                if (optWrenchRS.Checked)
                {
                    if (cboRptCat.SelectedIndex == -1)
                    {
                        grdInputFiels.DataSource = null;
                        grdSelInputFields.DataSource = null;
                        return;
                    }
                    int.TryParse(cboRptCat.SelectedValue.ToString(), out iSelRowCatId);
                    SetVariablesFields(iSelRowCatId);
                    FillWreInputFields(iSelRowCatId);

                }
                else if (optHybridOption.Checked)
                {
                    //View selected or SQL statement entered
                    if (txtFile_View.Text.Trim().Length == 0)
                    {
                        grdInputFiels.DataSource = null;
                        grdSelInputFields.DataSource = null;
                        return;
                    }

                }

            }
            catch (Exception objException)
            {
                //Log the error
                try
                {
                    oTools.ErrorLog(objException.ToString(), objException.Message, "FillInputParameters", this.Name, "Report");
                }
                catch { }


                if (objException.Message.Length > 0)
                    MessageBox.Show(objException.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            finally
            {
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
            }
        }

        /// <summary>
        /// Rewrites IS_VARIABLE on every parameter row of the category, and for stored procedures
        /// also of the selected SP_ID. A row becomes 0 when SELECTED_VALUE is non-blank and 2 when
        /// it is null or whitespace, so any earlier value, including 1, is overwritten. When no
        /// procedure is selected, sWhere is empty and every row of the stored-procedure category is
        /// changed.
        /// </summary>
        private void SetVariablesFields(int iRptCat)
        {
            DataRow[] drDtl = null;
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
            int iSel = -1;
            try
            {
                string sTableName = string.Empty;
                string sWhere = string.Empty;
                if (iRptCat == (int)Reports.clsReports.enmSSRSReportCategory.STOREDPROCEDURE)
                {
                    sTableName = "RPT_SP_PARAM_DEF";
                    if (cboRptType.SelectedIndex != -1)
                        sWhere = " and SP_ID=" + cboRptType.SelectedValue.ToString();
                }
                else
                {
                    sTableName = "RPT_RPT_PARAM_DEF";
                }

                if (oDsDetails != null && oDsDetails.Tables.Count > 0 && oDsDetails.Tables[sTableName].Rows.Count > 0)
                {
                    // For example, category 1 selects with "RPT_CAT=1". The stored-procedure
                    // category with procedure 7 selects with "RPT_CAT=<id> and SP_ID=7".
                    drDtl = oDsDetails.Tables[sTableName].Select("RPT_CAT=" + iRptCat + sWhere);
                    for (int iIndx = 0; iIndx < drDtl.Length; iIndx++)
                    {
                        if (drDtl[iIndx]["SELECTED_VALUE"] != System.DBNull.Value && drDtl[iIndx]["SELECTED_VALUE"].ToString().Trim().Length > 0)
                        {
                            drDtl[iIndx]["IS_VARIABLE"] = 0;
                        }
                        else
                        {
                            drDtl[iIndx]["IS_VARIABLE"] = 2;
                        }
                    }
                    // Commits the flag edits so the rows show as Unchanged rather than Modified.
                    oDsDetails.Tables[sTableName].AcceptChanges();
                }

            }
            catch (Exception objException)
            {
                //Log the error
                try
                {
                    oTools.ErrorLog(objException.ToString(), objException.Message, "SetVariableFields", this.Name, "Report");
                }
                catch { }

                if (objException.Message.Length > 0)
                    MessageBox.Show(objException.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            finally
            {
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
            }
        }

        /// <summary>
        /// oDtInputFields (the available list) is rebuilt from scratch on every call, while
        /// oDtSelInputFields keeps its rows from earlier calls. First, rows whose definitions now
        /// have IS_VARIABLE 0 are removed from the selected table. Then every definition with
        /// IS_VARIABLE other than 0 that is not already selected is copied into the available
        /// table. A parameter therefore shows in at most one of the two grids, which are bound
        /// sorted by PARM_NAME.
        /// </summary>
        private void FillWreInputFields(int iRptCat)
        {
            DataRow[] drSelVar = null;
            DataRow[] drSelValue = null;
            try
            {
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
                string sTableName = string.Empty;
                string sRptTypeFilter = string.Empty;
                string sRptTypeJoin = string.Empty;
                string sExtraVariableFilter = string.Empty;
                int iRptCategory = 0;
                if (iRptCat == (int)Reports.clsReports.enmSSRSReportCategory.STOREDPROCEDURE)
                {
                    // For stored procedures, the method returns without touching the grids when no
                    // procedure is chosen, so the SP_ID=-1 branch below is never reached.
                    if (cboRptType.SelectedIndex == -1)
                        return;
                    sTableName = "RPT_SP_PARAM_DEF";
                    if (cboRptType.SelectedIndex != -1)
                        sRptTypeFilter = " and SP_ID=" + cboRptType.SelectedValue.ToString();
                    else
                        sRptTypeFilter = " and SP_ID=-1";
                }
                else
                {
                    sTableName = "RPT_RPT_PARAM_DEF";
                    // For category 2 with type value 1, the removal pass also matches rows with
                    // IS_DOC_CORRES_PARM 1. That condition is joined with OR outside the
                    // parentheses, so it matches them in any category. The available list keeps
                    // only rows with 2 or 0. Type value 0 does the mirror case: rows with 2 are
                    // removed, and only 1 or 0 are offered.
                    if (iRptCat == 2)
                    {
                        if (cboRptType.SelectedIndex != -1)
                        {
                            int.TryParse(cboRptType.SelectedValue.ToString(), out iRptCategory);
                            if (iRptCategory == 1)
                            {
                                sRptTypeJoin = " OR IS_DOC_CORRES_PARM=1 ";
                                sExtraVariableFilter = "AND (IS_DOC_CORRES_PARM=2 OR IS_DOC_CORRES_PARM=0) ";
                            }
                            else if (iRptCategory == 0)
                            {
                                sRptTypeJoin = " OR IS_DOC_CORRES_PARM=2 ";
                                sExtraVariableFilter = "AND (IS_DOC_CORRES_PARM=1 OR IS_DOC_CORRES_PARM=0) ";
                            }
                        }
                    }
                    if (iRptCat == 4)
                    {
                        if (cboRptType.SelectedIndex != -1)
                        {
                            int.TryParse(cboRptType.SelectedValue.ToString(), out iRptCategory);
                            if (iRptCategory == 1)
                            {
                                // For category 4 with type value 1, only rows with
                                // IS_VISIBLE_FOR_COUNT 1 are offered as available fields.
                                sExtraVariableFilter = "AND (IS_VISIBLE_FOR_COUNT = 1) ";
                            }
                        }
                    }
                }

                oDtInputFields = new DataTable();
                // Clone copies the schema without rows, so ImportRow below finds matching columns.
                oDtInputFields = oDsDetails.Tables[sTableName].Clone();
                // When no fields are selected yet (a null or empty table), the selected table
                // starts as an empty clone and there is nothing to remove.
                if (oDtSelInputFields == null || oDtSelInputFields.Rows.Count == 0)
                {
                    oDtSelInputFields = oDsDetails.Tables[sTableName].Clone();
                }
                else
                {
                    // Definitions now marked 0, which SetVariablesFields writes when a value is
                    // present, must leave the selected list.
                    drSelVar = oDsDetails.Tables[sTableName].Select(" (IS_VARIABLE=0  and RPT_CAT=" + iRptCat + sRptTypeFilter + ") " + sRptTypeJoin);
                    if (drSelVar.Length != 0)
                    {
                        for (int iLoop = 0; iLoop < drSelVar.Length; iLoop++)
                        {
                            drSelValue = oDtSelInputFields.Select(" PARM_ID= " + drSelVar[iLoop]["PARM_ID"].ToString() + " and RPT_CAT="+ iRptCat + sRptTypeFilter);
                            if (drSelValue.Length != 0)
                            {
                                // Only the first matching selected row is removed for each
                                // definition.
                                oDtSelInputFields.Rows.Remove(drSelValue[0]);
                            }
                        }
                    }
                }
                drSelVar = oDsDetails.Tables[sTableName].Select(" IS_VARIABLE<>0  and RPT_CAT=" + iRptCat + sRptTypeFilter + sExtraVariableFilter);
                if (drSelVar.Length != 0)
                {
                    for (int iLoop = 0; iLoop < drSelVar.Length; iLoop++)
                    {
                        // The same PARM_ID, category and procedure keys are used as in the removal
                        // pass, so a parameter already in the selected table is skipped here.
                        drSelValue = oDtSelInputFields.Select(" PARM_ID= " + drSelVar[iLoop]["PARM_ID"].ToString() + " and RPT_CAT="+ iRptCat + sRptTypeFilter);
                        if (drSelValue.Length == 0)
                        {
                            // ImportRow copies the row's values and its RowState into the
                            // available table, which is why AcceptChanges follows.
                            oDtInputFields.ImportRow(drSelVar[iLoop]);
                        }
                    }
                    oDtInputFields.AcceptChanges();
                }


                if (oDtInputFields != null)
                {
                    // A DataTable bound as a data source is shown through its DefaultView, so this
                    // sort decides the grid's row order.
                    oDtInputFields.DefaultView.Sort = "PARM_NAME";
                    grdInputFiels.DataSource = oDtInputFields;
                }
                if (oDtSelInputFields != null)
                {
                    oDtSelInputFields.DefaultView.Sort = "PARM_NAME";
                    grdSelInputFields.DataSource = oDtSelInputFields;
                }
            }
            catch (Exception objException)
            {
                //Log the error
                try
                {
                    oTools.ErrorLog(objException.ToString(), objException.Message, "FillWreInputFields", this.Name, "Report");
                }
                catch { }

                if (objException.Message.Length > 0)
                    MessageBox.Show(objException.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            finally
            {
                drSelVar = null;
                drSelValue = null;
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
            }
        }

        /// <summary>
        /// Runs the table/view picker and logs and shows any exception that escapes it.
        /// </summary>
        private void btnTableView_Click(object sender, EventArgs e)
        {
            try
            {
                GetTableView();
            }
            catch (Exception objException)
            {
                //Log the error
                try
                {
                    oTools.ErrorLog(objException.ToString(), objException.Message, "btnRptTemplate_Click", this.Name, "Reports");
                }
                catch { }
                MessageBox.Show(objException.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// Shows the view selection dialog modally. On OK, the chosen sView goes into txtFile_View,
        /// the criteria and both field tables are reset, and the view name is passed to
        /// LoadFilterCriteria. Cancel changes nothing.
        /// </summary>
        private void GetTableView()
        {
            try
            {
                Search.frmTableViewsSelection ofrm = new global::Search.frmTableViewsSelection(ref oTools);
                ofrm.ShowDialog();
                if (ofrm.DialogResult == DialogResult.OK)
                {
                    txtFile_View.Text = ofrm.sView;
                    flcCriteria.FilterString = String.Empty;
                    flcCriteria.FilterColumns.Clear();
                    oDtInputFields = new DataTable();
                    // An empty selected table means the next FillWreInputFields takes the
                    // empty-selection branch and keeps nothing from the previous view.
                    oDtSelInputFields = new DataTable();
                    LoadFilterCriteria( txtFile_View.Text );
                } 
                // A form shown with ShowDialog is only hidden when it closes, so it is disposed
                // here whether the user chose OK or not.
                ofrm.Dispose();
            }
            catch (Exception objException)
            {
                //Log the error
                try
                {
                    oTools.ErrorLog(objException.ToString(), objException.Message, "GetTableView", this.Name, "Report");
                }
                catch { }


                if (objException.Message.Length > 0)
                    MessageBox.Show(objException.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            finally
            {
            }
        }
    }
}
