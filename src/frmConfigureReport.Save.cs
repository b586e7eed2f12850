/*
 * Saves a report configuration from this form by turning the checked options and combo selections
 * into numeric codes and building a list of SQL statements. For an existing view it deletes the
 * child rows and updates the header row. For a new view it takes the next id from SYS_COUNTERS and
 * inserts the header row. Helper methods then append inserts for users, groups, projects, filters
 * and inputs, and all statements run in one ExecuteSQL call. After a successful run a web API is
 * asked to copy report images, the bound DataRow is refreshed and the dialog closes with OK.
 * Several form fields carry state across calls: iViewID (positive when editing), iNewViewID
 * (reused by a retry), sImgFilepath, oDrBasedOnCntSequence and bUsernotSpecifySequence.
 */
#region :: Using directives
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraTab;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraEditors;
using System.IO;
using System.Configuration;
using System.Net;

using Shared;
using System.Globalization;
using Shared.NucleusEnumerators;
using Utilities;
#endregion

namespace Reports
{
    public partial class frmConfigureReport : System.Windows.Forms.Form
    {
        #region :: private Methods :: Save
        /// <summary>
        /// Returns 1 on success and -1 on any failure. A failure can come from validation, the
        /// filter checks, the date lookup, id allocation, the image upload, the batch execution or
        /// a caught exception, and each failure path shows its own message before returning.
        /// </summary>
        private int Save()
        {
            // oArray collects every statement in the order it must run; nothing is written to the
            // database until the single ExecuteSQL call near the end.
            ArrayList oArray = new ArrayList();
            string[] sQueries = null;
            string[] sOutputs = null;
            StringBuilder oSBuffer = new StringBuilder();
            string sMsg = string.Empty;
            // -1 means no stored image. Add_File fills iImgID by reference, and a value still at
            // -1 afterwards is treated as an upload failure.
            int iImgID = -1;
            int iRetVal = 0;
            int iViewMode = 0;
            int iReportOrgin = 0;
            int iOutputFormat = -1;
            int iReportCat = 0;
            int iReportType = 0;
            int iRDLFileID = 0;
            // iReportTypeRS stays -1 unless a Wrench report type is chosen in a category other
            // than Cost Projection; iReportType receives the type only for Cost Projection.
            int iReportTypeRS = -1;
            string sDateTime = string.Empty;
            string sRDLFileName = string.Empty;
            // oDTools is built on the shared oTools and adds or replaces the report image file.
            DocumentTools oDTools = new DocumentTools(ref oTools);
            string sFilterString = string.Empty;
            int iGroupId = -1;
            // bSaved controls whether the finally block clears sImgFilepath, so a failed save
            // keeps the chosen image path for the next attempt.
            bool bSaved = false;

            try
            {
                // ValidateData must return exactly 1; any other value stops the save before any
                // statement is built.
                if (ValidateData() != 1) return (-1);

                #region :: To Get Correct Filetr Query :: [7]

                // Runs only for Hybrid reports with a non-empty filter. Each step rewrites
                // sFilterString by reference and the chain stops at the first -1, so operators are
                // checked and values corrected before CheckFilterQuery test-runs the final string
                // against the chosen table or view.
                if (this.optHybridOption.Checked && flcCriteria.FilterString.Length > 0)
                {
                    // The rewritten string is stored as FILTER_CRITERIA, while the untouched
                    // flcCriteria.FilterString is stored as FILTER_CRITERIA_ORG.
                    sFilterString = flcCriteria.FilterString;

                    if (Check_LOV_Operator(ref sFilterString) == -1)
                        return -1;

                    if (!ValidateComboVal(sFilterString))
                        return -1;

                    if (Correct_LOV_Value(ref sFilterString) == -1)
                        return -1;

                    if (Correct_Null_Operator(ref sFilterString) == -1)
                        return -1;

                    if (Correct_Field_Name(ref sFilterString) == -1)
                        return -1;

                    if (CheckFilterQuery(sFilterString) == -1)
                        return -1;
                }
                #endregion

                // The date comes from oTools.GetDate, not the local clock. It feeds CREATED_ON and
                // LAST_EDITED_ON and is later passed to Convert.ToDateTime, so it must parse in
                // the current culture or the outer catch ends the save.
                iRetVal = oTools.GetDate(ref sDateTime, ref sMsg);
                if (iRetVal != 1)
                {
                    MessageBox.Show("Failed to retrieve system date. " + sMsg, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return (-1);
                }
                
                #region :: ViewMode[0-To Me; 1-To Everyone; 2-Selected Users]
                
                // If no audience option is checked, iViewMode stays 0. Mode 2 pairs with the user
                // and group rows written by GenrateUserQuery, and mode 3 with the project rows
                // written by GenrateProjectViewQuery.
                if(this.optToEveryOne.Checked)
                {
                    iViewMode = 1;
                }
                else if(this.optToMe.Checked)
                {
                    iViewMode = 0;
                }
                else if(this.optToSelectedUsers.Checked)
                {
                    iViewMode = 2;
                }
                else if (this.optToVisibleProjects.Checked)
                {
                    iViewMode = 3;
                }
                #endregion

                #region :: Output Format [WTK-0, PDF-1, Excel-2, CSV-3]

                // If no format option is checked, iOutputFormat stays -1.
                if(this.optWrench.Checked)
                {
                    iOutputFormat = 0;
                }
                else if(this.optPDF.Checked)
                {
                    iOutputFormat = 1;
                }
                else if(this.optExcel.Checked)
                {
                    iOutputFormat = 2;
                }
                else if(this.optCVS.Checked)
                {
                    // The CSV option stores 0 by default and stores 3 only when the origin is
                    // Wrench and the category value is "4". For example, Wrench with category 4
                    // gives 3, and Hybrid with category 4 gives 0.
                    iOutputFormat = 0;
                    if (this.optWrenchRS.Checked)
                        if (this.cboRptCat.SelectedIndex != -1 && this.cboRptCat.SelectedValue.ToString().Equals("4"))
                        {
                            iOutputFormat = 3;//Report Source Format

                        }
                }
                #endregion

                #region :: Report Origin [Wrench-0, Hybrid-1, SQL-2, PBI-3]

                // The origin block runs after the format block, so for SQL Reporting and Power BI
                // any format chosen above is overwritten with -1.
                if (this.optWrenchRS.Checked)
                {
                    iReportOrgin = 0;
                    
                    if (this.cboRptType.SelectedIndex != -1)
                    {
                        // The Cost Projection enum value is turned into a string to compare with
                        // SelectedValue.ToString(). A match routes the parsed type to iReportType;
                        // any other category routes it to iReportTypeRS.
                        string iVal1 = ((int)Shared.NucleusEnumerators.WrenchReportCategory.Cost_Projection).ToString();
                        
                        //added this code for Cost Projection Reporting
                        if (this.cboRptCat.SelectedValue.ToString().Equals(iVal1))
                            int.TryParse(this.cboRptType.SelectedValue.ToString(), out iReportType);
                        else
                            int.TryParse(this.cboRptType.SelectedValue.ToString(), out iReportTypeRS);                   
                    }
                }
                else if (this.optHybridOption.Checked)
                {
                    iReportOrgin = 1;
                }
                else if(this.optSqlRS.Checked)
                {
                    iReportOrgin = 2;

                    iOutputFormat = -1;
                }
                else if (rdbEmbeddedPowerBI.Checked)
                {
                    iReportOrgin = 3;

                    iOutputFormat = -1;
                }
                #endregion
                #region :: Report CategoryID  

                // cboRptCat is read first, and cmbReportCategory overwrites it when it has a
                // selection. TryParse yields 0 for non-numeric text, so iReportCat stays -1 only
                // when neither combo has a selection.
                iReportCat = -1;
                if (this.cboRptCat.SelectedIndex != -1)
                    int.TryParse(this.cboRptCat.SelectedValue.ToString(), out iReportCat);

                if (this.cmbReportCategory.SelectedIndex != -1)
                {
                    int.TryParse(this.cmbReportCategory.SelectedValue.ToString(), out iReportCat);
                }
                #endregion

                #region :: Report GroupID
                // Index 0 is skipped, so the first entry of cmbGroupName means no group. iGroupId
                // then stays -1, and REPORT_GROUP_ID is written as NULL in both the update and the
                // insert.
                if (this.cmbGroupName.SelectedIndex > 0)
                    int.TryParse(this.cmbGroupName.SelectedValue.ToString(), out iGroupId);
                #endregion

                // A positive iViewID means an existing configuration is being edited; otherwise a
                // new one is inserted. Both branches leave iNewViewID holding the id that the
                // child-row helpers and the grid update use.
                if (this.iViewID > 0)
                {
                    // When editing, the current image id is taken from the Tag of txtImagePath; an
                    // empty Tag leaves iImgID at -1.
                    if(txtImagePath.Tag != null && txtImagePath.Tag.ToString().Length > 0)
                        iImgID = Convert.ToInt32(this.txtImagePath.Tag);
                    // A non-empty sImgFilepath means a new image file was picked during this edit;
                    // without one the current image id is kept as it is.
                    if (sImgFilepath != string.Empty)
                    {
                        #region built-in Code to Add the Image File into Document Tool Folder
                        sImgFileName = Path.GetFileName(sImgFilepath);

                        string sFCount = string.Empty;
                        // The lookup returns 1 only when a FILE_INDEX row exists for the current
                        // image id. With iImgID at -1 no row matches, so the new file is added
                        // instead of replacing an old one.
                        oTools.GetFieldValue("SELECT 1 FROM FILE_INDEX WHERE FILE_ID=" + iImgID, ref sFCount, ref sMsg);

                        if (oTools.ConvertToInt(sFCount) == 1)
                        {
                            // Replace_File keeps the existing file id. If it returns -1, Add_File
                            // is tried instead and assigns a new id by reference.
                            iRetVal = oDTools.Replace_File(iImgID, sImgFilepath, ref sMsg);
                            if (iRetVal == -1)
                            {
                                iRetVal = oDTools.Add_File(ref iImgID, sImgFilepath, ref sMsg, Shared.NucleusEnumerators.Document.DocumentType.ReportImage);

                                if (iImgID == -1)
                                {
                                    MessageBox.Show(WMsg.MsgManager.GetMessage("M_17632") + "\n" + sMsg, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                    return -1;
                                }
                            }
                        }
                        else
                        {
                            if (sImgFilepath != string.Empty)
                            {
                                // Only iImgID still being -1 counts as a failure here; the return
                                // value of Add_File is not examined.
                                iRetVal = oDTools.Add_File(ref iImgID, sImgFilepath, ref sMsg, Shared.NucleusEnumerators.Document.DocumentType.ReportImage);

                                if (iImgID == -1)
                                {
                                    MessageBox.Show(WMsg.MsgManager.GetMessage("M_17632") + "\n" + sMsg, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                    return -1;
                                }
                            }
                        }
                        #endregion
                    }
                    #region :: Delete Old Configuration ::

                    // User, group and project rows are deleted first and re-inserted later by the
                    // helper methods under the same id, so an edit replaces these lists rather
                    // than merging into them. If the audience is no longer Selected Users or
                    // Visible Projects, the matching rows stay deleted.
                    oSBuffer.Clear();
                    oSBuffer.Append("DELETE FROM REPORT_VIEW_USERS where VIEW_ID=" + iViewID);
                    oArray.Add(oSBuffer.ToString());

                    oSBuffer.Clear();
                    oSBuffer.Append("DELETE FROM REPORT_VIEW_GROUPS where VIEW_ID=" + iViewID);
                    oArray.Add(oSBuffer.ToString());

                    oSBuffer.Clear();
                    oSBuffer.Append("DELETE FROM REPORT_VIEW_PROJECTS where VIEW_ID=" + iViewID);
                    oArray.Add(oSBuffer.ToString());

                    oSBuffer.Clear();
                    // Cost Projection parameters are keyed by CONFIG_REPORT_ID in
                    // SPR_GEN_REPORT_DTLS; every other category uses REPORT_PARAMETERS keyed by
                    // VIEW_ID.
                    if (iReportCat == (int)Shared.NucleusEnumerators.WrenchReportCategory.Cost_Projection)
                        oSBuffer.Append("DELETE FROM SPR_GEN_REPORT_DTLS where CONFIG_REPORT_ID=" + iViewID);
                    else
                        oSBuffer.Append("DELETE FROM REPORT_PARAMETERS where VIEW_ID=" + iViewID);
                    oArray.Add(oSBuffer.ToString());

                    oSBuffer.Clear();
                    oSBuffer.Append("UPDATE REPORT_CONFIG_VIEW SET ");
                    // Text values go through oTools.CompileSQL before being wrapped in N'...'
                    // literals, because the statement is built by string concatenation rather than
                    // with parameters.
                    oSBuffer.Append(" VIEW_NAME= N'" + oTools.CompileSQL(this.txtName.Text) + "'");
                    oSBuffer.Append(", VIEW_DES= N'" + oTools.CompileSQL(this.txtDesc.Text) + "'");
                    oSBuffer.Append(", MODE= " + iViewMode);
                    // A template id is saved only when the Wrench output option is unchecked and
                    // the Tag holds a value; otherwise 0 is written here, whereas the insert path
                    // writes NULL in the same case.
                    if (txtReportTemplate.Tag != null && !optWrench.Checked && txtReportTemplate.Tag.ToString().Length > 0)
                    {
                        oSBuffer.Append(", TEMPLATE_ID= " + txtReportTemplate.Tag);
                    }
                    else
                    {
                        oSBuffer.Append(", TEMPLATE_ID= 0");
                    }
                    // The date is formatted with en-US month abbreviations in year, month, day
                    // order, so the literal does not depend on the workstation culture.
                    oSBuffer.Append(", LAST_EDITED_ON= N'" + Convert.ToDateTime(sDateTime).ToString("yyyy/MMM/dd", CultureInfo.CreateSpecificCulture("en-US")) + "'");
                    oSBuffer.Append(", REPORT_ORGIN= " + iReportOrgin);
                    oSBuffer.Append(", OUTPUT_FORMAT= " + iOutputFormat);
                    
                    // REPORT_CAT_ID and REPORT_TYPE_ID are written only when cboRptCat has a
                    // selection. The type is NULL when no type is chosen, iReportType for a Wrench
                    // Cost Projection report, and iReportTypeRS otherwise.
                    if (this.cboRptCat.SelectedIndex != -1)
                    {
                        oSBuffer.Append(", REPORT_CAT_ID= " + this.cboRptCat.SelectedValue.ToString());
                        if (this.cboRptType.SelectedIndex != -1)
                        {
                            if (this.optWrenchRS.Checked && this.cboRptCat.SelectedValue.ToString().Equals(((int)Shared.NucleusEnumerators.WrenchReportCategory.Cost_Projection).ToString()))
                                oSBuffer.Append(", REPORT_TYPE_ID= " + iReportType);
                            else
                                oSBuffer.Append(", REPORT_TYPE_ID= "+iReportTypeRS);
                        }
                        else
                        {
                            oSBuffer.Append(", REPORT_TYPE_ID= NULL ");
                        }
                    }
                    if (this.cmbReportCategory.SelectedIndex != -1)
                    {
                        oSBuffer.Append(", REPORT_CAT_ID= " + this.cmbReportCategory.SelectedValue.ToString());
                    }
                    oSBuffer.Append(", RDL_FILE_ID= " + iRDLFileID);
                    // Each origin writes only its own columns. Hybrid sets the table or view and
                    // both filter strings and clears RDL_FILE_NAME. SQL Reporting sets the RDL
                    // name, URL and viewer type and clears TABLE_VIEW_NAME. Power BI sets
                    // workspace, report and filter. Columns belonging to the other origins keep
                    // their stored values.
                    if (this.optHybridOption.Checked)
                    {
                            oSBuffer.Append(", RDL_FILE_NAME=NULL,TABLE_VIEW_NAME = N'" + oTools.CompileSQL(this.txtFile_View.Text) + "'");
                            oSBuffer.Append(",FILTER_CRITERIA= N'" + oTools.CompileSQL(sFilterString) + "'");
                            oSBuffer.Append(",FILTER_CRITERIA_ORG= N'" + oTools.CompileSQL(flcCriteria.FilterString) + "'");
                    }

                    else if (this.optSqlRS.Checked)
                    {
                        // Each literal's closing quote is emitted at the start of the next Append,
                        // so these three lines must be edited together.
                        oSBuffer.Append(", TABLE_VIEW_NAME=NULL,RDL_FILE_NAME=  N'" + oTools.CompileSQL(sRDLFileName));
                        oSBuffer.Append("',SQL_REPORT_URL= N'" + oTools.CompileSQL(this.txtURL.Text.Trim()));
                        oSBuffer.Append("' , VIEWER_TYPE= " + this.iLastSelVType);
                    }
                    else if(this.rdbEmbeddedPowerBI.Checked)
                    {
                        oSBuffer.Append(", Workspace_Id=N'" + oTools.CompileSQL(this.txtWorkspaceId.Text));
                        oSBuffer.Append("',Report_Id=  N'" + oTools.CompileSQL(this.txtReportID.Text));
                        oSBuffer.Append("' ,Filter=  N'" + oTools.CompileSQL(this.txtFilter.Text));
                        oSBuffer.Append("' ");
                    }
                    // A positive iImgID links the image by id and name; 0 or -1 clears both image
                    // columns.
                    if (iImgID > 0)
                    {
                        oSBuffer.Append(",IMG_FILE_ID=" + iImgID + ",IMG_FILE_NAME= N'" + oTools.CompileSQL(sImgFileName) + "'");
                    }
                    else
                    {
                        oSBuffer.Append(",IMG_FILE_ID=NULL,IMG_FILE_NAME=NULL");
                    }

                    if (iGroupId <= 0)
                        oSBuffer.Append(", REPORT_GROUP_ID= NULL");
                    else
                        oSBuffer.Append(", REPORT_GROUP_ID= " + iGroupId.ToString());       
                    
                    // The WHERE clause must come last; every SET fragment has to be appended
                    // before this line.
                    oSBuffer.Append(" WHERE VIEW_ID=" + iViewID);

                    // The header update is queued after the four child deletes, so the batch
                    // clears the old rows before changing the header.
                    oArray.Add(oSBuffer.ToString());

                    #region :: To Ignor User Choice When [iReportOrgin==2] :: [1]
                    // Category 4 with report type 1 has a user-defined filter sequence. If the
                    // grid supplied rows, the stored sequence is deleted and rebuilt. If not, the
                    // stored sequence is only deleted when bUsernotSpecifySequence is set, and
                    // otherwise it is left unchanged.
                    if (iReportCat == 4 && iReportTypeRS == 1)
                    {
                        if (oDrBasedOnCntSequence != null && oDrBasedOnCntSequence.Length != 0)
                        {
                            oSBuffer.Clear();
                            oSBuffer.Append("DELETE FROM REPORT_FILTER_SQUENCE WHERE VIEW_ID =" + iViewID);
                            oArray.Add(oSBuffer.ToString());

                            oSBuffer.Clear();
                            // All INSERTs go into one buffer, each ending with a semicolon, and
                            // are queued as a single batch string. A row missing either the column
                            // name or the sequence is skipped, and a non-numeric sequence throws
                            // in Convert.ToInt32 and ends in the outer catch.
                            for (int i = 0; i < oDrBasedOnCntSequence.Length; i++)
                            {
                                if (oDrBasedOnCntSequence[i]["Based On ColumnName"].ToString().Length > 0 && oDrBasedOnCntSequence[i]["Sequence"].ToString().Length > 0)
                                {
                                    oSBuffer.Append("INSERT INTO REPORT_FILTER_SQUENCE(VIEW_ID,FIELD_INT,SEQUENCE)");
                                    oSBuffer.Append("VALUES(" + iViewID + ", N'" + oTools.CompileSQL(oDrBasedOnCntSequence[i]["Based On ColumnName"].ToString()) + "',");
                                    oSBuffer.Append(Convert.ToInt32(oDrBasedOnCntSequence[i]["Sequence"].ToString()) + ");");
                                }
                            }
                            if (oSBuffer.Length > 0)
                                oArray.Add(oSBuffer.ToString());
                        }
                        else //None Selected in Grid Ignor the Seq
                        {
                            if (this.bUsernotSpecifySequence == true) //Delete the exisitng rpt and don't save anything
                            {
                                oSBuffer.Clear();
                                oSBuffer.Append("DELETE FROM REPORT_FILTER_SQUENCE WHERE VIEW_ID =" + iViewID);
                                oArray.Add(oSBuffer.ToString());
                            }
                            // The flag is reset so a later save does not delete the sequence again
                            // unless the user clears it again.
                            bUsernotSpecifySequence = false;

                        }
                        // The selected rows are dropped after being queued, so a second save
                        // without reselecting falls into the branch that does not rebuild.
                        oDrBasedOnCntSequence = null;
                    }
                    #endregion
                    #endregion
                    // Copying iViewID into iNewViewID lets the shared helper calls and the grid
                    // update below use one id for both the edit and the insert paths.
                    this.iNewViewID = iViewID;
                }
                else
                {
                    // iNewViewID may already hold an id from an earlier attempt in this dialog, so
                    // a retry after a failed batch reuses it instead of drawing another id from
                    // SYS_COUNTERS.
                    if (this.iNewViewID <=0)
                    {
                        // GetNextID must return 1; any other value aborts before an insert is
                        // built.
                        iRetVal = oTools.GetNextID("NEXT_VIEW_ID", "SYS_COUNTERS", ref iNewViewID, ref sMsg);
                        if (iRetVal != 1)
                        {
                            MessageBox.Show("Failed to save configuration.", oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            return (-1);
                        }
                    }
                    #region // Add images For Hybrid Reporting //



                    // For a new configuration the name comes from the text box but the file added
                    // is sImgFilepath. An empty text box skips the upload and leaves iImgID at -1,
                    // so both image columns become NULL.
                    sImgFileName = Path.GetFileName(txtImagePath.Text.Trim());
                    if (sImgFileName != string.Empty)
                    {
                        iRetVal = oDTools.Add_File(ref iImgID, sImgFilepath, ref sMsg, Shared.NucleusEnumerators.Document.DocumentType.ReportImage);

                        if (iImgID == -1)
                        {
                            MessageBox.Show(WMsg.MsgManager.GetMessage("M_17632") + "\n" + sMsg, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            return -1;
                        }
                    }
                    #endregion

                    #region :: Add Configuration ::

                    // The 25 values below follow the order of the 25 columns named here, so a new
                    // column needs its value appended at the matching position.
                    oSBuffer.Clear();
                    oSBuffer.Append("INSERT REPORT_CONFIG_VIEW (VIEW_ID, VIEW_NAME, VIEW_DES, MODE, TEMPLATE_ID, CREATED_BY,");
                    oSBuffer.Append("CREATED_ON, LAST_EDITED_ON, REPORT_ORGIN, OUTPUT_FORMAT, REPORT_CAT_ID, REPORT_TYPE_ID,");
                    oSBuffer.Append("RDL_FILE_NAME, RDL_FILE_ID,  TABLE_VIEW_NAME, FILTER_CRITERIA, FILTER_CRITERIA_ORG,SQL_REPORT_URL,");
                    oSBuffer.Append("IMG_FILE_ID,IMG_FILE_NAME,VIEWER_TYPE,Workspace_Id,Report_Id,FILTER,REPORT_GROUP_ID) VALUES( ");
                    oSBuffer.Append(iNewViewID);
                    oSBuffer.Append(", N'" + oTools.CompileSQL(this.txtName.Text) + "'");
                    oSBuffer.Append(", N'" + oTools.CompileSQL(this.txtDesc.Text) + "'");
                    oSBuffer.Append("," + iViewMode);
                    
                    if (txtReportTemplate.Tag != null && !optWrench.Checked && txtReportTemplate.Tag.ToString().Length > 0)
                    {
                        oSBuffer.Append("," + txtReportTemplate.Tag);
                    }
                    else
                    {
                        oSBuffer.Append(", NULL");
                    }

                    oSBuffer.Append(", N'" + oTools.CompileSQL(oTools.LoginName) + "'");
                    // CREATED_ON and LAST_EDITED_ON receive the same formatted date on insert.
                    oSBuffer.Append(", N'" + Convert.ToDateTime(sDateTime).ToString("yyyy/MMM/dd", CultureInfo.CreateSpecificCulture("en-US")) + "'");
                    oSBuffer.Append(", N'" + Convert.ToDateTime(sDateTime).ToString("yyyy/MMM/dd", CultureInfo.CreateSpecificCulture("en-US")) + "'");
                    oSBuffer.Append("," + iReportOrgin);
                    oSBuffer.Append("," + iOutputFormat);
                    // Power BI reads its category from cmbReportCategory and every other origin
                    // from cboRptCat. The chosen combo must have a value here, or ToString throws
                    // and the outer catch reports the error.
                    if(this.rdbEmbeddedPowerBI.Checked)
                        oSBuffer.Append("," + this.cmbReportCategory.SelectedValue.ToString());
                    else
                        oSBuffer.Append("," + this.cboRptCat.SelectedValue.ToString());

                    // Only the Wrench origin stores a report type, taken directly from cboRptType;
                    // every other origin stores NULL.
                    if (this.optWrenchRS.Checked)
                    {
                        if (this.cboRptType.SelectedIndex != -1)
                        {
                            oSBuffer.Append("," + this.cboRptType.SelectedValue.ToString());
                        }
                        else
                        {
                            oSBuffer.Append(", NULL");
                        }
                    }
                    else
                    {
                        oSBuffer.Append(", NULL");
                    }
                    // The two RDL columns are filled for SQL Reporting and are NULL for every
                    // other origin.
                    if (this.optSqlRS.Checked)
                    {
                        oSBuffer.Append(",   N'" + oTools.CompileSQL(sRDLFileName) + "'");
                        oSBuffer.Append(",  " + iRDLFileID);
                    }
                    else
                    {
                        oSBuffer.Append(", NULL,NULL");
                    }
                    if (this.optHybridOption.Checked)
                    {
                        oSBuffer.Append(",   N'" + oTools.CompileSQL(this.txtFile_View.Text) + "'");
                        oSBuffer.Append(",   N'" + oTools.CompileSQL(sFilterString) + "'");
                        oSBuffer.Append(",   N'" + oTools.CompileSQL(flcCriteria.FilterString) + "'");
                    }
                    else
                    {
                        oSBuffer.Append(", NULL,NULL,NULL");
                    }

                    // The URL text is stored for every origin, not just SQL Reporting.
                    oSBuffer.Append(", N'"+oTools.CompileSQL(this.txtURL.Text.Trim())+"'");
                    if (iImgID > 0)
                    {
                        oSBuffer.Append("," + iImgID);
                        oSBuffer.Append(", N'" + oTools.CompileSQL(sImgFileName) + "'");
                    }
                    else
                    {
                        oSBuffer.Append(",NULL");
                        oSBuffer.Append(",NULL");
                    }
                    // A negative iLastSelVType is stored as viewer type 0.
                    if (iLastSelVType >= 0)
                        oSBuffer.Append(string.Format(",{0}",iLastSelVType));
                    else
                        oSBuffer.Append(",0");

                    if (this.rdbEmbeddedPowerBI.Checked)
                    {
                        oSBuffer.Append(",N'" + oTools.CompileSQL(this.txtWorkspaceId.Text)+"'");
                        oSBuffer.Append(",N'" + oTools.CompileSQL(this.txtReportID.Text) + "'");
                        oSBuffer.Append(",N'" + oTools.CompileSQL(this.txtFilter.Text) + "'");
                    }
                    else
                        oSBuffer.Append(",NULL,NULL,NULL");

                    if (iGroupId <= 0)
                        oSBuffer.Append(", NULL");
                    else
                        oSBuffer.Append("," + iGroupId.ToString());

                    oSBuffer.Append(")");

                    oArray.Add(oSBuffer.ToString());
                    #region :: To Ignor User Choice When [iReportOrgin==2] :: [2]
                    // Same sequence handling as in the edit branch, but keyed by the newly
                    // assigned id.
                    if (iReportCat == 4 && iReportTypeRS == 1)
                    {
                        if (oDrBasedOnCntSequence != null && oDrBasedOnCntSequence.Length != 0)
                        {
                            oSBuffer.Clear();
                            oSBuffer.Append("DELETE FROM REPORT_FILTER_SQUENCE WHERE VIEW_ID =" + iNewViewID);
                            oArray.Add(oSBuffer.ToString());

                            oSBuffer.Clear();
                            for (int i = 0; i < oDrBasedOnCntSequence.Length; i++)
                            {
                                if (oDrBasedOnCntSequence[i]["Based On ColumnName"].ToString().Length > 0 && oDrBasedOnCntSequence[i]["Sequence"].ToString().Length > 0)
                                {
                                    oSBuffer.Append("INSERT INTO REPORT_FILTER_SQUENCE(VIEW_ID,FIELD_INT,SEQUENCE)");
                                    oSBuffer.Append("VALUES(" + iNewViewID + ", N'" + oTools.CompileSQL(oDrBasedOnCntSequence[i]["Based On ColumnName"].ToString()) + "',");
                                    oSBuffer.Append(Convert.ToInt32(oDrBasedOnCntSequence[i]["Sequence"].ToString()) + ");");
                                }
                            }
                            if (oSBuffer.Length > 0)
                                oArray.Add(oSBuffer.ToString());
                        }
                        else //None Selected in Grid Ignor the Seq
                        {
                            if (this.bUsernotSpecifySequence == true) //Delete the exisitng rpt and don't save anything
                            {
                                oSBuffer.Clear();
                                oSBuffer.Append("DELETE FROM REPORT_FILTER_SQUENCE WHERE VIEW_ID =" + iNewViewID);
                                oArray.Add(oSBuffer.ToString());
                            }
                            bUsernotSpecifySequence = false;
                        
                        }
                        oDrBasedOnCntSequence = null;
                    }
                    #endregion
                    #endregion
                }
                // The helpers append child-row inserts after the header statement, so within the
                // batch the view row is written before the rows that refer to it.
                if (optToSelectedUsers.Checked)
                {
                    GenrateUserQuery(iNewViewID, ref oArray);
                }
                // GenerateFilterQuery is skipped for SQL Reporting, and GenerateInputQuery runs
                // only for Hybrid reports.
                if (!optSqlRS.Checked)
                {
                    GenerateFilterQuery(iNewViewID, ref oArray);
                }
                if (optHybridOption.Checked)
                {
                    GenerateInputQuery(iNewViewID, ref oArray);
                }
                if (this.optToVisibleProjects.Checked)
                    GenrateProjectViewQuery(iNewViewID, ref oArray);

                // Both branches above queue at least one statement, so this block runs on every
                // path that reaches it.
                if (oArray.Count > 0)
                {
                    sQueries = new string[oArray.Count];
                    // sOutputs is sized to match sQueries and passed by reference. ExecuteSQL runs
                    // on the Native connection, and only -1 is treated as failure.
                    sOutputs = new string[oArray.Count];
                    oArray.CopyTo(sQueries);

                    iRetVal = oTools.ExecuteSQL(oTools.Native, sQueries, ref sOutputs, ref sMsg);
                    if (iRetVal == -1)
                    {
                        MessageBox.Show("Failed to configure report.", oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return (-1);
                    }
                    #region :: To Refresh Images ::
                    // Runs only after the batch succeeded. Any failure here, including a missing
                    // URL, is logged and ignored, so the save still reports success.
                    try
                    {
                        string sHostPath = string.Empty;

                        // The internal URL is used unless it is null, in which case the external
                        // one is used. The API path is appended directly, so the host value needs
                        // its trailing separator.
                        if (oTools.InternalAtomURL != null)
                            sHostPath = oTools.InternalAtomURL;
                        else
                            sHostPath = oTools.ExternalAtomURL;

                        if (sHostPath == null)
                            throw new Exception("Atom URL not configured");

                        string webRequest = sHostPath + "WebAPI/CopyDashbordReportImages";

                        var requ = (HttpWebRequest)WebRequest.Create(webRequest);
                        requ.ContentType = "application/x-www-form-urlencoded";
                        requ.Method = "GET";
                        requ.ContentLength = 0;
                        // The response is opened and disposed without being read. An HTTP error
                        // status makes GetResponse throw, which sends control to the catch below.
                        using (var respo = requ.GetResponse())
                        using (var stream = respo.GetResponseStream())
                        using (var reader = new StreamReader(stream, System.Text.Encoding.UTF8))
                        {
                        }
                    }
                    catch (Exception ex)
                    {
                        try
                        {
                            // Logging sits in its own try so that a logging failure cannot escape
                            // this handler.
                            oTools.ErrorLog(ex.ToString(), ex.Message, "Save", this.Name, "Report");
                        }
                        catch
                        {
                        }
                    }
                    #endregion
                    MessageBox.Show("Report successfully configured.", oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                    #region :: Update Grid Row ::
                    // The caller's DataRow oDrReport receives the saved values in memory,
                    // including the id assigned to a new view.
                    this.oDrReport["VIEW_ID"] = iNewViewID;
                    this.oDrReport["VIEW_NAME"] = this.txtName.Text;
                    this.oDrReport["VIEW_DES"] = this.txtDesc.Text;
                    this.oDrReport["MODE"] = iViewMode;
                    if(txtReportTemplate.Tag != null && txtReportTemplate.Tag.ToString().Length > 0)
                        this.oDrReport["TEMPLATE_ID"] = this.txtReportTemplate.Tag;
                    else
                        this.oDrReport["TEMPLATE_ID"] = 0;
                    this.oDrReport["CREATED_BY"] = oTools.LoginName;
                    this.oDrReport["CREATED_ON"] = sDateTime;
                    this.oDrReport["LAST_EDITED_ON"] = sDateTime;
                    this.oDrReport["REPORT_ORGIN"] = iReportOrgin;
                    this.oDrReport["OUTPUT_FORMAT"] = iOutputFormat;

                    // The category id and its display text come from the same combo that supplied
                    // REPORT_CAT_ID to the insert.
                    if(this.rdbEmbeddedPowerBI.Checked)
                    {
                        this.oDrReport["REPORT_CAT_ID"] = this.cmbReportCategory.SelectedValue.ToString();
                        this.oDrReport["CATEGORY_DESCR"] = this.cmbReportCategory.Text;
                    }
                    else
                    {
                        this.oDrReport["REPORT_CAT_ID"] = this.cboRptCat.SelectedValue.ToString();
                        this.oDrReport["CATEGORY_DESCR"] = this.cboRptCat.Text;
                    }
                    this.oDrReport["REPORT_TYPE_ID"] = iReportTypeRS;

                    // REPORT_ORGIN_DESC is set only for SQL Reporting, Wrench and Hybrid; for
                    // Power BI the row keeps its previous description.
                    if (this.optSqlRS.Checked)
                    {
                        this.oDrReport["RDL_FILE_NAME"] = sRDLFileName;
                        this.oDrReport["RDL_FILE_ID"] = iRDLFileID;
                        this.oDrReport["REPORT_ORGIN_DESC"] = "SQL Reporting Service";
                    }
                    else
                    {
                        this.oDrReport["RDL_FILE_NAME"] = string.Empty;
                        this.oDrReport["RDL_FILE_ID"] = 0;
                    }
                    if (this.optWrenchRS.Checked)
                    {
                        this.oDrReport["REPORT_ORGIN_DESC"] = "Wrench Reports";
                    }
                    if (this.optHybridOption.Checked)
                    {
                        this.oDrReport["TABLE_VIEW_NAME"] = this.txtFile_View.Text;
                        this.oDrReport["FILTER_CRITERIA"] = sFilterString;
                        this.oDrReport["FILTER_CRITERIA_ORG"] = this.flcCriteria.FilterString;
                        this.oDrReport["REPORT_ORGIN_DESC"] = "Hybrid Reports";
                    }
                    else
                    {
                        this.oDrReport["TABLE_VIEW_NAME"] = string.Empty;
                        this.oDrReport["FILTER_CRITERIA"] = string.Empty;
                        this.oDrReport["FILTER_CRITERIA_ORG"] = string.Empty;
                    }

                    // The image columns are written only when the bound table defines them, so the
                    // row can come from tables without those columns.
                    if (this.oDrReport.Table.Columns.Contains("IMG_FILE_ID"))
                        this.oDrReport["IMG_FILE_ID"] = iImgID;

                    if (this.oDrReport.Table.Columns.Contains("IMG_FILE_NAME"))
                        this.oDrReport["IMG_FILE_NAME"] = sImgFileName;

                    // DialogResult OK is set before Close so the caller can tell that the dialog
                    // ended with a saved configuration.
                    this.DialogResult = DialogResult.OK;
                    this.Close();

                    #endregion
                }
                bSaved = true;
                return 1;
            }
            catch (Exception excp)
            {
                // Any exception raised in Save is logged, shown to the user and turned into -1,
                // leaving iNewViewID set for a retry.
                try
                {

                    oTools.ErrorLog(excp.ToString(), excp.Message, "Save", this.Name, "Report");
                }
                catch
                {
                }
                MessageBox.Show(excp.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return (-1);
            }
            finally
            {
                oArray = null;
                sQueries = null;
                oSBuffer = null;
                sOutputs = null;
                oDTools = null;
                // sImgFilepath is cleared only after a successful save; on failure it is kept so
                // the next attempt can upload the same image.
                if (bSaved)
                    sImgFilepath = string.Empty;
                iImgID = -1;
            }
        }
        #endregion

        #region :: private Methods :: CheckFilterQuery ::

        //To Check the Filter Condition Working Fine by substituing 
        
        private int CheckFilterQuery(string sQuery)
        {

            /*
             *  Substituting The Selected Filter Condition to Check Against Selected substitution Parameter Value 
             */
            string[] asSqls = new string[1];
            int iRetVal = 0;
            string sMsg = string.Empty;
            // The query result lands in oDs, but only the return code of GetData is examined.
            DataSet oDs = new DataSet();
            try
            {


                //To Frame the Query               

                asSqls[0] = " *, Select count(*) from " + oTools.CompileSQL(this.txtFile_View.Text) + " Where " + sQuery;

                //Execute the Query Returns Records or not
                iRetVal = oTools.GetData(oTools.Native, asSqls, ref oDs, ref sMsg);
                // Any result other than 1 is treated as an invalid filter. The Filters tab is
                // brought to the front so the user can correct it, and -1 stops Save.
                if (iRetVal != 1)
                {
                    MessageBox.Show("\u00A0Selected filter criteria is invalid. Please provide valid filter criteria.", oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

                    xtcReports.SelectedTabPage = this.xtpFilters;
                    return -1;
                }

                return 1;



            }
            catch (Exception excp)
            {
                //Catching Unhandled Exceptions
                //======================================
                try
                {

                    // Errors are logged and shown, and -1 makes Save stop before building any
                    // statements.
                    oTools.ErrorLog(excp.ToString(), excp.Message, "Save", this.Name, "Report");
                }
                catch
                {
                }
                MessageBox.Show(excp.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return (-1);
            }
            finally
            {
                asSqls = null;
                oDs = null;
                sMsg = string.Empty;
            }
        }
        #endregion

        #region :: private Methods :: GenrateProjectViewQuery ::

        /// <summary>
        /// Queues one REPORT_VIEW_PROJECTS insert per row of RPT_PROJECT whose ROW_STATUS is not
        /// 'D'. Exceptions are logged and shown but not returned, so Save goes on with whatever was
        /// already queued.
        /// </summary>
        private void GenrateProjectViewQuery(int iNewViewID, ref ArrayList oArray)
        {
            StringBuilder oSBuffer = new StringBuilder();
            DataRow[] oDrExi = null;

            try
            {
                if (oDsDetails.Tables["RPT_PROJECT"].Rows.Count > 0)
                {
                    // Rows marked 'D' are left out, so the re-inserted list after the delete in
                    // Save contains only the remaining projects.
                    oDrExi = oDsDetails.Tables["RPT_PROJECT"].Select("ROW_STATUS<>'D'");
                    if (oDrExi.Length != 0)
                    {
                        for (int i = 0; i < oDrExi.Length; i++)
                        {
                            oSBuffer.Clear();
                            oSBuffer.Append("INSERT INTO REPORT_VIEW_PROJECTS (VIEW_ID,ORDER_ID) VALUES(");
                            oSBuffer.Append(iNewViewID);
                            // ORDER_ID is appended without quotes, so its text must be a valid
                            // numeric literal.
                            oSBuffer.Append(", " + oDrExi[i]["ORDER_ID"].ToString() + ")");
                            oArray.Add(oSBuffer.ToString());
                        }

                    }
                }

            }
            catch (Exception excp)
            {
                //Catching Unhandled Exceptions
                //======================================
                try
                {

                    oTools.ErrorLog(excp.ToString(), excp.Message, "GenerateProjectViewQuery", this.Name, "Report");
                }
                catch
                {
                }
                MessageBox.Show(excp.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            finally
            {
                oSBuffer = null;
                oDrExi = null;
            }
        }
        #endregion
        #region :: private Methods :: GenrateUserQuery ::

        /// <summary>
        /// Queues inserts for the selected users and then for the selected groups, skipping rows
        /// whose ROW_STATUS is 'D'. As with the project helper, an exception is logged and shown
        /// but not reported back to Save.
        /// </summary>
        private void GenrateUserQuery(int iNewViewID, ref ArrayList oArray)
        {
            StringBuilder oSBuffer = new StringBuilder();
            DataRow[] oDrExi = null;

            try
            {
                if (oDsDetails.Tables["RPT_USERS"].Rows.Count > 0)
                {
                    oDrExi = oDsDetails.Tables["RPT_USERS"].Select("ROW_STATUS<>'D'");
                    if (oDrExi.Length != 0)
                    {
                        for (int i = 0; i < oDrExi.Length; i++)
                        {
                            oSBuffer.Clear();
                            oSBuffer.Append("INSERT INTO REPORT_VIEW_USERS (VIEW_ID,LOGIN_NAME) VALUES(");
                            oSBuffer.Append(iNewViewID);
                            // Login names are quoted and passed through CompileSQL before being
                            // placed in the literal.
                            oSBuffer.Append(", N'" + oTools.CompileSQL(oDrExi[i]["LOGIN_NAME"].ToString()) + "')");
                            oArray.Add(oSBuffer.ToString());
                        }

                    }
                }
                // Groups are handled independently of users, so group rows are queued even when
                // the user table is empty.
                if (oDsDetails.Tables["RPT_GROUPS"].Rows.Count > 0)
                {
                    oDrExi = oDsDetails.Tables["RPT_GROUPS"].Select("ROW_STATUS<>'D'");
                    if (oDrExi.Length != 0)
                    {
                        for (int i = 0; i < oDrExi.Length; i++)
                        {
                            oSBuffer.Clear();
                            oSBuffer.Append("INSERT INTO REPORT_VIEW_GROUPS (VIEW_ID,GROUP_CODE) VALUES(");
                            oSBuffer.Append(iNewViewID);
                            // GROUP_CODE is appended without quotes, so it must be numeric text.
                            oSBuffer.Append("," + oDrExi[i]["GROUP_CODE"].ToString() + ")");
                            oArray.Add(oSBuffer.ToString());
                        }

                    }
                }
            }
            catch (Exception excp)
            {
                //Catching Unhandled Exceptions
                //======================================
                try
                {

                    oTools.ErrorLog(excp.ToString(), excp.Message, "GenerateUserQuery", this.Name, "Report");
                }
                catch
                {
                }
                MessageBox.Show(excp.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            finally
            {
                oSBuffer = null;
                oDrExi = null;
            }
        }
        #endregion
        
    }
    
}
