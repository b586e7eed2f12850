/*
 * Runs a replication status report in a Windows Forms window with two DevExpress grids. The upper
 * grid holds three editable criteria rows (From Date, To Date, Status). The lower grid shows the
 * query result. Load builds the criteria table and the list of status choices. The cell-editor
 * handler gives date rows a date editor and the status row a button that opens a picker.
 * GenerateReport turns the chosen criteria into one WHERE clause, appends it to each of five
 * UNIONed SELECT branches, runs the query through oTools.GetData, clears some timestamps in the
 * returned rows, and binds the table to the result grid for viewing, customising or export.
 */
using System;
using System.Data;
using System.IO;
using System.Windows.Forms;
using Shared;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using System.Globalization;
using Microsoft.Reporting.WinForms;


namespace Reports.CustomReports
{
    /// <summary>
    /// Form that owns both grids, the criteria table (oDsLocal) and the status choice list
    /// (oDsRepliStatus). The parameterised constructor must be used for any path that logs, shows
    /// messages or queries, because those paths go through oTools.
    /// </summary>
    public class frmReplicationStatusReport : System.Windows.Forms.Form
    {
        /// <summary>
        /// Criteria table bound to gcSearch, with columns NAME, FIELD, VALUE and DISPLAY. It has
        /// one row per filter, keyed by FIELD: DT_FROM, DT_TO or STATUS. Date editors write to
        /// DISPLAY only. The status picker writes the same text to both VALUE and DISPLAY.
        /// </summary>
        private DataSet oDsLocal;
        /// <summary>
        /// Shared helper used for the query (GetData), error logging, help and the message box
        /// caption.
        /// </summary>
        private Tools oTools;
        private ToolStrip toolStrip1;
        private ToolStripButton tsbtnGenerate;
        private ToolStripButton btnExport;
        private ToolStripButton tsbtnShowCust;
        private ToolStripButton tsbtnClear;
        private ToolStripButton btnClose;
        private ToolStripButton tsbClose;
        private ToolStripButton tsbRestore;
        private ToolStripButton tsbMinimise;
        private GroupBox groupBox1;
        private DevExpress.XtraGrid.GridControl gcSearch;
        private DevExpress.XtraGrid.Views.Grid.GridView gvSearchCriteria;
        private DevExpress.XtraGrid.Columns.GridColumn gcField;
        private DevExpress.XtraGrid.Columns.GridColumn gcIvalue;
        private DevExpress.XtraGrid.Columns.GridColumn gcDisplay;
        private DevExpress.XtraGrid.Columns.GridColumn gcNAme;
        /// <summary>
        /// Date editor put on the DISPLAY cell of the DT_FROM and DT_TO rows by
        /// frmReplicationReport_CustomRowCellEdit.
        /// </summary>
        private DevExpress.XtraEditors.Repository.RepositoryItemDateEdit repDate;
        /// <summary>
        /// Button editor put on the DISPLAY cell of the STATUS row. Its first button's Tag carries
        /// the row handle that repBtn_ButtonClick reads.
        /// </summary>
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit repBtn;
        private DevExpress.XtraGrid.GridControl gcResult;
        private DevExpress.XtraGrid.Views.Grid.GridView gvResult;
        /// <summary>
        /// Status choices given to the picker dialog. OPERATION holds the FR.STATUS code that the
        /// SQL maps to text (0 Failed, 1 Raised, 2 Processed), and SELECTED is 1 for a ticked
        /// choice.
        /// </summary>
        private System.Data.DataSet oDsRepliStatus = null;
        private SplitContainer splitContainer1;
        private ToolStripButton tsbHelp;

        public frmReplicationStatusReport()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Keeps the caller's Tools instance before the designer code runs, so every later handler
        /// can reach it.
        /// </summary>
        public frmReplicationStatusReport(ref Tools roTools)
        {
            oTools = roTools;
            InitializeComponent();
        }

        /// <summary>
        /// Puts the form at the top-left corner, builds and binds the three criteria rows, hooks
        /// the per-cell editor choice, and sets the window buttons. It then builds the initial
        /// status choice list, with nothing selected.
        /// </summary>
        private void frmReplicationStatusReport_Load(object sender, System.EventArgs e)
        {
            string sSQL = string.Empty;
            string sErrorMsg = string.Empty;

            this.Left = 0;
            this.Top = 0;

            // The criteria table is built in code rather than loaded, so its column names are the
            // FIELD, VALUE, DISPLAY and NAME names that the designer columns are bound to.
            oDsLocal = new DataSet();
            oDsLocal.Tables.Add();
            oDsLocal.Tables[0].Columns.Add("NAME");
            oDsLocal.Tables[0].Columns.Add("FIELD");
            oDsLocal.Tables[0].Columns.Add("VALUE");
            oDsLocal.Tables[0].Columns.Add("DISPLAY");
            oDsLocal.AcceptChanges();

            DataRow OdaRow = oDsLocal.Tables[0].NewRow();
            OdaRow["NAME"] = "From Date";
            OdaRow["FIELD"] = "DT_FROM";
            oDsLocal.Tables[0].Rows.Add(OdaRow);
            oDsLocal.AcceptChanges();

            OdaRow = oDsLocal.Tables[0].NewRow();
            OdaRow["NAME"] = "To Date";
            OdaRow["FIELD"] = "DT_TO";
            oDsLocal.Tables[0].Rows.Add(OdaRow);

            OdaRow = oDsLocal.Tables[0].NewRow();
            OdaRow["NAME"] = "Status";
            OdaRow["FIELD"] = "STATUS";
            oDsLocal.Tables[0].Rows.Add(OdaRow);

            oDsLocal.AcceptChanges();

            // The editor hook is attached here, not in the designer code, and must be in place
            // before the grid first draws its cells. Without it the DISPLAY cells use the default
            // text editor.
            gvSearchCriteria.CustomRowCellEdit += new CustomRowCellEditEventHandler(frmReplicationReport_CustomRowCellEdit);
            gcSearch.MainView = gvSearchCriteria;
            gcSearch.DataSource = oDsLocal.Tables[0].DefaultView;

            // Same rule as the Resize handler: the minimise, restore and close toolbar buttons
            // appear only while the form is maximised.
            if (this.WindowState == System.Windows.Forms.FormWindowState.Maximized)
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
            ReplicationStatus();
        }

        /// <summary>
        /// Chooses the editor for each criteria cell. Only the DISPLAY column is affected, and the
        /// choice follows the row's FIELD value. Rows with any other FIELD keep the default editor.
        /// Exceptions are logged and swallowed, so a failure leaves the default editor in place.
        /// </summary>
        private void frmReplicationReport_CustomRowCellEdit(object sender, CustomRowCellEditEventArgs e)
        {
            try
            {
                if (e.Column != gcDisplay)
                    return;
                DataRow rowView = ((GridView)gcSearch.MainView).GetDataRow(e.RowHandle);

                switch (rowView["FIELD"].ToString().Trim())
                {
                    case "DT_FROM":
                        e.RepositoryItem = repDate;
                        repDate.ReadOnly = false;
                        break;
                    case "DT_TO":
                        e.RepositoryItem = repDate;
                        repDate.ReadOnly = false;
                        break;
                    case "STATUS":
                        e.RepositoryItem = repBtn;
                        // The row handle is stored on the button so the click handler can find the
                        // STATUS row without relying on which row has focus.
                        repBtn.Buttons[0].Tag = e.RowHandle;
                        break;
                    default:
                        break;
                }
            }
            catch (Exception ex)
            {

                try { oTools.ErrorLog(ex.ToString(), ex.Message, "", this.Name, "Freamework"); }
                catch { }
            }
        }

