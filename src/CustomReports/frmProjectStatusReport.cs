/*
 * Builds a screen for choosing orders, order types, an Open/Closed status and optional start and
 * finish date ranges, then runs a report over them. Orders load into a checkable tree list when
 * the form loads, order types load into a second list the first time their tab is clicked, and the
 * prefix text boxes rebuild each list from its unfiltered copy. ShowReports turns the ticked rows,
 * checked date pickers and status into one WHERE clause, then adds custom characteristic columns
 * from two detail tables to each result row. The result opens in a modal results form, or goes to
 * an Excel mapping when an opened view supplied a mapping id. Criteria and list rows can be saved
 * as an XML view and reopened, and bFromOpen is set while a view is applied.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using SpreadsheetGear;

namespace Reports.CustomReports
{
    public partial class frmProjectStatusReport : Form
    {
       /// <summary>
       /// Order rows currently bound to xtlProject; replaced by a new DataSet whenever the list is
       /// loaded, filtered, cleared or restored from a view.
       /// </summary>
       public DataSet oDsProject = null;
       /// <summary>
       /// Order type rows bound to xtlProjectType; stays null until the type tab is first clicked,
       /// and FillProjectType uses that null to decide whether to query.
       /// </summary>
       public DataSet oDsProjectType = null;
       /// <summary>
       /// Two-row status table (Open = "0", Closed = "1") that feeds cmbProType.
       /// </summary>
       public DataSet oDsOrderStatus = null;
       /// <summary>
       /// Unfiltered copy of the order rows taken at load; FilterProject selects from it and Clear
       /// rebinds from it, so it keeps the ICHK values it had when it was copied.
       /// </summary>
       public DataSet oDsTempProject = null;
       /// <summary>
       /// Unfiltered copy of the order type rows, used in the same way as oDsTempProject for the
       /// type list.
       /// </summary>
       public DataSet oDsTempProjectType = null;
       /// <summary>
       /// View opened through the template dialog: a project table, a project type table and an
       /// "Extra" criteria row, read by FillViews.
       /// </summary>
       public DataSet oDsView = new DataSet();
       /// <summary>
       /// Shared helper supplying data access, error logging, the date format and the application
       /// name; almost every method reads it.
       /// </summary>
       public Shared.Tools oTools = null;
       private frmSaveTemplateView oSaveTmplt = null;
       /// <summary>
       /// Zero means ShowReports shows the grid; a nonzero value set by opening a view sends the
       /// result to CustomReport.MappingToExecl instead.
       /// </summary>
       public int iMappingFileID = 0;
       /// <summary>
       /// True only while tsbOpenView_Click applies a view, so the TextChanged filters and the lazy
       /// type load leave the restored rows alone.
       /// </summary>
       bool bFromOpen = false;
        /// <summary>
        /// Leaves oTools null, while the load handler reads oTools right away, so the form depends
        /// on the constructor that takes a Tools reference.
        /// </summary>
        public frmProjectStatusReport()
        {
            InitializeComponent();
        }
       /// <summary>
       /// Keeps the caller's Tools instance for the data access, logging and formatting done by the
       /// rest of the form.
       /// </summary>
       public frmProjectStatusReport(ref Shared.Tools roTools)
        {
            InitializeComponent();
            oTools = roTools;
           
        }
        #region ---------- Form Events Handler --------------------
        /// <summary>
        /// Sets the date formats, loads the orders and fills the status combo; a failing status
        /// fill is turned into an exception so it is logged and shown like any other load error.
        /// </summary>
        private void frmProjectStatusReport_Load(object sender, EventArgs e)
        {
            int iret = -1;
            string sErr = string.Empty;
            string sKernelName = string.Empty;
            string sDocStatusName = string.Empty;
            try
            {

                // The designer already sets Format to Custom; the pattern itself comes from oTools
                // at run time, so all four pickers show the same local format.
                dtpPFFrom.Format = DateTimePickerFormat.Custom;
                dtpPFFrom.CustomFormat = oTools.sLocalDateFormat;

                dtpPFTo.Format = DateTimePickerFormat.Custom;
                dtpPFTo.CustomFormat = oTools.sLocalDateFormat;

                dtpPSFrom.Format = DateTimePickerFormat.Custom;
                dtpPSFrom.CustomFormat = oTools.sLocalDateFormat;

                dtpPSTo.Format = DateTimePickerFormat.Custom;
                dtpPSTo.CustomFormat = oTools.sLocalDateFormat;

                // FillProject shows its own message on failure and does not throw, so the status
                // combo is still filled when the order query fails.
                FillProject();

                // FillProjectStatus returns 1 on success; any other value raises sErr here.
                if (!(FillProjectStatus(ref sErr) == 1))
                {
                    throw (new Exception(sErr));
                }

            }
            catch (Exception err)
            {
                try
                {
                    // Logging has its own try so that a failure while logging does not stop the
                    // message box below.
                    oTools.ErrorLog(err.ToString(), err.Message, "", this.Name, "Reports");
                }
                catch { }
                MessageBox.Show(err.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

            }
        }
        #endregion
        #region --------------Fill Method To Fill The UI ---------
        /// <summary>
        /// This function  will fill the project
        /// </summary>
        private void FillProject()
        {
            string sErr = string.Empty;
            int ret = -1;
            // GetData takes an array of queries, so the single statement goes into a one-element
            // array.
            string[] strQuery = new string[1];
            oDsProject = new DataSet();
            oDsTempProject = new DataSet();
            try
            {
                // The constant "0 AS ICHK" gives every order an unticked value for the check
                // column; repICHKOrder maps ticked and unticked to 1 and 0, which ShowReports
                // reads back.
                strQuery[0] = "*,SELECT 0 AS ICHK, ORDER_ID,ORDER_NO,ORDER_DESCRIPTION FROM ORDER_MASTER ORDER BY ORDER_NO";

                // A negative return from GetData is the failure signal, and sErr carries the
                // message that is thrown.
                ret = oTools.GetData(oTools.Native, strQuery, ref oDsProject, ref sErr);
                if (ret < 0) throw (new Exception(sErr));
                if (oDsProject != null && oDsProject.Tables.Count > 0 && oDsProject.Tables[0].Rows.Count > 0)
                {
                    // Copy is taken before binding, so later ticks in the grid change oDsProject
                    // but not this master copy.
                    oDsTempProject = oDsProject.Copy();
                    xtlProject.KeyFieldName = "ORDER_Id";
                    xtlProject.DataSource = oDsProject.Tables[0].DefaultView;
                }
                // The designer makes txtProjectID read-only; it is opened for typing only when the
                // list has rows to filter.
                if (xtlProject.Nodes.Count > 0)
                {
                    txtProjectID.ReadOnly = false;
                }
            }

            catch (Exception e1)
            {
                MessageBox.Show(e1.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            finally
            {
                strQuery = null;


            }
        }
        /// <summary>
        /// This funtion  for filltype
        /// </summary>
        private void FillProjectType()
        {
            string sErr = string.Empty;
            int ret = -1;
            string[] strQuery = new string[1];
            // -1 marks "not loaded yet" (oDsProjectType is null), so the query below runs at most
            // once per form unless oDsProjectType is reset to null.
            int ifillType = (oDsProjectType == null) ? -1 : 1;
            try
            {
                // Skipped while a view is being opened, because the view supplies its own project
                // type rows.
                if (bFromOpen == false)
                {
                    if (ifillType == -1)
                    {
                        oDsProjectType = new DataSet();
                        // Same pattern as the order query: an ICHK column of 0 on every row gives
                        // each type an unticked box.
                        strQuery[0] = "*,select 0 as ICHK, ORDER_TYPE_ID ,ORDER_TYPE_DESC from ORDER_TYPE_MSTR ORDER BY ORDER_TYPE_DESC";
                        ret = oTools.GetData(oTools.Native, strQuery, ref oDsProjectType, ref sErr);
                        if (ret < 0) throw (new Exception(sErr));

                        if (oDsProjectType != null && oDsProjectType.Tables.Count > 0 && oDsProjectType.Tables[0].Rows.Count > 0)
                        {
                            oDsTempProjectType = oDsProjectType.Copy();
                            xtlProjectType.KeyFieldName = "ORDER_TYPE_Id";
                            xtlProjectType.DataSource = oDsProjectType.Tables[0].DefaultView;
                            ifillType = 1;
                        }
                        // txtProjectType starts read-only in the designer and becomes editable
                        // only after types are present.
                        if (xtlProjectType.Nodes.Count > 0)
                        {
                            txtProjectType.ReadOnly = false;
                        }
                    }

                }
            }
            catch (Exception e1)
            {
                MessageBox.Show(e1.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            finally
            {
                strQuery = null;

            }
        }
        /// <summary>
        /// This fucntion for filling projectstatus
        /// </summary>
        /// <param name="sErr"></param>
        /// <returns></returns>
        private int FillProjectStatus(ref string sErr)
        {
            // The two arrays are read in step by index: "Open" pairs with "0" and "Closed" with
            // "1", and those values later become the ORDER_STATUS literal in ShowReports.
            string[] sDocStatusDesc = new string[] { "Open", "Closed" };
            string[] sDocStatusStatus = new string[] { "0", "1", };
            int ifill = 0;
            oDsOrderStatus = new DataSet();
            try
            {
                oDsOrderStatus.Tables.Add();
                oDsOrderStatus.Tables[0].Columns.Add("ICHK", typeof(System.Int32));
                oDsOrderStatus.Tables[0].Columns.Add("DESC", System.Type.GetType("System.String"));
                oDsOrderStatus.Tables[0].Columns.Add("STATUS", System.Type.GetType("System.String"));

                // Adds one row per status and commits it at once; the result is two committed rows
                // with ICHK 0.
                for (int i = 0; i < sDocStatusDesc.Length; i++)
                {
                    DataRow oRow = oDsOrderStatus.Tables[0].NewRow();
                    oRow["ICHK"] = System.Convert.ToInt32(ifill.ToString());
                    oRow["DESC"] = sDocStatusDesc[i];
                    oRow["STATUS"] = sDocStatusStatus[i];
                    oDsOrderStatus.Tables[0].Rows.Add(oRow);
                    oDsOrderStatus.AcceptChanges();
                }

                if (oDsOrderStatus != null && oDsOrderStatus.Tables.Count > 0 && oDsOrderStatus.Tables[0].Rows.Count > 0)
                {

                    // DisplayMember shows the text while ValueMember makes SelectedValue the
                    // status code, so index 0 gives "0" (Open) and index 1 gives "1" (Closed).
                    cmbProType.DataSource = oDsOrderStatus.Tables[0].DefaultView;
                    cmbProType.DisplayMember = "DESC";
                    cmbProType.ValueMember = "STATUS";

                }

                return 1;
            }
            catch (Exception)
            {
                
                // Returns -1 without setting sErr, so the load handler raises an exception with
                // whatever sErr already held.
                return -1;
            }
        }
        #endregion


        #region-----Filter of the individual text box---
        /// <summary>
        /// The funtion will filter the project Name and ID
        /// </summary>
        private void FilterProject()
        {
            // Reassigned before the bFromOpen test, so the field is a new empty DataSet even when
            // filtering is skipped.
            oDsProject = new DataSet();
            DataRow[] dr = null;
            try
            {
                if (bFromOpen == false)
                {
                    // Prefix match on ORDER_NO from the unfiltered copy: typing "PR" builds
                    // "ORDER_NO LIKE 'PR%'", which keeps "PR-01" but drops "XPR". An empty box
                    // gives "LIKE '%'", which keeps every row with a non-null ORDER_NO.
                    dr = oDsTempProject.Tables[0].Select("ORDER_NO LIKE  '" + oTools.CompileSQL(txtProjectID.Text.ToString()) + "%'");
                    // Merging an empty clone first gives the new DataSet the full table schema, so
                    // when nothing matches the grid still binds to a table with all its columns
                    // and no rows.
                    oDsProject.Merge(oDsTempProject.Tables[0].Clone());
                    if (dr.Length != 0)
                    {
                        // Only matching rows are merged, taken from the master copy, so their ICHK
                        // values are those of that copy rather than the ticks in the list being
                        // replaced.
                        oDsProject.Merge(dr);
                        oDsProject.AcceptChanges();
                    }
                    if (oDsProject != null && oDsProject.Tables.Count > 0)
                    {
                        xtlProject.KeyFieldName = "ORDER_Id";
                        // Rebinding swaps the grid to the filtered table; ticks on rows filtered
                        // out are not carried back into the master copy.
                        xtlProject.DataSource = oDsProject.Tables[0].DefaultView;
                    }
                }
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            finally
            {
                dr = null;

            }
        }
        /// <summary>
        /// The funtion will filter the Project Type
        /// </summary>
        private void FiterProjectType()
        {
            // Same filter as FilterProject applied to order types; it depends on
            // oDsTempProjectType, which exists only after the type tab has loaded.
            oDsProjectType = new DataSet();
            DataRow[] dr = null;
            try
            {
                if (bFromOpen == false)
                {
                    // Matches the prefix against the type description, not the type id: "Ins"
                    // keeps descriptions starting with "Ins".
                    dr = oDsTempProjectType.Tables[0].Select("ORDER_TYPE_DESC LIKE  '" + oTools.CompileSQL(txtProjectType.Text.ToString()) + "%'");
                    // The empty clone keeps the schema so a filter with no matches leaves an empty
                    // but well-formed list.
                    oDsProjectType.Merge(oDsTempProjectType.Tables[0].Clone());
                    if (dr.Length != 0)
                    {
                        oDsProjectType.Merge(dr);
                        oDsProjectType.AcceptChanges();
                    }
                    if (oDsProjectType != null && oDsProjectType.Tables.Count > 0)
                    {
                        xtlProjectType.KeyFieldName = "ORDER_TYPE_Id";
                        xtlProjectType.DataSource = oDsProjectType.Tables[0].DefaultView;
                    }
                }
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            finally
            {
                dr = null;


            }
        }
        #endregion



        #region ----------- Main Method To generate output depending upon criteria -----
        /// <summary>
        /// This Funtion will show the Report
        /// </summary>
        private void ShowReports()
        {
            string[] strQuery = new string[1];
            string[] strDestQuery = new string[1];
              string[] strprojectPropertyQuery = new string[1];
            string sOrderid = string.Empty;
            string sOrderType = string.Empty;
            string sDate = string.Empty;
            string sDateTo = string.Empty;
            string sWhereCondition = string.Empty;
            string sErr = string.Empty;
            string sOrderStatus = string.Empty;
            string sDocIds = string.Empty;
            string sDocIds1 = string.Empty;
            string sdocTypeIds = string.Empty;
            string sDesProperty = string.Empty;
            string sprojectPropertyId = string.Empty;
            string scolumnHeading = string.Empty;
            string sCharName = string.Empty;
            string scolumnHeading1 = string.Empty;  
            string[] sColumn = null;
            string[] sColumn1 = null;
            string[] sColumn2 = null;
            string[] sColumn3 = null;
            DataSet oRetDS = new DataSet();
            DataSet oDsProjectProperty = new DataSet();
            DataSet odsCommonColumn = new DataSet();
            DataSet oDs = new DataSet();
            DataSet oDs1 = new DataSet();

            try
            {

                  // Loads the characteristic definitions (field names and display names) for three
                  // object type codes at once; the loop below picks out order-level and type-level
                  // definitions from this one result in memory.
                  strprojectPropertyQuery[0] = "*,SELECT  COTCL.OBJ_TYPE_ID, COTCL.OBJ_TYPE,COTCL.CLASS_ID, CCM.CHAR_NAME, COT.FIELD_NAME,CCCM.CHAR_ID FROM  CUSTOM_CHAR_MSTR CCM " +
                                         " LEFT OUTER JOIN CUSTOM_CLASS_CHAR_MSTR CCCM ON CCM.CHAR_ID = CCCM.CHAR_ID LEFT OUTER JOIN CUSTOM_OBJ_TYPE_CLASS_LINK COTCL ON " +
                                         " CCCM.CLASS_ID = COTCL.CLASS_ID INNER JOIN CUSTOM_OBJECT_TYPE_CHAR_LINK COT ON CCM.CHAR_ID = COT.CHAR_ID AND COT.OBJECT_TYPE = " +
                                         " COTCL.FIELD_OBJECT_TYPE WHERE (COTCL.OBJ_TYPE = 5)or COTCL.OBJ_TYPE = 33 or COTCL.OBJ_TYPE = 500";
                
                // sDesProperty is only the error text for this query, so a failure throws it
                // before the main query is built.
                if (oTools.GetData(oTools.Native, strprojectPropertyQuery, ref oDsProjectProperty, ref sDesProperty) < 0)
                {
                    throw (new Exception(sDesProperty));
                }

                // Left outer joins keep orders that have no ORDER_TYPE rows (their type and item
                // fields come back null), and an order with several items comes back once per
                // item. STATUS turns ORDER_STATUS 0 into 'Open' and any other value into 'Closed'.
                // The WHERE clause is appended at the end.
                strQuery[0] = "*,SELECT OM.ORDER_ID ,OM.ORDER_NO,OM.ORDER_DESCRIPTION,OM.START_DATE,OM.END_DATE,OM.PROJECT_MANAGER, (case when " +
                             " OM.ORDER_STATUS=0 then'Open'else 'Closed'end ) as STATUS, convert (nvarchar(20),(datename(MM,OM.START_DATE) )) as sMONTHYEAR,OLD.SITE_NAME," +
                             "OTM.ORDER_TYPE_DESC ,OTM.ORDER_TYPE_ID,OLD.ORD_ITEM_ID,OLD.ITEM_NAME  FROM ORDER_MASTER OM LEFT OUTER JOIN ORDER_TYPE OLD on OLD.ORDER_ID=OM.ORDER_ID " +
                             "LEFT OUTER JOIN ORDER_TYPE_MSTR OTM on OTM.ORDER_TYPE_ID=OLD.ORDER_TYPE_ID ";

                // Only rows with ICHK equal to 1 are collected; when nothing is ticked, no order
                // filter is added and every order that passes the other conditions is reported.
                foreach (DevExpress.XtraTreeList.Nodes.TreeListNode node in xtlProject.Nodes)
                {
                    if (Convert.ToInt32(node["ICHK"]) == 1)
                    {

                        // Ids are joined with a trailing comma that is cut off below: ticking
                        // orders 3 and 7 gives "3,7," and then " WHERE OM.ORDER_ID IN (3,7)".
                        sOrderid += oTools.CompileSQL(node["ORDER_ID"].ToString()) + ",";

                    }
                }
                if (!sOrderid.Equals(string.Empty))
                {
                    sOrderid = sOrderid.Substring(0, sOrderid.Length - 1);
                    sWhereCondition = " WHERE OM.ORDER_ID IN (" + sOrderid + ")";
                }


                // Ticked order types become an IN list on OTM.ORDER_TYPE_ID, joined with AND when
                // an order filter already exists. When the type tab was never loaded the list has
                // no nodes and no type filter is added.
                foreach (DevExpress.XtraTreeList.Nodes.TreeListNode node in xtlProjectType.Nodes)
                {
                    if (Convert.ToInt32(node["ICHK"]) == 1)
                    {

                        sOrderType += oTools.CompileSQL(node["ORDER_TYPE_ID"].ToString()) + ",";

                    }
                }
                if (!sOrderType.Equals(string.Empty))
                {
                    sOrderType = sOrderType.Substring(0, sOrderType.Length - 1);
                    if (sWhereCondition.Equals(string.Empty))
                    {
                        sWhereCondition = " WHERE OTM.ORDER_TYPE_ID IN (" + sOrderType + ")";

                    }
                    else
                    {
                        sWhereCondition = sWhereCondition + " AND OTM.ORDER_TYPE_ID IN (" + sOrderType + ")";
                    }
                }
                // Each range has three cases: both pickers checked gives BETWEEN from 00:00:00 of
                // the first day to 23:59:59 of the last, a checked "from" alone gives >=, and a
                // checked "to" alone gives <=. With neither checked, no start date condition is
                // added.
                if (dtpPSFrom.Checked && dtpPSTo.Checked)
                {
                    // The en-US culture with "yyyy/MM/dd" keeps "/" as the separator whatever the
                    // user's regional settings are.
                    sDate = "OM.START_DATE BETWEEN  N'" + dtpPSFrom.Value.ToString("yyyy/MM/dd", System.Globalization.CultureInfo.CreateSpecificCulture("en-US") ) + " 00:00:00 ' AND  N'" + dtpPSTo.Value.ToString("yyyy/MM/dd", System.Globalization.CultureInfo.CreateSpecificCulture("en-US") ) + " 23:59:59 '";
                }
                if (dtpPSFrom.Checked && !dtpPSTo.Checked)
                {
                    sDate = "OM.START_DATE >=  N'" + dtpPSFrom.Value.ToString("yyyy/MM/dd", System.Globalization.CultureInfo.CreateSpecificCulture("en-US") ) + " 00:00:00 '";
                }
                if (!dtpPSFrom.Checked && dtpPSTo.Checked)
                {
                    sDate = "OM.START_DATE <= N'" + dtpPSTo.Value.ToString("yyyy/MM/dd", System.Globalization.CultureInfo.CreateSpecificCulture("en-US") ) + " 23:59:59 ' ";
                }
                if (!sDate.Equals(string.Empty))
                {
                    if (sWhereCondition.Equals(string.Empty))
                    {
                        sWhereCondition = "WHERE " + sDate;
                    }
                    else
                    {
                        sWhereCondition = sWhereCondition + " AND " + sDate;
                    }
                }

                // The finish date range is built in the same three cases on OM.END_DATE and
                // appended with AND after any start date condition.
                if (dtpPFFrom.Checked && dtpPFTo.Checked)
                {
                    sDateTo = "OM.END_DATE BETWEEN  N'" + dtpPFFrom.Value.ToString("yyyy/MM/dd", System.Globalization.CultureInfo.CreateSpecificCulture("en-US") ) + " 00:00:00 ' AND  N'" + dtpPFTo.Value.ToString("yyyy/MM/dd", System.Globalization.CultureInfo.CreateSpecificCulture("en-US") ) + " 23:59:59'";

                }
                if (dtpPFFrom.Checked && !dtpPFTo.Checked)
                {
                    sDateTo = "OM.END_DATE >=' " + dtpPFFrom.Value.ToString("yyyy/MM/dd", System.Globalization.CultureInfo.CreateSpecificCulture("en-US") ) + " 00:00:00 '";

                }
                if (!dtpPFFrom.Checked && dtpPFTo.Checked)
                {
                    sDateTo = "OM.END_DATE <=' " + dtpPFTo.Value.ToString("yyyy/MM/dd", System.Globalization.CultureInfo.CreateSpecificCulture("en-US") ) + " 23:59:59 '";
                }
                if (!sDateTo.Equals(string.Empty))
                {
                    if (sWhereCondition.Equals(string.Empty))
                    {
                        sWhereCondition = "WHERE " + sDateTo;
                    }
                    else
                    {
                        sWhereCondition = sWhereCondition + " AND " + sDateTo;
                    }
                }
                // The status condition is added every time, so the final query always has a WHERE
                // clause. SelectedValue is "0" or "1" from the status table, so choosing Closed
                // gives "OM.ORDER_STATUS=1".
                sOrderStatus = "OM.ORDER_STATUS=" + cmbProType.SelectedValue.ToString();
                if (sWhereCondition.Equals(string.Empty))
                {
                    sWhereCondition = "WHERE " + sOrderStatus;
                }
                else
                {
                    sWhereCondition = sWhereCondition + " AND " + sOrderStatus;
                }
                // The conditions are appended after the last join; the join text ends with a
                // space, so the "WHERE" without a leading space still parses.
                strQuery[0] = strQuery[0] + sWhereCondition;


                if (oTools.GetData(oTools.Native, strQuery, ref oRetDS, ref sErr) < 0)
                {
                    throw (new Exception(sErr));
                }
                // With no rows, odsCommonColumn stays an empty DataSet and the code below throws
                // "Such data does not exist.", which is shown as a message.
                if (oRetDS != null && oRetDS.Tables.Count > 0 && oRetDS.Tables[0].Rows.Count > 0)
                {
                    DataTable tmpDT = new DataTable();
                    DataTable tmpDT1 = new DataTable();
                    DataTable tmpDT2 = new DataTable();
                    Workflow.cWorkFlow oWf = new Workflow.cWorkFlow(ref oTools);
                    string[] allColunms = { "ORDER_ID" };
                    string[] allColunms2 = { "ORDER_TYPE_ID" };
                    string[] allColunms3 = { "ORD_ITEM_ID" };
                    // The order, type and item id lists are built from the tables SelectDistinct
                    // returns for each single column of the result.
                    tmpDT = oWf.SelectDistinct(oRetDS.Tables[0], allColunms);
                    tmpDT1 = oWf.SelectDistinct(oRetDS.Tables[0], allColunms2);
                    tmpDT2 = oWf.SelectDistinct(oRetDS.Tables[0], allColunms3);

                    foreach (DataRow dr in tmpDT.Rows)
                    {
                        // Ids whose CompileSQL text is empty are skipped, which keeps the blank
                        // values from the outer joins out of the IN lists.
                        if (!oTools.CompileSQL(dr["ORDER_ID"].ToString()).Equals(string.Empty))
                       {
                           sDocIds += oTools.CompileSQL(dr["ORDER_ID"].ToString()) + ",";
                       }
                    }
                    foreach (DataRow dr in tmpDT1.Rows)
                    {
                        if (!oTools.CompileSQL(dr["ORDER_TYPE_ID"].ToString()).Equals(string.Empty))
                        {
                            sdocTypeIds += oTools.CompileSQL(dr["ORDER_TYPE_ID"].ToString()) + ",";
                        }
                    }
                    foreach (DataRow dr in tmpDT2.Rows)
                    {
                        if (!oTools.CompileSQL(dr["ORD_ITEM_ID"].ToString()).Equals(string.Empty))
                        {
                            sDocIds1 += oTools.CompileSQL(dr["ORD_ITEM_ID"].ToString()) + ",";
                        }
                    }
                    // Cuts the trailing comma from each id list, and only when the list has
                    // content, so an empty list stays empty.
                    if (oTools.CompileSQL(sDocIds) != string.Empty)
                        sDocIds = sDocIds.Substring(0, sDocIds.Length - 1);
                    if (oTools.CompileSQL(sdocTypeIds) != string.Empty)
                        sdocTypeIds = sdocTypeIds.Substring(0, sdocTypeIds.Length - 1);
                    if (oTools.CompileSQL(sDocIds1) != string.Empty)
                        sDocIds1 = sDocIds1.Substring(0, sDocIds1.Length - 1);
                    


                    // Extra columns are added only when definitions exist; otherwise the main
                    // query result is reported as it is.
                    if (oDsProjectProperty != null && oDsProjectProperty.Tables.Count > 0 && oDsProjectProperty.Tables[0].Rows.Count > 0)
                    {
                        if (!sDocIds.Equals(string.Empty))
                        {
                           
                            // Order-level definitions are the rows with OBJ_TYPE_ID 2 and OBJ_TYPE
                            // 5; they are collected only when the result has at least one order
                            // id.
                            DataRow[] dRow = oDsProjectProperty.Tables[0].Select("OBJ_TYPE_ID =2 AND OBJ_TYPE=5");
                            if (dRow.Length != 0)
                            {
                                foreach (DataRow dr in dRow)
                                {
                                    // Duplicates are removed by wrapping names in commas: when
                                    // scolumnHeading is "F1,F2,", the test looks for ",F2," in
                                    // ",F1,F2,", finds it and skips F2. Exact names are matched,
                                    // so "F2" is not taken for "F20".
                                    if (!("," + scolumnHeading).Contains("," + dr["FIELD_NAME"].ToString() + ","))
                                    {
                                        scolumnHeading += dr["FIELD_NAME"] + ",";
                                    }
                                    if (!("," + sCharName).Contains("," + dr["CHAR_NAME"].ToString() + ","))
                                    {
                                       
                                        sCharName += dr["CHAR_NAME"] + ",";
                                    }
                                }
                                // The two lists are deduplicated separately, so a repeated field
                                // name is listed once while its characteristic name may still be
                                // added.
                                if (oTools.CompileSQL(scolumnHeading) != string.Empty)
                                    scolumnHeading = scolumnHeading.Substring(0, scolumnHeading.Length - 1);
                                

                                if (oTools.CompileSQL(sCharName) != string.Empty)
                                    sCharName = sCharName.Substring(0, sCharName.Length - 1);
                               
                            }
                        }
                        
                            if (!sdocTypeIds.Equals( string.Empty))
                        {
                            // Type-level definitions are limited to the type ids present in the
                            // result, with OBJ_TYPE 500; their field and characteristic names are
                            // collected the same way as the order-level ones.
                            DataRow[] dRow2 = oDsProjectProperty.Tables[0].Select("OBJ_TYPE_ID in(" + sdocTypeIds +") AND OBJ_TYPE=500");
                            if (dRow2.Length != 0)
                            {
                                foreach (DataRow dr in dRow2)
                                {
                                    if (!("," + scolumnHeading1).Contains("," + dr["FIELD_NAME"].ToString() + ","))
                                    {
                                        scolumnHeading1 += dr["FIELD_NAME"] + ",";
                                    }
                                    if (!("," + sprojectPropertyId).Contains("," + dr["CHAR_NAME"].ToString() + ","))
                                    {

                                        sprojectPropertyId += dr["CHAR_NAME"] + ",";
                                    }
                                }
                                if (oTools.CompileSQL(scolumnHeading1) != string.Empty)
                                    scolumnHeading1 = scolumnHeading1.Substring(0, scolumnHeading1.Length - 1);


                                if (oTools.CompileSQL(sprojectPropertyId) != string.Empty)
                                    sprojectPropertyId = sprojectPropertyId.Substring(0, sprojectPropertyId.Length - 1);

                            }
                        }
                        if (!scolumnHeading.Equals(string.Empty) && !sDocIds.Equals(string.Empty))
                        {
                            // Field names from the definitions table go into the select list as
                            // they are, so each name must be a real column of
                            // CUSTOM_PROJECT_CHAR_DETAILS; the rows are limited to the result's
                            // order ids with OBJECT_TYPE 5.
                            strDestQuery[0] = "*,Select OBJECT_ID, " + scolumnHeading + " from CUSTOM_PROJECT_CHAR_DETAILS where " +
                                             " OBJECT_ID in (" + sDocIds + ") and OBJECT_TYPE=5";
                            // sColumn holds the field names used as column names; sColumn1 holds
                            // the characteristic names passed to the results form.
                            sColumn = scolumnHeading.Split(',');
                            sColumn1 = sCharName.Split(',');
                            if (oTools.GetData(oTools.Native, strDestQuery, ref oDs, ref sErr) < 0)
                                throw (new Exception(sErr));
                            if (oDs != null && oDs.Tables.Count > 0 && oDs.Tables[0].Rows.Count > 0)
                            {
                                       // Every result row is compared with every detail row, so
                                       // the work grows with their product. Rows with a null
                                       // ORDER_ID are skipped, and Convert.ToInt32 requires both
                                       // ids to be whole numbers.
                                       foreach (DataRow dr1 in oRetDS.Tables[0].Rows)
                                {
                                    foreach (DataRow dr2 in oDs.Tables[0].Rows)
                                    {
                                        if (dr1["ORDER_ID"] != null && dr1["ORDER_ID"] != DBNull.Value)
                                        {
                                            if (Convert.ToInt32(dr1["ORDER_ID"]) == Convert.ToInt32(dr2["OBJECT_ID"]))
                                            {
                                                if (sColumn.Length != 0)
                                                {
                                                    for (int i = 0; i < sColumn.Length; i++)
                                                    {
                                                        // A column is added the first time a match needs it;
                                                        // new DataColumn(name) is typed string, and rows
                                                        // with no matching detail row keep DBNull in it.
                                                        if (!oRetDS.Tables[0].Columns.Contains(sColumn[i].ToString()))
                                                        {
                                                            oRetDS.Tables[0].Columns.Add(new DataColumn(sColumn[i].ToString()));
                                                        }
                                                        dr1[sColumn[i].ToString()] = dr2[sColumn[i].ToString()];
                                                    }
                                                }
                                                
                                            }
                                        }
                                    }

                                }
                                // Commits the added values so the copy made below carries them as
                                // unchanged rows.
                                oRetDS.AcceptChanges();
                               
                            }
                        }
                        if (!scolumnHeading1.Equals(string.Empty) && !sdocTypeIds.Equals(string.Empty))
                        {
                            // This block runs when type-level field names and type ids were found;
                            // its query is keyed by the item ids in sDocIds1 with OBJECT_TYPE 11,
                            // and its rows are matched to ORD_ITEM_ID, so each item row gets its
                            // own values.
                            strDestQuery[0] = "*,Select OBJECT_ID, " + scolumnHeading1 + " from CUSTOM_OBJECT_CHAR_DETAILS where " +
                                             " OBJECT_ID in (" + sDocIds1 + ") and OBJECT_TYPE=11";
                            sColumn2 = scolumnHeading1.Split(',');
                            sColumn3 = sprojectPropertyId.Split(',');
                            if (oTools.GetData(oTools.Native, strDestQuery, ref oDs1, ref sErr) < 0)
                                throw (new Exception(sErr));
                            if (oDs1 != null && oDs1.Tables.Count > 0 && oDs1.Tables[0].Rows.Count > 0)
                            {
                                // Same nested match as the order block, joined on ORD_ITEM_ID;
                                // rows with a null item id from the outer join are skipped.
                                foreach (DataRow dr3 in oRetDS.Tables[0].Rows)
                                {
                                    foreach (DataRow dr4 in oDs1.Tables[0].Rows)
                                    {
                                        if (dr3["ORD_ITEM_ID"] != null && dr3["ORD_ITEM_ID"] != DBNull.Value)
                                        {
                                            if (Convert.ToInt32(dr3["ORD_ITEM_ID"]) == Convert.ToInt32(dr4["OBJECT_ID"]))
                                            {
                                                if ( sColumn2.Length !=0)
                                                {
                                                    for (int j = 0; j < sColumn2.Length; j++)
                                                    {
                                                        if (!oRetDS.Tables[0].Columns.Contains(sColumn2[j].ToString()))
                                                        {
                                                            oRetDS.Tables[0].Columns.Add(new DataColumn(sColumn2[j].ToString()));
                                                        }
                                                        dr3[sColumn2[j].ToString()] = dr4[sColumn2[j].ToString()];
                                                    }
                                                }
                                                
                                            }
                                        }
                                    }

                                }
                                
                                oRetDS.AcceptChanges();
                               
                            }
                        }

                    }
                    // The copy becomes the report data; when the main query found nothing, this
                    // line is not reached and the empty DataSet triggers the "no data" message.
                    odsCommonColumn = oRetDS.Copy();
                   
                    

                }
                if (odsCommonColumn != null && odsCommonColumn.Tables.Count > 0 && odsCommonColumn.Tables[0].Rows.Count > 0)
                {
                    // A mapping id of 0 (the default) shows the results form; a nonzero id left by
                    // an opened view exports through CustomReport instead.
                    if (iMappingFileID == 0)
                    {
                        // The column arrays are still null when no characteristic fields were
                        // found for their block.
                        ShowInGrid(odsCommonColumn, sColumn,sColumn2,sColumn1,sColumn3);
                       
                    }
                    else
                    {

                        CustomReport cr=new CustomReport(ref oTools);
                        cr.MappingToExecl(odsCommonColumn, ref iMappingFileID);                       

                    }

                }
                else
                {
                    throw (new Exception("Such data does not exist."));
                }
            }
            catch (Exception e1)
            {
                MessageBox.Show(e1.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            finally
            {
                strQuery = null;
            }
        }

        /// <summary>
        /// This funtion of the show in grid
        /// </summary>
        /// <param name="oDs"></param>
        /// <param name="sProjectColumn"></param>
        /// <param name="sProTypeColumn"></param>
        /// <param name="sPropertyProjectColum"></param>
        /// <param name="sPropertyProTypeColum"></param>
        private void ShowInGrid(DataSet oDs, string[] sProjectColumn, string[] sProTypeColumn, string[] sPropertyProjectColum, string[] sPropertyProTypeColum)
        {
            // Passes the report data and the four column-name arrays to the results form, shows it
            // modally and disposes it when it closes.
            frmSearchresults oFrmSearchresults1 = new frmSearchresults(oDs, ref oTools, ref sProjectColumn, ref sProTypeColumn, ref sPropertyProjectColum, ref sPropertyProTypeColum, 8, "");
            oFrmSearchresults1.StartPosition = FormStartPosition.CenterScreen;
            oFrmSearchresults1.ShowDialog();
            oFrmSearchresults1.Dispose();
        }
        #endregion


         #region-----------Small Method ------
        /// <summary>
        /// this Funtion will clear all the textbox and reset the criteria
        /// </summary>
        private void Clear()
        {
            string sProjectid = string.Empty;
            string sProTypeid = string.Empty;
            // Emptying the boxes can fire the TextChanged filters, and the full lists are bound
            // again below, so the lists end up unfiltered.
            txtProjectID.Text = string.Empty;
            txtProjectType.Text = string.Empty;
            // Index 0 is the "Open" row of the status table.
            cmbProType.SelectedIndex = 0;
            // Dates are reset to now and then unchecked, so no date condition is applied until a
            // picker is ticked again.
            dtpPFFrom.Value = DateTime.Now;
            dtpPFTo.Value = DateTime.Now;
            dtpPSFrom.Value = DateTime.Now;
            dtpPSTo.Value = DateTime.Now;
            dtpPFFrom.Checked = false;
            dtpPFTo.Checked = false;
            dtpPSFrom.Checked = false;
            dtpPSTo.Checked = false;
            // A fresh copy of the master rows clears every tick in the order list, because the
            // copy has the ICHK values of the original load.
            if (oDsTempProject != null && oDsTempProject.Tables.Count > 0 && oDsTempProject.Tables[0].Rows.Count > 0)
            {
                oDsProject = oDsTempProject.Copy();
                xtlProject.KeyFieldName = "ORDER_Id";
                xtlProject.DataSource = oDsProject.Tables[0].DefaultView;
            }
            if (xtlProject.Nodes.Count > 0)
            {
                txtProjectID.ReadOnly = false;
            }
            // The type list is rebuilt only when it was loaded; if the tab was never opened, the
            // list stays empty.
            if (oDsTempProjectType != null && oDsTempProjectType.Tables.Count > 0 && oDsTempProjectType.Tables[0].Rows.Count > 0)
            {
                oDsProjectType = oDsTempProjectType.Copy();
                xtlProjectType.KeyFieldName = "ORDER_TYPE_Id";
                xtlProjectType.DataSource = oDsProjectType.Tables[0].DefaultView;
            }
            if (xtlProjectType.Nodes.Count > 0)
            {
                txtProjectType.ReadOnly = false;
            }
        }

        #endregion

        #region ----------- Fill Views --------
        /// <summary>
        /// This funtion of the Fillview
        /// </summary>
        public void FillViews()
        {

            try
            {
                // Table 0 is the "Project" table saved by tsbViews_Click; its rows, including
                // their ICHK ticks, replace the order list.
                if (oDsView != null && oDsView.Tables.Count > 0 && oDsView.Tables[0].Rows.Count > 0)
                {
                    //Fill the Project
                    oDsProject = oDsView.Copy();
                    xtlProject.KeyFieldName = "ORDER_Id";
                    xtlProject.DataSource = oDsProject.Tables[0].DefaultView;

                    // The primary key is set on oDsView's own table, not on the copy bound to the
                    // grid.
                    oDsView.Tables[0].PrimaryKey = new DataColumn[1] { oDsView.Tables[0].Columns["ORDER_ID"] };

                    // Ends any open edit and redraws so the restored ticks show right away.
                    this.xtlProject.EndCurrentEdit();
                    this.xtlProject.Refresh();
                }

                // Reads table 1 by index, relying on the Project, ProjectType, Extra order written
                // by tsbViews_Click.
                if (oDsView != null && oDsView.Tables.Count > 0 && oDsView.Tables[1].Rows.Count > 0)
                {

                    oDsProjectType = new DataSet();
                    // A DataTable can belong to only one DataSet, so a copy of the view's table is
                    // added to the new DataSet.
                    oDsProjectType.Tables.Add(oDsView.Tables[1].Copy());
                    xtlProjectType.KeyFieldName = "ORDER_TYPE_Id";
                    xtlProjectType.DataSource = oDsProjectType.Tables[0].DefaultView;
                    oDsView.Tables[1].PrimaryKey = new DataColumn[1] { oDsView.Tables[1].Columns["ORDER_TYPE_ID"] };

                    this.xtlProjectType.EndCurrentEdit();
                    this.xtlProjectType.Refresh();
                }
                // "Extra" holds the single criteria row written by tsbViews_Click; its text values
                // are assigned while bFromOpen is set, so the TextChanged filters do not replace
                // the restored rows.
                if (oDsView != null && oDsView.Tables.Count > 0 && oDsView.Tables["Extra"].Rows.Count > 0)
                {
                    txtProjectID.Text = oDsView.Tables["Extra"].Rows[0]["ProjectID"].ToString();
                    txtProjectType.Text = oDsView.Tables["Extra"].Rows[0]["ProjectType"].ToString();


                    // The saved value is the combo's SelectedIndex: 0 selects Open and any other
                    // value selects Closed.
                    if (Convert.ToInt32(oDsView.Tables["Extra"].Rows[0]["ProjectStatus"].ToString()) == 0)
                    {
                        cmbProType.SelectedIndex = 0;
                    }
                    else
                    {
                        cmbProType.SelectedIndex = 1;
                    }
                    // Each picker has a 1/0 flag and a value saved as "dd/MMM/yyyy" in en-US; the
                    // value is parsed with the same pattern only when the flag is 1, and a parse
                    // failure ends in the message below.
                    if (Convert.ToInt32(oDsView.Tables["Extra"].Rows[0]["dtpPSFrom"].ToString()) == 1)
                    {
                        dtpPSFrom.Checked = true;
                        dtpPSFrom.Value = DateTime.ParseExact(oDsView.Tables["Extra"].Rows[0]["dtpPSFrom_Value"].ToString(), "dd/MMM/yyyy", System.Globalization.CultureInfo.CreateSpecificCulture("en-US"));

                    }
                    else
                    {
                        dtpPSFrom.Checked = false;

                    }
                    if (Convert.ToInt32(oDsView.Tables["Extra"].Rows[0]["dtpPSTo"].ToString()) == 1)
                    {
                        dtpPSTo.Checked = true;
                        dtpPSTo.Value = DateTime.ParseExact(oDsView.Tables["Extra"].Rows[0]["dtpPSTo_Value"].ToString(), "dd/MMM/yyyy", System.Globalization.CultureInfo.CreateSpecificCulture("en-US"));

                    }
                    else
                    {
                        dtpPSTo.Checked = false;
                    }
                    if (Convert.ToInt32(oDsView.Tables["Extra"].Rows[0]["dtpPFFrom"].ToString()) == 1)
                    {
                        dtpPFFrom.Checked = true;
                        dtpPFFrom.Value = DateTime.ParseExact(oDsView.Tables["Extra"].Rows[0]["dtpPFFrom_Value"].ToString(), "dd/MMM/yyyy", System.Globalization.CultureInfo.CreateSpecificCulture("en-US"));

                    }
                    else
                    {
                        dtpPFFrom.Checked = false;
                    }
                    if (Convert.ToInt32(oDsView.Tables["Extra"].Rows[0]["dtpPFTo"].ToString()) == 1)
                    {
                        dtpPFTo.Checked = true;
                        dtpPFTo.Value = DateTime.ParseExact(oDsView.Tables["Extra"].Rows[0]["dtpPFTo_Value"].ToString(), "dd/MMM/yyyy", System.Globalization.CultureInfo.CreateSpecificCulture("en-US"));

                    }
                    else
                    {
                        dtpPFTo.Checked = false;
                    }
                }

            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }
        #endregion
        #region--------- Control Evets Handler
        /// <summary>
        /// Loads order types on the first visit to their tab; later clicks reach FillProjectType,
        /// which returns without querying once the types are loaded or while a view is opening.
        /// </summary>
        private void tcProject_Click(object sender, EventArgs e)
        {
            try
            {
                if (tcProject.SelectedTab == tpProjectType)
                {
                    FillProjectType();
                }
            }
            catch (Exception e1)
            {
                try
                {
                    oTools.ErrorLog(e1.ToString(), e1.Message, "tcProject_Click", this.Name, "Reports");
                }
                catch { }
            }
        }
        /// <summary>
        /// Runs the order filter on each change to the box, so every keystroke rebuilds the list
        /// from the master copy.
        /// </summary>
        private void txtProjectID_TextChanged(object sender, EventArgs e)
        {
            try
            {
                FilterProject();
            }
            catch (Exception e1)
            {
                try
                {
                    oTools.ErrorLog(e1.ToString(), e1.Message, "txtProjectID_TextChanged", this.Name, "Reports");
                }
                catch { }
            }
        }
        /// <summary>
        /// Filters order types by description prefix on each change to the box.
        /// </summary>
        private void txtProjectType_TextChanged(object sender, EventArgs e)
        {
            try
            {
                FiterProjectType();
            }
            catch (Exception e1)
            {
                try
                {
                    oTools.ErrorLog(e1.ToString(), e1.Message, "txtProjectType_TextChanged", this.Name, "Reports");
                }
                catch { }
            }
        }
        #endregion
        #region-------------------- Toolstrip Event Handlers -----------------------
        /// <summary>
        /// ShowReports handles its own errors, so this catch only logs exceptions that escape it.
        /// </summary>
        private void tsbShowReport_Click(object sender, EventArgs e)
        {
            try
            {
                ShowReports();
            }
            catch (Exception e1)
            {
                try
                {
                    oTools.ErrorLog(e1.ToString(), e1.Message, "tsbShowReport_Click", this.Name, "Reports");
                }
                catch { }
            }
        }
        /// <summary>
        /// Resets all criteria and rebinds both lists to their unfiltered copies.
        /// </summary>
        private void tsbClear_Click(object sender, EventArgs e)
        {
            try
            {
                Clear();
            }
            catch (Exception e1)
            {
                try
                {
                    oTools.ErrorLog(e1.ToString(), e1.Message, "tsbClear_Click", this.Name, "Reports");
                }
                catch { }
            }
        }
        /// <summary>
        /// PostEditor writes the check editor's value to the bound row at once, so node["ICHK"]
        /// holds the new tick when ShowReports or a view save reads it, without the user leaving
        /// the cell first.
        /// </summary>
        private void repICHKOrder_CheckStateChanged(object sender, EventArgs e)
        {
            try
            {
                xtlProject.PostEditor();
            }
            catch (Exception e1)
            {
                try
                {
                    oTools.ErrorLog(e1.ToString(), e1.Message, "repICHKOrder_CheckStateChanged", this.Name, "Reports");
                }
                catch { }
            }
            
        }
        /// <summary>
        /// Same immediate posting for ticks in the order type list.
        /// </summary>
        private void repICHKProType_CheckStateChanged(object sender, EventArgs e)
        {
            try
            {
                xtlProjectType.PostEditor();
            }
            catch (Exception e1)
            {
                try
                {
                    oTools.ErrorLog(e1.ToString(), e1.Message, "repICHKProType_CheckStateChanged", this.Name, "Reports");
                }
                catch { }
            }
        }
        /// <summary>
        /// Saves the current criteria and list rows as an XML view, then opens the template dialog
        /// in "Save" mode on that file.
        /// </summary>
        private void tsbViews_Click(object sender, EventArgs e)
        {
            string sSave = "Save";
            string sPath = string.Empty;
            DataSet oViewDS = new DataSet();
            DataSet oCriteria = new DataSet();

            try
            {
               

                // The criteria columns are untyped, so they hold strings; the 1/0 flags written
                // below are read back with Convert.ToInt32 in FillViews.
                oCriteria.Tables.Add();
                oCriteria.Tables[0].Columns.Add("ProjectType");
                oCriteria.Tables[0].Columns.Add("ProjectID");
                oCriteria.Tables[0].Columns.Add("ProjectStatus");
                oCriteria.Tables[0].Columns.Add("dtpPSFrom");
                oCriteria.Tables[0].Columns.Add("dtpPSFrom_Value");
                oCriteria.Tables[0].Columns.Add("dtpPSTo");
                oCriteria.Tables[0].Columns.Add("dtpPSTo_Value");
                oCriteria.Tables[0].Columns.Add("dtpPFFrom");
                oCriteria.Tables[0].Columns.Add("dtpPFFrom_Value");
                oCriteria.Tables[0].Columns.Add("dtpPFTo");
                oCriteria.Tables[0].Columns.Add("dtpPFTo_Value");


                oCriteria.AcceptChanges();
                DataRow dr = oCriteria.Tables[0].NewRow();
                // The row is added first and then filled through Rows[0], giving exactly one
                // criteria row.
                oCriteria.Tables[0].Rows.Add(dr);
                oCriteria.Tables[0].Rows[0]["ProjectID"] = txtProjectID.Text.ToString();
                oCriteria.Tables[0].Rows[0]["ProjectType"] = txtProjectType.Text.ToString();
                // Saves the SelectedIndex, not the status code; FillViews maps it back to index 0
                // or 1.
                oCriteria.Tables[0].Rows[0]["ProjectStatus"] = cmbProType.SelectedIndex.ToString();
                if (dtpPSFrom.Checked)
                {
                    oCriteria.Tables[0].Rows[0]["dtpPSFrom"] = 1;
                    // A date value is written only when its picker is checked, so unchecked
                    // pickers leave DBNull in the value column, and FillViews does not read it
                    // when the flag is 0.
                    oCriteria.Tables[0].Rows[0]["dtpPSFrom_Value"] = dtpPSFrom.Value.ToString("dd/MMM/yyyy", System.Globalization.CultureInfo.CreateSpecificCulture("en-US") );
                }
                else
                {
                    oCriteria.Tables[0].Rows[0]["dtpPSFrom"] = 0;
                }
                if (dtpPSTo.Checked)
                {
                    oCriteria.Tables[0].Rows[0]["dtpPSTo"] = 1;
                    oCriteria.Tables[0].Rows[0]["dtpPSTo_Value"] = dtpPSTo.Value.ToString("dd/MMM/yyyy", System.Globalization.CultureInfo.CreateSpecificCulture("en-US") );
                }
                else
                {
                    oCriteria.Tables[0].Rows[0]["dtpPSTo"] = 0;
                }
                if (dtpPFFrom.Checked)
                {
                    oCriteria.Tables[0].Rows[0]["dtpPFFrom"] = 1;
                    oCriteria.Tables[0].Rows[0]["dtpPFFrom_Value"] = dtpPFFrom.Value.ToString("dd/MMM/yyyy", System.Globalization.CultureInfo.CreateSpecificCulture("en-US") );
                }
                else
                {
                    oCriteria.Tables[0].Rows[0]["dtpPFFrom"] = 0;
                }
                if (dtpPFTo.Checked)
                {
                    oCriteria.Tables[0].Rows[0]["dtpPFTo"] = 1;
                    oCriteria.Tables[0].Rows[0]["dtpPFTo_Value"] = dtpPFTo.Value.ToString("dd/MMM/yyyy", System.Globalization.CultureInfo.CreateSpecificCulture("en-US") );
                }
                else
                {
                    oCriteria.Tables[0].Rows[0]["dtpPFTo"] = 0;
                }
                oCriteria.AcceptChanges();



                // Constraints are off so rows merged from the list tables are not checked against
                // keys while the view is assembled.
                oViewDS.EnforceConstraints = false;
                // Table names and their order (Project, ProjectType, Extra) are what FillViews
                // reads by index and by name.
                DataTable dt = new DataTable("Project");
                oViewDS.Tables.Add(dt);

                if (oDsProject != null)
                {
                    if (oDsProject.Tables.Count > 0 && oDsProject.Tables[0].Rows.Count > 0)
                        oDsProject.AcceptChanges();

                    // Merging into an empty table brings over the source schema, so the saved
                    // Project table keeps every column of the current order list, including ICHK.
                    oViewDS.Tables["Project"].Merge(oDsProject.Tables[0]);
                }
                oViewDS.AcceptChanges();

                DataTable dt1 = new DataTable("ProjectType");
                oViewDS.Tables.Add(dt1);
                // When the type tab was never loaded, ProjectType is saved with no columns or
                // rows, and FillViews then finds no rows in it.
                if (oDsProjectType != null)
                {
                    if (oDsProjectType.Tables.Count > 0 && oDsProjectType.Tables[0].Rows.Count > 0)
                    {
                        oDsProjectType.AcceptChanges();
                        oViewDS.Tables["ProjectType"].Merge(oDsProjectType.Tables[0]);
                    }
                }
                oViewDS.AcceptChanges();
                DataTable dt2 = new DataTable("Extra");
                oViewDS.Tables.Add(dt2);

                oViewDS.Tables["Extra"].Merge(oCriteria.Tables[0]);
                oViewDS.AcceptChanges();




                // The file is written to a Cache folder under the user's local app data path and
                // passed to the save dialog.
                sPath = oTools.LocalUserAppDataPath + "\\Cache\\" + "CurrentPROJECTSTATUSView.xml";
                // WriteSchema stores the tables' structure and column types with the data, so the
                // view reads back with the same shape.
                oViewDS.WriteXml(sPath, XmlWriteMode.WriteSchema);

                oSaveTmplt = new frmSaveTemplateView(sSave, ref oTools, sPath,8);
                oSaveTmplt.ShowDialog();
                oSaveTmplt.Dispose();

            }
            catch (Exception err)
            {
                try
                {
                    oTools.ErrorLog(err.ToString(), err.Message, "", this.Name, "Reports");
                }
                catch { }
                MessageBox.Show(err.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            finally
            {

            }
        }
      
        /// <summary>
        /// Opens a saved view: the dialog fills oDsView and the mapping id, and FillViews applies
        /// them to the lists and criteria.
        /// </summary>
        private void tsbOpenView_Click(object sender, EventArgs e)
        {
            // Set first so the text assignments in FillViews do not trigger filtering or the lazy
            // type load.
            bFromOpen = true;
            string sSave = "Open";
            string sPath = string.Empty;
            try
            {
                // A new DataSet is passed by reference so the dialog can fill it; when nothing is
                // loaded, FillViews finds no tables and leaves the form unchanged.
                oDsView = new DataSet();
                oSaveTmplt = new frmSaveTemplateView(sSave, ref oTools, sPath, ref oDsView, ref iMappingFileID,8);
                oSaveTmplt.ShowDialog();
                // The mapping id from the dialog decides whether ShowReports shows a grid or
                // exports.
                iMappingFileID = oSaveTmplt.iMappingId;
                FillViews();
               

            }
            catch (Exception err)
            {
                try
                {
                    oTools.ErrorLog(err.ToString(), err.Message, "", this.Name, "Reports");
                }
                catch { }
                MessageBox.Show(err.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);

            }
            finally
            {
                // Reset in finally so filtering works again even when opening the view fails.
                bFromOpen = false;
                oSaveTmplt.Dispose();
            }
        }
        private void tsbClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        #endregion


       
    }
}
