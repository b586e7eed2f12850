/*
 * Lets the user pick date ranges for the stages of one or more orders and turns them into a SQL
 * filter for a report. On load, FillInterim queries the stages of the orders whose IDs were passed
 * to the constructor and binds them to a tree list whose four date columns are editable. When OK
 * is pressed, btnOK_Click walks every row and builds one predicate per row with at least one date,
 * OR-ing them into the public field sPTFinalQuery. It also gathers those rows' stage descriptions
 * into the comma-separated sStageNameList. The caller should read these two fields only when
 * bStageSelected is true.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace Reports.CustomReports
{
    public class frmIntrimSatges : System.Windows.Forms.Form
    {
        private System.Windows.Forms.GroupBox groupBox1;
        private DevExpress.XtraTreeList.TreeList xtlProjectPlanTemp;
        private DevExpress.XtraTreeList.Columns.TreeListColumn xtlOrderNo;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcStageName;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcActComTo;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcActComp;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcPlannedTo;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tclPlanedFrom;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcDescription;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button btnOK;
        /// <summary>
        /// Supplies data access, SQL text preparation and error logging. Only the two-argument
        /// constructor sets it; the parameterless one leaves it null.
        /// </summary>
        public Shared.Tools oTools = null;
        private DevExpress.XtraEditors.Repository.RepositoryItemDateEdit repACTCOMP;
        private DevExpress.XtraEditors.Repository.RepositoryItemDateEdit repACTCOMPF;
        private DevExpress.XtraEditors.Repository.RepositoryItemDateEdit repPLNTO;
        private DevExpress.XtraEditors.Repository.RepositoryItemDateEdit repPLNFROM;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcRowId;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        /// <summary>
        /// Filled by GetData in FillInterim; its first table backs the tree list, so dates typed in
        /// the grid land in its rows.
        /// </summary>
        private System.Data.DataSet oDsPlanTemplate = new DataSet();
        /// <summary>
        /// Inserted as written inside the IN (...) list of the stage query, so it may hold several
        /// comma-separated IDs.
        /// </summary>
        private string sProjectID = string.Empty;
        private bool bSelected = false;
        /// <summary>
        /// Accumulated WHERE fragment against vPlanningTemplate; it is empty if no row had a date.
        /// </summary>
        public string sPTFinalQuery = string.Empty;
        /// <summary>
        /// Stage descriptions of rows with any date, each added once; the trailing comma is removed
        /// before the form closes.
        /// </summary>
        public string sStageNameList = string.Empty;
        private System.ComponentModel.IContainer components = null;

        public frmIntrimSatges()
        {
            InitializeComponent();
        }

        /// <summary>
        /// True only after OK has processed every row without an exception; Cancel or a failure
        /// leaves it false.
        /// </summary>
        public bool bStageSelected
        {
            get { return bSelected; }
        }

        /// <summary>
        /// The ref arguments are only read and copied into fields; nothing is written back to the
        /// caller.
        /// </summary>
        public frmIntrimSatges(ref Shared.Tools roTools, ref string rsProjectID)
        {
            InitializeComponent();
            oTools = roTools;
            sProjectID = rsProjectID;
        }

        /// <summary>
        /// Loads the stage rows before the form is first shown.
        /// </summary>
        private void frmIntrimSatges_Load(object sender, System.EventArgs e)
        {
            FillInterim();
        }

        /// <summary>
        /// Runs the stage query and binds the result; any failure is logged and the grid stays
        /// empty.
        /// </summary>
        private void FillInterim()
        {
            string[] argsArr = new string[1];
            string sMessage = string.Empty;
            int iRet = -1;
            try
            {
                // Each stage row gets ICHK 0, a ROW_ID numbered by SL_NO order, and four empty
                // date columns that exist only so the grid has cells to edit.
                argsArr[0] = "*,SELECT 0 AS ICHK ,ROW_NUMBER() OVER (ORDER BY SL_NO)AS ROW_ID " +
                      ",ORM.ORDER_ID,ORD.ATTRIBUTE_VALUE AS STAGE_NAME,SL_NO,RULE_DESCRIPTION,ORM.ORDER_NO, '' as PLAN_DATE_TO,'' as PLAN_DATE_FROM,'' as COMP_DATE_TO,'' as COMP_DATE_FROM " +
                      " FROM ORDER_RULE OWFT  INNER JOIN ORDER_RULE_SET_MSTR ORSM ON ORSM.RULE_SET_ID =OWFT.RULE_SET_ID " +
                      " inner join ORDER_RULE_DTLS ORD ON ORD.RULE_ID=OWFT.RULE_ID AND ORD.ATTRIBUTE_ID=2 " +
                      " INNER JOIN ORDER_MASTER ORM ON ORM.ORDER_ID=ORSM.ORDER_ID WHERE ORM.ORDER_ID in (" + sProjectID + ")";

                iRet = oTools.GetData(oTools.Native, argsArr, ref oDsPlanTemplate, ref sMessage);

                // GetData reports failure with -1 and a message; throwing here routes it to the
                // same logging path as other exceptions.
                if (iRet == -1)
                {
                    throw new Exception(sMessage);
                }

                if (oDsPlanTemplate.Tables != null && oDsPlanTemplate.Tables.Count > 0)
                {
                    // Binding the DefaultView makes dates edited in the grid readable later
                    // through each node's column values in btnOK_Click.
                    xtlProjectPlanTemp.DataSource = oDsPlanTemplate.Tables[0].DefaultView;
                    xtlProjectPlanTemp.KeyFieldName = "ROW_Id";
                    xtlProjectPlanTemp.Refresh();
                }
            }
            catch (Exception excep)
            {
                // Errors are logged, not shown or rethrown, so the form still opens.
                oTools.ErrorLog(excep.ToString(), excep.Message, "", this.Name, "Reports");
            }
            finally
            {
            }
        }

        /// <summary>
        /// For each row, the filled date cells pick one of the predicate shapes below. Each new
        /// predicate is wrapped around the previous ones: A, then (A OR B), then ((A OR B) OR C).
        /// After the loop the stage list is trimmed, the selection flag is set and the form closes.
        /// </summary>
        private void btnOK_Click(object sender, System.EventArgs e)
        {
            string sPlannedTo = string.Empty;
            string sPlannedFrom = string.Empty;
            string sActualTo = string.Empty;
            string sActualFrom = string.Empty;
            try
            {
                // Nodes holds only the top-level nodes, so only those rows are visited.
                foreach (DevExpress.XtraTreeList.Nodes.TreeListNode xtlTN in xtlProjectPlanTemp.Nodes)
                {
                    string sQuery = string.Empty;
                    string sStageName = string.Empty;

                    // The stage name used in both the filter and the stage list comes from
                    // RULE_DESCRIPTION, not from the STAGE_NAME column.
                    sStageName = oTools.CompileSQL(xtlTN["RULE_DESCRIPTION"].ToString());
                    string sTempPlannedFrom = oTools.CompileSQL(xtlTN["PLAN_DATE_FROM"].ToString());
                    // An empty cell means that bound is not used. A value that Convert.ToDateTime
                    // cannot parse throws, which is caught below. Fragments from earlier rows then
                    // stay in the public fields while bStageSelected stays false.
                    if (!sTempPlannedFrom.Equals(string.Empty))
                    {
                        // A from-date becomes yyyy-MM-dd plus the start of day 00:00:00:000, and a
                        // to-date gets 23:59:59:999. This makes both ends of a range cover whole
                        // days, and en-US fixes the digit format.
                        sPlannedFrom = Convert.ToDateTime(sTempPlannedFrom).ToString("yyyy-MM-dd", System.Globalization.CultureInfo.CreateSpecificCulture("en-US")) + " 00:00:00:000";
                        // Padding both sides with commas matches only whole entries. With the list
                        // "Design," and stage "Design", the text ",Design,," contains ",Design,",
                        // so nothing is added. A stage named "Des" would not match, because
                        // ",Des," does not appear.
                        if (!("," + sStageNameList + ",").Contains("," + sStageName + ","))
                        { sStageNameList += sStageName + ","; }
                    }

                    string sTempPlannedTo = oTools.CompileSQL(xtlTN["PLAN_DATE_TO"].ToString());
                    if (!sTempPlannedTo.Equals(string.Empty))
                    {
                        sPlannedTo = Convert.ToDateTime(sTempPlannedTo).ToString("yyyy-MM-dd", System.Globalization.CultureInfo.CreateSpecificCulture("en-US")) + " 23:59:59:999";
                        if (!("," + sStageNameList + ",").Contains("," + sStageName + ","))
                        { sStageNameList += sStageName + ","; }
                    }

                    string sTempActualFrom = oTools.CompileSQL(xtlTN["COMP_DATE_FROM"].ToString());
                    if (!sTempActualFrom.Equals(string.Empty))
                    {
                        sActualFrom = Convert.ToDateTime(sTempActualFrom).ToString("yyyy-MM-dd", System.Globalization.CultureInfo.CreateSpecificCulture("en-US")) + " 00:00:00:000";
                        if (!("," + sStageNameList + ",").Contains("," + sStageName + ","))
                        { sStageNameList += sStageName + ","; }
                    }

                    string sTempActualTo = oTools.CompileSQL(xtlTN["COMP_DATE_TO"].ToString());
                    if (!sTempActualTo.Equals(string.Empty))
                    {
                        sActualTo = Convert.ToDateTime(sTempActualTo).ToString("yyyy-MM-dd", System.Globalization.CultureInfo.CreateSpecificCulture("en-US")) + " 23:59:59:999";
                        if (!("," + sStageNameList + ",").Contains("," + sStageName + ","))
                        { sStageNameList += sStageName + ","; }
                    }

                    // Only planned-from is filled: a lower bound on FORECAST_FINISH_DATE for this
                    // stage.
                    if ((!sPlannedFrom.Equals(string.Empty)) &&
                      (sPlannedTo.Equals(string.Empty)) && (sActualFrom.Equals(string.Empty)) && (sActualTo.Equals(string.Empty)))
                    {
                        sQuery = "(vPlanningTemplate.FORECAST_FINISH_DATE >=  N'"
                                + sPlannedFrom + "' AND vPlanningTemplate.RULE_DESCRIPTION=  N'" + sStageName + "')";
                        if (!sPTFinalQuery.Equals(string.Empty))
                        {
                            sPTFinalQuery = "(" + sPTFinalQuery + " OR " + sQuery + ")";
                        }
                        else
                        {
                            sPTFinalQuery = sQuery;
                        }
                    }

                    else if ((sPlannedFrom.Equals(string.Empty)) &&
                      (!sPlannedTo.Equals(string.Empty)) && (sActualFrom.Equals(string.Empty)) && (sActualTo.Equals(string.Empty)))
                    {
                        // Only planned-to is filled: an upper bound on FORECAST_FINISH_DATE.
                        sQuery = "(vPlanningTemplate.FORECAST_FINISH_DATE <=  N'"
                                + sPlannedTo + "' AND vPlanningTemplate.RULE_DESCRIPTION=  N'" + sStageName + "')";
                        if (!sPTFinalQuery.Equals(string.Empty))
                        {
                            sPTFinalQuery = "(" + sPTFinalQuery + " OR " + sQuery + ")";
                        }
                        else
                        {
                            sPTFinalQuery = sQuery;
                        }
                    }

                    else if ((sPlannedFrom.Equals(string.Empty)) &&
                      (sPlannedTo.Equals(string.Empty)) && (!sActualFrom.Equals(string.Empty)) && (sActualTo.Equals(string.Empty)))
                    {
                        // Only actual-from is filled: a lower bound on COMP_DATE_DF.
                        sQuery = "(vPlanningTemplate.COMP_DATE_DF >=  N'"
                                + sActualFrom + "' AND vPlanningTemplate.RULE_DESCRIPTION=  N'" + sStageName + "')";
                        if (!sPTFinalQuery.Equals(string.Empty))
                        {
                            sPTFinalQuery = "(" + sPTFinalQuery + " OR " + sQuery + ")";
                        }
                        else
                        {
                            sPTFinalQuery = sQuery;
                        }
                    }

                    else if ((sPlannedFrom.Equals(string.Empty)) &&
                      (sPlannedTo.Equals(string.Empty)) && (sActualFrom.Equals(string.Empty)) && (!sActualTo.Equals(string.Empty)))
                    {
                        // Only actual-to is filled: an upper bound on COMP_DATE_DF.
                        sQuery = "(vPlanningTemplate.COMP_DATE_DF <=  N'"
                                + sActualTo + "' AND vPlanningTemplate.RULE_DESCRIPTION=  N'" + sStageName + "')";
                        if (!sPTFinalQuery.Equals(string.Empty))
                        {
                            sPTFinalQuery = "(" + sPTFinalQuery + " OR " + sQuery + ")";
                        }
                        else
                        {
                            sPTFinalQuery = sQuery;
                        }
                    }
                    else if ((!sPlannedFrom.Equals(string.Empty)) &&
                      (!sPlannedTo.Equals(string.Empty)) && (!sActualFrom.Equals(string.Empty)) && (!sActualTo.Equals(string.Empty)))
                    {
                        // All four are filled: two BETWEEN ranges joined by AND. Because SQL binds
                        // AND tighter than OR, the pair stays grouped when OR-ed with other rows.
                        sQuery = "(vPlanningTemplate.FORECAST_FINISH_DATE BETWEEN  N'" + sPlannedFrom + "' AND  N'"
                                + sPlannedTo + "' AND vPlanningTemplate.RULE_DESCRIPTION=  N'" + sStageName + "')"
                                + " AND (vPlanningTemplate.COMP_DATE_DF BETWEEN  N'" + sActualFrom + "' AND  N'"
                                + sActualTo + "' AND vPlanningTemplate.RULE_DESCRIPTION=  N'" + sStageName + "')";

                        if (!sPTFinalQuery.Equals(string.Empty))
                        {
                            sPTFinalQuery = "(" + sPTFinalQuery + " OR " + sQuery + ")";
                        }
                        else
                        {
                            sPTFinalQuery = sQuery;
                        }
                    }
                    else if ((!sPlannedFrom.Equals(string.Empty)) &&
                      (!sPlannedTo.Equals(string.Empty)) && (sActualFrom.Equals(string.Empty)) && (sActualTo.Equals(string.Empty)))
                    {
                        // Both planned dates and no actual dates: a BETWEEN range on
                        // FORECAST_FINISH_DATE alone.
                        sQuery = "(vPlanningTemplate.FORECAST_FINISH_DATE BETWEEN  N'" + sPlannedFrom + "' AND  N'"
                                + sPlannedTo + "' AND vPlanningTemplate.RULE_DESCRIPTION=  N'" + sStageName + "')";

                        if (!sPTFinalQuery.Equals(string.Empty))
                        {
                            sPTFinalQuery = "(" + sPTFinalQuery + " OR " + sQuery + ")";
                        }
                        else
                        {
                            sPTFinalQuery = sQuery;
                        }
                    }
                    else if ((!sPlannedFrom.Equals(string.Empty)) &&
                      (sPlannedTo.Equals(string.Empty)) && (!sActualFrom.Equals(string.Empty)) && (!sActualTo.Equals(string.Empty)))
                    {
                        // Planned-from with both actual dates: a lower bound on the forecast date
                        // AND a BETWEEN range on COMP_DATE_DF.
                        sQuery = "(vPlanningTemplate.FORECAST_FINISH_DATE >=  N'" + sPlannedFrom + "' AND vPlanningTemplate.RULE_DESCRIPTION=  N'" + sStageName + "')"
                                + " AND (vPlanningTemplate.COMP_DATE_DF BETWEEN  N'" + sActualFrom + "' AND  N'"
                                + sActualTo + "' AND vPlanningTemplate.RULE_DESCRIPTION=  N'" + sStageName + "')";

                        if (!sPTFinalQuery.Equals(string.Empty))
                        {
                            sPTFinalQuery = "(" + sPTFinalQuery + " OR " + sQuery + ")";
                        }
                        else
                        {
                            sPTFinalQuery = sQuery;
                        }
                    }
                    else if ((!sPlannedFrom.Equals(string.Empty)) &&
                      (!sActualFrom.Equals(string.Empty)) && (sPlannedTo.Equals(string.Empty)) && (sActualTo.Equals(string.Empty)))
                    {
                        // Both from-dates only: two lower bounds joined by AND.
                        sQuery = "(vPlanningTemplate.FORECAST_FINISH_DATE >=  N'" + sPlannedFrom + "' AND vPlanningTemplate.RULE_DESCRIPTION=  N'" + sStageName + "')"
                                + " AND (vPlanningTemplate.COMP_DATE_DF >=  N'" + sActualFrom + "' AND vPlanningTemplate.RULE_DESCRIPTION=  N'" + sStageName + "')";

                        if (!sPTFinalQuery.Equals(string.Empty))
                        {
                            sPTFinalQuery = "(" + sPTFinalQuery + " OR " + sQuery + ")";
                        }
                        else
                        {
                            sPTFinalQuery = sQuery;
                        }
                    }
                    else if ((!sPlannedTo.Equals(string.Empty)) &&
                      (!sActualTo.Equals(string.Empty)) && (sPlannedFrom.Equals(string.Empty)) && (sActualFrom.Equals(string.Empty)))
                    {
                        // Both to-dates only: two upper bounds joined by AND.
                        sQuery = "(vPlanningTemplate.FORECAST_FINISH_DATE <=  N'" + sPlannedTo + "' AND vPlanningTemplate.RULE_DESCRIPTION=  N'" + sStageName + "')"
                                + " AND (vPlanningTemplate.COMP_DATE_DF <=  N'" + sActualTo + "' AND vPlanningTemplate.RULE_DESCRIPTION =  N'" + sStageName + "')";

                        if (!sPTFinalQuery.Equals(string.Empty))
                        {
                            sPTFinalQuery = "(" + sPTFinalQuery + " OR " + sQuery + ")";
                        }
                        else
                        {
                            sPTFinalQuery = sQuery;
                        }
                    }
                    else if ((sPlannedFrom.Equals(string.Empty)) &&
                     (sPlannedTo.Equals(string.Empty)) && (!sActualFrom.Equals(string.Empty)) && (!sActualTo.Equals(string.Empty)))
                    {
                        // Both actual dates only: a BETWEEN range on COMP_DATE_DF.
                        sQuery = " (vPlanningTemplate.COMP_DATE_DF BETWEEN  N'" + sActualFrom + "' AND  N'"
                                + sActualTo + "' AND vPlanningTemplate.RULE_DESCRIPTION=  N'" + sStageName + "')";
                        if (!sPTFinalQuery.Equals(string.Empty))
                        {
                            sPTFinalQuery = "(" + sPTFinalQuery + " OR " + sQuery + ")";
                        }
                        else
                        {
                            sPTFinalQuery = sQuery;
                        }
                    }
                    else if ((!sPlannedFrom.Equals(string.Empty)) || (!sPlannedTo.Equals(string.Empty)) ||
                      (!sActualFrom.Equals(string.Empty)) || (!sActualTo.Equals(string.Empty)))
                    {
                        // Handles every mix not matched above, such as planned-to with
                        // actual-from, or three of the four dates. It adds one comparison per
                        // filled bound after the stage match; for planned-to plus actual-from that
                        // gives a stage match AND <= forecast AND >= completion.
                        sQuery = "(vPlanningTemplate.RULE_DESCRIPTION=  N'" + sStageName + "'";
                        if (!sPlannedFrom.Equals(string.Empty))
                        { sQuery += " AND vPlanningTemplate.FORECAST_FINISH_DATE >=  N'" + sPlannedFrom + "'"; }
                        if (!sPlannedTo.Equals(string.Empty))
                        { sQuery += " AND vPlanningTemplate.FORECAST_FINISH_DATE <=  N'" + sPlannedTo + "'"; }
                        if (!sActualFrom.Equals(string.Empty))
                        { sQuery += " AND vPlanningTemplate.COMP_DATE_DF >=  N'" + sActualFrom + "'"; }
                        if (!sActualTo.Equals(string.Empty))
                        { sQuery += " AND vPlanningTemplate.COMP_DATE_DF <=  N'" + sActualTo + "'"; }
                        sQuery += ")";
                        if (!sPTFinalQuery.Equals(string.Empty))
                        {
                            sPTFinalQuery = "(" + sPTFinalQuery + " OR " + sQuery + ")";
                        }
                        else
                        {
                            sPTFinalQuery = sQuery;
                        }
                    }

                    // The date holders live outside the loop and are set only when a cell is
                    // filled, so clearing them keeps one row's dates from leaking into the next
                    // row's branch choice.
                    sPlannedFrom = "";
                    sPlannedTo = "";
                    sActualFrom = "";
                    sActualTo = "";
                    sStageName = "";
                }

                // Drops the last character, the trailing comma left by the appends, turning
                // "Design,Build," into "Design,Build".
                if (oTools.CompileSQL(sStageNameList) != string.Empty)
                {
                    sStageNameList = sStageNameList.Substring(0, sStageNameList.Length - 1);
                }

                // The flag is set before Close so the caller sees true once the dialog returns.
                bSelected = true;
                this.Close();

            }
            catch (Exception excep)
            {
                oTools.ErrorLog(excep.ToString(), excep.Message, "", this.Name, "Reports");
            }
        }

        /// <summary>
        /// Closes without touching the output fields, so bStageSelected stays false.
        /// </summary>
        private void button1_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Releases designer components, then lets the base form dispose its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Binds each tree-list column to a query field. ORDER_NO, STAGE_NAME and RULE_DESCRIPTION
        /// are read-only, and the PLAN_DATE and COMP_DATE columns edit through date editors. Text
        /// and layout come from the form's resources. OK and Cancel are wired to the two click
        /// handlers, and Load is wired to the handler that fills the grid.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmIntrimSatges));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.xtlProjectPlanTemp = new DevExpress.XtraTreeList.TreeList();
            this.xtlOrderNo = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tlcStageName = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tlcActComTo = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.repACTCOMP = new DevExpress.XtraEditors.Repository.RepositoryItemDateEdit();
            this.tlcActComp = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.repACTCOMPF = new DevExpress.XtraEditors.Repository.RepositoryItemDateEdit();
            this.tlcPlannedTo = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.repPLNTO = new DevExpress.XtraEditors.Repository.RepositoryItemDateEdit();
            this.tclPlanedFrom = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.repPLNFROM = new DevExpress.XtraEditors.Repository.RepositoryItemDateEdit();
            this.tlcDescription = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tlcRowId = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.button1 = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xtlProjectPlanTemp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repACTCOMP)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repACTCOMP.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repACTCOMPF)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repACTCOMPF.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repPLNTO)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repPLNTO.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repPLNFROM)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repPLNFROM.VistaTimeProperties)).BeginInit();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();

            this.groupBox1.Controls.Add(this.xtlProjectPlanTemp);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;

            this.xtlProjectPlanTemp.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.xtlOrderNo,
            this.tlcStageName,
            this.tlcActComTo,
            this.tlcActComp,
            this.tlcPlannedTo,
            this.tclPlanedFrom,
            this.tlcDescription,
            this.tlcRowId});
            resources.ApplyResources(this.xtlProjectPlanTemp, "xtlProjectPlanTemp");
            this.xtlProjectPlanTemp.Name = "xtlProjectPlanTemp";
            this.xtlProjectPlanTemp.OptionsMenu.EnableColumnMenu = false;
            this.xtlProjectPlanTemp.OptionsMenu.EnableFooterMenu = false;
            this.xtlProjectPlanTemp.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.xtlProjectPlanTemp.OptionsView.AutoWidth = false;
            this.xtlProjectPlanTemp.OptionsView.ShowFocusedFrame = false;
            this.xtlProjectPlanTemp.OptionsView.ShowRoot = false;
            this.xtlProjectPlanTemp.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repACTCOMP,
            this.repACTCOMPF,
            this.repPLNTO,
            this.repPLNFROM});

            resources.ApplyResources(this.xtlOrderNo, "xtlOrderNo");
            this.xtlOrderNo.FieldName = "ORDER_NO";
            this.xtlOrderNo.Name = "xtlOrderNo";
            this.xtlOrderNo.OptionsColumn.AllowEdit = false;
            this.xtlOrderNo.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.xtlOrderNo.OptionsColumn.ShowInCustomizationForm = false;

            resources.ApplyResources(this.tlcStageName, "tlcStageName");
            this.tlcStageName.FieldName = "STAGE_NAME";
            this.tlcStageName.Name = "tlcStageName";
            this.tlcStageName.OptionsColumn.AllowEdit = false;
            this.tlcStageName.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.tlcStageName.OptionsColumn.ShowInCustomizationForm = false;

            resources.ApplyResources(this.tlcActComTo, "tlcActComTo");
            this.tlcActComTo.ColumnEdit = this.repACTCOMP;
            this.tlcActComTo.FieldName = "COMP_DATE_TO";
            this.tlcActComTo.Name = "tlcActComTo";
            this.tlcActComTo.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.tlcActComTo.OptionsColumn.ShowInCustomizationForm = false;

            resources.ApplyResources(this.repACTCOMP, "repACTCOMP");
            this.repACTCOMP.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repACTCOMP.Buttons"))))});
            this.repACTCOMP.Name = "repACTCOMP";

            this.repACTCOMP.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});

            resources.ApplyResources(this.tlcActComp, "tlcActComp");
            this.tlcActComp.ColumnEdit = this.repACTCOMPF;
            this.tlcActComp.FieldName = "COMP_DATE_FROM";
            this.tlcActComp.Name = "tlcActComp";
            this.tlcActComp.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.tlcActComp.OptionsColumn.ShowInCustomizationForm = false;

            resources.ApplyResources(this.repACTCOMPF, "repACTCOMPF");
            this.repACTCOMPF.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repACTCOMPF.Buttons"))))});
            this.repACTCOMPF.Name = "repACTCOMPF";

            this.repACTCOMPF.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});

            resources.ApplyResources(this.tlcPlannedTo, "tlcPlannedTo");
            this.tlcPlannedTo.ColumnEdit = this.repPLNTO;
            this.tlcPlannedTo.FieldName = "PLAN_DATE_TO";
            this.tlcPlannedTo.Name = "tlcPlannedTo";
            this.tlcPlannedTo.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.tlcPlannedTo.OptionsColumn.ShowInCustomizationForm = false;

            resources.ApplyResources(this.repPLNTO, "repPLNTO");
            this.repPLNTO.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repPLNTO.Buttons"))))});
            this.repPLNTO.Name = "repPLNTO";

            this.repPLNTO.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});

            resources.ApplyResources(this.tclPlanedFrom, "tclPlanedFrom");
            this.tclPlanedFrom.ColumnEdit = this.repPLNFROM;
            this.tclPlanedFrom.FieldName = "PLAN_DATE_FROM";
            this.tclPlanedFrom.Name = "tclPlanedFrom";
            this.tclPlanedFrom.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.tclPlanedFrom.OptionsColumn.ShowInCustomizationForm = false;

            resources.ApplyResources(this.repPLNFROM, "repPLNFROM");
            this.repPLNFROM.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repPLNFROM.Buttons"))))});
            this.repPLNFROM.Name = "repPLNFROM";

            this.repPLNFROM.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});

            resources.ApplyResources(this.tlcDescription, "tlcDescription");
            this.tlcDescription.FieldName = "RULE_DESCRIPTION";
            this.tlcDescription.Name = "tlcDescription";
            this.tlcDescription.OptionsColumn.AllowEdit = false;
            this.tlcDescription.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.tlcDescription.OptionsColumn.ShowInCustomizationForm = false;

            resources.ApplyResources(this.tlcRowId, "tlcRowId");
            this.tlcRowId.FieldName = "ROW_ID";
            this.tlcRowId.Name = "tlcRowId";

            resources.ApplyResources(this.button1, "button1");
            this.button1.Name = "button1";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);

            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);

            this.panel1.Controls.Add(this.btnOK);
            this.panel1.Controls.Add(this.button1);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";

            this.panel2.Controls.Add(this.groupBox1);
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";

            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmIntrimSatges";
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.frmIntrimSatges_Load);
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.xtlProjectPlanTemp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repACTCOMP.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repACTCOMP)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repACTCOMPF.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repACTCOMPF)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repPLNTO.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repPLNTO)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repPLNFROM.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repPLNFROM)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
