namespace Masters
{
    /// <summary>
    /// Report categories (REPORT_CATEGORY.REPORT_CAT_ID): 1 task-based, 2 document-based, 4 additional;
    /// ConfigureReport is the category of reports built only by configuration, after the seeded 0-6.
    /// </summary>
    public enum Categories
    {
        ConfigureReport = 7,
        TaskBased = 1,
        DocumentBased = 2,
        AdditionalReports = 4,
    }

    /// <summary>The report kind stored in REPORT_PARAMETERS.REPORT_TYPE for each category.</summary>
    public enum CQQueryType
    {
        TaskBasedReportType = 1,
        ConfigureDocumentReportType = 2,
        AdditionalReportType = 4,
    }

    /// <summary>
    /// The PARM_ID under which each category's report type is saved in REPORT_PARAMETERS: the reports read it back
    /// under 119 (task, cCustomReports.Search.Named.cs), 46 (document) and 43 (additional, cCustomReports.AdditionalReport.Named.cs).
    /// </summary>
    public enum RptPK
    {
        TaskReport = 119,
        DocumentReport = 46,
        AdditionalReport = 43,
    }
}
