// Stand-in for SpreadsheetGear: the classes behind its interfaces (SpreadsheetGear.cs), each over
// the EPPlus object that does the work (ExcelPackage, ExcelWorksheet, ExcelRange).
using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using OfficeOpenXml;
using OfficeOpenXml.Style;

namespace SpreadsheetGear
{
    internal class WorkbookSet : IWorkbookSet, IWorkbooks
    {
        public IWorkbooks Workbooks { get { return this; } }

        public IWorkbook Open(string fileName)
        {
            // EPPlus would start an empty package for a missing file; opening one is an error.
            if (!File.Exists(fileName)) throw new FileNotFoundException("Could not find file '" + fileName + "'.", fileName);
            return new Workbook(new ExcelPackage(new FileInfo(fileName)), Path.GetFullPath(fileName));
        }
    }

    internal class Workbook : IWorkbook, IWorksheets
    {
        private readonly ExcelPackage oPackage;

        internal Workbook(ExcelPackage oPackage, string sFullName)
        {
            this.oPackage = oPackage;
            FullName = sFullName;
        }

        internal static Workbook CreateNew()
        {
            ExcelPackage oPackage = new ExcelPackage();
            oPackage.Workbook.Worksheets.Add("Sheet1");
            return new Workbook(oPackage, "Book1");
        }

        public string FullName { get; private set; }
        public IWorksheets Worksheets { get { return this; } }

        public IWorksheet this[string name]
        {
            get
            {
                ExcelWorksheet oSheet = oPackage.Workbook.Worksheets[name];
                return oSheet == null ? null : new Worksheet(oSheet);
            }
        }

        public IWorksheet this[int index]
        {
            get { return new Worksheet(oPackage.Workbook.Worksheets.ElementAt(index)); }
        }

        public int Count { get { return oPackage.Workbook.Worksheets.Count; } }

        public void Save()
        {
            if (oPackage.File == null) throw new InvalidOperationException("The workbook " + FullName + " has no file yet; use SaveAs.");
            oPackage.Save();
        }

        public void SaveAs(string fileName, FileFormat fileFormat)
        {
            // fileFormat is ignored and EPPlus always writes an .xlsx package, whereas
            // SpreadsheetGear writes the format named.
            oPackage.SaveAs(new FileInfo(fileName));
            FullName = Path.GetFullPath(fileName);
        }

        public void Close()
        {
            oPackage.Dispose();
        }
    }

    internal class Worksheet : IWorksheet
    {
        private readonly ExcelWorksheet oSheet;

        internal Worksheet(ExcelWorksheet oSheet)
        {
            this.oSheet = oSheet;
        }

        public string Name
        {
            get { return oSheet.Name; }
            set { oSheet.Name = value; }
        }

        public IRange Cells { get { return new Range(oSheet, 1, 1, ExcelPackage.MaxRows, ExcelPackage.MaxColumns); } }
    }

    // EPPlus counts rows and columns from 1; the stored bounds are EPPlus's.
    internal class Range : IRange, IFont, IInterior
    {
        private readonly ExcelWorksheet oSheet;
        private readonly int iFromRow, iFromCol, iToRow, iToCol;

        internal Range(ExcelWorksheet oSheet, int iFromRow, int iFromCol, int iToRow, int iToCol)
        {
            this.oSheet = oSheet;
            this.iFromRow = iFromRow;
            this.iFromCol = iFromCol;
            this.iToRow = iToRow;
            this.iToCol = iToCol;
        }

        private ExcelRange Cells { get { return oSheet.Cells[iFromRow, iFromCol, iToRow, iToCol]; } }

        public IRange this[string address]
        {
            get
            {
                ExcelAddress oAddr = new ExcelAddress(address);
                return new Range(oSheet, iFromRow + oAddr.Start.Row - 1, iFromCol + oAddr.Start.Column - 1,
                    iFromRow + oAddr.End.Row - 1, iFromCol + oAddr.End.Column - 1);
            }
        }

        public IRange this[int row, int column]
        {
            get { return new Range(oSheet, iFromRow + row, iFromCol + column, iFromRow + row, iFromCol + column); }
        }

        public object Value
        {
            get { return Cells.Value; }
            set { Cells.Value = value; }
        }

        public IFont Font { get { return this; } }
        public IInterior Interior { get { return this; } }

        public IRange EntireRow { get { return new Range(oSheet, iFromRow, 1, iToRow, ExcelPackage.MaxColumns); } }

        public IRange Offset(int rowOffset, int columnOffset)
        {
            return new Range(oSheet, iFromRow + rowOffset, iFromCol + columnOffset, iToRow + rowOffset, iToCol + columnOffset);
        }

        public void Insert(InsertShiftDirection shift)
        {
            // Whole rows are inserted whatever columns the range spans, whereas SpreadsheetGear's
            // Insert with Down shifts only the cells in the range's own columns.
            oSheet.InsertRow(iFromRow, iToRow - iFromRow + 1);
        }

        public void Copy(IRange destination)
        {
            Range oDest = (Range)destination;
            Cells.Copy(oDest.oSheet.Cells[oDest.iFromRow, oDest.iFromCol]);
            // Whole rows carry their height along.
            if (iFromCol == 1 && iToCol == ExcelPackage.MaxColumns)
            {
                for (int i = 0; i <= iToRow - iFromRow; i++)
                {
                    if (oSheet.Row(iFromRow + i).CustomHeight) oDest.oSheet.Row(oDest.iFromRow + i).Height = oSheet.Row(iFromRow + i).Height;
                }
            }
        }

        public void CopyFromDataTable(DataTable dataTable, Data.SetDataFlags flags)
        {
            // SetDataFlags.None: the column names in the first row, the data below.
            oSheet.Cells[iFromRow, iFromCol].LoadFromDataTable(dataTable, true);
            for (int c = 0; c < dataTable.Columns.Count; c++)
            {
                if (dataTable.Columns[c].DataType == typeof(DateTime) && dataTable.Rows.Count > 0)
                    oSheet.Cells[iFromRow + 1, iFromCol + c, iFromRow + dataTable.Rows.Count, iFromCol + c].Style.Numberformat.Format = "yyyy-mm-dd hh:mm:ss";
            }
        }

        bool IFont.Bold
        {
            get { return Cells.Style.Font.Bold; }
            set { Cells.Style.Font.Bold = value; }
        }

        Color IFont.Color
        {
            get { return ToColor(Cells.Style.Font.Color.Rgb); }
            set { Cells.Style.Font.Color.SetColor(value); }
        }

        Color IInterior.Color
        {
            get { return ToColor(Cells.Style.Fill.BackgroundColor.Rgb); }
            set
            {
                Cells.Style.Fill.PatternType = ExcelFillStyle.Solid;
                Cells.Style.Fill.BackgroundColor.SetColor(value);
            }
        }

        private static Color ToColor(string sArgb)
        {
            return string.IsNullOrEmpty(sArgb) ? Color.Empty : Color.FromArgb(Convert.ToInt32(sArgb, 16));
        }
    }
}
