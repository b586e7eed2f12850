/*
 * Collects values for a report view's variable parameters and turns them into a filter for a
 * hybrid report. On load, FillData reads the parameter rows, their list-of-values rows and the
 * view's config row into one shared DataSet, and binds the first table to the tree list. As the
 * user moves between rows, the value column's editor is swapped by FIELD_TYPE, and edits land in
 * that table's SELECTED_VALUE and SELECTED_ID columns. View Report commits the pending edit and
 * builds an AND-joined condition string from every row with a value. It then hands that string to
 * CustomReport.ViewHybridReport and closes only when that call returns 1.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Reflection;
using System.Globalization;

namespace Reports
{
    /// <summary>
    /// Dialog for entering variable report parameters. Every handler uses oTools for logging and
    /// message captions. The overloads that take a Shared.Tools give that field a value; the
    /// parameterless constructor leaves it null.
    /// </summary>
    public class frmVariableParamforHybrid : System.Windows.Forms.Form
    {
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnViewReport;
        private DevExpress.XtraTreeList.TreeList xtlVariablePM;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn1;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcRepPM;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcValue;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit repIBtn;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlFieldType;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repICHKSingle;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repCMB;
        private DevExpress.XtraEditors.Repository.RepositoryItemDateEdit repDate;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repTXT;
        private DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit repInupd;
        private System.Windows.Forms.Panel panel2;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcIsSingle;

      

        #region"Global declarations"
        public Shared.Tools oTools = null;
        /// <summary>
        /// View whose parameters are edited. It is spliced into all three queries in FillData and
        /// passed on to the report. It stays -1 until one of the parameterised constructors sets
        /// it.
        /// </summary>
        int iViewID = -1;
        /// <summary>
        /// Shared state for the whole form. Table 0 has one row per variable parameter and is the
        /// tree's data source, so editor changes write straight into it. Table 1 holds
        /// list-of-values rows, read by the combo setup and by GenWhereQuery. Table 2 is only
        /// checked for having at least one row.
        /// </summary>
        DataSet oDsHybridParams = new DataSet();
        /// <summary>
        /// Output format and the template id below are passed unchanged to ViewHybridReport.
        /// </summary>
        int iOutputFormat = -1;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcSelectedID;
        int iTemplateId = 0;
        /// <summary>
        /// Copied onto the CustomReport created in ViewReport before the report is shown.
        /// </summary>
        public bool bIsOpenWith = false;
        string sReportName = string.Empty;
        #endregion

        #region" Function(s) "
        private System.ComponentModel.IContainer components = null;
       
        public frmVariableParamforHybrid()
        {
            InitializeComponent();
        }
        /// <summary>
        /// The Tools reference is only read from the ref parameter, so the field holds the caller's
        /// instance.
        /// </summary>
        public frmVariableParamforHybrid(ref Shared.Tools roTools, int riViewID, int iOutput, int iTempId)
        {
            InitializeComponent();
            oTools = roTools;
            iViewID = riViewID;
            iOutputFormat = iOutput ;
            iTemplateId = iTempId;
        }

        public frmVariableParamforHybrid(ref Shared.Tools roTools, int riViewID,  int iOutput, int iTempId, string rsReportName)
        {
            InitializeComponent();
            oTools = roTools;
            iViewID = riViewID;
            iOutputFormat = iOutput;
            iTemplateId = iTempId;
            sReportName = rsReportName;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// FillData catches and reports its own errors, so this catch only sees failures from the
        /// CWEIManager setup. The form does the same thing whatever Initialise returns.
        /// </summary>
        private void frmVariableParamforHybrid_Load(object sender, EventArgs e)
        {

            try
            {
                FillData();
                Shared.CWEIManager oCWEIManager;
                object obj;
                oCWEIManager = new Shared.CWEIManager(ref oTools);
                obj = this;
                string resourceName = string.Empty;

                if (oCWEIManager.Initialise(Assembly.GetExecutingAssembly().ManifestModule.Name, this.Name, ref obj, ref resourceName) == 1)
                {
                }

            }
            catch (Exception ex)
            {

                MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

            }

        }
        /// <summary>
        /// Loads the parameter data and binds it to the tree. Any failure is logged and shown, and
        /// the form is left without rows or with partial setup.
        /// </summary>
        private void FillData()
        {
            string[] sSQLS = new string[3];
            string sError = string.Empty;
            int rtn = 0;
            try
            {
                // Only parameters flagged IS_VARIABLE=1 for this view are read. The two empty
                // columns give the grid a place to store the user's value and any id returned by
                // the search dialog.
                sSQLS[0] = "*,SELECT RT.FIELD_ID, RT.TABLE_VIEW, RT.FIELD_NAME,RT.FIELD_DESC,RT.FIELD_TYPE, RT.SQL,'' as SELECTED_VALUE,'' as SELECTED_ID,RP.IS_SINGLE FROM REPORT_TABLE_VIEW_FIELDS RT INNER JOIN REPORT_PARAMETERS RP ON RT.FIELD_ID=RP.PARM_ID WHERE RP.VIEW_ID=" + iViewID + " and RP.IS_VARIABLE=1";
                // List-of-values rows for every field of the view's table, not just the variable
                // ones. Callers later filter them by FIELD_ID.
                sSQLS[1] = "*,SELECT RVL.FIELD_ID, RVL.LOV_VALUE, RVL.INT_LOV  FROM REPORT_TABLE_VIEW_LOV RVL  inner join REPORT_TABLE_VIEW_FIELDS TVF on  TVF.FIELD_ID=RVL.FIELD_ID  inner join REPORT_CONFIG_VIEW RCV on RCV.TABLE_VIEW_NAME=TVF.TABLE_VIEW   WHERE RCV.VIEW_ID=" + iViewID ;
                sSQLS[2] = "*,SELECT TEMPLATE_ID,OUTPUT_FORMAT FROM REPORT_CONFIG_VIEW where VIEW_ID= " + iViewID;

                // The results are read as tables 0, 1 and 2 in query order. A return of zero or
                // less counts as failure, and sError becomes the shown message.
                rtn = oTools.GetData(oTools.Native, sSQLS, ref this.oDsHybridParams, ref sError);
                if (rtn <= 0) throw new Exception(sError);
                // With no variable parameters there is nothing to edit, so loading stops here with
                // a message.
                if (oDsHybridParams == null || oDsHybridParams.Tables.Count == 0 || oDsHybridParams.Tables[0].Rows.Count == 0) throw new Exception("There are no parameters assigned.");
                if (oDsHybridParams.Tables[2].Rows.Count == 0)
                {
                    throw new Exception("Failed to retrieve report details.");
                }
                this.xtlVariablePM.KeyFieldName = "FIELD_Id";
                xtlVariablePM.DataSource = oDsHybridParams.Tables[0].DefaultView;
                // The search handler is attached only after every check above passes. If one
                // throws, the button editor stays unhooked. Load runs once per form, so the
                // handler is attached once.
                this.repIBtn.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(repIBtn_Click);
            }
            catch (Exception ex)
            {
                try
                {
                    // Logging failures are swallowed so the message box still appears.
                    oTools.ErrorLog(ex.ToString(), ex.Message, "FillData", this.Name, "Report");
                }
                catch { }
                MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            finally
            {
                sSQLS = null;
            }
        } 

        /// <summary>
        /// Chooses the value column's editor from the selected row's FIELD_TYPE. Type 4 gets the
        /// search button, 3 a combo of that field's list values, 2 a date picker, 0 a spin editor,
        /// and any other type a text box. The row is taken from Selection[0], not from the event's
        /// node. The editor is assigned to the whole column.
        /// </summary>
        private void xtlVariablePM_FocusedNodeChanged(object sender, DevExpress.XtraTreeList.FocusedNodeChangedEventArgs e)
        {
            try
            {
                if (this.xtlVariablePM.Selection.Count > 0)
                {
                    if (this.xtlVariablePM.Selection[0]["FIELD_TYPE"].ToString().Equals("4"))
                    {
                        this.xtlVariablePM.Columns["SELECTED_VALUE"].ColumnEdit = this.repIBtn;
                    }
                    else if (this.xtlVariablePM.Selection[0]["FIELD_TYPE"].ToString().Equals("3"))
                    {
                        DataRow[] rows = null;
                        int fieldId = 0;
                        int.TryParse(this.xtlVariablePM.Selection[0]["FIELD_ID"].ToString(), out fieldId);

                        // Without list-of-values rows the method returns early, and the column
                        // keeps whatever editor it had before.
                        if (this.oDsHybridParams == null || this.oDsHybridParams.Tables.Count < 2 || this.oDsHybridParams.Tables[1].Rows.Count == 0) return;
                        rows = this.oDsHybridParams.Tables[1].Select(" FIELD_ID=" + fieldId);
                        // The combo is cleared each time so it shows only the current field's
                        // values. A field with no matching rows gets an empty list.
                        this.repCMB.Items.Clear();
                        if (rows != null && rows.Length > 0)
                        {
                            for (int i = 0; i < rows.Length; i++)
                            {
                                this.repCMB.Items.Add(rows[i]["LOV_VALUE"]);
                            }
                        }
                        this.xtlVariablePM.Columns["SELECTED_VALUE"].ColumnEdit = this.repCMB;
                    }
                    else if (this.xtlVariablePM.Selection[0]["FIELD_TYPE"].ToString().Equals("2"))
                    {
                        this.xtlVariablePM.Columns["SELECTED_VALUE"].ColumnEdit = this.repDate;
                    }
                    else if (this.xtlVariablePM.Selection[0]["FIELD_TYPE"].ToString().Equals("0"))
                    {
                        // repInupd is unlocked before use, as is repTXT, which the designer sets
                        // to read-only.
                        this.repInupd.ReadOnly = false;
                        this.xtlVariablePM.Columns["SELECTED_VALUE"].ColumnEdit = this.repInupd;
                    }
                    else
                    {
                        repTXT.ReadOnly = false;
                        this.xtlVariablePM.Columns["SELECTED_VALUE"].ColumnEdit = this.repTXT;
                    }
                }
            }
            catch (Exception ex)
            {

                MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "xtlVariablePM_FocusedNodeChanged", this.Name, "Custom Reports");
                }
                catch { }
            }
            finally
            {
                
            }
        }

        /// <summary>
        /// Commits the picked date into the row at once. It then moves focus to the next row when
        /// there is more than one, which runs the editor selection again in FocusedNodeChanged.
        /// </summary>
        private void repDate_DateTimeChanged(object sender, EventArgs e)
        {
            try
            {
                xtlVariablePM.PostEditor();
                if (xtlVariablePM.Nodes.Count > 1)
                    xtlVariablePM.FocusedNode = xtlVariablePM.FocusedNode.NextNode;
            }
            catch (Exception ex)
            {
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "repDate_DateTimeChanged", this.Name, "Report");
                }
                catch { }
                MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            finally
            {
            }
        }  
       
        private void btnViewReport_Click(object sender, EventArgs e)
        {
            try
            {
                // PostEditor pushes a value still held in the active editor into the DataTable.
                // Without it, the last typed value would be missing from the filter.
                xtlVariablePM.PostEditor();
                ViewReport();
                
            }
            catch (Exception ex)
            {
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "btnViewReport_Click", this.Name, "Report");
                }
                catch { }
                MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// Builds the filter and opens the report. The form closes only on a successful report
        /// call.
        /// </summary>
        void ViewReport()
        {
            StringBuilder oSbQuery = new StringBuilder();
            try
            {
                // GenWhereQuery shows its own error and returns -1, so returning here is enough.
                if (GenWhereQuery(ref oSbQuery) != 1) return;
                CustomReport rpt = new CustomReport(ref oTools);
                rpt.bIsOpenWith = this.bIsOpenWith;
                // When the report call returns anything but 1, the form stays open so the user can
                // change values and try again.
                if (rpt.ViewHybridReport(iViewID, iTemplateId ,iOutputFormat,  oSbQuery) == 1)
                {
                 
                    this.Close();
                    
                }

               
            }
            catch (Exception ex)
            {
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "ViewReport", this.Name, "Report");
                }
                catch { }
                MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            finally
            {
                oSbQuery = null;
            }
        }
        /// <summary>
        /// Appends one parenthesised group per row whose SELECTED_VALUE is non-blank, joining
        /// groups with AND, and returns 1. On an exception it logs, shows the message and returns
        /// -1. Rows with blank values add nothing, so no entries means an empty string. Example:
        /// FIELD_NAME CODE, a type other than 0, 2 or 3, IS_SINGLE 0, value "A,B" and no
        /// SELECTED_ID. That gives " ( CODE = N'A'  OR CODE = N'B'  ) ", with each piece passed
        /// through CompileSQL first.
        /// </summary>
        int GenWhereQuery(ref StringBuilder oSbQuery)
        {
            DataRow[] rows = null;
            DataRow[] rowsSelValues = null;
            string sFilterdVal = string.Empty;
            string date = string.Empty;
            int iIsSingle = 0;
            string[] filtterVal = null;
            try
            {
                xtlVariablePM.PostEditor();
                // TRIM in the filter means values made only of spaces are skipped as well.
                rowsSelValues = this.oDsHybridParams.Tables[0].Select("SELECTED_VALUE is not NULL and TRIM(SELECTED_VALUE) <> '' ");

                if (rowsSelValues.Length > 0)
                {
                    for (int i = 0; i < rowsSelValues.Length; i++)
                    {
                        iIsSingle = 0;
                        sFilterdVal = string.Empty;
                        sFilterdVal = rowsSelValues[i]["SELECTED_VALUE"].ToString();
                        // The AND goes before every group except the first, because the builder
                        // stays empty until the first group is added.
                        if (oSbQuery.ToString().Length > 0)
                        {
                            oSbQuery.Append("  AND ");
                        }
                        int.TryParse(rowsSelValues[i]["IS_SINGLE"].ToString(), out iIsSingle);
                        // Only an IS_SINGLE of exactly 1 keeps the value whole. A 0, blank or
                        // unparsable flag splits it on commas. The split pieces are used only by
                        // the final branch.
                        if (iIsSingle != 1)
                        {
                            filtterVal = sFilterdVal.Split(',');
                        }
                        else
                        {
                            filtterVal = new string[1];
                            filtterVal[0] = sFilterdVal;
                        }
                        oSbQuery.Append(" ( ");

                        // The chosen day becomes a range from 00:00:00.000 to 23:59:59.000 on that
                        // day, written with an en-US month abbreviation. A value that won't
                        // convert throws "Invalid date.". The enclosing catch then writes FIELD =
                        // NULL instead of ending the method.
                        if (rowsSelValues[i]["FIELD_TYPE"].ToString().Equals("2"))
                        {
                            date = string.Empty; 
                            try
                            {
                                try
                                {
                                    date = Convert.ToDateTime(rowsSelValues[i]["SELECTED_VALUE"].ToString()).ToString("yyyy/MMM/dd", CultureInfo.CreateSpecificCulture("en-US"));
                                }
                                catch (Exception)
                                {
                                    throw new Exception("Invalid date.");
                                }

                                oSbQuery.Append(rowsSelValues[i]["FIELD_NAME"].ToString() + " BETWEEN  N'" + date + " 00:00:00.000' and  N'" + date + " 23:59:59.000'");
                            }
                            catch
                            {
                                oSbQuery.Append(rowsSelValues[i]["FIELD_NAME"].ToString() + " = NULL" );
                            }
                            
                            
                        }
                        else if (rowsSelValues[i]["FIELD_TYPE"].ToString().Equals("3"))
                        {
                           
                            if (this.oDsHybridParams !=null && this.oDsHybridParams.Tables.Count >= 2 && this.oDsHybridParams.Tables[1].Rows.Count > 0)
                            {
                                // The displayed text must exist among this field's list values.
                                // CompileSQL is applied to it before it goes into the Select
                                // filter.
                                rows = this.oDsHybridParams.Tables[1].Select(" FIELD_ID=" + rowsSelValues[i]["FIELD_ID"].ToString() + " and LOV_VALUE='" + oTools.CompileSQL(rowsSelValues[i]["SELECTED_VALUE"].ToString()) + "' ");
                                if (rows != null && rows.Length > 0)
                                {
                                    // DOC_STATUS uses fixed label-to-number pairs written here
                                    // instead of the INT_LOV column.
                                    if (rowsSelValues[i]["FIELD_NAME"].ToString().Equals("DOC_STATUS"))
                                    {
                                        if (rowsSelValues[i]["SELECTED_VALUE"].ToString().Trim().Equals("Released"))
                                        {
                                            oSbQuery.Append(" DOC_STATUS=3   ");
                                        }
                                        else if (rowsSelValues[i]["SELECTED_VALUE"].ToString().Trim().Equals("Issued"))
                                        {
                                            oSbQuery.Append(" DOC_STATUS=1");
                                        }
                                        else if (rowsSelValues[i]["SELECTED_VALUE"].ToString().Trim().Equals("Obsolete"))
                                        {
                                            oSbQuery.Append("   DOC_STATUS = 4 ");
                                        }
                                        else if (rowsSelValues[i]["SELECTED_VALUE"].ToString().Trim().Equals("Work In Progress"))
                                        {
                                            oSbQuery.Append(" DOC_STATUS = 0");
                                        }
                                    }
                                    else
                                    {
                                        for (int count = 0; count < rows.Length; count++)
                                        {
                                            // Compares trimmed texts and writes the first matching
                                            // row's INT_LOV, not the display text, as a quoted
                                            // value.
                                            if (rowsSelValues[i]["SELECTED_VALUE"].ToString().Trim().Equals(rows[count]["LOV_VALUE"].ToString().Trim()))
                                            {
                                                oSbQuery.Append(rowsSelValues[i]["FIELD_NAME"].ToString().Trim() + " =  N'" +oTools.CompileSQL(  rows[count]["INT_LOV"].ToString().Trim()) + "'");
                                                break;
                                            }
                                        }
                                    }
                                }
                            }
                             
                        }
                        else if (rowsSelValues[i]["FIELD_TYPE"].ToString().Equals("0"))
                        {
                            long lNumValue;
                            // The value is parsed as a whole number with invariant culture and
                            // written unquoted. Text that isn't a whole number becomes FIELD =
                            // NULL.
                            if (long.TryParse(rowsSelValues[i]["SELECTED_VALUE"].ToString().Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out lNumValue))
                                oSbQuery.Append(rowsSelValues[i]["FIELD_NAME"].ToString() + " = " + lNumValue.ToString(CultureInfo.InvariantCulture));
                            else
                                oSbQuery.Append(rowsSelValues[i]["FIELD_NAME"].ToString() + " = NULL");
                        }
                        else
                        {
                            // An id string set by the search dialog is appended unchanged as the
                            // entire condition, replacing the FIELD = value comparisons.
                            if (rowsSelValues[i]["SELECTED_ID"].ToString().Trim().Length > 0)
                            {
                                oSbQuery.Append(rowsSelValues[i]["SELECTED_ID"].ToString());
                            }
                            else
                            {
                                // Each piece becomes an equality on FIELD_NAME, and the pieces are
                                // joined with OR, so a multi-value entry matches any of them.
                                for (int icount = 0; icount < filtterVal.Length; icount++)
                                {
                                    if (icount > 0)
                                    {
                                        oSbQuery.Append(" OR ");
                                    }
                                    oSbQuery.Append(rowsSelValues[i]["FIELD_NAME"].ToString() + " = N'" + oTools.CompileSQL(filtterVal[icount].ToString()) + "' ");
                                }

                            }
                        }
                        oSbQuery.Append(" ) ");


                    }
                }
                return 1;
            }
            catch (Exception ex)
            {
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "GenWhereQuery", this.Name, "Report");
                }
                catch { }
                MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return -1;
            }
            finally
            {
                rows = null;
                rowsSelValues = null;
            }
        }

      
        #endregion
        /// <summary>
        /// Opens the search dialog for the selected row, passing its SQL, IS_SINGLE and FIELD_NAME,
        /// and waits for it modally. The chosen value always overwrites SELECTED_VALUE. SELECTED_ID
        /// changes only when the dialog's sAct is non-blank, so an earlier id otherwise stays and
        /// GenWhereQuery will still use it. Rows with an empty SQL column do nothing.
        /// </summary>
        private void repIBtn_Click(object sender, System.EventArgs e)
        {
            string sAct = string.Empty;
            string selValue = string.Empty;
            int iIsSingle=0;
            string sFilterFld = string.Empty;
            try
            {
                
                if (this.xtlVariablePM.Selection.Count > 0)
                {

                    if (this.xtlVariablePM.Selection[0]["SQL"].ToString().Length > 0)
                    {
                        int.TryParse(this.xtlVariablePM.Selection[0]["IS_SINGLE"].ToString(), out iIsSingle);
                        sFilterFld = this.xtlVariablePM.Selection[0]["FIELD_NAME"].ToString();                        
                        frmDynamicSearch frmDynSearch = new frmDynamicSearch(ref oTools, this.xtlVariablePM.Selection[0]["SQL"].ToString(), iIsSingle, sFilterFld);
                        frmDynSearch.ShowDialog();
                        this.xtlVariablePM.Selection[0]["SELECTED_VALUE"] = frmDynSearch.sSelValue;
                        if(frmDynSearch.sAct.Trim().Length>0 )this.xtlVariablePM.Selection[0]["SELECTED_ID"] = frmDynSearch.sAct;
                        frmDynSearch.Dispose();
                    }

                }
            }
            catch (Exception ex)
            {
                try
                {
                    this.oTools.ErrorLog(ex.ToString(), ex.Message, "repIBtn_Click", this.Name, "Report");
                }
                catch { }
                // Errors with an empty message are logged but not shown.
                if (ex.Message.Length > 0) MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            finally
            {
                sAct = null;
            }
        }

        /// <summary>
        /// Releases the designer's components container, then lets the base form dispose its
        /// controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmVariableParamforHybrid));
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnViewReport = new System.Windows.Forms.Button();
            this.xtlVariablePM = new DevExpress.XtraTreeList.TreeList();
            this.treeListColumn1 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tlcRepPM = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tlcValue = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.repIBtn = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.tlFieldType = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tlcIsSingle = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tlcSelectedID = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.repCMB = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.repDate = new DevExpress.XtraEditors.Repository.RepositoryItemDateEdit();
            this.repTXT = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.repInupd = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
            this.repICHKSingle = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xtlVariablePM)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repIBtn)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repCMB)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repDate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repDate.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repTXT)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repInupd)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repICHKSingle)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.panel2);
            this.panel1.Controls.Add(this.xtlVariablePM);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.btnCancel);
            this.panel2.Controls.Add(this.btnViewReport);
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnViewReport
            // 
            resources.ApplyResources(this.btnViewReport, "btnViewReport");
            this.btnViewReport.Name = "btnViewReport";
            this.btnViewReport.UseVisualStyleBackColor = true;
            this.btnViewReport.Click += new System.EventHandler(this.btnViewReport_Click);
            // 
            // xtlVariablePM
            // 
            this.xtlVariablePM.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.treeListColumn1,
            this.tlcRepPM,
            this.tlcValue,
            this.tlFieldType,
            this.tlcIsSingle,
            this.tlcSelectedID});
            resources.ApplyResources(this.xtlVariablePM, "xtlVariablePM");
            this.xtlVariablePM.Name = "xtlVariablePM";
            this.xtlVariablePM.OptionsMenu.EnableColumnMenu = false;
            this.xtlVariablePM.OptionsMenu.EnableFooterMenu = false;
            this.xtlVariablePM.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.xtlVariablePM.OptionsSelection.EnableAppearanceFocusedRow = false;
            this.xtlVariablePM.OptionsView.ShowRoot = false;
            this.xtlVariablePM.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repIBtn,
            this.repCMB,
            this.repDate,
            this.repTXT,
            this.repInupd,
            this.repICHKSingle});
            this.xtlVariablePM.FocusedNodeChanged += new DevExpress.XtraTreeList.FocusedNodeChangedEventHandler(this.xtlVariablePM_FocusedNodeChanged);
            // 
            // treeListColumn1
            // 
            resources.ApplyResources(this.treeListColumn1, "treeListColumn1");
            this.treeListColumn1.FieldName = "FIELD_ID";
            this.treeListColumn1.Name = "treeListColumn1";
            // 
            // tlcRepPM
            // 
            resources.ApplyResources(this.tlcRepPM, "tlcRepPM");
            this.tlcRepPM.FieldName = "FIELD_DESC";
            this.tlcRepPM.Name = "tlcRepPM";
            this.tlcRepPM.OptionsColumn.AllowEdit = false;
            this.tlcRepPM.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.tlcRepPM.OptionsColumn.ReadOnly = true;
            this.tlcRepPM.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // tlcValue
            // 
            resources.ApplyResources(this.tlcValue, "tlcValue");
            this.tlcValue.ColumnEdit = this.repIBtn;
            this.tlcValue.FieldName = "SELECTED_VALUE";
            this.tlcValue.Name = "tlcValue";
            this.tlcValue.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.tlcValue.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // repIBtn
            // 
            resources.ApplyResources(this.repIBtn, "repIBtn");
            this.repIBtn.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.repIBtn.Name = "repIBtn";
            this.repIBtn.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // tlFieldType
            // 
            resources.ApplyResources(this.tlFieldType, "tlFieldType");
            this.tlFieldType.FieldName = "FIELD_TYPE";
            this.tlFieldType.Name = "tlFieldType";
            this.tlFieldType.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.tlFieldType.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // tlcIsSingle
            // 
            resources.ApplyResources(this.tlcIsSingle, "tlcIsSingle");
            this.tlcIsSingle.FieldName = "IS_SINGLE";
            this.tlcIsSingle.Name = "tlcIsSingle";
            this.tlcIsSingle.OptionsColumn.AllowEdit = false;
            this.tlcIsSingle.OptionsColumn.AllowMove = false;
            this.tlcIsSingle.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.tlcIsSingle.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // tlcSelectedID
            // 
            resources.ApplyResources(this.tlcSelectedID, "tlcSelectedID");
            this.tlcSelectedID.FieldName = "SELECTED_ID";
            this.tlcSelectedID.Name = "tlcSelectedID";
            this.tlcSelectedID.OptionsColumn.AllowEdit = false;
            this.tlcSelectedID.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.tlcSelectedID.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // repCMB
            // 
            resources.ApplyResources(this.repCMB, "repCMB");
            this.repCMB.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repCMB.Buttons"))))});
            this.repCMB.Name = "repCMB";
            this.repCMB.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // repDate
            // 
            resources.ApplyResources(this.repDate, "repDate");
            this.repDate.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repDate.Buttons"))))});
            this.repDate.DisplayFormat.FormatString = "dd/MMM/yyyy";
            this.repDate.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.repDate.EditFormat.FormatString = "dd/MMM/yyyy";
            this.repDate.EditFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.repDate.Name = "repDate";
            this.repDate.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.repDate.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.repDate.DateTimeChanged += new System.EventHandler(this.repDate_DateTimeChanged);
            // 
            // repTXT
            // 
            resources.ApplyResources(this.repTXT, "repTXT");
            this.repTXT.Name = "repTXT";
            this.repTXT.ReadOnly = true;
            // 
            // repInupd
            // 
            resources.ApplyResources(this.repInupd, "repInupd");
            this.repInupd.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.repInupd.IsFloatValue = false;
            this.repInupd.Mask.EditMask = resources.GetString("repInupd.Mask.EditMask");
            this.repInupd.MaxLength = 6;
            this.repInupd.MaxValue = new decimal(new int[] {
            100000,
            0,
            0,
            0});
            this.repInupd.Name = "repInupd";
            // 
            // repICHKSingle
            // 
            resources.ApplyResources(this.repICHKSingle, "repICHKSingle");
            this.repICHKSingle.Name = "repICHKSingle";
            this.repICHKSingle.ValueChecked = 1;
            this.repICHKSingle.ValueUnchecked = 0;
            // 
            // frmVariableParamforHybrid
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmVariableParamforHybrid";
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.frmVariableParamforHybrid_Load);
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.xtlVariablePM)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repIBtn)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repCMB)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repDate.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repDate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repTXT)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repInupd)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repICHKSingle)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