        /// <summary>
        /// Rebuilds oDsRepliStatus from scratch with the three statuses, all unselected. It is
        /// called on Load and on Clear, so after a clear the picker opens with nothing ticked. Any
        /// exception is swallowed and leaves whatever table was built so far.
        /// </summary>
        private void ReplicationStatus()
        {
            try
            {
                oDsRepliStatus = new DataSet();
                oDsRepliStatus.Tables.Add();
                oDsRepliStatus.Tables[0].Columns.Add("OPERATION",typeof(int));
                oDsRepliStatus.Tables[0].Columns.Add("DESCRIPTION");
                oDsRepliStatus.Tables[0].Columns.Add("SELECTED",typeof(int));
                oDsRepliStatus.Tables[0].Columns.Add("OBJECT_TYPE",typeof(int));

                DataRow OdaRow = oDsRepliStatus.Tables[0].NewRow();
                // OPERATION codes here must match the FR.STATUS codes in the SQL CASE and the
                // numbers GenerateReport puts in the IN list.
                OdaRow["OPERATION"] = 1;
                OdaRow["DESCRIPTION"] = "Raised";
                OdaRow["SELECTED"] = 0;
                OdaRow["OBJECT_TYPE"] = 0;

                 oDsRepliStatus.Tables[0].Rows.Add(OdaRow);
                 oDsRepliStatus.AcceptChanges();

                OdaRow = oDsRepliStatus.Tables[0].NewRow();
                OdaRow["OPERATION"] = 2;
                OdaRow["DESCRIPTION"] = "Processed";
                OdaRow["SELECTED"] = 0;
                OdaRow["OBJECT_TYPE"] = 0;
                oDsRepliStatus.Tables[0].Rows.Add(OdaRow);
                oDsRepliStatus.AcceptChanges();

                OdaRow = oDsRepliStatus.Tables[0].NewRow();
                OdaRow["OPERATION"] = 0;
                OdaRow["DESCRIPTION"] = "Failed";
                OdaRow["SELECTED"] = 0;
                OdaRow["OBJECT_TYPE"] = 0;
                oDsRepliStatus.Tables[0].Rows.Add(OdaRow);
                oDsRepliStatus.AcceptChanges();

            }
            catch (Exception )
            {

            }
            finally
            {
            }
        }

        /// <summary>
        /// Handles the STATUS row's button. It opens frmOperation on the current choice list and,
        /// if the user confirms, keeps the returned table as the new choice list. It then joins the
        /// DESCRIPTION of every row with SELECTED = 1 into a comma list, for example
        /// "Raised,Failed", and writes that list to the row's VALUE and DISPLAY. If the user
        /// cancels, it returns before the row is touched. If the user confirms with nothing ticked,
        /// both cells are set to empty, which removes the status filter.
        /// </summary>
        private void repBtn_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            try
            {
                bool status = false;
                string sValue = string.Empty;
                string OperationType = string.Empty;
                DataRow row = null;
                int rowindex = gvSearchCriteria.FocusedRowHandle;

                if (e.Button.Index == 0)
                {
                    // The row comes from the Tag set in the editor hook. If the Tag is missing,
                    // int.Parse throws, and the catch logs the error and shows the message.
                    row = ((GridView)gcSearch.MainView).GetDataRow(int.Parse(e.Button.Tag.ToString()));
                    if (!row["FIELD"].ToString().Equals("STATUS"))
                        return;
                    frmOperation oForm = new frmOperation(ref oTools,oDsRepliStatus,0,true);
                    oForm.ShowDialog();
                    status = oForm.bOk;
                    if (status) oDsRepliStatus = oForm.oDsLocal.Copy();
                    oForm.Dispose();
                    if (!status)
                        return;

                    if (oDsRepliStatus != null && oDsRepliStatus.Tables.Count > 0 && oDsRepliStatus.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow oDR in oDsRepliStatus.Tables[0].Rows)
                        {
                            // Rows with a null or empty SELECTED are skipped. Only a value that
                            // converts to 1 counts as selected.
                            if (oDR["SELECTED"] != System.DBNull.Value && oDR["SELECTED"].ToString().Length > 0)
                            {
                                if (Convert.ToInt32(oDR["SELECTED"].ToString()) == 1)
                                {
                                    sValue = sValue + oDR["DESCRIPTION"].ToString().Trim() + ",";
                                }
                            }

                        }

                        // Removes the trailing comma left by the loop, so "Raised,Failed," becomes
                        // "Raised,Failed".
                        if (sValue.Length > 1)
                            sValue = (sValue.Substring(0, sValue.Length - 1));
                    }

                    // GenerateReport reads the status filter from VALUE. DISPLAY is what the user
                    // sees in the cell.
                    row["VALUE"] = sValue.ToString();
                    row["DISPLAY"] = sValue.ToString();
                    // Moving focus off the row and back makes the grid redraw the STATUS row with
                    // its new text.
                    gvSearchCriteria.FocusedRowHandle = -1;
                    gvSearchCriteria.FocusedRowHandle = rowindex;
                    oDsLocal.AcceptChanges();
                    
                }

            }
            catch (Exception oExcep)
            {
                try { oTools.ErrorLog(oExcep.ToString(), oExcep.Message, "", this.Name, "Report"); }
                catch { }
                MessageBox.Show(oExcep.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }

        }

