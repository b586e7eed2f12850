/*
 * Lets the user pick an order, then lists that order's vendors and, for each vendor ticked, the
 * systems linked to it, and reports document status for the ticked vendors and systems.
 * btnSearch_Click stores the order ID in txtProject.Tag and runs SelectVendors. SelectVendors
 * loads the full vendor list (oDsVendor, with a spare copy in oDsVendorTemp) and the
 * vendor-to-system rows (oDsTempVendor). Typing in the vendor box filters from the spare copy, and
 * each vendor tick moves rows from oDsTempVendor into oDsSystem. ShowReports builds one query from
 * the order ID and both tick lists, reshapes and sorts the result, and shows it in a grid or sends
 * it to a spreadsheet mapping chosen by iMappingFileID. Saved views write these datasets to an XML
 * file, and opening a view refills them through FillViews while bFromOpen holds off the vendor
 * filter.
 */
using System;
using System.Data;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Collections.Generic;


using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Dragging;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraEditors.Repository;
using Microsoft.SqlServer.Server;

namespace Reports.CustomReports
{
    /// <summary>
    /// Summary description for frmVendorDocStatus.
    /// </summary>
    public class frmVendorDocStatus : System.Windows.Forms.Form
    {
        #region Variable declaration

        /// <summary>
        /// Vendor rows bound to xtlVendor, one per distinct vendor of the order. SelectVendors,
        /// SearchVendor and FillViews each replace this dataset, so anything keeping a reference to
        /// an older instance goes stale.
        /// </summary>
        public DataSet oDsVendor = null;
        /// <summary>
        /// One row per vendor-to-system link of the selected order, with ICHK starting at 0.
        /// FillSystem picks rows from here by VENDOR_CODE whenever a vendor is ticked.
        /// </summary>
        public DataSet oDsTempVendor = null;
        /// <summary>
        /// Systems of the currently ticked vendors, bound to xtlSystems. SelectVendors gives it
        /// oDsTempVendor's schema with no rows, and FillSystem merges rows in or removes them as
        /// vendors are ticked or unticked.
        /// </summary>
        public DataSet oDsSystem = new DataSet();
       
        /// <summary>
        /// Static, so every instance of the form and the nested MyFunctions class share it.
        /// MyFunctions has no reference to the form, so it can only reach oTools this way.
        /// </summary>
        public static Shared.Tools oTools = null;
        /// <summary>
        /// Zero makes ShowReports open the result grid. Any other value, read back from the
        /// open-view dialog, sends the result to CustomReport.MappingToExecl instead.
        /// </summary>
        public int iMappingFileID = 0;
        private frmSaveTemplateView oSaveTmplt = null;
        /// <summary>
        /// Filled by the open-view dialog. FillViews expects vendors in table 0, systems in table 1
        /// and the saved text boxes in a table named "Extra".
        /// </summary>
        public DataSet oDsView = new DataSet();
        /// <summary>
        /// True only while tsbOpenView_Click runs. It makes SearchVendor ignore the TextChanged
        /// event that fires when FillViews writes the saved vendor name into txtVendorName.
        /// </summary>
        private bool bFromOpen = false;
        /// <summary>
        /// Unfiltered copy of the vendor list taken in SelectVendors. SearchVendor always filters
        /// from this copy, so narrowing the name and then widening it again brings vendors back.
        /// </summary>
        private DataSet oDsVendorTemp = new DataSet();
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton tsbOpenView;
        private System.Windows.Forms.ToolStripButton tsbViews;
        private System.Windows.Forms.ToolStripButton tsbShowReport;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton tsbClear;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripButton tsbClose;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button btnDeselectProject;
        private System.Windows.Forms.Button btnSearchVendor;
        private System.Windows.Forms.Button btnSearch;
        private System.Windows.Forms.TextBox txtProject;
        private System.Windows.Forms.Label lblProject;
        private System.Windows.Forms.TabControl TBCVendor;
        private System.Windows.Forms.TabPage tpVendorDet;
        private DevExpress.XtraTreeList.TreeList xtlVendor;
        private System.Windows.Forms.TabPage tpSystems;
        private DevExpress.XtraTreeList.TreeList xtlSystems;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcICHK;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repICHKVendor;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcVenCode;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcVendorName;
        private System.Windows.Forms.GroupBox gbVendorSearch;
        private System.Windows.Forms.TextBox txtVendorName;
        private System.Windows.Forms.Label lblVendor;

        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcICHKSystem;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repICHKSystem;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlc;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcSysDes;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcStructID;
        /// <summary>
        /// Switches ShowReports between the all-revisions source and the joined query, and switches
        /// which column names the filters use.
        /// </summary>
        private CheckBox chkShowAllRev;
        private System.ComponentModel.IContainer components = null;

        #endregion

        #region Constructor

        /// <summary>
        /// The static oTools is left as it is. It keeps whatever an earlier instance set, or null
        /// if none did.
        /// </summary>
        public frmVendorDocStatus()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            
        }

        /// <summary>
        /// oTools is set before InitializeComponent, so it is already in place when any handler
        /// runs. Because the field is static, this also replaces it for any other open instance.
        /// </summary>
        public frmVendorDocStatus(ref Shared.Tools roTools)
        {
            oTools = roTools;
            InitializeComponent();

        }

        #endregion 

        #region Events

        #region Load

