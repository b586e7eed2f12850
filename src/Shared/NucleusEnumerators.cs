namespace Shared.NucleusEnumerators
{
    /// <summary>The data sources a Tools data member can be pointed at.</summary>
    public enum IWDataSource
    {
        Native = 0,
    }

    /// <summary>
    /// The program's object types: the number is stored in SHORTCUTS.OBJECT / SHORTCUTS_GROUP.OBJECT, in the
    /// log tables' OBJECT_TYPE and in the permission rows of WSecurity. CRYSTAL_REPORT is 16: the main window
    /// reads with it the shortcuts that frmSearchSelectUserAndGroup writes with the literal 16, and the
    /// operation log shows report operations under object type "16".
    /// </summary>
    public enum Nucleus_Objects
    {
        INVALID_TYPE = -1,
        CRYSTAL_REPORT = 16,
        REPORT = 17,
        Reports = 18,
        NRS_Reports_Builder = 19,
        Query_Based_Report = 20,
        TEMPLATE_MASTER = 21,
        CONFIG_SINGLE_REPORT = 22,
        NEW_BUTTON_FOR_CONFIGURABLE_BALANCE_REPORT = 23,
        SPBR_REPORTS = 24,
    }

    /// <summary>Status of a query-based report template (QBR_RPT_TEMPLATE_HDR); a new template starts on stand-by.</summary>
    public enum IscsStatus
    {
        Stand_By = 0,
    }

    /// <summary>The queues of the PDF export service (QUE_OBJECT_TYPE).</summary>
    public enum PDFExportQueueType
    {
        Recent_Reports_Generation = 1,
    }

    /// <summary>Result of a gateway call.</summary>
    public enum ReturnCode_Nucleus
    {
        Failure = -1,
        Success = 1,
    }

    /// <summary>
    /// Report categories (REPORT_CATEGORY.REPORT_CAT_ID) with a meaning of their own. Cost projection reports are
    /// stored-procedure reports: their parameters live in SPR_GEN_REPORT_DTLS like category 6 (enumRptCat.SPR_REPORT).
    /// </summary>
    public enum WrenchReportCategory
    {
        Cost_Projection = 6,
    }
}

namespace Shared.NucleusEnumerators.Document
{
    /// <summary>What a file added to the document store is (FILE_INDEX); decides where it is filed.</summary>
    public enum DocumentType
    {
        Reports = 1,
        ReportLayout = 2,
        ReportImage = 3,
        Liaison_View_Layout = 4,
        RevisionManager = 5,
    }
}
