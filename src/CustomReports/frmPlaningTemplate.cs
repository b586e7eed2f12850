/*
 * Lets the user pick rule descriptions for the given orders from a checkbox tree and hands the
 * choice back through the public sPlanStageName and sPlanStageNameList fields. On load,
 * FillTemplate queries the rules through oTools and binds the rows to the tree, pre-checking those
 * named in the incoming sPlanStageName. OK or a double-click runs SelectRule, which rebuilds both
 * output strings from the checked rows, or from the focused selection in single mode, and then
 * closes the form. The caller should read the two fields after the form closes.
 */
using System;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraTreeList;
using Shared;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraEditors.Repository;

namespace Reports.CustomReports
{
    public partial class frmPlaningTemplate : Form
    {
        /// <summary>
        /// Supplies data access, error logging, CompileSQL and the application name; every path
        /// that logs or shows a message uses it.
        /// </summary>
        public Tools oTools = null;
        string sProjectID = string.Empty;
        /// <summary>
        /// Holds the bound rule rows; its ICHK column (1 checked, 0 unchecked) is what SelectRule
        /// reads in multi-select mode.
        /// </summary>
        DataSet oDsTemplate = new DataSet();
        /// <summary>
        /// On entry, a comma-separated list of quoted descriptions that is placed directly in the
        /// SQL IN clause; on OK, replaced by the quoted selection. Cancel leaves the value passed
        /// in.
        /// </summary>
        public string sPlanStageName = string.Empty;
        /// <summary>
        /// The same selection without quotes, for example A,B instead of 'A','B'; it stays empty if
        /// the form is cancelled.
        /// </summary>
        public string sPlanStageNameList = string.Empty;
        bool IsSingle = false;
        /// <summary>
        /// Set when loading throws, so that a later OK closes the form without touching the output
        /// fields.
        /// </summary>
        bool bLoadFailed = false;

        public frmPlaningTemplate()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The ref parameters are only read; later changes to the fields do not flow back to the
        /// caller's variables.
        /// </summary>
        public frmPlaningTemplate(ref Tools roTools, ref string rsPlanStageName, ref string rsProjectID,bool rIsSingle)
        {
            InitializeComponent();
            oTools = roTools;
            sPlanStageName = rsPlanStageName;
            sProjectID = rsProjectID;
            IsSingle = rIsSingle;
        }

        private void frmPlaningTemplate_Load(object sender, EventArgs e)
        {
            FillTemplate();
        }

        private void FillTemplate()
        {
            string[] asParam = new string[2];
            string sError = string.Empty;
            try
            {
                if (IsSingle)
                {
                    // In single mode the checkbox column and the select-all box are hidden, and
                    // the choice comes from the focused node instead.
                    treeListColumn5.VisibleIndex = -1;
                    chkSelectAll.Visible = false;
                }

                // With no order IDs, no query runs and the tree stays empty, so OK yields empty
                // outputs.
                if (!sProjectID.Equals(string.Empty))
                {
                    asParam[0] = "*,SELECT DISTINCT 0 AS ICHK " +
                                 ",RULE_DESCRIPTION " +
                                 "  FROM ORDER_RULE OWFT " +
                                 " INNER JOIN ORDER_RULE_SET_MSTR ORSM ON ORSM.RULE_SET_ID =OWFT.RULE_SET_ID " +
                                 " WHERE ORSM.ORDER_ID in (" + sProjectID + ") ";

                    // Without preselected names, every row comes back with ICHK 0. With names, the
                    // UNION returns ICHK 0 for the other descriptions and ICHK 1 for the listed
                    // ones, so earlier choices show as checked.
                    if (sPlanStageName.Trim().Length > 0)
                    {
                        asParam[0] = asParam[0] + "and RULE_DESCRIPTION NOT in(" + sPlanStageName + ") UNION " +
                                                  "SELECT DISTINCT 1 AS ICHK " +
                                                  ",RULE_DESCRIPTION " +
                                                 "  FROM ORDER_RULE OWFT " +
                                                 " INNER JOIN ORDER_RULE_SET_MSTR ORSM ON ORSM.RULE_SET_ID =OWFT.RULE_SET_ID " +
                                                 " WHERE ORSM.ORDER_ID in (" + sProjectID + ") and RULE_DESCRIPTION  in(" + sPlanStageName + ")";
                    }
                    asParam[0] = asParam[0] + " ORDER BY RULE_DESCRIPTION";
                    // A negative result means failure; the thrown sError reaches the catch below
                    // and sets bLoadFailed.
                    if (oTools.GetData(oTools.Native, asParam, ref oDsTemplate, ref sError) < 0) 
                        throw new Exception(sError);
                        if (oDsTemplate != null && oDsTemplate.Tables.Count > 0)
                        {
                            // RootValue is cleared so that the rows load without a parent-child
                            // hierarchy.
                            xtlPlanTemplate.RootValue = null;
                            oDsTemplate.Tables[0].TableName = "PlanTemp";
                            xtlPlanTemplate.DataSource = oDsTemplate.Tables["PlanTemp"].DefaultView;
                        }
                    
                }
                // Runs even when no query ran, so the checkbox column header stays blank.
                xtlPlanTemplate.Columns["ICHK"].Caption = " ";
            }
            catch (Exception ex)
            {
                bLoadFailed = true;
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "", this.Name, "Reports");
                }
                catch
                {
                }
                MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            finally
            {
                asParam = null;
            }
        }

