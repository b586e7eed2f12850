/*
 * Handles criteria entry and field selection for the report configuration form. When an editor in
 * the xtlCriteria tree list changes, the handler posts the value and calls SelectValue.
 * SelectValue finds that parameter's row in oDsDetails for the current report category and turns
 * the displayed SELECTED_VALUE text into the SELECTED_ID code; some choices also blank other
 * parameters. SelInputFields and DeSelInputFields move rows between oDtInputFields and
 * oDtSelInputFields, but only while bCanEdit is true. For the filter control,
 * flcCriteria_BeforeShowValueEditor supplies a read-only list of values for selection-type-3
 * fields, and Check_LOV_Operator rejects filter text that uses an operator not allowed for a
 * field's SELECTION_TYPE.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraTab;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using System.Runtime.InteropServices;
using DevExpress.XtraTreeList.ViewInfo;
using System.Drawing.Drawing2D;
using DevExpress.Utils;
using System.Drawing.Printing;
using DevExpress.XtraPrinting;
using DevExpress.XtraPrintingLinks;
using DevExpress.Data;
using DevExpress.XtraTreeList.StyleFormatConditions;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraEditors;
using DevExpress.Utils.Controls;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors.Controls;


namespace Reports
{
    public partial class frmConfigureReport : Form
    {
        #region Variables

        /// <summary>
        /// Blanks SELECTED_ID and SELECTED_VALUE on every row of the first table of oDsDetails
        /// whose PARM_ID is 8, 9 or any value from 81 to 102. It returns 1 on success and -1 after
        /// showing the exception text. SelectValue calls it when parameter 46 becomes "Document"
        /// and does not look at the result. It works on Tables[0], not on the named table that
        /// SelectValue picked.
        /// </summary>
        private int ClearCorrespondenceValues()
        {
            int iRetVal = -1;

            try
            {
                //Clearing Correspondence Values when report category == document

                foreach (DataRow oDr in oDsDetails.Tables[0].Rows)
                {
                    // Each comparison parses PARM_ID again. An empty or DBNull PARM_ID gives ""
                    // and Convert.ToInt32 throws FormatException. The loop then stops with earlier
                    // rows already blanked, and the method returns -1.
                    if (Convert.ToInt32(oDr["PARM_ID"].ToString()) == 9 || Convert.ToInt32(oDr["PARM_ID"].ToString()) == 81 ||
                    Convert.ToInt32(oDr["PARM_ID"].ToString()) == 82 || Convert.ToInt32(oDr["PARM_ID"].ToString()) == 83 ||
                    Convert.ToInt32(oDr["PARM_ID"].ToString()) == 84 || Convert.ToInt32(oDr["PARM_ID"].ToString()) == 85 ||
                    Convert.ToInt32(oDr["PARM_ID"].ToString()) == 86 || Convert.ToInt32(oDr["PARM_ID"].ToString()) == 87 ||
                    Convert.ToInt32(oDr["PARM_ID"].ToString()) == 88 || Convert.ToInt32(oDr["PARM_ID"].ToString()) == 89 ||
                    Convert.ToInt32(oDr["PARM_ID"].ToString()) == 90 || Convert.ToInt32(oDr["PARM_ID"].ToString()) == 91 ||
                    Convert.ToInt32(oDr["PARM_ID"].ToString()) == 92 || Convert.ToInt32(oDr["PARM_ID"].ToString()) == 93 ||
                    Convert.ToInt32(oDr["PARM_ID"].ToString()) == 89 || Convert.ToInt32(oDr["PARM_ID"].ToString()) == 94 ||
                    Convert.ToInt32(oDr["PARM_ID"].ToString()) == 95 || Convert.ToInt32(oDr["PARM_ID"].ToString()) == 96 ||
                    Convert.ToInt32(oDr["PARM_ID"].ToString()) == 97 || Convert.ToInt32(oDr["PARM_ID"].ToString()) == 98 ||
                    Convert.ToInt32(oDr["PARM_ID"].ToString()) == 99 || Convert.ToInt32(oDr["PARM_ID"].ToString()) == 100 ||
                    Convert.ToInt32(oDr["PARM_ID"].ToString()) == 101 || Convert.ToInt32(oDr["PARM_ID"].ToString()) == 102 ||
                    Convert.ToInt32(oDr["PARM_ID"].ToString()) == 8)
                    {
                        // Empty strings are written rather than DBNull. SelectValue's string.Empty
                        // tests (parameters 46, 50, 119) therefore match these cleared rows.
                        oDr["SELECTED_ID"] = "";
                        oDr["SELECTED_VALUE"] = "";
                    }

                }
                iRetVal = 1;
                return iRetVal;
            }
            catch (Exception ex)
            {
                // Failures here are only shown in a warning box and are not passed to
                // oTools.ErrorLog, unlike the event handlers below.
                MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                iRetVal = -1;
                return iRetVal;
            }
        }

        /// <summary>
        /// Counterpart of ClearCorrespondenceValues for PARM_ID 126 and 127, with the same table,
        /// the same blanking and the same 1/-1 result. SelectValue calls it when parameter 46
        /// becomes "Correspondence".
        /// </summary>
        private int ClearDocumentValues()
        {
            int iRetVal = -1;

            try
            {
                //Clearing Document Values when report category == correspondence

                foreach (DataRow oDr in oDsDetails.Tables[0].Rows)
                {
                    // A PARM_ID that cannot be parsed throws, ends the loop and gives -1, as in
                    // ClearCorrespondenceValues.
                    if (Convert.ToInt32(oDr["PARM_ID"].ToString()) == 126 || Convert.ToInt32(oDr["PARM_ID"].ToString()) == 127)
                    {
                        oDr["SELECTED_ID"] = "";
                        oDr["SELECTED_VALUE"] = "";
                    }
                }
                iRetVal = 1;
                return iRetVal;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                iRetVal = -1;
                return iRetVal;
            }
        }

        #endregion Variables

        #region Xtralist Events

        /// <summary>
        /// Shared handler for text editors in the criteria tree list. PostEditor commits the active
        /// editor's value to the list's data before SelectValue reads the parameter row. If that
        /// call were dropped, SelectValue could see the value from before the edit.
        /// </summary>
        private void repTXT_EditValueChanged(object sender, EventArgs e)
        {
            try
            {
                xtlCriteria.PostEditor();

                // Selection[0] is the first selected node. A node with an empty PARM_ID is
                // skipped. If no node is selected, the indexer throws, and the catch shows the
                // message and logs it.
                if (xtlCriteria.Selection[0]["PARM_ID"].ToString() != string.Empty)
                    SelectValue(Convert.ToInt32(xtlCriteria.Selection[0]["PARM_ID"].ToString()));
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);

                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "repTXT_EditValueChanged", this.Name, "Reports");
                }
                catch { }
            }
            finally
            {
            }
        }

        private void repTXT_EditValueChanging(object sender, ChangingEventArgs e)
        {
            try
            {
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);

                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "repTXT_EditValueChanging", this.Name, "Reports");
                }
                catch { }
            }
            finally
            {
            }
        }

        /// <summary>
        /// Same flow as repTXT_EditValueChanged for the combo editor, with an extra null check on
        /// the first selected node. Errors are logged under the name "ricCombo_EditValueChanged_1".
        /// </summary>
        private void ricCombo_EditValueChanged(object sender, EventArgs e)
        {
            try
            {
                xtlCriteria.PostEditor();

                if (xtlCriteria.Selection[0] != null)
                {
                    if (xtlCriteria.Selection[0]["PARM_ID"].ToString() != string.Empty)
                        SelectValue(Convert.ToInt32(xtlCriteria.Selection[0]["PARM_ID"].ToString()));
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);

                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "ricCombo_EditValueChanged_1", this.Name, "Reports");
                }
                catch { }
            }
            finally
            {
            }
        }

        /// <summary>
        /// AcceptChanges commits pending edits in every table of oDsDetails, so all rows become
        /// Unchanged. After this, RejectChanges can no longer restore values from before these
        /// edits.
        /// </summary>
        private void ricCombo_SelectedValueChanged(object sender, EventArgs e)
        {
            try
            {
                oDsDetails.AcceptChanges();
            }

            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                try
                {
                    // This handler logs under the "Custom Reports" module name, while the handlers
                    // above use "Reports".
                    oTools.ErrorLog(ex.ToString(), ex.Message, "ricCombo_SelectedValueChanged", this.Name, "Custom Reports");
                }
                catch { }
            }
            finally
            {
            }
        }

        #endregion Xtralist Events

        /// <summary>
        /// Turns the displayed text of one criteria parameter into the ID code stored in
        /// SELECTED_ID. It picks the definition table from the report category, finds the row for
        /// iParmID, and first copies SELECTED_VALUE into SELECTED_ID. Known texts for listed
        /// parameters then overwrite that copy with a number. Text that matches no listed option
        /// keeps itself as the ID. Matching uses string.Equals, so it is exact and case-sensitive.
        /// </summary>
        public void SelectValue(int iParmID)
        {
            try
            {
                int iRptCat = -1;
                // Without a selected report category, no row is touched.
                if (cboRptCat.SelectedIndex == -1) return;
                // If the category value does not parse, TryParse sets iRptCat to 0, not -1. The
                // lookup then searches RPT_CAT=0.
                int.TryParse(cboRptCat.SelectedValue.ToString(), out iRptCat);
                int iRptType = -1;
                if (cboRptType.SelectedIndex != -1)
                {
                    int.TryParse(cboRptType.SelectedValue.ToString(), out iRptType);
                }

                string sTable = string.Empty;
                string sQueryadd = string.Empty;

                // Category 6 uses RPT_SP_PARAM_DEF and also filters by the selected type as SP_ID.
                // Example: category 6, type value 12, parameter 39 gives "PARM_ID=39 and RPT_CAT=6
                // and SP_ID=12". Every other category uses RPT_RPT_PARAM_DEF with no type filter.
                if (iRptCat == 6)
                {
                    sTable = "RPT_SP_PARAM_DEF";
                    if (cboRptType.SelectedIndex != -1)
                        sQueryadd = " and SP_ID=" + cboRptType.SelectedValue.ToString();
                }
                else
                {
                    sTable = "RPT_RPT_PARAM_DEF";
                }

                // Only the first matching row is updated. If nothing matches, oDRws[0] throws
                // IndexOutOfRangeException, and the catch shows and logs it.
                DataRow[] oDRws = oDsDetails.Tables[sTable].Select("PARM_ID=" + iParmID + " and RPT_CAT=" + iRptCat + sQueryadd);

                // Parameter 15 keeps the text before the first space and appends " 11:59:59 PM".
                // So "<date> 12:00:00 AM" becomes "<date> 11:59:59 PM". A value with no space
                // keeps all its text and gets the suffix.
                if (iParmID == 15)
                {
                    string[] ooDate = oDRws[0]["SELECTED_VALUE"].ToString().Split(' ');
                    oDRws[0]["SELECTED_VALUE"] = ooDate[0] + " 11:59:59 PM"; //To=15
                }

                // This runs after the parameter 15 step, so that parameter's ID also carries the
                // end-of-day time. It is the default that the branches below overwrite.
                oDRws[0]["SELECTED_ID"] = oDRws[0]["SELECTED_VALUE"].ToString();

                // "Work In Progress" maps to 0 and "Completed" to 1. Any other text stays as the
                // ID.
                if (iParmID == 3) //Type of Status
                {
                    if (oDRws[0]["SELECTED_VALUE"].ToString().Equals("Work In Progress"))
                    {
                        oDRws[0]["SELECTED_ID"] = 0;
                    }
                    if (oDRws[0]["SELECTED_VALUE"].ToString().Equals("Completed"))
                    {
                        oDRws[0]["SELECTED_ID"] = 1;
                    }
                }

                // "Incoming" maps to 0, "Outgoing" to 1 and "Both" to 2.
                if (iParmID == 9) //Correspondence > Type
                {
                    if (oDRws[0]["SELECTED_VALUE"].ToString().Equals("Both"))
                    {
                        oDRws[0]["SELECTED_ID"] = 2;
                    }
                    if (oDRws[0]["SELECTED_VALUE"].ToString().Equals("Incoming"))
                    {
                        oDRws[0]["SELECTED_ID"] = 0;
                    }
                    if (oDRws[0]["SELECTED_VALUE"].ToString().Equals("Outgoing"))
                    {
                        oDRws[0]["SELECTED_ID"] = 1;
                    }
                }

                // "Non Document Task" maps to 0, "Document Task" to 1 and "Both" to 2.
                if (iParmID == 19) //Corr Reply Type
                {
                    if (oDRws[0]["SELECTED_VALUE"].ToString().Equals("Both"))
                    {
                        oDRws[0]["SELECTED_ID"] = 2;
                    }
                    if (oDRws[0]["SELECTED_VALUE"].ToString().Equals("Document Task"))
                    {
                        oDRws[0]["SELECTED_ID"] = 1;
                    }
                    if (oDRws[0]["SELECTED_VALUE"].ToString().Equals("Non Document Task"))
                    {
                        oDRws[0]["SELECTED_ID"] = 0;
                    }
                }
                // Parameter 20: "Linked" maps to 0, "Referred" to 1 and "Both" to 2.
                if (iParmID == 20)
                {
                    if (oDRws[0]["SELECTED_VALUE"].ToString().Equals("Both"))
                    {
                        oDRws[0]["SELECTED_ID"] = 2;
                    }
                    if (oDRws[0]["SELECTED_VALUE"].ToString().Equals("Linked"))
                    {
                        oDRws[0]["SELECTED_ID"] = 0;
                    }
                    if (oDRws[0]["SELECTED_VALUE"].ToString().Equals("Referred"))
                    {
                        oDRws[0]["SELECTED_ID"] = 1;
                    }
                }
                // "From WBS" maps to 0 and "From Document Details" to 5.
                if (iParmID == 121) //Doc Registered
                {
                    if (oDRws[0]["SELECTED_VALUE"].ToString().Equals("From WBS"))
                    {
                        oDRws[0]["SELECTED_ID"] = 0;
                    }
                    if (oDRws[0]["SELECTED_VALUE"].ToString().Equals("From Document Details"))
                    {
                        oDRws[0]["SELECTED_ID"] = 5;
                    }
                }
                // Codes 0 to 3 follow the option order: From WBS, Sending History, Created On,
                // Released On.
                if (iParmID == 40) //Doc Submitted
                {
                    if (oDRws[0]["SELECTED_VALUE"].ToString().Equals("From WBS"))
                    {
                        oDRws[0]["SELECTED_ID"] = 0;
                    }
                    if (oDRws[0]["SELECTED_VALUE"].ToString().Equals("Sending History"))
                    {
                        oDRws[0]["SELECTED_ID"] = 1;
                    }
                    if (oDRws[0]["SELECTED_VALUE"].ToString().Equals("Created On"))
                    {
                        oDRws[0]["SELECTED_ID"] = 2;
                    }
                    if (oDRws[0]["SELECTED_VALUE"].ToString().Equals("Released On"))
                    {
                        oDRws[0]["SELECTED_ID"] = 3;
                    }
                }
                // Uses the same codes as parameter 40 for shared texts (From WBS 0, Sending
                // History 1), and 4 for "Receive Back On".
                if (iParmID == 41) //Doc Return
                {
                    if (oDRws[0]["SELECTED_VALUE"].ToString().Equals("From WBS"))
                    {
                        oDRws[0]["SELECTED_ID"] = 0;
                    }
                    if (oDRws[0]["SELECTED_VALUE"].ToString().Equals("Sending History"))
                    {
                        oDRws[0]["SELECTED_ID"] = 1;
                    }
                    if (oDRws[0]["SELECTED_VALUE"].ToString().Equals("Receive Back On"))
                    {
                        oDRws[0]["SELECTED_ID"] = 4;
                    }
                }
                // Parameter 42 accepts only the two shared texts: From WBS 0 and Sending History
                // 1.
                if (iParmID == 42)
                {
                    if (oDRws[0]["SELECTED_VALUE"].ToString().Equals("From WBS"))
                    {
                        oDRws[0]["SELECTED_ID"] = 0;
                    }
                    if (oDRws[0]["SELECTED_VALUE"].ToString().Equals("Sending History"))
                    {
                        oDRws[0]["SELECTED_ID"] = 1;
                    }
                }
                // "Count" gives 1 and "Date" gives 0. The local iRptType is set to the same code.
                if (iParmID == 43) //Doc History
                {
                    if (oDRws[0]["SELECTED_VALUE"].ToString().Equals("Count"))
                    {
                        oDRws[0]["SELECTED_ID"] = 1;
                        iRptType = 1;
                    }

                    if (oDRws[0]["SELECTED_VALUE"].ToString().Equals("Date"))
                    {
                        oDRws[0]["SELECTED_ID"] = 0;
                        iRptType = 0;
                    }
                }
                // Empty text and "Document" both give 0, and "Document" also blanks the
                // correspondence parameters through ClearCorrespondenceValues. "Correspondence"
                // gives 1 and blanks parameters 126 and 127 through ClearDocumentValues. Each
                // clear runs after this row's ID is written. Parameter 46 is not in either cleared
                // range, so it keeps its value.
                if (iParmID == 46) //Type Request - Task for Create CPF
                {
                    if (oDRws[0]["SELECTED_VALUE"].ToString().Equals(string.Empty))
                    {
                        oDRws[0]["SELECTED_ID"] = 0;
                        iRptType = 0;
                    }
                    if (oDRws[0]["SELECTED_VALUE"].ToString().Equals("Document"))
                    {
                        oDRws[0]["SELECTED_ID"] = 0;
                        iRptType = 0;

                        ClearCorrespondenceValues();
                    }
                    if (oDRws[0]["SELECTED_VALUE"].ToString().Equals("Correspondence"))
                    {
                        oDRws[0]["SELECTED_ID"] = 1;
                        iRptType = 1;

                        ClearDocumentValues();
                    }
                }

                // Empty text and "Document Deliverables Register" give 0. "Squad Check Report"
                // gives 1 and blanks parameter 25. "Vendor Report" gives 2 and blanks parameter
                // 35.
                if (iParmID == 119) //PMT Reports
                {
                    if (oDRws[0]["SELECTED_VALUE"].ToString().Equals(string.Empty))
                    {
                        oDRws[0]["SELECTED_ID"] = 0;
                        iRptType = 0;
                    }
                    if (oDRws[0]["SELECTED_VALUE"].ToString().Equals("Document Deliverables Register"))
                    {
                        oDRws[0]["SELECTED_ID"] = 0;
                        iRptType = 0;
                    }
                    if (oDRws[0]["SELECTED_VALUE"].ToString().Equals("Squad Check Report"))
                    {
                        // The companion row is looked up with the same table, category and SP_ID
                        // filter as the main row. "PARM_ID=" + 25 becomes "PARM_ID=25". This
                        // lookup checks for an empty result, so a missing parameter 25 row is
                        // skipped quietly.
                        DataRow[] oDRwss = oDsDetails.Tables[sTable].Select("PARM_ID=" + 25 + " and RPT_CAT=" + iRptCat + sQueryadd);

                        if (oDRwss != null && oDRwss.Length > 0)
                        {
                            oDRwss[0]["SELECTED_ID"] = "";
                            oDRwss[0]["SELECTED_VALUE"] = "";
                        }

                        oDRws[0]["SELECTED_ID"] = 1;
                        iRptType = 1;
                    }
                    if (oDRws[0]["SELECTED_VALUE"].ToString().Equals("Vendor Report"))
                    {
                        // Same step as above for parameter 35 when "Vendor Report" is chosen.
                        DataRow[] oDRwss = oDsDetails.Tables[sTable].Select("PARM_ID=" + 35 + " and RPT_CAT=" + iRptCat + sQueryadd);

                        if (oDRwss != null && oDRwss.Length > 0)
                        {
                            oDRwss[0]["SELECTED_ID"] = "";
                            oDRwss[0]["SELECTED_VALUE"] = "";
                        }

                        oDRws[0]["SELECTED_ID"] = 2;
                        iRptType = 2;
                    }
                }
                // "Work In Progress" maps to 0, "Issued" to 1 and "Released" to 3.
                if (iParmID == 47) //Issued Type
                {
                    if (oDRws[0]["SELECTED_VALUE"].ToString().Equals("Work In Progress"))
                    {
                        oDRws[0]["SELECTED_ID"] = 0;
                    }
                    if (oDRws[0]["SELECTED_VALUE"].ToString().Equals("Issued"))
                    {
                        oDRws[0]["SELECTED_ID"] = 1;
                    }
                    if (oDRws[0]["SELECTED_VALUE"].ToString().Equals("Released"))
                    {
                        oDRws[0]["SELECTED_ID"] = 3;
                    }
                }

                // Empty text and "Show Latest Revision" both map to 0. "Show All Revisions" maps
                // to 1 and "Show Old Revisions" to 2.
                if (iParmID == 50) //Revision
                {
                    if (oDRws[0]["SELECTED_VALUE"].ToString().Equals(string.Empty))
                    {
                        oDRws[0]["SELECTED_ID"] = 0;
                    }
                    if (oDRws[0]["SELECTED_VALUE"].ToString().Equals("Show Latest Revision"))
                    {
                        oDRws[0]["SELECTED_ID"] = 0;
                    }
                    if (oDRws[0]["SELECTED_VALUE"].ToString().Equals("Show All Revisions"))
                    {
                        oDRws[0]["SELECTED_ID"] = 1;
                    }
                    if (oDRws[0]["SELECTED_VALUE"].ToString().Equals("Show Old Revisions"))
                    {
                        oDRws[0]["SELECTED_ID"] = 2;
                    }
                }

                // "Closed" maps to 0, "Open" to 1 and "Open And Closed" to 2.
                if (iParmID == 137) //Status Check Filter
                {
                    if (oDRws[0]["SELECTED_VALUE"].ToString().Equals("Closed"))
                    {
                        oDRws[0]["SELECTED_ID"] = 0;
                    }
                    if (oDRws[0]["SELECTED_VALUE"].ToString().Equals("Open"))
                    {
                        oDRws[0]["SELECTED_ID"] = 1;
                    }
                    if (oDRws[0]["SELECTED_VALUE"].ToString().Equals("Open And Closed"))
                    {
                        oDRws[0]["SELECTED_ID"] = 2;
                    }
                }

                // For parameter 39 the ID is the text after oTools.CompileSQL, not the raw text.
                if (iParmID == 39) //Specific SP
                {
                    oDRws[0]["SELECTED_ID"] = oTools.CompileSQL(oDRws[0]["SELECTED_VALUE"].ToString());
                }

                // This test reads PARM_ID from the tree list's first selected node, not from
                // iParmID. From the editor handlers the two agree. A direct call would apply
                // CompileSQL based on whichever node is selected. With no selection, the indexer
                // throws into the catch.
                if (Convert.ToInt32(xtlCriteria.Selection[0]["PARM_ID"].ToString()) == 75
                    || Convert.ToInt32(xtlCriteria.Selection[0]["PARM_ID"].ToString()) == 77
                    || Convert.ToInt32(xtlCriteria.Selection[0]["PARM_ID"].ToString()) == 76
                    || Convert.ToInt32(xtlCriteria.Selection[0]["PARM_ID"].ToString()) == 74
                    || Convert.ToInt32(xtlCriteria.Selection[0]["PARM_ID"].ToString()) == 78
                    || Convert.ToInt32(xtlCriteria.Selection[0]["PARM_ID"].ToString()) == 81
                    || Convert.ToInt32(xtlCriteria.Selection[0]["PARM_ID"].ToString()) == 91)
                {
                    oDRws[0]["SELECTED_ID"] = oTools.CompileSQL(oDRws[0]["SELECTED_VALUE"].ToString());
                }

                // "With physical file" maps to 0, "Without physical file" to 1 and "<All types>"
                // to 2.
                if (iParmID == 54) //Document Recycle Bin
                {
                    if (oDRws[0]["SELECTED_VALUE"].ToString().Equals("With physical file"))
                    {
                        oDRws[0]["SELECTED_ID"] = 0;
                    }
                    if (oDRws[0]["SELECTED_VALUE"].ToString().Equals("Without physical file"))
                    {
                        oDRws[0]["SELECTED_ID"] = 1;
                    }
                    if (oDRws[0]["SELECTED_VALUE"].ToString().Equals("<All types>"))
                    {
                        oDRws[0]["SELECTED_ID"] = 2;
                    }
                }
                // "Created" maps to 0, "Submitted" to 1 and "Approved" to 2. "Rejected" maps to
                // -1.
                if (iParmID == 139) //Approved Task Status
                {
                    if (oDRws[0]["SELECTED_VALUE"].ToString().Equals("Created"))
                    {
                        oDRws[0]["SELECTED_ID"] = 0;
                    }
                    if (oDRws[0]["SELECTED_VALUE"].ToString().Equals("Submitted"))
                    {
                        oDRws[0]["SELECTED_ID"] = 1;
                    }
                    if (oDRws[0]["SELECTED_VALUE"].ToString().Equals("Approved"))
                    {
                        oDRws[0]["SELECTED_ID"] = 2;
                    }
                    if (oDRws[0]["SELECTED_VALUE"].ToString().Equals("Rejected"))
                    {
                        oDRws[0]["SELECTED_ID"] = -1;
                    }
                }
            }
            catch (Exception ex)
            {
                // Edits made before the failure, such as the default copy into SELECTED_ID, stay
                // in the row.
                MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);

                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "SelectValue", this.Name, "Custom Reports");
                }
                catch { }
            }
            finally
            {
            }
        }

        /// <summary>
        /// Same post-then-map flow as repTXT_EditValueChanged. Here a failure is only logged, and
        /// no message box is shown.
        /// </summary>
        private void repInupd_EditValueChanged(object sender, EventArgs e)
        {
            try
            {
                xtlCriteria.PostEditor();

                if (xtlCriteria.Selection[0]["PARM_ID"].ToString() != string.Empty)
                    SelectValue(Convert.ToInt32(xtlCriteria.Selection[0]["PARM_ID"].ToString()));
            }
            catch (Exception ex)
            {
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "repInupd_EditValueChanged", this.Name, "Reports");
                }
                catch { }
            }
        }

        #region Events

        /// <summary>
        /// Moves the selected available input fields to the selected list. The error is logged
        /// first and then shown.
        /// </summary>
        private void btnSelInput_Click(object sender, EventArgs e)
        {
            try
            {
                SelInputFields();
            }
            catch (Exception ex)
            {
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "btnSelInput_Click", this.Name, "Reports");
                }
                catch { }
                MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            finally
            {
            }
        }

        /// <summary>
        /// Moves fields back from the selected list to the available list, with the same
        /// log-then-show error handling.
        /// </summary>
        private void btnDeSelInput_Click(object sender, EventArgs e)
        {
            try
            {
                DeSelInputFields();
            }
            catch (Exception ex)
            {
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "btnDeSelInput_Click", this.Name, "Reports");
                }
                catch { }

                MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            finally
            {
            }
        }

        #endregion

        #region Function

        /// <summary>
        /// Moves the rows selected in grdInputFiels from oDtInputFields into oDtSelInputFields,
        /// then rebinds grdSelInputFields. When bCanEdit is false it returns without doing
        /// anything.
        /// </summary>
        private void SelInputFields()
        {
            if (bCanEdit == false)
                return;

            int[] iRows = null;
            DataRow oDr = null;
            try
            {
                // GetSelectedRows returns grid row handles, not table indexes. If the focused view
                // is not a ColumnView, the cast gives null, and the call throws into the catch.
                iRows = (grdInputFiels.FocusedView as DevExpress.XtraGrid.Views.Base.ColumnView).GetSelectedRows();
                if (iRows != null && iRows.Length > 0)
                {
                    // Clone copies only the schema. An empty target is replaced by a new table
                    // object, which is why the grid is rebound at the end.
                    if (oDtSelInputFields == null || oDtSelInputFields.Rows.Count == 0)
                    {
                        oDtSelInputFields = oDtInputFields.Clone();
                    }

                    for (int i = 0; i < iRows.Length; i++)
                    {
                        oDr = null;
                        oDr = (grdInputFiels.FocusedView as DevExpress.XtraGrid.Views.Base.ColumnView).GetDataRow(iRows[i]);
                        // The test uses combo indexes, not values: category index 4 and type index
                        // 0. IS_SINGLE is set on the source row before the import so the copy
                        // carries it.
                        if (oDr["PARM_NAME"].ToString().Trim() == "Project ID" && cboRptCat.SelectedIndex == 4 && cboRptType.SelectedIndex == 0)
                        {
                            oDr["IS_SINGLE"] = 1;
                        }
                        // ImportRow copies the values and row state into the target table. The
                        // source row stays in oDtInputFields until the second loop removes it.
                        oDtSelInputFields.ImportRow(oDr);
                    }

                    // All rows are copied before any is removed. Removal then walks the handles
                    // from last to first, so when handles are in ascending order, each removal
                    // leaves the handles still to be read unchanged.
                    for (int i = iRows.Length - 1; i >= 0; i--)
                    {
                        oDr = null;
                        oDr = (grdInputFiels.FocusedView as DevExpress.XtraGrid.Views.Base.ColumnView).GetDataRow(iRows[i]);
                        oDtInputFields.Rows.Remove(oDr);
                    }
                }
                // Only the selected grid is rebound. The available grid keeps showing the same
                // oDtInputFields object, which now lacks the moved rows.
                grdSelInputFields.DataSource = oDtSelInputFields;
            }
            catch (Exception ex)
            {
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "SelInputFields", this.Name, "Reports");
                }
                catch { }
                MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            finally
            {
                iRows = null;
                oDr = null;
            }
        }

        /// <summary>
        /// Mirror of SelInputFields. Selected rows move from oDtSelInputFields back to
        /// oDtInputFields, with the same bCanEdit check, two-pass copy-then-remove and reverse
        /// removal order.
        /// </summary>
        private void DeSelInputFields()
        {
            if (bCanEdit == false)
                return;

            int[] iRows = null;
            DataRow oDr = null;

            try
            {
                iRows = (grdSelInputFields.FocusedView as DevExpress.XtraGrid.Views.Base.ColumnView).GetSelectedRows();
                if (iRows != null && iRows.Length > 0)
                {
                    // If oDtInputFields is null or empty, it is replaced by a fresh clone of the
                    // selected table's schema. The rebind at the end points the grid at that new
                    // object.
                    if (oDtInputFields == null || oDtInputFields.Rows.Count == 0)
                    {
                        oDtInputFields = oDtSelInputFields.Clone();
                    }

                    for (int i = 0; i < iRows.Length; i++)
                    {
                        oDr = null;
                        oDr = (grdSelInputFields.FocusedView as DevExpress.XtraGrid.Views.Base.ColumnView).GetDataRow(iRows[i]);
                        oDtInputFields.ImportRow(oDr);
                    }

                    for (int i = iRows.Length - 1; i >= 0; i--)
                    {
                        oDr = null;
                        oDr = (grdSelInputFields.FocusedView as DevExpress.XtraGrid.Views.Base.ColumnView).GetDataRow(iRows[i]);
                        oDtSelInputFields.Rows.Remove(oDr);
                    }
                }
                grdInputFiels.DataSource = oDtInputFields;
            }
            catch (Exception ex)
            {
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "DeSelInputFields", this.Name, "Reports");
                }
                catch { }
                MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            finally
            {
                iRows = null;
            }
        }
        #endregion

        /// <summary>
        /// Runs before the filter control opens a value editor. It records the field name and the
        /// bracketed description in sSelFieldName and sSelFieldDesc. For a field whose
        /// SELECTION_TYPE is "3" and that has LOV rows, it fills rpiLov with those LOV_VALUE
        /// entries and gives it to the control as a read-only editor. Any exception is swallowed,
        /// and the control's default editor is used.
        /// </summary>
        private void flcCriteria_BeforeShowValueEditor(object sender, DevExpress.XtraEditors.Filtering.ShowValueEditorEventArgs e)
        {
            DataRow[] oDrRows = null;
            DataRow[] oDrRowsLOV = null;
            int iStart = 0;
            try
            {
                sSelFieldName = e.CurrentNode.FirstOperand.PropertyName;
                sSelFieldDesc = e.CurrentNode.Property.Name.Trim();
                // The description is taken from after the first character up to the first ']'.
                // "[Project ID]" has ']' at index 11, so Substring(1, 10) gives "Project ID". With
                // no ']', the length is -2 and Substring throws into the silent catch.
                iStart = sSelFieldDesc.IndexOf(']');
                sSelFieldDesc = sSelFieldDesc.Substring(1, iStart - 1);

                // Needs exactly two tables and at least one LOV row. Otherwise the default editor
                // is kept, but the two field-name fields have already been updated.
                if (oDsFilterFieldsDtls == null || oDsFilterFieldsDtls.Tables.Count != 2 || oDsFilterFieldsDtls.Tables[1].Rows.Count == 0)
                {
                    return;
                }

                // The field name goes through oTools.CompileSQL before it is placed inside the
                // quoted filter.
                oDrRows = oDsFilterFieldsDtls.Tables[0].Select(" FIELD_NAME ='" + oTools.CompileSQL(sSelFieldName) + "'");

                if (oDrRows != null && oDrRows.Length > 0)
                {
                    foreach (DataRow oDr in oDrRows)
                    {
                        if (oDr["SELECTION_TYPE"].ToString() == "3")
                        {
                            // LOV rows are matched by the field row's PARM_ID. A non-numeric
                            // PARM_ID makes int.Parse throw into the silent catch.
                            oDrRowsLOV = oDsFilterFieldsDtls.Tables[1].Select("PARM_ID =" + int.Parse(oDr["PARM_ID"].ToString()));
                            if (oDrRowsLOV != null && oDrRowsLOV.Length > 0)
                            {
                                // The list is rebuilt for each matching field row that has LOVs,
                                // so if several match, the last one's values remain.
                                rpiLov.Items.Clear();
                                // Clears the text of the filter control's child control at index 2
                                // whenever a list is loaded.
                                flcCriteria.Controls[2].Text = string.Empty;
                                foreach(DataRow dr in oDrRowsLOV)
                                {
                                    rpiLov.Items.Add(dr["LOV_VALUE"].ToString());
                                }
                                // e.CustomRepositoryItem and rpiLov are the same object here, so
                                // both ReadOnly settings apply to it.
                                e.CustomRepositoryItem = rpiLov;
                                e.CustomRepositoryItem.ReadOnly = true;
                                rpiLov.ReadOnly = true;
                                
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                oDrRows = null;
                oDrRowsLOV = null;
            }
        }

        /// <summary>
        /// Checks filter text against the operators each SELECTION_TYPE forbids. Types 1 and 4
        /// reject &lt;, &gt;, &gt;=, &lt;= and Between. Type 3 also rejects Like, Not Like, Is
        /// Null, Is Not Null and In. Type 2 rejects Between, Like, Not Like, Is Null, Is Not Null,
        /// =, &lt;&gt; and In. It returns 1 if nothing forbidden is found and -1 otherwise. sQuery
        /// is passed by ref but not changed.
        /// </summary>
        private int Check_LOV_Operator(ref string sQuery)
        {
            int iRetVal = -1;

            DataRow[] oComboRows = null;
            string sFieldName = string.Empty;
            string sFieldDesc = string.Empty;
            bool bRetChk = true;
            DataRow[] oCheckboxes = null;
            DataRow[] oDates = null;
            DataRow[] oNumbers = null;
            string sTaskFld = string.Empty;
            try
            {
                // Blank text returns -1 with no message, the same result as a rejected operator.
                if (sQuery.Trim().Length == 0)
                {
                    return iRetVal;
                }
                // Matching is plain substring search for "[FIELD] op". Example: a type-1 field
                // AMOUNT in "[AMOUNT] >= 5" fails the "[AMOUNT] > " test but matches "[AMOUNT] >=
                // ", so the filter is rejected.
                oNumbers = oDsFilterFieldsDtls.Tables[0].Select("SELECTION_TYPE = 1");
                foreach (DataRow oDr in oNumbers)
                {
                    sFieldName = "[" + oDr["FIELD_NAME"].ToString() + "]";
                    sFieldDesc = oDr["PARM_NAME"].ToString();
                    if (sQuery.Contains(sFieldName + " < "))
                    {
                        bRetChk = false;
                        break;
                    }
                    else if (sQuery.Contains(sFieldName + " > "))
                    {
                        bRetChk = false;
                        break;
                    }
                    else if (sQuery.Contains(sFieldName + " >= "))
                    {
                        bRetChk = false;
                        break;
                    }
                    else if (sQuery.Contains(sFieldName + " <= "))
                    {
                        bRetChk = false;
                        break;
                    }
                    else if (sQuery.Contains(sFieldName + " Between"))
                    {
                        bRetChk = false;
                        break;
                    }

                }
                // The bare exception jumps to the catch. There, bRetChk being false picks the
                // field-specific message. sFieldDesc still holds the offending field's PARM_NAME
                // because the loop broke right after setting it.
                if (!bRetChk)
                    throw new Exception();
                // Date fields (type 4) forbid the same comparison and range operators as numeric
                // fields.
                oDates = oDsFilterFieldsDtls.Tables[0].Select("SELECTION_TYPE = 4");

                foreach (DataRow oDr in oDates)
                {
                    sFieldName = "[" + oDr["FIELD_NAME"].ToString() + "]";
                    sFieldDesc = oDr["PARM_NAME"].ToString();
                    if (sQuery.Contains(sFieldName + " < "))
                    {
                        bRetChk = false;
                        break;
                    }
                    else if (sQuery.Contains(sFieldName + " > "))
                    {
                        bRetChk = false;
                        break;
                    }
                    else if (sQuery.Contains(sFieldName + " < "))
                    {
                        bRetChk = false;
                        break;
                    }
                    else if (sQuery.Contains(sFieldName + " >= "))
                    {
                        bRetChk = false;
                        break;
                    }
                    else if (sQuery.Contains(sFieldName + " <= "))
                    {
                        bRetChk = false;
                        break;
                    }
                    else if (sQuery.Contains(sFieldName + " Between"))
                    {
                        bRetChk = false;
                        break;
                    }
                }
                if (!bRetChk)
                    throw new Exception();
                // List-of-values fields (type 3) also forbid pattern, null and In tests, on top of
                // the comparison operators.
                oComboRows = oDsFilterFieldsDtls.Tables[0].Select("SELECTION_TYPE = 3");
                foreach (DataRow oDr in oComboRows)
                {
                    sFieldName = "[" + oDr["FIELD_NAME"].ToString() + "]";
                    sFieldDesc = oDr["PARM_NAME"].ToString();

                    if (sQuery.Contains(sFieldName + " < "))
                    {
                        bRetChk = false;
                        break;
                    }
                    else if (sQuery.Contains(sFieldName + " > "))
                    {
                        bRetChk = false;
                        break;
                    }
                    else if (sQuery.Contains(sFieldName + " < "))
                    {
                        bRetChk = false;
                        break;
                    }
                    else if (sQuery.Contains(sFieldName + " >= "))
                    {
                        bRetChk = false;
                        break;
                    }
                    else if (sQuery.Contains(sFieldName + " <= "))
                    {
                        bRetChk = false;
                        break;
                    }
                    else if (sQuery.Contains(sFieldName + " Between"))
                    {
                        bRetChk = false;
                        break;
                    }
                    else if (sQuery.Contains(sFieldName + " Like"))
                    {
                        bRetChk = false;
                        break;
                    }
                    else if (sQuery.Contains(sFieldName + " Not Like"))
                    {
                        bRetChk = false;
                        break;
                    }
                    else if (sQuery.Contains(sFieldName + " Is Null"))
                    {
                        bRetChk = false;
                        break;
                    }
                    else if (sQuery.Contains(sFieldName + " Is Not Null"))
                    {
                        bRetChk = false;
                        break;
                    }
                    else if (sQuery.Contains(sFieldName + " In"))
                    {
                        bRetChk = false;
                        break;
                    }
                }
                if (!bRetChk)
                    throw new Exception();
                // Checkbox fields (type 2) reject equality and inequality as well as range,
                // pattern, null and In tests.
                oCheckboxes = oDsFilterFieldsDtls.Tables[0].Select("SELECTION_TYPE = 2");
                foreach (DataRow oDr in oCheckboxes)
                {
                    sFieldName = "[" + oDr["FIELD_NAME"].ToString() + "]";
                    sFieldDesc = oDr["PARM_NAME"].ToString();

                    if (sQuery.Contains(sFieldName + " Between"))
                    {
                        bRetChk = false;
                        break;
                    }
                    else if (sQuery.Contains(sFieldName + " Like"))
                    {
                        bRetChk = false;
                        break;
                    }
                    else if (sQuery.Contains(sFieldName + " Not Like"))
                    {
                        bRetChk = false;
                        break;
                    }
                    else if (sQuery.Contains(sFieldName + " Is Null"))
                    {
                        bRetChk = false;
                        break;
                    }
                    else if (sQuery.Contains(sFieldName + " Is Not Null"))
                    {
                        bRetChk = false;
                        break;
                    }
                    else if (sQuery.Contains(sFieldName + " ="))
                    {
                        bRetChk = false;
                        break;
                    }
                    else if (sQuery.Contains(sFieldName + " <>"))
                    {
                        bRetChk = false;
                        break;
                    }
                    else if (sQuery.Contains(sFieldName + " In"))
                    {
                        bRetChk = false;
                        break;
                    }
                }
                if (!bRetChk)
                    throw new Exception();
                iRetVal = 1;
                return iRetVal;
            }
            catch (Exception ex)
            {
                // Errors other than a rejected operator, such as a null oDsFilterFieldsDtls, show
                // their own message. In both cases the Filters tab is brought to the front so the
                // user can fix the filter.
                if (!bRetChk)
                    MessageBox.Show("Operator specified for " + sFieldDesc + " is invalid. \r\nPlease select valid operator.",
                        oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                else
                    MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                xtcReports.SelectedTabPage = xtpFilters;
                iRetVal = -1;
                return iRetVal;

            }
            finally
            {
                oComboRows = null;
                oCheckboxes = null;
                oDates = null;
                oNumbers = null;
            }
        }
    }
    
}
