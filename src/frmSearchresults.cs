/*
 * Result grid in which most reports end. It shows the rows of the first table of the DataSet it is
 * given, one column per data column, with the captions the caller passes for its custom, stage or
 * property columns (a name array beside a caption array of the same order). The report name, when
 * given, becomes the title. Save View writes the grid's column layout to ResultView.xml in the
 * cache folder and hands that file to frmSaveViews, which stores it as a named view of the report
 * kind given by the int argument.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Windows.Forms;
using Shared;

namespace Reports
{
    /// <summary>
    /// Constructors only record the rows, the captions and the stage order, and the Load handler
    /// builds the grid columns from them. Every AddCaptions and AddOrder call therefore has to run
    /// before the form is shown, and each constructor calls Init because the Load handler reads
    /// what Init stores.
    /// </summary>
    public class frmSearchresults : System.Windows.Forms.Form
    {
        /// <summary>
        /// Helper stored by Init. The Load handler and Save View use it to log errors, to read the
        /// application name and message texts, and to find the user's data folder for the layout
        /// file.
        /// </summary>
        private Tools oTools;
        /// <summary>Rows shown in the grid; the first table of the DataSet the caller gives.</summary>
        private DataSet oDsResult = null;
        /// <summary>Report kind; frmSaveViews files saved views under it (REPORT_VIEW.REPORT_TYPE).</summary>
        private int iReportType = -1;
        /// <summary>
        /// Title of the form. If it stays empty, the Load handler uses the VIEW_NAME of the first
        /// row, and if that is missing too the designer title remains.
        /// </summary>
        private string sReportName = string.Empty;
        /// <summary>Caption of a column by its name, from the name and caption arrays of the caller.</summary>
        private Dictionary<string, string> oCaptions = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        /// <summary>Columns the caller names in order (stage columns); they follow the others in this order.</summary>
        private List<string> oOrderedColumns = new List<string>();
        /// <summary>Columns that carry the report name and kind on the first row only.</summary>
        private static readonly string[] asHiddenColumns = { "VIEW_NAME", "REPORT_TYPE" };

        private DevExpress.XtraGrid.GridControl grdResults;
        private DevExpress.XtraGrid.Views.Grid.GridView gvResults;
        private System.Windows.Forms.Panel pnlButtons;
        private System.Windows.Forms.Button btnSaveView;
        private System.Windows.Forms.Button btnClose;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// With no captions and no order, each column is headed by its data column name and shown
        /// in table order.
        /// </summary>
        public frmSearchresults(DataSet oDs, ref Tools roTools, int iReportType)
        {
            InitializeComponent();
            Init(oDs, ref roTools, iReportType, string.Empty);
        }

        /// <summary>Rows of a saved recent report (bFromRecent), read back from its file.</summary>
        public frmSearchresults(DataSet oDs, ref Tools roTools, bool bFromRecent, int iReportType)
        {
            InitializeComponent();
            Init(oDs, ref roTools, iReportType, string.Empty);
        }

        /// <summary>
        /// The name is passed by reference but only read; Init stores a null as an empty string.
        /// </summary>
        public frmSearchresults(DataSet oDs, ref Tools roTools, int iReportType, ref string sReportNames)
        {
            InitializeComponent();
            Init(oDs, ref roTools, iReportType, sReportNames);
        }

        /// <summary>sStageColumns: comma-separated stage columns, shown after the others in that order.</summary>
        public frmSearchresults(DataSet oDs, ref Tools roTools, int iReportType, string sStageColumns)
        {
            InitializeComponent();
            // Split keeps blanks and padding: "S1, S2,,S1" gives "S1", " S2", "" and "S1".
            // AddOrder trims these, drops the blank and the repeat, and leaves S1 then S2.
            AddOrder(sStageColumns.Split(','));
            Init(oDs, ref roTools, iReportType, string.Empty);
        }

        public frmSearchresults(DataSet oDs, ref Tools roTools, int iReportType, ref string[] sStageNames)
        {
            InitializeComponent();
            AddOrder(sStageNames);
            Init(oDs, ref roTools, iReportType, string.Empty);
        }

        public frmSearchresults(DataSet oDs, ref Tools roTools, int iReportType, ref string[] sStageNames, ref string sReportNames)
        {
            InitializeComponent();
            AddOrder(sStageNames);
            Init(oDs, ref roTools, iReportType, sReportNames);
        }

        public frmSearchresults(DataSet oDs, ref Tools roTools, ref string[] arrColumns, ref string[] arrCaptions, int iReportType, ref string sReportNames)
        {
            InitializeComponent();
            AddCaptions(arrColumns, arrCaptions);
            Init(oDs, ref roTools, iReportType, sReportNames);
        }

        /// <summary>
        /// Two column-name arrays followed by their two caption arrays (document and task, or
        /// project and project type).
        /// </summary>
        public frmSearchresults(DataSet oDs, ref Tools roTools, ref string[] sColumns1, ref string[] sColumns2, ref string[] sCaptions1, ref string[] sCaptions2, int iReportType)
        {
            InitializeComponent();
            // Both pairs go into one dictionary, so a column named in both arrays takes its
            // caption from the second pair.
            AddCaptions(sColumns1, sCaptions1);
            AddCaptions(sColumns2, sCaptions2);
            Init(oDs, ref roTools, iReportType, string.Empty);
        }

        public frmSearchresults(DataSet oDs, ref Tools roTools, ref string[] sColumns1, ref string[] sColumns2, ref string[] sCaptions1, ref string[] sCaptions2, ref string sReportNames, int iReportType)
        {
            InitializeComponent();
            AddCaptions(sColumns1, sCaptions1);
            AddCaptions(sColumns2, sCaptions2);
            Init(oDs, ref roTools, iReportType, sReportNames);
        }

        public frmSearchresults(DataSet oDs, ref Tools roTools, ref string[] sColumns1, ref string[] sColumns2, ref string[] sCaptions1, ref string[] sCaptions2, int iReportType, string sReportNames)
        {
            InitializeComponent();
            AddCaptions(sColumns1, sCaptions1);
            AddCaptions(sColumns2, sCaptions2);
            Init(oDs, ref roTools, iReportType, sReportNames);
        }

        public frmSearchresults(DataSet oDs, ref Tools roTools, ref string[] sColumns1, ref string[] sColumns2, ref string[] sCaptions1, ref string[] sCaptions2, int iReportType, string sEmpty, ref string sReportNames)
        {
            InitializeComponent();
            AddCaptions(sColumns1, sCaptions1);
            AddCaptions(sColumns2, sCaptions2);
            // sEmpty becomes the title only when sReportNames is null or empty.
            Init(oDs, ref roTools, iReportType, string.IsNullOrEmpty(sReportNames) ? sEmpty : sReportNames);
        }

        /// <summary>
        /// Stage columns and their captions come as two comma-separated lists of the same order;
        /// the custom property columns and their names as two arrays.
        /// </summary>
        public frmSearchresults(DataSet oDs, ref Tools roTools, int iReportType, string sStageColumns, string sStageCaptions, string[] arrCustomPropColumns, string[] arrCustomPropNames, ref string sViewName)
        {
            InitializeComponent();
            string[] asStageColumns = sStageColumns.Split(',');
            // Stage captions are added before the custom property captions, so a name in both
            // lists is headed by its custom property name; only the stage list sets the order.
            AddCaptions(asStageColumns, sStageCaptions.Split(','));
            AddOrder(asStageColumns);
            AddCaptions(arrCustomPropColumns, arrCustomPropNames);
            Init(oDs, ref roTools, iReportType, sViewName);
        }

        /// <summary>
        /// Pairs names and captions by index and stops at the shorter array, so a name without a
        /// caption keeps its own name as heading. A pair with a blank name or caption is skipped,
        /// and a later pair for the same name, compared without case, replaces the earlier caption.
        /// Example: names {"A","B","C"} with captions {"First",""} store only A → First.
        /// </summary>
        private void AddCaptions(string[] asColumns, string[] asCaptions)
        {
            if (asColumns == null || asCaptions == null) return;
            for (int i = 0; i < asColumns.Length && i < asCaptions.Length; i++)
            {
                if (asColumns[i].Trim().Length > 0 && asCaptions[i].Trim().Length > 0)
                    oCaptions[asColumns[i].Trim()] = asCaptions[i].Trim();
            }
        }

        /// <summary>
        /// Keeps the first place of each trimmed name and drops blanks. The repeat test here is
        /// case-sensitive, unlike the caption lookup.
        /// </summary>
        private void AddOrder(string[] asColumns)
        {
            if (asColumns == null) return;
            foreach (string sColumn in asColumns)
            {
                if (sColumn.Trim().Length > 0 && !oOrderedColumns.Contains(sColumn.Trim()))
                    oOrderedColumns.Add(sColumn.Trim());
            }
        }

        /// <summary>
        /// Stores the arguments for the Load handler. A null report name becomes empty, so the
        /// Length tests there need no null check.
        /// </summary>
        private void Init(DataSet oDs, ref Tools roTools, int iReportType, string sReportNames)
        {
            oTools = roTools;
            oDsResult = oDs;
            this.iReportType = iReportType;
            sReportName = sReportNames ?? string.Empty;
        }

        /// <summary>
        /// Binds the rows and builds one grid column per data column: the caption the caller gave,
        /// else the column name; the ordered columns last in their order; the name and kind
        /// columns hidden.
        /// </summary>
        private void frmSearchresults_Load(object sender, EventArgs e)
        {
            List<DevExpress.XtraGrid.Columns.GridColumn> oColumns = new List<DevExpress.XtraGrid.Columns.GridColumn>();
            try
            {
                // Without a table the handler returns before any column is built, leaving the grid
                // empty and the title unchanged.
                if (oDsResult == null || oDsResult.Tables.Count == 0) return;
                DataTable oDtResult = oDsResult.Tables[0];
                // The caller's name wins. VIEW_NAME is read only when the caller gave no name and
                // the table has at least one row.
                if (sReportName.Length == 0 && oDtResult.Columns.Contains("VIEW_NAME") && oDtResult.Rows.Count > 0)
                    sReportName = oDtResult.Rows[0]["VIEW_NAME"].ToString();
                if (sReportName.Length > 0) this.Text = sReportName;

                // oShown is the display order: the other columns in table order, then the ordered
                // columns in the caller's order. Example: columns ID, VIEW_NAME, S2, NAME, S1 with
                // order S1, S2 give ID, NAME, S1, S2.
                List<DataColumn> oShown = new List<DataColumn>();
                foreach (DataColumn oDc in oDtResult.Columns)
                {
                    // Both tests compare names with case. A stage column whose table name differs
                    // from the given name only in case is therefore not held back here and keeps
                    // its table position.
                    if (Array.IndexOf(asHiddenColumns, oDc.ColumnName) < 0 && !oOrderedColumns.Contains(oDc.ColumnName))
                        oShown.Add(oDc);
                }
                foreach (string sColumn in oOrderedColumns)
                {
                    // DataColumnCollection lookups ignore case, so the oShown test keeps a column
                    // like that from being added twice. Stage names absent from the table are
                    // skipped.
                    if (oDtResult.Columns.Contains(sColumn) && !oShown.Contains(oDtResult.Columns[sColumn]))
                        oShown.Add(oDtResult.Columns[sColumn]);
                }

                // Each data column gets a grid column, hidden ones included, so they stay in
                // gvResults.Columns and are written to the saved layout as not visible.
                gvResults.Columns.Clear();
                foreach (DataColumn oDc in oDtResult.Columns)
                {
                    DevExpress.XtraGrid.Columns.GridColumn oColumn = new DevExpress.XtraGrid.Columns.GridColumn();
                    oColumn.FieldName = oDc.ColumnName;
                    // The ordinal gives each grid column a distinct name.
                    oColumn.Name = "gc" + oDc.Ordinal;
                    // The lookup ignores case, because oCaptions was built with OrdinalIgnoreCase.
                    oColumn.Caption = oCaptions.ContainsKey(oDc.ColumnName) ? oCaptions[oDc.ColumnName] : oDc.ColumnName;
                    oColumn.OptionsColumn.AllowEdit = false;
                    oColumns.Add(oColumn);
                }
                gvResults.Columns.AddRange(oColumns.ToArray());
                foreach (DevExpress.XtraGrid.Columns.GridColumn oColumn in oColumns)
                {
                    // A column missing from oShown is hidden. The others get positions 0, 1, 2 …
                    // in oShown order, so the list built above decides the order the user sees.
                    int iShown = oShown.IndexOf(oDtResult.Columns[oColumn.FieldName]);
                    oColumn.Visible = iShown >= 0;
                    if (iShown >= 0) oColumn.VisibleIndex = iShown;
                }
                grdResults.DataSource = oDtResult;
                // Save View is turned off when nothing is visible, for example when the table
                // holds only VIEW_NAME and REPORT_TYPE.
                btnSaveView.Enabled = oShown.Count > 0;
            }
            catch (Exception ex)
            {
                // Logging sits in its own try, so a failure there cannot stop the warning from
                // being shown.
                try { oTools.ErrorLog(ex.ToString(), ex.Message, "frmSearchresults_Load", this.Name, "Reports"); }
                catch { }
                MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Writes the column layout (field name, caption, visibility, position, width) to
        /// ResultView.xml in the cache folder and opens frmSaveViews on it for this report kind.
        /// </summary>
        private void btnSaveView_Click(object sender, EventArgs e)
        {
            string sCachePath = string.Empty;
            string sLayoutFile = string.Empty;
            DataSet oDsLayout = new DataSet("ResultView");
            try
            {
                // One row per grid column, in gvResults.Columns order, which is table order. The
                // on-screen order travels in VISIBLE_INDEX, and hidden columns are included with
                // VISIBLE false.
                DataTable oDtLayout = oDsLayout.Tables.Add("COLUMNS");
                oDtLayout.Columns.Add("FIELD_NAME", typeof(string));
                oDtLayout.Columns.Add("CAPTION", typeof(string));
                oDtLayout.Columns.Add("VISIBLE", typeof(bool));
                oDtLayout.Columns.Add("VISIBLE_INDEX", typeof(int));
                oDtLayout.Columns.Add("WIDTH", typeof(int));
                for (int i = 0; i < gvResults.Columns.Count; i++)
                {
                    DevExpress.XtraGrid.Columns.GridColumn oColumn = gvResults.Columns[i];
                    oDtLayout.Rows.Add(oColumn.FieldName, oColumn.Caption, oColumn.Visible, oColumn.VisibleIndex, oColumn.Width);
                }
                sCachePath = Path.Combine(Convert.ToString(oTools.LocalUserAppDataPath), "Cache");
                // CreateDirectory does nothing when the folder exists, so repeated saves need no
                // existence check.
                Directory.CreateDirectory(sCachePath);
                // Each save writes the same file name, replacing the previous layout before
                // frmSaveViews reads it.
                sLayoutFile = Path.Combine(sCachePath, "ResultView.xml");
                // WriteSchema stores the column types with the data, so VISIBLE and VISIBLE_INDEX
                // read back as bool and int rather than text.
                oDsLayout.WriteXml(sLayoutFile, XmlWriteMode.WriteSchema);

                frmSaveViews oFrmSaveViews = new frmSaveViews(sLayoutFile, iReportType, ref oTools);
                oFrmSaveViews.StartPosition = FormStartPosition.CenterParent;
                oFrmSaveViews.ShowDialog(this);
                // A form shown with ShowDialog is not disposed when it closes, hence the explicit
                // Dispose once the dialog returns.
                oFrmSaveViews.Dispose();
            }
            catch (Exception ex)
            {
                try { oTools.ErrorLog(ex.ToString(), ex.Message, "btnSaveView_Click", this.Name, "Reports"); }
                catch { }
                // The text from GetMessage comes first and the exception message follows after a
                // blank line.
                MessageBox.Show(oTools.GetMessage("Failed to save view.", 2100078, true) + "\n\n" + ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// This button is the form's CancelButton, so Esc also lands here.
        /// </summary>
        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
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
        /// ColumnAutoWidth is off, so columns keep their own widths (the values Save View records)
        /// and the grid scrolls sideways instead of squeezing them. The grid is added before the
        /// button panel, so the panel docks at the bottom first and the grid fills the rest.
        /// </summary>
        private void InitializeComponent()
        {
            this.grdResults = new DevExpress.XtraGrid.GridControl();
            this.gvResults = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.pnlButtons = new System.Windows.Forms.Panel();
            this.btnSaveView = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.pnlButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // grdResults
            // 
            this.grdResults.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdResults.MainView = this.gvResults;
            this.grdResults.Name = "grdResults";
            this.grdResults.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { this.gvResults });
            // 
            // gvResults
            // 
            this.gvResults.GridControl = this.grdResults;
            this.gvResults.Name = "gvResults";
            this.gvResults.OptionsBehavior.Editable = false;
            this.gvResults.OptionsView.ColumnAutoWidth = false;
            this.gvResults.OptionsView.ShowGroupPanel = false;
            // 
            // pnlButtons
            // 
            this.pnlButtons.Controls.Add(this.btnSaveView);
            this.pnlButtons.Controls.Add(this.btnClose);
            this.pnlButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlButtons.Size = new System.Drawing.Size(790, 40);
            this.pnlButtons.Name = "pnlButtons";
            // 
            // btnSaveView
            // 
            this.btnSaveView.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.btnSaveView.Location = new System.Drawing.Point(596, 8);
            this.btnSaveView.Name = "btnSaveView";
            this.btnSaveView.Size = new System.Drawing.Size(90, 24);
            this.btnSaveView.Text = "Save View";
            this.btnSaveView.UseVisualStyleBackColor = true;
            this.btnSaveView.Click += new System.EventHandler(this.btnSaveView_Click);
            // 
            // btnClose
            // 
            this.btnClose.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.Location = new System.Drawing.Point(692, 8);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(90, 24);
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // frmSearchresults
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(790, 480);
            this.Controls.Add(this.grdResults);
            this.Controls.Add(this.pnlButtons);
            this.MinimizeBox = false;
            this.Name = "frmSearchresults";
            this.ShowInTaskbar = false;
            this.Text = "Search Results";
            this.Load += new System.EventHandler(this.frmSearchresults_Load);
            this.pnlButtons.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
