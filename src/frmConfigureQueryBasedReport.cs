/*
 * Lets the user set up a report that is driven by a query and an Excel template. Load fills the
 * report-type combo. Picking a type fills the stored-procedure combo, and picking a procedure runs
 * ConstructDefaultDisplayDataSet. That method builds oDsFields, the list of available fields, from
 * QBR_REPORT_FIELDS plus generated stage, level and custom-characteristic fields, and clones its
 * schema into oDsSelHeaderItems and oDsSelDetailItems. The In and Out buttons copy rows between
 * these three datasets by FIELD_ID, so they only work after that method has run. Save turns the
 * chosen rows into one array of SQL statements, which ExecuteSQL runs in a single call.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Text;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraEditors;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraTreeList.ViewInfo;
using DevExpress.XtraTreeList.Handler;
using DevExpress.XtraTreeList.Menu;
using DevExpress.XtraTreeList.Painter;



namespace Reports
{
    public partial class frmConfigureQueryBasedReport : Form
    {
        /// <summary>
        /// Backing field for FromReportProperty. When it is 1, Load disables the Cancel button; any
        /// other value leaves Cancel as the designer set it.
        /// </summary>
        private int iFromReportProperty = 0;

        /// <summary>
        /// Set this before the form loads, because Load reads the value only once.
        /// </summary>
        public int FromReportProperty
        {
            get { return iFromReportProperty; }
            set { iFromReportProperty = value; }
        }

        #region Class Level Variables
        /// <summary>
        /// Shared with DocumentTools and CSecurity, and used by every catch block for
        /// ApplicationName and ErrorLog. The parameterless constructor leaves it null, so callers
        /// of that constructor must assign it before the form loads.
        /// </summary>
        public Shared.Tools oTools = null;  // To Connect to Stored Procedure
        /// <summary>
        /// Set to the template id during save, but only when the detail list has at least one row.
        /// </summary>
        public int iPointID = 0;
        /// <summary>
        /// cboAccessibility_SelectedIndexChanged re-evaluates the button states only while this is
        /// false.
        /// </summary>
        private bool IsEdit = false;
        /// <summary>
        /// Reads the worksheet names of the chosen template so they can fill cboSheetName.
        /// </summary>
        AppLink.WrenchExcelLink oExcel = new AppLink.WrenchExcelLink();
        /// <summary>
        /// Dataset to hold all Selected Header items
        /// </summary>
        private System.Data.DataSet oDsSelHeaderItems = null;
        /// <summary>
        /// Dataset to hold all Detail Selected Items
        /// </summary>
        private System.Data.DataSet oDsSelDetailItems = null;
        /// <summary>
        /// Dataset to hold all the customer characteristics
        /// </summary>
        private DataSet oDsCustmChar = null;
        private int iFormLoad = 0;
        /// <summary>
        /// To hold error messages
        /// </summary>
        private string sErr = string.Empty;
        /// <summary>
        /// Holds the GetData result of the next-FIELD_ID query in ConstructDefaultDisplayDataSet.
        /// </summary>
        private int iRet = -1;
        /// <summary>
        /// String array to hold sqls
        /// </summary>
        private string[] sSql = null;
        /// <summary>
        /// The available fields bound to xtlReportFields, keyed by FIELD_ID once
        /// ConstructDefaultDisplayDataSet has run.
        /// </summary>
        private DataSet oDsFields = new DataSet();

        /// <summary>
        /// Path of a newly chosen template file. An empty value means no new file was picked, and
        /// the edit branch of save then keeps the stored file.
        /// </summary>
        string sFilePath = string.Empty;
        /// <summary>
        /// -1 makes save insert a new template header; any other value makes save update that
        /// template id and replace its details.
        /// </summary>
        int iTemplateId = -1;
        DataSet oDsMapping = null;
        #endregion

        #region Class Constructors
        /// <summary>
        /// Constructor Construction
        /// </summary>
        public frmConfigureQueryBasedReport()
        {
            // oTools stays null on this path and must be assigned before the form is shown.
            InitializeComponent();
        }

        /// <summary>
        /// Constructor Overload to intialize the tools object
        /// and initialize the form
        /// </summary>
        /// <param name="roTools">Tools object</param>
        public frmConfigureQueryBasedReport(ref Shared.Tools roTools)
        {
            // The ref parameter only shares the caller's Tools instance; the form stores the
            // reference and never reassigns the caller's variable.
            oTools = roTools;
            InitializeComponent();
        }
        #endregion

        #region Class Functions
        #region UI Events

        /// <summary>
        /// Lets the user pick an .xls template, loads its sheet names into cboSheetName, and stamps
        /// the first sheet on every header and detail row already chosen.
        /// </summary>
        private void btnSelectTemplate_Click(object sender, EventArgs e)
        {
            try
            {
                string[] Sheetname;
                string name = string.Empty;
                string sTempFilepath=string.Empty;
                OpenFileDialog oFileDlg = new OpenFileDialog();
                oFileDlg.Filter = "Excel Files(*.xls)|*.xls";
                // The dialog result is not checked. FileName stays empty when the user cancels, so
                // the test below is what skips the cancelled case.
                oFileDlg.ShowDialog();
                if (oFileDlg.FileName != string.Empty)
                {
                    txtReportTemplate.Text = oFileDlg.FileName;
                    sFilePath = txtReportTemplate.Text;
                    cboSheetName.Items.Clear();

                    // Returns null when the file cannot be read as a workbook; the branch below
                    // handles that case.
                    Sheetname = oExcel.GetExcelSheetNamesSSG(sFilePath);

                    if (Sheetname == null)
                    {
                        // Keeps the bad path for the message, because the text box and sFilePath
                        // are cleared before the throw, which routes to the catch for display.
                        sTempFilepath = sFilePath;
                        txtReportTemplate.Text = "";
                        sFilePath = txtReportTemplate.Text;
                        throw new Exception(sTempFilepath + " is not a valid Excel file. Please select a valid one.");
                        
                    }


                    //Fill the combo
                    string sTemp = string.Empty;

                    // Skips null entries and names already listed, so each sheet appears once in
                    // the combo.
                    foreach (string item in Sheetname)
                    {
                        if (item != null)
                        {
                            if (!(cboSheetName.Items.Contains((object)item)))
                                    cboSheetName.Items.Add((object)item);
                        }
                        sTemp = string.Empty;
                    }

                    // Items.Clear left the index at -1, so this change raises
                    // cboSheetName_SelectedIndexChanged, which already stamps the sheet name on
                    // the rows. If no names were added, this line throws and the catch shows the
                    // error.
                    cboSheetName.SelectedIndex = 0;

                    // Both selection datasets are cloned together in
                    // ConstructDefaultDisplayDataSet, so a non-null header dataset means the
                    // detail dataset exists too.
                    if (oDsSelHeaderItems != null)
                    {
                        for (int i = 0; i < oDsSelHeaderItems.Tables[0].Rows.Count; i++)
                            oDsSelHeaderItems.Tables[0].Rows[i]["SHEET_NAME"] = cboSheetName.SelectedItem.ToString();
                        for (int i = 0; i < oDsSelDetailItems.Tables[0].Rows.Count; i++)
                            oDsSelDetailItems.Tables[0].Rows[i]["SHEET_NAME"] = cboSheetName.SelectedItem.ToString();
                    }
                }
            }
            catch (Exception error)
            {
                // Shows the message first; the inner try then swallows any logging failure so the
                // handler never throws back into the UI.
                MessageBox.Show(error.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                try { oTools.ErrorLog(error.ToString(), error.Message, "btnSelectTemplate_Click", this.Name, "Reports"); }
                catch { }
            }
        
        }

   

       
        /// <summary>
        /// Applies the selected sheet to every header and detail row, so all chosen items share one
        /// sheet at a time.
        /// </summary>
        private void cboSheetName_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                //Assigning value to Detail Dataset
                if (oDsSelHeaderItems != null)
                {
                    // Runs only after ConstructDefaultDisplayDataSet has created the datasets;
                    // before that, the event just does nothing.
                    for (int i = 0; i < oDsSelHeaderItems.Tables[0].Rows.Count; i++)
                        oDsSelHeaderItems.Tables[0].Rows[i]["SHEET_NAME"] = cboSheetName.SelectedItem.ToString();
                    for (int i = 0; i < oDsSelDetailItems.Tables[0].Rows.Count; i++)
                        oDsSelDetailItems.Tables[0].Rows[i]["SHEET_NAME"] = cboSheetName.SelectedItem.ToString();
                }
            }
            catch (Exception error)
            {
                MessageBox.Show(error.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                try { oTools.ErrorLog(error.ToString(), error.Message, "btnView_Click", this.Name, "Reports"); }
                catch { }
            }
        }

        /// <summary>
        /// Removes the template choice from the UI and sets SHEET_NAME on every chosen row to
        /// DBNull. Errors are logged only, with no message to the user.
        /// </summary>
        private void btnDel_Click(object sender, EventArgs e)
        {
            //Clear all the fields
            try
            {
                txtReportTemplate.Text = "";
                cboSheetName.Items.Clear();
                //Assigning value to Detail Dataset
                for (int i = 0; i < oDsSelHeaderItems.Tables[0].Rows.Count; i++)
                    oDsSelHeaderItems.Tables[0].Rows[i]["SHEET_NAME"] = System.DBNull.Value;
                for (int i = 0; i < oDsSelDetailItems.Tables[0].Rows.Count; i++)
                    oDsSelDetailItems.Tables[0].Rows[i]["SHEET_NAME"] = System.DBNull.Value;
            }
            catch (Exception err)
            {
                try { oTools.ErrorLog(err.ToString(), err.Message, "btnDel_Click", this.Name, "Reports"); }
                catch  { }
            }

        }

        /// <summary>
        /// Opens the stored template file whose document id is kept in txtReportTemplate.Tag. When
        /// the Tag is null or empty, only the status message and cursor change.
        /// </summary>
        private void btnView_Click(object sender, EventArgs e)
        {
            Utilities.DocumentTools oDoc = new Utilities.DocumentTools(ref oTools);
            int iFileID = -1, iRet = -1;
            try
            {
                oTools.Msg("Initialising...");
                Cursor.Current = Cursors.WaitCursor;

                if (txtReportTemplate.Tag != null && txtReportTemplate.Tag.ToString() != string.Empty)
                {
                    //get the file id
                    if (txtReportTemplate.Tag.ToString() != string.Empty)
                    {
                        // The Tag must hold an integer string. Any other text makes Convert throw,
                        // and the catch shows that error.
                        iFileID = Convert.ToInt32(txtReportTemplate.Tag.ToString());
                    }
                    if (iFileID != -1)
                    {
                        // View_File returns -1 on failure and puts the reason in sErr.
                        iRet = oDoc.View_File(iFileID, ref sErr);
                    }
                    // On failure, shows sErr, restores the cursor and returns; the finally block
                    // still releases oDoc.
                    if (iRet == -1)
                    {
                        MessageBox.Show(sErr, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        Cursor.Current = Cursors.Default;
                        return;
                    }
                }
                oTools.Msg();
                Cursor.Current = Cursors.Default;
            }
            catch (Exception error)
            {
                MessageBox.Show(error.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                try { oTools.ErrorLog(error.ToString(), error.Message, "btnView_Click", this.Name, "Masters"); }
                catch { }
            }
            finally
            {
                oDoc = null;
            }

            // Resets the cursor again for the path that went through the catch block.
            Cursor.Current = Cursors.Default;
        }

        #endregion


        #region COMBO FILLING

        /// <summary>
        /// The blank first row of the combo has a DBNull value, so selecting it leaves the
        /// procedure list unchanged.
        /// </summary>
        private void cboTypeofReport_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                int iReportTypeId = 0;
                if (cboTypeofReport.SelectedValue != System.DBNull.Value)
                {
                    // SelectedValue holds REPORT_TYPE_ID once the combo is bound through
                    // FillReportTypeCombo.
                    iReportTypeId = Convert.ToInt32(cboTypeofReport.SelectedValue.ToString());
                     FillSPCombo(iReportTypeId);
                }
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                try { oTools.ErrorLog(err.ToString(), err.Message, "", this.Name, "Report"); }
                catch { }
            }

        }

        /// <summary>
        /// Order matters here. Setting the accessibility index raises its handler, which may enable
        /// Cancel. The FromReportProperty check comes after it, so the disable still holds. Report
        /// types are filled last.
        /// </summary>
        private void frmConfigureQueryBasedReport_Load(object sender, EventArgs e)
        {
            try
            {
                cboAccessibility.SelectedIndex =0;
               
                    if (iFromReportProperty == 1)
                    {
                        btnCancel.Enabled = false;
                    }
                    FillReportTypeCombo(cboTypeofReport);
            }

            catch (Exception err)
            {
                MessageBox.Show(err.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                try { oTools.ErrorLog(err.ToString(), err.Message, "", this.Name, "Report"); }
                catch { }
            }
        }

        /// <summary>
        /// Binds the combo to every QBR_REPORT_TYPE row, with a blank entry first. If the query
        /// fails or returns no rows, the combo stays unbound and the user is not told.
        /// </summary>
        private void FillReportTypeCombo(ComboBox oCboObj)
        {
            string[] strarrQuery = new string[2];
            DataSet oDsItem = new DataSet();
            string strErrMsg = string.Empty;
            int retVal = -1;

            try
            {
                strarrQuery[0] = "*,SELECT * FROM QBR_REPORT_TYPE";

                if (oTools.GetData(oTools.Native, strarrQuery, ref oDsItem, ref strErrMsg) == 1)
                {
                    if (oDsItem != null && oDsItem.Tables.Count > 0 &&
                        oDsItem.Tables[0].Rows.Count > 0)
                    {
                        System.Data.DataRow drItemRow = null;
                        drItemRow = oDsItem.Tables[0].NewRow();
                        // The blank row has REPORT_TYPE_ID set to DBNull, which
                        // cboTypeofReport_SelectedIndexChanged uses to skip loading procedures.
                        drItemRow["REPORT_NAME"] = "";
                        drItemRow["REPORT_TYPE_ID"] = System.DBNull.Value;
                        drItemRow["PARENT_ID"] = System.DBNull.Value;
                        // Inserted at index 0, so the blank entry is shown and selected first.
                        oDsItem.Tables[0].Rows.InsertAt(drItemRow, 0);
                        // ValueMember and DisplayMember are set before DataSource, so the binding
                        // uses these columns from the start.
                        oCboObj.ValueMember = "REPORT_TYPE_ID";
                        oCboObj.DisplayMember = "REPORT_NAME";
                        oCboObj.DataSource = oDsItem.Tables[0].DefaultView;
                    }
                }
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                try { oTools.ErrorLog(err.ToString(), err.Message, "", this.Name, "Report"); }
                catch { }
            }
        }

        /// <summary>
        /// Binds cboDatabaseSP to the procedures of one report type, with a blank entry first.
        /// Returns 1 when it binds and -1 otherwise. A failed query throws strErrMsg into the
        /// catch, which shows a warning. An empty result keeps the earlier binding.
        /// </summary>
        private int FillSPCombo(int iReportTypeId)
        {
            string[] strarrQuery = new string[2];
            DataSet oDsItem = new DataSet();
            string strErrMsg = string.Empty;
            int retVal = -1;

            try
            {
                strarrQuery[0] = "*,SELECT * FROM QBR_SP_DETAILS WHERE REPORT_TYPE_ID=" + iReportTypeId;

                if (oTools.GetData(oTools.Native, strarrQuery, ref oDsItem, ref strErrMsg) == 1)
                {
                    if (oDsItem != null && oDsItem.Tables.Count > 0 &&
                        oDsItem.Tables[0].Rows.Count > 0)
                    {
                        System.Data.DataRow drItemRow = null;
                        drItemRow = oDsItem.Tables[0].NewRow();
                        drItemRow["SP_NAME"] = "";
                        drItemRow["SP_ID"] = System.DBNull.Value;
                        drItemRow["REPORT_TYPE_ID"] = System.DBNull.Value;
                        oDsItem.Tables[0].Rows.InsertAt(drItemRow, 0);
                        // Keying on SP_NAME requires every name, including the inserted blank, to
                        // be unique; a duplicate makes this line throw and the catch shows it.
                        oDsItem.Tables[0].PrimaryKey = new DataColumn[] { oDsItem.Tables[0].Columns["SP_NAME"] };
                        cboDatabaseSP.ValueMember = "SP_ID";
                        cboDatabaseSP.DisplayMember = "SP_NAME";
                        // Rebinding changes the selected value, which runs
                        // cboDatabaseSP_SelectedValueChanged and rebuilds all three field lists.
                        cboDatabaseSP.DataSource = oDsItem.Tables[0].DefaultView;
                        retVal = 1;
                    }
                }
                else
                {
                    throw new Exception(strErrMsg);
                }
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                try { oTools.ErrorLog(err.ToString(), err.Message, "", this.Name, "BOM"); }
                catch { }
            }
            return retVal;
        }

        #endregion

        #region Fill Default Values
        //Initail default tasks
        private void ConstructDefaultDisplayDataSet()
        {
            // Builds the available-field table for the selected report type and procedure. It adds
            // generated fields for plan stages, task and document levels, and custom
            // characteristics, each given a new FIELD_ID after the current maximum. It then clones
            // empty header and detail tables, keys all three tables on FIELD_ID and binds them to
            // the tree lists. Errors are stored in sErr and logged, never shown.
            try
            {
                DataRow oDataRow = null;
                string sNames, sFieldNames;
                string[] sNamesArray = null;
                string[] sFieldsArray = null;
                StringBuilder SbNames = new StringBuilder();
                StringBuilder SbFieldNames = new StringBuilder();
                
                string sChrName = string.Empty;
                string sChrFieldName = string.Empty;
                string[] sChrFieldArray = null;
                string[] sChrNamesArray = null;

                string sProjectIDs = string.Empty;
                string sStageNames = string.Empty;
                string sStageFields = string.Empty;
                string sOverdueStage = string.Empty;
                string sOverdueFields = string.Empty;
                string sTaskDocLevels = string.Empty;
                string sTaskDocLevelFields = string.Empty;
               
                sSql = new string[1];
                // The three empty literal columns give oDsFields, and the clones made from it, the
                // SHEET_NAME, TARGET_LOCATION and DETAIL_SECTION columns that the In buttons and
                // save write to.
                sSql[0] = "*,SELECT FIELD_ID,FIELD_NAME,FIELD_DESC,'' AS SHEET_NAME,'' AS TARGET_LOCATION, '' AS DETAIL_SECTION FROM QBR_REPORT_FIELDS WHERE REPORT_TYPE_ID=" + (cboTypeofReport.SelectedValue.ToString().Trim() + " AND SP_ID=" + cboDatabaseSP.SelectedValue.ToString().Trim());
               

                DataSet dtCharsList;
                int intdtId;
                if (oTools.GetData(oTools.Native, sSql, ref oDsFields, ref sErr) == 1)
                {
                    if (oDsFields != null && oDsFields.Tables.Count > 0) //Clone the table structure to Sel header dataset
                    {
                        // sProjectIDs comes back as a comma list of every order id. When there are
                        // no orders it stays empty, and the stage fields are skipped.
                        if (ProjectIDs(ref sProjectIDs)!=1)
                            throw new Exception("Error while collecting data");
                        if (!sProjectIDs.Equals(string.Empty))
                        {
                            if (PlanStageName(ref sProjectIDs, ref sStageNames, ref sStageFields,ref sOverdueStage,ref sOverdueFields)!=1)
                                throw new Exception("Error while collecting data");
                            // Names and field names are appended in the same order (overdue,
                            // stage, then levels) so that index i in both split arrays describes
                            // the same field.
                            SbFieldNames.Append(sOverdueFields);
                            SbNames.Append(sOverdueStage);
                            SbFieldNames.Append(sStageFields);
                            SbNames.Append(sStageNames);
                        }
                        string sDocTaskLevelName = string.Empty;
                        string sTskDocFieldName = string.Empty;

                        // Runs whether or not any orders exist, so level fields are always offered
                        // when LEVEL_MASTER has matching rows.
                        if (TaskDocLevelsNames(ref sDocTaskLevelName, ref sTskDocFieldName) != 1)
                            throw new Exception("Error while collecting data");

                        SbFieldNames.Append(sTskDocFieldName);
                        SbNames.Append(sDocTaskLevelName);
                         

                        if (CustCharName(ref oDsCustmChar) == 1)
                        {
                            if (oDsCustmChar != null && oDsCustmChar.Tables.Count > 0)
                                if (oDsCustmChar.Tables[0].Rows.Count > 0)
                                {
                                    foreach (DataRow oDr in oDsCustmChar.Tables[0].Rows)
                                    {
                                        // Uses ",+" as the separator so a name that contains a
                                        // plain comma stays whole. The leading separator makes
                                        // element 0 empty. For example, rows A and B give
                                        // ",+A,+B", which splits to "", "A", "B".
                                        sChrName = sChrName + ",+" + oDr["CHAR_NAME"].ToString();
                                        sChrFieldName = sChrFieldName + ",+" + oTools.CompileSQL(oDr["FIELD_NAME"].ToString());
                                        
                                    }
                                    string[] delimiter = { ",+" };
                                    sChrFieldArray = sChrFieldName.Split(delimiter, StringSplitOptions.None);
                                    sChrNamesArray = sChrName.Split(delimiter, StringSplitOptions.None);
                                }
                        }

                        sNames = SbNames.ToString();
                        sFieldNames = SbFieldNames.ToString();

                        // Every appended piece starts with a comma, so element 0 of each array is
                        // empty; the loop below starts at index 1 for that reason.
                        sNamesArray = sNames.Split(',');
                        sFieldsArray = sFieldNames.Split(',');

                        // Clone copies the schema without rows, so changing the procedure empties
                        // both the header and the detail selections.
                        oDsSelHeaderItems = oDsFields.Clone();
                        oDsSelDetailItems = oDsFields.Clone();
                    }
                }

                dtCharsList = new DataSet();
                intdtId=0;
                // Generated fields take ids above the highest stored FIELD_ID so they cannot clash
                // with the fields read above. For example, a maximum of 120 gives 121, 122, and so
                // on.
                sSql[0] = "*,SELECT ISNULL(MAX(FIELD_ID) ,0) +1 AS FIELD_ID FROM QBR_REPORT_FIELDS";
                iRet = oTools.GetData(oTools.Native, sSql, ref dtCharsList, ref sErr);
                // If this query fails or returns nothing, numbering starts at 0.
                if (iRet != -1)
                {
                    if (dtCharsList != null && dtCharsList.Tables.Count > 0 &&
                        dtCharsList.Tables[0].Rows.Count > 0)
                    {
                        if (dtCharsList.Tables[0].Rows[0]["FIELD_ID"].ToString() != string.Empty)
                        {
                            intdtId = Convert.ToInt32(dtCharsList.Tables[0].Rows[0]["FIELD_ID"].ToString());
                        }
                    }
                }

                // Creates one row per generated field. For example,
                // ",OVERDUE_X,X(PLANNED),X(ACTUAL),X(FORECAST),L1" splits into 6 elements, so rows
                // are made for indexes 1 to 5 with ids 121 to 125. If the field query failed,
                // sFieldsArray is still null; this loop then throws, and the catch records the
                // error in sErr.
                for (int i = 1; i < sFieldsArray.Length; i++)
                {
                    DataRow datarow = oDsFields.Tables[0].NewRow();
                    datarow["FIELD_ID"] = intdtId;
                    datarow["FIELD_NAME"] = sFieldsArray[i];
                    datarow["FIELD_DESC"] = sNamesArray[i];                
                    datarow["SHEET_NAME"] = "";
                    datarow["TARGET_LOCATION"] = "";
                    datarow["DETAIL_SECTION"] = "";
                    intdtId = intdtId + 1;
                    oDsFields.Tables[0].Rows.Add(datarow);
                }
                // Marks the generated rows as unchanged so they look the same as the rows loaded
                // from the database.
                oDsFields.AcceptChanges();

                // The custom-characteristic arrays exist only when CUSTOM_CHAR_MSTR returned rows;
                // their ids continue from where the previous loop stopped.
                if (sChrFieldArray!=null)
                {
                    if (sChrFieldArray.Length != 0)
                    {
                        for (int i = 1; i < sChrFieldArray.Length; i++)
                        {
                            DataRow datarow = oDsFields.Tables[0].NewRow();
                            datarow["FIELD_NAME"] = sChrFieldArray[i];                       
                            datarow["FIELD_DESC"] = sChrNamesArray[i];
                            datarow["FIELD_ID"] = intdtId;
                            datarow["SHEET_NAME"] = null;
                            datarow["TARGET_LOCATION"] = null;
                            datarow["DETAIL_SECTION"] = null;
                            intdtId = intdtId + 1;
                            oDsFields.Tables[0].Rows.Add(datarow);
                        }
                        oDsFields.AcceptChanges();
                    }
                }

                xtlReportFields.KeyFieldName = "FIELD_Id";
                xtlSelHeaderItems.KeyFieldName = "FIELD_Id";
                xtlSelDetailItems.KeyFieldName = "FIELD_Id";
               
                //Set primary key
                oDsFields.Tables[0].PrimaryKey = new DataColumn[] { oDsFields.Tables[0].Columns["FIELD_ID"] };
                oDsSelHeaderItems.Tables[0].PrimaryKey = new DataColumn[] { oDsSelHeaderItems.Tables[0].Columns["FIELD_ID"] };
                oDsSelDetailItems.Tables[0].PrimaryKey = new DataColumn[] { oDsSelDetailItems.Tables[0].Columns["FIELD_ID"] };
               
                ////Bind grid to dataset
                oDsFields.Tables[0].DefaultView.Sort = "FIELD_DESC";
                xtlReportFields.DataSource = oDsFields.Tables[0].DefaultView;
                oDsSelHeaderItems.Tables[0].DefaultView.Sort = "FIELD_DESC";
                xtlSelHeaderItems.DataSource = oDsSelHeaderItems.Tables[0].DefaultView;
                oDsSelDetailItems.Tables[0].DefaultView.Sort = "FIELD_DESC";
                xtlSelDetailItems.DataSource = oDsSelDetailItems.Tables[0].DefaultView;
            }
            catch (Exception error)
            {
                sErr = error.Message;
                try { oTools.ErrorLog(error.ToString(), error.Message, "ConstructDefaultDisplayDataSet", this.Name, "Report"); }
                catch { }
            }
        }
       
        /// <summary>
        /// To return ProjectIDs 
        /// </summary>
        /// <param name="sProjectIDs">string</param>
        /// <returns>To return the list of project IDs</returns>
        private int ProjectIDs(ref string sProjectIDs)
        {
            string[] sSql = new string[1];
            string sErrMsg = string.Empty;
           
            DataSet oDataSet = new DataSet();
            try
            {
                // Reads every order id without any filter. For example, orders 5 and 9 give "5,9,"
                // and the final comma is then cut off to leave "5,9". The ids are appended to
                // whatever the caller passed in.
                sSql[0] = "*,SELECT ORDER_ID FROM ORDER_MASTER";
                // A negative GetData result becomes an exception, so the method logs it and
                // returns -1.
                if (oTools.GetData((Shared.NucleusEnumerators.IWDataSource)oTools.Native, sSql, ref oDataSet, ref sErrMsg) < 0) throw new Exception(sErrMsg);
                if (oDataSet != null && oDataSet.Tables.Count > 0)
                {

                    if (oDataSet.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow oDr in oDataSet.Tables[0].Rows)
                        {
                            sProjectIDs = sProjectIDs + oDr["ORDER_ID"] + ",";
                        }
                        if (!sProjectIDs.Equals(string.Empty))
                        {
                            sProjectIDs = sProjectIDs.Substring(0, sProjectIDs.Length - 1);
                        }
                    }
                }
                // Returns 1 even when no orders exist, leaving sProjectIDs unchanged.
                return 1;
            }
            catch (Exception error)
            {
                sErrMsg = error.Message;
                try { oTools.ErrorLog(error.ToString(), error.Message, "ProjectIDs", this.Name, "Masters"); }
                catch { }
                return -1;
            }
            finally { sSql = null; }
        }

        /// <summary>
        /// To fill the stage names
        /// </summary>
        /// <param name="sProjectIds">string</param>
        /// <param name="sStageName">string</param>
        /// <param name="sStageField">string</param>
        /// <returns>1 or -1</returns>
        private int PlanStageName(ref string sProjectIds, ref string sStageName, ref string sStageField,ref string sOverdueStageName,ref string sOverdueFieldName)
        {
            string[] sSql = new string[1];
            string sErrMsg = string.Empty;
            DataSet oDataSet = new DataSet();
            string stageName = string.Empty;
            string stageField = string.Empty;
            List<string> templist = new List<string>();
            List<string> templist1 = new List<string>();
            
            try
            {
                // Lists the rule descriptions of each given order. The loop below compares each
                // row with the one before it, so its result depends on the row order, which this
                // query leaves to the database.
                sSql[0] = "*, SELECT ORSM.ORDER_ID,STAGE_NAME,RULE_DESCRIPTION " +

                    " FROM ORDER_RULE OWFT " +

                    " INNER JOIN ORDER_RULE_SET_MSTR ORSM ON ORSM.RULE_SET_ID =OWFT.RULE_SET_ID " +

                    " INNER JOIN ORDER_MASTER ORM ON ORM.ORDER_ID=OWFT.PROJECT_ID " +

                    " WHERE ORSM.ORDER_ID in (" + sProjectIds + " )";

                if (oTools.GetData((Shared.NucleusEnumerators.IWDataSource)oTools.Native, sSql, ref oDataSet, ref sErrMsg) < 0) throw new Exception(sErrMsg);
                if (oDataSet != null && oDataSet.Tables.Count > 0)
                {

                    if (oDataSet.Tables[0].Rows.Count > 0)
                    {
                        // orderIDTemp and stageNameTemp hold the previous row. step counts
                        // consecutive repeats of the same description within one order.
                        int orderID = 0;
                        int orderIDTemp = -1;
                        string stageNameTemp = string.Empty;
                        int step=1;

                        foreach (DataRow oDr in oDataSet.Tables[0].Rows)
                        {
                            // Rows without an ORDER_ID are skipped, and they also do not change
                            // the remembered previous row.
                            if (oDr["ORDER_ID"].ToString() != string.Empty)
                            {
                                if (orderIDTemp == Convert.ToInt32(oDr["ORDER_ID"].ToString()))
                                {
                                    // Handles the same description repeated in one order. With D
                                    // as the CompileSQL output, rows D, D, D in one order work
                                    // like this: the first row adds D(PLANNED), D(ACTUAL),
                                    // D(FORECAST) and OVERDUE_D; the second adds D_1(PLANNED) and
                                    // so on, plus OVERDUE_1D; the third adds D_2 fields.
                                    if (stageNameTemp.ToUpper() == oDr["RULE_DESCRIPTION"].ToString().ToUpper())
                                    {
                                        // The key is the upper-case description plus "(PLANNED)-"
                                        // plus step, so each repeat number of a description is
                                        // emitted once across all orders.
                                        if (!templist1.Contains(oTools.CompileSQL(oDr["RULE_DESCRIPTION"].ToString().ToUpper()) + "(PLANNED)-" + step))
                                        {
                                            // The display names of repeats carry no step number,
                                            // so several entries can show the same name while
                                            // having different field names.
                                            stageName = stageName + "," + oTools.CompileSQL(oDr["RULE_DESCRIPTION"].ToString()) + "(PLANNED)," +
                                                         oTools.CompileSQL(oDr["RULE_DESCRIPTION"].ToString()) + "(ACTUAL)," +
                                                         oTools.CompileSQL(oDr["RULE_DESCRIPTION"].ToString()) + "(FORECAST)";
                                            stageField = stageField + "," + oTools.CompileSQL(oDr["RULE_DESCRIPTION"].ToString()) + "_" + step + "(PLANNED)," +
                                                         oTools.CompileSQL(oDr["RULE_DESCRIPTION"].ToString()) + "_" + step + "(ACTUAL)," +
                                                         oTools.CompileSQL(oDr["RULE_DESCRIPTION"].ToString()) + "_" + step+"(FORECAST)";

                                            sOverdueStageName = sOverdueStageName + ",Overdue-" + oTools.CompileSQL(oDr["RULE_DESCRIPTION"].ToString()) ;
                                            sOverdueFieldName = sOverdueFieldName + ",OVERDUE_" + step + oTools.CompileSQL(oDr["RULE_DESCRIPTION"].ToString()) ;
                                            templist1.Add(oTools.CompileSQL(oDr["RULE_DESCRIPTION"].ToString().ToUpper())+  "(PLANNED)-" +step);
                                            step = step + 1;

                                        }
                                        else
                                        {
                                            // A repeat number already emitted for another order
                                            // adds nothing but still advances step, so the next
                                            // repeat gets the next number.
                                            step = step + 1;
                                        }

                                    }
                                    else
                                    {
                                        // A new description within the same order resets the
                                        // repeat count. Its unnumbered fields are added only if
                                        // that description has not been seen before, compared
                                        // case-insensitively.
                                        step = 1;
                                        if (!templist.Contains(oDr["RULE_DESCRIPTION"].ToString().ToUpper()))
                                        {
                                            stageName = stageName + "," + oTools.CompileSQL(oDr["RULE_DESCRIPTION"].ToString()) + "(PLANNED) ," +
                                                    oTools.CompileSQL(oDr["RULE_DESCRIPTION"].ToString()) + "(ACTUAL)," +
                                                    oTools.CompileSQL(oDr["RULE_DESCRIPTION"].ToString()) + "(FORECAST)";
                                            stageField = stageField + "," + oTools.CompileSQL(oDr["RULE_DESCRIPTION"].ToString()) + "(PLANNED)," +
                                                        oTools.CompileSQL(oDr["RULE_DESCRIPTION"].ToString()) + "(ACTUAL)," +
                                                        oTools.CompileSQL(oDr["RULE_DESCRIPTION"].ToString()) + "(FORECAST)";

                                            sOverdueStageName = sOverdueStageName + ",Overdue-" + oTools.CompileSQL(oDr["RULE_DESCRIPTION"].ToString());
                                            sOverdueFieldName = sOverdueFieldName + ",OVERDUE_" +  oTools.CompileSQL(oDr["RULE_DESCRIPTION"].ToString());

                                            step = 1;
                                        } 
                                    }
                                }
                                else
                                {
                                    // The first row of a new order adds unnumbered fields for its
                                    // description only when no earlier order has already added
                                    // them.
                                    if (!templist.Contains(oDr["RULE_DESCRIPTION"].ToString().ToUpper()))
                                    {
                                        stageName = stageName + "," + oTools.CompileSQL(oDr["RULE_DESCRIPTION"].ToString()) + "(PLANNED) ," +
                                                              oTools.CompileSQL(oDr["RULE_DESCRIPTION"].ToString()) + "(ACTUAL)," +
                                                              oTools.CompileSQL(oDr["RULE_DESCRIPTION"].ToString()) + "(FORECAST)";
                                        stageField = stageField + "," + oTools.CompileSQL(oDr["RULE_DESCRIPTION"].ToString()) + "(PLANNED)," +
                                                     oTools.CompileSQL(oDr["RULE_DESCRIPTION"].ToString()) + "(ACTUAL)," +
                                                     oTools.CompileSQL(oDr["RULE_DESCRIPTION"].ToString()) + "(FORECAST)";

                                        sOverdueStageName = sOverdueStageName + ",Overdue-" + oTools.CompileSQL(oDr["RULE_DESCRIPTION"].ToString());
                                        sOverdueFieldName = sOverdueFieldName + ",OVERDUE_" + oTools.CompileSQL(oDr["RULE_DESCRIPTION"].ToString());
                                        step = 1;

                                    }
                                    step = 1;
                                }
                                // Remembers this row for the next comparison. templist records the
                                // description in upper case so later rows do not add its
                                // unnumbered fields again.
                                orderIDTemp = Convert.ToInt32(oDr["ORDER_ID"].ToString());
                                stageNameTemp = oDr["RULE_DESCRIPTION"].ToString();
                                if (!templist.Contains(oDr["RULE_DESCRIPTION"].ToString().ToUpper()))
                                {
                                    templist.Add(stageNameTemp.ToUpper());
                                   
                                }
                               

                            }
                        }

                        // The stage outputs are assigned only when rows exist. The overdue outputs
                        // are built in place through their ref parameters.
                        sStageName = stageName;
                        sStageField = stageField;
                    }
                }
                return 1;
            }
            catch (Exception error)
            {
                sErrMsg = error.Message;
                try { oTools.ErrorLog(error.ToString(), error.Message, "btnView_Click", this.Name, "Reports"); }
                catch { }
                return -1;
            }
            finally { sSql = null;templist = null; }
        }

        /// <summary>
        /// To return levels
        /// </summary>
        /// <param name="sDocTaskLevelName">string</param>
        /// <param name="sTskDocFieldName">string</param>
        /// <returns>To return ids</returns>
        public int TaskDocLevelsNames(ref string sDocTaskLevelName, ref string sTskDocFieldName)
        {
            string sDocid = string.Empty;
            string sTskid = string.Empty;
            string[] sSql = new string[1];
            DataSet oDS = new DataSet();
            DataRow[] TaskRows = null;
            DataRow[] DocRows = null;
            string sErrMsg = string.Empty;

            try
            {
                // Reads all levels for OBJECT 0 and 1, leaving out negative level numbers.
                sSql[0] = "*,SELECT OBJECT,LEVEL_NUMBER,LEVEL_NAME,LEVEL_FIELD_NAME FROM LEVEL_MASTER WHERE OBJECT IN (1,0)AND LEVEL_NUMBER>-1";
                if (oTools.GetData((Shared.NucleusEnumerators.IWDataSource)oTools.Native, sSql, ref oDS, ref sErrMsg) < 0) throw new Exception(sErrMsg);
                if (oDS != null && oDS.Tables.Count > 0)
                {
                    if (oDS.Tables[0].Rows.Count > 0)
                    {
                        // Sorting the view and copying it with ToTable is what makes the loop
                        // follow OBJECT order, because the rows of the table itself are not
                        // reordered. Rows with the same OBJECT keep no stated order.
                        oDS.Tables[0].DefaultView.Sort = "OBJECT";

                        DataTable dt = oDS.Tables[0].DefaultView.ToTable();
                        foreach(DataRow item in dt.Rows)
                        {
                            // Builds aligned lists such as ",Name1,Name2" and ",FIELD1,FIELD2".
                            // Each starts with a comma, to match the split used by the caller.
                            sDocid = sDocid + "," + oTools.CompileSQL(item["LEVEL_NAME"].ToString());
                            sTskid = sTskid + "," + oTools.CompileSQL(item["LEVEL_FIELD_NAME"].ToString());
                        }
                        sDocTaskLevelName = sDocid;
                        sTskDocFieldName = sTskid;
                    }
                }
                // Returns 1 even when no levels match, leaving both outputs unchanged.
                return 1;
            }
            catch (Exception error)
            {
                try { oTools.ErrorLog(error.ToString(), error.Message, "TaskDocLevelsNames", this.Name, "Reports"); }
                catch { }
                return -1;
            }
            finally { 
            }
        }

        /// <summary>
        /// To invoke the Custom character Function
        /// </summary>
        /// <param name="oDsCharName">DataSet</param>
        /// <returns>1 or -1</returns>
        private int CustCharName(ref DataSet oDsCharName)
        {
            string[] sSql = new string[1];
            string sErrMsg = string.Empty;
            
            try
            {
                // Fills the caller's dataset with every custom characteristic and returns 1 even
                // when there are none. The caller checks the row count itself.
                sSql[0] = "*,SELECT CHAR_ID,CHAR_NAME,FIELD_NAME FROM CUSTOM_CHAR_MSTR";
                if (oTools.GetData((Shared.NucleusEnumerators.IWDataSource)oTools.Native, sSql, ref oDsCharName, ref sErrMsg) < 0) throw new Exception(sErrMsg);
                return 1;
            }
            catch (Exception error)
            {
                sErrMsg = error.Message;
                try { oTools.ErrorLog(error.ToString(), error.Message, "CustCharName", this.Name, "Reports"); }
                catch { }
                return -1;
            }
            finally { sSql = null; }
        }


        #endregion

        #region Button Click
        /// <summary>
        /// To move selected header items from left to right datagrid
        /// </summary>
        /// <param name="sender">Object</param>
        /// <param name="e">Event Argument</param>
        private void btnHdrIn_Click(object sender, EventArgs e)
        {
            DataRow moveToRow = null;
            try
            {
                // Copies each selected available field into the header selection. A FIELD_ID
                // already in the header is skipped, so pressing the button twice adds nothing
                // more. A field can still be in both the header and the detail lists, because each
                // list has its own table.
                foreach (TreeListNode moveFromRow in xtlReportFields.Selection)
                {
                    //Find the row in the Datset with the particular ID
                    moveToRow = oDsSelHeaderItems.Tables[0].Rows.Find(moveFromRow["FIELD_ID"].ToString());

                    if (moveToRow == null)
                    {
                        moveToRow = oDsSelHeaderItems.Tables[0].NewRow();
                        moveToRow["FIELD_ID"] = moveFromRow["FIELD_ID"];
                        moveToRow["FIELD_NAME"] = moveFromRow["FIELD_NAME"];
                        moveToRow["FIELD_DESC"] = moveFromRow["FIELD_DESC"];
                        // With no sheet selected, SHEET_NAME keeps the column default until a
                        // sheet is picked and stamps it.
                        if (cboSheetName.SelectedItem != null)
                            moveToRow["SHEET_NAME"] = cboSheetName.SelectedItem.ToString();
                        moveToRow["TARGET_LOCATION"] = string.Empty;
                        // DETAIL_SECTION 0 marks a header item; the detail handler uses 1.
                        moveToRow["DETAIL_SECTION"] = 0;

                        oDsSelHeaderItems.Tables[0].Rows.Add(moveToRow);
                        oDsSelHeaderItems.AcceptChanges();
                    }

                }
            }
            catch (Exception error)
            {
                MessageBox.Show(error.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                try { oTools.ErrorLog(error.ToString(), error.Message, "btnHeaderIn_Click", this.Name, "Masters"); }
                catch { }
            }
        }

        /// <summary>
        /// To move items from right to left side of the datagrid 
        /// </summary>
        /// <param name="sender">Object</param>
        /// <param name="e">Event Argument</param>
        private void btnHdrOut_Click(object sender, EventArgs e)
        {
            DataRow moveToRow = null;
            try
            {
                // Removes each selected header row found by FIELD_ID. Errors are only logged.
                foreach (TreeListNode moveFromRow in xtlSelHeaderItems.Selection)
                {
                    moveToRow = oDsSelHeaderItems.Tables[0].Rows.Find(moveFromRow["FIELD_ID"].ToString());

                    if (moveToRow != null)
                    {
                        //delete the row
                        oDsSelHeaderItems.Tables[0].Rows.Remove(moveToRow);
                        oDsSelHeaderItems.AcceptChanges();
                    }
                }
            }
            catch (Exception error)
            {
                try { oTools.ErrorLog(error.ToString(), error.Message, "", this.Name, "Masters"); }
                catch { }
            }
        }

        /// <summary>
        /// To move selected detail items from left to right datagrid
        /// </summary>
        /// <param name="sender">Object</param>
        /// <param name="e">Event Argument</param>
        private void btnDetailIn_Click(object sender, EventArgs e)
        {
            DataRow moveToRow = null;
            try
            {
                ////Find the row in the Datset with the particular ID
                foreach (TreeListNode moveFromRow in xtlReportFields.Selection)
                {

                    // The same field may already be in the header list; only a duplicate inside
                    // the detail list is skipped.
                    moveToRow = oDsSelDetailItems.Tables[0].Rows.Find(moveFromRow["FIELD_ID"].ToString());
                    //If row not found then add the row to Selected Tasks Dataset
                    if (moveToRow == null)
                    {
                        moveToRow = oDsSelDetailItems.Tables[0].NewRow();
                        moveToRow["FIELD_ID"] = moveFromRow["FIELD_ID"];
                        moveToRow["FIELD_NAME"] = moveFromRow["FIELD_NAME"];
                        moveToRow["FIELD_DESC"] = moveFromRow["FIELD_DESC"];
                        if (cboSheetName.SelectedItem != null)
                            moveToRow["SHEET_NAME"] = cboSheetName.SelectedItem.ToString();
                        moveToRow["TARGET_LOCATION"] = string.Empty;
                        // DETAIL_SECTION 1 marks a detail item.
                        moveToRow["DETAIL_SECTION"] = 1;

                        oDsSelDetailItems.Tables[0].Rows.Add(moveToRow);
                        oDsSelDetailItems.AcceptChanges();
                    }

                }
            }
            catch (Exception error)
            {
                MessageBox.Show(error.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                try { oTools.ErrorLog(error.ToString(), error.Message, "btnDetailIn_Click", this.Name, "Masters"); }
                catch { }
            }
        }

        /// <summary>
        /// To move detail items from right to left side of the datagrid
        /// </summary>
        /// <param name="sender">Object</param>
        /// <param name="e">Event Argument</param>
        private void btnDetailOut_Click(object sender, EventArgs e)
        {
            DataRow moveToRow = null;

            try
            {
                // Removes each selected detail row found by FIELD_ID. Errors are only logged.
                foreach (TreeListNode moveFromRow in xtlSelDetailItems.Selection)
                {
                    moveToRow = oDsSelDetailItems.Tables[0].Rows.Find(moveFromRow["FIELD_ID"]);

                    if (moveToRow != null)
                    {
                        //delete the row
                        oDsSelDetailItems.Tables[0].Rows.Remove(moveToRow);
                        oDsSelDetailItems.AcceptChanges();
                    }
                }
            }
            catch (Exception error)
            {
                try { oTools.ErrorLog(error.ToString(), error.Message, "", this.Name, "Masters"); }
                catch { }
            }
        }
        #endregion

        #region Save Events
        /// <summary>
        /// Save Report
        /// </summary>
        /// <param name="sender">Object</param>
        /// <param name="e">Event Argument</param>
        private void btnSaveReport_Click(object sender, EventArgs e)
        {
            int i = -1;
            int iFileID = -1;
            int iRowCount = 1;

            string sMessage = string.Empty;
            string[] sSQLUpdate = null;
            int iInsertReportId = -1;
            DataSet oDsId = null;
            int iAccessibility = 0;
            string sAccessibility = string.Empty;
            DataRow[] foundRow = null;
            DataSet odsSecurity = new DataSet();
            string sCel = "";
            string[] loSQL = new string[1];


            Utilities.DocumentTools oDoc = new Utilities.DocumentTools(ref oTools);
            // Validates the input, stores or replaces the template file, builds all SQL statements
            // into one array and runs them with a single ExecuteSQL call. On success it shows a
            // message and closes the form.
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                // Checks run in this order: report name, then at least one header or detail item,
                // then the template file. The first one that fails shows a message and stops the
                // save.
                if (txtReportName.Text == string.Empty)
                {
                    MessageBox.Show("\u00A0Enter report name", oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    txtReportName.Focus();
                    return;
                }

                if (xtlSelHeaderItems.Nodes.Count == 0 && xtlSelDetailItems.Nodes.Count == 0)
                {
                    MessageBox.Show("Select header or detail items", oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                if(txtReportTemplate.Text==string.Empty)
                {
                    MessageBox.Show("Select template file", oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    btnSelectTemplate.Focus();
                    return;
                }

              
                // The name is passed through CompileSQL and then checked. A FindIllegalCharacters
                // result below 1 throws the message that lists the forbidden characters.
                sCel = oTools.CompileSQL(txtReportName.Text.Trim());

                if (oTools.FindIllegalCharacters(sCel, ref sMessage) < 1)
                    throw new Exception("Report name cannot contain any of the following characters \n /,\\,:,*,?,<,>,|,");
                
               
                i = oTools.GetDate(ref sAccessibility, ref sMessage);

                #region First time save of the report
                if (iTemplateId == -1)
                {
                    // Slot 0 holds the header INSERT and the other slots hold one detail INSERT
                    // each. For example, 3 header and 2 detail items give 6 slots. loSQL has the
                    // same size for ExecuteSQL's output.
                    sSQLUpdate = new string[xtlSelHeaderItems.Nodes.Count + xtlSelDetailItems.Nodes.Count + 1];
                    loSQL = new string[xtlSelHeaderItems.Nodes.Count + xtlSelDetailItems.Nodes.Count + 1];
                    oDsId = new DataSet();

                    // Slot 0 first carries the max-id query for GetData; it is overwritten by the
                    // header INSERT below.
                    sSQLUpdate[0] = "*,SELECT ISNULL(max(REPORT_TEMPLATE_ID),0) AS TMPL_ID FROM QBR_RPT_TEMPLATE_HDR";
                    i = oTools.GetData(oTools.Native, sSQLUpdate, ref oDsId, ref sMessage);

                    if (i != -1)
                    {
                        if (oDsId != null && oDsId.Tables.Count > 0 &&
                                oDsId.Tables[0].Rows.Count > 0)
                        {
                            if (oDsId.Tables[0].Rows[0]["TMPL_ID"].ToString() != string.Empty)
                            {
                                // The new id is the current maximum plus 1, for example 10005
                                // becomes 10006. An empty table gives ISNULL's 0, so the first id
                                // is 1.
                                iInsertReportId = Convert.ToInt32(oDsId.Tables[0].Rows[0]["TMPL_ID"].ToString());
                                iInsertReportId = iInsertReportId + 1;
                            }
                            else
                            {
                                iInsertReportId = 10001;
                            }
                        }
                        //Add the filename to document table
                        i = oDoc.Add_File(ref iFileID, sFilePath, ref sMessage, Shared.NucleusEnumerators.Document.DocumentType.Reports);
                        if (iFileID == -1)
                        {
                            MessageBox.Show("Template file cannot be added.\n" + sMessage, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                            return;
                        }

                        // The columns are in table order: id, name, description, type,
                        // accessibility index, procedure id, file id and status. DBNull.Value
                        // joins in as an empty string, so the description becomes N''.
                        sSQLUpdate[0] = "insert into QBR_RPT_TEMPLATE_HDR values(" + iInsertReportId + ", N'" + oTools.CompileSQL(txtReportName.Text) + "', N'" +
                                        System.DBNull.Value  + "'," + cboTypeofReport.SelectedValue.ToString().Trim() + "," + cboAccessibility.SelectedIndex + "," + cboDatabaseSP.SelectedValue.ToString().Trim() + "," + iFileID + "," + (int)Shared.NucleusEnumerators.IscsStatus.Stand_By +")";
                        // Marks slot 0 as used, so the first item INSERT goes into slot 1.
                        iRowCount = 1;
                    }
                    
                    
                }
                #endregion

                #region Edit of the INTERACTIVE report
                else
                {
                    // The edit path needs two fixed slots, one for the header UPDATE and one for
                    // the DELETE of the old details.
                    sSQLUpdate = new string[xtlSelHeaderItems.Nodes.Count + xtlSelDetailItems.Nodes.Count + 2];
                    loSQL = new string[xtlSelHeaderItems.Nodes.Count + xtlSelDetailItems.Nodes.Count + 2];
                    //Check if user has changed the template file then we have to call "Replace_FIle"
                    if (txtReportTemplate.Tag.ToString() != string.Empty)
                    {
                        // In edit mode the Tag holds the document id of the stored template.
                        iFileID = Convert.ToInt32(txtReportTemplate.Tag);
                    }
                    if (sFilePath != string.Empty)
                    {
                        // Swaps the stored file for the new one only when a new path was chosen;
                        // otherwise the existing file id is kept.
                        i = oDoc.Replace_File(iFileID, sFilePath, ref sMessage);
                        if (iFileID == -1)
                        {
                            MessageBox.Show("Template file cannot be added.\n" + sMessage, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                            return;
                        }
                    }
                    iInsertReportId = iTemplateId;
                    sSQLUpdate[0] = "UPDATE QBR_RPT_TEMPLATE_HDR SET REPORT_TEMPLATE_NAME= N'" + oTools.CompileSQL(txtReportName.Text) + "',REPORT_TEMPLATE_DESC= N'" + System.DBNull.Value  +
                                    "', REPORT_TYPE_ID=" + cboTypeofReport.SelectedValue.ToString().Trim() + ",REPORT_ACCESSIBILITY=" + cboAccessibility.SelectedIndex +
                                    ",TEMPLATE_FILE_ID= " + iFileID + ",SP_ID=" + cboDatabaseSP.SelectedValue.ToString().Trim() +
                                    " WHERE REPORT_TEMPLATE_ID=" + iInsertReportId;

                    //DELETE PREVIOUS SELECTED ITEMS AVAILABLE REPORT
                    sSQLUpdate[1] = "DELETE FROM QBR_RPT_TEMPLATE_DTLS WHERE REPORT_TEMPLATE_ID=" + iInsertReportId;

                    iRowCount = 2;
                }
                #endregion

                #region Insert header details

                // The counter is raised before each write, so slots fill in order from iRowCount.
                // For example, a new template with 2 header and 1 detail item uses slots 1 and 2,
                // then slot 3, which is the last index of a 4-slot array. The array is sized from
                // tree-list node counts, so these must equal the table row counts.
                if (oDsSelHeaderItems.Tables[0].Rows.Count > 0)
                {
                    foreach (DataRow oDr in oDsSelHeaderItems.Tables[0].Rows)
                    {
                        iRowCount = iRowCount + 1;
                        sSQLUpdate[iRowCount - 1] = "INSERT INTO QBR_RPT_TEMPLATE_DTLS VALUES(" + iInsertReportId + ", N'" + oTools.CompileSQL(oDr["FIELD_NAME"].ToString()) + "', N'" +
                                                oTools.CompileSQL(oDr["FIELD_DESC"].ToString()) + "', N'" + oTools.CompileSQL(oDr["SHEET_NAME"].ToString()) + "', N'" +
                                                oTools.CompileSQL(oDr["TARGET_LOCATION"].ToString()) + "'," + 0  + ")";
                    }
                    
                }
                #endregion
                #region Insert detail items

                if (oDsSelDetailItems.Tables[0].Rows.Count > 0)
                {
                    // iPointID becomes the template id only when detail rows exist.
                    iPointID = iInsertReportId;
                    foreach (DataRow oDr in oDsSelDetailItems.Tables[0].Rows)
                    {
                        iRowCount = iRowCount + 1;
                        sSQLUpdate[iRowCount - 1] = "INSERT INTO QBR_RPT_TEMPLATE_DTLS VALUES(" + iInsertReportId + ", N'" + oTools.CompileSQL(oDr["FIELD_NAME"].ToString()) + "', N'" +
                                                oTools.CompileSQL(oDr["FIELD_DESC"].ToString()) + "', N'" + oTools.CompileSQL(oDr["SHEET_NAME"].ToString()) + "', N'" +
                                                oTools.CompileSQL(oDr["TARGET_LOCATION"].ToString()) + "'," + 1 + ")";
                    }


                }
                #endregion

                // Runs every statement in one call; a result of 1 means success, and the form then
                // closes.
                i = oTools.ExecuteSQL((Shared.NucleusEnumerators.IWDataSource)oTools.Native, sSQLUpdate, ref loSQL, ref sMessage);
                if (i == 1)
                {
                    if (iTemplateId == -1)
                    {
                        MessageBox.Show("Template created successfully.", oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else
                    {
                        MessageBox.Show("Template updated successfully.", oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    this.Close(); 
                }
                else
                    MessageBox.Show(sMessage, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception error)
            {
                MessageBox.Show(error.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                try { oTools.ErrorLog(error.ToString(), error.Message, "btnOk_Click", this.Name, "Masters"); }
                catch { }
            }
            finally
            {
                
                // Runs on every exit, including the early returns above, so the wait cursor is
                // always cleared.
                oDoc = null;
                oDsId = null;
                sSQLUpdate = null;
                loSQL = null;
                Cursor.Current = Cursors.Default;
            }
        }

        #endregion

        /// <summary>
        /// When "Public" is chosen, asks CSecurity whether the login may create query-based
        /// reports, and enables or disables Save, Cancel and Apply together. Any other choice
        /// enables all three.
        /// </summary>
        private void cboAccessibility_SelectedIndexChanged(object sender, EventArgs e)
        {
            WSecurity.CSecurity oSecurity = new WSecurity.CSecurity(ref oTools);
            bool blnSecurity = false;
            string strSecurityReason = string.Empty;
            try
            {
               
                    if (!IsEdit)
                    {
                        // Compared with the literal text "Public", so this branch depends on the
                        // item text loaded from resources.
                        if (cboAccessibility.Text.ToString().Equals("Public"))
                        {
                            blnSecurity = oSecurity.SM_CheckSecurity(Shared.NucleusEnumerators.Nucleus_Objects.Query_Based_Report, -1,
                            oTools.LoginName, WSecurity.CSecurity.SecurityAccess.SECURITY_CREATE, ref strSecurityReason);
                            if (!blnSecurity)
                            {
                                btnSaveReport.Enabled = false;
                                btnCancel.Enabled = false;
                                btnApply.Enabled = false;
                            }
                            else
                            {
                                btnSaveReport.Enabled = true;
                                btnCancel.Enabled = true;
                                btnApply.Enabled = true;
                            }


                        }
                        else
                        {
                            btnSaveReport.Enabled = true;
                            btnCancel.Enabled = true;
                            btnApply.Enabled = true;
                        }
                    }
                
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                try { oTools.ErrorLog(err.ToString(), err.Message, "cboAccessibility_SelectedIndexChanged", this.Name, "Reports"); }
                catch { }
            }
            finally
            {
                oSecurity = null;
            }

        }

        private void cboDatabaseSP_SelectedValueChanged(object sender, EventArgs e)
        {
            try
            {
                // Unbinds the available-field grid before ConstructDefaultDisplayDataSet rebinds
                // it to the rebuilt table.
                xtlReportFields.DataSource = null;
                // ConstructDefaultDisplayDataSet catches its own errors, so failures there reach
                // sErr and the log, not this handler's message box.
                ConstructDefaultDisplayDataSet();
            }
            catch (Exception error)
            {
                MessageBox.Show(error.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                try { oTools.ErrorLog(error.ToString(), error.Message, "btnDetailIn_Click", this.Name, "Masters"); }
                catch { }
            }
        }

        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            // Closes without saving; the chosen items and file are discarded.
            this.Close();
        }

        #endregion

        
    }
}
