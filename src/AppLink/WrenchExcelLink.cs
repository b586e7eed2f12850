namespace AppLink
{
    using System;
    using SpreadsheetGear;

    // Link between the program and an Excel workbook: a report template is opened, its cells are
    // filled and the workbook is saved. The workbook file is worked on through SpreadsheetGear;
    // Excel itself, the host program, is not started, so the members that would only show or drive
    // the Excel window do the plainest thing that lets the calling code go on (see each one).
    // Members return 1 when done and -1 with the reason in sErr when not.
    public class WrenchExcelLink
    {
        public enum ShowMode
        {
            Normal,
            Visible,
            xlVisible,
            Hidden,
            Hide,
            Invisible
        }

        private IWorkbookSet oWorkbookSet = null;
        private IWorkbook oWorkbook = null;
        private IWorksheet oActiveSheet = null;

        // Starts the link, or changes how it shows. There is no Excel window here: a visible mode
        // asked for while a workbook is open saves that workbook to its own path, so that what Excel
        // would have shown the user is in the file; any other call does nothing more.
        public int StartExcel(ShowMode eMode, ref string sErr)
        {
            try
            {
                if (oWorkbookSet == null) oWorkbookSet = Factory.GetWorkbookSet();
                if (oWorkbook != null && IsVisible(eMode)) oWorkbook.Save();
                return 1;
            }
            catch (Exception ex)
            {
                sErr = ex.Message;
                return -1;
            }
        }

        public int OpenWorkbook(string sFile, ref string sErr)
        {
            try
            {
                if (oWorkbookSet == null) oWorkbookSet = Factory.GetWorkbookSet();
                if (oWorkbook != null) oWorkbook.Close();
                oWorkbook = oWorkbookSet.Workbooks.Open(sFile);
                oActiveSheet = oWorkbook.Worksheets[0];
                return 1;
            }
            catch (Exception ex)
            {
                oWorkbook = null;
                oActiveSheet = null;
                sErr = ex.Message;
                return -1;
            }
        }

        public int SetActiveSheet(string sSheetName, ref string sErr)
        {
            try
            {
                IWorksheet oSheet = oWorkbook.Worksheets[sSheetName];
                if (oSheet == null)
                {
                    sErr = "The sheet '" + sSheetName + "' is not in " + oWorkbook.FullName;
                    return -1;
                }
                oActiveSheet = oSheet;
                return 1;
            }
            catch (Exception ex)
            {
                sErr = ex.Message;
                return -1;
            }
        }

        // Writes sValue as text into the cell or range at sLocation ("B4") of the active sheet.
        public int SetRangeValue(string sLocation, string sValue, ref string sErr)
        {
            try
            {
                oActiveSheet.Cells[sLocation].Value = sValue;
                return 1;
            }
            catch (Exception ex)
            {
                sErr = ex.Message;
                return -1;
            }
        }

        // Excel's "Insert Copied Cells" for the row of sLocation: a copy of that row (values and
        // formats) is inserted above it and the row itself moves one down.
        public int InsertCopiedCells(string sLocation, ref string sErr)
        {
            try
            {
                IRange oRow = oActiveSheet.Cells[sLocation].EntireRow;
                oRow.Insert(InsertShiftDirection.Down);
                oRow.Offset(1, 0).Copy(oRow);
                return 1;
            }
            catch (Exception ex)
            {
                sErr = ex.Message;
                return -1;
            }
        }

        // The full path of the open workbook, or "" when none is open.
        public void GetPath(ref string sPath, ref string sErr)
        {
            try
            {
                sPath = oWorkbook == null ? string.Empty : oWorkbook.FullName;
            }
            catch (Exception ex)
            {
                sErr = ex.Message;
            }
        }

        // The names of the sheets of the workbook at sFilePath, or null when it can't be read as one.
        public string[] GetExcelSheetNamesSSG(string sFilePath)
        {
            IWorkbook oBook = null;
            try
            {
                oBook = Factory.GetWorkbookSet().Workbooks.Open(sFilePath);
                string[] sNames = new string[oBook.Worksheets.Count];
                for (int i = 0; i < sNames.Length; i++)
                {
                    sNames[i] = oBook.Worksheets[i].Name;
                }
                return sNames;
            }
            catch (Exception)
            {
                return null;
            }
            finally
            {
                if (oBook != null) oBook.Close();
            }
        }

        // Saves the open workbook to its own path when sFile is empty, else to sFile.
        // sErr is only written when the save fails (callers pass the message of an earlier error).
        public void SaveWorkbook(string sFile, ref string sErr)
        {
            try
            {
                if (oWorkbook == null) return;
                if (sFile == string.Empty)
                    oWorkbook.Save();
                else
                    oWorkbook.SaveAs(sFile, FileFormat.OpenXMLWorkbook);
            }
            catch (Exception ex)
            {
                sErr = ex.Message;
            }
        }

        // Macros run only inside Excel, which is not started here: the workbook is left as it is.
        public void RunMacro(string sMacroName, ref string sErr)
        {
        }

        // Closes the open workbook without saving it and ends the link.
        public void QuitApplication(ref string sErr)
        {
            try
            {
                if (oWorkbook != null) oWorkbook.Close();
            }
            catch (Exception ex)
            {
                sErr = ex.Message;
            }
            finally
            {
                oWorkbook = null;
                oActiveSheet = null;
                oWorkbookSet = null;
            }
        }

        private static bool IsVisible(ShowMode eMode)
        {
            return eMode == ShowMode.Normal || eMode == ShowMode.Visible || eMode == ShowMode.xlVisible;
        }
    }
}
