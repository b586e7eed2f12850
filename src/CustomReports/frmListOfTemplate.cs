/*
 * Shows a dialog that lists report templates from two sources and hands back the ones the user
 * picks. On load, FillData checks whether the login may add templates and disables New if not. It
 * then queries both template tables into oDs, keys the table by TEMPLATE_ID and binds it to the
 * tree list. Select or a double-click runs SelectTemplate, which copies the chosen rows into
 * oDsLocal and closes the form. New opens the mapping dialog and then reloads the list.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Q = Shared;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.ViewInfo;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList.StyleFormatConditions;

namespace Reports.CustomReports
{
    public partial class frmListOfTemplate : System.Windows.Forms.Form
    {
        /// <summary>
        /// Must be set before the form loads, because FillData reads LoginName from it outside its
        /// try block.
        /// </summary>
        public Q.Tools oTools = null;
        /// <summary>
        /// Holds every loaded template row; its first table is keyed by TEMPLATE_ID so
        /// SelectTemplate can look rows up.
        /// </summary>
        public DataSet oDs = new DataSet();
        /// <summary>
        /// SelectTemplate replaces this with a clone of oDs, so after a selection it no longer
        /// refers to the dataset passed to the constructor; Cancel leaves it unchanged.
        /// </summary>
        public DataSet oDsLocal = new DataSet();
        public delegate void Mydelegate();

        public frmListOfTemplate()
        {
            InitializeComponent();
        }

        public frmListOfTemplate(ref Q.Tools roTools, ref DataSet roDsLocal)
        {
            InitializeComponent();
            oTools = roTools;
            oDsLocal = roDsLocal;
        }
        private void frmListOfTemplate_Load(object sender, EventArgs e)
        {
            // The delegate runs FillData synchronously on the UI thread, the same as a direct
            // call.
            Mydelegate oLoadingDelegate = FillData;
            oLoadingDelegate.Invoke();
        }

        private void FillData()
        {
            Shared.WidowsXP.XPVisualize(this);
            int rslt = -1;
            string sMessage = string.Empty;
            string LoggedUser = oTools.LoginName;
            string[] args = new string[1];
            try
            {
                WSecurity.CSecurity oFolderWorks = new WSecurity.CSecurity(ref oTools);
                bool isOK = false;
                // A failed ADD check only disables New; the list is still loaded.
                isOK = oFolderWorks.SM_CheckSecurity(
                    (Q.NucleusEnumerators.Nucleus_Objects)Convert.ToInt32(Q.NucleusEnumerators.Nucleus_Objects.TEMPLATE_MASTER
                ), 49, oTools.LoginName
                    , WSecurity.CSecurity.SecurityAccess.ADD, ref sMessage);
                if (!isOK)
                {
                    btnNew.Enabled = false;
                }
                // Both sources are unioned into one table with matching column names, with
                // FROM_QBR set to 0 or 1 to tell them apart, and all rows sorted by template name.
                args[0] = "*,(SELECT RTM.TEMPLATE_ID,RTM.TEMPLATE_NAME,RTM.TEMPLATE_FILE_ID,RTM.LAST_EDITED_ON, RTM.LAST_EDITED_BY, DIF.ORIGINAL_F_NAME,0 AS FROM_QBR FROM REPORT_TEMPLATE_MASTER RTM " +
                          " LEFT OUTER JOIN FILE_INDEX DIF ON DIF.FILE_ID=RTM.TEMPLATE_FILE_ID) UNION " +
                          "(SELECT QRTH.REPORT_TEMPLATE_ID AS TEMPLATE_ID,QRTH.REPORT_TEMPLATE_NAME AS TEMPLATE_NAME,  QRTH.TEMPLATE_FILE_ID AS TEMPLATE_FILE_ID,null AS LAST_ED_ON," +
                          "null AS LAST_ED_BY, DIF.ORIGINAL_F_NAME,1 AS FROM_QBR FROM QBR_RPT_TEMPLATE_HDR QRTH " +
                          " LEFT OUTER JOIN FILE_INDEX DIF ON DIF.FILE_ID=QRTH.TEMPLATE_FILE_ID) " +
                          " ORDER BY TEMPLATE_NAME ASC  ";

                // On a result of -1 nothing is keyed or bound.
                rslt = oTools.GetData(oTools.Native, args, ref oDs, ref sMessage);
                if (rslt != -1)
                {
                    if (oDs != null && oDs.Tables != null)
                    {
                        // Rows.Find in SelectTemplate depends on this key; if both sources share a
                        // TEMPLATE_ID the key cannot be set, and the exception lands in the catch
                        // below with the list unbound.
                        oDs.Tables[0].PrimaryKey = new DataColumn[] { oDs.Tables[0].Columns["TEMPLATE_ID"] };

                        xtlTemplates.KeyFieldName = "TEMPLATE_Id";
                        xtlTemplates.DataSource = oDs.Tables[0].DefaultView;
                    }
                    if (xtlTemplates.Nodes.Count > 0)
                    {
                        xtlTemplates.FocusedNode = xtlTemplates.Nodes.FirstNode;
                        xtlTemplates.Nodes.FirstNode.Selected = true;
                    }
                }
                Cursor.Current = System.Windows.Forms.Cursors.Default;

            }
            catch (Exception exp)
            {
                // Errors are only logged, and a failure while logging is swallowed so the form
                // still opens.
                sMessage = exp.Message;
                try
                {
                    oTools.ErrorLog(exp.ToString(), exp.Message, "LoadData", this.Name, "Masters");
                }
                catch
                {

                }
            }
        }

        private void btnNew_Click(object sender, EventArgs e)
        {
            try
            {
                // The dialog is modal, so the reload below runs only after it closes.
                Masters.frmCustomReportTemplateMapping otfrmCustomReportTemplateMapping = new Masters.frmCustomReportTemplateMapping(ref oTools,ref oDs);
                otfrmCustomReportTemplateMapping.ShowDialog();
                otfrmCustomReportTemplateMapping.Dispose();
                // Binds FillData by name; with throwOnBindFailure false a failed bind yields null,
                // and the call then throws into the catch below.
                Delegate oLoadingDelegate = Delegate.CreateDelegate(typeof(Mydelegate), this, "FillData", false);
                oLoadingDelegate.DynamicInvoke(null);
            }
            catch (Exception exp)
            {
                try
                {
                    oTools.ErrorLog(exp.ToString(), exp.Message, "btnNew_Click", this.Name, "Reports");
                }
                catch
                {

                }
            }

        }

        private void btnSelect_Click(object sender, EventArgs e)
        {
            try
            {
                try
                {
                    if (xtlTemplates.Selection.Count == 0)
                    {
                        // After the warning SelectTemplate still runs but returns at once on the
                        // empty selection; exceptions here are dropped without a message or log.
                        System.Windows.Forms.MessageBox.Show(oTools.GetMessage("Please select an entry...", 1500083, true), oTools.ApplicationName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                    }
                    SelectTemplate();
                }
                catch (System.Exception)
                {
                }
            }
            finally
            {
            }
        }

        private void SelectTemplate()
        {
            object[] keys = new object[1];
            if (xtlTemplates.Selection.Count == 0)
                return;
            try
            {
                // Clone copies the schema, including the primary key, but no rows, so only the
                // selected rows end up in oDsLocal.
                oDsLocal = oDs.Clone();
                foreach (TreeListNode oRow in xtlTemplates.Selection)
                {
                    // Each node's TEMPLATE_ID is looked up as a string; a node with no matching
                    // row is skipped instead of failing the selection.
                    keys[0] = oRow["TEMPLATE_ID"].ToString();
                    System.Data.DataRow dr1 = oDs.Tables[0].Rows.Find(keys);
                    if (dr1 == null)
                    {
                        continue;
                    }
                    else
                    {
                        oDsLocal.Tables[0].ImportRow(dr1);
                    }
                }

                // Marks the imported rows unchanged before closing; on an exception the form stays
                // open and shows the message.
                oDsLocal.AcceptChanges();
                this.Close();
            }
            catch (Exception exp)
            {
                System.Windows.Forms.MessageBox.Show(exp.Message, oTools.ApplicationName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                try
                {
                    oTools.ErrorLog(exp.ToString(), exp.Message, "", this.Name, "Search");
                }
                catch
                {

                }
            }
        }
        
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                this.Close();
            }
            catch (Exception exp)
            {
                try
                {
                    oTools.ErrorLog(exp.ToString(), exp.Message, "btnCancel_Click", this.Name, "Reports");
                }
                catch
                {

                }
            }
        }

        private void xtlTemplates_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            try
            {
                // Unlike Select, an empty selection does nothing here, and errors are shown but
                // not logged.
                if (xtlTemplates.Selection.Count > 0)
                {
                    SelectTemplate();
                }
            }
            catch (Exception exp)
            {
                System.Windows.Forms.MessageBox.Show(exp.Message, oTools.ApplicationName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);

            }
            finally
            {
            }
        }
    }
}
