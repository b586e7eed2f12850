/*
 * Asks for the values of the variable criteria (IS_VARIABLE = 1) of a stored-procedure report
 * before it runs, one editor per criterion by its SELECTION_TYPE (0 text, 1 yes/no, 2 date, 3 and 4
 * a list read with the criterion's SQL, the project picked in the project search, 5 number), filled
 * with the saved value. OK writes the values into the criteria rows the way the report editor
 * stores them and hands the rows to frmSPBRSelectedReportCriteria, which runs the report through
 * cSPBRBizLogics.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Globalization;
using System.Windows.Forms;

namespace Reports.SPBR
{
    /// <summary>
    /// The variable criteria are written back into the same rows of oDs in place, so the caller's
    /// DataSet holds the entered values after OK.
    /// </summary>
    public class frmSPBRVariableParameters : System.Windows.Forms.Form
    {
        private Shared.Tools oTools = null;
        private DataSet oDs = null;
        /// <summary>
        /// Passed on by reference to the criteria dialog, which uses it to choose between the saved
        /// PDF setting and asking the user.
        /// </summary>
        private bool bIsOpen = false;
        private string sReportName = string.Empty;
        /// <summary>Editor of each variable criterion row.</summary>
        private Dictionary<DataRow, Control> oEditors = new Dictionary<DataRow, Control>();
        /// <summary>
        /// Starts with zero rows; Load adds one auto-sized row per variable criterion, with the
        /// name in column 0 and the editor in column 1.
        /// </summary>
        private System.Windows.Forms.TableLayoutPanel tlpCriteria;
        private System.Windows.Forms.Panel pnlButtons;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// rbIsOpen is copied, so nothing written to it later reaches the caller's variable.
        /// </summary>
        public frmSPBRVariableParameters(ref Shared.Tools roTools, DataSet roDs, ref bool rbIsOpen, string rsReportName)
        {
            InitializeComponent();
            oTools = roTools;
            oDs = roDs;
            bIsOpen = rbIsOpen;
            sReportName = rsReportName;
        }

        /// <summary>The "open with" path: the criteria dialog then asks for the output format.</summary>
        public frmSPBRVariableParameters(ref Shared.Tools roTools, DataSet roDs, string rsReportName)
        {
            InitializeComponent();
            oTools = roTools;
            oDs = roDs;
            // False sends the criteria dialog down the path where the user picks Excel or PDF.
            bIsOpen = false;
            sReportName = rsReportName;
        }

        /// <summary>
        /// Criteria that are not variable get no editor and keep their saved values, and they still
        /// go to the report with the others. If the loop throws, for example when a criterion's
        /// list SQL fails, the catch ends it, and the criteria after that one show no editor and
        /// keep their saved values.
        /// </summary>
        private void frmSPBRVariableParameters_Load(object sender, EventArgs e)
        {
            try
            {
                if (sReportName.Length > 0) this.Text = sReportName;
                // Without criteria the form stays empty, and OK passes oDs on unchanged.
                if (oDs == null || oDs.Tables.Count == 0) return;
                foreach (DataRow oDr in oDs.Tables[0].Select("IS_VARIABLE=1"))
                {
                    Label lblName = new Label();
                    lblName.AutoSize = true;
                    lblName.Anchor = AnchorStyles.Left;
                    lblName.Text = oDr["PARAM_NAME"].ToString();
                    Control oEditor = CreateEditor(oDr);
                    oEditor.Anchor = AnchorStyles.Left | AnchorStyles.Right;
                    // The row count is raised first so that RowCount - 1 is the index of the new
                    // row.
                    tlpCriteria.RowCount = tlpCriteria.RowCount + 1;
                    tlpCriteria.RowStyles.Add(new RowStyle(SizeType.AutoSize));
                    tlpCriteria.Controls.Add(lblName, 0, tlpCriteria.RowCount - 1);
                    tlpCriteria.Controls.Add(oEditor, 1, tlpCriteria.RowCount - 1);
                    // The row object is the key, so btnOK_Click writes each value straight into
                    // its own criterion row.
                    oEditors[oDr] = oEditor;
                }
            }
            catch (Exception ex)
            {
                try { oTools.ErrorLog(ex.ToString(), ex.Message, "frmSPBRVariableParameters_Load", this.Name, "Reports"); }
                catch { }
                MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// A null or non-numeric SELECTION_TYPE parses as 0, which gets the plain text box.
        /// </summary>
        private static int SelectionType(DataRow oDr)
        {
            int iType = 0;
            int.TryParse(oDr["SELECTION_TYPE"].ToString(), out iType);
            return iType;
        }

        /// <summary>The editor of one criterion, holding its saved value.</summary>
        private Control CreateEditor(DataRow oDr)
        {
            string sValue = oDr["SELECTED_VALUE"].ToString();
            string sSelectedId = oDr["SELECTED_ID"].ToString();
            switch (SelectionType(oDr))
            {
                case 1:
                    {
                        ComboBox cmbYesNo = new ComboBox();
                        cmbYesNo.DropDownStyle = ComboBoxStyle.DropDownList;
                        // The blank item stands for no value. At OK it is read through Text and
                        // trimmed, so it is saved as an empty string.
                        cmbYesNo.Items.AddRange(new object[] { " ", "Yes", "No" });
                        // Only the exact texts "Yes" and "No" are kept; any other saved value
                        // shows as blank.
                        cmbYesNo.SelectedItem = sValue == "Yes" || sValue == "No" ? sValue : " ";
                        return cmbYesNo;
                    }
                case 2:
                    {
                        DateTimePicker dtpValue = new DateTimePicker();
                        DateTime dtValue;
                        // The check box lets the date be left empty. Unchecked, OK writes empty
                        // strings.
                        dtpValue.ShowCheckBox = true;
                        dtpValue.Format = DateTimePickerFormat.Custom;
                        dtpValue.CustomFormat = "dd-MMM-yyyy";
                        // SELECTED_ID is tried before SELECTED_VALUE, both parsed in the current
                        // culture. If neither parses, the picker starts unchecked.
                        if (DateTime.TryParse(sSelectedId, out dtValue) || DateTime.TryParse(sValue, out dtValue))
                            dtpValue.Value = dtValue;
                        else
                            dtpValue.Checked = false;
                        return dtpValue;
                    }
                case 3:
                case 4:
                    {
                        // The project criterion has no list of its own: the report's editor picks it in the project search.
                        if (SelectionType(oDr) == 4 && oDr["PARAM_ID"].ToString() == "1" && oDr["SQL"].ToString().Trim().Length == 0)
                            return ProjectEditor(oDr);
                        ComboBox cmbList = new ComboBox();
                        cmbList.DropDownStyle = ComboBoxStyle.DropDownList;
                        // An empty SQL gives null, which leaves a combo without a DataSource. At
                        // OK that combo is read through its Text, which is empty because nothing
                        // can be chosen.
                        DataTable oDtList = ReadList(oDr["SQL"].ToString());
                        if (oDtList != null && oDtList.Columns.Count > 0)
                        {
                            // The combo has no parent yet, so it gets its own binding context;
                            // this lets the table be bound and searched at once.
                            cmbList.BindingContext = new BindingContext();
                            // With a two-column result, such as a code and a description, the
                            // description is shown and the code is the value; a one-column result
                            // is both.
                            cmbList.DisplayMember = oDtList.Columns[oDtList.Columns.Count > 1 ? 1 : 0].ColumnName;
                            cmbList.ValueMember = oDtList.Columns[0].ColumnName;
                            cmbList.DataSource = oDtList;
                            // The saved value is matched against the shown text. Without a match
                            // the index is -1, and nothing is selected.
                            int iIndex = cmbList.FindStringExact(sValue);
                            cmbList.SelectedIndex = iIndex;
                        }
                        return cmbList;
                    }
                case 5:
                    {
                        NumericUpDown nudValue = new NumericUpDown();
                        decimal dValue;
                        // The full decimal range leaves the value unclamped. A saved value that
                        // does not parse leaves the default of 0.
                        nudValue.Maximum = decimal.MaxValue;
                        nudValue.Minimum = decimal.MinValue;
                        if (decimal.TryParse(sValue, out dValue)) nudValue.Value = dValue;
                        return nudValue;
                    }
                default:
                    {
                        // This also serves type 0 and any unknown type.
                        TextBox txtValue = new TextBox();
                        txtValue.Text = sValue;
                        return txtValue;
                    }
            }
        }

        /// <summary>Rows of a list criterion's SQL: code in the first column, description in the second.</summary>
        private DataTable ReadList(string sSQL)
        {
            string[] sSQLList = new string[1];
            string sErr = string.Empty;
            DataSet oDsList = new DataSet();
            // An empty SQL returns null before any query runs.
            if (sSQL.Trim().Length == 0) return null;
            // The same "*," prefix as the other GetData queries in these forms is put before the
            // criterion's SQL.
            sSQLList[0] = "*," + sSQL.Trim();
            if (oTools.GetData(oTools.Native, sSQLList, ref oDsList, ref sErr) != 1)
                throw new Exception(sErr);
            return oDsList.Tables.Count > 0 ? oDsList.Tables[0] : null;
        }

        /// <summary>
        /// The project criterion as the report's editor fills it: the saved projects, and a button that picks others in
        /// the project search (SELECTED_ID their ORDER_IDs, SELECTED_VALUE their numbers or "All Projects Selected").
        /// </summary>
        private Control ProjectEditor(DataRow oDr)
        {
            // The text box shows the project numbers, and its Tag holds the matching ids.
            // btnOK_Click relies on the text box being Controls[0], so it must be added first.
            Panel pnlProject = new Panel();
            TextBox txtProjects = new TextBox();
            Button btnProjects = new Button();
            txtProjects.ReadOnly = true;
            txtProjects.Dock = DockStyle.Fill;
            txtProjects.Text = oDr["SELECTED_VALUE"].ToString();
            txtProjects.Tag = oDr["SELECTED_ID"].ToString();
            btnProjects.Text = "...";
            btnProjects.Dock = DockStyle.Right;
            btnProjects.Width = 30;
            // The handler captures this criterion's row and text box, so each project editor
            // updates only its own text box.
            btnProjects.Click += (s, e) => PickProjects(oDr, txtProjects);
            pnlProject.Height = btnProjects.Height;
            pnlProject.Controls.Add(txtProjects);
            pnlProject.Controls.Add(btnProjects);
            return pnlProject;
        }

        /// <summary>
        /// IS_SINGLE "1" asks the search for a single project; any other value allows several. The
        /// current ids go in by reference.
        /// </summary>
        private void PickProjects(DataRow oDr, TextBox txtProjects)
        {
            try
            {
                DataSet oDsProjects = new DataSet();
                string sProjectID = txtProjects.Tag.ToString();
                string sErr = string.Empty;
                bool bAll = false;
                List<string> lstProjectNo = new List<string>();
                List<string> lstProjectID = new List<string>();
                // A negative result is an error; a zero or positive result is treated as success.
                if (new Search.CommomSearch(ref oTools).Get_Order(ref oDsProjects, ref sProjectID, ref bAll, ref sErr, oDr["IS_SINGLE"].ToString() != "1", false) < 0)
                    throw new Exception(sErr);
                // With no table returned, the earlier choice stays.
                if (oDsProjects.Tables.Count == 0)
                    return;
                foreach (DataRow oDrProject in oDsProjects.Tables[0].Rows)
                {
                    lstProjectNo.Add(oDrProject["ORDER_NO"].ToString());
                    lstProjectID.Add(oDrProject["ORDER_ID"].ToString());
                }
                // Example: projects numbered P1 and P2 with ORDER_ID 10 and 20 show "P1,P2" and
                // keep Tag "10,20". With bAll set, the text becomes "All Projects Selected", but
                // the Tag still lists every id. An empty table clears both.
                txtProjects.Text = bAll ? "All Projects Selected" : string.Join(",", lstProjectNo.ToArray());
                txtProjects.Tag = string.Join(",", lstProjectID.ToArray());
            }
            catch (Exception ex)
            {
                try { oTools.ErrorLog(ex.ToString(), ex.Message, "PickProjects", this.Name, "Reports"); }
                catch { }
                MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// Writes each editor's value into SELECTION, SELECTED_VALUE and SELECTED_ID as the report
        /// editor does (a date as dd-MMM-yyyy HH:mm:ss, a type-4 list by its code) and opens the
        /// criteria dialog that runs the report.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                // Only the editors of variable criteria are visited, so other rows are never
                // rewritten.
                foreach (KeyValuePair<DataRow, Control> oEntry in oEditors)
                {
                    DataRow oDr = oEntry.Key;
                    string sValue = string.Empty;
                    string sSelectedId = string.Empty;
                    if (oEntry.Value is DateTimePicker)
                    {
                        DateTimePicker dtpValue = (DateTimePicker)oEntry.Value;
                        if (dtpValue.Checked)
                        {
                            // The en-US culture keeps the month abbreviation in English whatever
                            // the user's culture is.
                            sValue = dtpValue.Value.ToString("dd-MMM-yyyy", CultureInfo.CreateSpecificCulture("en-US"));
                            sSelectedId = dtpValue.Value.ToString("dd-MMM-yyyy HH:mm:ss", CultureInfo.CreateSpecificCulture("en-US"));
                        }
                    }
                    else if (oEntry.Value is ComboBox && ((ComboBox)oEntry.Value).DataSource != null)
                    {
                        ComboBox cmbList = (ComboBox)oEntry.Value;
                        // A list with nothing selected saves empty strings.
                        if (cmbList.SelectedIndex >= 0)
                        {
                            sValue = cmbList.Text;
                            // Type 3 stores the shown text in SELECTED_ID as well; type 4 stores
                            // the first column's value.
                            sSelectedId = SelectionType(oDr) == 4 ? Convert.ToString(cmbList.SelectedValue) : sValue;
                        }
                    }
                    else if (oEntry.Value is Panel)
                    {
                        // The project criterion: the saved projects unless others were picked.
                        TextBox txtProjects = (TextBox)oEntry.Value.Controls[0];
                        sValue = txtProjects.Text;
                        sSelectedId = txtProjects.Tag.ToString();
                    }
                    else
                    {
                        // Text boxes, yes/no combos, numbers and unbound lists all take their
                        // trimmed text as both value and id.
                        sValue = oEntry.Value.Text.Trim();
                        sSelectedId = sValue;
                    }
                    // SELECTION and SELECTED_VALUE always receive the same text; only SELECTED_ID
                    // can differ.
                    oDr["SELECTION"] = sValue;
                    oDr["SELECTED_VALUE"] = sValue;
                    oDr["SELECTED_ID"] = sSelectedId;
                }
                // The rows are marked unchanged before being handed on.
                oDs.AcceptChanges();

                frmSPBRSelectedReportCriteria ofrmCriteria = new frmSPBRSelectedReportCriteria(ref oTools, ref oDs, ref bIsOpen, sReportName);
                // This dialog closes once the criteria dialog returns, whatever it returned.
                ofrmCriteria.ShowDialog();
                Close();
            }
            catch (Exception ex)
            {
                try { oTools.ErrorLog(ex.ToString(), ex.Message, "btnOK_Click", this.Name, "Reports"); }
                catch { }
                MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // The rows change only in btnOK_Click, so cancelling leaves every criterion as saved.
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
        /// tlpCriteria is added before the button panel, so it fills the space the bottom-docked
        /// panel leaves and scrolls when there are many criteria; OK is the accept button and
        /// Cancel the cancel button.
        /// </summary>
        private void InitializeComponent()
        {
            this.tlpCriteria = new System.Windows.Forms.TableLayoutPanel();
            this.pnlButtons = new System.Windows.Forms.Panel();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.pnlButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // tlpCriteria
            // 
            this.tlpCriteria.AutoScroll = true;
            this.tlpCriteria.ColumnCount = 2;
            this.tlpCriteria.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 40F));
            this.tlpCriteria.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 60F));
            this.tlpCriteria.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpCriteria.Name = "tlpCriteria";
            this.tlpCriteria.Padding = new System.Windows.Forms.Padding(6);
            this.tlpCriteria.RowCount = 0;
            // 
            // pnlButtons
            // 
            this.pnlButtons.Controls.Add(this.btnOK);
            this.pnlButtons.Controls.Add(this.btnCancel);
            this.pnlButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlButtons.Size = new System.Drawing.Size(510, 40);
            this.pnlButtons.Name = "pnlButtons";
            // 
            // btnOK
            // 
            this.btnOK.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.btnOK.Location = new System.Drawing.Point(316, 8);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(90, 24);
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(412, 8);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(90, 24);
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // frmSPBRVariableParameters
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(510, 320);
            this.Controls.Add(this.tlpCriteria);
            this.Controls.Add(this.pnlButtons);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmSPBRVariableParameters";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Variable Parameters";
            this.Load += new System.EventHandler(this.frmSPBRVariableParameters_Load);
            this.pnlButtons.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
