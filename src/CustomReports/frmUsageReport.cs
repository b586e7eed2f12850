/*
 * A Windows Forms report window lets the user pick a From and To date, runs a license usage query
 * for that range through the shared Tools object, and shows the first result table in a DevExpress
 * grid bound to the LOG_DATE and PEAK_USAGE fields. Generate calls FillData, Clear resets both
 * pickers from a date supplied by Tools and empties the grid, and Export writes the grid as it
 * currently stands to an .xls or .pdf file. The minimise, restore and close toolstrip buttons show
 * only while the form is maximized, and closing always runs UIOperations.Close. Almost every
 * handler logs failures through Tools.ErrorLog and then shows the error message.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Shared;

namespace Reports.CustomReports
{
    public class frmUsageReport : Form
    {
        /// <summary>
        /// Shared helper handed in by the caller; every data call, error log, application name and
        /// help request on this form goes through it.
        /// </summary>
        Tools oTools;
        private DateTimePicker dateTimePicker2;
        private Label lblTo;
        private DevExpress.XtraGrid.GridControl grdLog;
        private DevExpress.XtraGrid.Views.Grid.GridView gvLog;
        private DevExpress.XtraGrid.Columns.GridColumn gcDate;
        private DevExpress.XtraGrid.Columns.GridColumn gcPeakUsage;
        private Panel panel1;
        private Label lblFrom;
        private DateTimePicker dateTimePicker1;
        private ToolStrip toolStrip1;
        private ToolStripButton tsbtnGenerate;
        private ToolStripButton btnExport;
        private ToolStripButton tsbtnClear;
        private ToolStripButton btnClose;
        private Panel panel2;
        private DevExpress.XtraEditors.Repository.RepositoryItemDateEdit riDate;
        private Label label1;
        private ToolStripButton tsbClose;
        private ToolStripButton tsbRestore;
        private ToolStripButton tsbMinimise;
        private Panel panel3;
        private TableLayoutPanel tlpUsageReport;
        private ToolStripButton tsbHelp;
        private IContainer components = null;

        /// <summary>
        /// The ref is only read here. oTools is set before InitializeComponent so that it is in
        /// place before any handler wired there can run.
        /// </summary>
        public frmUsageReport(ref Tools roTools)
        {
            oTools = roTools;
            InitializeComponent();
        }
        /// <summary>
        /// Builds start and end text for the picked range, runs the stored procedure, and binds the
        /// grid or clears it depending on the return code.
        /// </summary>
        private void FillData()
        {
            DataSet dsReport = new DataSet();
            string[] sCommand = new string[1];
            string sMsg = string.Empty;
            int iRetVal = 1;
            DateTime dtFrom,dtTO;
            string strFrom, strTo;

            // Formatting and then parsing again drops the time of day, so dtFrom is midnight of
            // the picked From date. The date conversions run before the try block, so a parse
            // failure escapes to the caller's handler.
            dtFrom = Convert.ToDateTime(dateTimePicker1.Value.ToString("yyy-MM-dd", System.Globalization.CultureInfo.CreateSpecificCulture("en-US")));
            dtTO = Convert.ToDateTime(dateTimePicker2.Value.ToString("dd/MMM/yyyy",System.Globalization.CultureInfo.CreateSpecificCulture("en-US")));

            // Adding 1439 minutes (23 h 59 min) to midnight of the To day makes the range include
            // that whole day up to its last minute.
            dtTO = dtTO.AddMinutes(1439);
            // The start-of-day text comes from literal characters in the format string and not
            // from dtFrom's time, while strTo takes its time from the 23:59 set on dtTO.
            strFrom=dtFrom.ToString("yyy-MM-dd 00:00:000 ",System.Globalization.CultureInfo.CreateSpecificCulture("en-US"));
            strTo = dtTO.ToString("yyy-MM-dd HH:mmm:ss", System.Globalization.CultureInfo.CreateSpecificCulture("en-US"));
            try
            {            
                // The single command string holds both values quoted inline, and GetData receives
                // it exactly as built.
                sCommand[0] = string.Format("*,EXEC SP_License_Usage_Report '{0}','{1}'", strFrom.ToString(), strTo.ToString());
                iRetVal = oTools.GetData(oTools.Native, sCommand, ref dsReport, ref sMsg);
                // A return of 1 means success. Only Tables[0] is shown, so its columns must
                // include LOG_DATE and PEAK_USAGE to fill the two grid columns.
                if (iRetVal == 1)
                {
                    grdLog.DataSource = dsReport.Tables[0].DefaultView;
                }
                else
                {
                    grdLog.DataSource = null;
                }
            }
            catch (Exception err)
            {
                try
                {
                    oTools.ErrorLog(err.ToString(), err.Message, string.Empty, this.Name, "Reports");
                }
                catch { }
                MessageBox.Show(err.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// FillData handles its own query errors, so this catch gets only what escapes it, such as
        /// the date conversions that run before its try block.
        /// </summary>
        private void tsbtnGenerate_Click(object sender, EventArgs e)
        {
            try
            {
                FillData();
            }
            catch (Exception err)
            {
                try
                {
                    oTools.ErrorLog(err.ToString(), err.Message, string.Empty, this.Name, "Reports");
                }
                catch { }
                MessageBox.Show(err.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Exports whatever rows the grid shows at that moment. If nothing has been generated, the
        /// empty grid is exported.
        /// </summary>
        private void btnExport_Click(object sender, EventArgs e)
        {
            try
            {
                string sExt = string.Empty;
                SaveFileDialog saveFileDialog = new SaveFileDialog();
                saveFileDialog.RestoreDirectory = true;
                saveFileDialog.OverwritePrompt = true;
                saveFileDialog.CheckFileExists = false;
                saveFileDialog.CheckPathExists = false;
                saveFileDialog.FileName = "User Log Search Results - " + DateTime.Now.ToString("dd-MMM-yyyy HHmmss");
                saveFileDialog.Filter = "Excel files (*.xls)|*.xls|PDF files (*.pdf)|*.pdf";
                if (saveFileDialog.ShowDialog() == DialogResult.OK)
                {
                    // Upper-casing the extension lets .xls and .XLS both match. Any other
                    // extension matches neither branch, and nothing is written.
                    sExt = System.IO.Path.GetExtension(saveFileDialog.FileName).ToUpper();
                    if (sExt == ".XLS") grdLog.ExportToXls(saveFileDialog.FileName);
                    else if (sExt == ".PDF") grdLog.ExportToPdf(saveFileDialog.FileName);
                }
            }
            catch (Exception err)
            {
                try
                {
                    oTools.ErrorLog(err.ToString(), err.Message, string.Empty, this.Name, "Reports");
                }
                catch { }
                MessageBox.Show(err.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Resets both pickers to the From date that GetDate returns and unbinds the grid, so
        /// nothing stale is left for export.
        /// </summary>
        private void tsbtnClear_Click(object sender, EventArgs e)
        {
            try
            {
                string sFrom = string.Empty;
                string sTo = string.Empty;
                int iRetVal = oTools.GetDate(ref sFrom, ref sTo);
                dateTimePicker1.Format = DateTimePickerFormat.Custom;
                dateTimePicker1.CustomFormat = "dd-MMM-yyyy";
                // Turning the value into yyyy/MM/dd and parsing it back removes any time part
                // before it reaches the picker.
                sFrom = Convert.ToDateTime(sFrom).ToString("yyyy/MM/dd",System.Globalization.CultureInfo.CreateSpecificCulture("en-US"));
                dateTimePicker1.Value = Convert.ToDateTime(sFrom);

                dateTimePicker2.Format = DateTimePickerFormat.Custom;
                dateTimePicker2.CustomFormat = "dd-MMM-yyyy";
                // The string from the earlier step is already exactly ten characters (yyyy/MM/dd),
                // so Substring(0, 10) keeps all of it. The To picker gets the same day as the From
                // picker.
                sFrom = Convert.ToDateTime(sFrom.Substring(0, 10)).ToString("yyyy/MM/dd",System.Globalization.CultureInfo.CreateSpecificCulture("en-US"));
                dateTimePicker2.Value = Convert.ToDateTime(sFrom);
                grdLog.DataSource = null;
            }
            catch (Exception err)
            {
                try
                {
                    oTools.ErrorLog(err.ToString(), err.Message, string.Empty, this.Name, "Reports");
                }
                catch { }
                MessageBox.Show(err.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Close raises FormClosing, so UIOperations.Close runs on this path too. Failures are only
        /// logged; no message box appears.
        /// </summary>
        private void btnClose_Click_1(object sender, EventArgs e)
        {
            try
            {
                this.Close();
            }
            catch (Exception err)
            {
                try
                {
                    oTools.ErrorLog(err.ToString(), err.Message, "btnClose_Click_1", this.Name, "Reports");
                }
                catch { }
            }
        }

        private void tsbClose_Click_1(object sender, EventArgs e)
        {
            try
            {
                this.Close();
            }
            catch (Exception err)
            {
                try
                {
                    oTools.ErrorLog(err.ToString(), err.Message, "tsbClose_Click_1", this.Name, "Reports");
                }
                catch { }
            }
        }

        /// <summary>
        /// Same minimise-and-hide steps as tsbMinimise_Click_1, but failures are logged and shown
        /// instead of ignored.
        /// </summary>
        private void tsbMinimise_Click(object sender, EventArgs e)
        {
            try
            {
                this.WindowState = FormWindowState.Minimized;
                // Hiding the form after minimising also removes it from view entirely, since the
                // form has ShowInTaskbar set to false.
                Hide();
            }
            catch (Exception err)
            {
                try
                {
                    oTools.ErrorLog(err.ToString(), err.Message, string.Empty, this.Name, "Reports");
                }
                catch { }
                MessageBox.Show(err.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        private void tsbRestore_Click(object sender, EventArgs e)
        {
            try
            {
                this.WindowState = FormWindowState.Normal;
                this.StartPosition = FormStartPosition.CenterScreen;
                this.Visible = true;
                // TopMost stays true after restore, so the form keeps sitting above other windows
                // until something resets it.
                this.TopMost = true;
                this.Refresh();
                this.BringToFront();
            }
            catch (Exception err)
            {
                try
                {
                    oTools.ErrorLog(err.ToString(), err.Message, string.Empty, this.Name, "Reports");
                }
                catch { }
                MessageBox.Show(err.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }

        }

        /// <summary>
        /// Every close path passes through here, handing the form and its caption to
        /// UIOperations.Close. An error is logged but does not cancel the close.
        /// </summary>
        private void frmUsageReport_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                UIOperations.Close(this.Text, this);
            }
            catch (Exception err)
            {
                try
                {
                    oTools.ErrorLog(err.ToString(), err.Message, "frmUsageReport_FormClosings", this.Name, "Reports");
                }
                catch { }

            }
        }

        private void label1_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// The minimise button is wired to this handler, which ignores any failure silently.
        /// </summary>
        private void tsbMinimise_Click_1(object sender, EventArgs e)
        {
            try
            {
                this.WindowState = FormWindowState.Minimized;
                Hide();
            }
            catch
            {
            }
        }

        /// <summary>
        /// The restore button is wired to this handler. It does the same steps as tsbRestore_Click
        /// without logging or messages.
        /// </summary>
        private void tsbRestore_Click_1(object sender, EventArgs e)
        {
            try
            {
                this.WindowState = FormWindowState.Normal;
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
            catch (Exception err)
            {
                try
                {
                    oTools.ErrorLog(err.ToString(), err.Message, "tsbClose_Click", this.Name, "Reports");
                }
                catch { }
            }
        }

        /// <summary>
        /// Runs after InitializeComponent, so column moving turns back on even though the designer
        /// setup turns it off.
        /// </summary>
        private void frmUsageReport_Load(object sender, EventArgs e)
        {
            try
            {
                gvLog.OptionsCustomization.AllowColumnMoving = true;
                gvLog.OptionsMenu.EnableColumnMenu = true;
                gvLog.OptionsMenu.EnableFooterMenu = true;

                // These buttons stand in for the window's own minimise, restore and close buttons
                // and show only while the form is maximized.
                if (this.WindowState == FormWindowState.Maximized)
                {
                    tsbMinimise.Visible = true;
                    tsbRestore.Visible = true;
                    tsbClose.Visible = true;
                }
                else
                {
                    tsbMinimise.Visible = false;
                    tsbRestore.Visible = false;
                    tsbClose.Visible = false;
                }
            }
            catch (Exception err)
            {
                try
                {
                    oTools.ErrorLog(err.ToString(), err.Message, string.Empty, this.Name, "Reports");
                }
                catch { }
            }
        }

        /// <summary>
        /// Repeats the Load check on every resize so the toolstrip buttons follow the window state
        /// after maximise or restore.
        /// </summary>
        private void frmUsageReport_Resize(object sender, EventArgs e)
        {
            try
            {
                if (this.WindowState == FormWindowState.Maximized)
                {
                    tsbMinimise.Visible = true;
                    tsbRestore.Visible = true;
                    tsbClose.Visible = true;
                }
                else
                {
                    tsbMinimise.Visible = false;
                    tsbRestore.Visible = false;
                    tsbClose.Visible = false;
                }
            }
            catch (Exception err)
            {
                try
                {
                    oTools.ErrorLog(err.ToString(), err.Message, "frmUsageReport_Resize", this.Name, "Reports");
                }
                catch { }
            }
        }

        /// <summary>
        /// Unlike the other handlers, this one has no try block, so anything ShowHelp_Event throws
        /// is not caught here.
        /// </summary>
        private void tsbHelp_Click(object sender, EventArgs e)
        {
            oTools.ShowHelp_Event();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout as three table rows: row 0 holds the toolstrip and date pickers, row 1
        /// the read-only grid, and row 2 a label. It binds gcDate to LOG_DATE shown as dd-MMM-yyyy,
        /// binds gcPeakUsage to PEAK_USAGE, and wires the button and form events. Most text, sizes
        /// and images come from the form's resources through ApplyResources.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmUsageReport));
            DevExpress.XtraGrid.GridLevelNode gridLevelNode1 = new DevExpress.XtraGrid.GridLevelNode();
            this.dateTimePicker2 = new DateTimePicker();
            this.lblTo = new Label();
            this.grdLog = new DevExpress.XtraGrid.GridControl();
            this.gvLog = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gcDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.riDate = new DevExpress.XtraEditors.Repository.RepositoryItemDateEdit();
            this.gcPeakUsage = new DevExpress.XtraGrid.Columns.GridColumn();
            this.panel1 = new Panel();
            this.toolStrip1 = new ToolStrip();
            this.tsbtnGenerate = new ToolStripButton();
            this.btnExport = new ToolStripButton();
            this.tsbtnClear = new ToolStripButton();
            this.btnClose = new ToolStripButton();
            this.tsbClose = new ToolStripButton();
            this.tsbRestore = new ToolStripButton();
            this.tsbMinimise = new ToolStripButton();
            this.tsbHelp = new ToolStripButton();
            this.lblFrom = new Label();
            this.dateTimePicker1 = new DateTimePicker();
            this.panel2 = new Panel();
            this.label1 = new Label();
            this.panel3 = new Panel();
            this.tlpUsageReport = new TableLayoutPanel();
            ((ISupportInitialize)(this.grdLog)).BeginInit();
            ((ISupportInitialize)(this.gvLog)).BeginInit();
            ((ISupportInitialize)(this.riDate)).BeginInit();
            ((ISupportInitialize)(this.riDate.CalendarTimeProperties)).BeginInit();
            this.panel1.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel3.SuspendLayout();
            this.tlpUsageReport.SuspendLayout();
            this.SuspendLayout();
            // 
            // dateTimePicker2
            // 
            resources.ApplyResources(this.dateTimePicker2, "dateTimePicker2");
            this.dateTimePicker2.Format = DateTimePickerFormat.Custom;
            this.dateTimePicker2.Name = "dateTimePicker2";
            // 
            // lblTo
            // 
            resources.ApplyResources(this.lblTo, "lblTo");
            this.lblTo.Name = "lblTo";
            // 
            // grdLog
            // 
            resources.ApplyResources(this.grdLog, "grdLog");
            gridLevelNode1.RelationName = "Level1";
            this.grdLog.LevelTree.Nodes.AddRange(new DevExpress.XtraGrid.GridLevelNode[] {
            gridLevelNode1});
            this.grdLog.MainView = this.gvLog;
            this.grdLog.Name = "grdLog";
            this.grdLog.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.riDate});
            this.grdLog.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvLog});
            // 
            // gvLog
            // 
            this.gvLog.Appearance.GroupRow.BackColor = ((Color)(resources.GetObject("gvLog.Appearance.GroupRow.BackColor")));
            this.gvLog.Appearance.GroupRow.Options.UseBackColor = true;
            this.gvLog.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gcDate,
            this.gcPeakUsage});
            this.gvLog.GridControl = this.grdLog;
            resources.ApplyResources(this.gvLog, "gvLog");
            this.gvLog.Name = "gvLog";
            this.gvLog.OptionsBehavior.Editable = false;
            this.gvLog.OptionsCustomization.AllowColumnMoving = false;
            this.gvLog.OptionsCustomization.AllowFilter = false;
            this.gvLog.OptionsMenu.EnableGroupPanelMenu = false;
            this.gvLog.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gvLog.OptionsSelection.EnableAppearanceHideSelection = false;
            this.gvLog.OptionsSelection.MultiSelect = true;
            this.gvLog.OptionsView.ColumnAutoWidth = false;
            this.gvLog.OptionsView.ShowGroupPanel = false;
            // 
            // gcDate
            // 
            resources.ApplyResources(this.gcDate, "gcDate");
            this.gcDate.ColumnEdit = this.riDate;
            this.gcDate.FieldName = "LOG_DATE";
            this.gcDate.Name = "gcDate";
            this.gcDate.OptionsColumn.AllowEdit = false;
            this.gcDate.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.gcDate.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
            // 
            // riDate
            // 
            resources.ApplyResources(this.riDate, "riDate");
            this.riDate.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("riDate.Buttons"))))});
            this.riDate.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.riDate.DisplayFormat.FormatString = "dd-MMM-yyyy";
            this.riDate.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.riDate.Name = "riDate";
            // 
            // gcPeakUsage
            // 
            this.gcPeakUsage.AppearanceCell.Options.UseTextOptions = true;
            this.gcPeakUsage.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            resources.ApplyResources(this.gcPeakUsage, "gcPeakUsage");
            this.gcPeakUsage.FieldName = "PEAK_USAGE";
            this.gcPeakUsage.Name = "gcPeakUsage";
            this.gcPeakUsage.OptionsColumn.AllowEdit = false;
            this.gcPeakUsage.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.toolStrip1);
            this.panel1.Controls.Add(this.lblTo);
            this.panel1.Controls.Add(this.lblFrom);
            this.panel1.Controls.Add(this.dateTimePicker1);
            this.panel1.Controls.Add(this.dateTimePicker2);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new ToolStripItem[] {
            this.tsbtnGenerate,
            this.btnExport,
            this.tsbtnClear,
            this.btnClose,
            this.tsbClose,
            this.tsbRestore,
            this.tsbMinimise,
            this.tsbHelp});
            resources.ApplyResources(this.toolStrip1, "toolStrip1");
            this.toolStrip1.Name = "toolStrip1";
            // 
            // tsbtnGenerate
            // 
            resources.ApplyResources(this.tsbtnGenerate, "tsbtnGenerate");
            this.tsbtnGenerate.Name = "tsbtnGenerate";
            this.tsbtnGenerate.Click += new EventHandler(this.tsbtnGenerate_Click);
            // 
            // btnExport
            // 
            resources.ApplyResources(this.btnExport, "btnExport");
            this.btnExport.Name = "btnExport";
            this.btnExport.Click += new EventHandler(this.btnExport_Click);
            // 
            // tsbtnClear
            // 
            resources.ApplyResources(this.tsbtnClear, "tsbtnClear");
            this.tsbtnClear.Name = "tsbtnClear";
            this.tsbtnClear.Click += new EventHandler(this.tsbtnClear_Click);
            // 
            // btnClose
            // 
            resources.ApplyResources(this.btnClose, "btnClose");
            this.btnClose.Name = "btnClose";
            this.btnClose.Click += new EventHandler(this.btnClose_Click_1);
            // 
            // tsbClose
            // 
            this.tsbClose.Alignment = ToolStripItemAlignment.Right;
            this.tsbClose.DisplayStyle = ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.tsbClose, "tsbClose");
            this.tsbClose.Name = "tsbClose";
            this.tsbClose.Click += new EventHandler(this.tsbClose_Click);
            // 
            // tsbRestore
            // 
            this.tsbRestore.Alignment = ToolStripItemAlignment.Right;
            this.tsbRestore.DisplayStyle = ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.tsbRestore, "tsbRestore");
            this.tsbRestore.Name = "tsbRestore";
            this.tsbRestore.Click += new EventHandler(this.tsbRestore_Click_1);
            // 
            // tsbMinimise
            // 
            this.tsbMinimise.Alignment = ToolStripItemAlignment.Right;
            this.tsbMinimise.DisplayStyle = ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.tsbMinimise, "tsbMinimise");
            this.tsbMinimise.Name = "tsbMinimise";
            this.tsbMinimise.Click += new EventHandler(this.tsbMinimise_Click_1);
            // 
            // tsbHelp
            // 
            resources.ApplyResources(this.tsbHelp, "tsbHelp");
            this.tsbHelp.Name = "tsbHelp";
            this.tsbHelp.Click += new EventHandler(this.tsbHelp_Click);
            // 
            // lblFrom
            // 
            resources.ApplyResources(this.lblFrom, "lblFrom");
            this.lblFrom.Name = "lblFrom";
            // 
            // dateTimePicker1
            // 
            resources.ApplyResources(this.dateTimePicker1, "dateTimePicker1");
            this.dateTimePicker1.Format = DateTimePickerFormat.Custom;
            this.dateTimePicker1.Name = "dateTimePicker1";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.grdLog);
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            this.label1.Click += new EventHandler(this.label1_Click);
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.label1);
            resources.ApplyResources(this.panel3, "panel3");
            this.panel3.Name = "panel3";
            // 
            // tlpUsageReport
            // 
            resources.ApplyResources(this.tlpUsageReport, "tlpUsageReport");
            this.tlpUsageReport.Controls.Add(this.panel3, 0, 2);
            this.tlpUsageReport.Controls.Add(this.panel1, 0, 0);
            this.tlpUsageReport.Controls.Add(this.panel2, 0, 1);
            this.tlpUsageReport.Name = "tlpUsageReport";
            // 
            // frmUsageReport
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.tlpUsageReport);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.Name = "frmUsageReport";
            this.ShowInTaskbar = false;
            this.FormClosing += new FormClosingEventHandler(this.frmUsageReport_FormClosing);
            this.Load += new EventHandler(this.frmUsageReport_Load);
            this.Resize += new EventHandler(this.frmUsageReport_Resize);
            ((ISupportInitialize)(this.grdLog)).EndInit();
            ((ISupportInitialize)(this.gvLog)).EndInit();
            ((ISupportInitialize)(this.riDate.CalendarTimeProperties)).EndInit();
            ((ISupportInitialize)(this.riDate)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.tlpUsageReport.ResumeLayout(false);
            this.ResumeLayout(false);
        }

    }
}
