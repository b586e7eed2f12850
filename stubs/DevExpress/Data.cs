// Stand-in for the DevExpress data-layer types (namespaces DevExpress.Data, DevExpress.Data.Filtering,
// DevExpress.Data.Filtering.Helpers) that the Reports forms use: sort order, summary and selection events,
// and the filter operand types reached through the filter control.
using System;

namespace DevExpress.Data
{
    public enum ColumnSortOrder { None, Ascending, Descending }

    public enum SummaryItemType { Sum, Min, Max, Count, Average, Custom, None }

    public enum CustomSummaryProcess { Start, Calculate, Finalize }

    public class CustomSummaryEventArgs : EventArgs
    {
        private readonly Func<string, object> m_oGetValue;

        public CustomSummaryEventArgs(CustomSummaryProcess eProcess, bool bIsGroupSummary, object oFieldValue, Func<string, object> oGetValue)
        {
            SummaryProcess = eProcess;
            IsGroupSummary = bIsGroupSummary;
            FieldValue = oFieldValue;
            m_oGetValue = oGetValue;
        }

        public CustomSummaryProcess SummaryProcess { get; set; }
        public bool IsGroupSummary { get; set; }
        public object FieldValue { get; set; }
        public object TotalValue { get; set; }

        /// <summary>Value of another field in the row being summed.</summary>
        public object GetValue(string sFieldName)
        {
            return m_oGetValue == null ? null : m_oGetValue(sFieldName);
        }
    }

    public delegate void CustomSummaryEventHandler(object sender, CustomSummaryEventArgs e);

    public class SelectionChangedEventArgs : EventArgs
    {
    }

    public delegate void SelectionChangedEventHandler(object sender, SelectionChangedEventArgs e);

    public interface IBoundProperty
    {
        string Name { get; }
    }
}

namespace DevExpress.Data.Filtering
{
    public class OperandProperty
    {
        public OperandProperty(string sPropertyName)
        {
            PropertyName = sPropertyName;
        }

        public string PropertyName { get; set; }
    }
}

namespace DevExpress.Data.Filtering.Helpers
{
    public enum FilterColumnClauseClass { Generic, String, DateTime, Lookup, Blob }
}
