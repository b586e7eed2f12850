/*
 * Lets the user set filters for an operation log, run the report, reset the filters and export the
 * results to an Excel workbook. Load builds an in-memory criteria table in oDsLocal, with one row
 * per filter and a numeric OBJECT_FILTER code, and binds a filtered view of it to GrdCriteria.
 * Each time the grid needs an editor for the display column, CustomRowCellEdit chooses one from
 * the row's FIELD value. Clear resets the same rows in place and also resets the SELECTED flags in
 * oDsOperation when that list has been loaded by Load and its CollectOperationDetails call.
 * Export copies whatever view grdLog is bound to into a new workbook.
 */
#region Namespaces
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using Shared;
using Search;
using Document;
using WSecurity;
using FileManagement;
using ProjectManager;
using DevExpress.XtraEditors;
using Reports.ReportsServiceReference;

using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraEditors.Repository;
using Microsoft.Reporting.WinForms;
using SpreadsheetGear;
using Utilities;
using Microsoft.Win32;

#endregion

namespace Reports.CustomReports
{
    public partial class frmOperationLogReport : System.Windows.Forms.Form
    {
        #region
        //Class Level Variable
        private Shared.Tools oTools;
        /// <summary>
        /// Helper object held for document operations; it is not touched in this class's shown
        /// methods.
        /// </summary>
        private Document.DocumentTools oDocumentTools;
        private CommomSearch oCommonSearch;
        /// <summary>
        /// Criteria table built in Load. Clear and the cell-editor handler both read it, so Load
        /// must run before either of them.
        /// </summary>
        private DataSet oDsLocal;
        /// <summary>
        /// Operation list whose rows carry a SELECTED column; Clear sets every row's SELECTED to 0.
        /// </summary>
        private DataSet oDsOperation;
        private DataSet oDsObjects;

        /// <summary>
        /// Label that Clear writes back into the OBJECT_NO row's NAME. The editor handler makes
        /// that row typeable only while NAME equals this exact text.
        /// </summary>
        private string sObject = "Document Number(s)";
        private string sOrderNo = string.Empty;
        private string sDorderNo = string.Empty;
        private string sProjectID = string.Empty;
        private string sDObjNo = string.Empty;
        private string sObjNo = string.Empty;
        private string sWbsIds = string.Empty;
        private string sTaskID = string.Empty;
        private string sColumnName = "DOC_NO";

        private int iSelectedOrderId = -1;
        private int iTypeofSelection = 0;
        private int iFinalSelection = 0;

        private int iObject = 0;
        private int iDObject = 0;
        private bool bObjChange = true;
        private bool bOk = true;

        private DataSet oDsQuery = new DataSet();
        private DataSet oDsUsers = null;
        private DataSet oDsGroup = null;
        /// <summary>
        /// Reused holder for DataTable.Select results; Clear fills it with the OBJECT_NO row.
        /// </summary>
        DataRow[] oDrSelect = null;
        /// <summary>
        /// -1 makes the document-number editor disable typing on read-only rows; any other value
        /// keeps a standard text editor.
        /// </summary>
        int iObjectType = -1;
        #endregion

        public frmOperationLogReport(ref Shared.Tools roTools)
        {
            // The shared Tools reference is stored before InitializeComponent, because the error
            // handlers and Load depend on it.
            oTools = roTools;
            InitializeComponent();
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            try
            {
                // Closing raises FormClosing, which runs frmOperationLogReport_FormClosing before
                // the form goes away.
                this.Close();
            }
            catch (Exception Ex)
            {
                try
                {
                    oTools.ErrorLog(Ex.ToString(), Ex.Message, "btnClose_Click", this.Name, "Reports");
                }
                catch { }
            }
        }

