namespace Shared
{
    /// <summary>The date formatter of the reports; the reports only create it (the formats are Tools.sLocalDateFormat and sLocalDateTimeFormat).</summary>
    public class CDateTimeFormatter
    {
    }

    /// <summary>The searches of other modules that a report parameter can be chosen with.</summary>
    public interface IShowObj
    {
        /// <summary>Lets the user pick a bill of materials; gives its id and part number.</summary>
        void ShowBOMSearch(ref int iBOMId, ref string sPartNo);

        /// <summary>Lets the user pick a fabrication order; gives its id and number.</summary>
        void ShowFOSearch(ref int iFOId, ref string sFONo);
    }

    public class Reports
    {
        /// <summary>REPORT_CONFIG_VIEW.REPORT_ORGIN of a report (0 native, 1 hybrid: a table or view with a filter).</summary>
        public enum ReportOriginTypes
        {
            Hybrid = 1,
        }
    }
}

// Imported by a first-commit file that takes nothing from it.
namespace Shared.ExceptionExtension { internal class ExceptionExtensionModule { } }
