/*
 * Builds the SQL that saves a report view's filter and input-field settings, checks the dialog's
 * entries before a save, and handles the buttons and combo boxes that change those entries.
 * GenerateFilterQuery and GenerateInputQuery do not run any SQL; they only add INSERT or DELETE
 * strings to the ArrayList the caller passes in. They read shared form state: oDsDetails holds the
 * parameter definitions, oDtSelInputFields and oDtInputFields hold the field tables, and iViewID
 * is the view being edited. The selection handlers reset or filter those same tables and track the
 * last category in iLastSelCat, so later saves depend on what the user did in the dialog.
 * ValidateData returns 1 when every check passes and -1 on the first failure.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using System.Collections;
using System.Windows.Forms;
using WSecurity;


using Masters;

namespace Reports
{
	public partial class frmConfigureReport : System.Windows.Forms.Form
	{
        #region GenerateFilterQuery -- Generates SQL Query for filter

        /// <summary>
        /// Adds one INSERT string to oArray for each parameter-definition row of the selected
        /// category. Categories AdditionalReports, DocumentBased and TaskBased also get one extra
        /// row that records the chosen report type. Nothing is added unless optWrenchRS is checked
        /// and a category is selected. Any exception is logged and shown but not rethrown, so
        /// oArray keeps whatever strings were added before the failure.
        /// </summary>
        private void GenerateFilterQuery(int iNewViewID,ref ArrayList oArray)
        {
            DataRow[] oRows = null;
            DataRow[] oRows2 = null;
            StringBuilder oSQL = new StringBuilder();
            int iCount = 0;
            string sLastIds = string.Empty;
            int iFilterID = 0;
            string sInsertSQL = string.Empty;

            try
            {

                int iRptCat = -1;
                int iRptType = -1;
                int iPKNO = -1;
                string sRptParmTable = string.Empty;
                string sReportTable = string.Empty;
                string sQuery = string.Empty;
                string sWhere = string.Empty;                

                if (optWrenchRS.Checked == false)
                {
                    return;
                }

                if (cboRptCat.SelectedIndex == -1)
                {
                    return;
                }

                // If the selected value is not numeric, int.TryParse sets iRptCat to 0 rather than
                // leaving it at -1.
                int.TryParse(cboRptCat.SelectedValue.ToString(), out iRptCat);

                // With no type selected, iRptType stays -1. That value is passed to the iPKNO
                // choice below and is cast to an enum for the extra type row.
                if (cboRptType.SelectedIndex != -1)
                {
                    int.TryParse(cboRptType.SelectedValue.ToString(), out iRptType);
                }

                // Category 6 reads stored-procedure parameter definitions, matched on both RPT_CAT
                // and SP_ID, where SP_ID is the selected type value. It also writes to a different
                // table than the other categories.
                if (iRptCat == 6)
                {
                    sRptParmTable = "RPT_SP_PARAM_DEF";

                    oRows = oDsDetails.Tables[sRptParmTable].Select(" RPT_CAT= " + iRptCat + " and SP_ID=" + cboRptType.SelectedValue.ToString());

                    if (oRows.Length > 0)
                    {
                        // Reserves one counter id per parameter row. The code uses the returned
                        // iFilterID as the first id and increments it for each row below. A return
                        // value of -1 counts as failure and nothing is added.
                        iCount = oTools.GetNextIDs("NEXT_GEN_REPORT_ID", "SYS_COUNTERS", oRows.Length, ref iFilterID, ref sLastIds);

                        if (iCount == -1)
                        {
                            System.Windows.Forms.MessageBox.Show("Failed to save filter conditions.", oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                    }
                    else
                    {
                        System.Windows.Forms.MessageBox.Show("Failed to save filter conditions.", oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }

                    // Seven columns. The last one, GEN_REPORT_ID, is filled from the reserved id
                    // sequence.
                    sInsertSQL = " INSERT INTO SPR_GEN_REPORT_DTLS (CONFIG_REPORT_ID,PARAM_ID,SELECTED_ID,SELECTED_VALUE,IS_VARIABLE,IS_SINGLE,GEN_REPORT_ID) VALUES( ";

                }
                else
                {

                    // For category 2, the IS_DOC_CORRES_PARM flag splits the definitions. Type 0
                    // keeps flags 0 and 1, type 1 keeps flags 0 and 2, and any other type keeps
                    // all rows. For example, iRptType 1 gives the filter " RPT_CAT= 2 AND
                    // (IS_DOC_CORRES_PARM=0 OR IS_DOC_CORRES_PARM=2) ".
                    if (iRptCat == 2)
                    {
                        if (iRptType == 0)
                        {
                            sWhere = " AND (IS_DOC_CORRES_PARM=0 OR IS_DOC_CORRES_PARM=1) ";
                        }
                        else if (iRptType == 1)
                        {
                            sWhere = " AND (IS_DOC_CORRES_PARM=0 OR IS_DOC_CORRES_PARM=2) ";
                        }
                    }

                    sRptParmTable = "RPT_RPT_PARAM_DEF";

                    oRows = oDsDetails.Tables[sRptParmTable].Select(" RPT_CAT= " + iRptCat + sWhere);

                    // Eight columns. For each parameter row, the last two are filled with the
                    // category number and the row's FIELD_ID.
                    sInsertSQL = " INSERT INTO REPORT_PARAMETERS (VIEW_ID,PARM_ID,SELECTED_ID,SELECTED_VALUE,IS_VARIABLE,IS_SINGLE,REPORT_TYPE,FIELD_ID)  VALUES (";
                }


                // iPKNO is the PARM_ID written into the extra report-type row. It stays -1 when no
                // type is selected, for category 6, and for categories other than 1, 4 and 2.
                if (iRptType != -1 && iRptCat != 6)
                {
                    if (iRptCat == 1)
                    {
                        iPKNO = (int)RptPK.TaskReport;
                    }
                    else if (iRptCat == 4)
                    {
                        iPKNO = (int)RptPK.AdditionalReport;
                    }
                    else if (iRptCat == 2)
                    {
                        iPKNO = (int)RptPK.DocumentReport;
                    }
                }

                int iSelID = 0;
                int iSingle = 0;
                bool bDateFilter = false;
                string sDate = string.Empty;

                // With no matching rows, neither the per-row inserts nor the extra type row are
                // added.
                if (oRows.Length > 0)
                {
                    for (int iRow = 0; iRow < oRows.Length; iRow++)
                    {
                        // The flags are reset for every row so that a variable row does not carry
                        // its values into the next row.
                        iSelID = 0;
                        iSingle = 0;

                        // A row with no stored value becomes a variable (IS_VARIABLE=1) when the
                        // same PARM_ID and category appear among the selected input fields. In
                        // that case IS_SINGLE is copied from that field. Rows that have a value
                        // are written with 0,0.
                        if (oRows[iRow]["SELECTED_VALUE"] == System.DBNull.Value || oRows[iRow]["SELECTED_VALUE"].ToString().Trim().Length == 0)
                        {
                            oRows2 = oDtSelInputFields.Select("PARM_ID =" + oRows[iRow]["PARM_ID"].ToString() + " and RPT_CAT =" + iRptCat);

                            if (oRows2.Length > 0)
                            {
                                iSelID = 1;
                                int.TryParse(oRows2[0]["IS_SINGLE"].ToString(), out iSingle);
                            }
                        }

                        bDateFilter = false;
                        sDate = string.Empty;

                        // For the date-filter parameter, SELECTED_ID is parsed as a date and
                        // rewritten in the fixed "yyyy/MM/dd HH:mm" pattern with en-US formatting,
                        // so the stored text does not depend on the user's culture. A value that
                        // cannot be parsed throws, which ends the whole method in the catch block.
                        if (oRows[iRow]["PARM_ID"].ToString().Length > 0 && System.Convert.ToInt32(oRows[iRow]["PARM_ID"].ToString()) == (int)Reports.RptInputFields.DATE_FILTER && oRows[iRow]["SELECTED_ID"].ToString().Length > 0)
                        {
                            bDateFilter = true;
                            sDate = System.Convert.ToDateTime(oRows[iRow]["SELECTED_ID"].ToString()).ToString("yyyy/MM/dd HH:mm", System.Globalization.CultureInfo.CreateSpecificCulture("en-US"));
                        }

                        // One StringBuilder is reused. Clear empties it so that each added string
                        // holds exactly one statement.
                        oSQL.Clear();

                        oSQL.Append(sInsertSQL);
                        oSQL.Append(iNewViewID);

                        oSQL.Append("," + oRows[iRow]["PARM_ID"].ToString());

                        // The reformatted date replaces the raw SELECTED_ID. All other text values
                        // go through CompileSQL and are written as N'...' Unicode literals.
                        if (bDateFilter && sDate.Length > 0)
                        {
                            oSQL.Append(", N'" + sDate + "'");
                        }
                        else
                        {
                            oSQL.Append(", N'" + oTools.CompileSQL(oRows[iRow]["SELECTED_ID"].ToString()) + "'");
                        }

                        oSQL.Append(", N'" + oTools.CompileSQL(oRows[iRow]["SELECTED_VALUE"].ToString()) + "'");
                        oSQL.Append("," + iSelID);
                        oSQL.Append("," + iSingle);

                        // For category 6, rows get consecutive ids. For example, if iFilterID
                        // starts at 100 and there are three rows, they get 100, 101 and 102,
                        // matching the count reserved above.
                        if (iRptCat == 6)
                        {
                            oSQL.Append("," + iFilterID);
                            iFilterID++;
                        }
                        else
                        {
                            // FIELD_ID is appended without quotes, so its text goes into the SQL
                            // as a number.
                            oSQL.Append("," + iRptCat);
                            oSQL.Append("," + oRows[iRow]["FIELD_ID"].ToString());
                        }

                        oSQL.Append(")");

                        oArray.Add(oSQL.ToString());
                    }

                    int iReportType = 0;                    

                    // This extra row is built only after at least one parameter row was written.
                    // It uses the same INSERT: PARM_ID is iPKNO, SELECTED_ID is iRptType,
                    // SELECTED_VALUE is the type's enum name, both flags are 0, REPORT_TYPE is the
                    // category, and FIELD_ID is the matching CQQueryType value.
                    if (iRptCat == (int)Categories.AdditionalReports || iRptCat == (int)Categories.DocumentBased || iRptCat == (int)Categories.TaskBased)
                    {
                        string sType = string.Empty;

                        if (iRptCat == (int)Categories.AdditionalReports)
                        {
                            iReportType = (int)CQQueryType.AdditionalReportType;
                            // Casting an int that has no enum member and calling ToString gives
                            // the number's text. For example, iRptType -1 becomes "-1".
                            sType = ((CustomReport.AdditionalRepType)(iRptType)).ToString();                            
                        }

                        if (iRptCat == (int)Categories.DocumentBased)
                        {
                            iReportType = (int)CQQueryType.ConfigureDocumentReportType;
                            sType = ((CustomReport.DocumentBasedType)(iRptType)).ToString();
                        }

                        if (iRptCat == (int)Categories.TaskBased)
                        {
                            iReportType = (int)CQQueryType.TaskBasedReportType;
                            sType = ((CustomReport.TaskBasedReportType)(iRptType)).ToString();
                        }

                        oSQL.Clear();

                        oSQL.Append(sInsertSQL);
                        oSQL.Append(iNewViewID);
                        oSQL.Append("," + iPKNO);
                        oSQL.Append("," + iRptType);
                        oSQL.Append(", N'" + oTools.CompileSQL(sType) + "'");
                        oSQL.Append(",0,0 ");
                        oSQL.Append("," + iRptCat);
                        oSQL.Append("," + iReportType +")");

                        oArray.Add(oSQL.ToString());
                    }
                }
            }
            catch(Exception Ex)
            {
                // Logging failures are swallowed so the message box is still shown.
                try
                {
                    oTools.ErrorLog(Ex.ToString(), Ex.Message, "GenerateFilterQuery", this.Name, "Report");
                }
                catch { }
                System.Windows.Forms.MessageBox.Show(Ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);

            }

            finally
            {
                oRows = null;
                oRows2 = null;
                oSQL = null;
            }

        }

        #endregion



        #region GenerateInputQuery -- Generates SQL Query for Inputs selected

        /// <summary>
        /// Runs only for the hybrid option. For an existing view, it first adds a DELETE of all
        /// that view's REPORT_PARAMETERS rows, placed ahead of the inserts. It then adds one INSERT
        /// per selected input field. For example, new view 12 with PARM_ID 7 and IS_SINGLE 1 gives
        /// "...VALUES (12,7,1,1,-1,7)".
        /// </summary>
        private void GenerateInputQuery(int iNewViewID, ref ArrayList oArray)
        {
           
            StringBuilder oSQL = new StringBuilder();
            string sInsertSQL = string.Empty;

            try
            {
                

                if (optHybridOption.Checked == true)
                {
                    // The DELETE uses the edited view's id (this.iViewID), while the inserts use
                    // iNewViewID from the caller. A new view (iViewID 0) gets no DELETE.
                    if (this.iViewID > 0)
                    {
                        oSQL.Append(" DELETE FROM REPORT_PARAMETERS WHERE VIEW_ID=" + this.iViewID);
                        oArray.Add(oSQL.ToString());
                    }
                    
                    sInsertSQL = " INSERT INTO REPORT_PARAMETERS (VIEW_ID,PARM_ID,IS_VARIABLE,IS_SINGLE,REPORT_TYPE,FIELD_ID)  VALUES (";

                    if (oDtSelInputFields != null && oDtSelInputFields.Rows.Count > 0)
                    {
                        for (int iRow = 0; iRow < oDtSelInputFields.Rows.Count; iRow++)
                        {
                            oSQL.Clear();

                            oSQL.Append(sInsertSQL);
                            oSQL.Append(iNewViewID);

                            oSQL.Append("," + oDtSelInputFields.Rows[iRow]["PARM_ID"].ToString());

                            // Every selected input field is stored as a variable (IS_VARIABLE 1)
                            // with REPORT_TYPE -1. FIELD_ID repeats PARM_ID.
                            oSQL.Append(",1,");
                            oSQL.Append(oDtSelInputFields.Rows[iRow]["IS_SINGLE"].ToString());
                            oSQL.Append(",-1,");
                            oSQL.Append(oDtSelInputFields.Rows[iRow]["PARM_ID"].ToString() + ")");

                            oArray.Add(oSQL.ToString());
                        }
                    }

                }

               
            }
            catch (Exception Ex)
            {
                try
                {
                    oTools.ErrorLog(Ex.ToString(), Ex.Message, "GenerateInputQuery", this.Name, "Report");
                }
                catch { }
                System.Windows.Forms.MessageBox.Show(Ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);

            }

            finally
            {
                
                oSQL = null;
            }

        }

        #endregion

        #region ValidateData -- Validates the entered report configuration

        /// <summary>
        /// Checks the dialog in a fixed order and stops at the first failure. On failure it shows a
        /// message, usually switches to the relevant tab, and returns -1. It returns 1 only after
        /// all checks and the duplicate-name query pass. It can also change the form: it clears the
        /// report-type selection when optWrenchRS is not checked.
        /// </summary>
        private int ValidateData()
        {
            string[] sParam = new string[1];

            DataSet oDS = new DataSet();
            string ErrorMsg = string.Empty;
            int iRptCat = -1;
            
            try
            {
                if (cboRptCat.SelectedIndex != -1)
                {
                    int.TryParse(cboRptCat.SelectedValue.ToString(), out iRptCat);
                }

                if (txtName.Text.Trim().Length == 0)
                {
                    System.Windows.Forms.MessageBox.Show("Please enter view name.", oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    xtcReports.SelectedTabPage = xtpBasic;
                    return -1;
                }


                if (optToMe.Checked == false && optToEveryOne.Checked == false && optToSelectedUsers.Checked == false && optToVisibleProjects.Checked == false)
                {
                    System.Windows.Forms.MessageBox.Show("Please select the visible mode.", oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    xtcReports.SelectedTabPage = xtpBasic;
                    return -1;
                }

                // Showing the view to selected users requires at least one group row or user row
                // in oDsDetails.
                if (optToSelectedUsers.Checked == true)
                {
                    if (oDsDetails.Tables["RPT_GROUPS"].Rows.Count == 0 && oDsDetails.Tables["RPT_USERS"].Rows.Count == 0)
                    {
                        System.Windows.Forms.MessageBox.Show("Please select the list of users/groups who can view the report.", oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        xtcReports.SelectedTabPage = xtpBasic;
                        return -1;
                    }
                }

                if (optWrenchRS.Checked == false && optHybridOption.Checked == false && optSqlRS.Checked == false && rdbEmbeddedPowerBI.Checked == false)
                {
                    System.Windows.Forms.MessageBox.Show("Please select the report generation option.", oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    xtcReports.SelectedTabPage = xtpTypeOfRpt;
                    return -1;
                }

                // The non-Power BI options use cboRptCat for the category, while embedded Power BI
                // uses cmbReportCategory. Each option is checked only against its own combo box.
                if(rdbEmbeddedPowerBI.Checked==false && cboRptCat.SelectedIndex == -1)
                {
                    System.Windows.Forms.MessageBox.Show("Please select the report category.", oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    xtcReports.SelectedTabPage = xtpTypeOfRpt;
                    return -1;
                }

                if (rdbEmbeddedPowerBI.Checked == true && cmbReportCategory.SelectedIndex == -1)
                {
                    System.Windows.Forms.MessageBox.Show("Please select the report category.", oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    xtcReports.SelectedTabPage = xtpTypeOfRpt;
                    return -1;
                }

                // A report type is required only for these four categories, and only when
                // optWrenchRS is checked.
                if (iRptCat == (int)Categories.AdditionalReports || iRptCat == (int)Categories.DocumentBased || iRptCat == (int)Categories.TaskBased || iRptCat== (int)Categories.ConfigureReport)
                {
                    if (cboRptType.SelectedIndex == -1 && optWrenchRS.Checked==true)
                    {
                        System.Windows.Forms.MessageBox.Show("Please select the report type.", oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        xtcReports.SelectedTabPage = xtpTypeOfRpt;
                        return -1;
                    }
                }

                // This is a side effect of validation. It clears the type selection for the
                // non-Wrench options, which raises cboRptType_SelectedIndexChanged; that handler
                // does nothing unless optWrenchRS is checked.
                if (optWrenchRS.Checked == false)
                {
                    cboRptType.SelectedIndex=-1;
                    
                }


                if (optHybridOption.Checked == true)
                {
                    if (txtFile_View.Text.Trim().Length == 0)
                    {
                        System.Windows.Forms.MessageBox.Show("Please select a table view.", oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        xtcReports.SelectedTabPage = xtpTypeOfRpt;
                        return -1;
                    }
                }


                // SQL RS needs a URL and a viewer type. A URL containing a single quote or a pipe
                // is rejected. A missing viewer shows the message without switching tab.
                if (optSqlRS.Checked == true)
                {
                    if (txtURL.Text.Trim().Length == 0)
                    {
                        System.Windows.Forms.MessageBox.Show("Please enter a URL.", oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        xtcReports.SelectedTabPage = xtpTypeOfRpt;
                        return -1;
                    }

                    if(cboViewerType.SelectedIndex < 0)
                    {
                        System.Windows.Forms.MessageBox.Show("Please select the appropriate viewer.", oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);                        
                        return -1;
                    }

                    if (txtURL.Text.Trim().Contains("'") || txtURL.Text.Trim().Contains("|"))
                    {
                        System.Windows.Forms.MessageBox.Show("Please enter a valid URL.", oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        xtcReports.SelectedTabPage = xtpTypeOfRpt;
                        return -1;
                    }
                }

                // For the hybrid option, the CSV output format is always refused, after first
                // checking that some output format is chosen.
                if (optHybridOption.Checked == true)
                {
                    if (optWrench.Checked == false && optExcel.Checked == false && optPDF.Checked == false && optCVS.Checked == false)
                    {
                        System.Windows.Forms.MessageBox.Show("Please select an output format.", oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        xtcReports.SelectedTabPage = xtpOutputFormats;
                        return -1;
                    }

                    if (optCVS.Checked)
                    {
                        System.Windows.Forms.MessageBox.Show("Hybrid report cannot be viewed in Wrench screen.", oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        xtcReports.SelectedTabPage = xtpOutputFormats;
                        return -1;
                    }

                    if (optPDF.Checked == true || optExcel.Checked == true|| optCVS.Checked==true)
                    {
                        if (txtReportTemplate.Text.Trim().Length == 0 || txtReportTemplate.Tag == null)
                        {
                            System.Windows.Forms.MessageBox.Show("Please select a report template.", oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                            xtcReports.SelectedTabPage = xtpOutputFormats;
                            return -1;
                        }
                    }
                }


                // For both the hybrid and WrenchRS options, the ConfigureReport category cannot
                // use the Wrench or CSV output. PDF, Excel and CSV outputs need a template whose
                // text is not blank and whose Tag is set.
                if (optHybridOption.Checked == true || optWrenchRS.Checked == true)
                {
                    if (optWrench.Checked == false && optExcel.Checked == false && optPDF.Checked == false && optCVS.Checked == false)
                    {
                        System.Windows.Forms.MessageBox.Show("Please select an output format.", oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        xtcReports.SelectedTabPage = xtpOutputFormats;
                        return -1;
                    }

                    if (optWrench.Checked == true || optCVS.Checked==true)
                    {
                        if (iRptCat == (int)Categories.ConfigureReport)
                        {
                            xtcReports.SelectedTabPage = xtpOutputFormats;
                            System.Windows.Forms.MessageBox.Show("\u00A0Configure report cannot be viewed in wrench screen.", oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                            return -1;
                        }
                    }

                    if (optPDF.Checked == true || optExcel.Checked == true || optCVS.Checked==true)
                    {
                        if (txtReportTemplate.Text.Trim().Length == 0 || txtReportTemplate.Tag == null)
                        {
                            xtcReports.SelectedTabPage = xtpOutputFormats;
                            System.Windows.Forms.MessageBox.Show("Please select a report template.", oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                            return -1;
                        }
                    }
                }

                // Embedded Power BI needs a workspace id, a report id and a selected category.
                if (rdbEmbeddedPowerBI.Checked == true)
                {
                    if (txtWorkspaceId.Text == string.Empty)
                    {
                        System.Windows.Forms.MessageBox.Show("Please enter Workstation ID", oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        xtcReports.SelectedTabPage = xtpTypeOfRpt;
                        return -1;
                    }

                    if (txtReportID.Text == string.Empty)
                    {
                        System.Windows.Forms.MessageBox.Show("Please enter Report ID", oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        xtcReports.SelectedTabPage = xtpTypeOfRpt;
                        return -1;
                    }

                    if (cmbReportCategory.SelectedIndex == -1)
                    {
                        System.Windows.Forms.MessageBox.Show("Please select the report type.", oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        xtcReports.SelectedTabPage = xtpTypeOfRpt;
                        return -1;
                    }


                }

                // Counts the saved views that already have this name. The name goes through
                // CompileSQL before it is quoted.
                sParam[0] = "*,Select COUNT(VIEW_ID) from REPORT_CONFIG_VIEW where VIEW_NAME = N'" + oTools.CompileSQL(txtName.Text) + "'";

                // When editing, the view's own id is excluded, so saving a view under its
                // unchanged name is not reported as a duplicate.
                if (iViewID > 0)
                {
                    sParam[0] = sParam[0] + " and VIEW_ID<>" + iViewID;
                }

                int iQueryResult = oTools.GetData(oTools.Native, sParam, ref oDS, ref ErrorMsg);

                // The duplicate check runs only when GetData returns 1. With any other result,
                // validation reaches return 1.
                if (iQueryResult == 1)
                {
                    if (oDS != null && oDS.Tables.Count > 0 && oDS.Tables[0].Rows.Count > 0)
                    {
                        int iCount = 0;
                        int.TryParse(oDS.Tables[0].Rows[0][0].ToString(), out iCount);

                        if (iCount > 0)
                        {
                            System.Windows.Forms.MessageBox.Show("\u00A0View name already exists. Please select a different view name.", oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                            xtcReports.SelectedTabPage = xtpBasic;
                            return -1;
                        }
                    }
                }

                return 1;
            }
            catch (Exception Ex)
            {
                try
                {
                    oTools.ErrorLog(Ex.ToString(), Ex.Message, "ValidateData", this.Name, "Report"); 
                }
                catch { }

                if (Ex.Message.Length > 0)
                    System.Windows.Forms.MessageBox.Show(Ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return -1;
            }
            finally
            {
                sParam = null;
                oDS = null;


            }
        }

        #endregion

        #region Button Events
        /// <summary>
        /// DialogResult is set to Cancel before Close, so the FormClosed handler does not copy
        /// txtName and txtReportTemplate into ReportName and TemplateName.
        /// </summary>
        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            try
            {
                this.DialogResult = DialogResult.Cancel;
                this.Close();
            }
            catch (Exception Ex)
            {
                try
                {
                    oTools.ErrorLog(Ex.ToString(), Ex.Message, "btnCancel_Click", this.Name, "Reports"); 
                }
                catch { }
                System.Windows.Forms.MessageBox.Show(Ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Clears the chosen file or table view. It replaces both field tables with new empty
        /// DataTables, which have no columns, and empties the filter control. Because those tables
        /// lack IS_DOC_CORRES_PARM, the row-filter branches in cboRptType_SelectedIndexChanged skip
        /// them until the tables are filled again.
        /// </summary>
        private void btnRemove_Click(object sender, EventArgs e)
        {
            try
            {
                this.txtFile_View.Text = "";
                this.txtFile_View.Tag = null;
                oDtSelInputFields = new DataTable();
                oDtInputFields= new DataTable();
                flcCriteria.FilterString = string.Empty;
                flcCriteria.FilterColumns.Clear();

            }
            catch (Exception Ex)
            {
                try
                {
                    oTools.ErrorLog(Ex.ToString(), Ex.Message, "btnRemove_Click", this.Name, "Reports"); 
                }
                catch { }
                System.Windows.Forms.MessageBox.Show(Ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
        /// <summary>
        /// For the hybrid option, the field tables and filter are reset before GetTableView runs.
        /// Otherwise an RDL file is picked first and the reset follows, so the reset happens even
        /// when the file dialog is cancelled.
        /// </summary>
        private void btnSel_Click(object sender, EventArgs e)
        {
            try
            {
                if(optHybridOption.Checked==true)
                {
                    oDtSelInputFields = new DataTable();
                    oDtInputFields = new DataTable();
                    flcCriteria.FilterString = string.Empty;
                    flcCriteria.FilterColumns.Clear();

                    GetTableView();
                }
                else
                {
                    SelectRDLFile();
                    oDtSelInputFields = new DataTable();
                    oDtInputFields = new DataTable();
                    flcCriteria.FilterString = string.Empty;
                    flcCriteria.FilterColumns.Clear();
                }


               

            }
            catch (Exception Ex)
            {

                try
                {
                    oTools.ErrorLog(Ex.ToString(), Ex.Message, "btnSel_Click", this.Name, "Reports");
                }
                catch { }
                System.Windows.Forms.MessageBox.Show(Ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

        }
        #endregion

        /// <summary>
        /// Uses FileName instead of the dialog's result: a cancelled new dialog leaves FileName
        /// empty, so the text box changes only when a file was chosen. The Tag is cleared whenever
        /// a file is picked.
        /// </summary>
        private void SelectRDLFile()
        {

            try
            {
                System.Windows.Forms.OpenFileDialog oDlg = new OpenFileDialog();
                oDlg.Filter = "RDL Files(*.rdl)|*.rdl";
                oDlg.ShowDialog();

                if (oDlg.FileName != string.Empty)
                {
                    txtFile_View.Text = oDlg.FileName;
                    txtFile_View.Tag = null;
                }

            }
            catch (Exception Ex)
            {
                try
                {
                    oTools.ErrorLog(Ex.ToString(), Ex.Message, "SelectRDLFile", this.Name, "Report");
                }
                catch { }
                if (Ex.Message.Length > 0)
                    System.Windows.Forms.MessageBox.Show(Ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

        }

        /// <summary>
        /// Does nothing when the newly selected category equals iLastSelCat, so the report types
        /// and filters are not reloaded. Clearing the selection disables the type combo and removes
        /// its data source without updating iLastSelCat.
        /// </summary>
        private void cboRptCat_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {

                int iCat = -1;

                if (cboRptCat.SelectedIndex != -1)
                {
                    int.TryParse(cboRptCat.SelectedValue.ToString(), out iCat);

                    if (iCat == iLastSelCat)
                        return;

                    iLastSelCat = iCat;
                }
                else
                {
                    cboRptType.Enabled = false;
                    cboRptType.DataSource = null;
                    return;
                }

                // CSV output is disabled first. It is enabled again only for WrenchRS with the
                // AdditionalReports category. In the other WrenchRS categories a checked CSV is
                // switched to Excel.
                optCVS.Enabled = false;


                if(optWrenchRS.Checked==true)
                {
                    // iFilterLoaded is set back to 0 before FillReportTypes and FillWrenchFilters
                    // run for the new category.
                    iFilterLoaded = 0;

                    if (cboRptCat.SelectedIndex != -1)
                    {
                        if (iCat == (int)Categories.AdditionalReports)
                        {
                            optCVS.Enabled = true;
                        }
                        else if (optCVS.Checked == true)
                        {
                            optExcel.Checked = true;
                        }

                        FillReportTypes();
                        FillWrenchFilters();

                    }
                }


                // If CSV is still checked at this point, the output is switched to Wrench.
                if (optCVS.Checked == true)
                {
                    optWrench.Checked = true;
                }

                // Categories 0, 3 and 5 disable the type combo. The label's asterisk is shown only
                // while the combo is enabled.
                if (iCat == 0 || iCat == 3 || iCat == 5)
                {
                    cboRptType.Enabled = false;
                }
                else
                {
                    cboRptType.Enabled = true;
                }

                if (cboRptType.Enabled == true)
                {
                    lblReportType.Text = "Report Type/SP Name :*";
                }
                else
                {
                    lblReportType.Text = "Report Type/SP Name :";
                }

            }
            catch (Exception Ex)
            {
                try
                {
                    oTools.ErrorLog(Ex.ToString(), Ex.Message, "cboRptCat_SelectedIndexChanged", this.Name, "Reports");
                }
                catch { }
                System.Windows.Forms.MessageBox.Show(Ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Acts only when optWrenchRS is checked. For ConfigureReport it sets iFilterLoaded to 0
        /// and refills the Wrench filters. For DocumentBased it narrows the displayed parameter
        /// definitions and both field tables by IS_DOC_CORRES_PARM: Document keeps flags 0 and 1,
        /// Correspondence keeps flags 0 and 2.
        /// </summary>
        private void cboRptType_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (optWrenchRS.Checked == true)
                {
                    int iCat = 0;
                    int iSel = 0;

                    if (cboRptCat.SelectedValue == null)
                        return;

                    int.TryParse(cboRptCat.SelectedValue.ToString(), out iCat);

                    if (iCat == (int)Categories.ConfigureReport)
                    {
                        iFilterLoaded = 0;
                        FillWrenchFilters();
                    }
                    else if (iCat == (int)Categories.DocumentBased)
                    {
                        if (cboRptType.SelectedIndex != -1)
                        {
                            int.TryParse(cboRptType.SelectedValue.ToString(), out iSel);

                            if (iSel == (int)CustomReport.DocumentBasedType.Document)
                            {
                                // RowFilter changes only the DefaultView that bound controls
                                // display. GenerateFilterQuery runs its own Select on the table
                                // and applies the same 0/1 and 0/2 split by type value.
                                if (oDsDetails != null && oDsDetails.Tables.Count > 0 && oDsDetails.Tables["RPT_RPT_PARAM_DEF"].Columns.Contains("IS_DOC_CORRES_PARM"))
                                {
                                    oDsDetails.Tables["RPT_RPT_PARAM_DEF"].DefaultView.RowFilter = " RPT_CAT=" + iCat + " and IS_VARIABLE<>1 and (IS_DOC_CORRES_PARM=0 or IS_DOC_CORRES_PARM=1)";
                                }

                                // The filters are set only on tables that have the
                                // IS_DOC_CORRES_PARM column, which excludes the empty tables
                                // created by btnRemove_Click and btnSel_Click.
                                if (oDtInputFields != null && oDtInputFields.Columns.Contains("IS_DOC_CORRES_PARM"))
                                {
                                    oDtInputFields.DefaultView.RowFilter = "IS_DOC_CORRES_PARM=0 or IS_DOC_CORRES_PARM=1";
                                }

                                if (oDtSelInputFields != null && oDtSelInputFields.Columns.Contains("IS_DOC_CORRES_PARM"))
                                {
                                    oDtSelInputFields.DefaultView.RowFilter = "IS_DOC_CORRES_PARM=0 or IS_DOC_CORRES_PARM=1";
                                }
                            }
                            else if (iSel == (int)CustomReport.DocumentBasedType.Correspondence)
                            {
                                if (oDsDetails != null && oDsDetails.Tables.Count > 0 && oDsDetails.Tables["RPT_RPT_PARAM_DEF"].Columns.Contains("IS_DOC_CORRES_PARM"))
                                {
                                    oDsDetails.Tables["RPT_RPT_PARAM_DEF"].DefaultView.RowFilter = " RPT_CAT=" + iCat + " and IS_VARIABLE<>1 and (IS_DOC_CORRES_PARM=0 or IS_DOC_CORRES_PARM=2)";
                                }

                                if (oDtInputFields != null && oDtInputFields.Columns.Contains("IS_DOC_CORRES_PARM"))
                                {
                                    oDtInputFields.DefaultView.RowFilter = "IS_DOC_CORRES_PARM=0 or IS_DOC_CORRES_PARM=2";
                                }

                                if (oDtSelInputFields != null && oDtSelInputFields.Columns.Contains("IS_DOC_CORRES_PARM"))
                                {
                                    oDtSelInputFields.DefaultView.RowFilter = "IS_DOC_CORRES_PARM=0 or IS_DOC_CORRES_PARM=2";
                                }
                            }
                        }

                    }
                }
            }
            catch (Exception Ex)
            {
                try
                {
                    oTools.ErrorLog(Ex.ToString(), Ex.Message, "cboRptType_SelectedIndexChanged", this.Name, "Reports");
                }
                catch { }
                System.Windows.Forms.MessageBox.Show(Ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
    }
}