        private void frmOperationLogReport_Load(object sender, EventArgs e)
        {
            try
            {
                string sQuery = string.Empty;
                string sError = string.Empty;
                // Pins the form to the top-left corner of its container each time it loads.
                this.Left = 0;
                this.Top = 0;


                // "Part" is offered in the object combo only when IntegratePart is non-zero, and
                // it is removed from rpiObject when IntegratePart is zero, so the two lists stay
                // in step.
                if (oTools.IntegratePart != 0)
                {
                    RICEObjects.Items.Add("Part");
                }

                if (oTools.IntegratePart == 0)
                    rpiObject.Items.Remove("Part");

                // Columns: NAME is the caption, FIELD is the key used by the editor switch and by
                // Clear, VALUE and DISPLAY hold the choice, and OBJECT_FILTER is a code that the
                // row filter below uses to hide rows.
                oDsLocal = new DataSet();
                oDsLocal.Tables.Add();
                oDsLocal.Tables[0].Columns.Add("NAME");
                oDsLocal.Tables[0].Columns.Add("FIELD");
                oDsLocal.Tables[0].Columns.Add("VALUE");
                oDsLocal.Tables[0].Columns.Add("DISPLAY");
                oDsLocal.Tables[0].Columns.Add("OBJECT_FILTER");
                // AcceptChanges after each add leaves every row Unchanged, so later edits are the
                // only pending changes until Clear accepts them again.
                oDsLocal.AcceptChanges();

                DataRow newRow = oDsLocal.Tables[0].NewRow();
                newRow["NAME"] = "Object";
                newRow["FIELD"] = "OBJECTS";
                newRow["VALUE"] = "Document";
                newRow["DISPLAY"] = "Document";
                newRow["OBJECT_FILTER"] = 1;

                oDsLocal.Tables[0].Rows.Add(newRow);
                oDsLocal.AcceptChanges();

                newRow = oDsLocal.Tables[0].NewRow();
                newRow["NAME"] = "Report Name";
                newRow["FIELD"] = "REPORT_NAME";
                newRow["OBJECT_FILTER"] = -4;
                oDsLocal.Tables[0].Rows.Add(newRow);
                oDsLocal.AcceptChanges();

                newRow = oDsLocal.Tables[0].NewRow();
                newRow["NAME"] = "Operation";
                newRow["FIELD"] = "OPERATION";
                newRow["OBJECT_FILTER"] = 1;

                oDsLocal.Tables[0].Rows.Add(newRow);
                oDsLocal.AcceptChanges();

                newRow = oDsLocal.Tables[0].NewRow();
                newRow["NAME"] = "Project Number";
                newRow["FIELD"] = "PROJECT_NO";
                newRow["OBJECT_FILTER"] = -1;
                oDsLocal.Tables[0].Rows.Add(newRow);

                oDsLocal.AcceptChanges();

                newRow = oDsLocal.Tables[0].NewRow();
                newRow["NAME"] = "Object type";
                newRow["FIELD"] = "OBJECT_TYPE";
                newRow["OBJECT_FILTER"] = -3;
                oDsLocal.Tables[0].Rows.Add(newRow);

                oDsLocal.AcceptChanges();

                newRow = oDsLocal.Tables[0].NewRow();
                newRow["NAME"] = "Genealogy";
                newRow["FIELD"] = "GENO_KEY";
                newRow["OBJECT_FILTER"] = 0;
                oDsLocal.Tables[0].Rows.Add(newRow);

                oDsLocal.AcceptChanges();

                newRow = oDsLocal.Tables[0].NewRow();
                newRow["NAME"] = "Document Number(s)";
                newRow["FIELD"] = "OBJECT_NO";
                newRow["OBJECT_FILTER"] = -2;
                oDsLocal.Tables[0].Rows.Add(newRow);

                oDsLocal.AcceptChanges();

                newRow = oDsLocal.Tables[0].NewRow();
                newRow["NAME"] = "Login Name";
                newRow["FIELD"] = "LOGIN_NAME";
                newRow["OBJECT_FILTER"] = 1;
                oDsLocal.Tables[0].Rows.Add(newRow);

                oDsLocal.AcceptChanges();

                newRow = oDsLocal.Tables[0].NewRow();
                newRow["NAME"] = "User Name";
                newRow["FIELD"] = "USER_NAME";
                newRow["OBJECT_FILTER"] = 1;
                oDsLocal.Tables[0].Rows.Add(newRow);

                oDsLocal.AcceptChanges();

                newRow = oDsLocal.Tables[0].NewRow();
                newRow["NAME"] = "Origin Name";
                newRow["FIELD"] = "ORIGIN_NAME";
                newRow["OBJECT_FILTER"] = 1;
                oDsLocal.Tables[0].Rows.Add(newRow);

                oDsLocal.AcceptChanges();

                newRow = oDsLocal.Tables[0].NewRow();
                newRow["NAME"] = "User Group";
                newRow["FIELD"] = "USER_GROUP";
                newRow["OBJECT_FILTER"] = 1;
                oDsLocal.Tables[0].Rows.Add(newRow);

                oDsLocal.AcceptChanges();

                newRow = oDsLocal.Tables[0].NewRow();
                newRow["NAME"] = "From Date";
                newRow["FIELD"] = "DT_FROM";
                newRow["OBJECT_FILTER"] = 1;
                oDsLocal.Tables[0].Rows.Add(newRow);

                oDsLocal.AcceptChanges();

                newRow = oDsLocal.Tables[0].NewRow();
                newRow["NAME"] = "To Date";
                newRow["FIELD"] = "DT_TO";
                newRow["OBJECT_FILTER"] = 1;
                oDsLocal.Tables[0].Rows.Add(newRow);

                oDsLocal.AcceptChanges();

                // Hides Object type (-3), Genealogy (0) and Report Name (-4), so the grid shows 10
                // of the 13 rows. The hidden rows stay in the table, so Clear still resets them.
                oDsLocal.Tables[0].DefaultView.RowFilter = "OBJECT_FILTER <> -3 and OBJECT_FILTER <> 0  and OBJECT_FILTER <> -4";

                GrdCriteria.DataSource = oDsLocal.Tables[0].DefaultView;
                // The handler is attached before MainView is assigned, so the first paint already
                // uses the custom editors. DataSource is set a second time after the view is
                // assigned.
                gridView.CustomRowCellEdit += new DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventHandler(frmOperationLogReport_CustomRowCellEdit);
                GrdCriteria.MainView = gridView;
                GrdCriteria.DataSource = oDsLocal.Tables[0].DefaultView;

                // The toolbar's minimise, restore and close buttons show only if the form is
                // maximised at load; this is not checked again on later resizes.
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

                // Any return value other than 1 is treated as failure, and sError is rethrown so
                // the catch below logs it and shows it to the user.
                if (CollectOperationDetails(ref sError) != 1)
                    throw new Exception(sError);
            }
            catch (Exception Ex)
            {
                try
                {
                    oTools.ErrorLog(Ex.ToString(), Ex.Message, "", this.Name, "Freamework");
                }
                catch { }
                System.Windows.Forms.MessageBox.Show(Ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        void frmOperationLogReport_CustomRowCellEdit(object sender, DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventArgs e)
        {
            try
            {
                // Only the display column gets per-row editors; every other column keeps its
                // default editor.
                if (e.Column != gcDisplay)
                    return;

                // The row handle is mapped back to the DataRow in oDsLocal, so the switch below
                // keys on that row's FIELD value.
                DataRow dr = ((DevExpress.XtraGrid.Views.Grid.GridView)this.GrdCriteria.MainView).GetDataRow(e.RowHandle);

                switch (dr["FIELD"].ToString().Trim())
                {
                    case "PROJECT_NO":

                        e.RepositoryItem = RIBEProjectNo;
                        // One repository item is shared by every cell that uses it, so the first
                        // button's Tag is overwritten with the current row handle each time a cell
                        // asks for this editor.
                        RIBEProjectNo.Buttons[0].Tag = e.RowHandle;
                        // Read-only keeps the user from typing in the text box; the editor's
                        // button is the only way offered to change the value.
                        RIBEProjectNo.ReadOnly = true;
                        break;

                    case "OBJECT_NO":

                        e.RepositoryItem = RIBEDocNo;
                        RIBEDocNo.Buttons[0].Tag = e.RowHandle;

                        // Typing is allowed only while the row's caption is still the default
                        // label. Once NAME has changed, the editor is read-only, and when
                        // iObjectType is -1 its text box is disabled too.
                        if (dr["Name"].ToString().Trim().Equals("Document Number(s)"))
                        {
                            RIBEDocNo.ReadOnly = false;
                            RIBEDocNo.TextEditStyle = TextEditStyles.Standard;
                        }
                        else
                        {
                            RIBEDocNo.ReadOnly = true;
                            if (iObjectType != -1)
                                RIBEDocNo.TextEditStyle = TextEditStyles.Standard;
                            else
                                RIBEDocNo.TextEditStyle = TextEditStyles.DisableTextEditor;
                        }
                        break;

                    case "LOGIN_NAME":

                        e.RepositoryItem = RIBEUser;
                        RIBEUser.Buttons[0].Tag = e.RowHandle;
                        RIBEUser.ReadOnly = true;
                        break;

                    case "USER_NAME":

                        e.RepositoryItem = RIBEUserName;

                        RIBEUserName.Buttons[0].Tag = e.RowHandle;
                        RIBEUserName.ReadOnly = true;


                        break;

                    case "ORIGIN_NAME":

                        e.RepositoryItem = RIBEOriginName;

                        RIBEOriginName.Buttons[0].Tag = e.RowHandle;
                        RIBEOriginName.ReadOnly = true;


                        break;

                    case "USER_GROUP":

                        e.RepositoryItem = RIBEGroup;
                        RIBEGroup.Buttons[0].Tag = e.RowHandle;
                        RIBEGroup.ReadOnly = true;
                        break;

                    case "DT_FROM":

                        e.RepositoryItem = RIDEFrom;
                        break;

                    case "DT_TO":

                        e.RepositoryItem = RIDETo;
                        break;
                    // Operation values are chosen only through the button, never typed.
                    case "OPERATION":
                        e.RepositoryItem = RIBEOperation;
                        RIBEOperation.Buttons[0].Tag = e.RowHandle;
                        RIBEOperation.ReadOnly = true;
                        break;

                    // The Object row uses the combo that Load may have extended with "Part".
                    case "OBJECTS":
                        e.RepositoryItem = RICEObjects;
                        break;

                    // The Object type row is hidden by the row filter set in Load, so this branch
                    // runs only if that filter changes.
                    case "OBJECT_TYPE":
                        e.RepositoryItem = rpiObject;
                        break;

                    // Genealogy shares RIBEDocNo with the OBJECT_NO row, so the ReadOnly and
                    // TextEditStyle values set here also apply there. Its row is hidden by the row
                    // filter as well.
                    case "GENO_KEY":

                        e.RepositoryItem = RIBEDocNo;
                        RIBEDocNo.Buttons[0].Tag = e.RowHandle;


                        if (iObjectType != -1)
                            RIBEDocNo.TextEditStyle = TextEditStyles.Standard;
                        else
                            RIBEDocNo.TextEditStyle = TextEditStyles.DisableTextEditor;

                        break;


                }
            }
            catch (Exception Ex)
            {
                try
                {
                    oTools.ErrorLog(Ex.ToString(), Ex.Message, "", this.Name, "Freamework");
                }
                catch { }
            }
        }

        private void tsbtnGenerate_Click(object sender, EventArgs e)
        {
            // The button passes all of the work to GenerateReport.
            GenerateReport();
        }

        private void btnExport_Click(object sender, EventArgs e)
        {
            try
            {
                SaveFileDialog aOpenDialog = new SaveFileDialog();
                aOpenDialog.RestoreDirectory = true;
                aOpenDialog.OverwritePrompt = true;
                aOpenDialog.CheckFileExists = false;
                aOpenDialog.CheckPathExists = false;
                // The default file name carries a timestamp to the second, e.g. "Operation Log
                // Search Results - 05-Mar-2024 143015.xlsx", so repeated exports get different
                // names.
                aOpenDialog.FileName = "Operation Log Search Results - " + DateTime.Now.ToString("dd-MMM-yyyy HHmmss") + ".xlsx";
                aOpenDialog.Filter = "Excel Files(*.xls*)|*.xls*";
                if (aOpenDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    // The cast expects grdLog to be bound to a DataView. ToTable copies the rows
                    // that view currently exposes, in view order.
                    DataTable dtDataTable1 = ((DataView)this.grdLog.DataSource).ToTable();
                    DataTable dtExportData = dtDataTable1;

                    // A blank workbook is first saved to the chosen path in Open XML format, then
                    // reopened from disk in a new workbook set. The Save call later writes back to
                    // that same path.
                    IWorkbook imagesWorkbook = Factory.GetWorkbook();
                    imagesWorkbook.SaveAs(aOpenDialog.FileName, FileFormat.OpenXMLWorkbook);
                    imagesWorkbook.Close();

                    IWorkbookSet workbookSet = Factory.GetWorkbookSet();
                    imagesWorkbook = workbookSet.Workbooks.Open(aOpenDialog.FileName);

                    // The sheet is looked up by the name "Sheet1", the default first sheet of a
                    // new workbook.
                    IWorksheet imagesSheet = imagesWorkbook.Worksheets["Sheet1"];
                    imagesSheet.Name = "Operation Log Report";

                    //Place the datatable content in spreadsheet1 at A1.
                    IRange imagesCells = imagesSheet.Cells["A1"];
                    // With SetDataFlags.None, the column names are written to row 1 and the data
                    // starts on row 2.
                    imagesCells.CopyFromDataTable(dtExportData, SpreadsheetGear.Data.SetDataFlags.None);

                    // Styles the header row, one cell per exported column, in bold white text on
                    // gray.
                    for (int c = 0; c < dtDataTable1.Columns.Count; c++)
                    {
                        SpreadsheetGear.IRange rng1 = imagesSheet.Cells[0, c];

                        rng1.Font.Bold = true;
                        rng1.Font.Color = SpreadsheetGear.Colors.White;
                        rng1.Interior.Color = SpreadsheetGear.Colors.Gray;
                    }
                    imagesWorkbook.Save();
                    imagesWorkbook.Close();

                    // After saving, a confirmation dialog is shown with the saved file's path.
                    frmCopyComplete frmObj = new frmCopyComplete(ref oTools, 0, aOpenDialog.FileName.ToString());
                    frmObj.ShowDialog();
                    frmObj.Dispose();
                }
                aOpenDialog.Dispose();
            }
            catch (Exception Ex)
            {
                try
                {
                    oTools.ErrorLog(Ex.ToString(), Ex.Message, "btnExport_Click", this.Name, "Reports");
                }
                catch { }
                System.Windows.Forms.MessageBox.Show(Ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        private void tsbtnClear_Click(object sender, EventArgs e)
        {
            try
            {
                string sQuery = string.Empty;
                string sError = string.Empty;

                // Every criteria row is emptied, including the rows hidden by the row filter,
                // except Object, which goes back to "Document", the value Load gave it.
                foreach (DataRow dr in oDsLocal.Tables[0].Rows)
                {
                    if (dr["FIELD"].ToString().Trim().Equals("OBJECTS"))
                    {
                        dr["VALUE"] = "Document";
                        dr["DISPLAY"] = "Document";
                    }
                    else
                    {
                        dr["VALUE"] = "";
                        dr["DISPLAY"] = "";
                    }
                }

                // CollectObjectDetail runs after the Object row is back to "Document".
                CollectObjectDetail();

                // The SELECTED flags are reset only when the operation list has been loaded.
                if (oDsOperation != null)
                    foreach (DataRow drow in oDsOperation.Tables[0].Rows)
                        drow["SELECTED"] = 0;

                // Restores the document-number row's caption to sObject, which makes it typeable
                // again in the editor handler.
                oDrSelect = oDsLocal.Tables[0].Select("FIELD= 'OBJECT_NO'");
               
                if (oDrSelect.Length != 0)
                {
                    oDrSelect[0]["NAME"] = sObject;
                    oDrSelect[0]["VALUE"] = "";
                    oDrSelect[0]["DISPLAY"] = "";
                }

                // Clears the stored project and WBS ids and drops the cached user and group sets.
                sProjectID = string.Empty;
                sWbsIds = string.Empty;
                oDsUsers = null;
                oDsGroup = null;

                // Accepting the changes leaves the reset rows in the same Unchanged state they had
                // after Load.
                oDsLocal.AcceptChanges();

                // The criteria grid is rebound to the view. The results grid is unbound and its
                // columns removed, so the next report rebuilds them.
                GrdCriteria.DataSource = oDsLocal.Tables[0].DefaultView;
                grdLog.DataSource = null;
                this.gvDTDCM.Columns.Clear();
            }
            catch (Exception Ex)
            {
                try
                {
                    oTools.ErrorLog(Ex.ToString(), Ex.Message, "tsbtnClear_Click", this.Name, "Reports");
                }
                catch { }
                System.Windows.Forms.MessageBox.Show(Ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        private void frmOperationLogReport_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                // Passes the form's caption and the form itself to Shared.UIOperations.Close as it
                // closes. Any error from that call is logged, and the close goes on.
                Shared.UIOperations.Close(this.Text, this);
            }
            catch (Exception Ex)
            {
                try
                {
                    oTools.ErrorLog(Ex.ToString(), Ex.Message, "frmOperationLogReport_FormClosing", this.Name, "Reports");
                }
                catch { }
            }
        }


    


    }
}
