namespace Reports.ReportsServiceReference
{
    /// <summary>
    /// Service reference namespace imported by CustomReports/frmOperationLogReport.cs, which calls none of its
    /// types; this class only gives the namespace a member so that the import resolves.
    /// </summary>
    internal static class ServiceReference
    {
    }
}
