// Stand-in for SpreadsheetGear (namespace SpreadsheetGear), a commercial spreadsheet component.
// It has only the types and members the program calls. Workbook.cs hands the work on to EPPlus,
// which reads and writes .xlsx (Open XML) files. Row and column numbers are zero-based, as in
// SpreadsheetGear.
using System.Data;
using System.Drawing;

namespace SpreadsheetGear
{
    public static class Factory
    {
        // A new workbook that is not yet on disk, with one sheet named "Sheet1".
        public static IWorkbook GetWorkbook()
        {
            return Workbook.CreateNew();
        }

        public static IWorkbookSet GetWorkbookSet()
        {
            return new WorkbookSet();
        }
    }

    public enum FileFormat
    {
        OpenXMLWorkbook
    }

    public enum InsertShiftDirection
    {
        Down
    }

    public static class Colors
    {
        public static readonly Color White = Color.White;
        public static readonly Color Gray = Color.Gray;
    }

    public interface IWorkbookSet
    {
        IWorkbooks Workbooks { get; }
    }

    public interface IWorkbooks
    {
        IWorkbook Open(string fileName);
    }

    public interface IWorkbook
    {
        IWorksheets Worksheets { get; }
        // The path the workbook was opened from or last saved to.
        string FullName { get; }
        void Save();
        void SaveAs(string fileName, FileFormat fileFormat);
        // Drops the workbook without saving it.
        void Close();
    }

    public interface IWorksheets
    {
        // Null when no sheet has that name.
        IWorksheet this[string name] { get; }
        IWorksheet this[int index] { get; }
        int Count { get; }
    }

    public interface IWorksheet
    {
        string Name { get; set; }
        IRange Cells { get; }
    }

    public interface IRange
    {
        // A cell or range by address ("B4", "A1:C3") or by row and column, counted from the top
        // left cell of this range.
        IRange this[string address] { get; }
        IRange this[int row, int column] { get; }
        object Value { get; set; }
        IFont Font { get; }
        IInterior Interior { get; }
        IRange EntireRow { get; }
        IRange Offset(int rowOffset, int columnOffset);
        // Inserts as many blank rows as this range has, at its first row; the rows below move down.
        void Insert(InsertShiftDirection shift);
        // Copies values, formulas and formats onto the range starting at the destination's top left.
        void Copy(IRange destination);
        void CopyFromDataTable(DataTable dataTable, Data.SetDataFlags flags);
    }

    public interface IFont
    {
        bool Bold { get; set; }
        Color Color { get; set; }
    }

    public interface IInterior
    {
        Color Color { get; set; }
    }
}

namespace SpreadsheetGear.Data
{
    [System.Flags]
    public enum SetDataFlags
    {
        // Column names go to the first row, the data rows below them.
        None = 0
    }
}

// The two namespaces below are named in using lines of the program; nothing in them is called.
namespace SpreadsheetGear.Shapes
{
    internal static class NamespacePresence { }
}

namespace SpreadsheetGear.Advanced.Cells
{
    internal static class NamespacePresence { }
}
