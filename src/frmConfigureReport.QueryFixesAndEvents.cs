/*
 * Checks and rewrites the filter query text built on the Filters tab, and handles the events of
 * the report configuration form. The query methods all read oDsFilterFieldsDtls: Tables[0] holds
 * one row per filter field (FIELD_NAME, PARM_ID, PARM_NAME, SELECTION_TYPE) and Tables[1] holds
 * the list values per PARM_ID (LOV_VALUE, INT_LOV). ValidateComboVal returns a bool, and the
 * Correct_* methods rewrite the query in place through ref and return 1 or -1. Correct_Field_Name
 * strips the square brackets that Correct_LOV_Value and Correct_Null_Operator search for, so those
 * two only find their patterns if they run before it. The event handlers toggle template buttons
 * and panels, pick the viewer type from the URL, open a lookup by PARM_ID, and check a chosen logo
 * image.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using System.Xml.XPath;
using System.Resources;
using ApplicationObject;
using System.Data.Odbc;
using System.Data.OleDb;
namespace Reports
{
    public partial class frmConfigureReport : Form
    {
        /// <summary>
        /// Checks that every filter on a combo field (SELECTION_TYPE 3) uses one of that field's
        /// list values, and returns false after showing a message if one does not. Works by
        /// elimination: each allowed "[FIELD] =  N'VALUE'" or "&lt;&gt;" term, followed by OR or
        /// AND, is cut out of the query. If the bracketed field name is still present afterwards,
        /// some term used a value outside the list.
        /// </summary>
        private bool ValidateComboVal(string sQuery)
        {
            // Upper-casing makes the value match ignore case, since each LOV_VALUE is upper-cased
            // too. Appending " AND " gives the last term a trailing connector, so it matches the
            // same patterns as the inner terms. Example: "[F] =  N'Open'" becomes "[F] =  N'OPEN'
            // AND ", which is removed entirely when OPEN is a list value of F.
            sQuery = sQuery.ToUpper() + " AND ";
            DataRow[] oColFieldDt = null;
            DataRow oColFieldRow = null;
            DataRow oColFieldValRow = null;
            try
            {
                //check for Combo Box selections
                oColFieldDt = oDsFilterFieldsDtls.Tables[0].Select("SELECTION_TYPE = 3");
                for (int i = 0; i < oColFieldDt.Length; i++)
                {
                    oColFieldRow = oColFieldDt[i];
                    DataRow[] oColValueRowColl ;

                    // Reads the allowed values of this field from the second table, linked by
                    // PARM_ID.
                    oColValueRowColl = oDsFilterFieldsDtls.Tables[1].Select("PARM_ID = " + oColFieldRow["PARM_ID"].ToString());
                    for (int j = 0; j < oColValueRowColl.Length; j++)
                    {
                        oColFieldValRow = oColValueRowColl[j];
                        // The patterns need exactly two spaces after the operator and the N
                        // prefix, so they only match terms built in that form. A term written any
                        // other way is left in place and makes the check fail.
                        sQuery = sQuery.Replace("[" + oColFieldRow["FIELD_NAME"].ToString() + "] =  N'" + oColFieldValRow["LOV_VALUE"].ToString().ToUpper() + "' OR ", "");
                        sQuery = sQuery.Replace("[" + oColFieldRow["FIELD_NAME"].ToString() + "] =  N'" + oColFieldValRow["LOV_VALUE"].ToString().ToUpper() + "' AND ", "");

                        sQuery = sQuery.Replace("[" + oColFieldRow["FIELD_NAME"].ToString() + "] <>  N'" + oColFieldValRow["LOV_VALUE"].ToString().ToUpper() + "' OR ", "");
                        sQuery = sQuery.Replace("[" + oColFieldRow["FIELD_NAME"].ToString() + "] <>  N'" + oColFieldValRow["LOV_VALUE"].ToString().ToUpper() + "' AND ", "");

                    }
                    // Any surviving "[FIELD]" means a value that no list entry removed, so the
                    // whole query is rejected at the first such field.
                    if (sQuery.Contains("[" + oColFieldRow["FIELD_NAME"].ToString() + "]"))
                    {
                        MessageBox.Show("Value specified for " + oColFieldRow["PARM_NAME"].ToString() + " is invalid. \r\nPlease select the value from the list.", oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        // Switches to the Filters tab so the user can correct the value.
                        xtcReports.SelectedTabPage = xtpFilters;
                        return false; //Invalidate the Query
                    }
                }
                //Validated all the Combo Box selections
                return true;
            }
            catch (Exception exc)
            {
                // A failure to write the log is ignored, so the method still returns false for any
                // exception.
                try
                {
                    oTools.ErrorLog(exc.ToString(), exc.Message, " ", this.Name, "Utilities");
                }
                catch
                {
                }
                return false;
            }
            finally
            {
                oColFieldDt = null;
                oColFieldRow = null;
                oColFieldValRow = null;
            }
        }

        /// <summary>
        /// Replaces text comparisons on combo fields with their integer codes and drops the
        /// brackets around those field names. Returns -1 for an empty or whitespace query or on an
        /// exception, otherwise 1. Fields with no list rows are left untouched.
        /// </summary>
        private int Correct_LOV_Value(ref string sQuery)
        {
            int iFun_Res = -1;
            DataRow[] oColFieldDt = null;
            DataRow[] oColValueRowColl = null;
            string sOrgCol = string.Empty;
            string sEqOp = string.Empty;
            string sNeqOp = string.Empty;

            try
            {
                if (sQuery.Trim().Length == 0)
                {
                    return -1;
                }

                oColFieldDt = oDsFilterFieldsDtls.Tables[0].Select("SELECTION_TYPE = 3");
                if (oColFieldDt.Length != 0)
                {
                    foreach (DataRow oColFieldRow in oColFieldDt)
                    {
                        sOrgCol = "[" + oColFieldRow["FIELD_NAME"] + "]";
                        oColValueRowColl = oDsFilterFieldsDtls.Tables[1].Select("PARM_ID = " + oColFieldRow["PARM_ID"].ToString());
                        if (oColValueRowColl.Length != 0)
                        {
                            // DOC_STATUS uses a fixed mapping instead of its list rows: Released
                            // is 3, Issued 1, Obsolete 4 and Work In Progress 0. These patterns
                            // match a single space after the operator and a quoted value without
                            // the N prefix.
                            if (oColFieldRow["FIELD_NAME"].ToString().Equals("DOC_STATUS"))
                            {
                                sQuery = sQuery.Replace(sOrgCol + " = 'Released'", "DOC_STATUS = 3");
                                sQuery = sQuery.Replace(sOrgCol + " <> 'Released'", "DOC_STATUS <> 3");

                                sQuery = sQuery.Replace(sOrgCol + " = 'Issued'", "DOC_STATUS = 1");
                                sQuery = sQuery.Replace(sOrgCol + " <> 'Issued'", "DOC_STATUS <> 1");

                                sQuery = sQuery.Replace(sOrgCol + " = 'Obsolete'", "DOC_STATUS = 4");
                                sQuery = sQuery.Replace(sOrgCol + " <> 'Obsolete'", "DOC_STATUS <> 4");

                                sQuery = sQuery.Replace(sOrgCol + " = 'Work In Progress'", "DOC_STATUS = 0");
                                sQuery = sQuery.Replace(sOrgCol + " <> 'Work In Progress'", "DOC_STATUS <> 0");

                            }
                            else
                            {
                                // For other fields each list row maps LOV_VALUE to INT_LOV.
                                // Example: with LOV_VALUE "Open" and INT_LOV 2, "[STATE] =
                                // N'Open'" becomes "STATE = 2". string.Replace is case-sensitive,
                                // so the value text must match the list exactly.
                                DataRow oColValueRow = null;
                                for (int iValCol = 0; iValCol < oColValueRowColl.Length; iValCol++)
                                {
                                    oColValueRow = oColValueRowColl[iValCol];

                                    sEqOp = oColFieldRow["FIELD_NAME"] + " = " + oColValueRow["INT_LOV"].ToString();
                                    sNeqOp = oColFieldRow["FIELD_NAME"] + " <> " + oColValueRow["INT_LOV"].ToString();
                                    sQuery = sQuery.Replace(sOrgCol + " =  N'" + oColValueRow["LOV_VALUE"].ToString() + "'", sEqOp);
                                    sQuery = sQuery.Replace(sOrgCol + " <>  N'" + oColValueRow["LOV_VALUE"].ToString() + "'", sNeqOp);
                                }
                            }

                        }
                    }
                }

                iFun_Res = 1;
                return iFun_Res;
            }
            catch (Exception eor)
            {
                iFun_Res = -1;
                // On error the message is shown and the Filters tab is selected before returning
                // -1.
                MessageBox.Show(eor.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                xtcReports.SelectedTabPage = xtpFilters;
                return iFun_Res;
            }
            finally
            {
                oColFieldDt = null;
                oColValueRowColl = null;
            }
        }


        /// <summary>
        /// For every filter field (not just combo fields) whose bracketed name appears, widens the
        /// null tests so they also cover empty strings. It then rejects an In list that is empty or
        /// holds only "?". Returns -1 after a message at the first empty list, otherwise 1.
        /// </summary>
        private int Correct_Null_Operator(ref string sQuery)
        {
            int iFun_Res = -1;
            string sOrgCol = string.Empty;
            string sColMod = string.Empty;
            string sInterNullFmt = string.Empty;
            try
            {
                //["Document #"] Is Null 
                foreach (DataRow oCol in oDsFilterFieldsDtls.Tables[0].Rows)
                {
                    sOrgCol = "[" + oCol["FIELD_NAME"] + "]";
                    if (sQuery.Contains(sOrgCol))
                    {
                        // "[F] Is Null" becomes " ([F] Is Null Or [F] ='')" and "[F] Is Not Null"
                        // becomes " ([F] Is Not Null and [F] <>'') ". Doing Is Null first is
                        // harmless, because "Is Null" is not a substring of "Is Not Null". The new
                        // text keeps the brackets, so Correct_Field_Name can still find it later.
                        sQuery = sQuery.Replace(sOrgCol + " Is Null", " (" + sOrgCol + " Is Null Or " + sOrgCol + " ='')");
                        sQuery = sQuery.Replace(sOrgCol + " Is Not Null", " (" + sOrgCol + " Is Not Null and " + sOrgCol + " <>'') ");

                        // An In clause with no values, or only the "?" placeholder, means the user
                        // picked the In operator without supplying a value.
                        if (sQuery.Contains(sOrgCol + " In ()"))
                        {
                            MessageBox.Show(" Value is not specified for " + oCol["PARM_NAME"].ToString() + ".", oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                            iFun_Res = -1;
                            xtcReports.SelectedTabPage = xtpFilters;
                            return iFun_Res;
                        }
                        if (sQuery.Contains(sOrgCol + " In (?)"))
                        {
                            MessageBox.Show(" Value is not specified for " + oCol["PARM_NAME"].ToString() + ".", oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                            iFun_Res = -1;
                            xtcReports.SelectedTabPage = xtpFilters;
                            return iFun_Res;
                        }
                        if (sQuery.Contains(" Not " + sOrgCol + " In ()"))
                        {
                            MessageBox.Show(" Value is not specified for " + oCol["PARM_NAME"].ToString() + ".", oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                            iFun_Res = -1;
                            xtcReports.SelectedTabPage = xtpFilters;
                            return iFun_Res;
                        }
                        if (sQuery.Contains(" Not " + sOrgCol + " In (?)"))
                        {
                            MessageBox.Show(" Value is not specified for " + oCol["PARM_NAME"].ToString() + ".", oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                            iFun_Res = -1;
                            xtcReports.SelectedTabPage = xtpFilters;
                            return iFun_Res;
                        }

                        sOrgCol = string.Empty;

                    }

                }

                // Only reached when no field had an empty In list.
                iFun_Res = 1;
            }
            catch (Exception exc)
            {
                iFun_Res = -1;
                xtcReports.SelectedTabPage = xtpFilters;
                MessageBox.Show(exc.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            return iFun_Res;
        }





        /// <summary>
        /// Turns every "[FIELD]" into the bare field name and rewrites null tests into SQL Server
        /// ISNULL form. Example: "[DOC_NO] Is Null" becomes "DOC_NO Is Null" and then
        /// "ISNULL(DOC_NO,'')=''". An empty query returns 1 here, unlike Correct_LOV_Value, which
        /// returns -1.
        /// </summary>
        private int Correct_Field_Name(ref string sQuery)
        {
            int iFun_Res = -1;
            string sOrgCol = string.Empty;
            string sColMod = string.Empty;
            try
            {

                if (sQuery.Trim().Length == 0)
                {
                    return 1;
                }
                foreach (DataRow oCol in oDsFilterFieldsDtls.Tables[0].Rows)
                {
                    sOrgCol = oCol["FIELD_NAME"].ToString();
                    sColMod = "[" + sOrgCol + "]";
                    // The brackets are removed first so the null-test patterns below, which use
                    // the bare name, can match text that arrived bracketed.
                    if (sQuery.Contains(sColMod)) sQuery = sQuery.Replace(sColMod, sOrgCol);
                    if (sQuery.Contains(sOrgCol + " Is Null")) sQuery = sQuery.Replace(sOrgCol + " Is Null", "ISNULL(" + sOrgCol + ",'')=''");
                    if (sQuery.Contains(sOrgCol + " Is Not Null")) sQuery = sQuery.Replace(sOrgCol + " Is Not Null", "ISNULL(" + sOrgCol + ",'')<>''");
                }

                iFun_Res = 1;
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                xtcReports.SelectedTabPage = xtpFilters;
                iFun_Res = -1;
            }
            return iFun_Res;
        }

        /// <summary>
        /// Choosing this output option clears any selected template file and disables both template
        /// buttons. The Excel, PDF and CSV handlers below enable the buttons again.
        /// </summary>
        private void optWrench_Click(object sender, EventArgs e)
        {
            try
            {
                if (optWrench.Checked)
                {
                    txtReportTemplate.Tag = null;
                    txtReportTemplate.Text = string.Empty;
                    btnRptTemplate.Enabled = false;
                    btnRemoveRptTempl.Enabled = false;
                }
            }
            catch (Exception exc)
            {
                try
                {
                    // Each handler logs the full exception, ignores a failure of the logger
                    // itself, and then shows the message as a warning.
                    oTools.ErrorLog(exc.ToString(), exc.Message, "optWrench_Click", this.Name, "Reports");
                }
                catch
                {
                }
                MessageBox.Show(exc.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void btnRptTemplate_Click(object sender, EventArgs e)
        {
            try
            {
                // The template choice is made in SelectTemplate; this handler only adds logging
                // and a message around it.
                SelectTemplate();
            }
            catch (Exception exc)
            {
                try
                {
                    oTools.ErrorLog(exc.ToString(), exc.Message, "btnRptTemplate_Click", this.Name, "Reports");
                }
                catch
                {
                }
                MessageBox.Show(exc.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void gvInputFields_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                // Double-clicking an available input field hands the work to SelInputFields, and
                // double-clicking a selected one hands it to DeSelInputFields below.
                SelInputFields();
            }
            catch (Exception exc)
            {
                try
                {
                    oTools.ErrorLog(exc.ToString(), exc.Message, "gvInputFields_DoubleClick", this.Name, "Reports");
                }
                catch
                {
                }
                MessageBox.Show(exc.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void gvSelInputFields_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                DeSelInputFields();
            }
            catch (Exception exc)
            {
                try
                {
                    oTools.ErrorLog(exc.ToString(), exc.Message, "gvSelInputFields_DoubleClick", this.Name, "Reports");
                }
                catch
                {
                }
                MessageBox.Show(exc.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void optExcel_Click_1(object sender, EventArgs e)
        {
            try
            {
                // The Excel, PDF and CSV options only re-enable the template buttons and leave the
                // current template text as it is.
                btnRptTemplate.Enabled = true;
                btnRemoveRptTempl.Enabled = true;
            }
            catch (Exception exc)
            {
                try
                {
                    oTools.ErrorLog(exc.ToString(), exc.Message, "optExcel_Click_1", this.Name, "Reports");
                }
                catch
                {
                }
                MessageBox.Show(exc.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void optPDF_Click(object sender, EventArgs e)
        {
            try
            {
                btnRptTemplate.Enabled = true;
                btnRemoveRptTempl.Enabled = true;
            }
            catch (Exception exc)
            {
                try
                {
                    oTools.ErrorLog(exc.ToString(), exc.Message, "optPDF_Click", this.Name, "Reports");
                }
                catch
                {
                }
                MessageBox.Show(exc.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void optCVS_Click(object sender, EventArgs e)
        {
            try
            {
                btnRptTemplate.Enabled = true;
                btnRemoveRptTempl.Enabled = true;
            }
            catch (Exception exc)
            {
                try
                {
                    oTools.ErrorLog(exc.ToString(), exc.Message, "optCVS_Click", this.Name, "Reports");
                }
                catch
                {
                }
                MessageBox.Show(exc.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void repTXT_Validating(object sender, CancelEventArgs e)
        {
            try
            {
                if (xtlCriteria.Selection[0]["PARM_ID"].ToString() != string.Empty)
                {
                }
            }
            catch (Exception exc)
            {
                try
                {
                    oTools.ErrorLog(exc.ToString(), exc.Message, "repTXT_Validating", this.Name, "Reports");
                }
                catch
                {
                }
                MessageBox.Show(exc.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void xtpFilters_Paint(object sender, PaintEventArgs e)
        {
        }

        /// <summary>
        /// After a date is picked, sets the matching parameter row's time to the end of that day,
        /// so a chosen end date covers the whole day. Any exception, including no matching row, is
        /// swallowed without a message.
        /// </summary>
        private void repDate_DateTimeChanged(object sender, EventArgs e)
        {
            try
            {
                int iPARM_ID = 0;
                int iRPT_CAT = -1;
                // Without a report category the parameter table cannot be chosen, so nothing is
                // updated.
                if (cboRptCat.SelectedIndex == -1)
                    return;
                if (cboRptCat.SelectedIndex != -1)
                {
                    int.TryParse(cboRptCat.SelectedValue.ToString(), out iRPT_CAT);
                }
                int iSPId = -1;
                if (cboRptType.SelectedIndex != -1)
                {
                    iSPId = -1;
                    int.TryParse(cboRptType.SelectedValue.ToString(), out iSPId);
                }
                string sTable = string.Empty;
                string sWhere = string.Empty;
                // Category 6 keeps its parameters in RPT_SP_PARAM_DEF, narrowed further by SP_ID
                // from the report type combo. All other categories use RPT_RPT_PARAM_DEF.
                if (iRPT_CAT == 6)
                {
                    sTable = "RPT_SP_PARAM_DEF";
                    if (cboRptType.SelectedIndex != -1)
                        sWhere = " and SP_ID=" + cboRptType.SelectedValue.ToString();
                }
                else
                {
                    sTable = "RPT_RPT_PARAM_DEF";
                }
                int.TryParse(xtlCriteria.Selection[0]["PARM_ID"].ToString(), out iPARM_ID);
                // PostEditor pushes the editor's new date into the bound data before the row is
                // read below.
                xtlCriteria.PostEditor();
                DataRow[] RDate = oDsDetails.Tables[sTable].Select("PARM_ID=" + iPARM_ID + " and RPT_CAT=" + iRPT_CAT + sWhere);
                string[] sGetEndDate;
                // Keeps only the text before the first space (the date part) and appends "
                // 11:59:59 PM". An empty value is left empty.
                sGetEndDate = RDate[0]["SELECTED_VALUE"].ToString().Split(' ');
                if (RDate[0]["SELECTED_VALUE"].ToString().Trim().Length > 0)
                    RDate[0]["SELECTED_VALUE"] = sGetEndDate[0] + " 11:59:59 PM";
                // SELECTED_ID is kept equal to SELECTED_VALUE for date parameters. AcceptChanges
                // then marks the row as unchanged.
                RDate[0]["SELECTED_ID"] = RDate[0]["SELECTED_VALUE"].ToString();
                oDsDetails.Tables[sTable].AcceptChanges();
            }
            catch
            {
            }
        }

        private void lblReportType_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Locks gridColumn6 for the "Project ID" row only when the category combo is at index 4
        /// and the type combo at index 0. These are list positions, not selected values. Every
        /// other row or combination makes the column editable again.
        /// </summary>
        private void gvSelInputFields_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            // Negative handles are special grid rows with no data row, so GetDataRow would have
            // nothing to read.
            if (e.FocusedRowHandle < 0) { return; }
            // check for Project ID
            if (gvSelInputFields.GetDataRow(e.FocusedRowHandle)["PARM_NAME"].ToString().Trim() == "Project ID" && cboRptCat.SelectedIndex == 4 && cboRptType.SelectedIndex == 0) // Cross Filter Report
            {
                gridColumn6.OptionsColumn.AllowEdit = false;
            }
            else
            {
                gridColumn6.OptionsColumn.AllowEdit = true;
            }
        }

        private void gvSelInputFields_ShowingEditor(object sender, CancelEventArgs e)
        {
        }

        /// <summary>
        /// Button 0 opens the lookup that matches the selected criterion's PARM_ID, and button 1
        /// clears the text of the active cell editor.
        /// </summary>
        private void repIBtn_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            if (e.Button.Index == 0)
            {
                try
                {
                    int iRptCatSel = -1;
                    int iRptTypeSel = -1;
                    // Clears oDsResTemp before any lookup, so no earlier lookup's data carries
                    // over.
                    oDsResTemp = null;
                    if (cboRptCat.SelectedIndex != -1)
                        int.TryParse(cboRptCat.SelectedValue.ToString(), out iRptCatSel);
                    if (cboRptType.SelectedIndex != -1)
                    {
                        int.TryParse(cboRptType.SelectedValue.ToString(), out iRptTypeSel);
                    }
                    if (xtlCriteria.Selection.Count != 0 && xtlCriteria.Selection[0] != null)
                    {
                        // An empty PARM_ID is checked first because Convert.ToInt32 would throw on
                        // it. Any other non-numeric value throws a FormatException, which the
                        // catch shows as a warning.
                        if (xtlCriteria.Selection[0]["PARM_ID"].ToString() == string.Empty)
                            return;
                        //paramter valuess
                        if (System.Convert.ToInt32(xtlCriteria.Selection[0]["PARM_ID"].ToString()) == 1) // Parameter value Project No
                        {
                            SelectProject(1);
                        }
                        if (System.Convert.ToInt32(xtlCriteria.Selection[0]["PARM_ID"].ToString()) == 2) // Parameter value Project Type
                        {
                            SelectProjectType(2);
                        }
                        if (System.Convert.ToInt32(xtlCriteria.Selection[0]["PARM_ID"].ToString()) == 8) //User
                        {
                            SelectUsers(8);
                        }
                        if (System.Convert.ToInt32(xtlCriteria.Selection[0]["PARM_ID"].ToString()) == 10) // Doc Genealogy
                        {
                            SelectDocGenealogy(10);
                        }
                        if (System.Convert.ToInt32(xtlCriteria.Selection[0]["PARM_ID"].ToString()) == 12)  // Area 
                        {
                            SelectArea(12);
                        }
                        if (System.Convert.ToInt32(xtlCriteria.Selection[0]["PARM_ID"].ToString()) == 13)  //Project Planning Template 
                        {
                            SelectPlaningTemplate(13);
                        }
                        if (System.Convert.ToInt32(xtlCriteria.Selection[0]["PARM_ID"].ToString()) == 14)  // Task Genealogy  
                        {
                            SelectTskGenealogy(14);
                        }
                        if (System.Convert.ToInt32(xtlCriteria.Selection[0]["PARM_ID"].ToString()) == 16)  //Submission
                        {
                            SelectSubmission(16);
                        }
                        if (System.Convert.ToInt32(xtlCriteria.Selection[0]["PARM_ID"].ToString()) == 17)  //System
                        {
                            SelectSystem(17);
                        }
                        if (System.Convert.ToInt32(xtlCriteria.Selection[0]["PARM_ID"].ToString()) == 18)  //Task Status 
                        {
                            SelectTaskStatus(18);
                        }
                        if (System.Convert.ToInt32(xtlCriteria.Selection[0]["PARM_ID"].ToString()) == 22)  //Doc Origin 
                        {
                            SelectDocOrigin(22);
                        }
                        if (System.Convert.ToInt32(xtlCriteria.Selection[0]["PARM_ID"].ToString()) == 23)  //ARC
                        {
                            SelectARC(23);
                        }
                        if (System.Convert.ToInt32(xtlCriteria.Selection[0]["PARM_ID"].ToString()) == 24)  //ASC
                        {
                            SelectASC(24);
                        }
                        if (System.Convert.ToInt32(xtlCriteria.Selection[0]["PARM_ID"].ToString()) == 25)  // Vendor
                        {
                            SelectVendor(25);
                        }
                        if (System.Convert.ToInt32(xtlCriteria.Selection[0]["PARM_ID"].ToString()) == 21) // Interim Document
                        {
                            SelectIntrim(21);
                        }
                        if (System.Convert.ToInt32(xtlCriteria.Selection[0]["PARM_ID"].ToString()) == 35) // TASK NAME
                        {
                            SelectTaskName(35);
                        }
                        if (System.Convert.ToInt32(xtlCriteria.Selection[0]["PARM_ID"].ToString()) == 38) // Discipline 
                        {
                            SelectDiscipline(38);
                        }

                        if (System.Convert.ToInt32(xtlCriteria.Selection[0]["PARM_ID"].ToString()) == 44) // Activity 
                        {
                            SelectActivity(44);
                        }
                        if (System.Convert.ToInt32(xtlCriteria.Selection[0]["PARM_ID"].ToString()) == 141) // Activity 
                        {
                            SelectActivity(141);
                        }
                        if (System.Convert.ToInt32(xtlCriteria.Selection[0]["PARM_ID"].ToString()) == 142) // Activity 
                        {
                            SelectActivity(142);
                        }
                        if (System.Convert.ToInt32(xtlCriteria.Selection[0]["PARM_ID"].ToString()) == 45) // Origin Name
                        {
                            SelectOriginName(45);
                        }
                        
                        if (System.Convert.ToInt32(xtlCriteria.Selection[0]["PARM_ID"].ToString()) == 48) // LCS
                        {
                            SelectLCS(48);
                        }
                        if (System.Convert.ToInt32(xtlCriteria.Selection[0]["PARM_ID"].ToString()) == 49) // Custom Properties
                        {
                            SelectCustomproperty(49);
                        }
                        if (System.Convert.ToInt32(xtlCriteria.Selection[0]["PARM_ID"].ToString()) == 140) // Stage
                        {
                            SelectCustomproperty(140);
                        }
                        if (System.Convert.ToInt32(xtlCriteria.Selection[0]["PARM_ID"].ToString()) == 138) //Design Package
                        {
                            SelectCustomproperty(138);
                        }

                        //only user name
                        if (System.Convert.ToInt32(xtlCriteria.Selection[0]["PARM_ID"].ToString()) == 61)  // Supplier Review Participants 
                        {
                            SelectUsers(61);
                        }
                        if (System.Convert.ToInt32(xtlCriteria.Selection[0]["PARM_ID"].ToString()) == 65)  // Supplier Review Participants 
                        {
                            SelectUsers(65);
                        }
                        if (System.Convert.ToInt32(xtlCriteria.Selection[0]["PARM_ID"].ToString()) == 68)  // Supplier Review Participants 
                        {
                            SelectUsers(68);
                        }
                        if (System.Convert.ToInt32(xtlCriteria.Selection[0]["PARM_ID"].ToString()) == 71)  // Supplier Review Participants 
                        {
                            SelectUsers(71);
                        }
                        if (System.Convert.ToInt32(xtlCriteria.Selection[0]["PARM_ID"].ToString()) == 90)  // Users
                        {
                            SelectUsers(90);
                        }
                        if (System.Convert.ToInt32(xtlCriteria.Selection[0]["PARM_ID"].ToString()) == 52)  // Customer
                        {
                            SelectCustomer(52);
                        }
                        if (System.Convert.ToInt32(xtlCriteria.Selection[0]["PARM_ID"].ToString()) == 102)  // Reviewer
                        {
                            SelectUsers(102);
                        }
                        if (System.Convert.ToInt32(xtlCriteria.Selection[0]["PARM_ID"].ToString()) == 120)  // Sorting Order
                        {
                            SortingOrder(120);
                        }
                        if (System.Convert.ToInt32(xtlCriteria.Selection[0]["PARM_ID"].ToString()) == 123)  // Documents
                        {
                            SelectDocuments(123);
                        }
                        if (System.Convert.ToInt32(xtlCriteria.Selection[0]["PARM_ID"].ToString()) == 129)  // F/O Studio
                        {
                            FOSearch(129);
                        }
                        if (System.Convert.ToInt32(xtlCriteria.Selection[0]["PARM_ID"].ToString()) == 128)  // Users
                        {
                            SelectUsers(128);
                        }
                        // Id 132 and every id above 500 are custom inputs. They run the SQL stored
                        // in the criterion's own SQL column and pass the id along.
                        if (System.Convert.ToInt32(xtlCriteria.Selection[0]["PARM_ID"].ToString()) == 132 || System.Convert.ToInt32(xtlCriteria.Selection[0]["PARM_ID"].ToString()) > 500) // Custom Inputs
                        {
                            ExecuteCustomInputs(xtlCriteria.Selection[0]["SQL"].ToString(), System.Convert.ToInt32(xtlCriteria.Selection[0]["PARM_ID"].ToString()));
                        }
                    }
                }
                catch (Exception exc)
                {
                    MessageBox.Show(exc.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                finally
                {
                }
            }
            else if (e.Button.Index == 1)
            {
                // The clear button only empties the editor text. Nothing is written to the data
                // row here.
                if (xtlCriteria.ActiveEditor != null) xtlCriteria.ActiveEditor.Text = string.Empty;
            }
        }

        /// <summary>
        /// Picks a logo image and accepts it only if it is a .jpg of at most 20000 bytes that is
        /// not larger than 55 by 45 pixels in both directions. On success the file name is shown in
        /// txtImagePath and the full path is kept in sImgFilepath.
        /// </summary>
        private void btnBrowse_Click(object sender, EventArgs e)
        {
            try
            {
                OpenFileDialog oFileDlg = new OpenFileDialog();
                oFileDlg.RestoreDirectory = true;
                oFileDlg.CheckFileExists = true;
                oFileDlg.CheckPathExists = true;
                oFileDlg.DefaultExt = ".jpg";
                oFileDlg.Filter = "Image files (*.jpg) | *.jpg";
                // The dialog result is not checked. A cancel leaves FileName empty, so the Length
                // test below skips everything.
                oFileDlg.ShowDialog();
                if (oFileDlg.FileName.Length > 0)
                {
                    // The new name and path are set before the checks. Each rejection below
                    // restores the text to sImgFileName and clears sImgFilepath, so a rejected
                    // file never stays selected.
                    txtImagePath.Text = System.IO.Path.GetFileName(oFileDlg.FileName);
                    sImgFilepath = oFileDlg.FileName;
                    // The comparison is exact, so an upper-case ".JPG" extension is rejected.
                    if (System.IO.Path.GetExtension(oFileDlg.FileName) != ".jpg")
                    {
                        MessageBox.Show(WMsg.MsgManager.GetMessage("M_17629"), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        txtImagePath.Text = sImgFileName;
                        sImgFilepath = string.Empty;
                        return;
                        
                    }
                    FileInfo fi = new FileInfo(oFileDlg.FileName);
                    Int64 fileSize = fi.Length;
                    if (fileSize > 20000)
                    {
                        MessageBox.Show(WMsg.MsgManager.GetMessage("M_17631"), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        txtImagePath.Text = sImgFileName;
                        sImgFilepath = string.Empty;
                        return;
                       
                    }
                    int iheight;
                    int iWidth;
                    // The using block disposes the bitmap right after reading its size, which
                    // releases the file handle GDI+ holds while the image is open.
                    using (System.Drawing.Bitmap bmp1 = new Bitmap(oFileDlg.FileName))
                    {
                        iheight = bmp1.Height;
                        iWidth = bmp1.Width;
                    }
                    // Rejects only when both limits are exceeded. A 60 by 40 image (height 60,
                    // width 40) passes because its width is within 45.
                    if (iheight > 55 && iWidth > 45)
                    {
                        MessageBox.Show(WMsg.MsgManager.GetMessage("M_17630"), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        txtImagePath.Text = sImgFileName;
                        sImgFilepath = string.Empty;
                        return;
                    }
                }
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                try
                {
                    oTools.ErrorLog(exc.ToString(), exc.Message, "btnBrowse_Click ", this.Name, " Reports");
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Detaching clears the shown file name and its Tag and leaves sImgFilepath as it is.
        /// </summary>
        private void btn_Image_Detach_Click(object sender, EventArgs e)
        {
            try
            {
                txtImagePath.Text = string.Empty;
                txtImagePath.Tag = null;
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                try
                {
                    oTools.ErrorLog(exc.ToString(), exc.Message, "btnBrowse_Click ", this.Name, " Reports");
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// While the URL field is visible, picks the viewer from the URL. Power BI and Tableau
        /// online links, or any URL when SSRS is not configured, get "Web Browser". Otherwise the
        /// viewer is "SSRS Report Viewer", and an empty URL clears the selection.
        /// </summary>
        private void txtURL_TextChanged(object sender, EventArgs e)
        {

            try
            {
                if (lblURL.Visible)
                {
                    if (string.IsNullOrWhiteSpace(txtURL.Text))
                    {
                        cboViewerType.SelectedIndex = -1;
                        return;
                    }
                    string filepath = txtURL.Text;
                    if ((filepath.Contains("app.powerbi.com") || filepath.Contains("online.tableau.com")) || !iSSRSConfigured)
                    {
                        // If the item text is not in the list, FindStringExact returns -1 and
                        // Items[-1] throws. The catch then only logs the error and shows no
                        // message.
                        int iIdx = cboViewerType.FindStringExact("Web Browser");
                        // Selecting only on a change avoids raising the combo's
                        // SelectedIndexChanged again without need.
                        if (cboViewerType.SelectedIndex != iIdx)
                        {
                            cboViewerType.SelectedItem = cboViewerType.Items[iIdx];
                        }
                    }
                    else if(iSSRSConfigured)
                    {
                        int iIdx = cboViewerType.FindStringExact("SSRS Report Viewer");
                        if (cboViewerType.SelectedIndex != iIdx)
                        {
                            cboViewerType.SelectedItem = cboViewerType.Items[iIdx];
                        }
                    }
                }
            }
            catch (Exception exp)
            {
                try
                {
                    oTools.ErrorLog(exp.ToString(), exp.Message, "txtURL_TextChanged ", this.Name, " Reports");
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Stores the selected viewer type value in iLastSelVType and returns early when it equals
        /// the stored one. A value that fails to parse is stored as 0.
        /// </summary>
        private void cboViewerType_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                int iSelVType = -1;
                if (cboViewerType.SelectedIndex != -1)
                {
                    int.TryParse(cboViewerType.SelectedValue.ToString(), out iSelVType);
                    if (iSelVType == iLastSelVType)
                        return;
                    iLastSelVType = iSelVType;
                }
            }
            catch (Exception exc)
            {
                try
                {
                    oTools.ErrorLog(exc.ToString(), exc.Message, "cboViewerType_SelectedIndexChanged", this.Name, "Reports");
                }
                catch
                {
                }
                MessageBox.Show(exc.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
         
        /// <summary>
        /// Each of these output options brings its settings panel to the front. The three
        /// reporting-service options below all share pnlSRS.
        /// </summary>
        private void rdbEmbeddedPowerBI_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (rdbEmbeddedPowerBI.Checked)
                    PnlPowerBI.BringToFront();
            }
            catch (Exception exc)
            {
                try
                {
                    oTools.ErrorLog(exc.ToString(), exc.Message, "rdbEmbeddedPowerBI_CheckedChanged", this.Name, "Reports");
                }
                catch
                {
                }
                MessageBox.Show(exc.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

        }


        private void optWrenchRS_CheckedChanged(object sender, EventArgs e)
        {
            if (optWrenchRS.Checked)
                pnlSRS.BringToFront();
        }

        private void optHybridOption_CheckedChanged(object sender, EventArgs e)
        {
            if (optHybridOption.Checked)
                pnlSRS.BringToFront();
        }

        private void optSqlRS_CheckedChanged(object sender, EventArgs e)
        {
            if (optSqlRS.Checked)
                pnlSRS.BringToFront();
        }
        /// <summary>
        /// The list entry with value "-1" acts as a command: when iAllowGroupSelection is 1 it
        /// opens the report group dialog modally and then refills the group list. A null
        /// SelectedValue throws inside the try, and every exception is ignored.
        /// </summary>
        private void cmbGroupName_SelectedValueChanged(object sender, EventArgs e)
        {
            try
            {
                if (cmbGroupName.SelectedValue.ToString() == "-1" && iAllowGroupSelection == 1)
                {
                    using (frmReportGroup oReportGroup = new frmReportGroup(ref oTools))
                    {
                        oReportGroup.ShowDialog();
                    }
                    FillReportGroup();
                }
            }
            catch (Exception) { }
        }

        private void grdProjects_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Switches the Visible To area between the project grid and the user grid, together with
        /// their buttons and the two side panels. pnlVisibleSelected is enabled only in project
        /// mode.
        /// </summary>
        private void optToVisibleProjects_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if(optToVisibleProjects.Checked)
                {
                    grdUsers.Visible = false;
                    btnUser.Visible = false;
                    grdProjects.Visible = true;
                    btnProject.Visible = true;
                    pnlVisibleSelected.Enabled = true;
                    panel11.Visible = false;
                    panel10.Visible = false; 
                }
                else
                {
                    grdUsers.Visible = true;
                    btnUser.Visible = true;
                    grdProjects.Visible = false;
                    btnProject.Visible = false;
                    panel11.Visible = true;
                    panel10.Visible = true;
                    pnlVisibleSelected.Enabled = false;
                }
            }
            catch(Exception) { }
        }
    }
}