        private void SelectRule()
        {
            if (bLoadFailed)
            {
                Close();
                return;
            }
            // Outputs are reset first, so confirming with nothing checked returns empty strings
            // rather than the preselection.
            sPlanStageName = string.Empty;
            sPlanStageNameList = string.Empty;
            try
            {
                if (oDsTemplate != null && oDsTemplate.Tables.Count > 0)
                {
                    if (IsSingle)
                    {
                        if (xtlPlanTemplate.Selection.Count > 0)
                        {
                            // Only the first selected node counts; if none is selected, both
                            // outputs stay empty.
                            sPlanStageName = "'" + oTools.CompileSQL(xtlPlanTemplate.Selection[0]["RULE_DESCRIPTION"].ToString()) + "'";
                            sPlanStageNameList = oTools.CompileSQL(xtlPlanTemplate.Selection[0]["RULE_DESCRIPTION"].ToString());
                        }

                    }
                    else
                    {
                        // Commits pending edits so that the ICHK values written by the editor take
                        // part in the row filter.
                        oDsTemplate.AcceptChanges();
                        DataRow[] dr = oDsTemplate.Tables[0].Select("ICHK=1");
                        if (dr.Length > 0)
                        {
                            foreach (DataRow row in oDsTemplate.Tables[0].Rows)
                            {
                                // Walks the rows in table order. With A and B checked, this builds
                                // 'A','B', and A,B after the trailing commas are trimmed, using
                                // each value as CompileSQL returns it.
                                if (Convert.ToInt32(row["ICHK"].ToString()) == 1)
                                {
                                    sPlanStageNameList = sPlanStageNameList + oTools.CompileSQL(row["RULE_DESCRIPTION"].ToString()) + ",";
                                    sPlanStageName = sPlanStageName + "'" + oTools.CompileSQL(row["RULE_DESCRIPTION"].ToString()) + "',";
                                }
                            }
                        }
                        if (!sPlanStageName.Equals(string.Empty))
                        {
                            // Removes the final comma; this is guarded because Substring on an
                            // empty string would throw.
                            sPlanStageName = sPlanStageName.Substring(0, sPlanStageName.Length - 1);
                            sPlanStageNameList = sPlanStageNameList.Substring(0, sPlanStageNameList.Length - 1);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            finally
            {
                // Closes on success and on error alike, so a failed selection still ends the
                // dialog with the reset (empty) outputs.
                Close();
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                SelectRule();
            }
            catch
            {
            }
        }

        private void repICHK_CheckStateChanged(object sender, EventArgs e)
        {
            try
            {
                // Pushes the checkbox value into the bound row at once, so ICHK in oDsTemplate
                // matches the screen when SelectRule reads it.
                xtlPlanTemplate.PostEditor();
            }
            catch (Exception ex)
            {
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "repICHK_CheckStateChanged", this.Name, "Reports");
                }
                catch
                {
                }
            }
        }

        private void chkSelectAll_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                SelectDelectAll();
            }
            catch (Exception ex)
            {
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "chkSelectAll_CheckedChanged", this.Name, "Reports");
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Sets ICHK on every row to match the select-all box, then commits the edits; it does
        /// nothing when the table is empty.
        /// </summary>
        private void SelectDelectAll()
        {
            try
            {
                if (oDsTemplate != null && oDsTemplate.Tables.Count > 0 && oDsTemplate.Tables[0].Rows.Count > 0)
                {
                    foreach (DataRow row in oDsTemplate.Tables[0].Rows)
                    {
                        if (chkSelectAll.Checked)
                        {
                            row["ICHK"] = 1;
                        }
                        else
                        {
                            row["ICHK"] = 0;
                        }
                    }
                    oDsTemplate.Tables[0].AcceptChanges();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                // Closing without SelectRule keeps sPlanStageName as passed in and
                // sPlanStageNameList empty.
                Close();
            }
            catch (Exception ex)
            {
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "btnCancel_Click", this.Name, "Reports");
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// A double-click confirms just like OK and closes the form in both modes.
        /// </summary>
        private void xtlPlanTemplate_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            try
            {
                SelectRule();
            }
            catch (Exception)
            {
            }
        }

    }
}