        /// <summary>
        /// Empties VALUE and DISPLAY on every criteria row, resets the status choices to none
        /// selected, and unbinds the result grid. After a Clear, Generate runs with no WHERE
        /// clause.
        /// </summary>
        private void tsbtnClear_Click(object sender, EventArgs e)
        {
            try
            {
                string sSQL = string.Empty;
                string sErrorMsg = string.Empty;

                foreach (DataRow oRow in oDsLocal.Tables[0].Rows)
                {
                    oRow["VALUE"] = "";
                    oRow["DISPLAY"] = "";
                }

                ReplicationStatus();
                gvSearchCriteria.RefreshData();

                gcResult.DataSource = null;
                gvResult.RefreshData();
            }
            catch (Exception oExcep)
            {
                try { oTools.ErrorLog(oExcep.ToString(), oExcep.Message, "", this.Name, "Report"); }
                catch { }
                MessageBox.Show(oExcep.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Closes the form. FormClosing then runs, and any exception here is logged.
        /// </summary>
        private void btnClose_Click(object sender, EventArgs e)
        {
            try
            {
                Close();
            }
            catch (Exception oEx)
            {
                try { oTools.ErrorLog(oEx.ToString(), oEx.Message, "btnClose_Click", this.Name, "Reports"); }
                catch { }
            }
        }

        /// <summary>
        /// Passes the form's title and the form itself to UIOperations.Close while the form closes.
        /// Exceptions are logged and not rethrown.
        /// </summary>
        private void frmReplicationStatusReport_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                UIOperations.Close(this.Text, this);
            }
            catch (Exception oEx)
            {
                try
                {
                    oTools.ErrorLog(oEx.ToString(), oEx.Message, "frmReplicationStatusReport_FormClosing", this.Name, "Reports");
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Shows the three right-aligned window buttons only while the form is maximised and hides
        /// them in any other state.
        /// </summary>
        private void frmReplicationStatusReport_Resize(object sender, EventArgs e)
        {
            try
            {
                if (this.WindowState == System.Windows.Forms.FormWindowState.Maximized)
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
            catch (Exception oEx)
            {
                try
                {
                    oTools.ErrorLog(oEx.ToString(), oEx.Message, "frmReplicationStatusReport_Resize", this.Name, "Reports");
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Minimises the form and then hides it. The designer sets ShowInTaskbar to false, so the
        /// hidden form has no taskbar entry.
        /// </summary>
        private void tsbMinimise_Click(object sender, EventArgs e)
        {
            try
            {
                this.WindowState  = System.Windows.Forms.FormWindowState.Minimized;
                this.Hide();
            }
            catch
            {

            }
        }

        /// <summary>
        /// Returns the form to normal size and sets the centred start position. It makes the form
        /// visible, keeps it above other windows through TopMost, then redraws it and brings it to
        /// the front.
        /// </summary>
        private void tsbRestore_Click(object sender, EventArgs e)
        {
            try
            {
                this.WindowState = System.Windows.Forms.FormWindowState.Normal;
                this.StartPosition = FormStartPosition.CenterScreen;
                this.Visible = true;
                this.TopMost = true;
                this.Refresh();
                this.BringToFront();
            }
            catch (Exception)
            {

            }
        }

        private void tsbClose_Click(object sender, EventArgs e)
        {
            try
            {
                this.Close();
            }
            catch (Exception oEx)
            {
                try { oTools.ErrorLog(oEx.ToString(), oEx.Message, "tsbClose_Click", this.Name, "Reports"); }
                catch { }
            }
        }

        /// <summary>
        /// Exports the result grid. The suggested file name carries a timestamp and the .XLS
        /// extension. The extension of the chosen name, compared in upper case, picks Excel or PDF
        /// output. Any other extension writes nothing. Exceptions are shown to the user in a message.
        /// </summary>
        private void btnExport_Click(object sender, EventArgs e)
        {
            try
            {
                SaveFileDialog oSFD = new SaveFileDialog();
                oSFD.RestoreDirectory = true;
                oSFD.OverwritePrompt = true;
                oSFD.CheckFileExists = false;
                oSFD.CheckPathExists = false;
                oSFD.FileName = "Replication Status Report - " + System.DateTime.Now.ToString("dd-MMM-yyyy HHmmss") + ".XLS";
                oSFD.Filter = "Excel files (*.xls)|*.xls|PDF files (*.pdf)|*.pdf";

                if (oSFD.ShowDialog() == DialogResult.OK)
                {
                    string FilePath = Path.GetExtension(oSFD.FileName).ToUpper();
                    if (FilePath == ".XLS")
                        gcResult.ExportToXls(oSFD.FileName);
                    else if (FilePath == ".PDF")
                        gcResult.ExportToPdf(oSFD.FileName);
                }
            }
            catch (Exception oExcep)
            {
                MessageBox.Show(oExcep.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }

            
            
        }

        /// <summary>
        /// Entry point for the Generate button. Exceptions that GenerateReport does not catch
        /// itself are logged here.
        /// </summary>
        private void tsbtnGenerate_Click(object sender, EventArgs e)
        {
            try
            {
                GenerateReport();

            }
            catch (Exception oEx)
            {
                try { oTools.ErrorLog(oEx.ToString(), oEx.Message, "tsbtnGenerate_Click", this.Name, "Reports"); }
                catch { }
            }
        }
        /// <summary>
        /// Builds and runs the report query, then shapes the result for the grid. Criteria rows
        /// give fStatus, dtFrom and dtTo. These become one WHERE clause that filters only on
        /// aliases FRL and FR, and that clause is appended to all five SELECT branches.
        /// </summary>
        private void GenerateReport()
        {
            string dtFrom = string.Empty;
            string dtTo = string.Empty;
            string fStatus = string.Empty;
            string sWhereClause = string.Empty;
            string[] oMissingValue = new string[1];
            DataSet result = new DataSet();
            string sErrorMsg = string.Empty;

            try
            {
                foreach (DataRow oDR in oDsLocal.Tables[0].Rows)
                {
                    // Rows with a VALUE are checked only for STATUS. Date rows never have a VALUE,
                    // so they reach the DISPLAY branch, where their DISPLAY text is parsed.
                    if (oDR["VALUE"].ToString().Trim() != "")
                    {
                        if (oDR["FIELD"].ToString().Trim().Equals("STATUS"))
                        {
                            fStatus = oDR["VALUE"].ToString().Trim();
                        }
                    }
                    else if (oDR["DISPLAY"].ToString().Trim() != "")
                {
                    if (oDR["FIELD"].ToString().Trim().Equals("DT_FROM"))
                        {
                            // The date is rewritten in a fixed pattern with en-US formatting, so
                            // the SQL literal does not depend on the user's culture. The pattern
                            // keeps hours and minutes only.
                            dtFrom = Convert.ToDateTime(oDR["DISPLAY"].ToString().Trim()).ToString("yyyy/MM/dd HH:mm", CultureInfo.CreateSpecificCulture("en-US"));

                        }
                        else if (oDR["FIELD"].ToString().Trim().Equals("DT_TO"))
                        {
                            dtTo = Convert.ToDateTime(oDR["DISPLAY"].ToString().Trim()).ToString("yyyy/MM/dd HH:mm:ss", CultureInfo.CreateSpecificCulture("en-US"));
                        }
                    }
                }
                // Turns the picked status names into FR.STATUS codes by substring match, in a
                // fixed order. For example, "Failed,Raised" gives " where FR.STATUS in (1,0)".
                if (fStatus.Length > 0)
                {
                    string sQ = " where FR.STATUS in (";
                    int opVal = -1;
                    string sVal = string.Empty;
                    if (fStatus.Contains("Raised"))
                    {
                        opVal = 1;
                        sVal = opVal.ToString();
                    }

                    if (fStatus.Contains("Processed"))
                    {
                        opVal = 2;
                        if (sVal.Length > 0)
                        {
                            sVal = sVal + "," + opVal;
                        }
                        else
                        {
                            sVal = opVal.ToString();
                        }
                    }
                    if (fStatus.Contains("Failed"))
                    {
                        opVal = 0;
                        if (sVal.Length > 0)
                        {
                            sVal = sVal + "," + opVal;
                        }
                        else
                        {
                            sVal = opVal.ToString();
                        }
                    }
                    sQ = sQ + sVal  + ")";
                    sWhereClause = sWhereClause + sQ;

                }

                // Both dates give an inclusive BETWEEN, and a single date gives >= or <=. The date
                // test is joined with AND after any status test, or starts the clause with "where"
                // if there is none. The N'' literals are Unicode strings.
                if (dtFrom != string.Empty && dtTo != string.Empty)
                {
                    if (sWhereClause.Length > 0)
                        sWhereClause = sWhereClause + " AND FRL.RAISED_ON BETWEEN " + " N'" + dtFrom + "' AND " + " N'" + dtTo + "'";
                    else
                        sWhereClause = " where " + " FRL.RAISED_ON BETWEEN " + " N'" + dtFrom + "' AND " + " N'" + dtTo + "'";

                }
                else if (dtFrom != string.Empty)
                {
                    if (sWhereClause.Length > 0)
                        sWhereClause = sWhereClause + " AND FRL.RAISED_ON >= " + " N'" + dtFrom + "'";
                    else
                        sWhereClause = " where FRL.RAISED_ON >= " + "N'" + dtFrom + "'";


                }
                else if (dtTo != string.Empty)
                {
                    if (sWhereClause.Length > 0)
                        sWhereClause = sWhereClause + " AND FRL.RAISED_ON <= " + " N'" + dtTo + "'";
                    else
                        sWhereClause = " where FRL.RAISED_ON <= " + " N'" + dtTo + "'";
                }

                // Five SELECT branches are joined by UNION, so result columns take their names
                // from the first branch and rows that are exact duplicates are merged. The
                // branches cover documents (current, revision and version tables), associated
                // items labelled by ASSOCIATION_TYPE, referenced documents, workflows linked
                // through associations of type 8, and templates. Each branch exposes FRL and FR so
                // that sWhereClause fits all of them. Any new filter must only use those two
                // aliases, and any new branch must return the same column count and order.
                oMissingValue[0] = "*," + "SELECT  DI.DOC_NO as 'Document Number',di.DOC_DESCRIPTION as 'Document Description'  ,DI.REV_NO_VALUE as 'Internal Revision Number'," +
                "di.VERSION_NO as 'Version Number',OM.ORDER_NO  as 'Project ID',OM.ORDER_DESCRIPTION as 'Project Description',di.CREATED_ON as 'Created On', di.LAST_EDITED_ON  as 'Last Edited On', " +
                "FRL.RAISED_ON  as 'Request Raised On' ,FRL.RAISED_BY as 'Request Raised By', FRL.RAISED_FROM_MACHINE as 'Request Raised From ',SM.SERVER_DESC as 'Request Raised From Server' ," +
                "case FR.STATUS when 0 then 'Failed' when 1 then 'Raised' when 2 then 'Processed' end as Status ,FR.PROCESSED_ON  as 'Replicated On',FR.REMARKS as 'Remarks','Document' as 'Document Type','' as 'Attachment Description'," +
                "FI.ORIGINAL_F_NAME as 'Attachment File Name','' as 'Attachment Purpose' " +
                " FROM  FILE_REPLICATION_LOG  FRL   INNER JOIN ( " +
                "select DI.ORDER_ID, DI.FILE_ID, DI.IDOC_ID, DI.DOC_NO, di.DOC_DESCRIPTION, DI.REV_NO_VALUE, di.VERSION_NO, di.CREATED_ON, di.LAST_EDITED_ON FROM DOC_INFO DI "+
                    "UNION select DI.ORDER_ID, DI.FILE_ID, DI.IDOC_ID, DI.DOC_NO, di.DOC_DESCRIPTION, DI.REV_NO_VALUE, di.VERSION_NO, di.CREATED_ON, di.LAST_EDITED_ON FROM DOC_INFO_REV DI" +
                    "  UNION select DI.ORDER_ID, DV.FILE_ID, DI.IDOC_ID, DV.DOC_NO, DI.DOC_DESCRIPTION, DI.REV_NO_VALUE, DV.VERSION_NO, DI.CREATED_ON, DI.LAST_EDITED_ON FROM DOC_INFO_VER DV "+
                        "INNER JOIN ( select DI.ORDER_ID,  DI.IDOC_ID,DI.INT_REV_NO, di.DOC_DESCRIPTION, DI.REV_NO_VALUE,DI.CREATED_ON, di.LAST_EDITED_ON FROM DOC_INFO DI "+
                        " UNION select DI.ORDER_ID,  DI.IDOC_ID,DI.INT_REV_NO, di.DOC_DESCRIPTION, DI.REV_NO_VALUE, DI.CREATED_ON,di.LAST_EDITED_ON FROM DOC_INFO_REV DI " +
                        ") DI ON DV.IDOC_ID = DI.IDOC_ID AND DI.INT_REV_NO = DV.INT_REV_NO" + 
                        ") DI ON FRL.FILE_ID= DI.FILE_ID" +
                " LEFT OUTER JOIN FILE_INDEX FI ON FI.FILE_ID = DI.FILE_ID " +
                    " LEFT OUTER JOIN ORDER_MASTER OM  ON OM.ORDER_ID=DI.ORDER_ID " +
                "  LEFT OUTER JOIN SERVER_MST SM  on SM.SERVER_ID=FRL.RAISED_FROM_SERVER_ID " +
                " INNER JOIN FILE_REPLICA FR ON FR.FILE_ID=FRL.FILE_ID " + sWhereClause +
                "  UNION  SELECT  DI.DOC_NO as 'Document Number',di.DOC_DESCRIPTION as 'Document Description'  ,DI.REV_NO_VALUE as 'Internal Revision Number'," +
                "di.VERSION_NO as 'Version Number',OM.ORDER_NO  as 'Project ID',OM.ORDER_DESCRIPTION as 'Project Description',di.CREATED_ON as 'Created On', di.LAST_EDITED_ON  as 'Last Edited On', " +
                "FRL.RAISED_ON  as 'Request Raised On' ,FRL.RAISED_BY as 'Request Raised By', FRL.RAISED_FROM_MACHINE as 'Request Raised From ',SM.SERVER_DESC as 'Request Raised From Server' ," +
                "case FR.STATUS when 0 then 'Failed' when 1 then 'Raised' when 2 then 'Processed' end as Status ,FR.PROCESSED_ON  as 'Replicated On',FR.REMARKS as 'Remarks',"+
                "CASE WHEN DIA.ASSOCIATION_TYPE=0 THEN 'Markup' WHEN DIA.ASSOCIATION_TYPE=1 THEN 'Comments'  WHEN DIA.ASSOCIATION_TYPE=4 THEN 'Specter' WHEN DIA.ASSOCIATION_TYPE=6 THEN 'Attachments' WHEN DIA.ASSOCIATION_TYPE=10 THEN 'Squad Check'  WHEN DIA.ASSOCIATION_TYPE=11 THEN 'Client Comments' END as 'Document Type' " +
                 ",DIA.DESCRIPTION as 'Attachment Description'," +
                "FI.ORIGINAL_F_NAME as 'Attachment File Name',DIA.ASSOC_PURPOSE as 'Attachment Purpose' " +
                "FROM  FILE_REPLICATION_LOG  FRL " +
                " cross apply (  select DI.ORDER_ID, DI.FILE_ID, DI.IDOC_ID, DI.DOC_NO, di.DOC_DESCRIPTION, DI.REV_NO_VALUE, di.VERSION_NO, di.CREATED_ON, di.LAST_EDITED_ON FROM DOC_INFO DI " +
                    "UNION select DI.ORDER_ID, DI.FILE_ID, DI.IDOC_ID, DI.DOC_NO, di.DOC_DESCRIPTION, DI.REV_NO_VALUE, di.VERSION_NO, di.CREATED_ON, di.LAST_EDITED_ON FROM DOC_INFO_REV DI " +
                    "  UNION select DI.ORDER_ID, DV.FILE_ID, DI.IDOC_ID, DV.DOC_NO, DI.DOC_DESCRIPTION, DI.REV_NO_VALUE, DV.VERSION_NO, DI.CREATED_ON, DI.LAST_EDITED_ON FROM DOC_INFO_VER DV " +
                        "INNER JOIN ( select DI.ORDER_ID,  DI.IDOC_ID,DI.INT_REV_NO, di.DOC_DESCRIPTION, DI.REV_NO_VALUE,DI.CREATED_ON, di.LAST_EDITED_ON FROM DOC_INFO DI " +
                        " UNION select DI.ORDER_ID,  DI.IDOC_ID,DI.INT_REV_NO, di.DOC_DESCRIPTION, DI.REV_NO_VALUE, DI.CREATED_ON,di.LAST_EDITED_ON FROM DOC_INFO_REV DI " +
                        ") DI ON DV.IDOC_ID = DI.IDOC_ID AND DI.INT_REV_NO = DV.INT_REV_NO" +
                        ") DI " +

                " INNER JOIN DOC_INFO_ASSO DIA ON DI.IDOC_ID = DIA.LINK_OBJECT_ID and FRL.file_id = DIA.file_id " +
                "  INNER JOIN FILE_INDEX FI ON FI.FILE_ID = DIA.FILE_ID  " +
                " INNER JOIN FILE_REPLICATION_LOG FRL1 ON FRL1.FILE_ID=DIA.FILE_ID " +
                    " LEFT OUTER JOIN ORDER_MASTER OM  ON OM.ORDER_ID=DI.ORDER_ID " +
                " " +
                "  LEFT OUTER JOIN SERVER_MST SM  on SM.SERVER_ID=FRL.RAISED_FROM_SERVER_ID " +
                " INNER JOIN FILE_REPLICA FR ON FR.FILE_ID=FRL.FILE_ID " + sWhereClause +
                "  UNION  SELECT  DI.DOC_NO as 'Document Number',di.DOC_DESCRIPTION as 'Document Description'  ,DI.REV_NO_VALUE as 'Internal Revision Number'," +
                "di.VERSION_NO as 'Version Number',OM.ORDER_NO  as 'Project ID',OM.ORDER_DESCRIPTION as 'Project Description',di.CREATED_ON as 'Created On', di.LAST_EDITED_ON  as 'Last Edited On', " +
                "FRL.RAISED_ON  as 'Request Raised On' ,FRL.RAISED_BY as 'Request Raised By', FRL.RAISED_FROM_MACHINE as 'Request Raised From ',SM.SERVER_DESC as 'Request Raised From Server' ," +
                "case FR.STATUS when 0 then 'Failed' when 1 then 'Raised' when 2 then 'Processed' end as Status ,FR.PROCESSED_ON  as 'Replicated On',FR.REMARKS as 'Remarks','References' as 'Document Type' " +
                ",'' as 'Attachment Description',FI.ORIGINAL_F_NAME as 'Attachment File Name','' as 'Attachment Purpose' " +
                "FROM  FILE_REPLICATION_LOG  FRL " +

                    " cross apply (  select DI.ORDER_ID, DI.FILE_ID, DI.IDOC_ID, DI.DOC_NO, di.DOC_DESCRIPTION, DI.REV_NO_VALUE, di.VERSION_NO, di.CREATED_ON, di.LAST_EDITED_ON FROM DOC_INFO DI " +
                    "UNION select DI.ORDER_ID, DI.FILE_ID, DI.IDOC_ID, DI.DOC_NO, di.DOC_DESCRIPTION, DI.REV_NO_VALUE, di.VERSION_NO, di.CREATED_ON, di.LAST_EDITED_ON FROM DOC_INFO_REV DI " +
                    "  UNION select DI.ORDER_ID, DV.FILE_ID, DI.IDOC_ID, DV.DOC_NO, DI.DOC_DESCRIPTION, DI.REV_NO_VALUE, DV.VERSION_NO, DI.CREATED_ON, DI.LAST_EDITED_ON FROM DOC_INFO_VER DV " +
                        "INNER JOIN ( select DI.ORDER_ID,  DI.IDOC_ID,DI.INT_REV_NO, di.DOC_DESCRIPTION, DI.REV_NO_VALUE,DI.CREATED_ON, di.LAST_EDITED_ON FROM DOC_INFO DI " +
                        " UNION select DI.ORDER_ID,  DI.IDOC_ID,DI.INT_REV_NO, di.DOC_DESCRIPTION, DI.REV_NO_VALUE, DI.CREATED_ON,di.LAST_EDITED_ON FROM DOC_INFO_REV DI " +
                        ") DI ON DV.IDOC_ID = DI.IDOC_ID AND DI.INT_REV_NO = DV.INT_REV_NO" +
                        ") DI " +
                
                " INNER JOIN DOC_REF_DOC DRD ON DI.IDOC_ID = DRD.IDOC_ID " +
                " INNER JOIN DOC_INFO D ON D.IDOC_ID = DRD.REF_IDOC_ID and FRL.file_id = d.file_id " +
                    "INNER JOIN FILE_INDEX FI ON FI.FILE_ID = D.FILE_ID " +
                " INNER JOIN FILE_REPLICATION_LOG FRL1 ON FRL1.FILE_ID=DI.FILE_ID " +
                    " LEFT OUTER JOIN ORDER_MASTER OM  ON OM.ORDER_ID=DI.ORDER_ID " +
                " " +
                "  LEFT OUTER JOIN SERVER_MST SM  on SM.SERVER_ID=FRL.RAISED_FROM_SERVER_ID " +
                " INNER JOIN FILE_REPLICA FR ON FR.FILE_ID=FRL.FILE_ID " + sWhereClause +
                "  UNION  SELECT DI.WF_NAME as 'Document Number',di.WF_NAME as 'Document Description'  ,'' as 'Internal Revision Number',"+
                "'' as 'Version Number',''  as 'Project ID','' as 'Project Description',null AS 'CREATED_ON', di.LAST_EDITED_ON,  " +
                "FRL.RAISED_ON as 'Request Raised On' ,FRL.RAISED_BY as 'Request Raised By', FRL.RAISED_FROM_MACHINE as 'Request Raised From ',SM.SERVER_DESC as 'Request Raised From Server' " +
                ",case FR.STATUS when 0 then 'Failed' when 1 then 'Raised'  when 2 then 'Processed' end as Status ,FR.PROCESSED_ON as 'Replicated On',FR.REMARKS as 'Remarks',  "+
                "'Workflow ' as 'Document Type','' as 'Attachemnt Description',FI.ORIGINAL_F_NAME as 'Attachemnt File Name','' as 'Attachemnt Purpose' "+
                "FROM  FILE_REPLICATION_LOG  FRL "+ 
                " INNER JOIN ( select DIA.FILE_ID, DI.WF_ID, DI.WF_NAME, di.LAST_EDITED_ON FROM WF_MST DI " +
                " INNER JOIN DOC_INFO_ASSO DIA ON DI.WF_ID = DIA.LINK_OBJECT_ID AND DIA.ASSOCIATION_TYPE=8 " +
                " ) DI ON FRL.FILE_ID= DI.FILE_ID "+
                "INNER JOIN FILE_INDEX FI ON DI.FILE_ID = FI.FILE_ID "+
                "  LEFT OUTER JOIN SERVER_MST SM  on SM.SERVER_ID=FRL.RAISED_FROM_SERVER_ID " +
                "INNER JOIN FILE_REPLICA FR ON FR.FILE_ID=FRL.FILE_ID  " + sWhereClause +
                " UNION" +
                "  SELECT  DI.TEMPLATE_NAME as 'Document Number',di.TEMPLATE_NAME as 'Document Description'  ,'' as 'Internal Revision Number',"+
                "'' as 'Version Number',''  as 'Project ID','' as 'Project Description',NULL AS 'CREATED_ON',di.LAST_EDITED_ON,  "+
                "FRL.RAISED_ON 'Request Raised On' ,FRL.RAISED_BY as 'Request Raised By', FRL.RAISED_FROM_MACHINE as 'Request Raised From ',SM.SERVER_DESC as 'Request Raised From Server' ,"+
                "case FR.STATUS when 0 then 'Failed' when 1 then 'Raised'  when 2 then 'Processed' end as Status ,FR.PROCESSED_ON as 'Replicated On',FR.REMARKS as 'Remarks',  "+
                "'Template ' as 'Document Type'  ,'' as 'Attachemnt Description',FI.ORIGINAL_F_NAME as 'Attachemnt File Name','' as 'Attachemnt Purpose'  "+ 
                "FROM  FILE_REPLICATION_LOG  FRL "+ 
                " INNER JOIN ( " +
                "  select DI.FILE_ID, DI.TEMPLATE_ID, DI.TEMPLATE_NAME, di.LAST_EDITED_ON FROM TEMPLATE_HDR DI " +
                " ) DI ON FRL.FILE_ID= DI.FILE_ID "+ 
                "INNER JOIN FILE_INDEX FI ON DI.FILE_ID = FI.FILE_ID "+ 
                " LEFT OUTER JOIN SERVER_MST SM  on SM.SERVER_ID=FRL.RAISED_FROM_SERVER_ID " + 
                "INNER JOIN FILE_REPLICA FR ON FR.FILE_ID=FRL.FILE_ID "  + sWhereClause + " ";


                // Results are handled only when GetData returns a count above zero. Otherwise the
                // grid is cleared and the error message is shown.
                if (oTools.GetData(oTools.Native, oMissingValue, ref result, ref sErrorMsg) > 0)
                {

                    if (result != null && result.Tables.Count > 0)
                        if (result != null && result.Tables.Count > 0)
                        {
                            if (result.Tables[0].Rows.Count > 0)
                            {
                                foreach (DataRow oDR in result.Tables[0].Rows)
                                {
                                    if (result.Tables[0].Columns.Contains("Replicated On"))
                                    {
                                        // Only rows whose Status is "Failed" reach the else
                                        // branch. For those rows Replicated On is cleared, so a
                                        // failed request shows no replication time.
                                        if (oDR["Status"].ToString() != "Failed" || oDR["Status"].ToString() == "Processed")
                                        {
                                        }
                                        else
                                        {
                                            oDR["Replicated On"] = System.DBNull.Value;
                                        }

                                        // A request that is still Raised and carries the remark
                                        // "Replication Raised" also has Replicated On cleared.
                                        if (oDR["Status"].ToString() == "Raised" && oDR["Remarks"].ToString() == "Replication Raised") {
                                            oDR["Replicated On"] = System.DBNull.Value;
                                        }
                                      }
                                }
                            }

                            else
                            {
                                // With no rows the grid is unbound and a message is shown. The
                                // method returns before any column setup.
                                gcResult.DataSource = null;
                                MessageBox.Show("There are no matching results", oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                                return;
                            }

                            // Drops any column returned under these raw names, so only the aliased
                            // headings from the first branch stay visible.
                            if (result.Tables[0].Columns.Contains("CREATED_ON"))
                            {
                                result.Tables[0].Columns.Remove("CREATED_ON");
                            }

                            if (result.Tables[0].Columns.Contains("RAISED_ON"))
                            {
                                result.Tables[0].Columns.Remove("RAISED_ON");
                            }

                            if (result.Tables[0].Columns.Contains("LAST_EDITED_ON"))
                            {
                                result.Tables[0].Columns.Remove("LAST_EDITED_ON");
                            }

                            if (result.Tables[0].Columns.Contains("PROCESSED_ON"))
                            {
                                result.Tables[0].Columns.Remove("PROCESSED_ON");
                            }

                            // The grid is unbound and its columns cleared before the new table is
                            // bound, so the columns are regenerated from the new table's schema.
                            // Without this, columns from an earlier run would remain.
                            gcResult.DataSource = null;
                            gvResult.Columns.Clear();
                            gcResult.DataSource = result.Tables[0].DefaultView;


                            gcResult.MainView = gvResult;
                            string clName = string.Empty;
                            // The designer turns ColumnAutoWidth off, so these widths hold and the
                            // grid scrolls sideways. Every column is 200 wide except the last,
                            // which is 350.
                            for (int icol = 0; icol < gvResult.Columns.Count; icol++)
                            {

                                if (icol == (gvResult.Columns.Count) - 1)
                                {
                                    gvResult.Columns[icol].Width = 350;
                                }
                                else
                                {
                                    gvResult.Columns[icol].Width = 200;
                                }


                                gvResult.Columns[icol].OptionsColumn.AllowEdit = false;

                                // Keeping each column in the customisation form lets the Show
                                // Customisation button offer every column for hiding or showing.
                                gvResult.Columns[icol].OptionsColumn.ShowInCustomizationForm = true;

                                clName = string.Empty;
                                // Each generated column name is compared after removing "col".
                                // Four date headings, written without spaces, get custom display
                                // formatting and value-based grouping.
                                clName = gvResult.Columns[icol].Name.Replace("col", "");

                                if (clName.Equals("RequestRaisedOn") || clName.Equals("CreatedOn") || clName.Equals("LastEditedOn") || clName.Equals("ReplicatedOn"))
                                {
                                    gvResult.Columns[icol].DisplayFormat.FormatType = FormatType.Custom;
                                    gvResult.Columns[icol].GroupFormat.FormatString = "dd MMM yyyy HHH:mmm:sss";
                                    gvResult.Columns[icol].GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.Value;
                                }
                            }

                        }
                        else
                        {
                            gcResult.DataSource = null;
                            gvResult.Columns.Clear();
                            MessageBox.Show("There are no matching results", oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);

                        }
                }
                else
                {
                    gcResult.DataSource = null;
                    gvResult.Columns.Clear();
                    MessageBox.Show(sErrorMsg.Trim().Length > 0 ? sErrorMsg : "There are no matching results", oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }

            }
            catch (Exception oExcep)
            {
                // Errors while building the query or shaping the result are logged, the grid is
                // cleared, and the user sees the error message.
                try { oTools.ErrorLog(oExcep.ToString(), oExcep.Message, "", this.Name, "Freamework"); }
                catch { }
                gcResult.DataSource = null;
                MessageBox.Show(oExcep.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Opens the result grid's column customisation window.
        /// </summary>
        private void tsbtnShowCust_Click(object sender, EventArgs e)
        {
            try
            {
                gvResult.ColumnsCustomization();
            }
            catch (Exception oEx)
            {
                try { oTools.ErrorLog(oEx.ToString(), oEx.Message, "tsbtnShowCust_Click", this.Name, "Reports"); }
                catch { }
            }
        }

        private void repDate_EditValueChanging(object sender, DevExpress.XtraEditors.Controls.ChangingEventArgs e)
        {
        }

        /// <summary>
        /// Runs after a date cell changes. PostEditor first writes the editor's value into the
        /// DISPLAY cell, so the row read below already holds the new text. Only the first selected
        /// row is examined.
        /// </summary>
        private void repDate_EditValueChanged(object sender, EventArgs e)
        {
            try
            {
                gvSearchCriteria.PostEditor();

                DataRow[] selectedRows = null;
                int[] iSelectedRows = (gcSearch.FocusedView as ColumnView).GetSelectedRows();

                if (iSelectedRows.Length != 0)
                {
                    selectedRows = new DataRow[iSelectedRows.Length];

                    selectedRows[0] = (gcSearch.FocusedView as ColumnView).GetDataRow(iSelectedRows[0]);

                    if (selectedRows == null || selectedRows.Length == 0 || selectedRows[0] == null)
                        return;

                    if (selectedRows != null && selectedRows.Length >= 0 && selectedRows[0] != null)
                    {
                        if (selectedRows[0]["FIELD"].ToString() == "DT_TO")
                        {
                            // For the To Date, the text is split on spaces, the first part (the
                            // date) is kept, and the time is set to 23:59:59. The filter then
                            // reaches the end of the chosen day.
                            string[] sColdate = selectedRows[0]["DISPLAY"].ToString().Split(' ');
                            if (selectedRows[0]["DISPLAY"].ToString().Trim().Length > 0)
                                selectedRows[0]["DISPLAY"] = sColdate[0] + " 23:59:59";
                        }
                    }

                }
            }
            catch (Exception oEx)
            {
                try { oTools.ErrorLog(oEx.ToString(), oEx.Message, "repDate_EditValueChanged", this.Name, "Reports"); }
                catch { }
            }
        }

        /// <summary>
        /// Delegates the Help button to oTools.
        /// </summary>
        private void tsbHelp_Click(object sender, EventArgs e)
        {
            oTools.ShowHelp_Event();
        }

        /// <summary>
        /// Converts typed date text into a DateTime. If the text parses, the value is passed
        /// through SetDatetime and stored as a DateTime. Text that does not parse is left for the
        /// editor to handle. Exceptions are swallowed.
        /// </summary>
        private void repDate_ParseEditValue(object sender, DevExpress.XtraEditors.Controls.ConvertEditValueEventArgs e)
        {
            try
            {
                DateTime oDate = new DateTime();
                if (e.Value != null && DateTime.TryParse(e.Value.ToString(), out oDate))
                {
                    SetDatetime(ref oDate);
                    e.Value = oDate;
                }
            }
            catch { }
        }

        /// <summary>
        /// Passes the date through its text form in the current culture and parses it back with the
        /// same culture's format, so any part the general format does not show is lost. On failure
        /// it shows the error, logs it and leaves e unchanged.
        /// </summary>
        private void SetDatetime(ref DateTime e)
        {
            try
            {
                e = Convert.ToDateTime(e.ToString(), System.Globalization.DateTimeFormatInfo.CurrentInfo);
            }
            catch (Exception oExcep)
            {
                MessageBox.Show(oExcep.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                try { oTools.ErrorLog(oExcep.ToString(), oExcep.Message, "SetDatetime", this.Name, "Document"); }
                catch { }
            }
        }




		#region Windows Form Designer generated code
        /// <summary>
        /// Container for designer-created components, released in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Disposes the designer components when disposing is true, then lets the base form release
        /// its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the toolbar, the criteria and result grids, the two cell editors and the split
        /// container, and applies their layout from the form's resources. It wires the button,
        /// editor and form event handlers and sets the result view to read-only with multi-select
        /// and fixed column widths.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmReplicationStatusReport));
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.tsbtnGenerate = new System.Windows.Forms.ToolStripButton();
            this.btnExport = new System.Windows.Forms.ToolStripButton();
            this.tsbtnShowCust = new System.Windows.Forms.ToolStripButton();
            this.tsbtnClear = new System.Windows.Forms.ToolStripButton();
            this.btnClose = new System.Windows.Forms.ToolStripButton();
            this.tsbClose = new System.Windows.Forms.ToolStripButton();
            this.tsbRestore = new System.Windows.Forms.ToolStripButton();
            this.tsbMinimise = new System.Windows.Forms.ToolStripButton();
            this.tsbHelp = new System.Windows.Forms.ToolStripButton();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.gcSearch = new DevExpress.XtraGrid.GridControl();
            this.gvSearchCriteria = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gcField = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gcIvalue = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gcDisplay = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gcNAme = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repDate = new DevExpress.XtraEditors.Repository.RepositoryItemDateEdit();
            this.repBtn = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.gcResult = new DevExpress.XtraGrid.GridControl();
            this.gvResult = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.toolStrip1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gcSearch)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvSearchCriteria)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repDate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repDate.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repBtn)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gcResult)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvResult)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbtnGenerate,
            this.btnExport,
            this.tsbtnShowCust,
            this.tsbtnClear,
            this.btnClose,
            this.tsbClose,
            this.tsbRestore,
            this.tsbMinimise,
            this.tsbHelp});
            resources.ApplyResources(this.toolStrip1, "toolStrip1");
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.TabStop = true;
            // 
            // tsbtnGenerate
            // 
            resources.ApplyResources(this.tsbtnGenerate, "tsbtnGenerate");
            this.tsbtnGenerate.Name = "tsbtnGenerate";
            this.tsbtnGenerate.Click += new System.EventHandler(this.tsbtnGenerate_Click);
            // 
            // btnExport
            // 
            resources.ApplyResources(this.btnExport, "btnExport");
            this.btnExport.Name = "btnExport";
            this.btnExport.Click += new System.EventHandler(this.btnExport_Click);
            // 
            // tsbtnShowCust
            // 
            resources.ApplyResources(this.tsbtnShowCust, "tsbtnShowCust");
            this.tsbtnShowCust.Name = "tsbtnShowCust";
            this.tsbtnShowCust.Click += new System.EventHandler(this.tsbtnShowCust_Click);
            // 
            // tsbtnClear
            // 
            resources.ApplyResources(this.tsbtnClear, "tsbtnClear");
            this.tsbtnClear.Name = "tsbtnClear";
            this.tsbtnClear.Click += new System.EventHandler(this.tsbtnClear_Click);
            // 
            // btnClose
            // 
            resources.ApplyResources(this.btnClose, "btnClose");
            this.btnClose.Name = "btnClose";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // tsbClose
            // 
            this.tsbClose.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.tsbClose.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.tsbClose, "tsbClose");
            this.tsbClose.Name = "tsbClose";
            this.tsbClose.Click += new System.EventHandler(this.tsbClose_Click);
            // 
            // tsbRestore
            // 
            this.tsbRestore.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.tsbRestore.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.tsbRestore, "tsbRestore");
            this.tsbRestore.Name = "tsbRestore";
            this.tsbRestore.Click += new System.EventHandler(this.tsbRestore_Click);
            // 
            // tsbMinimise
            // 
            this.tsbMinimise.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.tsbMinimise.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.tsbMinimise, "tsbMinimise");
            this.tsbMinimise.Name = "tsbMinimise";
            this.tsbMinimise.Click += new System.EventHandler(this.tsbMinimise_Click);
            // 
            // tsbHelp
            // 
            resources.ApplyResources(this.tsbHelp, "tsbHelp");
            this.tsbHelp.Name = "tsbHelp";
            this.tsbHelp.Click += new System.EventHandler(this.tsbHelp_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.gcSearch);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // gcSearch
            // 
            resources.ApplyResources(this.gcSearch, "gcSearch");
            this.gcSearch.MainView = this.gvSearchCriteria;
            this.gcSearch.Name = "gcSearch";
            this.gcSearch.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repDate,
            this.repBtn});
            this.gcSearch.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvSearchCriteria});
            // 
            // gvSearchCriteria
            // 
            this.gvSearchCriteria.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gcField,
            this.gcIvalue,
            this.gcDisplay,
            this.gcNAme});
            this.gvSearchCriteria.GridControl = this.gcSearch;
            this.gvSearchCriteria.Name = "gvSearchCriteria";
            this.gvSearchCriteria.OptionsMenu.EnableColumnMenu = false;
            this.gvSearchCriteria.OptionsMenu.EnableFooterMenu = false;
            this.gvSearchCriteria.OptionsMenu.EnableGroupPanelMenu = false;
            // 
            // gcField
            // 
            resources.ApplyResources(this.gcField, "gcField");
            this.gcField.FieldName = "FIELD";
            this.gcField.Name = "gcField";
            // 
            // gcIvalue
            // 
            resources.ApplyResources(this.gcIvalue, "gcIvalue");
            this.gcIvalue.FieldName = "VALUE";
            this.gcIvalue.Name = "gcIvalue";
            // 
            // gcDisplay
            // 
            resources.ApplyResources(this.gcDisplay, "gcDisplay");
            this.gcDisplay.FieldName = "DISPLAY";
            this.gcDisplay.Name = "gcDisplay";
            this.gcDisplay.OptionsFilter.AllowAutoFilter = false;
            this.gcDisplay.OptionsFilter.AllowFilter = false;
            // 
            // gcNAme
            // 
            resources.ApplyResources(this.gcNAme, "gcNAme");
            this.gcNAme.FieldName = "NAME";
            this.gcNAme.Name = "gcNAme";
            this.gcNAme.OptionsFilter.AllowAutoFilter = false;
            this.gcNAme.OptionsFilter.AllowFilter = false;
            // 
            // repDate
            // 
            resources.ApplyResources(this.repDate, "repDate");
            this.repDate.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repDate.Buttons"))))});
            this.repDate.DisplayFormat.FormatString = "dd-MMM-yyyy hh:mm tt";
            this.repDate.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
            this.repDate.EditFormat.FormatString = "dd-MMM-yyyy hh:mm tt";
            this.repDate.EditFormat.FormatType = DevExpress.Utils.FormatType.Custom;
            this.repDate.Mask.EditMask = resources.GetString("repDate.Mask.EditMask");
            this.repDate.Name = "repDate";
            this.repDate.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.repDate.EditValueChanged += new System.EventHandler(this.repDate_EditValueChanged);
            this.repDate.ParseEditValue += new DevExpress.XtraEditors.Controls.ConvertEditValueEventHandler(this.repDate_ParseEditValue);
            // 
            // repBtn
            // 
            resources.ApplyResources(this.repBtn, "repBtn");
            this.repBtn.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.repBtn.DisplayFormat.FormatString = "dd-MMM-yyyy hh:mm tt";
            this.repBtn.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
            this.repBtn.EditFormat.FormatString = "dd-MMM-yyyy hh:mm tt";
            this.repBtn.EditFormat.FormatType = DevExpress.Utils.FormatType.Custom;
            this.repBtn.Mask.EditMask = resources.GetString("repBtn.Mask.EditMask");
            this.repBtn.Name = "repBtn";
            this.repBtn.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.repBtn_ButtonClick);
            // 
            // gcResult
            // 
            resources.ApplyResources(this.gcResult, "gcResult");
            this.gcResult.MainView = this.gvResult;
            this.gcResult.Name = "gcResult";
            this.gcResult.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvResult});
            // 
            // gvResult
            // 
            this.gvResult.GridControl = this.gcResult;
            this.gvResult.Name = "gvResult";
            this.gvResult.OptionsBehavior.Editable = false;
            this.gvResult.OptionsCustomization.AllowFilter = false;
            this.gvResult.OptionsMenu.EnableColumnMenu = false;
            this.gvResult.OptionsMenu.EnableFooterMenu = false;
            this.gvResult.OptionsMenu.EnableGroupPanelMenu = false;
            this.gvResult.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gvResult.OptionsSelection.EnableAppearanceHideSelection = false;
            this.gvResult.OptionsSelection.MultiSelect = true;
            this.gvResult.OptionsView.ColumnAutoWidth = false;
            // 
            // splitContainer1
            // 
            resources.ApplyResources(this.splitContainer1, "splitContainer1");
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.groupBox1);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.gcResult);
            // 
            // frmReplicationStatusReport
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.toolStrip1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "frmReplicationStatusReport";
            this.ShowInTaskbar = false;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmReplicationStatusReport_FormClosing);
            this.Load += new System.EventHandler(this.frmReplicationStatusReport_Load);
            this.Resize += new System.EventHandler(this.frmReplicationStatusReport_Resize);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gcSearch)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvSearchCriteria)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repDate.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repDate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repBtn)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gcResult)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvResult)).EndInit();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
		#endregion
    }
}
