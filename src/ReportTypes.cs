/*
 * Small types of the Reports module that its files use and no file declared: report categories,
 * origins, criteria selection kinds and the object kinds of the operation-log report. The numbers
 * are the ones the code and its SQL compare with (REPORT_CONFIG_VIEW.REPORT_ORGIN and REPORT_CAT_ID,
 * RPT_PARM_DEF.SELECTION_TYPE and PARM_ID, OBJECT_OPERATION.OBJECT_TYPE, CUSTOM_REPORT_VIEWS.VIEW_OBJECTS).
 */
using System.Data;

namespace Reports
{
    /// <summary>
    /// REPORT_CATEGORY ids the code names. 6 holds the stored-procedure reports (SPR_* tables).
    /// </summary>
    public enum enumRptCat
    {
        PROJECT = 0,
        TASK = 1,
        DOCUMENT = 2,
        RESOURCE = 3,
        ADDITIONAL = 4,
        TIMESHEET = 5,
        SPR_REPORT = 6
    }

    /// <summary>
    /// REPORT_CONFIG_VIEW.REPORT_ORGIN, as frmConfigureReport.Save.cs saves it.
    /// </summary>
    public enum enumRptType
    {
        WRENCH = 0,
        HYBRID = 1,
        SQLSERVERREPORT = 2,
        PowerBI = 3
    }

    /// <summary>
    /// PARM_IDs of criteria rows that the configuration dialog reads specially.
    /// </summary>
    public enum RptInputFields
    {
        DATE_FILTER = 15
    }

    public class clsReports
    {
        /// <summary>
        /// Report categories of the configuration dialog's category list (REPORT_CAT_ID).
        /// </summary>
        public enum enmSSRSReportCategory
        {
            STOREDPROCEDURE = 6
        }
    }

    public class Components
    {
        /// <summary>
        /// PARM_IDs of the criteria rows the configuration dialog reads before opening a picker:
        /// the project row (its stages are listed), the output-field order row and the genealogy row
        /// whose custom properties are offered.
        /// </summary>
        public enum CustRptParams
        {
            AssignedTo = 1,
            SortOrder = 14,
            FieldOrder = 120
        }

        /// <summary>
        /// Object whose custom properties are picked: frmCustomProperties reads 1 as task and 2 as
        /// document properties.
        /// </summary>
        public enum SelectCatView
        {
            BuildStructure = 0,
            Task = 1,
            Attach = 2
        }

        /// <summary>
        /// RPT_PARM_DEF.SELECTION_TYPE: the editor a criteria row gets.
        /// </summary>
        public enum SELECTION_TYPE
        {
            NULL = 0,
            DATE_PICK = 2,
            LOV = 3,
            INPUT_BUTTON = 4,
            INPUT_UPDOWN = 5
        }

        /// <summary>
        /// Report categories whose criteria come from the stored-procedure definitions.
        /// </summary>
        public enum ViewType
        {
            StoredProcedure = 6
        }
    }
}

namespace Reports.CustomReports
{
    public class Constants
    {
        /// <summary>
        /// PARM_IDs of the search criteria of the location-based additional report (cCustomReports.AdditionalReport.cs).
        /// </summary>
        public enum Search_ParameterCode
        {
            SEARCH_PROJECT = 1,
            SEARCH_COMPLETION_STATUS = 2,
            SEARCH_BEBOS = 3,
            SEARCH_INDEV = 4,
            SEARCH_DISCIPLINE = 5,
            SEARCH_AS_ON_DATE = 6,
            SEARCH_NO_OF_WEEKS = 7,
            SEARCH_BOTTOM_LOCATION_LEVEL = 8,
            SEARCH_MAX_MINUTES = 9,
            SEARCH_TOP_LOCATION_LEVEL = 10,
            SEARCH_DISPLAY_COUNT = 11,
            SEARCH_PBS_REAL = 12,
            SEARCH_OBJECT_CHECK = 13,
            SEARCH_PRODUCT = 14,
            SEARCH_SPEC_NAME = 15,
            SEARCH_TAG_NO = 16,
            SEARCH_COMP_LOCATION = 17,
            SEARCH_WORK_ACTIVITY_CATEGORY = 18,
            SEARCH_LAYOUT_TYPE = 19
        }
    }

    /// <summary>
    /// CUSTOM_REPORT_VIEWS.VIEW_OBJECTS and result-grid kind of a report form; the other forms pass
    /// 1 to 5, 7 and 8 as literals.
    /// </summary>
    public enum DocumentTypes
    {
        VendorDocStatus = 6
    }

    /// <summary>
    /// Shows a report's result rows.
    /// </summary>
    public interface IFunction
    {
        void ShowInGrid(DataSet oDs);
    }

    /// <summary>
    /// Object kinds of the operation-log report: OBJECT_OPERATION.OBJECT_TYPE / OPERATION_LOG.OBJECT_TYPE.
    /// </summary>
    public enum ObjectType
    {
        Documents = 0,
        Task = 1,
        Movements = 99,
        ChangeRequest = 3,
        ChangeNote = 4,
        Project = 5,
        Parts = 6,
        Masters = 7,
        Transmittal = 8,
        MOM = 9,
        WBS = 10,
        Reports = 16
    }
}