        private void frmVendorDocStatus_Load(object sender, System.EventArgs e)
        {
            try
            {
                // Both buttons stay off until btnSearch_Click has stored an order, because vendor
                // work needs the order ID in txtProject.Tag.
                btnDeselectProject.Enabled = false;
                btnSearchVendor.Enabled = false;


            }
            catch (Exception ex)
            {
                // Logging sits in its own try so that a failure while logging cannot escape the
                // handler; the same pattern is repeated in every handler below.
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "", this.Name, "Reports");
                }
                catch
                {
                }
            }
            finally
            {
            }
        }
        #endregion

        #region btnSearch

        private void btnSearch_Click(object sender, System.EventArgs e)
        {
            // Get_Order returns a negative value on failure and puts the message into sError,
            // which is then thrown so it reaches the log and the message box.
            DataSet oDsResult = new DataSet();
            string sError = string.Empty;
            Search.CommomSearch oSearch = new Search.CommomSearch(ref oTools);

            try
            {
                
                if (oSearch.Get_Order(ref oDsResult,false,ref sError,"",false) < 0)
                    throw new Exception(sError);
                // Only the first returned row is used. ORDER_NO is shown to the user, and ORDER_ID
                // is kept in Tag as an int for SelectVendors and ShowReports to read.
                if (oDsResult != null && oDsResult.Tables.Count > 0 && oDsResult.Tables[0].Rows.Count > 0)
                {
                    txtProject.Text = oDsResult.Tables[0].Rows[0]["ORDER_NO"].ToString();
                    txtProject.Tag = Convert.ToInt32(oDsResult.Tables[0].Rows[0]["ORDER_ID"].ToString());
                    btnDeselectProject.Enabled = true;
                    btnSearchVendor.Enabled = true;
                    
                    // The delegate is bound by the method name "SelectVendors", matched
                    // case-sensitively because the last argument is false. If that method is
                    // renamed, CreateDelegate throws at run time and the catch below reports it.
                    Delegate al = Delegate.CreateDelegate(typeof(Mydelegate), this, "SelectVendors", false);
                    al.DynamicInvoke();
                }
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
                MessageBox.Show(ex.Message, oTools.ApplicationName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
            }
            finally
            {
            }
        }

        #endregion

        #region btnDeselectProject
        /// <summary>
        /// Resets the order and vendor inputs and empties both trees. Unlike Clear, it leaves
        /// btnDeselectProject enabled.
        /// </summary>
        private void btnDeselectProject_Click(object sender, System.EventArgs e)
        {
            try
            {
                txtProject.Text = string.Empty;
                // Tag becomes an empty string rather than null. ShowReports checks for the empty
                // string and therefore leaves iOrderId unset afterwards.
                txtProject.Tag = string.Empty;
                // Setting the text raises TextChanged and runs SearchVendor before the trees are
                // cleared below.
                txtVendorName.Text = string.Empty;
                txtVendorName.ReadOnly = true;
                btnSearchVendor.Enabled = false;
                // Backing rows are cleared only when the tree shows nodes, so a table left over
                // with no bound nodes keeps its rows.
                if (xtlVendor.Nodes.Count > 0)
                {
                    xtlVendor.ClearNodes();
                    if (oDsVendor != null && oDsVendor.Tables.Count > 0)
                    { 
                        oDsVendor.Tables[0].Rows.Clear(); 
                    }
                }

                if (xtlSystems.Nodes.Count > 0)
                {
                    xtlSystems.ClearNodes();
                    if (oDsSystem != null && oDsSystem.Tables.Count > 0)
                    {
                        oDsSystem.Tables[0].Rows.Clear();
                    }
                }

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
                MessageBox.Show(ex.Message, oTools.ApplicationName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
            }
            finally
            {
            }

        }

        #endregion

        #region btnSearchVendor
       
        /// <summary>
        /// Runs on every keystroke. It also runs whenever code assigns txtVendorName.Text, as
        /// Clear, btnDeselectProject_Click and FillViews do.
        /// </summary>
        private void txtVendorName_TextChanged(object sender, System.EventArgs e)
        {
            try
            {
                // The delegate calls SearchVendor synchronously on the UI thread; its own catch
                // handles its errors, so the catch here rarely fires.
                Mydelegate oDelegate = new Mydelegate(SearchVendor);
                oDelegate.Invoke();
            }
            catch (Exception ex)
            {
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "txtVendorName_TextChanged", this.Name, "Reports");
                }
                catch
                {
                }
            }
        }

        #endregion

        #region tsbClear

        private void tsbClear_Click(object sender, System.EventArgs e)
        {
            try
            { 
                // Clear has its own error handling; this catch only logs, with no message box.
                Clear(); 
            }
            catch (Exception ex)
            {
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "tsbClear_Click", this.Name, "Reports");

                }
                catch
                {
                }
            }
        }

        #endregion

        #region btnSearchVendor

        /// <summary>
        /// The button is enabled and disabled elsewhere but has no action; vendor filtering happens
        /// through txtVendorName_TextChanged.
        /// </summary>
        private void btnSearchVendor_Click(object sender, System.EventArgs e)
        {
        }

        #endregion

        #region repICHKVendor_CheckStateChanged

        private void repICHKVendor_CheckStateChanged(object sender, System.EventArgs e)
        {
            try
            { 
                // FillSystem flips the ticked vendor's ICHK value itself and then adds or removes
                // that vendor's systems.
                FillSystem(); 
            }
            catch (Exception ex)
            {
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "repICHKVendor_CheckStateChanged", this.Name, "Reports");

                }
                catch
                {
                }
            }

        }

        #endregion

        #region tsbShowReport

        private void tsbShowReport_Click(object sender, System.EventArgs e)
        {
            try
            {
                ShowReports();
            }
            catch (Exception ex)
            {
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "tsbShowReport_Click", this.Name, "Reports");

                }
                catch
                {
                }
            }

        }

        #endregion
        #region tsbViews_Click
        
        /// <summary>
        /// Saves the current screen as a view. It writes tables "Vendor", "System" and "Extra" with
        /// their schema to a cache file and hands that file to the save dialog.
        /// </summary>
        private void tsbViews_Click(object sender, EventArgs e)
        {
           
           
            string SvAs = "Save";
            string sBufferView = string.Empty;
            DataSet oDsTemp = new DataSet();
            DataSet oDsVw = new DataSet();
            try
            {

                // Single-row table holding the order text, order ID and vendor filter text, which
                // FillViews later puts back into the text boxes.
                oDsVw.Tables.Add();
                 oDsVw.Tables[0].Columns.Add("ProjectName");
                 oDsVw.Tables[0].Columns.Add("ProjectID");
                 oDsVw.Tables[0].Columns.Add("VendorName");
                 oDsVw.AcceptChanges();
                DataRow dr = oDsVw.Tables[0].NewRow();
                oDsVw.Tables[0].Rows.Add(dr);
                 oDsVw.Tables[0].Rows[0]["ProjectName"] = txtProject.Text.ToString();
                 oDsVw.Tables[0].Rows[0]["VendorName"] = txtVendorName.Text.ToString();
                 // With no Tag, ProjectID is left null in the saved row.
                 if (txtProject.Tag != null)
                 {
                     oDsVw.Tables[0].Rows[0]["ProjectID"] = txtProject.Tag.ToString();
                 }

                    oDsVw.AcceptChanges();

                    // Constraints are turned off so that merging rows into the new, schema-less
                    // tables cannot fail on keys carried over from the source tables.
                    oDsTemp.EnforceConstraints = false;
                    DataTable oDtJobs = new DataTable("Vendor");
                    oDsTemp.Tables.Add(oDtJobs);

                    if (oDsVendor != null)
                    {
                        // Merge into a table with no columns brings across the source schema and
                        // its rows. An empty source leaves "Vendor" with no columns at all.
                        if (oDsVendor.Tables.Count > 0 && oDsVendor.Tables[0].Rows.Count > 0)
                            oDsTemp.Tables["Vendor"].Merge(oDsVendor.Tables[0]);
                    }
                    oDsTemp.AcceptChanges();

                    DataTable oDtl = new DataTable("System");
                    oDsTemp.Tables.Add(oDtl);
                    if (oDsSystem != null)
                    {
                        if (oDsSystem.Tables.Count > 0 && oDsSystem.Tables[0].Rows.Count > 0)
                            oDsTemp.Tables["System"].Merge(oDsSystem.Tables[0]);
                    }
                    oDsTemp.AcceptChanges();

                    // Tables are added in the order Vendor, System, Extra, which matches FillViews
                    // reading positions 0 and 1 and the name "Extra".
                    DataTable oDtv = new DataTable("Extra");
                    oDsTemp.Tables.Add(oDtv);

                    oDsTemp.Tables["Extra"].Merge(oDsVw.Tables[0]);
                    oDsTemp.AcceptChanges();

                    // The same file name under the user's Cache folder is overwritten on every
                    // save.
                    sBufferView = oTools.LocalUserAppDataPath + "\\Cache\\CurrentVENDOCSTATUSView.xml";
                    oDsTemp.WriteXml(sBufferView, XmlWriteMode.WriteSchema);
                    // The dialog receives the file path and the VendorDocStatus document type,
                    // which identifies views of this report.
                    oSaveTmplt = new frmSaveTemplateView(SvAs, ref oTools, sBufferView, Convert.ToInt32(((int)DocumentTypes.VendorDocStatus)));
                    oSaveTmplt.ShowDialog();
                    oSaveTmplt.Dispose();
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
                MessageBox.Show(ex.Message, oTools.ApplicationName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
            }
            finally
            {
            }
        }
        #endregion
        #region tsbOpenView_Click
        private void tsbOpenView_Click(object sender, EventArgs e)
        {
            // Set before the dialog so that FillViews can set txtVendorName.Text without the
            // vendor list being refiltered; finally resets it.
            bFromOpen = true;
            string Op = "Open";
            string sPath = string.Empty;
            try
            {
                oDsView = new DataSet();
                // oDsView and iMappingFileID are passed by ref for the dialog to fill. The mapping
                // ID is then read back from iMappingId after the dialog closes.
                oSaveTmplt = new frmSaveTemplateView(Op, ref oTools, sPath, ref oDsView, ref iMappingFileID, Convert.ToInt32(((int)DocumentTypes.VendorDocStatus)));

                oSaveTmplt.ShowDialog();
                iMappingFileID = oSaveTmplt.iMappingId;
                // Runs even if the dialog was cancelled. FillViews then finds no rows in the fresh
                // oDsView and changes nothing.
                FillViews();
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
                MessageBox.Show(ex.Message, oTools.ApplicationName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
            }
            finally
            {
                bFromOpen = false;
                oSaveTmplt.Dispose();
            }
        }
        #endregion
        #region repICHKSystem_CheckStateChanged
        
        /// <summary>
        /// Pushes the checkbox value into the node at once, so ShowReports reads the current ICHK
        /// without the user having to leave the cell.
        /// </summary>
        private void repICHKSystem_CheckStateChanged(object sender, System.EventArgs e)
        {
            xtlSystems.PostEditor();
        }
        #endregion

        #region tsbClose_Click

        private void tsbClose_Click(object sender, System.EventArgs e)
        {
            Close();
        }

        #endregion

        #endregion 

        #region MyFunctions

        /// <summary>
        /// Result shower passed around as an IFunction. It has no link to the form, which is why it
        /// relies on the static oTools.
        /// </summary>
        public class MyFunctions : IFunction
        {
            public MyFunctions()
            { 
                //constructor
            }
            public void ShowInGrid(DataSet oDs)
            {
                // The result form is opened modally in the centre of the screen and disposed once
                // it closes.
                frmSearchresults oSearchResults = new frmSearchresults(oDs, ref oTools, Convert.ToInt32(DocumentTypes.VendorDocStatus));
                oSearchResults.StartPosition = FormStartPosition.CenterScreen;
                oSearchResults.ShowDialog();
                oSearchResults.Dispose();
            }
        }

        #endregion 

        #region Function Declarations


        #region Selectvendors
        /// <summary>
        /// Loads the vendor and system lists for the order in txtProject.Tag and makes the vendor
        /// filter editable. It does nothing when Tag is null.
        /// </summary>
        private void SelectVendors()
        {
            int? iOrderId = null;
            string[] Table = new string[1];
            string[] StkTable = new string[1];
            string sFunctionReturn = string.Empty;
            oDsTempVendor = new DataSet();
            
            try
            {

                if (txtProject.Tag != null)
                {
                    // An empty-string Tag, as left by Clear or deselect, does not parse here; the
                    // catch below then reports the conversion error.
                    iOrderId = Convert.ToInt32(txtProject.Tag.ToString());
                }
                if (iOrderId != null)
                {
                    // One row per link in ORDER_SYSTEM_VENDORS for the order, with the system's
                    // group code and description. ICHK starts at 0 so every system begins
                    // unticked.
                    Table[0] = "*,SELECT 0 as ICHK, OVL.ORD_SYS_ID,OVL.VENDOR_CODE,VHM.VENDOR_NAME, "
                              + "PGM.GROUP_CODE,GROUP_DESC "
                              + "FROM ORDER_SYSTEM_VENDORS OVL " 
                              + " INNER JOIN VENDOR_HDR_MST VHM ON " 
                              +" OVL.VENDOR_CODE=VHM.VENDOR_CODE "
                              
                              +" INNER JOIN ORDER_SYSTEM OS ON OS.ORD_SYS_ID=OVL.ORD_SYS_ID"
                              + " INNER JOIN PART_GROUP_MSTR PGM ON PGM.GROUP_CODE=OS.SYSTEM_CODE "
                              + "WHERE OVL.ORDER_ID =" + iOrderId;

                    // DISTINCT gives one row per vendor even when that vendor supplies several
                    // systems; ICHK starts at 0.
                    StkTable[0] = "*" + ",SELECT DISTINCT OVL.VENDOR_CODE, 0 AS ICHK,VHM.VENDOR_NAME "
                                +" FROM ORDER_SYSTEM_VENDORS OVL INNER JOIN "
                                +"VENDOR_HDR_MST VHM ON  "
                                +" OVL.VENDOR_CODE=VHM.VENDOR_CODE "
                                +"  WHERE OVL.ORDER_ID =" + iOrderId;

                    // GetData returns a negative value on failure, with the message in
                    // sFunctionReturn.
                    if (oTools.GetData(oTools.Native, Table, ref oDsTempVendor, ref sFunctionReturn) < 0)
                    {
                        throw new Exception(sFunctionReturn);
                    }
                    if (oTools.GetData(oTools.Native, StkTable, ref oDsVendor, ref sFunctionReturn) < 0)
                    {
                        throw new Exception(sFunctionReturn);
                    }
                    if (oDsTempVendor != null && oDsTempVendor.Tables.Count > 0 && oDsTempVendor.Tables[0].Rows.Count > 0)
                    {
                        // Clone copies the schema with no rows, so the system tree starts empty
                        // until a vendor is ticked.
                        oDsSystem = oDsTempVendor.Clone();
                        txtVendorName.ReadOnly = false;
                    }
                    if (oDsVendor != null && oDsVendor.Tables.Count > 0 && oDsVendor.Tables[0].Rows.Count > 0)
                    {

                        // Taken after the query and before any filtering, so SearchVendor always
                        // starts from the full list.
                        oDsVendorTemp = oDsVendor.Copy();
                        xtlVendor.KeyFieldName = "VENDOR_CODe";
                        xtlVendor.DataSource = oDsVendor.Tables[0].DefaultView;
                        txtVendorName.ReadOnly = false;

                    }
                }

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
                MessageBox.Show(ex.Message, oTools.ApplicationName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
            }
            finally
            {

            }
        }
        #endregion

        #region SearchVendor
        
        /// <summary>
        /// Rebuilds oDsVendor from the rows of oDsVendorTemp whose VENDOR_NAME starts with the
        /// typed text, then rebinds the tree. For text that CompileSQL leaves unchanged, "Ab" gives
        /// the filter VENDOR_NAME LIKE 'Ab%', and empty text matches every name.
        /// </summary>
        private void SearchVendor()
        {
            string Conditions = string.Empty;
            DataRow[] oRows = null;
           
            try
            {
                // Skipped while a view is being opened, so the saved vendor list from FillViews is
                // not overwritten by a filter run on the old list.
                if (!bFromOpen)
                {
                    if (oDsVendorTemp != null && oDsVendorTemp.Tables.Count > 0 && oDsVendorTemp.Tables[0].Rows.Count > 0)
                    {

                        // Clone gives an empty table with the same schema, so no match leaves an
                        // empty list. ICHK values come from the copy, so ticks made on the
                        // previous list are not carried over, while oDsSystem keeps their systems.
                        oDsVendor = oDsVendorTemp.Clone();

                        Conditions = "VENDOR_NAME LIKE  '" + oTools.CompileSQL(txtVendorName.Text.ToString()) + "%'";
                        oRows = oDsVendorTemp.Tables[0].Select(Conditions);
                        if (oRows.Length != 0)
                        {
                            oDsVendor.Merge(oRows);
                        }
                        if (oDsVendor != null && oDsVendor.Tables.Count > 0 && oDsVendor.Tables[0].Rows.Count >= 0)
                        {
                            xtlVendor.KeyFieldName = "STRUCTURE_Id";
                            xtlVendor.DataSource = oDsVendor.Tables[0].DefaultView;

                        }
                    }
                }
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
                MessageBox.Show(ex.Message, oTools.ApplicationName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
            }
            finally
            {

            }
           
        }
        #endregion

        #region CLear
        /// <summary>
        /// Resets the whole screen to its state after Load, including disabling btnDeselectProject.
        /// oDsVendorTemp and oDsTempVendor keep their rows.
        /// </summary>
        private void Clear()
        {
            try
            {
                txtProject.Text = string.Empty;
                txtProject.Tag = string.Empty;
                // If the text was not already empty, this runs SearchVendor, which rebuilds
                // oDsVendor from the full copy. The clearing below then empties that rebuilt
                // table.
                txtVendorName.Text = string.Empty;
                if (xtlVendor.Nodes.Count > 0)
                {
                    xtlVendor.ClearNodes();
                    if (oDsVendor != null && oDsVendor.Tables.Count > 0)
                    {
                        oDsVendor.Tables[0].Rows.Clear();
                       
                    }
                }

                if (xtlSystems.Nodes.Count > 0)
                {
                    xtlSystems.ClearNodes();
                    if (oDsSystem != null && oDsSystem.Tables.Count > 0)
                    {
                        oDsSystem.Tables[0].Rows.Clear();
                    }
                }
                txtVendorName.ReadOnly = true;
                btnDeselectProject.Enabled = false;
                btnSearchVendor.Enabled = false;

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
                MessageBox.Show(ex.Message, oTools.ApplicationName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
            }
            finally
            {

            }
        }
        #endregion

        #region FillSystem

        /// <summary>
        /// Handles a vendor tick. It flips ICHK on the first selected vendor node, then adds or
        /// removes that vendor's systems in oDsSystem. For example, if vendor V1 is linked to
        /// systems 10 and 11, ticking adds two rows and unticking removes both.
        /// </summary>
        private void FillSystem()
        {
            string sVenCode = string.Empty;
            DataRow[] oRows = null;
            
            try
            {

                if (xtlVendor.Selection.Count > 0)
                {
                    // ICHK holds 0 or 1, the check editor's unchecked and checked values, so this
                    // flips 0 to 1 and 1 to 0. EndCurrentEdit commits the change before the tests
                    // below read it.
                    xtlVendor.Selection[0]["ICHK"] = Convert.ToInt32(xtlVendor.Selection[0]["ICHK"]) == 0 ? 1 : 0;
                    xtlVendor.EndCurrentEdit();
                }

               

                // The two tests run one after the other on the flipped value, so exactly one of
                // them applies.
                if (Convert.ToInt32((xtlVendor.Selection[0]["ICHK"]).ToString()) == 1)
                {
                    sVenCode = xtlVendor.Selection[0]["VENDOR_CODE"].ToString();
                    if (!sVenCode.Equals(string.Empty))
                    {
                        if (oDsTempVendor != null && oDsTempVendor.Tables.Count > 0 && oDsTempVendor.Tables[0].Rows.Count > 0)
                        {
                            // VENDOR_CODE is compared as a quoted string inside the DataTable
                            // filter expression.
                            oRows = oDsTempVendor.Tables[0].Select("VENDOR_CODE ='" + sVenCode +"'");
                            if (oRows.Length != 0)
                            {
                                // Merge appends the matching rows, and AcceptChanges marks them
                                // unchanged so they do not show as pending additions.
                                oDsSystem.Merge(oRows);
                                oDsSystem.AcceptChanges();

                            }
                            if (oDsSystem != null && oDsSystem.Tables.Count > 0 && oDsSystem.Tables[0].Rows.Count > 0)
                            {
                                xtlSystems.KeyFieldName = "STRUCTURE_Id";
                                xtlSystems.DataSource = oDsSystem.Tables[0].DefaultView;
                            }
                        }

                    }
                }
                if (Convert.ToInt32((xtlVendor.Selection[0]["ICHK"]).ToString()) == 0)
                {
                    sVenCode = xtlVendor.Selection[0]["VENDOR_CODE"].ToString();
                    if (!sVenCode.Equals(string.Empty))
                    {
                        if (oDsSystem != null && oDsSystem.Tables.Count > 0 && oDsSystem.Tables[0].Rows.Count > 0)
                        {
                            oRows = oDsSystem.Tables[0].Select("VENDOR_CODE ='" + sVenCode + "'");
                            if (oRows.Length != 0)
                            {
                                // The loop walks the array returned by Select, not the Rows
                                // collection, so removing rows does not change the sequence being
                                // looped over.
                                foreach (DataRow myrows in oRows)
                                {
                                    oDsSystem.Tables[0].Rows.Remove(myrows);
                                }
                                oDsSystem.AcceptChanges();

                            }
                            if (oDsSystem != null && oDsSystem.Tables.Count > 0 && oDsSystem.Tables[0].Rows.Count > 0)
                            {
                                xtlSystems.KeyFieldName = "STRUCTURE_Id";
                                xtlSystems.DataSource = oDsSystem.Tables[0].DefaultView;

                            }
                        }

                    }
                }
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
                MessageBox.Show(ex.Message, oTools.ApplicationName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
            }
            finally
            {

            }
        }


        #endregion

        #region ShowReports
        /// <summary>
        /// Builds and runs the report query for the order, the ticked vendors and the ticked
        /// systems. It then reshapes the rows, sorts them by DOC_NO, and shows them in a grid or
        /// sends them to the spreadsheet mapping.
        /// </summary>
        private void ShowReports()
        {
            string[] Table = new string[1];
           
            DataSet oDsView = new DataSet();
            DataSet oDsResult = new DataSet();
            string sFunctionReturn = string.Empty;
            int? iOrderId = null;
           
            string sSecSystem = string.Empty;
            string sVenName = string.Empty;
            string sCondition = string.Empty;
            DataSet oDsTemp = new DataSet();
            DataTable oDt = new DataTable();
            MyFunctions oFunction = new MyFunctions();

            try
            {
                // iOrderId is set only when both the order text and Tag are non-empty. Otherwise
                // Table[0] is never assigned.
                if (!txtProject.Text.ToString().Equals(string.Empty))
                {

                    if (txtProject.Tag != null)
                    {
                        if (!txtProject.Tag.ToString().Equals(string.Empty))
                        {
                            iOrderId = Convert.ToInt32(txtProject.Tag.ToString());
                        }
                    }
                }
                
               
                    // Only top-level nodes are read; both trees are bound to flat tables.
                    foreach (TreeListNode tln in xtlSystems.Nodes)
                    {

                        if (Convert.ToInt32((tln["ICHK"]).ToString()) == 1)
                        {
                            // Example: ticked systems 10 and 12 give "10,12,", and the trailing
                            // comma is cut below to leave "10,12". Convert.ToInt32 keeps only
                            // numeric IDs in the list.
                            sSecSystem += Convert.ToInt32(oTools.CompileSQL((tln["ORD_SYS_ID"]).ToString())) + ",";
                        }
                    }
                    if (!sSecSystem.Equals(string.Empty))
                    {
                        sSecSystem = sSecSystem.Substring(0, sSecSystem.Length - 1);
                    }
                    foreach (TreeListNode node in xtlVendor.Nodes)
                    {


                        if (Convert.ToInt32((node["ICHK"]).ToString()) == 1)
                        {
                            // Each name is passed through CompileSQL and wrapped in quotes, so
                            // ticked vendors A and B give 'A','B'.
                            sVenName += "'" + oTools.CompileSQL((node["VENDOR_NAME"]).ToString()) + "',";

                        }
                    }

                    if (!sVenName.Equals(string.Empty))
                    {
                        sVenName = sVenName.Substring(0, sVenName.Length - 1);
                    }
                    else
                    {
                        // At least one ticked vendor is required. The throw reaches the catch
                        // below, which logs it and shows the message.
                        throw new Exception("Select atleast one Vendor");
                    }
                    if (iOrderId != null)
                    {
                        if (chkShowAllRev.Checked)
                        {
                            // The all-revisions source is filtered only by order ID here; the
                            // vendor and system filters are appended below.
                            Table[0] = "*,SELECT * FROM VENDOR_DOC_ALL_REV WHERE ORDER_ID IN("
                                         + iOrderId
                                         + ")";
                        }
                        else
                        {
                            // Joins WBS tasks to their documents (OBJECT_TYPE 0), document and
                            // task workflow stages, vendor, plan dates, lifecycle status and
                            // transmittals. VENDOR_DOC_NO is taken from the task when that is
                            // non-empty and from the document otherwise.
                            Table[0] = "*,SELECT "
                             + "WD.TASK_ID"
                             + ",VHM.VENDOR_NAME"
                             + ", "
                                + "DI.IDOC_ID,DI.DOC_NO,DI.DOC_DESCRIPTION "
                                + ",DI.REV_NO_VALUE as USER_REV_NO"
                                + ", CASE ISNULL (WD.VENDOR_DOC_NO,'') WHEN '' THEN DI.VENDOR_DOC_NO  ELSE WD.VENDOR_DOC_NO END AS VENDOR_DOC_NO"
                                + ", WD.SYSTEM_ID,DSM.SHT_DESC as SHEET_SIZE,VPT.FORECAST_FINISH_DATE as PLAN_DATE"
                                + ",VPT.ACT_FINISH_DATE AS COMP_DATE"
                                +",LSM.STATUS_DESC as LIFE_STATUS_DESC"
                                +",DI.EXT_AGENCY_TRN_NO, DI.EXT_AGENCY_TRN_RCPT_DATE"
                                +",DI.EXPECTED_RCPT_DATE"
                                + ",DI.INT_APPR_STATUS_CODE,TM.TRANS_REF_NO as TRANS_REF_NUMBER"
                                + ",TM.TRANS_DESC, TM.TRANS_CATEGORY"
                                    + ",TM.RELEASED_ON as RETURN_TR_DATE"
                            + ",WD.FORECAST_START_DATE AS SCH_START_DATE,WD.FORECAST_FINISH_DATE AS SCH_FINISH_DATE" +
                            " FROM ORDER_MASTER OM" +
                            " RIGHT OUTER JOIN WBS_HEADER WH ON WH.ORDER_ID=OM.ORDER_ID" +
                            " RIGHT OUTER JOIN WBS_DETAILS WD ON WD.WBS_ID=WH.WBS_ID" +
                            " LEFT OUTER JOIN WBS_OBJECTS WO ON WO.TASK_ID=WD.TASK_ID AND WO.OBJECT_TYPE = 0" +
                            " LEFT OUTER JOIN DOC_INFO DI ON DI.IDOC_ID=WO.OBJECT_ID" +
                            " LEFT OUTER JOIN DOC_SIZE_MSTR DSM ON DI.SHEET_SIZE=DSM.SHT_SIZE" +
                            " LEFT OUTER JOIN WF_RUN WR ON DI.IDOC_ID = WR.OBJECT_ID AND WR.OBJECT_TYPE = 'DOC'" +
                            " LEFT OUTER JOIN WF_RUN WR_T ON WD.TASK_ID = WR_T.OBJECT_ID AND WR_T.OBJECT_TYPE = 'TSK'" +
                            " LEFT OUTER JOIN WF_RUN_STAGE_STATUS WRS ON WR.RUN_ID = WRS.RUN_ID AND WRS.STATUS = 0" +
                            " LEFT OUTER JOIN WF_RUN_STAGE_STATUS WRS_T ON WR_T.RUN_ID = WRS_T.RUN_ID AND WRS_T.STATUS = 0" +
                            " LEFT OUTER JOIN WF_TEAM_STAGE_DET WRD ON (WRS.STAGE_ID = WRD.STAGE_ID AND WR.WF_TEAM_ID = WRD.WF_TEAM_ID)" +
                            " LEFT OUTER JOIN WF_TEAM_STAGE_DET WRD_T ON (WRS_T.STAGE_ID = WRD_T.STAGE_ID AND WR_T.WF_TEAM_ID = WRD_T.WF_TEAM_ID)" +
                            " LEFT OUTER JOIN ORDER_SYSTEM_VENDORS OSVL ON  OSVL.ORD_SYS_ID=WD.SYSTEM_ID"+
                            " LEFT OUTER JOIN   VENDOR_HDR_MST VHM ON  OSVL.VENDOR_CODE=VHM.VENDOR_CODE" +
                            " LEFT OUTER JOIN vPlanningTemplate VPT on VPT.Task_id=WD.task_id AND WRD_T.STAGE_TYPE=VPT.STAGE_TYPE " +
                            " LEFT OUTER JOIN LIFECYCLE_STATUS_MASTER LSM on LSM.STATUS_CODE=DI.LCS_CODE" +
                            " LEFT OUTER JOIN  TRANS_DOC_DET TRDT on TRDT.IDOC_ID=DI.IDOC_ID and TRDT.INT_REV_NO=DI.INT_REV_NO" +
                            " LEFT OUTER JOIN TRANSMITTAL_MST TM on TM.TRANS_ID=TRDT.TRANS_ID";
                            Table[0] = Table[0] + " WHERE OM.ORDER_ID IN(" + iOrderId.Value + ")";
                        }

                        // Always true here, because an empty vendor list threw above.
                        if (!sVenName.Equals(string.Empty))
                        {
                            if (chkShowAllRev.Checked)
                            {
                                // The two sources use different column names: VENDOR_NAME and
                                // STRUCTURE_ID for all revisions, VHM.VENDOR_NAME and WD.SYSTEM_ID
                                // for the joined query.
                                Table[0] = Table[0] + "AND VENDOR_NAME IN (" + sVenName + ")";
                            }
                            else
                            {
                                Table[0] = Table[0] + "AND VHM.VENDOR_NAME IN (" + sVenName + ")";
                            }
                          
                        }
                        // With no ticked systems, no system filter is added and every system of
                        // the ticked vendors is included.
                        if (!sSecSystem.Equals(string.Empty))
                        {
                            if (chkShowAllRev.Checked)
                            {
                                Table[0] = Table[0] + "AND STRUCTURE_ID IN (" + sSecSystem + ") ";
                            }
                            else
                            {
                                Table[0] = Table[0] + "AND WD.SYSTEM_ID IN (" + sSecSystem + ") ";
                            }
                          
                        }

                    }

                    
                   
                     if (oTools.GetData(oTools.Native, Table, ref oDsResult, ref sFunctionReturn) < 0)
                         throw new Exception(sFunctionReturn);

                     if (oDsResult != null && oDsResult.Tables.Count > 0 && oDsResult.Tables[0].Rows.Count > 0)
                     {
                         // Added after the query so each row can be filled from TRANS_REF_NUMBER
                         // according to TRANS_CATEGORY.
                         oDsResult.Tables[0].Columns.Add(new DataColumn("RETURN_TR_NO", typeof(string)));
                         oDsResult.Tables[0].Columns.Add(new DataColumn("TRANS_REF_NO", typeof(string)));
                        
                         // oDsView here is the local dataset, not the form field. Its clone
                         // carries the two added columns.
                         oDsView = oDsResult.Clone();
                         DataRow oDr = null;
                         foreach(DataRow oRow in oDsResult.Tables[0].Rows)
                         {

                             // Category 1 copies the reference into RETURN_TR_NO and keeps
                             // RETURN_TR_DATE. Categories 2 and 3 copy it into TRANS_REF_NO. Every
                             // category other than 1, and a missing category, clears
                             // RETURN_TR_DATE.
                             if (oRow["TRANS_CATEGORY"] != DBNull.Value && !oRow["TRANS_CATEGORY"].ToString().Equals(string.Empty))
                             {
                                 if (Convert.ToInt32(oRow["TRANS_CATEGORY"].ToString()) == 1)
                                 {
                                     oRow["RETURN_TR_NO"] = oRow["TRANS_REF_NUMBER"];
                                 }
                                 else
                                 {
                                     oRow["RETURN_TR_DATE"] = DBNull.Value;
                                 }
                                 if (Convert.ToInt32(oRow["TRANS_CATEGORY"].ToString()) == 2 ||
                                     Convert.ToInt32(oRow["TRANS_CATEGORY"].ToString()) == 3)
                                 {
                                     oRow["TRANS_REF_NO"] = oRow["TRANS_REF_NUMBER"];
                                 }
                             }
                             else
                             {
                                 oRow["RETURN_TR_DATE"] = DBNull.Value;
                             }

                             // sCondition holds the vendor name of the previous row, so only the
                             // first row of each run of the same vendor keeps the name. For vendor
                             // order A, A, B this gives "A", "", "B", in the order the query
                             // returned the rows.
                             if (!sCondition.ToString().Equals(oRow["VENDOR_NAME"].ToString()))
                             {
                                 oDr = oDsView.Tables[0].NewRow();
                                 oDr["VENDOR_NAME"] = oRow["VENDOR_NAME"];
                                 sCondition = oRow["VENDOR_NAME"].ToString();
                                 oDr["DOC_NO"] = oRow["DOC_NO"];
                                 oDr["IDOC_ID"] = oRow["IDOC_ID"];
                                 oDr["DOC_DESCRIPTION"] = oRow["DOC_DESCRIPTION"];
                                 oDr["VENDOR_DOC_NO"] = oRow["VENDOR_DOC_NO"];
                                 oDr["USER_REV_NO"] = oRow["USER_REV_NO"];
                                 oDr["SHEET_SIZE"] = oRow["SHEET_SIZE"];
                                 oDr["PLAN_DATE"] = oRow["PLAN_DATE"];
                                 oDr["COMP_DATE"] = oRow["COMP_DATE"];
                                 oDr["LIFE_STATUS_DESC"] = oRow["LIFE_STATUS_DESC"];
                                 oDr["EXT_AGENCY_TRN_NO"] = oRow["EXT_AGENCY_TRN_NO"];
                                 oDr["EXT_AGENCY_TRN_RCPT_DATE"] = oRow["EXT_AGENCY_TRN_RCPT_DATE"];
                                 oDr["EXPECTED_RCPT_DATE"] = oRow["EXPECTED_RCPT_DATE"];
                                 oDr["INT_APPR_STATUS_CODE"] = oRow["INT_APPR_STATUS_CODE"];
                                 oDr["TRANS_REF_NO"] = oRow["TRANS_REF_NO"];
                                 oDr["TRANS_DESC"] = oRow["TRANS_DESC"];
                                 oDr["RETURN_TR_NO"] = oRow["RETURN_TR_NO"];
                                 oDr["RETURN_TR_DATE"] = oRow["RETURN_TR_DATE"];
                                 oDr["SCH_START_DATE"] = oRow["SCH_START_DATE"];
                                 oDr["SCH_FINISH_DATE"] = oRow["SCH_FINISH_DATE"];
                                 
                                 oDsView.Tables[0].Rows.Add(oDr);
                                 oDsView.AcceptChanges();
                                 
                             }
                             else
                             {
                                 // Same copy as above, except that VENDOR_NAME is left empty for a
                                 // repeated vendor.
                                 oDr = oDsView.Tables[0].NewRow();

                                 oDr["VENDOR_NAME"] = string.Empty;
                                 oDr["DOC_NO"] = oRow["DOC_NO"];
                                 oDr["IDOC_ID"] = oRow["IDOC_ID"];
                                 oDr["DOC_DESCRIPTION"] = oRow["DOC_DESCRIPTION"];
                                 oDr["VENDOR_DOC_NO"] = oRow["VENDOR_DOC_NO"];
                                 oDr["USER_REV_NO"] = oRow["USER_REV_NO"];
                                 oDr["SHEET_SIZE"] = oRow["SHEET_SIZE"];
                                 oDr["PLAN_DATE"] = oRow["PLAN_DATE"];
                                 oDr["COMP_DATE"] = oRow["COMP_DATE"];
                                 oDr["LIFE_STATUS_DESC"] = oRow["LIFE_STATUS_DESC"];
                                 oDr["EXT_AGENCY_TRN_NO"] = oRow["EXT_AGENCY_TRN_NO"];
                                 oDr["EXT_AGENCY_TRN_RCPT_DATE"] = oRow["EXT_AGENCY_TRN_RCPT_DATE"];
                                 oDr["EXPECTED_RCPT_DATE"] = oRow["EXPECTED_RCPT_DATE"];
                                 oDr["INT_APPR_STATUS_CODE"] = oRow["INT_APPR_STATUS_CODE"];
                                 oDr["TRANS_REF_NO"] = oRow["TRANS_REF_NO"];
                                 oDr["TRANS_DESC"] = oRow["TRANS_DESC"];
                                 oDr["RETURN_TR_NO"] = oRow["RETURN_TR_NO"];
                                 oDr["RETURN_TR_DATE"] = oRow["RETURN_TR_DATE"];
                                 oDr["SCH_START_DATE"] = oRow["SCH_START_DATE"];
                                 oDr["SCH_FINISH_DATE"] = oRow["SCH_FINISH_DATE"];
                                 oDsView.Tables[0].Rows.Add(oDr);
                                 oDsView.AcceptChanges();
                             }
                         }
                     }
                     else
                     {
                         // With no rows, nothing is shown beyond this message and no mapping runs.
                         MessageBox.Show("Such data does not exist." ,oTools.ApplicationName,System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                         return;
                       
                     }
                    // Sorting the DefaultView and calling ToTable gives a copy in DOC_NO order,
                    // which is merged into an empty clone. The blank vendor names set above travel
                    // with their rows.
                    oDsTemp = oDsView.Clone();
                    oDsView.Tables[0].DefaultView.Sort = "DOC_NO";
                    oDt = oDsView.Tables[0].DefaultView.ToTable();
                    oDsTemp.Tables[0].Merge(oDt);
                    oDsTemp.AcceptChanges();
                    if (oDsTemp != null && oDsTemp.Tables.Count > 0 && oDsTemp.Tables[0].Rows.Count > 0)
        			{
                        // A mapping ID of 0 shows the grid. Any other value, set by opening a
                        // view, is passed by ref to MappingToExecl.
                        if (iMappingFileID == 0)
                        {
                            oFunction.ShowInGrid(oDsTemp);
                        }
                        else
                        {
                            CustomReport oReport = new CustomReport(ref oTools);
                            oReport.MappingToExecl(oDsTemp,ref iMappingFileID);
                        }
					

                    }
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
                MessageBox.Show(ex.Message, oTools.ApplicationName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
            }
            finally
            {

            }
        }

        #endregion 

        #region FillViews
        /// <summary>
        /// Puts a loaded view back on screen: the vendor tree from table 0, the system tree from
        /// table 1, and the text boxes and Tag from "Extra". It is public, and only
        /// tsbOpenView_Click sets bFromOpen around it.
        /// </summary>
        public void FillViews()
        {

            try
            {
                if (oDsView != null && oDsView.Tables.Count > 0 && oDsView.Tables[0].Rows.Count > 0)
                {
                    // Only oDsVendor is replaced. oDsVendorTemp still holds the list from the last
                    // SelectVendors, so later filtering works from that list.
                    oDsVendor = oDsView.Copy();
                    xtlVendor.KeyFieldName = "STRUCTURE_Id";
                    xtlVendor.DataSource = oDsVendor.Tables[0].DefaultView;
                    // The key is set on oDsView's own table after the copy, so the bound copy in
                    // oDsVendor does not carry it.
                    oDsView.Tables[0].PrimaryKey = new DataColumn[] { oDsView.Tables[0].Columns["VENDOR_CODE"] };
                    xtlVendor.EndCurrentEdit();
                    xtlVendor.Refresh();

                }
                if (oDsView != null && oDsView.Tables.Count > 0 && oDsView.Tables[1].Rows.Count > 0)
                {
                    oDsSystem = new DataSet();
                    oDsSystem.Tables.Add(oDsView.Tables[1].Copy());
                    xtlSystems.KeyFieldName = "STRUCTURE_Id";
                    xtlSystems.DataSource = oDsSystem.Tables[0].DefaultView;
                    // Composite key: the same system may appear once for each vendor that supplies
                    // it.
                    oDsView.Tables[1].PrimaryKey = new DataColumn[] { oDsView.Tables[1].Columns["ORD_SYS_ID"], oDsView.Tables[1].Columns["VENDOR_CODE"] };
                    xtlSystems.EndCurrentEdit();
                    xtlSystems.Refresh();

                }
                if (oDsView != null && oDsView.Tables.Count > 0 && oDsView.Tables["Extra"].Rows.Count > 0)
                {
                    txtProject.Text = oDsView.Tables["Extra"].Rows[0]["ProjectName"].ToString();
                    txtVendorName.Text = oDsView.Tables["Extra"].Rows[0]["VendorName"].ToString();
                    // ProjectID comes back as a string; SelectVendors and ShowReports convert it
                    // with Convert.ToInt32.
                    txtProject.Tag = oDsView.Tables["Extra"].Rows[0]["ProjectID"].ToString();

                }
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
                MessageBox.Show(ex.Message, oTools.ApplicationName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
            }
        }
        #endregion


        #endregion 

        #region Dispose
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components holds designer-created components that need disposal; controls are
            // disposed by the base Form.
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }
        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Wires the toolbar, button, text-change and check-editor events to the handlers above.
        /// Both check editors store 1 for checked and 0 for unchecked, which gives ICHK the values
        /// that FillSystem and ShowReports test.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmVendorDocStatus));
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.tsbOpenView = new System.Windows.Forms.ToolStripButton();
            this.tsbViews = new System.Windows.Forms.ToolStripButton();
            this.tsbShowReport = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbClear = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbClose = new System.Windows.Forms.ToolStripButton();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btnDeselectProject = new System.Windows.Forms.Button();
            this.btnSearchVendor = new System.Windows.Forms.Button();
            this.btnSearch = new System.Windows.Forms.Button();
            this.txtProject = new System.Windows.Forms.TextBox();
            this.lblProject = new System.Windows.Forms.Label();
            this.TBCVendor = new System.Windows.Forms.TabControl();
            this.tpVendorDet = new System.Windows.Forms.TabPage();
            this.xtlVendor = new DevExpress.XtraTreeList.TreeList();
            this.tlcICHK = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.repICHKVendor = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.tlcVenCode = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tlcVendorName = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tpSystems = new System.Windows.Forms.TabPage();
            this.xtlSystems = new DevExpress.XtraTreeList.TreeList();
            this.tlcICHKSystem = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.repICHKSystem = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.tlc = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tlcSysDes = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tlcStructID = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.gbVendorSearch = new System.Windows.Forms.GroupBox();
            this.chkShowAllRev = new System.Windows.Forms.CheckBox();
            this.txtVendorName = new System.Windows.Forms.TextBox();
            this.lblVendor = new System.Windows.Forms.Label();
            this.toolStrip1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.TBCVendor.SuspendLayout();
            this.tpVendorDet.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xtlVendor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repICHKVendor)).BeginInit();
            this.tpSystems.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xtlSystems)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repICHKSystem)).BeginInit();
            this.gbVendorSearch.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbOpenView,
            this.tsbViews,
            this.tsbShowReport,
            this.toolStripSeparator1,
            this.tsbClear,
            this.toolStripSeparator2,
            this.tsbClose});
            resources.ApplyResources(this.toolStrip1, "toolStrip1");
            this.toolStrip1.Name = "toolStrip1";
            // 
            // tsbOpenView
            // 
            resources.ApplyResources(this.tsbOpenView, "tsbOpenView");
            this.tsbOpenView.Name = "tsbOpenView";
            this.tsbOpenView.Click += new System.EventHandler(this.tsbOpenView_Click);
            // 
            // tsbViews
            // 
            resources.ApplyResources(this.tsbViews, "tsbViews");
            this.tsbViews.Name = "tsbViews";
            this.tsbViews.Click += new System.EventHandler(this.tsbViews_Click);
            // 
            // tsbShowReport
            // 
            resources.ApplyResources(this.tsbShowReport, "tsbShowReport");
            this.tsbShowReport.Name = "tsbShowReport";
            this.tsbShowReport.Click += new System.EventHandler(this.tsbShowReport_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            // 
            // tsbClear
            // 
            resources.ApplyResources(this.tsbClear, "tsbClear");
            this.tsbClear.Name = "tsbClear";
            this.tsbClear.Click += new System.EventHandler(this.tsbClear_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
            // 
            // tsbClose
            // 
            resources.ApplyResources(this.tsbClose, "tsbClose");
            this.tsbClose.Name = "tsbClose";
            this.tsbClose.Click += new System.EventHandler(this.tsbClose_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.btnDeselectProject);
            this.groupBox1.Controls.Add(this.btnSearchVendor);
            this.groupBox1.Controls.Add(this.btnSearch);
            this.groupBox1.Controls.Add(this.txtProject);
            this.groupBox1.Controls.Add(this.lblProject);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // btnDeselectProject
            // 
            resources.ApplyResources(this.btnDeselectProject, "btnDeselectProject");
            this.btnDeselectProject.Name = "btnDeselectProject";
            this.btnDeselectProject.UseVisualStyleBackColor = true;
            this.btnDeselectProject.Click += new System.EventHandler(this.btnDeselectProject_Click);
            // 
            // btnSearchVendor
            // 
            resources.ApplyResources(this.btnSearchVendor, "btnSearchVendor");
            this.btnSearchVendor.Name = "btnSearchVendor";
            this.btnSearchVendor.UseVisualStyleBackColor = true;
            this.btnSearchVendor.Click += new System.EventHandler(this.btnSearchVendor_Click);
            // 
            // btnSearch
            // 
            resources.ApplyResources(this.btnSearch, "btnSearch");
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.UseVisualStyleBackColor = true;
            this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
            // 
            // txtProject
            // 
            resources.ApplyResources(this.txtProject, "txtProject");
            this.txtProject.Name = "txtProject";
            this.txtProject.ReadOnly = true;
            // 
            // lblProject
            // 
            resources.ApplyResources(this.lblProject, "lblProject");
            this.lblProject.Name = "lblProject";
            // 
            // TBCVendor
            // 
            this.TBCVendor.Controls.Add(this.tpVendorDet);
            this.TBCVendor.Controls.Add(this.tpSystems);
            resources.ApplyResources(this.TBCVendor, "TBCVendor");
            this.TBCVendor.Name = "TBCVendor";
            this.TBCVendor.SelectedIndex = 0;
            // 
            // tpVendorDet
            // 
            this.tpVendorDet.Controls.Add(this.xtlVendor);
            resources.ApplyResources(this.tpVendorDet, "tpVendorDet");
            this.tpVendorDet.Name = "tpVendorDet";
            this.tpVendorDet.UseVisualStyleBackColor = true;
            // 
            // xtlVendor
            // 
            this.xtlVendor.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.tlcICHK,
            this.tlcVenCode,
            this.tlcVendorName});
            resources.ApplyResources(this.xtlVendor, "xtlVendor");
            this.xtlVendor.Name = "xtlVendor";
            this.xtlVendor.OptionsMenu.EnableColumnMenu = false;
            this.xtlVendor.OptionsMenu.EnableFooterMenu = false;
            this.xtlVendor.OptionsView.ShowRoot = false;
            this.xtlVendor.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repICHKVendor});
            // 
            // tlcICHK
            // 
            this.tlcICHK.ColumnEdit = this.repICHKVendor;
            this.tlcICHK.FieldName = "ICHK";
            this.tlcICHK.Name = "tlcICHK";
            this.tlcICHK.OptionsColumn.AllowMove = false;
            this.tlcICHK.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.tlcICHK.OptionsColumn.ShowInCustomizationForm = false;
            resources.ApplyResources(this.tlcICHK, "tlcICHK");
            // 
            // repICHKVendor
            // 
            resources.ApplyResources(this.repICHKVendor, "repICHKVendor");
            this.repICHKVendor.Name = "repICHKVendor";
            this.repICHKVendor.ValueChecked = 1;
            this.repICHKVendor.ValueUnchecked = 0;
            this.repICHKVendor.CheckStateChanged += new System.EventHandler(this.repICHKVendor_CheckStateChanged);
            // 
            // tlcVenCode
            // 
            resources.ApplyResources(this.tlcVenCode, "tlcVenCode");
            this.tlcVenCode.FieldName = "VENDOR_CODE";
            this.tlcVenCode.Name = "tlcVenCode";
            this.tlcVenCode.OptionsColumn.AllowEdit = false;
            // 
            // tlcVendorName
            // 
            resources.ApplyResources(this.tlcVendorName, "tlcVendorName");
            this.tlcVendorName.FieldName = "VENDOR_NAME";
            this.tlcVendorName.Name = "tlcVendorName";
            this.tlcVendorName.OptionsColumn.AllowEdit = false;
            this.tlcVendorName.OptionsColumn.AllowMove = false;
            this.tlcVendorName.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.tlcVendorName.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // tpSystems
            // 
            this.tpSystems.Controls.Add(this.xtlSystems);
            resources.ApplyResources(this.tpSystems, "tpSystems");
            this.tpSystems.Name = "tpSystems";
            this.tpSystems.UseVisualStyleBackColor = true;
            // 
            // xtlSystems
            // 
            this.xtlSystems.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.tlcICHKSystem,
            this.tlc,
            this.tlcSysDes,
            this.tlcStructID});
            resources.ApplyResources(this.xtlSystems, "xtlSystems");
            this.xtlSystems.Name = "xtlSystems";
            this.xtlSystems.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repICHKSystem});
            // 
            // tlcICHKSystem
            // 
            this.tlcICHKSystem.ColumnEdit = this.repICHKSystem;
            this.tlcICHKSystem.FieldName = "ICHK";
            this.tlcICHKSystem.Name = "tlcICHKSystem";
            this.tlcICHKSystem.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.tlcICHKSystem.OptionsColumn.ShowInCustomizationForm = false;
            resources.ApplyResources(this.tlcICHKSystem, "tlcICHKSystem");
            // 
            // repICHKSystem
            // 
            resources.ApplyResources(this.repICHKSystem, "repICHKSystem");
            this.repICHKSystem.Name = "repICHKSystem";
            this.repICHKSystem.ValueChecked = 1;
            this.repICHKSystem.ValueUnchecked = 0;
            this.repICHKSystem.CheckStateChanged += new System.EventHandler(this.repICHKSystem_CheckStateChanged);
            // 
            // tlc
            // 
            resources.ApplyResources(this.tlc, "tlc");
            this.tlc.FieldName = "GROUP_CODE";
            this.tlc.Name = "tlc";
            this.tlc.OptionsColumn.AllowEdit = false;
            this.tlc.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.tlc.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // tlcSysDes
            // 
            resources.ApplyResources(this.tlcSysDes, "tlcSysDes");
            this.tlcSysDes.FieldName = "GROUP_DESC";
            this.tlcSysDes.Name = "tlcSysDes";
            this.tlcSysDes.OptionsColumn.AllowEdit = false;
            this.tlcSysDes.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.tlcSysDes.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // tlcStructID
            // 
            this.tlcStructID.FieldName = "STRUCTURE_ID";
            this.tlcStructID.Name = "tlcStructID";
            // 
            // gbVendorSearch
            // 
            this.gbVendorSearch.Controls.Add(this.chkShowAllRev);
            this.gbVendorSearch.Controls.Add(this.txtVendorName);
            this.gbVendorSearch.Controls.Add(this.lblVendor);
            resources.ApplyResources(this.gbVendorSearch, "gbVendorSearch");
            this.gbVendorSearch.Name = "gbVendorSearch";
            this.gbVendorSearch.TabStop = false;
            // 
            // chkShowAllRev
            // 
            resources.ApplyResources(this.chkShowAllRev, "chkShowAllRev");
            this.chkShowAllRev.Name = "chkShowAllRev";
            this.chkShowAllRev.UseVisualStyleBackColor = true;
            // 
            // txtVendorName
            // 
            resources.ApplyResources(this.txtVendorName, "txtVendorName");
            this.txtVendorName.Name = "txtVendorName";
            this.txtVendorName.ReadOnly = true;
            this.txtVendorName.TextChanged += new System.EventHandler(this.txtVendorName_TextChanged);
            // 
            // lblVendor
            // 
            resources.ApplyResources(this.lblVendor, "lblVendor");
            this.lblVendor.Name = "lblVendor";
            // 
            // frmVendorDocStatus
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gbVendorSearch);
            this.Controls.Add(this.TBCVendor);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.toolStrip1);
            this.MaximizeBox = false;
            this.Name = "frmVendorDocStatus";
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.frmVendorDocStatus_Load);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.TBCVendor.ResumeLayout(false);
            this.tpVendorDet.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.xtlVendor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repICHKVendor)).EndInit();
            this.tpSystems.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.xtlSystems)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repICHKSystem)).EndInit();
            this.gbVendorSearch.ResumeLayout(false);
            this.gbVendorSearch.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

       
        #region delegate
        /// <summary>
        /// Parameterless void signature used by txtVendorName_TextChanged and by the name-bound
        /// delegate in btnSearch_Click; SearchVendor and SelectVendors must keep this shape.
        /// </summary>
        public delegate void Mydelegate();
        #endregion

    }
}
