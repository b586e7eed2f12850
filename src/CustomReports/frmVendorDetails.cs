/*
 * A dialog that lists the vendors linked to one or more order IDs and lets the user pick one
 * vendor (single mode) or tick several (multi mode). The constructor stores the tools object, the
 * order IDs, any preselected names and the mode. On Load, the check column and the select-all box
 * are shown or hidden, then SelectVendors queries the vendors, pre-ticks the preselected names and
 * binds the rows to the tree list. OK turns the choice into a comma-joined name string and sets
 * bVendorSelected, which callers read after the dialog closes.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Shared.ExceptionExtension;
using DevExpress.XtraTreeList;
using DevExpress.LookAndFeel;

namespace Reports.CustomReports
{
    public partial class frmVendorDetails : Form
    {
        /// <summary>
        /// Used for the query, error logging and message box titles; the parameterless constructor
        /// leaves it null.
        /// </summary>
        public Shared.Tools oTools = null;
        /// <summary>
        /// Holds the loaded vendor rows; the tree list is bound to this table's DefaultView, so
        /// SelectDelectAll edits show up in the grid.
        /// </summary>
        DataSet oDsVendor = new DataSet();

        /// <summary>
        /// Inserted as-is into an IN (...) clause, so it holds one ID or a comma-separated list;
        /// when empty, no query runs and the tree stays unbound.
        /// </summary>
        string sProjectID = string.Empty;
        /// <summary>
        /// Holds the comma-separated names to pre-tick on load, and afterwards the names chosen
        /// with OK.
        /// </summary>
        public string sVendorName = string.Empty;
        /// <summary>
        /// Always assigned the same value as sVendorName.
        /// </summary>
        public string sVendorNameList = string.Empty;
        bool IsSingle = false;

        /// <summary>
        /// Set only when OK finishes without an exception, even if nothing was ticked.
        /// </summary>
        bool bSelected = false;
        public bool bVendorSelected
        {
            get { return bSelected; }
        }

        public frmVendorDetails()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The ref arguments are copied into fields, so later changes to the fields do not flow
        /// back to the caller's variables.
        /// </summary>
        public frmVendorDetails(ref Shared.Tools roTools, ref string rsProjectID, ref string rsVendorName, bool rIsSingle)
        {
            InitializeComponent();
            oTools = roTools;
            sProjectID = rsProjectID;
            sVendorName = rsVendorName;
            IsSingle = rIsSingle;
        }

        private void repICHK_CheckStateChanged(object sender, EventArgs e)
        {
            try
            {
                // Pushes the check editor's value into the bound row at once, so ICHK already
                // holds 1 or 0 when OK reads the nodes.
                xtlVendor.PostEditor();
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

        private void frmVendorDetails_Load(object sender, EventArgs e)
        {
            try
            {
                if (IsSingle)
                {
                    // Single mode hides the check column, so the choice comes from the focused
                    // selection instead.
                    tlcICHK.VisibleIndex = -1;
                    chkSelectAll.Visible = false;
                }
                else
                {
                    tlcICHK.VisibleIndex = 0;
                    chkSelectAll.Visible = true;
                }

                SelectVendors();
            }
            catch (Exception ex)
            {
            }
        }

        private void SelectVendors()
        {
            string[] sAParameter = new string[1];
            string sMessage = string.Empty;
            DataSet dsVendor = new DataSet();
            DataRow[] drSel = null;
            // Tick value written to preselected rows; it matches the check editor's ValueChecked
            // of 1.
            int i = 1;

            try
            {
                if (!sProjectID.Equals(string.Empty))
                {
                    sAParameter[0] = "*,SELECT DISTINCT OVL.VENDOR_CODE, 0 AS ICHK,VHM.VENDOR_NAME  FROM ORDER_SYSTEM_VENDORS OVL INNER JOIN VENDOR_HDR_MST VHM ON "
                                   + "  OVL.VENDOR_CODE=VHM.VENDOR_CODE   WHERE OVL.ORDER_ID in (" + sProjectID + ")";

                    if (oTools.GetData(oTools.Native, sAParameter, ref dsVendor, ref sMessage) < 0)
                        throw new Exception(sMessage);

                    if (dsVendor != null && dsVendor.Tables.Count > 0 && dsVendor.Tables[0].Rows.Count > 0)
                    {
                        oDsVendor = dsVendor.Copy();
                        if (!sVendorName.Equals(string.Empty))
                        {
                            // For sVendorName "A,B", if CompileSQL returns it unchanged, the
                            // filter becomes VENDOR_NAME IN ('A','B'), which ticks both rows.
                            drSel = oDsVendor.Tables[0].Select("VENDOR_NAME IN ('" + oTools.CompileSQL(sVendorName).Replace(",", "','") + "')");
                            if (drSel.Length != 0)
                            {
                                for (int lLoop = 0; lLoop <= drSel.Length - 1; lLoop++)
                                {
                                    drSel[lLoop]["ICHK"] = i;
                                }
                            }
                            // Marks the pre-tick edits as unchanged rows.
                            oDsVendor.AcceptChanges();
                        }
                        xtlVendor.KeyFieldName = "VENDOR_CODe";
                        xtlVendor.DataSource = oDsVendor.Tables[0].DefaultView;
                    }
                }
                // Runs even when no rows were loaded, so the check column always gets a blank
                // header.
                xtlVendor.Columns["ICHK"].Caption = " ";
            }
            catch (Exception ex)
            {
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "", this.Name, "Reports");
                }
                catch
                {

                }
                // Query failures are shown to the user after logging; the dialog stays open with
                // an empty list.
                System.Windows.Forms.MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            finally
            {
                sAParameter = null;
                drSel = null;
            }
        }

        /// <summary>
        /// Both outputs are cleared first, so a failure or empty choice leaves them empty rather
        /// than keeping the preselection.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            sVendorName = string.Empty;
            sVendorNameList = string.Empty;
            try
            {
                if (IsSingle)
                {
                    // Single mode takes only the first selected node, or leaves the outputs empty
                    // if none is selected.
                    if (xtlVendor.Selection.Count > 0)
                    {
                        sVendorName = xtlVendor.Selection[0]["VENDOR_NAME"].ToString();
                        sVendorNameList = xtlVendor.Selection[0]["VENDOR_NAME"].ToString();
                    }
                }
                else
                {
                    foreach (DevExpress.XtraTreeList.Nodes.TreeListNode nDepartment in xtlVendor.Nodes)
                    {
                        // ICHK holds 1 or 0 because of the check editor's ValueChecked and
                        // ValueUnchecked settings.
                        if (Convert.ToInt32(nDepartment["ICHK"].ToString()) == 1)
                        {
                            sVendorName = sVendorName + nDepartment["VENDOR_NAME"].ToString() + ",";
                            sVendorNameList = sVendorNameList + nDepartment["VENDOR_NAME"].ToString() + ",";
                        }
                    }
                    if (!sVendorName.Equals(string.Empty))
                    {
                        // Drops the trailing comma: "A,B," becomes "A,B".
                        sVendorName = sVendorName.Substring(0, sVendorName.Length - 1);
                        sVendorNameList = sVendorNameList.Substring(0, sVendorNameList.Length - 1);
                    }
                }
                bSelected = true;

            }
            catch (Exception ex)
            {
                oTools.ErrorLog(ex.ToString(), ex.Message, "", this.Name, "Reports");
            }
            finally
            {
                // The dialog closes even after an error; bVendorSelected then stays false.
                Close();
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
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


        private void chkSelectAll_CheckedChanged(object sender, EventArgs e)
        {
            SelectDelectAll();
        }

        /// <summary>
        /// Writes 1 or 0 into every loaded row's ICHK; when nothing was loaded it does nothing.
        /// </summary>
        private void SelectDelectAll()
        {
            try
            {
                if (oDsVendor != null && oDsVendor.Tables.Count > 0 && oDsVendor.Tables[0].Rows.Count > 0)
                {
                    foreach (DataRow dr in oDsVendor.Tables[0].Rows)
                    {
                        if (chkSelectAll.Checked)
                        {
                            dr["ICHK"] = 1;
                        }
                        else
                        {
                            dr["ICHK"] = 0;
                        }
                        oDsVendor.AcceptChanges();
                    }
                }
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            finally
            {

            }
        }

        /// <summary>
        /// Records the first selected vendor's name without closing the dialog or setting
        /// bVendorSelected; a later OK click recomputes both outputs.
        /// </summary>
        private void xtlVendor_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            try
            {
                if (xtlVendor.Selection.Count > 0)
                {
                    sVendorName = xtlVendor.Selection[0]["VENDOR_NAME"].ToString();
                    sVendorNameList = xtlVendor.Selection[0]["VENDOR_NAME"].ToString();
                }

            }
            catch (Exception ex)
            {

            }
            finally
            {

            }
        }
    }
}
