/*
 * Dialog that lists, saves and deletes named result-view layouts for one report type. Saving
 * checks the name, copies the layout file under that name, stores the copy through DocumentTools
 * and inserts a REPORT_VIEW row linking the name, file id and report type. The Load handler
 * reloads REPORT_VIEW into oDsViews and binds it to the tree list; it runs on opening and again
 * after every save. Deleting removes the REPORT_VIEW row first, then the stored document, then the
 * node. Focus or click on a node copies its name into the text box.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using Shared;
using Utilities;
using System.IO;
using Shared.NucleusEnumerators.Document;

namespace Reports
{
	/// <summary>
	/// Summary description for frmSaveViews.
	/// </summary>
	public class frmSaveViews : System.Windows.Forms.Form
	{
        private Tools oTools;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.Button btnDelete;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label lblViewName;
        private System.Windows.Forms.TextBox txtViewName;
        private System.Windows.Forms.Button btnClear;
        private DevExpress.XtraTreeList.TreeList xtlSaveViews;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcfileid;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcviewName;
        /// <summary>
        /// Path of the layout file to copy on save; saving fails while it names no existing file.
        /// </summary>
        private string sFilePath = "";
        /// <summary>
        /// Table bound to the tree list, refilled by each call to frmSaveViews_Load.
        /// </summary>
        private DataSet oDsViews = new DataSet();
        /// <summary>
        /// Report type used to filter, check and insert REPORT_VIEW rows; constructors without
        /// viCall leave it at -1.
        /// </summary>
        private int iCallFrom = -1;
        private System.ComponentModel.IContainer components = null;

        public frmSaveViews(ref Tools roTools)
        {
            InitializeComponent();
            oTools = roTools;
        }
        public frmSaveViews(string vsFilePath, ref Tools roTools)
        {
            InitializeComponent();
            oTools = roTools;
            sFilePath = vsFilePath;
        }
        public frmSaveViews(string vsFilePath, int viCall, ref Tools roTools)
        {
            InitializeComponent();
            oTools = roTools;
            sFilePath = vsFilePath;
            iCallFrom = viCall;
        }

        private void btnSave_Click(object sender, System.EventArgs e)
        {
            // oTools and DocumentTools calls return 1 on success and place their error text in
            // sMessageCode.
            int iReturnValue = 1;
            int iFileId = 0;
            string sMessageCode = "";
            string sFilters = "";
            string sServerFilePath = "";
            string[] saValues = new string[2];
            string[] saFields = new string[2];
            DataRow oDataRow;
            DataSet oDsReportViews = new DataSet();
            DataRow[] orows = null;
            DocumentTools oDocumentTools = new DocumentTools(ref oTools);
            try
            {
                // Whitespace-only names are rejected here, before any other check.
                if (txtViewName.Text.Trim() == "")
                {
                    throw (new Exception(oTools.GetMessage("Cannot save view without name", 2100076, true)));
                }
                if (txtViewName.Text.Trim() != string.Empty)
                    if (oTools.FindIllegalCharacters(sFilters, ref sMessageCode) < 1)
                        throw (new Exception(sMessageCode));
                if (txtViewName.Text.ToString().Trim().Contains("|"))
                {
                    throw (new Exception(oTools.GetMessage("Cannot save view with pipe character", 2100076, true)));
                }
                if (oTools.FindIllegalCharacters(txtViewName.Text, ref sMessageCode) < 1) throw (new Exception(sMessageCode));
                // Loads the existing views of this report type, so the duplicate check below sees
                // current database rows and not the bound list.
                saValues[0] = "*,SELECT VIEW_NAME,   FILE_ID  FROM REPORT_VIEW WHERE REPORT_TYPE=" + iCallFrom + " ORDER BY VIEW_NAME ";
                iReturnValue = oTools.GetData(oTools.Native, saValues, ref oDsReportViews, ref sMessageCode);
                if (iReturnValue != 1)
                    throw (new Exception(sMessageCode));
                // When no table comes back, an empty one with the two columns is built so the
                // Select below still runs and finds no match.
                if (!(oDsReportViews.Tables.Count > 0))
                {
                    oDsReportViews.Tables.Add(new DataTable());
                    oDsReportViews.Tables[0].Columns.Add(new DataColumn("VIEW_NAME", typeof(string)));
                    oDsReportViews.Tables[0].Columns.Add(new DataColumn("FILE_ID", typeof(int)));
                }
                // Exact match on the trimmed name within this report type; any hit stops the save
                // before any file work.
                orows = oDsReportViews.Tables[0].Select("VIEW_NAME='" + oTools.CompileSQL(txtViewName.Text.ToString().Trim()) + "'");
                if (orows.Length != 0)
                    throw (new Exception(oTools.GetMessage("View name already exist in the list", 2100076, true)));
                sServerFilePath = sFilePath;
                // Nothing is copied or stored unless the source layout file exists.
                if (!System.IO.File.Exists(sServerFilePath))
                    throw (new Exception(oTools.GetMessage("Failed to copy the view layout file", 2100077, true)));
                // Every "ResultView" in the whole path is replaced by the view name, e.g.
                // C:\Temp\ResultView.xml with name Monthly becomes C:\Temp\Monthly.xml; a path
                // without that text stays unchanged.
                sServerFilePath = sServerFilePath.Replace("ResultView", txtViewName.Text.ToString().Trim());
                System.IO.File.Copy(sFilePath, sServerFilePath, true);
                // Stores the copied file as a view-layout document and returns its new id in
                // iFileId; that id is what the catch block uses to undo the store.
                iReturnValue = oDocumentTools.Add_File(ref iFileId, sServerFilePath, ref sMessageCode, DocumentType.Liaison_View_Layout);
                if (iReturnValue != 1)
                    throw (new Exception(sMessageCode));
                // The N-prefixed literal keeps the name as Unicode text; FILE_ID ties the row to
                // the stored document.
                saValues[0] = "INSERT INTO REPORT_VIEW (VIEW_NAME,  FILE_ID,REPORT_TYPE) VALUES( N'" + oTools.CompileSQL(txtViewName.Text.ToString().Trim()) + "',  " + iFileId + "," + iCallFrom + ")";
                iReturnValue = oTools.ExecuteSQL(oTools.Native, saValues, ref saFields, ref sMessageCode);
                if (iReturnValue != 1)
                    throw (new Exception(sMessageCode));
                MessageBox.Show(oTools.GetMessage("View saved successfully.", 2100078, true), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                if (!(oDsReportViews.Tables.Count > 0))
                {
                    oDsReportViews.Tables.Add(new DataTable());
                    oDsReportViews.Tables[0].Columns.Add(new DataColumn("VIEW_NAME", typeof(string)));
                    oDsReportViews.Tables[0].Columns.Add(new DataColumn("FILE_ID", typeof(int)));
                }
                oDsReportViews.AcceptChanges();
                oDataRow = oDsReportViews.Tables[0].NewRow();
                oDataRow["VIEW_NAME"] = txtViewName.Text.ToString().Trim();
                oDataRow["FILE_ID"] = iFileId;
                oDsReportViews.Tables[0].Rows.Add(oDataRow);
                oDsReportViews.AcceptChanges();
                // Reloads the bound list from the database so the new view shows in name order.
                frmSaveViews_Load(sender, e);
            }
            catch (Exception ex)
            {
                try { oTools.ErrorLog(ex.ToString(), ex.Message, "", this.Name, "Reports"); }
                catch { }
                // If the document was already stored when a later step failed, it is removed so no
                // stored file is left without a REPORT_VIEW row.
                try
                {
                    if (iFileId > 0)
                        oDocumentTools.Remove_File(iFileId, ref sMessageCode);
                }
                catch { }
                MessageBox.Show(oTools.GetMessage("Failed to save view.", 2100078, true) + "\n\n" + ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Also called directly from btnSave_Click to refresh the list after a save.
        /// </summary>
        private void frmSaveViews_Load(object sender, System.EventArgs e)
        {
            int iReturnValue = -1;
            string sMessageCode = "";
            string[] saValues = new string[1];
            saValues[0] = "";
            try
            {
                saValues[0] = "*,SELECT VIEW_NAME,   FILE_ID  FROM REPORT_VIEW WHERE REPORT_TYPE=" + iCallFrom + " ORDER BY VIEW_NAME ";
                iReturnValue = oTools.GetData(oTools.Native, saValues, ref oDsViews, ref sMessageCode);
                if (iReturnValue != 1)
                    throw (new Exception(sMessageCode));
                // With no result table the list keeps its previous binding and the Delete button
                // keeps its state.
                if (oDsViews == null || oDsViews.Tables.Count == 0) { return; }
                // FILE_ID is made the primary key, so the loaded rows must carry distinct file
                // ids.
                oDsViews.Tables[0].PrimaryKey = new DataColumn[] { oDsViews.Tables[0].Columns["FILE_ID"] };
                xtlSaveViews.KeyFieldName = "FILE_Id";
                xtlSaveViews.DataSource = oDsViews.Tables[0].DefaultView;
                // Delete is enabled only while at least one view is listed.
                if (xtlSaveViews.Nodes.Count <= 0)
                {
                    btnDelete.Enabled = false;
                }
                else
                {
                    btnDelete.Enabled = true;
                }
            }
            catch (Exception ex)
            {
                try { oTools.ErrorLog(ex.ToString(), ex.Message, "", this.Name, "Reports"); }
                catch { }
                MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
        private void btnClear_Click(object sender, System.EventArgs e)
        {
            try
            {
                txtViewName.Text = "";
                this.xtlSaveViews.Refresh();
                // Focusing the first node can raise FocusedNodeChanged, which puts that node's
                // name back into the text box.
                xtlSaveViews.FocusedNode = xtlSaveViews.Nodes.FirstNode;
            }
            catch (Exception ex)
            {
            }
        }

        private void btnDelete_Click_1(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Steps run in order: confirm, delete the REPORT_VIEW row, remove the stored document,
        /// then drop the node; a failure at any step stops the later ones and shows the error.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            int iFileId = 0;
            string sMessageCode = "";
            string[] saValues = new string[1];
            string[] saFields = new string[1];
            int iRowAffected = -1;
            try
            {
                // The No button is the default, so pressing Enter does not delete.
                if (MessageBox.Show(oTools.GetMessage("Are you sure to remove the selected view ?", 1100349, false), oTools.ApplicationName, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                {
                    if (xtlSaveViews.Selection[0] != null)
                    {
                        string sValue = xtlSaveViews.Selection[0]["VIEW_NAME"].ToString();
                        // Rows with an empty name are skipped without any change.
                        if (sValue != "")
                        {
                            iFileId = Convert.ToInt32(xtlSaveViews.Selection[0]["FILE_ID"].ToString());
                            DocumentTools oDocumentTools = new DocumentTools(ref oTools);
                            saValues[0] = "DELETE FROM REPORT_VIEW WHERE FILE_ID =" + iFileId;
                            iRowAffected = oTools.ExecuteSQL(oTools.Native, saValues, ref saFields, ref sMessageCode);
                            // Exactly one affected row counts as success, since FILE_ID identifies
                            // a single view.
                            // The row is deleted before the document, so a failed row delete leaves
                            // the row and the file in place.
                            if (iRowAffected != 1)
                                throw (new Exception(sMessageCode));
                            iRowAffected = oDocumentTools.Remove_File(iFileId, ref sMessageCode);
                            if (iRowAffected != 1)
                                throw (new Exception(sMessageCode));
                            txtViewName.Text = "";
                            // The node is removed from the tree list directly instead of reloading
                            // from the database.
                            xtlSaveViews.DeleteNode((DevExpress.XtraTreeList.Nodes.TreeListNode)this.xtlSaveViews.Selection[0]);
                            xtlSaveViews.EndCurrentEdit();
                            xtlSaveViews.Refresh();
                            if (xtlSaveViews.Nodes.Count <= 0)
                            {
                                btnDelete.Enabled = false;
                            }
                            else
                            {
                                btnDelete.Enabled = true;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                try { oTools.ErrorLog(ex.ToString(), ex.Message, "", this.Name, "Reports"); }
                catch { }
                MessageBox.Show(oTools.GetMessage("Failed to delete view.", 2100073, true) + "\n\n" + ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            // Runs after both success and failure, so the cursor is always reset and oTools.Msg is
            // always called.
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
            oTools.Msg();
        }

        private void btnClose_Click(object sender, System.EventArgs e)
        {
            try
            {
                Close();
            }
            catch (Exception ex)
            {
            }
        }

        private void xtlSaveViews_SelectionChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Keeps the name box in step with the focused node, e.g. after keyboard navigation or
        /// clearing.
        /// </summary>
        private void xtlSaveViews_FocusedNodeChanged(object sender, DevExpress.XtraTreeList.FocusedNodeChangedEventArgs e)
        {
            try
            {
                // With no selected node the text box is left unchanged.
                if (xtlSaveViews.Selection.Count > 0)
                {
                    txtViewName.Text = xtlSaveViews.Selection[0]["VIEW_NAME"].ToString();
                }
            }
            catch (Exception ex)
            {
                try { oTools.ErrorLog(ex.ToString(), ex.Message, "", this.Name, "Reports"); }
                catch { }
            }
        }

        private void xtlSaveViews_Click(object sender, EventArgs e)
        {
            try
            {
                // Only copies when the list has nodes.
                if (xtlSaveViews.Nodes.Count > 0)
                {
                    txtViewName.Text = xtlSaveViews.Selection[0]["VIEW_NAME"].ToString();
                }

            }
            catch (Exception ex)
            {
                try { oTools.ErrorLog(ex.ToString(), ex.Message, "", this.Name, "Reports"); }
                catch { }
                MessageBox.Show(ex.Message);
            }
        }
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only on explicit disposal are the designer components released; base disposal always
			// runs.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSaveViews));
            this.btnClose = new System.Windows.Forms.Button();
            this.btnDelete = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.xtlSaveViews = new DevExpress.XtraTreeList.TreeList();
            this.tlcfileid = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tlcviewName = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnClear = new System.Windows.Forms.Button();
            this.lblViewName = new System.Windows.Forms.Label();
            this.txtViewName = new System.Windows.Forms.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this.xtlSaveViews)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnClose
            // 
            resources.ApplyResources(this.btnClose, "btnClose");
            this.btnClose.Name = "btnClose";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnDelete
            // 
            resources.ApplyResources(this.btnDelete, "btnDelete");
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // btnSave
            // 
            resources.ApplyResources(this.btnSave, "btnSave");
            this.btnSave.Name = "btnSave";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // xtlSaveViews
            // 
            this.xtlSaveViews.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.tlcfileid,
            this.tlcviewName});
            resources.ApplyResources(this.xtlSaveViews, "xtlSaveViews");
            this.xtlSaveViews.Name = "xtlSaveViews";
            this.xtlSaveViews.OptionsBehavior.Editable = false;
            this.xtlSaveViews.OptionsMenu.EnableColumnMenu = false;
            this.xtlSaveViews.OptionsMenu.EnableFooterMenu = false;
            this.xtlSaveViews.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.xtlSaveViews.OptionsView.ShowRoot = false;
            this.xtlSaveViews.FocusedNodeChanged += new DevExpress.XtraTreeList.FocusedNodeChangedEventHandler(this.xtlSaveViews_FocusedNodeChanged);
            this.xtlSaveViews.SelectionChanged += new System.EventHandler(this.xtlSaveViews_SelectionChanged);
            this.xtlSaveViews.Click += new System.EventHandler(this.xtlSaveViews_Click);
            // 
            // tlcfileid
            // 
            resources.ApplyResources(this.tlcfileid, "tlcfileid");
            this.tlcfileid.FieldName = "FILE_ID";
            this.tlcfileid.Name = "tlcfileid";
            this.tlcfileid.OptionsColumn.AllowEdit = false;
            this.tlcfileid.OptionsColumn.AllowFocus = false;
            this.tlcfileid.OptionsColumn.AllowMove = false;
            this.tlcfileid.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // tlcviewName
            // 
            resources.ApplyResources(this.tlcviewName, "tlcviewName");
            this.tlcviewName.FieldName = "VIEW_NAME";
            this.tlcviewName.Name = "tlcviewName";
            this.tlcviewName.OptionsColumn.AllowEdit = false;
            this.tlcviewName.OptionsColumn.AllowFocus = false;
            this.tlcviewName.OptionsColumn.AllowMove = false;
            this.tlcviewName.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btnClear);
            this.panel1.Controls.Add(this.btnSave);
            this.panel1.Controls.Add(this.btnDelete);
            this.panel1.Controls.Add(this.btnClose);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // btnClear
            // 
            resources.ApplyResources(this.btnClear, "btnClear");
            this.btnClear.Name = "btnClear";
            this.btnClear.UseVisualStyleBackColor = true;
            this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
            // 
            // lblViewName
            // 
            resources.ApplyResources(this.lblViewName, "lblViewName");
            this.lblViewName.Name = "lblViewName";
            // 
            // txtViewName
            // 
            resources.ApplyResources(this.txtViewName, "txtViewName");
            this.txtViewName.Name = "txtViewName";
            // 
            // frmSaveViews
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.txtViewName);
            this.Controls.Add(this.lblViewName);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.xtlSaveViews);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmSaveViews";
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.frmSaveViews_Load);
            ((System.ComponentModel.ISupportInitialize)(this.xtlSaveViews)).EndInit();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
		#endregion
	}
}
