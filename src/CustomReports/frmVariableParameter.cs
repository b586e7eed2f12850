/*
 * Lets the user fill in the variable parameters of a saved report view and then hands the whole
 * parameter set on to the criteria form. On load, FillData reads every parameter row of the view
 * into table 0 of oDs and copies the rows with IS_VARIABLE=1 into oDtVariable, which is the tree
 * list's data source. When a row gains focus, xtlVariablePM_FocusedNodeChanged picks the editor
 * for the value column from SELECTION_TYPE and, for combo rows, fills the item list for that
 * PARM_ID. The button editor's click routes by PARM_ID to one Select* helper; each helper opens a
 * picker and writes SELECTED_VALUE and SELECTED_ID into the oDs row and the display text into
 * SELECTION of the oDtVariable row, because the two tables are separate copies. Many helpers read
 * the stored choice of another parameter, chiefly parameter 1 for project ids, so those rows have
 * to be filled first, and btnOK_Click passes oDs to frmSelectedReportCriteria.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Linq;
using System.Data;
using DevExpress.XtraTreeList;
using DevExpress.XtraEditors.Controls;

namespace Reports.CustomReports
{
    public partial class frmVariableParameter : Form
    {
        // Create an instance of Tools class for getting database provider name, application name  
        public Shared.Tools oTools = null;
        /// <summary>
        /// Set by the caller before the form loads. A value of 6 makes FillData read the
        /// stored-procedure parameter tables instead of REPORT_PARAMETERS, and 1 or 2 decides which
        /// genealogy row SelectCustomproperty reads. It is also copied into
        /// cCustomReports.ReportType there.
        /// </summary>
        public int iReportCategory;
        /// <summary>
        /// Stays -1 when the parameterless constructor is used; every other constructor copies the
        /// caller's view id here, and FillData puts it straight into the WHERE clause of its query.
        /// </summary>
        private int iViewID = -1;
        /// <summary>
        /// Table 0 holds the view's parameter rows; SELECTED_VALUE (display text) and SELECTED_ID
        /// (value used by the report) are the columns every helper writes, and btnOK_Click passes
        /// this dataset by ref to the criteria form.
        /// </summary>
        private DataSet oDs = new DataSet(); // Dataset to hold the data which user feeds in
        /// <summary>
        /// Keeps the user rows chosen by SelectUsers, each tagged with the PARM_ID it belongs to,
        /// so that several user parameters can each keep their own list and be offered as the
        /// preselection on the next click. SelectUsers may replace it with a copy or set it to
        /// null.
        /// </summary>
        public DataSet oDsResTemp = new DataSet(); // Dataset to hold the user's for multiple select.
        /// <summary>
        /// Intermediate copy of table 0, used only so the IS_VARIABLE filter can be applied without
        /// touching the row view of oDs itself.
        /// </summary>
        private DataTable oDt = null;
        /// <summary>
        /// Bound to xtlVariablePM. Its rows are new rows made by DataView.ToTable, so a change here
        /// is not seen in oDs and the reverse; that is why every helper writes both tables.
        /// </summary>
        private DataTable oDtVariable = null;
        /// <summary>
        /// Taken from REPORT_TYPE of the first loaded row. Value 1 and 2 change which cells are
        /// editable on focus, value 2 switches the stage query in WFStages, and SelectUsers runs a
        /// project-bound lookup only when it is 1.
        /// </summary>
        private int iReportType = -1;
        /// <summary>
        /// Only used when the form was not opened in desktop mode; it is then passed by ref to
        /// frmSelectedReportCriteria.
        /// </summary>
        private bool bIsOpen = false;
        /// <summary>
        /// Chooses which frmSelectedReportCriteria constructor btnOK_Click uses.
        /// </summary>
        private bool bIsDeskTop = false;
        private string sSelectedIDs = string.Empty;
        private string sSelectedValues = string.Empty;  
        /// <summary>
        /// Scratch text for repTXT_Validating; it is reset to empty after each use so a stale value
        /// is not written into the next row.
        /// </summary>
        private string srepText = string.Empty;          
        /// <summary>
        /// Each of the string fields that follow keeps the last result of one picker, usually an id
        /// list and a display list. Most are handed back by ref to the same picker on the next
        /// click, so it can show the earlier choice, and they live as long as the form.
        /// </summary>
        private string sProjectTye = string.Empty;
        private string sProjectTypeID = string.Empty;
        private string sProjectNo = string.Empty;
        /// <summary>
        /// Comma-separated ORDER_ID list. SelectProject fills it, xtlVariablePM_FocusedNodeChanged
        /// reloads it from parameter 1 when parameter 39 gains focus, and SelectUsers falls back to
        /// parameter 1 only while it is empty.
        /// </summary>
        private string sProjectID = string.Empty;
        private string sLoginName = string.Empty;
        private string sUserName = string.Empty;
        private string sReportName = string.Empty;
        private string sDocGenokey = string.Empty;
        private string sDocLevels = string.Empty;
        private string sAreaCodeID = string.Empty;
        private string sAreaDes = string.Empty;
        private string sPlanSatge = string.Empty;
        private string sPlanStageNameList = string.Empty;
        private string sTskGenokey = string.Empty;
        private string sTskLevels = string.Empty;
        private string sSeletedCriteria = string.Empty;
        private string sSeletedValue = string.Empty;
        private string sSystem = string.Empty;
        private string sSystemDes = string.Empty;
        private string sTskStatus = string.Empty;
        private string sTskStatusDes = string.Empty;
        private string sDocOrigin = string.Empty;
        private string sDocOriginDes = string.Empty;
        private string sDocOriginCode = string.Empty;
        private string sARCCode = string.Empty;
        private string sARCCodeDes = string.Empty;
        private string sASCCode = string.Empty;
        private string sASCCodeDes = string.Empty;
        private string sVendorName = string.Empty;
        private string sVendorNameList = string.Empty;
        private string sTaskName = string.Empty;
        private string sTaskID = string.Empty;
        /// <summary>
        /// Holds quoted discipline codes, for example 'C','E' after two rows are picked.
        /// SelectDiscipline builds it, and SelectActivity overwrites it from parameter 38's stored
        /// SELECTED_ID before opening the activity picker.
        /// </summary>
        private string sDisCode = string.Empty;
        private string sDisName = string.Empty;
        /// <summary>
        /// Whatever frmIntrimSatges returns as its final query text; SelectIntrim stores it as the
        /// SELECTED_ID of the interim stage parameter rather than a list of ids.
        /// </summary>
        private string sPTFinalQuery = string.Empty;
        private string sStageName = string.Empty;
        private string sActCodes = string.Empty;
        private string sActDesc = string.Empty;   
        private string sActivityCode = string.Empty;
        private string sSubActivityID = string.Empty;
        private string sSubActivityDescr = string.Empty;
        private string sOriginCode = string.Empty;
        private string sOriginNames = string.Empty;
        private string sLCSCode = string.Empty;
        private string sLCSDes = string.Empty;
        /// <summary>
        /// Id list returned by the custom property picker; in single mode SelectCustomproperty cuts
        /// it to the part before the first '+'.
        /// </summary>
        private string sCHAR_ID_LOV_ID = string.Empty;
        private string sLOV_Values = string.Empty;
        private string sFieldName = string.Empty;
        private string sFieldDesc = string.Empty;
        private string sDocNo = string.Empty;
        private string sIdocIds = string.Empty;
        /// <summary>
        /// Stage names loaded by WFStages; RefreshWF turns its STAGE_NAME column into combo items
        /// for parameter 39.
        /// </summary>
        private DataSet oDsWF = new DataSet();
        public bool bIsShow = false;
        /// <summary>
        /// Sub-type of the report. SelectValue sets it from the combo choice of parameters 43, 46
        /// and 119, and several helpers reload it from the stored SELECTED_ID of 46 or 119. It
        /// starts at 0 and decides editability and the user lookup in SelectUsers.
        /// </summary>
        private int iTypeOfReport = 0;
        /// <summary>
        /// Cache of sheet sizes. It is loaded through cCustomReports.CollectSheetSize the first
        /// time parameter 60 gains focus, and the same rows fill the combo on every later focus.
        /// </summary>
        DataSet oDsSheetSize = null;
        /// <summary>
        /// Single-selection flag for the custom query search; ExecuteCustomInputs resets it to
        /// false on each call before reading IS_SINGLE.
        /// </summary>
        private bool IsSingle = false;
        /// <summary>
        /// Leaves oTools null and iViewID at -1, so oTools must be set through its public field
        /// before the form loads; FillData and every error message go through it.
        /// </summary>
        public frmVariableParameter()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="frmVariableParameter" /> class.
        /// </summary>
        /// <param name="roTools">It holds the tools object.</param>
        /// <param name="riViewID">It holds the view id value.</param>
        public frmVariableParameter(ref Shared.Tools roTools, ref int? riViewID)
        {
            InitializeComponent();
            oTools = roTools;
            // Nullable.Value throws InvalidOperationException when the caller passes a null view
            // id, so a view has to be chosen before this form can be built.
            iViewID = riViewID.Value;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="frmVariableParameter" /> class.
        /// </summary>
        /// <param name="roTools"></param>
        /// <param name="riViewID"></param>
        /// <param name="rbIsOpen"></param>
        public frmVariableParameter(ref Shared.Tools roTools, ref int? riViewID, ref bool rbIsOpen)
        {
            InitializeComponent();
            oTools = roTools;
            // Same rule as above: a null view id fails here, before the form is shown.
            iViewID = riViewID.Value;
            // Copied by value; a later change to the caller's variable is not seen here, and this
            // form does not write back through the ref.
            bIsOpen = rbIsOpen;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="frmVariableParameter" /> class.
        /// </summary>
        /// <param name="roTools">It holds the tools object.</param>
        /// <param name="riViewID">It holds the view id value.</param>
        public frmVariableParameter(ref Shared.Tools roTools, ref int? riViewID, string rsReportName)
        {
            InitializeComponent();
            oTools = roTools;
            iViewID = riViewID.Value;
            // Only a starting value; FillData replaces it with VIEW_NAME as soon as the view has
            // any parameter rows.
            sReportName = rsReportName;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="frmVariableParameter" /> class.
        /// </summary>
        /// <param name="roTools"></param>
        /// <param name="riViewID"></param>
        /// <param name="rbIsOpen"></param>
        public frmVariableParameter(ref Shared.Tools roTools, ref int? riViewID, ref bool rbIsOpen, string rsReportName)
        {
            InitializeComponent();
            oTools = roTools;
            iViewID = riViewID.Value;
            bIsOpen = rbIsOpen;
            sReportName = rsReportName;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="frmVariableParameter" /> class.
        /// </summary>
        /// <param name="roTools"></param>
        /// <param name="riViewID"></param>
        /// <param name="rbIsDeskTop"></param>
        public frmVariableParameter(ref Shared.Tools roTools, ref int? riViewID, bool rbIsDeskTop)
        {
            InitializeComponent();
            oTools = roTools;
            iViewID = riViewID.Value;
            // When true, btnOK_Click opens the criteria form through its desktop constructor and
            // bIsOpen is not passed.
            bIsDeskTop = rbIsDeskTop;
        }

        /// <summary>
        /// Loads the parameters of the selected view and binds the variable ones to the tree list.
        /// </summary>
        private void FillData()
        {
            // Create an array for getting data, which fetch data from database
            string[] saARParList = new string[1];
            string sErrMsg = string.Empty;

            try
            {

                //Call GetData method for getting ReportConfig for the selected view details
                if (iReportCategory != 6)
                {
                    //Call GetData method for getting ReportConfig for the selected view details
                    saARParList[0] = "*,SELECT DISTINCT RP.REPORT_TYPE,RP.PARM_ID,RP.SELECTED_ID, CASE WHEN RP.SELECTED_VALUE = 'NULL' THEN '' ELSE RP.SELECTED_VALUE END   AS  SELECTED_VALUE,RP.IS_VARIABLE,RP.IS_SINGLE, RP.VIEW_ID,RCV.VIEW_NAME,RPD.PARM_NAME,RPD.SELECTION_TYPE,'' as SELECTION  ,RCV.TEMPLATE_ID,RP.IS_SELECT_ALL ,RPD.SQL FROM REPORT_PARAMETERS RP " +
                        "LEFT OUTER JOIN RPT_PARM_DEF RPD ON RP.FIELD_ID=RPD.ID " +
                        "LEFT OUTER JOIN REPORT_CONFIG_VIEW RCV on RCV.VIEW_ID=RP.VIEW_ID " +
                        "WHERE RP.VIEW_ID=" + iViewID + "";
                }
                else
                {
                    // For category 6 the rows come from the stored-procedure tables; REPORT_TYPE
                    // is the constant 6 and PARAM_ID and PARAM_NAME are renamed to PARM_ID and
                    // PARM_NAME so the grid columns and helpers still match.
                    saARParList[0] = "*,SELECT 6 AS REPORT_TYPE, SGN.CONFIG_REPORT_ID AS VIEW_ID, SGN.SELECTED_ID,SGN.PARAM_ID AS PARM_ID, CASE WHEN SGN.SELECTED_VALUE = 'NULL' THEN '' ELSE SGN.SELECTED_VALUE END  AS  SELECTED_VALUE, SGN.IS_VARIABLE,SGN.IS_SINGLE,RCV.VIEW_NAME,SIR.PARAM_NAME as PARM_NAME,SIR.SELECTION_TYPE,'' AS SELECTION ,si.sp_id "
                        + " ,RCV.TEMPLATE_ID,SGN.IS_SELECT_ALL ,SIR.SQL,RCV.MODE,RCV.CREATED_BY,RCV.REPORT_ORGIN FROM SPR_GEN_REPORT_DTLS SGN " +
                        "INNER JOIN SPR_INPUT_PARM_DEF SIR ON SIR.PARAM_ID=SGN.PARAM_ID " +
                        "INNER JOIN REPORT_CONFIG_VIEW RCV ON RCV.VIEW_ID=SGN.CONFIG_REPORT_ID " +
                        "inner join SPR_SP_INPUTS si on si.PARAM_ID=SIR.PARAM_ID " +
                        " WHERE SGN.CONFIG_REPORT_ID=" + iViewID + "";
                }

                // A result of zero or less leaves the grid empty; sErrMsg is not shown in that
                // case, only exceptions reach the message box below.
                if (oTools.GetData(oTools.Native, saARParList, ref oDs, ref sErrMsg) > 0)
                {
                    if (oDs != null && oDs.Tables.Count > 0 && oDs.Tables[0].Rows.Count > 0)
                    {
                        // The view name stored with the parameters wins over any report name
                        // passed to the constructor.
                        sReportName = oDs.Tables[0].Rows[0]["VIEW_NAME"].ToString();
                        // Every row of a view carries the same REPORT_TYPE, so the first row is
                        // enough; a blank value makes Convert.ToInt32 throw, which the catch below
                        // reports.
                        iReportType = Convert.ToInt32(oDs.Tables[0].Rows[0]["REPORT_TYPE"].ToString());
                        string sfilter1 = @"IS_VARIABLE=1";
                        // DefaultView.ToTable makes a detached copy, so applying the row filter to
                        // it leaves oDs and its view unchanged.
                        oDt = oDs.Tables[0].DefaultView.ToTable();
                        oDt.DefaultView.RowFilter = sfilter1;
                        // Example: a view with rows whose IS_VARIABLE is 0, 1 and 1 gives a
                        // two-row oDtVariable; fixed parameters stay only in oDs and are still
                        // sent to the criteria form.
                        oDtVariable = oDt.DefaultView.ToTable();
                        if (!(oDtVariable == null) && !(oDtVariable.Rows.Count < 1))
                        {
                            xtlVariablePM.KeyFieldName = "PARM_Id";
                            // Binding the view means cell edits in the tree list land in
                            // oDtVariable rows, and the helpers then copy them into oDs
                            // themselves.
                            xtlVariablePM.DataSource = oDtVariable.DefaultView;
                        }
                    }
                }
            }
            catch (Exception Ex)
            {
                // Any failure while loading is shown once and leaves the grid without data; the
                // form still opens.
                System.Windows.Forms.MessageBox.Show(Ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            finally
            {
            }
        }

        /// <summary>
        /// Lets the user pick the sort fields for parameter 120 through cCustomReports.SortingOrder
        /// and stores the chosen field names as SELECTED_ID and their descriptions as
        /// SELECTED_VALUE.
        /// </summary>
        private void SortingOrder(int? iParmID)
        {
            DataRow[] oDrResult;
            DataRow[] oDrFieldDetails = null;
            string sUDFFields = string.Empty;
            cCustomReports oCR = new cCustomReports(ref oTools);
            int iIsSingle = -1;
            // A local that hides the field of the same name, so what reaches oCR.SortingOrder is
            // the top-level report type from FillData, not the sub-type.
            int iTypeOfReport = iReportType;

            try
            {
                if (iParmID != null)
                {
                    // Reads row 120 itself, whatever iParmID is, so an earlier stored sort choice
                    // becomes the picker's starting field list.
                    DataRow[] oFieldType = oDs.Tables[0].Select("PARM_ID=" + 120 + "");
                    if (oFieldType.Length > 0 )
                    {
                        // The literal text "NULL" and an empty value both mean no earlier choice,
                        // and sFieldName then keeps whatever it last held.
                        if (!oFieldType[0]["SELECTED_ID"].Equals("NULL") && !oFieldType[0]["SELECTED_ID"].Equals(string.Empty))
                            sFieldName = oFieldType[0]["SELECTED_ID"].ToString();
                        // This row is found by its PARM_NAME text rather than by id. Its
                        // SELECTED_ID becomes the first argument of the picker: a number is used
                        // as is, blank or "NULL" gives 0, and when there is no such row, or no row
                        // 120, it stays -1.
                        DataRow[] oReportType = oDs.Tables[0].Select("PARM_NAME='Report Type'");
                        if (oReportType != null&& oReportType.Length >0)
                        {
                            if (oReportType[0]["SELECTED_ID"].ToString().Length > 0 && oReportType[0]["SELECTED_ID"].ToString().Trim() != "NULL")
                            {
                                iIsSingle = Convert.ToInt32(oReportType[0]["SELECTED_ID"].ToString());
                            }
                            else
                            {
                                iIsSingle = 0;
                            }
                        }


                    }


                    // A return of 1 means the user confirmed; the picker fills sFieldDesc and
                    // sFieldName by ref.
                    if (oCR.SortingOrder(iIsSingle, iTypeOfReport, ref sFieldDesc, ref sFieldName, ref sUDFFields) == 1)
                    {

                        oDrResult = oDs.Tables[0].Select("PARM_ID=" + iParmID.Value + "");
                        // A view without row iParmID makes the [0] index throw; the catch below
                        // then shows the message and nothing is stored.
                        oDrResult[0]["SELECTED_VALUE"] = sFieldDesc.ToString();
                        oDrResult[0]["SELECTED_ID"] = sFieldName.ToString();
                        oDrFieldDetails = oDtVariable.Select("PARM_ID=" + iParmID + "");
                        oDrFieldDetails[0]["SELECTION"] = sFieldDesc.ToString();
                        // Only the description is cleared; sFieldName is kept so the next opening
                        // starts from this choice.
                        sFieldDesc = string.Empty;
                    }

                }
            }
            catch (Exception Ex)
            {
                System.Windows.Forms.MessageBox.Show(Ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            finally
            {
                // Dropping the local references has no other effect; the rows written above stay
                // in both tables.
                oCR = null;
                oDrResult = null;
            }
        }

        /// <summary>
        /// Opens the document picker of cCustomReports for parameter 123 and stores the chosen
        /// document numbers as display text and the document ids as SELECTED_ID.
        /// </summary>
        private void SelectDocuments(int? iParmID)
        {
            DataSet oDsDocs = new DataSet();
            string sErrMsg = string.Empty;
            DataRow[] oDrResult = null;
            DataRow[] oDrFieldDetails = null;
            cCustomReports oCR = new cCustomReports(ref oTools);
            int iSingleMode = -1; bool bIsSingleMode = false;


            try {
                if (iParmID != null)
            {
                
                // IS_SINGLE is read from the grid row, so a toggle made in the check column takes
                // effect. Only the value 1 gives single selection; "0", blank or non-numeric text
                // all leave multi-select, e.g. "1" gives single and "" gives multiple.
                oDrFieldDetails = oDtVariable.Select("PARM_ID=" + iParmID + "");
                if (oDrFieldDetails != null && oDrFieldDetails.Length > 0)
                {
                    if (oDrFieldDetails[0]["IS_SINGLE"].ToString().Length > 0)
                        if (int.TryParse(oDrFieldDetails[0]["IS_SINGLE"].ToString(), out iSingleMode))
                            if (iSingleMode == 1)
                                bIsSingleMode = true;
                }


                    // Returns 1 when the user accepts; sIdocIds and sDocNo are fields passed by
                    // ref, so the earlier choice is offered again.
                    if (oCR.SelectDocumetns( ref sIdocIds, ref sDocNo, bIsSingleMode, ref sErrMsg) == 1)
                    {

                        oDrResult = oDs.Tables[0].Select("PARM_ID=" + iParmID.Value + "");
                        oDrResult[0]["SELECTED_VALUE"] = sDocNo.ToString();
                        oDrResult[0]["SELECTED_ID"] = sIdocIds.ToString();
                        oDrFieldDetails = oDtVariable.Select("PARM_ID=" + iParmID + "");
                        oDrFieldDetails[0]["SELECTION"] = sDocNo.ToString();

                    }


                }
            }
            catch
            {
            }
            finally
            {}
        }

        /// <summary>
        /// Handles the custom property parameters 49, 138 and 140. It reads the chosen genealogy
        /// from another row, asks cCustomReports.CustomProprty for property ids and values, and
        /// stores them.
        /// </summary>
        private void SelectCustomproperty(int? iParmID)
        {
            string sErrMsg = string.Empty;
            cCustomReports oCR = new cCustomReports(ref oTools);
            DataRow[] oDrResult;
            DataRow[] oDrFieldDetails = null;
            int iIsSingle = -1; bool bIsSingle = false;
            DataRow[] oDrFieldType = null;
            string sSelectedId = string.Empty;
            DataRow[] oDrProjectDetails = null;
            try
            {
                // Same IS_SINGLE rule as SelectDocuments: only 1 means single selection.
                oDrFieldDetails = oDtVariable.Select("PARM_ID=" + iParmID + "");
                if (oDrFieldDetails != null && oDrFieldDetails.Length > 0)
                {
                    if (oDrFieldDetails[0]["IS_SINGLE"].ToString().Length > 0)
                        if (int.TryParse(oDrFieldDetails[0]["IS_SINGLE"].ToString(), out iIsSingle))
                            if (iIsSingle == 1)
                                bIsSingle = true;
                }
                // Which row holds the genealogy depends on the category: 2 reads parameter 10,
                // which repIBtn_Click routes to SelectDocGenealogy, and 1 reads parameter 14,
                // routed to SelectTskGenealogy. Other categories leave sSelectedId empty.
                if (iReportCategory == 2)
                {
                    oDrProjectDetails = oDs.Tables[0].Select("PARM_ID=" + 10 + "");

                }
                else if (iReportCategory == 1)
                {
                    oDrProjectDetails = oDs.Tables[0].Select("PARM_ID=" + 14 + "");
                }
                if (oDrProjectDetails != null)
                {
                    if (oDrProjectDetails.Length > 0)
                    {
                        // "NULL" text and empty values count as no genealogy, so sSelectedId stays
                        // empty and the check below fails for every id but 140.
                        if (!oDrProjectDetails[0]["SELECTED_ID"].Equals("NULL") && !oDrProjectDetails[0]["SELECTED_ID"].Equals(string.Empty))
                            sSelectedId = oDrProjectDetails[0]["SELECTED_ID"].ToString();
                    }
                }
                // Parameter 140 may run without a genealogy; for 49 and 138 the exception below
                // turns into the message box in this method's catch and no picker opens.
                if (iParmID != 140)
                {
                    if (sSelectedId.Equals("NULL") || sSelectedId.Equals(string.Empty))
                    {
                        throw new Exception("Select at least one genealogy");
                    }
                }
                // The category goes into the object before the call so the property lookup can use
                // it.
                oCR.ReportType = iReportCategory;
                if (oCR.CustomProprty(sSelectedId, ref sCHAR_ID_LOV_ID, ref sLOV_Values, ref sErrMsg) == 1)
                {
                    // In single mode only the first value is kept, e.g. "Red,Blue" becomes "Red".
                    // The ids are cut only when they contain '+', e.g. "12+34" becomes "12"; ids
                    // without '+' are kept whole.
                    if (bIsSingle)
                    {   //Single
                        string[] arr = null;
                        string[] sUDFCharIDs = null;
                        arr = sLOV_Values.Split(',');
                        sLOV_Values = string.Empty;
                        sLOV_Values = arr[0].ToString();


                        if (sCHAR_ID_LOV_ID.Contains("+"))
                        {
                            //UDF
                            sUDFCharIDs = sCHAR_ID_LOV_ID.Split('+');
                            sCHAR_ID_LOV_ID = string.Empty;
                            sCHAR_ID_LOV_ID = sUDFCharIDs[0].ToString();
                        }
                    }

                    // The possibly shortened strings are stored; since they are fields, the next
                    // opening also starts from the shortened values.
                    oDrResult = oDs.Tables[0].Select("PARM_ID=" + iParmID + "");
                    oDrResult[0]["SELECTED_VALUE"] = sLOV_Values.ToString();
                    oDrResult[0]["SELECTED_ID"] = sCHAR_ID_LOV_ID.ToString();
                    oDrFieldDetails = oDtVariable.Select("PARM_ID=" + iParmID + "");
                    oDrFieldDetails[0]["SELECTION"] = sLOV_Values.ToString();
                }
            }
            catch (Exception Ex)
            {
                System.Windows.Forms.MessageBox.Show(Ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            finally
            {
            }

        }

        /// <summary>
        /// Opens the LCS search of cCustomReports for parameter 48 and stores codes as SELECTED_ID
        /// and descriptions as display text.
        /// </summary>
        private void SelectLCS(int? iParmID)
        {
            string sErrMsg = string.Empty;
            cCustomReports oCR = new cCustomReports(ref oTools);
            DataRow[] oDrResult = null;
            string sCollectConuntWorkStage = string.Empty;
            DataRow[] oLCSDetails;
            DataRow[] oDrFieldDetails = null;
            int iIsSingle = -1; bool bIsSingle = false;



            try
            {
                // Same IS_SINGLE rule as the other helpers.
                oDrFieldDetails = oDtVariable.Select("PARM_ID=" + iParmID + "");
                if (oDrFieldDetails != null && oDrFieldDetails.Length > 0)
                {
                    if (oDrFieldDetails[0]["IS_SINGLE"].ToString().Length > 0)
                        if (int.TryParse(oDrFieldDetails[0]["IS_SINGLE"].ToString(), out iIsSingle))
                            if (iIsSingle == 1)
                                bIsSingle = true;
                }

                // A return of 1 means accepted; sLCSCode and sLCSDes are passed by ref as the
                // current choice.
                if (oCR.LCSSearch(ref sLCSCode, ref sLCSDes, bIsSingle, ref sErrMsg) == 1)
                {

                    oDrResult = oDs.Tables[0].Select("PARM_ID=" + iParmID + "");
                    oDrResult[0]["SELECTED_VALUE"] = sLCSDes.ToString();
                    oDrResult[0]["SELECTED_ID"] = sLCSCode.ToString();
                    oDrFieldDetails = oDtVariable.Select("PARM_ID=" + iParmID + "");
                    oDrFieldDetails[0]["SELECTION"] = sLCSDes.ToString();
                    // Only the description is cleared; the code list is kept as the starting
                    // choice for the next search.
                    sLCSDes = string.Empty;
                }
            }
            catch (Exception Ex)
            {
                System.Windows.Forms.MessageBox.Show(Ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            finally
            { }
        }
        /// <summary>
        /// Picks origin names for parameter 45, limited to the document origin already chosen for
        /// parameter 22. It returns 1 when it ends normally, including when the user cancels, and
        /// -1 after an error message; repIBtn_Click does not use the result.
        /// </summary>
        private int SelectOriginName(int? iParmID)
        {
            string sErrMsg = string.Empty;
            cCustomReports oCR = new cCustomReports(ref oTools);
            DataRow[] oDrResult;
            DataRow[] oDrFieldDetails = null;
            DataRow[] oDrDocOrigin;
            int iIsSingle = -1; bool bIsSingle = false;

            try
            {
                                                
                    if (iParmID != null)
                    {
                        // Same IS_SINGLE rule as the other helpers.
                        oDrFieldDetails = oDtVariable.Select("PARM_ID=" + iParmID + "");
                        if (oDrFieldDetails != null && oDrFieldDetails.Length > 0)
                        {
                            if (oDrFieldDetails[0]["IS_SINGLE"].ToString().Length > 0)
                                if (int.TryParse(oDrFieldDetails[0]["IS_SINGLE"].ToString(), out iIsSingle))
                                    if (iIsSingle == 1)
                                        bIsSingle = true;
                        }
                        // The [0] index throws when the view has no row 22; the catch then shows
                        // the message and returns -1.
                        oDrDocOrigin = oDs.Tables[0].Select("PARM_ID=" + 22 + "");
                        // Parameter 22 stores the origin code picked through SelectDocOrigin, and
                        // that code list is what CollectOriginName receives.
                        sDocOrigin = oDrDocOrigin[0]["SELECTED_ID"].ToString();
                        // Blank or "NULL" means no origin has been chosen yet, so the user is told
                        // to fill parameter 22 first and no picker opens.
                        if (sDocOrigin.Length <= 0 || sDocOrigin.ToString() == "NULL")
                        {
                            throw new Exception("Please select document origin.");
                        }
                        // A return of 1 means accepted; sOriginCode and sOriginNames are fields
                        // passed by ref.
                        if (oCR.CollectOriginName( sDocOrigin, ref sOriginCode, ref sOriginNames, bIsSingle, ref sErrMsg) == 1)
                        {
                            oDrResult = oDs.Tables[0].Select("PARM_ID=" + iParmID.Value + "");
                            oDrResult[0]["SELECTED_VALUE"] = sOriginNames.ToString();
                            oDrResult[0]["SELECTED_ID"] = sOriginCode.ToString();
                            oDrFieldDetails = oDtVariable.Select("PARM_ID=" + iParmID + "");
                            oDrFieldDetails[0]["SELECTION"] = sOriginNames.ToString();
                            // The name list is cleared while the codes are kept for the next call.
                            sOriginNames = string.Empty;
                        }
                    }
                            
                // Reached both after a successful pick and when the picker was cancelled or
                // iParmID was null.
                return 1;
            }
            catch (Exception Ex)
            {
                System.Windows.Forms.MessageBox.Show(Ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return -1;
            }
            finally
            {
                oCR = null;
                oDrResult = null;
            }
        }
        /// <summary>
        /// Serves three parameters: 44 and 141 share one activity choice and 142 takes a
        /// sub-activity. All three depend on the discipline stored for parameter 38 and return 1,
        /// or -1 after an error message.
        /// </summary>
        private int SelectActivity(int? iParmID)
        {
            string sErrMsg = string.Empty;
            cCustomReports oCR = new cCustomReports(ref oTools);
            DataRow[] oDrResult;
            DataRow[] oDrFieldDetails = null;
            int iIsSingle = -1; bool bIsSingle = false;
            try
            {
                if (iParmID != null)
                {
                    // The discipline codes of parameter 38 filter the activity list. A view
                    // without row 38 makes the [0] index throw, and the catch returns -1.
                    oDrResult = oDs.Tables[0].Select("PARM_ID=" + 38 + "");
                    sDisCode = oDrResult[0]["SELECTED_ID"].ToString();

                    // Same IS_SINGLE rule as the other helpers, taken from the row that was
                    // clicked.
                    oDrFieldDetails = oDtVariable.Select("PARM_ID=" + iParmID + "");
                    if (oDrFieldDetails != null && oDrFieldDetails.Length > 0)
                    {
                        if (oDrFieldDetails[0]["IS_SINGLE"].ToString().Length > 0)
                            if (int.TryParse(oDrFieldDetails[0]["IS_SINGLE"].ToString(), out iIsSingle))
                                if (iIsSingle == 1)
                                    bIsSingle = true;
                    }

                    // The flag is set on a fresh cCustomReports object, so it only affects this
                    // one call.
                    if (iParmID == 142)
                    {
                        oCR.SubActivity = true;
                    }
                                       
                    // One call returns every output: descriptions, code ids, activity codes, and
                    // the sub-activity id and description.
                    if (oCR.SelectActivity( sDisCode, ref sActDesc, ref sActCodes,ref sActivityCode, ref sSubActivityID, ref sSubActivityDescr, bIsSingle, ref sErrMsg) == 1)
                    {
                        // Choosing from 44 also fills 141 and the reverse: 44 shows activity
                        // codes, 141 shows descriptions, and both get the same SELECTED_ID
                        // sActCodes. This keeps the two rows in step whichever one the user
                        // clicks.
                        if (iParmID == 44)
                        {

                            if (oDs != null && oDs.Tables.Count > 0 && oDs.Tables[0].Rows.Count > 0)
                            {
                                oDrResult = oDs.Tables[0].Select("PARM_ID=" + iParmID.Value + "");
                                oDrResult[0]["SELECTED_VALUE"] = sActivityCode.ToString();
                                oDrResult[0]["SELECTED_ID"] = sActCodes.ToString();
                                oDrResult = oDs.Tables[0].Select("PARM_ID=" + 141 + "");
                                oDrResult[0]["SELECTED_VALUE"] = sActDesc.ToString();
                                oDrResult[0]["SELECTED_ID"] = sActCodes.ToString(); 
                            }
                            if (oDtVariable != null && oDtVariable.Rows.Count > 0)
                            {
                                oDrFieldDetails = oDtVariable.Select("PARM_ID=" + iParmID + "");
                                oDrFieldDetails[0]["SELECTION"] = sActivityCode.ToString();
                                // A view with row 44 but no row 141 makes this [0] index throw
                                // after row 44 was already written; the catch then returns -1.
                                oDrFieldDetails = oDtVariable.Select("PARM_ID=" + 141 + "");
                                oDrFieldDetails[0]["SELECTION"] = sActDesc.ToString();
                            }
                            // Only the 44 path clears sActDesc; the other paths keep it for the
                            // next call.
                            sActDesc = string.Empty;
                        }
                        else if (iParmID == 141)
                        {
                            if (oDs != null && oDs.Tables.Count > 0 && oDs.Tables[0].Rows.Count > 0)
                            {
                                oDrResult = oDs.Tables[0].Select("PARM_ID=" + iParmID.Value + "");
                                oDrResult[0]["SELECTED_VALUE"] = sActDesc.ToString();
                                oDrResult[0]["SELECTED_ID"] = sActCodes.ToString();
                                oDrResult = oDs.Tables[0].Select("PARM_ID=" + 44 + "");
                                oDrResult[0]["SELECTED_VALUE"] = sActivityCode.ToString();
                                oDrResult[0]["SELECTED_ID"] = sActCodes.ToString();
                            }
                            if (oDtVariable != null && oDtVariable.Rows.Count > 0)
                            {
                                oDrFieldDetails = oDtVariable.Select("PARM_ID=" + iParmID + "");
                                oDrFieldDetails[0]["SELECTION"] = sActDesc.ToString();
                                oDrFieldDetails = oDtVariable.Select("PARM_ID=" + 44 + "");
                                oDrFieldDetails[0]["SELECTION"] = sActivityCode.ToString();
                            }

                        }
                        else if (iParmID == 142)
                        {
                            // Sub-activity writes only its own row and leaves 44 and 141
                            // untouched.
                            if (oDs != null && oDs.Tables.Count > 0 && oDs.Tables[0].Rows.Count > 0)
                            {
                                oDrResult = oDs.Tables[0].Select("PARM_ID=" + iParmID.Value + "");
                                oDrResult[0]["SELECTED_VALUE"] = sSubActivityDescr.ToString();
                                oDrResult[0]["SELECTED_ID"] = sSubActivityID.ToString();
                            }
                            if (oDtVariable != null && oDtVariable.Rows.Count > 0)
                            {
                                oDrFieldDetails = oDtVariable.Select("PARM_ID=" + iParmID + "");
                                oDrFieldDetails[0]["SELECTION"] = sSubActivityDescr.ToString();
                            }

                        }
                    }

                }
               
                return 1;
            }
            catch (Exception Ex)
            {
                System.Windows.Forms.MessageBox.Show(Ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return -1;
            }
            finally
            {
                oCR = null;
                oDrResult = null;
            }
        }

        /// <summary>
        /// Loads the names of open workflow stages for the given project ids into oDsWF, which
        /// RefreshWF later turns into combo items. Returns 1 on success, or -1 after showing the
        /// error.
        /// </summary>
        private int WFStages(string sProjectID,ref string sErr)
        {
            string[] saWFStages = new string[1];
            DataRow[] oDR = null;

            try
            {
                // As a side effect, iTypeOfReport is refreshed from parameter 46's stored choice;
                // blank and "NULL" leave the field unchanged.
                oDR = oDs.Tables[0].Select("PARM_ID=" + 46 + "");
                if (oDR.Length > 0)
                {
                    if (!oDR[0]["SELECTED_ID"].Equals("NULL") && !oDR[0]["SELECTED_ID"].Equals(string.Empty))
                        iTypeOfReport = Convert.ToInt32(oDR[0]["SELECTED_ID"].ToString());
                }

                // Only numeric order ids are placed into the query
                string sOrderIDs = string.Join(",", (sProjectID ?? string.Empty).Split(',').Select(sID => sID.Trim()).Where(sID => { long lID; return long.TryParse(sID, out lID); }).ToArray());

                // Report type 2 joins from documents: stages of runs on the documents themselves,
                // united with stages of runs on tasks linked to them through WBS_OBJECTS. Other
                // types start from the project's WBS tasks, skipping WBS_DETAILS rows with STATUS
                // 4. Both branches keep only stage status rows with STATUS 0, and UNION plus
                // DISTINCT give each stage name once.
                if (iReportType == 2)
                {
                    saWFStages[0] = "*,SELECT DISTINCT WTSD.STAGE_NAME " +
                            " FROM  DOC_INFO DI " +
                            " LEFT OUTER JOIN WF_RUN WRT ON WRT.OBJECT_ID=DI.IDOC_ID and WRT.OBJECT_TYPE='DOC' " +
                            " LEFT OUTER JOIN WF_RUN_STAGE_STATUS	WRS ON WRS.RUN_ID=WRT.RUN_ID AND WRS.STATUS = 0 " +
                            " INNER JOIN WF_TEAM_STAGE_DET WTSD  ON WTSD.WF_TEAM_ID = WRT.WF_TEAM_ID AND WTSD.STAGE_ID = WRS.STAGE_ID" +
                            " WHERE DI.ORDER_ID in (" + sOrderIDs + ")" +

                           " UNION " +

                           " SELECT DISTINCT WTSD.STAGE_NAME " +
                            " FROM  DOC_INFO DI " +
                            " LEFT OUTER JOIN WBS_OBJECTS WO ON WO.OBJECT_TYPE=0 AND WO.OBJECT_ID=DI.IDOC_ID AND WO.LINK_TYPE=0" +
                            " LEFT  OUTER JOIN WBS_DETAILS WD ON WD.TASK_ID=WO.TASK_ID" +
                            " LEFT OUTER JOIN WF_RUN WRT ON WRT.OBJECT_ID= WO.TASK_ID and WRT.OBJECT_TYPE='TSK' " +
                            " LEFT OUTER JOIN WF_RUN_STAGE_STATUS	WRS ON WRS.RUN_ID=WRT.RUN_ID AND WRS.STATUS = 0 " +
                            " INNER JOIN WF_TEAM_STAGE_DET WTSD  ON WTSD.WF_TEAM_ID = WRT.WF_TEAM_ID AND WTSD.STAGE_ID = WRS.STAGE_ID " +
                            " WHERE DI.ORDER_ID in (" + sOrderIDs + ")";
                }
                else
                {
                    saWFStages[0] = "*,SELECT DISTINCT WTSD.STAGE_NAME " +
                            " FROM ORDER_MASTER OM " +
                            " LEFT OUTER JOIN WBS_HEADER WH ON WH.ORDER_ID=OM.ORDER_ID  " +
                            " LEFT OUTER JOIN WBS_DETAILS WD ON WD.WBS_ID=WH.WBS_ID AND WD.STATUS <> 4" +
                            " LEFT OUTER JOIN WF_RUN WRT ON WRT.OBJECT_ID=WD.TASK_ID and WRT.OBJECT_TYPE='TSK'" +
                            " LEFT OUTER JOIN WF_RUN_STAGE_STATUS	WRS ON WRS.RUN_ID=WRT.RUN_ID AND WRS.STATUS = 0 " +
                            " INNER JOIN WF_TEAM_STAGE_DET WTSD  ON WTSD.WF_TEAM_ID = WRT.WF_TEAM_ID AND WTSD.STAGE_ID = WRS.STAGE_ID" +
                            " WHERE OM.ORDER_ID in (" + sOrderIDs + ")";
                }

                // A result of zero or less is turned into an exception carrying sErr, so the user
                // sees the database message and the method returns -1.
                if (oTools.GetData(oTools.Native, saWFStages, ref oDsWF, ref sErr) <= 0)
                {
                    throw new Exception(sErr);
                }

                return 1;
            }
            catch(Exception Ex)
            {
                System.Windows.Forms.MessageBox.Show(Ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return -1;
            }
            finally
            {
                // The method keeps no reference to the query array; the loaded rows stay in oDsWF.
                saWFStages = null;
            }
        }

        /// <summary>
        /// Opens the common discipline search for parameter 38 and stores the picked codes, quoted,
        /// as SELECTED_ID and the names as display text. SelectActivity later reads those codes.
        /// </summary>
        private void SelectDiscipline(int iParmID)
        {
            DataRow[] oDrResult;
            DataRow[] oDrFieldDetails = null;
            bool bMultiMode = true;
            int iSingleMode = -1;
            bool bIsSingleMode = false;
            DataSet oDsDisplnDetails = new DataSet();
            string sErrDis = string.Empty;

            try
            {
                // The search takes a multi-select flag, so IS_SINGLE 1 turns multi-select off; any
                // other value keeps it on.
                oDrFieldDetails = oDtVariable.Select("PARM_ID=" + iParmID + "");
                if (oDrFieldDetails != null && oDrFieldDetails.Length > 0)
                {
                    if (oDrFieldDetails[0]["IS_SINGLE"].ToString().Length > 0)
                        if (int.TryParse(oDrFieldDetails[0]["IS_SINGLE"].ToString(), out iSingleMode))
                            if (iSingleMode == 1)
                                bMultiMode = false;
                }

                Search.CommomSearch oRegMaster = new Search.CommomSearch(ref oTools);

                // The current sDisCode is passed as the preselection; a negative result raises the
                // search's own error text.
                if (oRegMaster.Get_Discipline(ref oDsDisplnDetails, 1, bMultiMode, sDisCode, ref sErrDis) < 0)
                    throw new Exception(sErrDis);

                // Cleared before the loop so the lists hold only this pick; when nothing comes
                // back, the empty values below wipe the earlier choice.
                sDisCode = string.Empty;
                sDisName = string.Empty;

                if (oDsDisplnDetails != null && oDsDisplnDetails.Tables.Count > 0 && oDsDisplnDetails.Tables[0].Rows.Count > 0)
                {
                    foreach (DataRow dr in oDsDisplnDetails.Tables[0].Rows)
                    {
                        // Each code is wrapped in quotes after CompileSQL, with a comma after each
                        // item. Example: codes C and E give "'C','E',", and the trailing comma is
                        // removed below.
                        sDisCode = sDisCode + "'" + oTools.CompileSQL(dr["DISPLN_CODE"].ToString()) + "'" + ",";
                        sDisName = sDisName + dr["DISPLN_NAME"].ToString() + ",";
                    }
                    if (!sDisCode.Equals(string.Empty))
                    {
                        // Drops the single trailing comma left by the loop; the check avoids
                        // Substring on an empty string.
                        sDisCode = sDisCode.Substring(0, sDisCode.Length - 1);
                    }

                    if (!sDisName.Equals(string.Empty))
                    {
                        sDisName = sDisName.Substring(0, sDisName.Length - 1);
                    }

                    oDrResult = oDs.Tables[0].Select("PARM_ID=" + iParmID + "");
                    oDrResult[0]["SELECTED_VALUE"] = sDisName.ToString();
                    oDrResult[0]["SELECTED_ID"] = sDisCode.ToString();
                    oDrFieldDetails = oDtVariable.Select("PARM_ID=" + iParmID + "");
                    oDrFieldDetails[0]["SELECTION"] = sDisName.ToString();
                }
                else
                {
                    // No rows means nothing was picked, so empty strings are stored and the row
                    // shows blank.
                    oDrResult = oDs.Tables[0].Select("PARM_ID=" + iParmID + "");
                    oDrResult[0]["SELECTED_VALUE"] = sDisName.ToString();
                    oDrResult[0]["SELECTED_ID"] = sDisCode.ToString();
                    oDrFieldDetails = oDtVariable.Select("PARM_ID=" + iParmID + "");
                    oDrFieldDetails[0]["SELECTION"] = sDisName.ToString();
                    oDrResult = null;
                }

            }
            catch (Exception Ex)
            {
                System.Windows.Forms.MessageBox.Show(Ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            finally
            { }

        }
        /// <summary>
        /// Opens frmTaskName for parameter 35 within the projects stored in parameter 1 and stores
        /// task ids and names. If the view has no parameter 1 row, nothing happens.
        /// </summary>
        private void SelectTaskName(int iParmID)
        {
            DataRow[] oDrResult;
            DataRow[] oDrFieldDetails = null;
            int iIsSingle = -1;
            bool bIsSingle = false;
            string sSelectedID = string.Empty;
            DataRow[] tmpRow = null;
            
            try
            {
                // Same IS_SINGLE rule as the other helpers.
                oDrFieldDetails = oDtVariable.Select("PARM_ID=" + iParmID + "");
                if (oDrFieldDetails != null && oDrFieldDetails.Length > 0)
                {
                    if (oDrFieldDetails[0]["IS_SINGLE"].ToString().Length > 0)
                        if (int.TryParse(oDrFieldDetails[0]["IS_SINGLE"].ToString(), out iIsSingle))
                            if (iIsSingle == 1)
                                bIsSingle = true;
                }


                tmpRow = oDs.Tables[0].Select("PARM_ID=" + 1 + "");
                if (tmpRow.Length > 0)
                {
                    DataRow[] oDrReportType = null;
                    // Parameter 119's stored choice sets the sub-type passed to the task picker;
                    // blank or "NULL" keeps the current value of iTypeOfReport.
                    oDrReportType = oDs.Tables[0].Select("PARM_ID=" + 119 + "");
                    if (oDrReportType.Length > 0)
                    {
                        if (!oDrReportType[0]["SELECTED_ID"].Equals("NULL") && !oDrReportType[0]["SELECTED_ID"].Equals(string.Empty))
                            iTypeOfReport = Convert.ToInt32(oDrReportType[0]["SELECTED_ID"].ToString());
                    }

                    if (!tmpRow[0]["SELECTED_ID"].Equals("NULL") && !tmpRow[0]["SELECTED_ID"].Equals(string.Empty))
                        sSelectedID = tmpRow[0]["SELECTED_ID"].ToString();
                    // Project ids are required here; the exception becomes the message box in the
                    // catch and the picker is not opened.
                    if (sSelectedID.Equals("NULL") || sSelectedID.Equals(string.Empty))
                    {
                        throw new Exception("Select at least one project");
                    }

                    // The picker gets the project ids, the earlier task ids as preselection, the
                    // report type, the sub-type and the single flag.
                    frmTaskName ofrmTaskName = new frmTaskName(ref oTools, ref sSelectedID, sTaskID, iReportType, iTypeOfReport, bIsSingle);
                    ofrmTaskName.ShowDialog();
                    // Read back after the dialog closes however it was closed; what the fields
                    // hold after a cancel is decided by frmTaskName.
                    sTaskID = ofrmTaskName.sTaskID;
                    sTaskName = ofrmTaskName.sTaskName;
                    oDrResult = oDs.Tables[0].Select("PARM_ID=" + iParmID + "");
                    oDrResult[0]["SELECTED_VALUE"] = sTaskName.ToString();
                    oDrResult[0]["SELECTED_ID"] = sTaskID.ToString();
                    oDrFieldDetails = oDtVariable.Select("PARM_ID=" + iParmID + "");
                    oDrFieldDetails[0]["SELECTION"] = sTaskName.ToString();

                }

            }
            catch (Exception Ex)
            {
                System.Windows.Forms.MessageBox.Show(Ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            finally
            {
                oDrResult = null;
                oDrFieldDetails = null;
            }

        }
        /// <summary>
        /// Opens frmIntrimSatges for parameter 21 within the chosen projects. Unlike
        /// SelectTaskName, a missing parameter 1 row also ends in the "Select at least one project"
        /// message.
        /// </summary>
        private void SelectIntrim(int iParmID)
        {
            DataRow[] oDrResult;
            DataRow[] oDrFieldDetails = null;

            try
            {

                string sSelectedID = string.Empty;
                DataRow[] tmpRow = null;
                tmpRow = oDs.Tables[0].Select("PARM_ID=" + 1 + "");
                if (tmpRow.Length > 0)
                {

                    if (!tmpRow[0]["SELECTED_ID"].Equals("NULL") && !tmpRow[0]["SELECTED_ID"].Equals(string.Empty))
                        sSelectedID = tmpRow[0]["SELECTED_ID"].ToString();
                }
                if (sSelectedID.Equals("NULL") || sSelectedID.Equals(string.Empty))
                {
                    throw new Exception("Select at least one project");
                }

                frmIntrimSatges ofrmIntrimSatges = new frmIntrimSatges(ref oTools, ref sSelectedID);
                ofrmIntrimSatges.ShowDialog();
                // The dialog returns query text, which is stored as SELECTED_ID, while the stage
                // name list becomes the display text.
                sPTFinalQuery = ofrmIntrimSatges.sPTFinalQuery;
                sStageName = ofrmIntrimSatges.sStageNameList;
                oDrResult = oDs.Tables[0].Select("PARM_ID=" + iParmID + "");
                oDrResult[0]["SELECTED_VALUE"] = sStageName.ToString();
                oDrResult[0]["SELECTED_ID"] = sPTFinalQuery.ToString();
                oDrFieldDetails = oDtVariable.Select("PARM_ID=" + iParmID + "");
                oDrFieldDetails[0]["SELECTION"] = sStageName.ToString();

            }
            catch (Exception Ex)
            {
                System.Windows.Forms.MessageBox.Show(Ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            finally
            { }
        }
        /// <summary>
        /// Opens frmVendorDetails for parameter 25 within the chosen projects; the vendor ids from
        /// sVendorName go into SELECTED_ID and the display list into SELECTED_VALUE and SELECTION.
        /// </summary>
        private void SelectVendor(int iParmID)
        {
            DataRow[] oDrResult;
            DataRow[] oDrFieldDetails = null;
            int iIsSingle = -1;
            bool bIsSingle = false;
            try
            {
                string sSelectedID = string.Empty;
                DataRow[] tmpRow = null;
                // Same IS_SINGLE rule as the other helpers.
                oDrFieldDetails = oDtVariable.Select("PARM_ID=" + iParmID + "");
                if (oDrFieldDetails != null && oDrFieldDetails.Length > 0)
                {
                    if (oDrFieldDetails[0]["IS_SINGLE"].ToString().Length > 0)
                        if (int.TryParse(oDrFieldDetails[0]["IS_SINGLE"].ToString(), out iIsSingle))
                            if (iIsSingle == 1)
                                bIsSingle = true;
                }
                tmpRow = oDs.Tables[0].Select("PARM_ID=" + 1 + "");
                if (tmpRow.Length > 0)
                {

                    if (!tmpRow[0]["SELECTED_ID"].Equals("NULL") && !tmpRow[0]["SELECTED_ID"].Equals(string.Empty))
                        sSelectedID = tmpRow[0]["SELECTED_ID"].ToString();
                }
                // Without a stored project the picker is not opened and the message comes from the
                // catch.
                if (sSelectedID.Equals("NULL") || sSelectedID.Equals(string.Empty))
                {
                    throw new Exception("Select at least one project");
                }

                // sVendorName is passed by ref as the earlier choice and read back from the
                // dialog's public field afterwards.
                frmVendorDetails ofrmVendorDetails = new frmVendorDetails(ref oTools, ref sSelectedID, ref sVendorName, bIsSingle);
                ofrmVendorDetails.ShowDialog();
                sVendorName = ofrmVendorDetails.sVendorName;
                sVendorNameList = ofrmVendorDetails.sVendorNameList;
                oDrResult = oDs.Tables[0].Select("PARM_ID=" + iParmID + "");
                oDrResult[0]["SELECTED_VALUE"] = sVendorNameList.ToString();
                oDrResult[0]["SELECTED_ID"] = sVendorName.ToString();
                oDrFieldDetails = oDtVariable.Select("PARM_ID=" + iParmID + "");
                oDrFieldDetails[0]["SELECTION"] = sVendorNameList.ToString();

            }
            catch (Exception Ex)
            {
                System.Windows.Forms.MessageBox.Show(Ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            finally
            {
                oDrResult = null;
                oDrFieldDetails = null;
            }
        }
        /// <summary>
        /// Opens frmASC for parameter 24, passing the earlier codes and descriptions, and stores
        /// the codes as SELECTED_ID and the descriptions as display text; it needs no other
        /// parameter.
        /// </summary>
        private void SelectASC(int iParmID)
        {
            DataRow[] oDrResult;
            DataRow[] oDrFieldDetails = null;
            int iIsSingle = -1;
            bool bIsSingle = false;
            try
            {
                // Same IS_SINGLE rule as the other helpers.
                oDrFieldDetails = oDtVariable.Select("PARM_ID=" + iParmID + "");
                if (oDrFieldDetails != null && oDrFieldDetails.Length > 0)
                {
                    if (oDrFieldDetails[0]["IS_SINGLE"].ToString().Length > 0)
                        if (int.TryParse(oDrFieldDetails[0]["IS_SINGLE"].ToString(), out iIsSingle))
                            if (iIsSingle == 1)
                                bIsSingle = true;
                }

                frmASC ofrmASC = new frmASC(ref oTools, ref sASCCode, ref sASCCodeDes, bIsSingle);
                ofrmASC.ShowDialog();
                sASCCode = ofrmASC.sASCCode;
                sASCCodeDes = ofrmASC.sASCDes;
                oDrResult = oDs.Tables[0].Select("PARM_ID=" + iParmID + "");
                oDrResult[0]["SELECTED_VALUE"] = sASCCodeDes.ToString();
                oDrResult[0]["SELECTED_ID"] = sASCCode.ToString();
                oDrFieldDetails = oDtVariable.Select("PARM_ID=" + iParmID + "");
                oDrFieldDetails[0]["SELECTION"] = sASCCodeDes.ToString();

            }
            catch (Exception Ex)
            {
                System.Windows.Forms.MessageBox.Show(Ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            finally
            {
                oDrResult = null;
                oDrFieldDetails = null;
            }
        }
        /// <summary>
        /// Same flow as SelectASC, but through frmARC for parameter 23.
        /// </summary>
        private void SelectARC(int iParmID)
        {
            DataRow[] oDrResult;
            DataRow[] oDrFieldDetails = null;
            int iIsSingle = -1;
            bool bIsSingle = false;
            try
            {
                // Same IS_SINGLE rule as the other helpers.
                oDrFieldDetails = oDtVariable.Select("PARM_ID=" + iParmID + "");
                if (oDrFieldDetails != null && oDrFieldDetails.Length > 0)
                {
                    if (oDrFieldDetails[0]["IS_SINGLE"].ToString().Length > 0)
                        if (int.TryParse(oDrFieldDetails[0]["IS_SINGLE"].ToString(), out iIsSingle))
                            if (iIsSingle == 1)
                                bIsSingle = true;
                }
                frmARC ofrmARC = new frmARC(ref oTools, ref sARCCode, ref sARCCodeDes, bIsSingle);
                ofrmARC.ShowDialog();
                sARCCode = ofrmARC.sARCCode;
                sARCCodeDes = ofrmARC.sARCDes;
                oDrResult = oDs.Tables[0].Select("PARM_ID=" + iParmID + "");
                oDrResult[0]["SELECTED_VALUE"] = sARCCodeDes.ToString();
                oDrResult[0]["SELECTED_ID"] = sARCCode.ToString();
                oDrFieldDetails = oDtVariable.Select("PARM_ID=" + iParmID + "");
                oDrFieldDetails[0]["SELECTION"] = sARCCodeDes.ToString();

            }
            catch (Exception Ex)
            {
                System.Windows.Forms.MessageBox.Show(Ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            finally
            {
                oDrResult = null;
                oDrFieldDetails = null;
            }
        }
        /// <summary>
        /// Opens frmDocumentOrigin for parameter 22 and stores the origin code list as SELECTED_ID;
        /// SelectOriginName later reads that SELECTED_ID to limit origin names.
        /// </summary>
        private void SelectDocOrigin(int iParmID)
        {
            DataRow[] oDrResult;
            DataRow[] oDrFieldDetails = null;
            int iIsSingle = -1;
            bool bIsSingle = false;
            try
            {
                // Same IS_SINGLE rule as the other helpers.
                oDrFieldDetails = oDtVariable.Select("PARM_ID=" + iParmID + "");
                if (oDrFieldDetails != null && oDrFieldDetails.Length > 0)
                {
                    if (oDrFieldDetails[0]["IS_SINGLE"].ToString().Length > 0)
                        if (int.TryParse(oDrFieldDetails[0]["IS_SINGLE"].ToString(), out iIsSingle))
                            if (iIsSingle == 1)
                                bIsSingle = true;
                }
                frmDocumentOrigin ofrmOrg = new frmDocumentOrigin(ref oTools, ref sDocOrigin, ref sDocOriginDes, ref sDocOriginCode, bIsSingle);
                ofrmOrg.ShowDialog();
                sDocOrigin = ofrmOrg.sDocOrigin;
                sDocOriginDes = ofrmOrg.sDocOriginDes;
                // Three values come back, but only the code list and the description list are
                // written to the row; sDocOrigin is kept only as the dialog's next starting value.
                sDocOriginCode = ofrmOrg.sDocOriginCode;
                oDrResult = oDs.Tables[0].Select("PARM_ID=" + iParmID + "");
                oDrResult[0]["SELECTED_VALUE"] = sDocOriginDes.ToString();
                oDrResult[0]["SELECTED_ID"] = sDocOriginCode.ToString();
                oDrFieldDetails = oDtVariable.Select("PARM_ID=" + iParmID + "");
                oDrFieldDetails[0]["SELECTION"] = sDocOriginDes.ToString();
            }
            catch (Exception Ex)
            {
                System.Windows.Forms.MessageBox.Show(Ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            finally
            {
                oDrResult = null;
                oDrFieldDetails = null;
            }
        }
        /// <summary>
        /// Opens frmTaskStatus for parameter 18 and stores the chosen status ids and descriptions.
        /// </summary>
        private void SelectTaskStatus(int iParmID)
        {
            DataRow[] oDrResult;
            DataRow[] oDrFieldDetails = null;
            int iIsSingle = -1;
            bool bIsSingle = false;
            try
            {
                // Same IS_SINGLE rule as the other helpers.
                oDrFieldDetails = oDtVariable.Select("PARM_ID=" + iParmID + "");
                if (oDrFieldDetails != null && oDrFieldDetails.Length > 0)
                {
                    if (oDrFieldDetails[0]["IS_SINGLE"].ToString().Length > 0)
                        if (int.TryParse(oDrFieldDetails[0]["IS_SINGLE"].ToString(), out iIsSingle))
                            if (iIsSingle == 1)
                                bIsSingle = true;
                }
                frmTaskStatus ofrmTaskStatus = new frmTaskStatus(ref oTools, ref sTskStatus, ref sTskStatusDes, bIsSingle);
                ofrmTaskStatus.ShowDialog();
                sTskStatus = ofrmTaskStatus.sDocStatus;
                sTskStatusDes = ofrmTaskStatus.sDocStatusDes;
                // An empty status list is not written, so cancelling or choosing nothing keeps the
                // row's earlier value instead of clearing it.
                if (!sTskStatus.Equals(string.Empty))
                {
                    oDrResult = oDs.Tables[0].Select("PARM_ID=" + iParmID + "");
                    oDrResult[0]["SELECTED_VALUE"] = sTskStatusDes.ToString();
                    oDrResult[0]["SELECTED_ID"] = sTskStatus.ToString();
                    oDrFieldDetails = oDtVariable.Select("PARM_ID=" + iParmID + "");
                    oDrFieldDetails[0]["SELECTION"] = sTskStatusDes.ToString();
                }
            }
            catch (Exception Ex)
            {
                System.Windows.Forms.MessageBox.Show(Ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            finally
            {
                oDrResult = null;
                oDrFieldDetails = null;
            }
        }
        /// <summary>
        /// Opens frmSystem for parameter 17 within the chosen projects, storing system ids and
        /// descriptions; errors are also written to the error log.
        /// </summary>
        private void SelectSystem(int iParmID)
        {
            DataRow[] oDrResult;
            DataRow[] oDrFieldDetails = null;
            int iIsSingle = -1;
            bool bIsSingle = false;
            try
            {
                string sSelectedID = string.Empty;
                DataRow[] tmpRow = null;
                // Same IS_SINGLE rule as the other helpers.
                oDrFieldDetails = oDtVariable.Select("PARM_ID=" + iParmID + "");
                if (oDrFieldDetails != null && oDrFieldDetails.Length > 0)
                {
                    if (oDrFieldDetails[0]["IS_SINGLE"].ToString().Length > 0)
                        if (int.TryParse(oDrFieldDetails[0]["IS_SINGLE"].ToString(), out iIsSingle))
                            if (iIsSingle == 1)
                                bIsSingle = true;
                }
                tmpRow = oDs.Tables[0].Select("PARM_ID=" + 1 + "");
                if (tmpRow.Length > 0)
                {

                    if (!tmpRow[0]["SELECTED_ID"].Equals("NULL") && !tmpRow[0]["SELECTED_ID"].Equals(string.Empty))
                        sSelectedID = tmpRow[0]["SELECTED_ID"].ToString();
                }
                // The system list depends on the project, so a missing or "NULL" parameter 1 value
                // stops here with a message.
                if (sSelectedID.Equals("NULL") || sSelectedID.Equals(string.Empty))
                {
                    throw new Exception("Select at least one project");
                }

                frmSystem ofrmSystem = new frmSystem(ref oTools, ref sSelectedID, ref sSystem, ref sSystemDes, bIsSingle);
                ofrmSystem.ShowDialog();
                sSystem = ofrmSystem.sSystem;
                sSystemDes = ofrmSystem.sSystemDes;
                oDrResult = oDs.Tables[0].Select("PARM_ID=" + iParmID + "");
                oDrResult[0]["SELECTED_VALUE"] = sSystemDes.ToString();
                oDrResult[0]["SELECTED_ID"] = sSystem.ToString();
                oDrFieldDetails = oDtVariable.Select("PARM_ID=" + iParmID + "");
                oDrFieldDetails[0]["SELECTION"] = sSystemDes.ToString();

            }
            catch (Exception Ex)
            {
                System.Windows.Forms.MessageBox.Show(Ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                // Logging is wrapped on its own so a failure while writing the log does not escape
                // the handler after the message was already shown.
                try
                {
                    oTools.ErrorLog(Ex.ToString(), Ex.Message, "SelectSystem", this.Name, "Custom Reports");
                }
                catch
                { }
            }
            finally
            {
                oDrResult = null;
                oDrFieldDetails = null;
            }
        }
        /// <summary>
        /// Opens frmSubmissionDetails for parameter 16 and, based on the chosen criteria text,
        /// enables or clears the free-text parameter 39.
        /// </summary>
        private void SelectSubmission(int iParmID)
        {
            DataRow[] oDrResult;
            DataRow[] oDrdoc;
            DataRow[] oDrwf;
            DataRow[] oDrFieldDetails = null;

            try
            {
                frmSubmissionDetails ofrmSubmission = new frmSubmissionDetails(ref oTools, ref sSeletedCriteria, ref sSeletedValue);
                ofrmSubmission.ShowDialog();

                // The criteria text goes to SELECTED_VALUE and the chosen values to SELECTED_ID;
                // the criteria text is also what decides parameter 39 below.
                sSeletedCriteria = ofrmSubmission.sSelectedCriteria;
                sSeletedValue = ofrmSubmission.sSelectedvalues;
                oDrResult = oDs.Tables[0].Select("PARM_ID=" + iParmID + "");
                oDrResult[0]["SELECTED_VALUE"] = sSeletedCriteria.ToString();
                oDrResult[0]["SELECTED_ID"] = sSeletedValue.ToString();
                oDrFieldDetails = oDtVariable.Select("PARM_ID=" + iParmID + "");
                oDrFieldDetails[0]["SELECTION"] = sSeletedCriteria.ToString();
                if (sSeletedCriteria.Length > 0)
                {
                    // Any criteria text containing "Workflow" makes the text editor writable, so
                    // parameter 39 can be typed in; repTXT_Click applies the same test when the
                    // cell is clicked later.
                    if (sSeletedCriteria.Contains("Workflow"))
                    {
                        repTXT.ReadOnly = false;
                    }
                    else
                    {
                        repTXT.ReadOnly = true;

                        // Without a workflow criterion, parameter 39 is cleared in both tables so
                        // the stage text entered earlier is not sent with the report. The
                        // SELECTION column exists in oDs too, since the load query returns it.
                        oDrResult = oDs.Tables[0].Select("PARM_ID=" + 39 + "");
                        if (oDrResult.Length > 0)
                        {
                            oDrResult[0]["SELECTED_VALUE"] = "";
                            oDrResult[0]["SELECTED_ID"] = "";
                            oDrResult[0]["SELECTION"] = "";
                        }
                        oDrFieldDetails = oDtVariable.Select("PARM_ID=" + 39 + "");
                        if (oDrFieldDetails.Length > 0)
                        {
                            oDrFieldDetails[0]["SELECTED_VALUE"] = "";
                            oDrFieldDetails[0]["SELECTED_ID"] = "";
                            oDrFieldDetails[0]["SELECTION"] = "";
                        }
                    }
                }
                else
                {
                    // An empty criteria text clears parameter 39 the same way as a criterion
                    // without "Workflow".
                    repTXT.ReadOnly = true;

                    oDrResult = oDs.Tables[0].Select("PARM_ID=" + 39 + "");
                    if (oDrResult.Length > 0)
                    {
                        oDrResult[0]["SELECTED_VALUE"] = "";
                        oDrResult[0]["SELECTED_ID"] = "";
                        oDrResult[0]["SELECTION"] = "";
                    }
                    oDrFieldDetails = oDtVariable.Select("PARM_ID=" + 39 + "");
                    if (oDrFieldDetails.Length > 0)
                    {
                        oDrFieldDetails[0]["SELECTED_VALUE"] = "";
                        oDrFieldDetails[0]["SELECTED_ID"] = "";
                        oDrFieldDetails[0]["SELECTION"] = "";
                    }
                }
            }
            catch (Exception Ex)
            {
                System.Windows.Forms.MessageBox.Show(Ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                try
                {
                    oTools.ErrorLog(Ex.ToString(), Ex.Message, "SelectSubmission", this.Name, "Custom Reports");
                }
                catch
                { }
            }
            finally
            { }

        }
        /// <summary>
        /// Opens frmTaskGenealogy for parameter 14 and stores the genealogy keys as SELECTED_ID and
        /// the level text as display. SelectCustomproperty reads this row for category 1.
        /// </summary>
        private void SelectTskGenealogy(int iParmID)
        {

            DataRow[] oDrResult;
            DataRow[] oDrFieldDetails = null;
            int iIsSingle = -1;
            bool bIsSingle = false;
            try
            {

                // Same IS_SINGLE rule as the other helpers.
                oDrFieldDetails = oDtVariable.Select("PARM_ID=" + iParmID + "");
                if (oDrFieldDetails != null && oDrFieldDetails.Length > 0)
                {
                    if (oDrFieldDetails[0]["IS_SINGLE"].ToString().Length > 0)
                        if (int.TryParse(oDrFieldDetails[0]["IS_SINGLE"].ToString(), out iIsSingle))
                            if (iIsSingle == 1)
                                bIsSingle = true;
                }
                frmTaskGenealogy ofrmTaskGen = new frmTaskGenealogy(ref oTools, ref sTskGenokey, ref sTskLevels, bIsSingle);
                ofrmTaskGen.ShowDialog();
                sTskGenokey = ofrmTaskGen.sTaskGeno;
                sTskLevels = ofrmTaskGen.sTskLevels;
                oDrResult = oDs.Tables[0].Select("PARM_ID=" + iParmID + "");
                oDrResult[0]["SELECTED_VALUE"] = sTskLevels.ToString();
                oDrResult[0]["SELECTED_ID"] = sTskGenokey.ToString();
                oDrFieldDetails = oDtVariable.Select("PARM_ID=" + iParmID + "");
                oDrFieldDetails[0]["SELECTION"] = sTskLevels.ToString();

            }
            catch (Exception Ex)
            {
                System.Windows.Forms.MessageBox.Show(Ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            finally
            {
                oDrResult = null;
                oDrFieldDetails = null;
            }

        }
        /// <summary>
        /// Opens frmPlaningTemplate for parameter 13 within the chosen projects, storing template
        /// stage ids and the name list.
        /// </summary>
        private void SelectPlaningTemplate(int iParmID)
        {
            DataRow[] oDrResult;
            int iIsSingle = -1;
            bool bIsSingle = false;
            DataRow[] oDrFieldDetails = null;

            try
            {
                // Same IS_SINGLE rule as the other helpers.
                oDrFieldDetails = oDtVariable.Select("PARM_ID=" + iParmID + "");
                if (oDrFieldDetails != null && oDrFieldDetails.Length > 0)
                {
                    if (oDrFieldDetails[0]["IS_SINGLE"].ToString().Length > 0)
                        if (int.TryParse(oDrFieldDetails[0]["IS_SINGLE"].ToString(), out iIsSingle))
                            if (iIsSingle == 1)
                                bIsSingle = true;
                }

                string sSelectedID = string.Empty;
                DataRow[] tmpRow = null;
                tmpRow = oDs.Tables[0].Select("PARM_ID=" + 1 + "");
                if (tmpRow.Length > 0)
                {

                    if (!tmpRow[0]["SELECTED_ID"].Equals("NULL") && !tmpRow[0]["SELECTED_ID"].Equals(string.Empty))
                        sSelectedID = tmpRow[0]["SELECTED_ID"].ToString();
                }
                // A stored project is required; the message is raised as an exception and shown by
                // the catch.
                if (sSelectedID.Equals("NULL") || sSelectedID.Equals(string.Empty))
                {
                    throw new Exception("Select at least one project");
                }

                frmPlaningTemplate ofrmPlaningStage = new frmPlaningTemplate(ref oTools, ref sPlanSatge, ref sSelectedID, bIsSingle);
                ofrmPlaningStage.ShowDialog();
                sPlanSatge = ofrmPlaningStage.sPlanStageName;
                sPlanStageNameList = ofrmPlaningStage.sPlanStageNameList;
                oDrResult = oDs.Tables[0].Select("PARM_ID=" + iParmID + "");
                oDrResult[0]["SELECTED_VALUE"] = sPlanStageNameList.ToString();
                oDrResult[0]["SELECTED_ID"] = sPlanSatge.ToString();
                oDrFieldDetails = oDtVariable.Select("PARM_ID=" + iParmID + "");
                oDrFieldDetails[0]["SELECTION"] = sPlanStageNameList.ToString();

            }
            catch (Exception Ex)
            {
                System.Windows.Forms.MessageBox.Show(Ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            finally
            {
                oDrResult = null;
                oDrFieldDetails = null;
            }
        }
        /// <summary>
        /// Opens frmAreaCode for parameter 12 within the chosen projects, storing area code ids and
        /// descriptions.
        /// </summary>
        private void SelectArea(int iParmID)
        {
            DataRow[] oDrResult;
            DataRow[] oDrFieldDetails = null;
            int iIsSingle = -1;
            bool bIsSingle = false;
            string sSelectedID = string.Empty;
            DataRow[] tmpRow = null;
            try
            {
                // Same IS_SINGLE rule as the other helpers.
                oDrFieldDetails = oDtVariable.Select("PARM_ID=" + iParmID + "");
                if (oDrFieldDetails != null && oDrFieldDetails.Length > 0)
                {
                    if (oDrFieldDetails[0]["IS_SINGLE"].ToString().Length > 0)
                        if (int.TryParse(oDrFieldDetails[0]["IS_SINGLE"].ToString(), out iIsSingle))
                            if (iIsSingle == 1)
                                bIsSingle = true;
                }
                tmpRow = oDs.Tables[0].Select("PARM_ID=" + 1 + "");
                if (tmpRow.Length > 0)
                {

                    if (!tmpRow[0]["SELECTED_ID"].Equals("NULL") && !tmpRow[0]["SELECTED_ID"].Equals(string.Empty))
                        sSelectedID = tmpRow[0]["SELECTED_ID"].ToString();
                }
                // Without a project the area picker cannot be scoped, so the method stops with a
                // message.
                if (sSelectedID.Equals("NULL") || sSelectedID.Equals(string.Empty))
                {
                    throw new Exception("Select at least one project");
                }
                frmAreaCode ofrmArea = new frmAreaCode(ref oTools, ref sAreaCodeID, ref sAreaDes, ref sSelectedID, bIsSingle);
                ofrmArea.ShowDialog();
                sAreaCodeID = ofrmArea.sAreaCodeID;
                sAreaDes = ofrmArea.sAreaDes;
                oDrResult = oDs.Tables[0].Select("PARM_ID=" + iParmID + "");
                oDrResult[0]["SELECTED_VALUE"] = sAreaDes.ToString();
                oDrResult[0]["SELECTED_ID"] = sAreaCodeID.ToString();
                oDrFieldDetails = oDtVariable.Select("PARM_ID=" + iParmID + "");
                oDrFieldDetails[0]["SELECTION"] = sAreaDes.ToString();

            }
            catch (Exception Ex)
            {
                System.Windows.Forms.MessageBox.Show(Ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            finally
            {
                oDrResult = null;
                oDrFieldDetails = null;
            }
        }
        /// <summary>
        /// Opens the document genealogy dialog for parameter 10, scoped by the sub-type from
        /// parameter 46, and stores genealogy keys and level text; SelectCustomproperty reads this
        /// row for category 2.
        /// </summary>
        private void SelectDocGenealogy(int iParmID)
        {
            DataRow[] oDrResult, oDrFieldDetails = null;
            DataRow[] oDrDocType = null;
            int iIsSingle = -1;
            bool bIsSingle = false;
            try
            {
                // Same IS_SINGLE rule as the other helpers.
                oDrFieldDetails = oDtVariable.Select("PARM_ID=" + iParmID + "");
                if (oDrFieldDetails != null && oDrFieldDetails.Length > 0)
                {
                    if (oDrFieldDetails[0]["IS_SINGLE"].ToString().Length > 0)
                        if (int.TryParse(oDrFieldDetails[0]["IS_SINGLE"].ToString(), out iIsSingle))
                            if (iIsSingle == 1)
                                bIsSingle = true;
                }
                 // Parameter 46's stored choice decides the sub-type passed to the dialog; blank
                 // or "NULL" keeps the current iTypeOfReport.
                 oDrDocType = oDs.Tables[0].Select("PARM_ID=" + 46 + "");
                if (oDrDocType.Length > 0)
                {
                    if (!oDrDocType[0]["SELECTED_ID"].Equals("NULL") && !oDrDocType[0]["SELECTED_ID"].Equals(string.Empty))
                        iTypeOfReport = Convert.ToInt32(oDrDocType[0]["SELECTED_ID"].ToString());
                }



                Utilities.frmDocGenealogy ofrmDocGen = new Utilities.frmDocGenealogy(ref oTools, ref sDocGenokey, ref sDocLevels,iTypeOfReport, bIsSingle);
                // The object kind is set on the dialog before ShowDialog so it is in place when
                // the dialog loads.
                ofrmDocGen.iObject = 0;
                ofrmDocGen.ShowDialog();
                sDocGenokey = ofrmDocGen.sGeno;
                sDocLevels = ofrmDocGen.sDocLevels;
                oDrResult = oDs.Tables[0].Select("PARM_ID=" + iParmID + "");
                oDrResult[0]["SELECTED_VALUE"] = sDocLevels.ToString();
                oDrResult[0]["SELECTED_ID"] = sDocGenokey.ToString();
                oDrFieldDetails = oDtVariable.Select("PARM_ID=" + iParmID + "");
                oDrFieldDetails[0]["SELECTION"] = sDocLevels.ToString();

            }
            catch (Exception Ex)
            {
                System.Windows.Forms.MessageBox.Show(Ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            finally
            {
                oDrResult = null;
                oDrFieldDetails = null;
            }

        }
        /// <summary>
        /// Picks users for parameters 8, 61, 65, 68, 71, 90, 102 and 128. It builds a preselection
        /// from oDsResTemp, runs one of two user searches, stores login names or quoted user names
        /// as SELECTED_ID, and keeps the chosen rows in oDsResTemp under this PARM_ID.
        /// </summary>
        private void SelectUsers(int iParmID)
        {
            DataRow[] oDrResult;
            DataSet oDsUsersDetails = new DataSet();
            DataRow[] oDrFieldDetails = null;
            string sErrUsers = string.Empty;
            bool bIsSingle = false;
            int iIsSingle = -1;

            try
            {
                // Unlike the other helpers, the single flag comes from oDs, so it reflects the
                // stored view setting rather than a toggle made in the grid's check column. Only 1
                // means single selection.
                oDrFieldDetails = oDs.Tables[0].Select("PARM_ID=" + iParmID + "");
                if (oDrFieldDetails != null && oDrFieldDetails.Length > 0)
                {
                    if (oDrFieldDetails[0]["IS_SINGLE"].ToString().Length > 0)
                        if (int.TryParse(oDrFieldDetails[0]["IS_SINGLE"].ToString(), out iIsSingle))
                            if (iIsSingle == 1)
                                bIsSingle = true;
                }

                // The users kept earlier for this parameter become the search's preselection.
                if (oDsResTemp != null && oDsResTemp.Tables.Count > 0 && oDsResTemp.Tables[0].Rows.Count > 0)
                {
                    if (bIsSingle)
                    {
                        if (oDsResTemp != null && oDsResTemp.Tables.Count > 0 && oDsResTemp.Tables[0].Rows.Count > 0)
                        {
                            // Clone copies only the schema; then the first matching row is
                            // imported and the loop breaks, so single mode preselects at most one
                            // user.
                            oDsUsersDetails = oDsResTemp.Clone();
                            DataRow[] drTemp = oDsResTemp.Tables[0].Select("PARM_ID = " + iParmID);
                            foreach (DataRow dr in drTemp)
                            {
                                oDsUsersDetails.Tables[0].ImportRow(dr);
                                break;
                            }
                        }
                    }
                    else
                    {
                        // In multi mode every row kept for this PARM_ID is merged in as the
                        // preselection.
                        oDsUsersDetails.Merge(oDsResTemp.Tables[0].Select("PARM_ID = " + iParmID));
                    }
                    oDsUsersDetails.AcceptChanges();
                }
                Search.CommomSearch oUsers = new Search.CommomSearch(ref oTools);

                // For report type 1 with sub-type 0 the search is bound to the chosen projects and
                // to the submission choice. Every other combination uses the general user search
                // below.
                if (iReportType == 1 && iTypeOfReport == 0)
                {

                    if (sProjectID.ToString() == string.Empty)
                    {
                        // Parameter 1 is read only while sProjectID is still empty; a project list
                        // set earlier by SelectProject or on focusing parameter 39 is used as is.
                        DataRow[] tempRow = oDs.Tables[0].Select("PARM_ID=" + 1 + " and REPORT_TYPE=" + iReportType + "");
                        if (tempRow.Length > 0)
                        {

                            if (!tempRow[0]["SELECTED_ID"].Equals("NULL") && !tempRow[0]["SELECTED_ID"].Equals(string.Empty))
                                sProjectID = tempRow[0]["SELECTED_ID"].ToString();
                        }
                    }

                    // Without a project the user gets an information message and the method
                    // returns; the finally block still runs.
                    if (sProjectID.ToString() == string.Empty)
                    {
                        System.Windows.Forms.MessageBox.Show("Select at least one project.", oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }

                    DataRow[] oDrDisType = null;
                    oDrDisType = oDs.Tables[0].Select("PARM_ID=" + 16 + "");
                    if (oDrDisType != null && oDrDisType.Length > 0)
                    {
                        // The lookup requires parameter 16's stored text to contain "Workflow
                        // Details". When the view has no row 16, no lookup runs and the
                        // preselected rows from oDsResTemp go on to be written as the result.
                        if (!oDrDisType[0]["SELECTED_VALUE"].ToString().Contains("Workflow Details"))
                        {
                            System.Windows.Forms.MessageBox.Show("Select 'Workflow Details' from submission details.", oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                            return;
                        }
                        if (oUsers.Get_SelectUsers( ref oDsUsersDetails, iReportType, iTypeOfReport, sProjectID, ref sErrUsers) < 0)
                            throw new Exception(sErrUsers);
                    }

                }
                else
                {
                    // The general search takes the preselection by ref and returns the chosen
                    // users in the same dataset.
                    if (oUsers.Get_SelectUsers( ref oDsUsersDetails, ref sErrUsers, false, (DataSet)null) < 0)
                        throw new Exception(sErrUsers);
                }
                
                // Cleared so the lists hold only this pick.
                sLoginName = string.Empty;
                sUserName = string.Empty;
                string sUserID = string.Empty;
                if (oDsUsersDetails != null && oDsUsersDetails.Tables.Count > 0 && oDsUsersDetails.Tables[0].Rows.Count > 0)
                {
                    // The column is added when missing so each chosen row can be tagged with its
                    // parameter and found again in oDsResTemp.
                    if (!oDsUsersDetails.Tables[0].Columns.Contains("PARM_ID"))
                    {
                        oDsUsersDetails.Tables[0].Columns.Add("PARM_ID", typeof(int));
                    }

                    // Single mode uses only the first row even if the search returned more, e.g.
                    // three rows give one user.
                    if (bIsSingle)
                    {   //Single

                        // Login names and user names are quoted after CompileSQL for use as SQL
                        // list items, e.g. rows u1 and u2 give "'u1','u2'" after the trailing
                        // comma is trimmed; the plain user names form the display text.
                        sLoginName = "'" + oTools.CompileSQL(oDsUsersDetails.Tables[0].Rows[0]["LOGIN_NAME"].ToString()) + "'" + ",";
                        sUserName = oDsUsersDetails.Tables[0].Rows[0]["USER_NAME"].ToString() + ",";
                        sUserID = "'" + oTools.CompileSQL(oDsUsersDetails.Tables[0].Rows[0]["USER_NAME"].ToString()) + "'" + ",";
                        oDsUsersDetails.Tables[0].Rows[0]["PARM_ID"] = iParmID;
                    }
                    else
                    {   //Multiple
                        foreach (DataRow dr in oDsUsersDetails.Tables[0].Rows)
                        {
                            sLoginName = sLoginName + "'" + oTools.CompileSQL(dr["LOGIN_NAME"].ToString()) + "'" + ",";
                            sUserName = sUserName + dr["USER_NAME"].ToString() + ",";
                            sUserID = sUserID + "'" + oTools.CompileSQL(dr["USER_NAME"].ToString()) + "'" + ",";
                            dr["PARM_ID"] = iParmID;
                        }
                    }
                    // This parameter's old rows are deleted and committed before the merge, so the
                    // same user is not kept twice and the rows of other parameters are left alone.
                    if (oDsResTemp != null && oDsResTemp.Tables.Count > 0 && oDsResTemp.Tables[0].Rows.Count > 0)
                    {
                        DataRow[] drExists = oDsResTemp.Tables[0].Select("PARM_ID = " + iParmID);
                        
                        if (drExists != null && drExists.Length > 0)
                        {
                            //Remove any rows if exists.
                            foreach (DataRow drdelete in drExists)
                            {
                                drdelete.Delete();
                            }
                            oDsResTemp.AcceptChanges();
                        }
                        //Merge the multiple dataset with the old dataset
                        oDsResTemp.Merge(oDsUsersDetails);
                    }
                    else
                    {
                        // With nothing kept yet, a copy is taken so later edits to oDsUsersDetails
                        // do not reach oDsResTemp.
                        oDsResTemp = oDsUsersDetails.Copy();
                    }
                    oDsResTemp.AcceptChanges();

                    // Each list ends with one trailing comma from the loop, which is removed; the
                    // checks avoid Substring on an empty string.
                    if (!sLoginName.Equals(string.Empty))
                    {
                        sLoginName = sLoginName.Substring(0, sLoginName.Length - 1);
                    }
                    if (!sUserName.Equals(string.Empty))
                    {
                        sUserName = sUserName.Substring(0, sUserName.Length - 1);
                    }

                    if (!sUserID.Equals(string.Empty))
                    {
                        sUserID = sUserID.Substring(0, sUserID.Length - 1);
                    }

                    oDrResult = oDs.Tables[0].Select("PARM_ID=" + iParmID + "");
                    oDrResult[0]["SELECTED_VALUE"] = sUserName.ToString();
                    // Report type 2, sub-type 1, parameter 90 stores the quoted user names as the
                    // id list; all other cases store the quoted login names.
                    if (iReportType == 2 && iTypeOfReport == 1 && iParmID == 90)
                    {
                        oDrResult[0]["SELECTED_ID"] = sUserID.ToString();
                    }
                    else
                    {
                        oDrResult[0]["SELECTED_ID"] = sLoginName.ToString();
                    }
                    oDrFieldDetails = oDtVariable.Select("PARM_ID=" + iParmID + "");
                    oDrFieldDetails[0]["SELECTION"] = sUserName.ToString();
                }

                else
                {
                    // With no users chosen the row is cleared, and oDsResTemp is set to null,
                    // which discards the kept users of every parameter, not only this one.
                    oDrResult = oDs.Tables[0].Select("PARM_ID=" + iParmID + "");
                    oDrResult[0]["SELECTED_VALUE"] = sUserName.ToString();
                    oDrResult[0]["SELECTED_ID"] = sLoginName.ToString();
                    oDrFieldDetails = oDtVariable.Select("PARM_ID=" + iParmID + "");
                    oDrFieldDetails[0]["SELECTION"] = sUserName.ToString();
                    oDsResTemp = null;
                }

            }
            catch (Exception Ex)
            {
                // Exceptions with an empty message are not shown, so a search that fails with no
                // text ends without a message box.
                if (Ex.Message.Length > 0)
                    System.Windows.Forms.MessageBox.Show(Ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            finally
            {
                oDrResult = null;
                oDrFieldDetails = null;
            }

        }
        /// <summary>
        /// Opens the project type search for parameter 2 and stores type ids as SELECTED_ID and
        /// descriptions as display text.
        /// </summary>
        private void SelectProjectType(int iParmID)
        {
            DataSet oDs1= new DataSet();
            string sErroPT = string.Empty;
            Search.CommomSearch oPTSearch = new Search.CommomSearch(ref oTools);
            DataRow[] oDrResult;
            DataRow[] oDrPT = null;
            bool bIsMultiMode = true;
            int iIsMultiMode = -1;

            try
            {
                // The search takes a multi-select flag, so IS_SINGLE 1 turns multi-select off.
                oDrPT = oDtVariable.Select("PARM_ID=" + iParmID + "");
                if (oDrPT != null && oDrPT.Length > 0)
                {
                    if (oDrPT[0]["IS_SINGLE"].ToString().Length > 0)
                        if (int.TryParse(oDrPT[0]["IS_SINGLE"].ToString(), out iIsMultiMode))
                            if (iIsMultiMode == 1)
                                bIsMultiMode = false;
                }

                // The current id list is passed by ref as the preselection; a negative result
                // raises the search's error text.
                if (oPTSearch.Get_OrderType(ref oDs1, ref sProjectTypeID, ref sErroPT, bIsMultiMode) < 0)
                    throw new Exception(sErroPT);

                sProjectTye = string.Empty;
                sProjectTypeID = string.Empty;

                if (oDs1 != null && oDs1.Tables.Count > 0 && oDs1.Tables[0].Rows.Count > 0)
                {
                    foreach (DataRow dr in oDs1.Tables[0].Rows)
                    {
                        // Each row adds its description and id followed by a comma, e.g. ids 3 and
                        // 5 give "3,5," before the trim below.
                        sProjectTye = sProjectTye + dr["ORDER_TYPE_DESC"].ToString() + ",";
                        sProjectTypeID = sProjectTypeID + dr["ORDER_TYPE_ID"].ToString() + ",";
                    }
                    if (!sProjectTye.Equals(string.Empty))
                    {
                        sProjectTye = sProjectTye.Substring(0, sProjectTye.Length - 1);
                    }

                    if (!sProjectTypeID.Equals(string.Empty))
                    {
                        sProjectTypeID = sProjectTypeID.Substring(0, sProjectTypeID.Length - 1);
                    }

                    oDrResult = oDs.Tables[0].Select("PARM_ID=" + iParmID + "");
                    oDrResult[0]["SELECTED_VALUE"] = sProjectTye.ToString();
                    oDrResult[0]["SELECTED_ID"] = sProjectTypeID.ToString();
                    oDrPT = oDtVariable.Select("PARM_ID=" + iParmID + "");
                    oDrPT[0]["SELECTION"] = sProjectTye.ToString();
                }
                else
                {
                    // Nothing chosen means the strings stay empty and the row is cleared.
                    oDrResult = oDs.Tables[0].Select("PARM_ID=" + iParmID + "");
                    oDrResult[0]["SELECTED_VALUE"] = sProjectTye.ToString();
                    oDrResult[0]["SELECTED_ID"] = sProjectTypeID.ToString();
                    oDrPT = oDtVariable.Select("PARM_ID=" + iParmID + "");
                    oDrPT[0]["SELECTION"] = sProjectTye.ToString();

                    oDrResult = null;
                }
            }
            catch (Exception Ex)
            {
                System.Windows.Forms.MessageBox.Show(Ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            finally
            {
                oDrResult = null;
                oDrPT = null;
            }

        }

        /// <summary>
        /// Opens the project search for parameter 1 and stores order numbers and ids. Once ids are
        /// chosen it also loads the workflow stages that the combo for parameter 39 offers.
        /// </summary>
        private void SelectProject(int iParmID)
        {
            DataSet oDs1 = new DataSet();
            string sErrMSg = string.Empty;
            Search.CommomSearch oProjects = new Search.CommomSearch(ref oTools);
            DataRow[] oDrResult;
            DataRow[] oDrProj = null;
            bool bHistoryMode = false;
            bool bIsMultiMode = true;
            int iIsMultiMode = -1;
            try
            {
                // The search takes a multi-select flag, so IS_SINGLE 1 turns multi-select off.
                oDrProj = oDtVariable.Select("PARM_ID=" + iParmID + "");
                if (oDrProj != null && oDrProj.Length > 0)
                {
                    if (oDrProj[0]["IS_SINGLE"].ToString().Length > 0)
                        if (int.TryParse(oDrProj[0]["IS_SINGLE"].ToString(), out iIsMultiMode))
                            if (iIsMultiMode == 1)
                                bIsMultiMode = false;
                }

                // The search reports through bHistoryMode whether the all-projects option was
                // taken, and takes the current sProjectID as the preselection.
                if (oProjects.Get_Order(ref oDs1, ref sProjectID, ref bHistoryMode, ref sErrMSg, bIsMultiMode, false) < 0)
                    throw new Exception(sErrMSg);

                sProjectNo = string.Empty;
                sProjectID = string.Empty;

                if (oDs1 != null && oDs1.Tables.Count > 0 && oDs1.Tables[0].Rows.Count > 0)
                {
                    foreach (DataRow dr in oDs1.Tables[0].Rows)
                    {
                        // Builds the number list and the id list in the same row order, each with
                        // a trailing comma that is trimmed below.
                        sProjectNo = sProjectNo + dr["ORDER_NO"].ToString() + ",";
                        sProjectID = sProjectID + dr["ORDER_ID"].ToString() + ",";
                    }
                    if (!sProjectNo.Equals(string.Empty))
                    {
                        sProjectNo = sProjectNo.Substring(0, sProjectNo.Length - 1);
                    }

                    if (!sProjectID.Equals(string.Empty))
                    {
                        sProjectID = sProjectID.Substring(0, sProjectID.Length - 1);
                    }

                    // In this mode only the display text changes; SELECTED_ID still gets the full
                    // id list returned by the search.
                    if (bHistoryMode)
                    {
                        sProjectNo = "All projects selected";
                    }

                    oDrResult = oDs.Tables[0].Select("PARM_ID=" + iParmID + "");
                    oDrResult[0]["SELECTED_VALUE"] = sProjectNo.ToString();
                    oDrResult[0]["SELECTED_ID"] = sProjectID.ToString();
                    oDrProj = oDtVariable.Select("PARM_ID=" + iParmID + "");
                    oDrProj[0]["SELECTION"] = sProjectNo.ToString();

                    // Stages are loaded as soon as projects are chosen, so oDsWF is ready when
                    // parameter 39 gains focus; a stage load error is raised and shown by the
                    // catch, after the project was already stored.
                    if (sProjectID.Length > 0)
                    {
                        if (!(WFStages(sProjectID, ref sErrMSg) == 1))
                        {
                            throw new Exception(sErrMSg);
                        }
                    }
                }
                else
                {
                    // No rows means nothing was picked, so the empty strings clear the row and no
                    // stages are loaded.
                    oDrResult = oDs.Tables[0].Select("PARM_ID=" + iParmID + "");
                    oDrResult[0]["SELECTED_VALUE"] = sProjectNo.ToString();
                    oDrResult[0]["SELECTED_ID"] = sProjectID.ToString();
                    oDrProj = oDtVariable.Select("PARM_ID=" + iParmID + "");
                    oDrProj[0]["SELECTION"] = sProjectNo.ToString();
                    oDrResult = null;
                }

            }
            catch (Exception Ex)
            {
                System.Windows.Forms.MessageBox.Show(Ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            finally
            {
                oDrResult = null;
                oDrProj = null;
            }

        }

        /// <summary>
        /// Select Values For the Parameters
        /// </summary>
        /// <param name="iParmID"></param>
        public void SelectValue(int iParmID)
        {
            try
            {
                // Commits the open cell editor first, so SELECTION already holds the new value
                // when it is read below.
                xtlVariablePM.PostEditor();
                DataRow[] oDRVariable = oDs.Tables[0].Select("PARM_ID=" + iParmID + "");
                DataRow[] oDrCurVariable = oDtVariable.Select("PARM_ID=" + iParmID + "");
                if (oDRVariable == null || oDrCurVariable == null) return;

                // SELECTED_VALUE always gets the shown text; SELECTED_ID gets the same text below
                // unless a mapping replaces it.
                oDRVariable[0]["SELECTED_VALUE"] = oDrCurVariable[0]["SELECTION"];



                // For parameter 15 only the part before the first space is kept and the time is
                // set to the end of the day, so "<date> 10:30:00 AM" becomes "<date> 11:59:59 PM"
                // in all three places.
                if (iParmID == 15)
                {
                    string[] DateTime = oDrCurVariable[0]["SELECTION"].ToString().Split(' ');
                    oDRVariable[0]["SELECTED_VALUE"] = DateTime[0] + " " + "11:59:59 PM";
                    oDrCurVariable[0]["SELECTION"] = DateTime[0] + " " + "11:59:59 PM";
                    oDRVariable[0]["SELECTION"] = DateTime[0] + " " + "11:59:59 PM";
                }

                // The default id is the text itself; each block below replaces it only for the
                // texts it lists, so any other text, including an empty one for most parameters,
                // is kept as its own id.
                oDRVariable[0]["SELECTED_ID"] = oDRVariable[0]["SELECTED_VALUE"].ToString();

                if (iParmID == 3)
                {
                    // Example: choosing "Completed" for parameter 3 gives SELECTED_ID 1, and an
                    // empty choice keeps the empty text as the id.
                    if (oDRVariable[0]["SELECTED_VALUE"].ToString().Equals("Work In Progress"))
                    {
                        oDRVariable[0]["SELECTED_ID"] = 0;

                    }
                    if (oDRVariable[0]["SELECTED_VALUE"].ToString().Equals("Completed"))
                    {
                        oDRVariable[0]["SELECTED_ID"] = 1;
                    }
                }

                if (iParmID == 9)
                {
                    // Example: "Outgoing" gives 1, "Incoming" 0 and "Both" 2.
                    if (oDRVariable[0]["SELECTED_VALUE"].ToString().Equals("Both"))
                    {
                        oDRVariable[0]["SELECTED_ID"] = 2;

                    }
                    if (oDRVariable[0]["SELECTED_VALUE"].ToString().Equals("Incoming"))
                    {
                        oDRVariable[0]["SELECTED_ID"] = 0;
                    }
                    if (oDRVariable[0]["SELECTED_VALUE"].ToString().Equals("Outgoing"))
                    {
                        oDRVariable[0]["SELECTED_ID"] = 1;
                    }
                }

                if (iParmID == 19)
                {
                    if (oDRVariable[0]["SELECTED_VALUE"].ToString().Equals("Both"))
                    {
                        oDRVariable[0]["SELECTED_ID"] = 2;
                    }
                    if (oDRVariable[0]["SELECTED_VALUE"].ToString().Equals("Document Task"))
                    {

                        oDRVariable[0]["SELECTED_ID"] = 1;
                    }
                    if (oDRVariable[0]["SELECTED_VALUE"].ToString().Equals("Non Document Task"))
                    {

                        oDRVariable[0]["SELECTED_ID"] = 0;
                    }
                }

                if (iParmID == 20)
                {
                    if (oDRVariable[0]["SELECTED_VALUE"].ToString().Equals("Both"))
                    {
                        oDRVariable[0]["SELECTED_ID"] = 2;
                    }
                    if (oDRVariable[0]["SELECTED_VALUE"].ToString().Equals("Linked"))
                    {
                        oDRVariable[0]["SELECTED_ID"] = 0;
                    }
                    if (oDRVariable[0]["SELECTED_VALUE"].ToString().Equals("Referred"))
                    {
                        oDRVariable[0]["SELECTED_ID"] = 1;
                    }
                }
                if (iParmID == 54)
                {
                    if (oDRVariable[0]["SELECTED_VALUE"].ToString().Equals("<All types>"))
                    {
                        oDRVariable[0]["SELECTED_ID"] = 2;
                    }
                    else if (oDRVariable[0]["SELECTED_VALUE"].ToString().Equals("With physical file"))
                    {
                        oDRVariable[0]["SELECTED_ID"] = 0;
                    }
                    else if (oDRVariable[0]["SELECTED_VALUE"].ToString().Equals("Without physical file"))

                    {
                        oDRVariable[0]["SELECTED_ID"] = 1;
                    }
                }
                if (iParmID == 121)
                {
                    // Only these two texts are mapped; the empty combo item keeps an empty id.
                    if (oDRVariable[0]["SELECTED_VALUE"].ToString().Equals("From WBS"))
                    {
                        oDRVariable[0]["SELECTED_ID"] = 0;
                    }
                    if (oDRVariable[0]["SELECTED_VALUE"].ToString().Equals("From Document Details"))
                    {
                        oDRVariable[0]["SELECTED_ID"] = 5;
                    }
                }
                if (iParmID == 40)
                {
                    if (oDRVariable[0]["SELECTED_VALUE"].ToString().Equals("From WBS"))
                    {
                        oDRVariable[0]["SELECTED_ID"] = 0;
                    }
                    if (oDRVariable[0]["SELECTED_VALUE"].ToString().Equals("Sending History"))
                    {
                        oDRVariable[0]["SELECTED_ID"] = 1;
                    }
                    if (oDRVariable[0]["SELECTED_VALUE"].ToString().Equals("Created On"))
                    {
                        oDRVariable[0]["SELECTED_ID"] = 2;
                    }
                    if (oDRVariable[0]["SELECTED_VALUE"].ToString().Equals("Released On"))
                    {
                        oDRVariable[0]["SELECTED_ID"] = 3;
                    }
                }

                if (iParmID == 41)
                {
                    if (oDRVariable[0]["SELECTED_VALUE"].ToString().Equals("From WBS"))
                    {
                        oDRVariable[0]["SELECTED_ID"] = 0;
                    }
                    if (oDRVariable[0]["SELECTED_VALUE"].ToString().Equals("Sending History"))
                    {
                        oDRVariable[0]["SELECTED_ID"] = 1;
                    }
                    if (oDRVariable[0]["SELECTED_VALUE"].ToString().Equals("Receive Back On"))
                    {
                        oDRVariable[0]["SELECTED_ID"] = 4;

                    }
                }

                if (iParmID == 42)
                {
                    if (oDRVariable[0]["SELECTED_VALUE"].ToString().Equals("From WBS"))
                    {
                        oDRVariable[0]["SELECTED_ID"] = 0;
                    }
                    if (oDRVariable[0]["SELECTED_VALUE"].ToString().Equals("Sending History"))
                    {
                        oDRVariable[0]["SELECTED_ID"] = 1;
                    }
                }

                if (iParmID == 43)
                {
                    // Besides the id, this choice sets the field iTypeOfReport, which later
                    // decides editability on focus and which users SelectUsers looks up.
                    if (oDRVariable[0]["SELECTED_VALUE"].ToString().Equals("Count"))
                    {
                        oDRVariable[0]["SELECTED_ID"] = 1;
                        iTypeOfReport = 1;

                    }
                    if (oDRVariable[0]["SELECTED_VALUE"].ToString().Equals("Date"))
                    {
                        oDRVariable[0]["SELECTED_ID"] = 0;
                        iTypeOfReport = 0;
                    }

                }

                if (iParmID == 46)
                {
                    // An empty choice counts as "Document" and resets the sub-type to 0.
                    if (oDRVariable[0]["SELECTED_VALUE"].ToString().Equals(""))
                    {
                        oDRVariable[0]["SELECTED_ID"] = 0;
                        iTypeOfReport = 0;

                    }
                    if (oDRVariable[0]["SELECTED_VALUE"].ToString().Equals("Document"))
                    {
                        oDRVariable[0]["SELECTED_ID"] = 0;
                        iTypeOfReport = 0;

                    }
                    if (oDRVariable[0]["SELECTED_VALUE"].ToString().Equals("Correspondence"))
                    {
                        oDRVariable[0]["SELECTED_ID"] = 1;
                        iTypeOfReport = 1;
                    }

                }

                //Document Deliverables Register
                if (iParmID == 119)
                {
                    // An empty choice counts as the first entry and gives sub-type 0; "Vendor
                    // Report" gives 2. Parameters 46 and 119 both write iTypeOfReport, so the one
                    // chosen last sets it.
                    if (oDRVariable[0]["SELECTED_VALUE"].ToString().Equals(""))
                    {
                        oDRVariable[0]["SELECTED_ID"] = 0;
                        iTypeOfReport = 0;

                    }
                    if (oDRVariable[0]["SELECTED_VALUE"].ToString().Equals("Document Deliverables Register"))
                    {
                        oDRVariable[0]["SELECTED_ID"] = 0;
                        iTypeOfReport = 0;

                    }
                    if (oDRVariable[0]["SELECTED_VALUE"].ToString().Equals("Squad Check Report"))
                    {
                        oDRVariable[0]["SELECTED_ID"] = 1;
                        iTypeOfReport = 1;
                    }
                    if (oDRVariable[0]["SELECTED_VALUE"].ToString().Equals("Vendor Report"))
                    {
                        oDRVariable[0]["SELECTED_ID"] = 2;
                        iTypeOfReport = 2;
                    }

                }

                if (iParmID == 47)
                {
                    if (oDRVariable[0]["SELECTED_VALUE"].ToString().Equals("Work In Progress"))
                    {
                        oDRVariable[0]["SELECTED_ID"] = 0;
                    }
                    if (oDRVariable[0]["SELECTED_VALUE"].ToString().Equals("Released"))
                    {
                        // Adding an int to a string gives the text "1,3", so "Released" stores a
                        // two-item list rather than a single number.
                        oDRVariable[0]["SELECTED_ID"] = 1 + "," + 3;
                    }

                }

                if (iParmID == 50)
                {
                    if (oDRVariable[0]["SELECTED_VALUE"].ToString().Equals("Show Latest Revision"))
                    {
                        oDRVariable[0]["SELECTED_ID"] = 0;
                    }
                    if (oDRVariable[0]["SELECTED_VALUE"].ToString().Equals("Show All Revisions"))
                    {
                        oDRVariable[0]["SELECTED_ID"] = 1;
                    }
                    if (oDRVariable[0]["SELECTED_VALUE"].ToString().Equals("Show Old Revisions"))
                    {
                        oDRVariable[0]["SELECTED_ID"] = 2;
                    }

                }
                if (iParmID == 137)
                {
                    if (oDRVariable[0]["SELECTED_VALUE"].ToString().Equals("Closed"))
                    {
                        oDRVariable[0]["SELECTED_ID"] = 0;
                    }
                    if (oDRVariable[0]["SELECTED_VALUE"].ToString().Equals("Open"))
                    {
                        oDRVariable[0]["SELECTED_ID"] = 1;
                    }
                    if (oDRVariable[0]["SELECTED_VALUE"].ToString().Equals("Open And Closed"))
                    {
                        oDRVariable[0]["SELECTED_ID"] = 2;
                    }

                }

                if (iParmID == 139)
                {
                    if (oDRVariable[0]["SELECTED_VALUE"].ToString().Equals("Created"))
                    {
                        oDRVariable[0]["SELECTED_ID"] = 0;
                    }
                    if (oDRVariable[0]["SELECTED_VALUE"].ToString().Equals("Submitted"))
                    {
                        oDRVariable[0]["SELECTED_ID"] = 1;
                    }
                    if (oDRVariable[0]["SELECTED_VALUE"].ToString().Equals("Approved"))
                    {
                        oDRVariable[0]["SELECTED_ID"] = 2;
                    }
                    if (oDRVariable[0]["SELECTED_VALUE"].ToString().Equals("Rejected"))
                    {
                        // "Rejected" maps to -1, not to the next number in the list.
                        oDRVariable[0]["SELECTED_ID"] = -1;
                    }

                }

                // Commits only oDtVariable; the oDs row changes stay pending until one of the
                // handlers that call oDs.AcceptChanges runs.
                oDtVariable.AcceptChanges();
            }
            catch (Exception Ex)
            {
                System.Windows.Forms.MessageBox.Show(Ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            finally
            { }
        }

        /// <summary>
        /// Fills the combo items from the stage names in oDsWF and turns on typing in the combo, so
        /// a stage can also be entered by hand.
        /// </summary>
        public void RefreshWF()
        {
            try
            {
                // Typing stays enabled only while parameter 39 is focused; for every other row the
                // focus handler sets DisableTextEditor again.
                repCMB.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
                repCMB.Items.Clear();

                if (oDsWF != null && oDsWF.Tables.Count > 0 && oDsWF.Tables[0].Rows.Count > 0)
                {
                    foreach (DataRow dr in oDsWF.Tables[0].Rows)
                    {
                        // Names are upper-cased, so the list shows them in capitals whatever case
                        // the database stores.
                        repCMB.Items.Add(dr["STAGE_NAME"].ToString().ToUpper());
                    }
                }

            }
            catch (Exception Ex)
            {
                System.Windows.Forms.MessageBox.Show(Ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            finally
            { }
        }

        /// <summary>
        /// Runs the customer search for parameter 52 and stores only the first returned customer's
        /// name and code. It has no handler of its own, so errors go to repIBtn_Click's catch.
        /// </summary>
        private void SelectCustomer(int iParmID)
        {
            DataRow[] oDrResult;
            DataSet oDs1= new DataSet();
            
            string sErrMSg = string.Empty;
            string sCustomerName = string.Empty;
            string sCustomerCode = string.Empty;
            Search.CommomSearch oCustomer = new Search.CommomSearch(ref oTools);
            // A negative result raises the search's error text, which repIBtn_Click then shows.
            if (oCustomer.Get_Customer(ref oDs1, ref sErrMSg) < 0)
                throw new Exception(sErrMSg);
            // Only row 0 is used even when several customers come back; with no rows both values
            // stay empty and the row is cleared.
            if (oDs1 != null && oDs1.Tables.Count > 0 && oDs1.Tables[0].Rows.Count > 0)
            {
                sCustomerName = oDs1.Tables[0].Rows[0]["NAME"].ToString();
                sCustomerCode = oDs1.Tables[0].Rows[0]["CUSTOMER_CODE"].ToString();
            }

            oDrResult = oDs.Tables[0].Select("PARM_ID=" + iParmID + "");
            oDrResult[0]["SELECTED_VALUE"] = sCustomerName.ToString();
            oDrResult[0]["SELECTED_ID"] = sCustomerCode.ToString();
            DataRow[] oDrCurVariable = oDtVariable.Select("PARM_ID=" + iParmID + "");
            oDrCurVariable[0]["SELECTION"] = sCustomerName.ToString();
        }


        /// <summary>
        /// Runs the SQL stored in the parameter's definition row, shows the result in
        /// frmCommonSearch, and stores the chosen ids and values. Parameter 132 reaches this method
        /// from repIBtn_Click.
        /// </summary>
        private void ExecuteCustomInputs(string sQuery ,int iParamID)
        {
            string[] saCustomInputs = null;
            string sErrMSg = string.Empty;
            string sSelectedValues = string.Empty;
            string sSelectedIDs = string.Empty;
            DataSet oDs1 = new DataSet();
            DataRow[] oDrLOV;
            DataRow[] oDrCriMatch;
            // Reset on each call so an earlier single-mode setting does not carry over.
            IsSingle = false;
            int IsSingleMode=0;
            // A row with no SQL opens nothing and changes nothing.
            if (sQuery != string.Empty)
            {
                saCustomInputs = new string[1];
                // Same "*," prefix form as every other GetData call in this form.
                saCustomInputs[0] = "*," + sQuery;

                // A failed query ends the method without a message, since no error handling wraps
                // this call.
                if (oTools.GetData(oTools.Native, saCustomInputs, ref oDs1, ref sErrMSg) > 0)
                {
                    
                    oDrLOV = oDs.Tables[0].Select("PARM_ID=" + iParamID + "");

                    if (oDrLOV != null && oDrLOV.Length > 0)
                    {
                        // As in SelectUsers, the flag is read from oDs, so the stored view setting
                        // decides; only 1 means single selection.
                        if (oDrLOV[0]["IS_SINGLE"].ToString().Length > 0)
                            if (int.TryParse(oDrLOV[0]["IS_SINGLE"].ToString(), out IsSingleMode))
                                if (IsSingleMode == 1)
                                    IsSingle = true;
                    }

                    // The locals passed in start empty on every call, so this search opens without
                    // a preselection, and the whole oDs goes along with the query result.
                    Reports.SPBR.frmCommonSearch oSearch = new Reports.SPBR.frmCommonSearch(ref oTools, oDs, ref oDs1,ref sSelectedIDs, ref sSelectedValues,IsSingle );
                    

                    oSearch.ShowDialog();
                    sSelectedValues = oSearch.sSelectedValues;
                    sSelectedIDs = oSearch.sSelectedIDs;
                    // Written without checking for a cancelled dialog; whatever the search leaves
                    // in its fields, possibly empty strings, replaces the earlier choice.
                    oDrLOV[0]["SELECTED_ID"] = sSelectedIDs.ToString();
                    oDrLOV[0]["SELECTED_VALUE"] = sSelectedValues.ToString();
                    oDrCriMatch = oDtVariable.Select("PARM_ID=" + iParamID + "");
                    oDrCriMatch[0]["SELECTION"] = sSelectedValues.ToString();
                    // Both tables are committed so the new values are not held as pending changes.
                    oDtVariable.AcceptChanges();
                    oDs.AcceptChanges();
                    // Also writes the focused node's cell directly so the grid shows the new text
                    // at once.
                    xtlVariablePM.Selection[0]["SELECTION"] = sSelectedValues.ToString();
                    
                }

            }
        }

        /// <summary>
        /// Frm Querys load.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void frmVariableParameter_Load(object sender, EventArgs e)
        {
            string sErrMsg = string.Empty;
            Shared.CWEIManager oEDMSManager = null;
            object oParent = null;
            try
            {

                // Must run first: every other handler reads oDs.Tables[0] and oDtVariable, which
                // only exist after FillData.
                FillData();


                // Focusing the grid lets the first row's focus handling run so an editor is ready.
                xtlVariablePM.Focus();
                oEDMSManager = new Shared.CWEIManager(ref oTools);
                oParent = this;
                string sSource = string.Empty;
                if (oEDMSManager.Initialise("Reports.dll", "frmVariableParameter", ref oParent, ref sSource) == 1)
                { }
            }
            catch (Exception Ex)
            {
                System.Windows.Forms.MessageBox.Show(Ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            finally
            { }
        }


        /// <summary>
        /// Functionality for focused node changed event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void xtlVariablePM_FocusedNodeChanged(object sender, FocusedNodeChangedEventArgs e)
        {
            DataRow[] oDrFieldDetails = null;

            DataRow[] oDrDisType = null;

            try
            {
                // This object is used only to load sheet sizes for parameter 60.
                cCustomReports oCR = new cCustomReports(ref oTools);
                oDrDisType = oDs.Tables[0].Select("PARM_ID=" + 46 + "");
                if (oDrDisType != null && oDrDisType.Length > 0)
                {
                    // Blank and "NULL" keep the current iTypeOfReport; any other text must be a
                    // number or Convert.ToInt32 throws into the catch.
                    if (oDrDisType[0]["SELECTED_ID"].ToString().Length > 0 && oDrDisType[0]["SELECTED_ID"].ToString().Trim() != "NULL")
                        iTypeOfReport = Convert.ToInt32(oDrDisType[0]["SELECTED_ID"].ToString());
                }

            // With no selected node the handler does nothing, which keeps the Selection[0] reads
            // below from failing.
            if (xtlVariablePM.Selection.Count > 0)

            {

                //Report Type - DMS

                if (iReportType == 1)
                {

                    // Nodes[0] is the first row of the grid, so these checks compare against
                    // whatever text that row shows, and are met only when its text is "Vendor
                    // Report" or "Squad Check Report".
                    if (Convert.ToInt32(xtlVariablePM.Selection[0]["PARM_ID"].ToString()) == 25 && (xtlVariablePM.Nodes[0]["SELECTION"]).ToString() == "Vendor Report")
                    {
                        if (Convert.ToInt32(xtlVariablePM.Selection[0]["PARM_ID"].ToString()) == 25)
                        {
                            tlcValue.OptionsColumn.AllowEdit = true;
                        }
                        else
                        {
                            tlcValue.OptionsColumn.AllowEdit = false;
                        }
                    }

                    else if (Convert.ToInt32(xtlVariablePM.Selection[0]["PARM_ID"].ToString()) == 35 && (xtlVariablePM.Nodes[0]["SELECTION"]).ToString() == "Squad Check Report")
                    {
                        if (Convert.ToInt32(xtlVariablePM.Selection[0]["PARM_ID"].ToString()) == 35)
                        {
                            tlcValue.OptionsColumn.AllowEdit = true;
                        }
                        else
                        {
                            tlcValue.OptionsColumn.AllowEdit = false;
                        }
                    }
                    else
                    {
                        tlcValue.OptionsColumn.AllowEdit = true;
                        // For other rows of a DMS view both the value column and the name column
                        // are set editable.
                        tlcRepPM.OptionsColumn.AllowEdit = true;
                    }
                }

                    //Correspondence Report
                if (iReportType == 2)
                {
                    // For correspondence views with sub-type 0, the listed parameter ids get a
                    // read-only value column and every other row is editable; a non-zero sub-type
                    // makes the column editable again further down.
                    if (iTypeOfReport == 0)
                    {
                        if (((Convert.ToInt32(xtlVariablePM.Selection[0]["PARM_ID"].ToString()) == 9 ||
                            (Convert.ToInt32(xtlVariablePM.Selection[0]["PARM_ID"].ToString()) == 81) ||
                            (Convert.ToInt32(xtlVariablePM.Selection[0]["PARM_ID"].ToString()) == 82) ||
                            (Convert.ToInt32(xtlVariablePM.Selection[0]["PARM_ID"].ToString()) == 83) ||
                            (Convert.ToInt32(xtlVariablePM.Selection[0]["PARM_ID"].ToString()) == 84) ||
                            (Convert.ToInt32(xtlVariablePM.Selection[0]["PARM_ID"].ToString()) == 85) ||
                            (Convert.ToInt32(xtlVariablePM.Selection[0]["PARM_ID"].ToString()) == 86) ||
                            (Convert.ToInt32(xtlVariablePM.Selection[0]["PARM_ID"].ToString()) == 87) ||
                            (Convert.ToInt32(xtlVariablePM.Selection[0]["PARM_ID"].ToString()) == 88) ||
                            (Convert.ToInt32(xtlVariablePM.Selection[0]["PARM_ID"].ToString()) == 89) ||
                            (Convert.ToInt32(xtlVariablePM.Selection[0]["PARM_ID"].ToString()) == 90) ||
                            (Convert.ToInt32(xtlVariablePM.Selection[0]["PARM_ID"].ToString()) == 91) ||
                            (Convert.ToInt32(xtlVariablePM.Selection[0]["PARM_ID"].ToString()) == 92) ||
                            (Convert.ToInt32(xtlVariablePM.Selection[0]["PARM_ID"].ToString()) == 93) ||
                            (Convert.ToInt32(xtlVariablePM.Selection[0]["PARM_ID"].ToString()) == 89) ||
                            (Convert.ToInt32(xtlVariablePM.Selection[0]["PARM_ID"].ToString()) == 94) ||
                            (Convert.ToInt32(xtlVariablePM.Selection[0]["PARM_ID"].ToString()) == 95) ||
                            (Convert.ToInt32(xtlVariablePM.Selection[0]["PARM_ID"].ToString()) == 96) ||
                            (Convert.ToInt32(xtlVariablePM.Selection[0]["PARM_ID"].ToString()) == 97) ||
                            (Convert.ToInt32(xtlVariablePM.Selection[0]["PARM_ID"].ToString()) == 98) ||
                            (Convert.ToInt32(xtlVariablePM.Selection[0]["PARM_ID"].ToString()) == 99) ||
                            (Convert.ToInt32(xtlVariablePM.Selection[0]["PARM_ID"].ToString()) == 100) ||
                            (Convert.ToInt32(xtlVariablePM.Selection[0]["PARM_ID"].ToString()) == 101) ||
                            (Convert.ToInt32(xtlVariablePM.Selection[0]["PARM_ID"].ToString()) == 102))) ||
                            (Convert.ToInt32(xtlVariablePM.Selection[0]["PARM_ID"].ToString()) == 8))

                            tlcValue.OptionsColumn.AllowEdit = false;
                        else
                            tlcValue.OptionsColumn.AllowEdit = true;
                    }
                }
                // SELECTION_TYPE 3 means a combo: each id block below clears the items before
                // adding its own fixed list, so lists of other rows do not pile up. Blocks that
                // add an empty first item let the user clear the choice.
                if (xtlVariablePM.Selection[0]["SELECTION_TYPE"].ToString().Equals(3.ToString()))
                {
                    if (xtlVariablePM.Selection[0]["PARM_ID"].ToString() != string.Empty && Convert.ToInt32(xtlVariablePM.Selection[0]["PARM_ID"].ToString()) == 9)
                    {
                        repCMB.Items.Clear();
                        repCMB.Items.Add("Both");
                        repCMB.Items.Add("Incoming");
                        repCMB.Items.Add("Outgoing");
                    }
                    //Workflow Report
                    if (xtlVariablePM.Selection[0]["PARM_ID"].ToString() != string.Empty && Convert.ToInt32(xtlVariablePM.Selection[0]["PARM_ID"].ToString()) == 3)
                    {
                        repCMB.Items.Clear();
                        repCMB.Items.Add(string.Empty);
                        repCMB.Items.Add("Work In Progress");
                        repCMB.Items.Add("Completed");
                    }
                    if (xtlVariablePM.Selection[0]["PARM_ID"].ToString() != string.Empty && Convert.ToInt32(xtlVariablePM.Selection[0]["PARM_ID"].ToString()) == 19)
                    {
                        repCMB.Items.Clear();
                        repCMB.Items.Add("Both");
                        repCMB.Items.Add("Document Task");
                        repCMB.Items.Add("Non Document Task");
                    }
                    if (xtlVariablePM.Selection[0]["PARM_ID"].ToString() != string.Empty && Convert.ToInt32(xtlVariablePM.Selection[0]["PARM_ID"].ToString()) == 20)
                    {
                        repCMB.Items.Clear();
                        repCMB.Items.Add("Both");
                        repCMB.Items.Add("Linked");
                        repCMB.Items.Add("Referred");
                    }
                    //wbs selections
                    if (xtlVariablePM.Selection[0]["PARM_ID"].ToString() != string.Empty && Convert.ToInt32(xtlVariablePM.Selection[0]["PARM_ID"].ToString()) == 121)
                    {
                        repCMB.Items.Clear();
                        repCMB.Items.Add(string.Empty);
                        repCMB.Items.Add("From WBS");
                        repCMB.Items.Add("From Document Details");
                    }

                    if (xtlVariablePM.Selection[0]["PARM_ID"].ToString() != string.Empty && Convert.ToInt32(xtlVariablePM.Selection[0]["PARM_ID"].ToString()) == 40)
                    {
                        repCMB.Items.Clear();
                        repCMB.Items.Add(string.Empty);
                        repCMB.Items.Add("From WBS");
                        repCMB.Items.Add("Sending History");
                        repCMB.Items.Add("Created On");
                        repCMB.Items.Add("Released On");
                    }
                    if (xtlVariablePM.Selection[0]["PARM_ID"].ToString() != string.Empty && Convert.ToInt32(xtlVariablePM.Selection[0]["PARM_ID"].ToString()) == 41)
                    {
                        repCMB.Items.Clear();
                        repCMB.Items.Add(string.Empty);
                        repCMB.Items.Add("From WBS");
                        repCMB.Items.Add("Sending History");
                        repCMB.Items.Add("Receive Back On");
                    }
                    if (xtlVariablePM.Selection[0]["PARM_ID"].ToString() != string.Empty && Convert.ToInt32(xtlVariablePM.Selection[0]["PARM_ID"].ToString()) == 42)
                    {
                        repCMB.Items.Clear();
                        repCMB.Items.Add(string.Empty);
                        repCMB.Items.Add("From WBS");
                        repCMB.Items.Add("Sending History");
                    }
                    if (xtlVariablePM.Selection[0]["PARM_ID"].ToString() != string.Empty && Convert.ToInt32(xtlVariablePM.Selection[0]["PARM_ID"].ToString()) == 43)
                    {
                        repCMB.Items.Clear();
                        repCMB.Items.Add("Count");
                        repCMB.Items.Add("Date");
                    }
                    // The texts added here are the ones SelectValue maps to codes, so changing an
                    // item text also needs the matching change there.
                    if (Convert.ToInt32(xtlVariablePM.Selection[0]["PARM_ID"].ToString()) == 46)
                    {
                        repCMB.Items.Clear();
                        repCMB.Items.Add("Document");
                        repCMB.Items.Add("Correspondence");
                    }
                    if (Convert.ToInt32(xtlVariablePM.Selection[0]["PARM_ID"].ToString()) == 119)
                    {
                        repCMB.Items.Clear();
                        repCMB.Items.Add("Document Deliverables Register");
                        repCMB.Items.Add("Squad Check Report");
                        repCMB.Items.Add("Vendor Report");
                    }
                    if (Convert.ToInt32(xtlVariablePM.Selection[0]["PARM_ID"].ToString()) == 47)
                    {
                        repCMB.Items.Clear();
                        repCMB.Items.Add(string.Empty);
                        repCMB.Items.Add("Work In Progress");
                        repCMB.Items.Add("Released");
                    }
                    if (Convert.ToInt32(xtlVariablePM.Selection[0]["PARM_ID"].ToString()) == 50)
                    {
                        repCMB.Items.Clear();
                        repCMB.Items.Add("Show Latest Revision");
                        repCMB.Items.Add("Show All Revisions");
                        repCMB.Items.Add("Show Old Revisions");
                    }
                    if (Convert.ToInt32(xtlVariablePM.Selection[0]["PARM_ID"].ToString()) == 137) // RFI TAT
                    {
                        repCMB.Items.Clear();
                        repCMB.Items.Add("Closed");
                        repCMB.Items.Add("Open");
                        repCMB.Items.Add("Open And Closed");
                    }

                    if (Convert.ToInt32(xtlVariablePM.Selection[0]["PARM_ID"].ToString()) == 133) // S-Curve
                    {
                        repCMB.Items.Clear();
                        repCMB.Items.Add(string.Empty);
                        repCMB.Items.Add("PLANNED START");
                        repCMB.Items.Add("PLANNED FIRST ISSUE");
                        repCMB.Items.Add("PLANNED FINAL ISSUE");
                    }
                    if (Convert.ToInt32(xtlVariablePM.Selection[0]["PARM_ID"].ToString()) == 134) // S-Curve
                    {
                        repCMB.Items.Clear();
                        repCMB.Items.Add("PLANNED");
                        repCMB.Items.Add("FORECAST");
                    }

                    if (Convert.ToInt32(xtlVariablePM.Selection[0]["PARM_ID"].ToString()) == 139) // Submittal log report
                    {
                        repCMB.Items.Clear();
                        repCMB.Items.Add(string.Empty);
                        repCMB.Items.Add("Created");
                        repCMB.Items.Add("Submitted");
                        repCMB.Items.Add("Approved");
                        repCMB.Items.Add("Rejected");
                    }

                    // Parameter 39 is filled with workflow stages for the projects stored in
                    // parameter 1. The project list read here also replaces the field sProjectID
                    // that SelectUsers relies on.
                    if (xtlVariablePM.Selection[0]["PARM_ID"].ToString() != string.Empty && Convert.ToInt32(xtlVariablePM.Selection[0]["PARM_ID"].ToString()) == 39)
                    {
                        string sErrorMSG = string.Empty;
                        DataRow[] oDRTmp = null;


                        if (oDs != null && oDs.Tables.Count > 0 && oDs.Tables[0].Rows.Count > 0)
                        {

                            oDRTmp = oDs.Tables[0].Select("PARM_ID=" + 1 + "");
                            if (!(oDRTmp == null) && !(oDRTmp.Length < 1))
                            {
                                sProjectID = oDRTmp[0]["SELECTED_ID"].ToString();
                                if (!(sProjectID.Equals("NULL") || sProjectID.Equals(String.Empty)))
                                {
                                    // A failed stage load raises its message and the catch shows
                                    // and logs it.
                                    if (!(WFStages(sProjectID, ref sErrorMSG) == 1))
                                    {
                                        throw new Exception(sErrorMSG);
                                    }
                                    else
                                    {
                                        RefreshWF();
                                    }
                                }
                            }
                        }
                        // This call always runs, so with no project stored the combo shows the
                        // stages from the last successful load, or nothing.
                        RefreshWF();


                    }

                    if (Convert.ToInt32(xtlVariablePM.Selection[0]["PARM_ID"].ToString()) == 54)
                    {
                        repCMB.Items.Clear();
                        repCMB.Items.Add("With physical file");
                        repCMB.Items.Add("Without physical file");
                        repCMB.Items.Add("<All types>");
                    }
                    if (((Convert.ToInt32(xtlVariablePM.Selection[0]["PARM_ID"].ToString()) == 75) ||
                    (Convert.ToInt32(xtlVariablePM.Selection[0]["PARM_ID"].ToString()) == 77) || (Convert.ToInt32(xtlVariablePM.Selection[0]["PARM_ID"].ToString()) == 76) ||
                    (Convert.ToInt32(xtlVariablePM.Selection[0]["PARM_ID"].ToString()) == 74) || (Convert.ToInt32(xtlVariablePM.Selection[0]["PARM_ID"].ToString()) == 78) ||
                    (Convert.ToInt32(xtlVariablePM.Selection[0]["PARM_ID"].ToString()) == 81)) || (Convert.ToInt32(xtlVariablePM.Selection[0]["PARM_ID"].ToString()) == 91))
                    {
                        repCMB.Items.Clear();
                        repCMB.Items.Add(string.Empty);
                        repCMB.Items.Add("Yes");
                        repCMB.Items.Add("No");
                    }
                    // Sheet sizes are loaded once and cached in oDsSheetSize; later focuses reuse
                    // the cache and no query runs.
                    if (Convert.ToInt32(xtlVariablePM.Selection[0]["PARM_ID"].ToString()) == 60)
                    {
                        repCMB.Items.Clear();
                        
                        if (oDsSheetSize != null && oDsSheetSize.Tables.Count > 0 && oDsSheetSize.Tables[0].Rows.Count > 0)
                        {
                            foreach (DataRow drt in oDsSheetSize.Tables[0].Rows)
                            {
                                repCMB.Items.Add(drt["SHT_DESC"]);
                            }
                            // A blank item is added after the sizes so the user can clear the
                            // choice.
                            repCMB.Items.Add(string.Empty);
                        }
                        else
                        {
                            // A result above zero means the sizes loaded; otherwise the combo
                            // stays empty.
                            if (oCR.CollectSheetSize(ref oDsSheetSize) > 0)
                            {
                                if (oDsSheetSize != null && oDsSheetSize.Tables.Count > 0 && oDsSheetSize.Tables[0].Rows.Count > 0)
                                {
                                    foreach (DataRow drt in oDsSheetSize.Tables[0].Rows)
                                    {
                                        repCMB.Items.Add(drt["SHT_DESC"]);
                                    }
                                    repCMB.Items.Add(string.Empty);
                                }
                            }

                        }
                    }
                    else if (Convert.ToInt32(xtlVariablePM.Selection[0]["PARM_ID"].ToString()) == 136)
                    {
                        repCMB.Items.Clear();
                        repCMB.Items.Add("Vertical");
                        repCMB.Items.Add("Horizontal");
                    }
                    else if (Convert.ToInt32(xtlVariablePM.Selection[0]["PARM_ID"].ToString()) == 135)
                    {
                        repCMB.Items.Clear();
                        repCMB.Items.Add(string.Empty);
                        repCMB.Items.Add("Yes");
                        repCMB.Items.Add("No");
                    }
                    // The combo is set on the column by field name, so it applies to every row
                    // until another row changes it again on focus.
                    xtlVariablePM.Columns["SELECTION"].ColumnEdit = repCMB;
                }
                else if (xtlVariablePM.Selection[0]["SELECTION_TYPE"].ToString().Equals(4.ToString()))
                {
                    // Type 4 rows get the button editor, whose click goes to repIBtn_Click and the
                    // picker helpers.
                    xtlVariablePM.Columns["SELECTION"].ColumnEdit = repIBtn;
                }
                else if (xtlVariablePM.Selection[0]["SELECTION_TYPE"].ToString().Equals(2.ToString()))
                {
                    // Type 2 rows get the date editor; its change goes through
                    // repDate_DateTimeChanged into SelectValue.
                    xtlVariablePM.Columns["SELECTION"].ColumnEdit = repDate;
                }
                else if (xtlVariablePM.Selection[0]["SELECTION_TYPE"].ToString().Equals(0.ToString()))
                {
                    xtlVariablePM.Columns["SELECTION"].ColumnEdit = repTXT;
                    // Type 0 rows get free text, made writable here; repTXT_Validating copies the
                    // text into oDs.
                    repTXT.ReadOnly = false;
                }
                else if (xtlVariablePM.Selection[0]["SELECTION_TYPE"].ToString().Equals(5.ToString()))
                {
                    // Type 5 rows get the spin editor, whose value repInupd_EditValueChanged
                    // writes to oDs. Any other type keeps the editor the column had before.
                    xtlVariablePM.Columns["SELECTION"].ColumnEdit = repInupd;
                    repInupd.ReadOnly = false;
                }
                if (iTypeOfReport == 0)
                {
                    // Typing in the combo is turned off again for every parameter except 39, which
                    // RefreshWF made typeable.
                    if (!(Convert.ToInt32(xtlVariablePM.Selection[0]["PARM_ID"].ToString()) == 39))
                        repCMB.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
                }
                else
                {
                    if (!(Convert.ToInt32(xtlVariablePM.Selection[0]["PARM_ID"].ToString()) == 39))
                    {
                        repCMB.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
                    }

                    //allow data edit

                    tlcValue.OptionsColumn.AllowEdit = true;
                }
            }
            }
            catch (Exception Ex)
            {
                // The message is shown before logging, and the log call is wrapped so a logging
                // failure cannot escape the handler.
                System.Windows.Forms.MessageBox.Show(Ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                try
                {
                    oTools.ErrorLog(Ex.ToString(), Ex.Message, "xtlVariablePM_FocusedNodeChanged", this.Name, "Custom Reports");
                }
                catch
                { }
            }
            finally
            {
            
            }
        }

        /// <summary>
        /// When repIBtn is clicked...
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void repIBtn_Click(object sender, EventArgs e)
        {
            try
            {
                //Click Event - System Review Reports
                if(xtlVariablePM.Selection[0]["PARM_ID"].ToString() != string.Empty && Convert.ToInt32(xtlVariablePM.Selection[0]["PARM_ID"].ToString())==1)
                {
                    // Also loads the workflow stages used later by parameter 39.
                    SelectProject(1);
                }
                //Report Type - DMS, Correspondense
                if (xtlVariablePM.Selection[0]["PARM_ID"].ToString() != string.Empty && Convert.ToInt32(xtlVariablePM.Selection[0]["PARM_ID"].ToString()) == 2)
                {
                    SelectProjectType(2);
                }
                //Find user login - DMS, Correspondense
                if (xtlVariablePM.Selection[0]["PARM_ID"].ToString() != string.Empty && Convert.ToInt32(xtlVariablePM.Selection[0]["PARM_ID"].ToString()) == 8)
                {
                    // Parameters 8, 61, 65, 68, 71, 90, 102 and 128 all go through SelectUsers,
                    // which keeps a separate user list per id in oDsResTemp.
                    SelectUsers(8);
                }
                //Document Revisions with Signature Status - DMS, Correspondense
                if (xtlVariablePM.Selection[0]["PARM_ID"].ToString() != string.Empty && Convert.ToInt32(xtlVariablePM.Selection[0]["PARM_ID"].ToString()) == 10)
                {
                    // The row written here is read by SelectCustomproperty for category 2.
                    SelectDocGenealogy(10);
                }
                // Area - DMS, Correspondense
                if (xtlVariablePM.Selection[0]["PARM_ID"].ToString() != string.Empty && Convert.ToInt32(xtlVariablePM.Selection[0]["PARM_ID"].ToString()) == 12)
                {
                    SelectArea(12);
                }
                // Planning Template - DMS, Correspondense
                if (xtlVariablePM.Selection[0]["PARM_ID"].ToString() != string.Empty && Convert.ToInt32(xtlVariablePM.Selection[0]["PARM_ID"].ToString()) == 13)
                {
                    SelectPlaningTemplate(13);
                }
                //Task Genealogy - DMS, Correspondense
                if (xtlVariablePM.Selection[0]["PARM_ID"].ToString() != string.Empty && Convert.ToInt32(xtlVariablePM.Selection[0]["PARM_ID"].ToString()) == 14)
                {
                    SelectTskGenealogy(14);
                }
                //Submission Details - DMS, Correspondense
                if (xtlVariablePM.Selection[0]["PARM_ID"].ToString() != string.Empty && Convert.ToInt32(xtlVariablePM.Selection[0]["PARM_ID"].ToString()) == 16)
                {
                    // Its choice decides whether parameter 39 can be typed into and whether the
                    // project-bound user lookup in SelectUsers may run.
                    SelectSubmission(16);
                }
                //System - DMS, Correspondense
                if (xtlVariablePM.Selection[0]["PARM_ID"].ToString() != string.Empty && Convert.ToInt32(xtlVariablePM.Selection[0]["PARM_ID"].ToString()) == 17)
                {
                    SelectSystem(17);
                }
                //Task Status - DMS, Correspondense
                if (xtlVariablePM.Selection[0]["PARM_ID"].ToString() != string.Empty && Convert.ToInt32(xtlVariablePM.Selection[0]["PARM_ID"].ToString()) == 18)
                {
                    SelectTaskStatus(18);
                }
                //Document Origin - DMS, Correspondense
                if (xtlVariablePM.Selection[0]["PARM_ID"].ToString() != string.Empty && Convert.ToInt32(xtlVariablePM.Selection[0]["PARM_ID"].ToString()) == 22)
                {
                    // The code list stored here is what SelectOriginName requires before parameter
                    // 45 can be filled.
                    SelectDocOrigin(22);
                }
                //ARC - DMS, Correspondense
                if (xtlVariablePM.Selection[0]["PARM_ID"].ToString() != string.Empty && Convert.ToInt32(xtlVariablePM.Selection[0]["PARM_ID"].ToString()) == 23)
                {
                    SelectARC(23);
                }
                //ASC - DMS, Correspondense
                if (xtlVariablePM.Selection[0]["PARM_ID"].ToString() != string.Empty && Convert.ToInt32(xtlVariablePM.Selection[0]["PARM_ID"].ToString()) == 24)
                {
                    SelectASC(24);
                }
                //Vendor select from project - DMS, Correspondense
                if (xtlVariablePM.Selection[0]["PARM_ID"].ToString() != string.Empty && Convert.ToInt32(xtlVariablePM.Selection[0]["PARM_ID"].ToString()) == 25)
                {
                    SelectVendor(25);
                }
                //Interim Stages - DMS, Correspondense
                if (xtlVariablePM.Selection[0]["PARM_ID"].ToString() != string.Empty && Convert.ToInt32(xtlVariablePM.Selection[0]["PARM_ID"].ToString()) == 21)
                {
                    SelectIntrim(21);
                }
                //Select task name from task name field - DMS, Correspondense
                if (xtlVariablePM.Selection[0]["PARM_ID"].ToString() != string.Empty && Convert.ToInt32(xtlVariablePM.Selection[0]["PARM_ID"].ToString()) == 35)
                {
                    SelectTaskName(35);
                }
                //Select values from Col.Disipline - Task Report - DMS, Correspondense
                if(xtlVariablePM.Selection[0]["PARM_ID"].ToString() != string.Empty && Convert.ToInt32(xtlVariablePM.Selection[0]["PARM_ID"].ToString()) == 38)
                {
                    // The discipline codes stored here are read by SelectActivity for parameters
                    // 44, 141 and 142.
                    SelectDiscipline(38);
                }
                //Select Activity from From activity field - DMS, Correspondense
                if (xtlVariablePM.Selection[0]["PARM_ID"].ToString() != string.Empty && Convert.ToInt32(xtlVariablePM.Selection[0]["PARM_ID"].ToString()) == 44)
                {
                    // Parameters 44 and 141 both go to SelectActivity, which writes both rows, so
                    // picking either keeps the two in step.
                    SelectActivity(44);
                }
                //Select Activity from From activity4 field - DMS, Correspondense
                if (xtlVariablePM.Selection[0]["PARM_ID"].ToString() != string.Empty && Convert.ToInt32(xtlVariablePM.Selection[0]["PARM_ID"].ToString()) == 141)
                {
                    SelectActivity(141);
                }
                //Select Sub Activity from Sub Activity field - DMS, Correspondense
                if (xtlVariablePM.Selection[0]["PARM_ID"].ToString() != string.Empty && Convert.ToInt32(xtlVariablePM.Selection[0]["PARM_ID"].ToString()) == 142)
                {
                    SelectActivity(142);
                }
                if (xtlVariablePM.Selection[0]["PARM_ID"].ToString() != string.Empty && Convert.ToInt32(xtlVariablePM.Selection[0]["PARM_ID"].ToString()) == 45)
                {
                    // The -1 result after a failure is not used here; SelectOriginName has already
                    // shown its message.
                    SelectOriginName(45);
                }

                if (xtlVariablePM.Selection[0]["PARM_ID"].ToString() != string.Empty && Convert.ToInt32(xtlVariablePM.Selection[0]["PARM_ID"].ToString()) == 48)
                {
                    SelectLCS(48);
                }
                if (xtlVariablePM.Selection[0]["PARM_ID"].ToString() != string.Empty && Convert.ToInt32(xtlVariablePM.Selection[0]["PARM_ID"].ToString()) == 49)
                {
                    SelectCustomproperty(49);
                }
                if (xtlVariablePM.Selection[0]["PARM_ID"].ToString() != string.Empty && Convert.ToInt32(xtlVariablePM.Selection[0]["PARM_ID"].ToString()) == 138)
                {
                    SelectCustomproperty(138);
                }
                //Select Create User - DMS
                if (Convert.ToInt32(xtlVariablePM.Selection[0]["PARM_ID"].ToString()) == 61)
                {
                    SelectUsers(61);
                }
                //Upload User
                if (Convert.ToInt32(xtlVariablePM.Selection[0]["PARM_ID"].ToString()) == 65)
                {
                    SelectUsers(65);
                }
                //Select Participants user login
                if (Convert.ToInt32(xtlVariablePM.Selection[0]["PARM_ID"].ToString()) == 68)
                {
                    SelectUsers(68);
                }
                // Receiver user login
                if (Convert.ToInt32(xtlVariablePM.Selection[0]["PARM_ID"].ToString()) == 71)
                {
                    SelectUsers(71);
                }
                //Document Workflow Stage- DMS, Correspondense
                if (Convert.ToInt32(xtlVariablePM.Selection[0]["PARM_ID"].ToString()) == 90)
                {
                    SelectUsers(90);
                }
                //Customer Selection - DMS
                if (Convert.ToInt32(xtlVariablePM.Selection[0]["PARM_ID"].ToString()) == 52)
                {
                    // SelectCustomer has no handler of its own, so its errors are shown by this
                    // method's catch.
                    SelectCustomer(52);
                }
                if (Convert.ToInt32(xtlVariablePM.Selection[0]["PARM_ID"].ToString()) == 102)
                {
                    SelectUsers(102);
                }

                //SortingOrder
                if (Convert.ToInt32(xtlVariablePM.Selection[0]["PARM_ID"].ToString()) == 120)
                {
                    SortingOrder(120);
                }

                //Documents
                if (Convert.ToInt32(xtlVariablePM.Selection[0]["PARM_ID"].ToString()) == 123)
                {
                    SelectDocuments(123);
                }

                if (Convert.ToInt32(xtlVariablePM.Selection[0]["PARM_ID"].ToString()) == 132)
                {
                    // The row's SQL column, loaded by FillData from the parameter definition
                    // table, is the query the custom search runs.
                    ExecuteCustomInputs(xtlVariablePM.Selection[0]["SQL"].ToString() , Convert.ToInt32(xtlVariablePM.Selection[0]["PARM_ID"].ToString()));
                }
                if (Convert.ToInt32(xtlVariablePM.Selection[0]["PARM_ID"].ToString()) == 128)
                {
                    SelectUsers(128);
                }
                if (xtlVariablePM.Selection[0]["PARM_ID"].ToString() != string.Empty && Convert.ToInt32(xtlVariablePM.Selection[0]["PARM_ID"].ToString()) == 140)
                {
                    // Parameter 140 is the one custom property id that SelectCustomproperty lets
                    // through without a stored genealogy.
                    SelectCustomproperty(140);
                }

            }
            catch (Exception Ex)
            {
                System.Windows.Forms.MessageBox.Show(Ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            finally
            { }
        }
        /// <summary>
        /// Beahvior
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void repDate_DateTimeChanged(object sender, EventArgs e)
        {
            try
            {
                xtlVariablePM.PostEditor();
                // SelectValue applies the end-of-day time for parameter 15 and stores the text as
                // SELECTED_VALUE and SELECTED_ID.
                SelectValue(Convert.ToInt32(xtlVariablePM.Selection[0]["PARM_ID"].ToString()));
                // Moving focus triggers xtlVariablePM_FocusedNodeChanged for the next row; with a
                // single row, focus stays where it is.
                if (xtlVariablePM.Nodes.Count > 1)
                    xtlVariablePM.FocusedNode = xtlVariablePM.FocusedNode.NextNode;

            }
            catch (Exception Ex)
            {
                System.Windows.Forms.MessageBox.Show(Ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            finally
            { }
        }

        /// <summary>
        /// When the values changes on the repCMB combobox...
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void repCMB_SelectedValueChanged(object sender, EventArgs e)
        {
            try
            {
                oDs.AcceptChanges();

            }
            catch (Exception Ex)
            {
                System.Windows.Forms.MessageBox.Show(Ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            finally
            { }
        }

        /// <summary>
        /// State values before running the query
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                frmSelectedReportCriteria ofrmSelectedReportCriteria = null;

                // Outside desktop mode bIsOpen goes by ref, so the criteria form may change it;
                // the desktop constructor takes the desktop flag instead.
                if (!(bIsDeskTop))
                {
                    ofrmSelectedReportCriteria = new frmSelectedReportCriteria(ref oTools, ref oDs, ref bIsOpen,sReportName);
                }
                else
                {
                    ofrmSelectedReportCriteria = new frmSelectedReportCriteria(ref oTools, ref oDs, bIsDeskTop, sReportName);
                }
                ofrmSelectedReportCriteria.ShowDialog();
                // Runs only after the modal criteria form has closed.
                Close();

            }
            catch (Exception Ex)
            {
                System.Windows.Forms.MessageBox.Show(Ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            finally
            { }
        }

        /// <summary>
        /// Trigger Event on Cancel button.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                Close();
            }
            catch (Exception Ex)
            {
                try
                {
                    // Only logs; the user sees no message when closing fails.
                    oTools.ErrorLog(Ex.ToString(), Ex.Message, "btnCancel_Click", this.Name, "Reports");
                }
                catch
                { }
            }
        }

        /// <summary>
        /// Hands the form and its title to Shared.UIOperations.Close while it closes, whichever
        /// button or action closed it.
        /// </summary>
        private void frmVariableParameter_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                Shared.UIOperations.Close(this.Text, this);
            }
            catch (Exception Ex)
            {
                try
                {
                    oTools.ErrorLog(Ex.ToString(), Ex.Message, "frmVariableParameter_FormClosing", this.Name, "Reports");
                }
                catch
                { }
            }
        }

        /// <summary>
        /// Posts each typed change at once, so SELECTION in oDtVariable always holds the current
        /// text when repTXT_Validating copies it into oDs.
        /// </summary>
        private void repTXT_EditValueChanged(object sender, EventArgs e)
        {
            try
            {
                xtlVariablePM.PostEditor();
            }
            catch (Exception Ex)
            {
                System.Windows.Forms.MessageBox.Show(Ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            finally
            { }
        }

        private void xtlVariablePM_Click(object sender, EventArgs e)
        {
            
        }

        /// <summary>
        /// For parameter 39, clicking the text cell re-applies the rule from SelectSubmission: it
        /// is writable only when parameter 16's stored text contains "Workflow".
        /// </summary>
        private void repTXT_Click(object sender, EventArgs e)
        {
            DataRow[] dr = null;

            try
            {
                if (xtlVariablePM.Selection.Count > 0)
                {
                    if (xtlVariablePM.Selection[0]["PARM_ID"].ToString() != string.Empty && Convert.ToInt32(xtlVariablePM.Selection[0]["PARM_ID"].ToString()) == 39)
                    {
                        // Reads the stored submission choice from oDs, so a choice made earlier in
                        // this session is seen; with no row 16 the read-only state is left as it
                        // was.
                        dr = oDs.Tables[0].Select("PARM_ID=" + 16 + "");
                        if (dr.Length > 0)
                        {
                            if (dr[0]["SELECTED_VALUE"].ToString().Contains("Workflow"))
                            {
                                repTXT.ReadOnly = false;
                            }
                            else
                            {
                                repTXT.ReadOnly = true;

                            }
                        }
                    }
                }
            }
            catch (Exception Ex)
            {
                System.Windows.Forms.MessageBox.Show(Ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                try
                {
                    oTools.ErrorLog(Ex.ToString(), Ex.Message, "repTXT_Click", this.Name, "Custom Reports");
                }
                catch
                { }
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
            catch (Exception Ex)
            {
                System.Windows.Forms.MessageBox.Show(Ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            finally
            { }
        }
        /// <summary>
        /// The path a combo choice takes into oDs: post the editor value into SELECTION, then let
        /// SelectValue map the text to its code.
        /// </summary>
        private void repCMB_EditValueChanged_1(object sender, EventArgs e)
        {
            try
            {
                xtlVariablePM.PostEditor();
                // An empty PARM_ID is skipped, since SelectValue needs a number.
                if (xtlVariablePM.Selection[0]["PARM_ID"].ToString() != string.Empty)
                {
                    SelectValue(Convert.ToInt32(xtlVariablePM.Selection[0]["PARM_ID"].ToString()));
                }
            }
            catch (Exception Ex)
            {
                System.Windows.Forms.MessageBox.Show(Ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            finally
            { }
        }

        /// <summary>
        /// Any change to Maximized is undone at once, keeping the fixed-border dialog at its
        /// designed size.
        /// </summary>
        private void frmVariableParameter_Resize(object sender, EventArgs e)
        {
            try
            {
                if (this.WindowState == FormWindowState.Maximized)
                {
                    this.WindowState = FormWindowState.Normal;

                }
            }
            catch (Exception ex)
            {
                try
                {
                    // Errors here are only logged, with a blank method name.
                    oTools.ErrorLog(ex.ToString(), ex.Message, " ", this.Name, "CustomReports");
                }
                catch { }

            }
        }
        #region "Event Codes for Single or Multiple Selection"
        /// <summary>
        /// The check column stores 1 or 0 in IS_SINGLE, as set in the designer. Posting writes it
        /// into the grid row, which most helpers read to choose single selection, and focus then
        /// moves to the next row.
        /// </summary>
        private void repICHKSingle_CheckedChanged(object sender, EventArgs e)
        {
            
            try
            {
                xtlVariablePM.PostEditor();
                oDs.AcceptChanges();
                // At the last row NextNode is null, so focus stays put instead of being cleared.
                if (!(xtlVariablePM.FocusedNode.NextNode == null))
                    xtlVariablePM.FocusedNode = xtlVariablePM.FocusedNode.NextNode;

            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "repICHK_CheckedChanged", this.Name, "Reports");
                }
                catch
                { }
            }
        }
        /// <summary>
        /// Copies the typed text of the focused row into oDs as both SELECTED_VALUE and SELECTED_ID
        /// when the text editor is validated.
        /// </summary>
        private void repTXT_Validating(object sender, CancelEventArgs e)
        {
            try
            {
                int iParam = 0;
                // A PARM_ID that is not a number leaves iParam at 0.
                Int32.TryParse(xtlVariablePM.Selection[0]["PARM_ID"].ToString(), out iParam);
                DataRow[] drResult = oDs.Tables[0].Select("PARM_ID=" + iParam + "");
                if (drResult == null)
                {
                    srepText = string.Empty;
                    return;
                }
                DataRow[] drVariable = oDtVariable.Select("PARM_ID=" + iParam + "");
                // When the grid has no row for this id, srepText keeps its empty value and the oDs
                // row is blanked.
                if (drVariable.Length > 0)
                {
                    srepText = drVariable[0]["SELECTION"].ToString();
                }
                drResult[0]["SELECTED_VALUE"] = srepText;
                drResult[0]["SELECTED_ID"] = drResult[0]["SELECTED_VALUE"].ToString();
                // Commits at once so the typed value is not left as a pending change.
                oDs.Tables[0].AcceptChanges();
                // Reset so the next validation starts from an empty buffer.
                srepText = string.Empty;

            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "repICHK_CheckedChanged", this.Name, "Reports");
                }
                catch
                { }
            }
        }

        /// <summary>
        /// Writes the spin editor's value into oDs as both display text and id, e.g. 25 becomes
        /// "25". The designer sets IsFloatValue false and MaxValue 100000.
        /// </summary>
        private void repInupd_EditValueChanged(object sender, EventArgs e)
        {
            try
            {
                int iParam = 0;
                Int32.TryParse(xtlVariablePM.Selection[0]["PARM_ID"].ToString(), out iParam);
                DataRow[] drResult = oDs.Tables[0].Select("PARM_ID=" + iParam + "");
                // Nothing is written when the focused id has no row in oDs.
                if (drResult != null && drResult.Length >0)
                {
                    // The sender is the in-place spin editor, whose Value is a decimal; ToString
                    // gives its text for both columns.
                    drResult[0]["SELECTED_VALUE"] = ((DevExpress.XtraEditors.SpinEdit)sender).Value.ToString();
                    drResult[0]["SELECTED_ID"] = ((DevExpress.XtraEditors.SpinEdit)sender).Value.ToString();

                    oDs.AcceptChanges();

                }

            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "repInupd_EditValueChanged", this.Name, "Reports");
                }
                catch
                { }
            }
        }
        #endregion
    }
}
