/*
 * Opens result grids and Excel exports for custom reports, and records each run as a recent report
 * for the logged-in user. Every grid entry point first calls RecentItems, which writes the first
 * table of the DataSet to an XML layout file, stores that file as a ReportLayout document, and
 * updates the RECENT_REPORTS table. After that it opens a modal frmSearchresults, passing a
 * report-type code. MappingToExeclShowInGrid picks between that grid and a CustomReport Excel
 * mapping, depending on whether a template id is positive. NumberOfLevels builds the level-column
 * lists for SQL, and the two GenealogyLevelUpdation methods split genealogy strings into per-level
 * columns inside the DataSet.
 */
using System.Data;
using System;
using System.Windows.Forms;
using Utilities;
using Shared;
using Shared.NucleusEnumerators.Document;
using System.Xml.Serialization;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Dragging;
using System.Xml.Schema;
using SpreadsheetGear;
using DevExpress.XtraTreeList.Printing;
using DevExpress.XtraTreeList.Localization;
using DevExpress.XtraTreeList.Nodes.Operations;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.ViewInfo;
using Microsoft.Reporting.WinForms;
using System.Linq;


namespace Reports.CustomReports
{
    public partial class cCustomReports
    {
        #region Function for Custom tasks Start Here
            /// <summary>
            /// Project grid overload. It records the run as report type 8 with iType 0, so the
            /// fallback recent name is Project Based Report, and then shows the results form in
            /// mode 8.
            /// </summary>
            private void ShowInGrid(DataSet oDs,string[] sProjectColumn,string[] sProTypeColumn,string[] sPropertyProjectColum,string[] sPropertyProTypeColum)
            {

            // RecentItems catches and reports its own errors. A failure to save the recent entry
            // shows a warning, but the grid below still opens.
            RecentItems(oDs,8,0);
            frmSearchresults frmSearchresults;
            // The four column arrays go by ref, in the same order as the parameters, followed by
            // mode 8 and an empty string.
            frmSearchresults = new frmSearchresults(oDs,ref  oTools,ref sProjectColumn,ref sProTypeColumn,ref sPropertyProjectColum,ref sPropertyProTypeColum,8,"");
            frmSearchresults.StartPosition = FormStartPosition.CenterScreen;
            // ShowDialog blocks until the user closes the results form, so this method returns
            // only after the grid is dismissed.
            frmSearchresults.ShowDialog();
        }
        /// <summary>
        /// Same as the overload above, except that the report names string also goes to the form's
        /// constructor as its last argument.
        /// </summary>
        private void ShowInGrid(DataSet oDs, string[] sProjectColumn, string[] sProTypeColumn, string[] sPropertyProjectColum, string[] sPropertyProTypeColum,string sReportNames)
        {

            RecentItems(oDs, 8, 0);
            frmSearchresults frmSearchresults;
            frmSearchresults = new frmSearchresults(oDs, ref oTools, ref sProjectColumn, ref sProTypeColumn, ref sPropertyProjectColum, ref sPropertyProTypeColum, 8,"",ref sReportNames);
            frmSearchresults.StartPosition = FormStartPosition.CenterScreen;
            frmSearchresults.ShowDialog();
        }
        /// <summary>
        /// Stage-name variant. It uses report type 3 and iType 4, so a view without a VIEW_NAME is
        /// recorded as Additional Report.
        /// </summary>
        private void ShowInGrid(DataSet oDs, ref string[] sStageNames,ref string sReportNames)
            {

            RecentItems(oDs,3,4);
            frmSearchresults frmSearchresults;
            frmSearchresults = new frmSearchresults(oDs,ref oTools,3,ref sStageNames,ref sReportNames);
            frmSearchresults.StartPosition = FormStartPosition.CenterScreen;
            frmSearchresults.ShowDialog();
        }
        /// <summary>
        /// Shows the results form in mode 2. The recent entry uses report type 2 and iType 3, so
        /// the fallback name is Resources Based Report.
        /// </summary>
        private void ShowInGrid(DataSet oDs)
        {
            RecentItems(oDs,2,3);
            frmSearchresults frmSearchresults;
            frmSearchresults = new frmSearchresults(oDs,ref oTools,2);
            frmSearchresults.StartPosition = FormStartPosition.CenterScreen;
            frmSearchresults.ShowDialog();
        }
        /// <summary>
        /// ///Showing user defined Report for Document
        /// </summary>
        private void ShowInGrid(DataSet oDs,string sReportNames)
        {
            // Same recent-entry codes as the overload above (2 and 3). The only difference is that
            // the report names string reaches the form by ref.
            RecentItems(oDs,2,3);
            frmSearchresults frmSearchresults;
            frmSearchresults = new frmSearchresults(oDs, ref oTools,2, ref sReportNames);
            frmSearchresults.StartPosition = FormStartPosition.CenterScreen;
            frmSearchresults.ShowDialog();
        }
        /// <summary>
        /// Routes a custom report either to the grid or to an Excel template mapping. The choice
        /// depends on the template id, and any exception is shown to the user as a warning.
        /// </summary>
        private void MappingToExeclShowInGrid(DataSet oDs,DataSet oDsMappingDetails,string[] sDocColumn,string[] sTskColumn,string[] sPropertyDocColum,string[] sPropertyTskColum,int iTemplate_ID )
        {
            try
            {

                // Any id of zero or below, negatives included, means no saved template. The data
                // then goes to the task-defined grid instead of Excel.
                if (! (iTemplate_ID > 0))
                {
                    this.ShowInGridCustom(oDs, sDocColumn, sTskColumn, sPropertyDocColum, sPropertyTskColum);
                }
                else
                {

                    // When the class field iComingFromOpenWith is exactly 1, the exporter gets the
                    // class's bIsPdf flag and is marked as open-with. Any other value uses the
                    // exporter's own defaults.
                    if (iComingFromOpenWith == 1)
                    {
                        CustomReport objCustomReport;
                        objCustomReport = new CustomReport(ref oTools);
                        objCustomReport.bIsPdf = bIsPdf;
                        objCustomReport.bIsOpenWith = true;
                        // iTemplate_ID is a by-value parameter here. Any change MappingToExecl
                        // makes through ref affects only this local copy, not the caller's
                        // variable.
                        objCustomReport.MappingToExecl(oDs, oDsMappingDetails,ref iTemplate_ID);
                    }
                    else
                    {
                        CustomReport objCustomReport;
                        objCustomReport = new CustomReport(ref oTools);
                        objCustomReport.MappingToExecl(oDs, oDsMappingDetails, ref iTemplate_ID);
                    }

                }

            }
            catch (Exception objExc)
            {
                // The catch covers both branches, so a failure in the grid path or the Excel path
                // ends as the same warning box with the application name as its caption.
                MessageBox.Show(objExc.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            finally
            {
                
            }
        }
        /// <summary>
        /// ///Mapping Data with Execl sheet for saved temaple
        /// </summary>
        private void MappingToExeclShowInGrid(DataSet oDs, DataSet oDsMappingDetails, string[] sDocColumn, string[] sTskColumn, string[] sPropertyDocColum, string[] sPropertyTskColum, int iTemplate_ID,string sReportName)
        {
            // Same routing as the overload above. The only difference is that sReportName is
            // forwarded when no template id is given.
            try
            {

                if (!(iTemplate_ID > 0))
                {
                    this.ShowInGridCustom(oDs, sDocColumn, sTskColumn, sPropertyDocColum, sPropertyTskColum,sReportName);
                }
                else
                {
                    if (iComingFromOpenWith == 1)
                    {
                        CustomReport objCustomReport;
                        objCustomReport = new CustomReport(ref oTools);
                        objCustomReport.bIsPdf = bIsPdf;
                        objCustomReport.bIsOpenWith = true;
                        objCustomReport.MappingToExecl(oDs, oDsMappingDetails, ref iTemplate_ID);
                    }
                    else
                    {
                        CustomReport objCustomReport;
                        objCustomReport = new CustomReport(ref oTools);
                        objCustomReport.MappingToExecl(oDs, oDsMappingDetails, ref iTemplate_ID);
                    }

                }

            }
            catch (Exception objExc)
            {
                MessageBox.Show(objExc.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            finally
            {
            }
        }
        /// <summary>
        /// /Grid view for task Defined REports
        /// </summary>
        /// <param name="oDs"></param>
        private void ShowInGridCustom(DataSet oDs,string[] sDocColumn,string[] sTskColumn,string[] sPropertyDocColum, string[] sPropertyTskColum)
        {
            // Records the run as report type 0 with iType 1, so the fallback name is Task Based
            // Report. It then opens the results form in mode 0 with the four column arrays.
            RecentItems(oDs,0,1);
            frmSearchresults frmSearchresults;
            frmSearchresults = new frmSearchresults(oDs,ref oTools,ref sDocColumn,ref sTskColumn,ref sPropertyDocColum,ref sPropertyTskColum,0);
            frmSearchresults.StartPosition = FormStartPosition.CenterScreen;
            frmSearchresults.ShowDialog();
        }
        private void ShowInGridCustom(DataSet oDs, string[] sDocColumn, string[] sTskColumn, string[] sPropertyDocColum, string[] sPropertyTskColum,string sReportNames)
        {
            RecentItems(oDs, 0, 1);
            frmSearchresults frmSearchresults;
            // This overload places the report names before the mode argument 0, so it calls a
            // different frmSearchresults constructor than the overload above.
            frmSearchresults = new frmSearchresults(oDs, ref oTools, ref sDocColumn, ref sTskColumn, ref sPropertyDocColum, ref sPropertyTskColum, ref sReportNames, 0);
            frmSearchresults.StartPosition = FormStartPosition.CenterScreen;
            frmSearchresults.ShowDialog();
        }
        //Function to get count of Task and doc levels/

        private int NumberOfLevels(ref string sSqlTaskLevels, ref string sSqlDocLevels, ref string sSqlDocOldrev, ref int iTaskLevelCount, ref int iDocLevelCount, ref string sErr)
        {
            // NumberOfLevels appends one column reference per configured level to the caller's ref
            // strings. It does not clear them first, so existing text is kept and a second call
            // appends the list again.
            string[] Sqlstatement = new string[1];
            string sSqltask = string.Empty;
            string sSqlInverttask = string.Empty;
            string sSqlInvertDoc = string.Empty;
            DataSet ds = new DataSet();
            int? iTaskStageHierarchyCount = null;
            int? iDocStageHierarchyCount = null;
            try
            {
                Sqlstatement = new string[1];
                // Both counts go in one string separated by a semicolon, so the result set is
                // expected to hold two tables. Table 0 is the OBJECT=1 count and table 1 is the
                // OBJECT=0 count.
                Sqlstatement[0] = "*, select count(*)  as COUNT from level_master where  OBJECT=1 and level_number>=0 ";
                Sqlstatement[0] = Sqlstatement[0] + "; select count(*) as COUNT from level_master where  OBJECT=0 and level_number>=0";
                // A negative return from GetData becomes an exception. The catch block then shows
                // it, stores it in sErr and returns -1.
                if (oTools.GetData(oTools.Native, Sqlstatement, ref ds, ref sErr) < 0)
                    throw (new Exception(oTools.GetMessage(sErr, 210007, false)));
                if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                {

                    iTaskStageHierarchyCount = Convert.ToInt32(ds.Tables[0].Rows[0]["COUNT"].ToString());
                }
                // When the count is zero or no row came back, iTaskLevelCount keeps whatever value
                // the caller passed in, and sSqlTaskLevels is left untouched.
                if (iTaskStageHierarchyCount > 0 && iTaskStageHierarchyCount != null)
                {
                    // With a count of 3, the loop appends " , WBS_DETAILS.LEVEL_1_0 ,
                    // WBS_DETAILS.LEVEL_1_1 , WBS_DETAILS.LEVEL_1_2", numbered from zero.
                    for (int _i = 0; _i < iTaskStageHierarchyCount; _i++)
                    {
                        sSqltask = " , WBS_DETAILS.LEVEL_1_" + _i;
                        sSqlTaskLevels = sSqlTaskLevels + sSqltask;
                    }
                    iTaskLevelCount = (int)iTaskStageHierarchyCount;

                }
                if (ds != null && ds.Tables.Count > 0 && ds.Tables[1].Rows.Count > 0)
                {

                    iDocStageHierarchyCount = Convert.ToInt32(ds.Tables[1].Rows[0]["COUNT"].ToString());

                }
                if (iDocStageHierarchyCount > 0 && iDocStageHierarchyCount != null)
                {
                    iDocLevelCount = (int)iDocStageHierarchyCount;
                    // The same GENEALOGY.LEVEL_n list goes to both sSqlDocLevels and
                    // sSqlDocOldrev. With a count of 2, each gets " , GENEALOGY.LEVEL_0 ,
                    // GENEALOGY.LEVEL_1".
                    for (int _i = 0; _i < iDocStageHierarchyCount; _i++)
                    {
                        sSqlInvertDoc = " , GENEALOGY.LEVEL_" + _i;
                        sSqlDocLevels = sSqlDocLevels + sSqlInvertDoc;
                        sSqlDocOldrev = sSqlDocOldrev + sSqlInvertDoc;

                    }

                }

                // Returns 1 on success, even when both counts were zero and nothing was appended.
                // Failures return -1 after the warning box.
                return 1;
            }
            catch (Exception objException)
            {
                MessageBox.Show(objException.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                sErr = objException.Message;
                return -1;
            }
            finally
            {
                Sqlstatement = null;
            }

        }


        //Function to save recent items

        protected void RecentItems(DataSet oDs, int iReportType,int iType)
        {
            // RecentItems saves the shown data as a recent report. The steps run in this order:
            // pick the next ID, trim the table when it holds ten or more rows, pick a display
            // name, write and copy the XML file, register it as a document, then replace the
            // user's row with the same name.
            string sue_TempFil_Name = string.Empty ;
            string TemplateFileName = string.Empty;
            string sViewNAME = string.Empty;
            string[] sSql = new string[2];
            string[] sNewRSql = new string[2];
            string[] sDeleteRSql = new string[2];
            int iTel_fil_id = 0;
            string sErr = string.Empty;
            int iReturn = -1;
            DocumentTools objDT = new DocumentTools(ref oTools);
            int iRID = -1;
            DataSet oTempDs = new DataSet();
            string[] Sqlstatement = new string[2];
            DataSet oTempDs_1 = new DataSet();
            int iMinRID = -1;
            string[] sDeleteSql = new string[1];
            try
            {
                // The next ID is one more than the current maximum. On an empty table ISNULL turns
                // the maximum into 0, so the first ID is 1.
                sNewRSql[0] = "*,SELECT ISNULL(MAX(ID) ,0) +1 AS ID FROM RECENT_REPORTS";
                sNewRSql[1] = "*,SELECT COUNT(ID) AS COUNT FROM  RECENT_REPORTS";
                iReturn = oTools.GetData(oTools.Native, sNewRSql, ref oTempDs, ref sErr);
                if (!(iReturn > 0))
                {
                    throw (new Exception(oTools.GetMessage("Error while collecting Data.", 2100077, true)));
                }
                if (oTempDs != null && oTempDs.Tables.Count > 0 && oTempDs.Tables[0].Rows.Count > 0)
                {
                    if (!oTempDs.Tables[0].Rows[0]["ID"].ToString().Equals(string.Empty))
                        iRID = Convert.ToInt32(oTempDs.Tables[0].Rows[0]["ID"].ToString());
                }
                if (oTempDs != null && oTempDs.Tables.Count > 0 && oTempDs.Tables[1].Rows.Count > 0)
                {
                    if (!oTempDs.Tables[1].Rows[0]["COUNT"].ToString().Equals(string.Empty))
                    {
                        // The check counts rows across all users. At 10 or more, the single row
                        // with the smallest ID is deleted before the insert, whoever owns it.
                        if (Convert.ToInt32(oTempDs.Tables[1].Rows[0]["COUNT"].ToString()) >= 10)
                        {
                            Sqlstatement[0] = "*,SELECT MIN(ID) AS ID FROM RECENT_REPORTS";
                            iReturn = oTools.GetData(oTools.Native, Sqlstatement, ref oTempDs_1, ref sErr);
                            if (!(iReturn > 0))
                            {
                                throw (new Exception(oTools.GetMessage("Error while collecting Data.", 2100077, true)));
                            }
                            if (oTempDs_1 != null && oTempDs_1.Tables.Count > 0 && oTempDs_1.Tables[0].Rows.Count > 0)
                            {
                                if (!oTempDs_1.Tables[0].Rows[0]["ID"].ToString().Equals(string.Empty))
                                    iMinRID = Convert.ToInt32(oTempDs_1.Tables[0].Rows[0]["ID"].ToString());
                                if (iMinRID != -1)
                                {
                                    // Only one row is removed per call, so a table that already
                                    // holds more than ten rows shrinks by one each time instead of
                                    // being cut back to ten.
                                    sDeleteSql[0] = " DELETE FROM RECENT_REPORTS where ID=" + iMinRID;
                                    iReturn = oTools.ExecuteSQL(oTools.Native, sDeleteSql, ref sDeleteRSql, ref sErr);
                                    if (!(iReturn == 1)) throw (new Exception(sErr));

                                }
                            }
                            

                        }

                    }

                }


                // The saved name comes from the VIEW_NAME column of the first row of table 0. An
                // empty DataSet falls through to the type-based names below.
                if (oDs != null && oDs.Tables[0].Columns.Count > 0 && oDs.Tables[0].Rows.Count > 0)
                {

                    sViewNAME = oDs.Tables[0].Rows[0]["VIEW_NAME"].ToString();

                }
                // The fallback name follows iType: 0 Project, 1 Task, 2 Document, 3 Resources, 4
                // Additional, 5 TimeSheet. Any other code leaves the name empty.
                if (sViewNAME.Equals(string.Empty))
                {

                    if (iType == 0)
                    {
                        sViewNAME = "Project Based Report";
                    }
                    if (iType == 4)
                    {
                        sViewNAME = "Additional Report";
                    }
                    if (iType == 2)
                    {
                        sViewNAME = "Document Based Report";

                    }
                    if (iType == 3)
                    {
                        sViewNAME = "Resources Based Report";

                    }
                    if (iType == 1)
                    {
                        sViewNAME = "Task Based Report";

                    }
                    if (iType == 5)
                    {
                        sViewNAME = "TimeSheet Based Report";

                    }
                }
                string silleg = string.Empty;
                // Only the file-name part is shortened. A 300-character view name gives a
                // 100-character file name, while the full name is still stored in RECENT_REPORTS.
                if (sViewNAME.Length >=256)
                {
                     silleg=sViewNAME.Substring(0,100);
                }
                if (silleg==string.Empty)
                {
                    silleg =sViewNAME ;
                }

                // The file lives under the user's local app-data Cache folder, keyed by LogID. For
                // LogID 42 the file is ...\Cache\RecentReport42.xml.
                TemplateFileName = oTools.LocalUserAppDataPath + "\\Cache\\RecentReport" + oTools.LogID + ".xml";
                // WriteSchema keeps column names and types with the data, so the layout can be
                // read back as a typed table. A null oDs fails here and ends in the catch.
                oDs.Tables[0].WriteXml(TemplateFileName, System.Data.XmlWriteMode.WriteSchema);
                sue_TempFil_Name = TemplateFileName;
                if (!System.IO.File.Exists(sue_TempFil_Name)) throw (new Exception(oTools.GetMessage("Failed to copy the view layout file.", 2100077, true)));
                silleg = oTools.RemoveIllegalCharacters_In_FileNames(silleg);
                // The copy replaces the RecentReport text with the cleaned view name. With LogID
                // 42 and view "Sales Q1", the copy becomes ...\Cache\Sales Q142.xml.
                sue_TempFil_Name = sue_TempFil_Name.Replace("RecentReport", silleg);
                // The copy overwrites any earlier file of the same name. The generic file is left
                // in place and is rewritten on the next run.
                System.IO.File.Copy(TemplateFileName, sue_TempFil_Name, true);
                // Add_File stores the copied file as a ReportLayout document and returns its id
                // through iTel_fil_id, which the RECENT_REPORTS row then references.
                iReturn = objDT.Add_File(ref iTel_fil_id, sue_TempFil_Name, ref sErr, DocumentType.ReportLayout);
                if (!(iReturn == 1)) throw (new Exception(sErr));
                // Deleting by name and login before the insert keeps at most one entry per view
                // name for each user. Reopening a report moves it to the newest ID.
                sSql[0] = "DELETE FROM RECENT_REPORTS WHERE RECENT_NAME= N'" + oTools.CompileSQL(sViewNAME) + "' AND LOGIN_NAME= N'" + oTools.CompileSQL(oTools.LoginName.ToString()) + "'";
                sSql[1] = "INSERT INTO RECENT_REPORTS(ID,RECENT_NAME,LOGIN_NAME,FILE_ID,REPORT_TYPE,TYPE,CREATED_BY) VALUES(" + iRID + ", N'" + oTools.CompileSQL(sViewNAME) + "', N'" + oTools.CompileSQL(oTools.LoginName.ToString()) + "'," + iTel_fil_id + "," + iReportType + "," + iType + ", N'" + oTools.CompileSQL(oTools.LoginName.ToString()) + "')";
                iReturn = oTools.ExecuteSQL(oTools.Native, sSql, ref sDeleteRSql, ref sErr);
                if (!(iReturn == 1)) throw (new Exception(sErr));
                iReturn = oTools.ExecuteSQL(oTools.Native, sSql, ref sDeleteRSql, ref sErr);
                if (!(iReturn == 1)) throw (new Exception(sErr));
                
            }
            catch (Exception objException)
            {
                // A path that is too long is recognised by matching the framework's message text.
                // It gets a short hint about the view name instead of the raw error.
                if (objException.ToString().Contains("The specified path, file name, or both are too long. The fully qualified file name must be less than 260 characters, and the directory name must be less than 248 characters."))
                {
                    MessageBox.Show("Failed to save recent reports. View name is too long.", oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                else
                {
                    MessageBox.Show("Failed to save recent items. Error : " + objException.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            finally
            {
                // The arrays and the DocumentTools reference are cleared whether or not the save
                // succeeded. The temporary DataSets are not cleared.
                sSql = null;
                sDeleteRSql = null;
                objDT = null;
                sNewRSql = null;
            }
        }
        /// <summary>
        /// Works like the overload above, but first renames the task columns of the caller's table
        /// to their property names, so the saved XML uses the display names.
        /// </summary>
        private void RecentItems(DataSet oDs, int iReportType, int iType,string[] sTskColumn,string[] sPropertyTskColum)
        {
            string sue_TempFil_Name = string.Empty;
            string TemplateFileName = string.Empty;
            string sViewNAME = string.Empty;
            string[] sSql = new string[2];
            string[] sNewRSql = new string[2];
            string[] sDeleteRSql = new string[2];
            int iTel_fil_id = 0;
            string sErr = string.Empty;
            int iReturn = -1;
            DocumentTools objDT = new DocumentTools(ref oTools);
            int iRID = -1;
            DataSet oTempDs = new DataSet();
            string[] Sqlstatement = new string[2];
            DataSet oTempDs_1 = new DataSet();
            int iMinRID = -1;
            string[] sDeleteSql = new string[1];
            try
            {
                sNewRSql[0] = "*,SELECT ISNULL(MAX(ID) ,0) +1 AS ID FROM RECENT_REPORTS";
                sNewRSql[1] = "*,SELECT COUNT(ID) AS COUNT FROM  RECENT_REPORTS";
                iReturn = oTools.GetData(oTools.Native, sNewRSql, ref oTempDs, ref sErr);
                if (!(iReturn > 0))
                {
                    throw (new Exception(oTools.GetMessage("Error while collecting Data.", 2100077, true)));
                }
                if (oTempDs != null && oTempDs.Tables.Count > 0 && oTempDs.Tables[0].Rows.Count > 0)
                {
                    if (!oTempDs.Tables[0].Rows[0]["ID"].ToString().Equals(string.Empty))
                        iRID = Convert.ToInt32(oTempDs.Tables[0].Rows[0]["ID"].ToString());
                }
                if (oTempDs != null && oTempDs.Tables.Count > 0 && oTempDs.Tables[1].Rows.Count > 0)
                {
                    if (!oTempDs.Tables[1].Rows[0]["COUNT"].ToString().Equals(string.Empty))
                    {
                        if (Convert.ToInt32(oTempDs.Tables[1].Rows[0]["COUNT"].ToString()) >= 10)
                        {
                            Sqlstatement[0] = "*,SELECT MIN(ID) AS ID FROM RECENT_REPORTS";
                            iReturn = oTools.GetData(oTools.Native, Sqlstatement, ref oTempDs_1, ref sErr);
                            if (!(iReturn > 0))
                            {
                                throw (new Exception(oTools.GetMessage("Error while collecting Data.", 2100077, true)));
                            }
                            if (oTempDs_1 != null && oTempDs_1.Tables.Count > 0 && oTempDs_1.Tables[0].Rows.Count > 0)
                            {
                                if (!oTempDs_1.Tables[0].Rows[0]["ID"].ToString().Equals(string.Empty))
                                    iMinRID = Convert.ToInt32(oTempDs_1.Tables[0].Rows[0]["ID"].ToString());
                                if (iMinRID != -1)
                                {
                                    sDeleteSql[0] = " DELETE FROM RECENT_REPORTS where ID=" + iMinRID;
                                    iReturn = oTools.ExecuteSQL(oTools.Native, sDeleteSql, ref sDeleteRSql, ref sErr);
                                    if (!(iReturn == 1)) throw (new Exception(sErr));

                                }
                            }


                        }

                    }

                }


                    if (oDs != null && oDs.Tables.Count > 0 && oDs.Tables[0].Rows.Count > 0)
                        sViewNAME = oDs.Tables[0].Rows[0]["VIEW_NAME"].ToString();
                    if (sViewNAME.Equals(string.Empty))
                    {

                        if (iType == 0)
                        {
                            sViewNAME = "Project Based Report";
                        }
                        if (iType == 4)
                        {
                            sViewNAME = "Additional Report";
                        }
                        if (iType == 2)
                        {
                            sViewNAME = "Document Based Report";

                        }
                        if (iType == 3)
                        {
                            sViewNAME = "Resources Based Report";

                        }
                        if (iType == 1)
                        {
                            sViewNAME = "Task Based Report";

                        }
                        if (iType == 5)
                        {
                            sViewNAME = "TimeSheet Based Report";

                        }
                    }
                string sill = string.Empty;
                if (sViewNAME.Length >= 256)
                {
                    sill = sViewNAME.Substring(0, 100);
                }
                if (sill == string.Empty)
                {
                    sill = sViewNAME;
                }
                TemplateFileName = oTools.LocalUserAppDataPath + "\\Cache\\RecentReport" + oTools.LogID + ".xml";
                // Renaming happens only when the table has rows and sTskColumn is non-empty. For
                // each index, sPropertyTskColum must hold the new name at the same position.
                if (oDs != null && oDs.Tables.Count > 0 && oDs.Tables[0].Rows.Count > 0)
                {
                    if (sTskColumn != null)
                    {
                        if (sTskColumn.Length != 0)
                        {

                            foreach (DataColumn objcol in oDs.Tables[0].Columns)
                            {
                                for (int _i = 0; _i < sTskColumn.Length; _i++)
                                {
                                    if (objcol.ToString().Equals(sTskColumn[_i].ToString()))
                                    {
                                        // The rename changes the caller's DataColumn itself. After
                                        // this call the DataSet passed in keeps the new column
                                        // names.
                                        objcol.ColumnName = sPropertyTskColum[_i].ToString();
                                    }
                                }
                            }
                            // AcceptChanges also commits any pending row edits across the whole
                            // DataSet, so their RowState becomes Unchanged.
                            oDs.AcceptChanges();
                        }
                    }
                }
                oDs.Tables[0].WriteXml(TemplateFileName, System.Data.XmlWriteMode.WriteSchema);
                sue_TempFil_Name = TemplateFileName;
                if (!System.IO.File.Exists(sue_TempFil_Name)) throw (new Exception(oTools.GetMessage("Failed to copy the view layout file.", 2100077, true)));
                sill = oTools.RemoveIllegalCharacters_In_FileNames(sill);
                sue_TempFil_Name = sue_TempFil_Name.Replace("RecentReport", sill);
                System.IO.File.Copy(TemplateFileName, sue_TempFil_Name, true);
                iReturn = objDT.Add_File(ref iTel_fil_id, sue_TempFil_Name, ref sErr, DocumentType.ReportLayout);
                if (!(iReturn == 1)) throw (new Exception(sErr));
                sSql[0] = "DELETE FROM RECENT_REPORTS WHERE RECENT_NAME= N'" + oTools.CompileSQL(sViewNAME) + "' AND LOGIN_NAME= N'" + oTools.CompileSQL(oTools.LoginName.ToString()) + "'";
                sSql[1] = "INSERT INTO RECENT_REPORTS(ID,RECENT_NAME,LOGIN_NAME,FILE_ID,REPORT_TYPE,TYPE,CREATED_BY) VALUES(" + iRID + ", N'" + oTools.CompileSQL(sViewNAME) + "', N'" + oTools.CompileSQL(oTools.LoginName.ToString()) + "'," + iTel_fil_id + "," + iReportType + "," + iType + ", N'" + oTools.CompileSQL(oTools.LoginName.ToString()) + "')";
                // The delete and insert pair runs through ExecuteSQL once here. A return other
                // than 1 throws with the returned sErr.
                iReturn = oTools.ExecuteSQL(oTools.Native, sSql, ref sDeleteRSql, ref sErr);
                if (!(iReturn == 1)) throw (new Exception(sErr));


            }
            catch (Exception objException)
            {
                if (objException.ToString().Contains("The specified path, file name, or both are too long. The fully qualified file name must be less than 260 characters, and the directory name must be less than 248 characters."))
                {
                    MessageBox.Show("Failed to save recent reports. View name is too long.", oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                else
                {
                    MessageBox.Show(  objException.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            finally
            {
                sSql = null;
                sDeleteRSql = null;
                objDT = null;
                sNewRSql = null;
            }
        }
        //Getting Data for task Generology Levels Updataions

        private void TaskGenealogyLevelUpdation(ref DataSet oDs, ref string sErr)
        {
            // TaskGenealogyLevelUpdation splits each row's GENEALOGY_STRING_TASK into LEVEL_1_n
            // columns, adding any missing column. Errors are not shown; they come back only
            // through sErr.
            try
            {
                if (oDs != null && oDs.Tables.Count > 0 && oDs.Tables[0].Rows.Count > 0)
                {
                    string sGeneology = string.Empty;
                    string[] sGenology = null;
                    int iGLength = -1;
                    string[] pattern1 = { ">" };
                    foreach (DataRow dr in oDs.Tables[0].Rows)
                    {
                        // DBNull converts to an empty string, so the first test already skips null
                        // genealogy values as well as empty ones.
                        if (!(dr["GENEALOGY_STRING_TASK"].ToString().Equals(string.Empty)) && !(dr["GENEALOGY_STRING_TASK"] == DBNull.Value))
                        {
                            sGeneology = dr["GENEALOGY_STRING_TASK"].ToString();
                            // Every hyphen is removed, including any inside a name, and then the
                            // string is split on ">". "Root->Phase->Task" becomes
                            // ["Root","Phase","Task"].
                            sGeneology = sGeneology.Replace("-", "");
                            sGenology = sGeneology.Split(pattern1, StringSplitOptions.None);
                            if (sGenology != null)
                            {
                                if (!(sGenology.Length == 0))
                                {
                                    iGLength = sGenology.Length;
                                    // Index 0 (the root) is skipped. In the example above,
                                    // LEVEL_1_0 gets "Phase" and LEVEL_1_1 gets "Task".
                                    for (int j = 1; j < iGLength; j++)
                                    {

                                        // Columns are added as they are first needed. A deep
                                        // genealogy in a later row adds columns that earlier rows
                                        // hold as DBNull.
                                        if (!oDs.Tables[0].Columns.Contains("LEVEL_1_" + (j - 1)))
                                        {
                                            oDs.Tables[0].Columns.Add(new DataColumn("LEVEL_1_" + (j - 1), typeof(string)));

                                        }
                                        // Only empty cells are filled, so level values the query
                                        // already returned are kept and are not overwritten by the
                                        // split.
                                        if (dr["LEVEL_1_" + (j - 1)].ToString().Equals(string.Empty))
                                        {
                                            dr["LEVEL_1_" + (j - 1)] = sGenology[j].ToString();
                                        }

                                    }

                                }

                            }

                        }

                    }
                    
                }
            }
            catch (Exception objException) { sErr = objException.Message; };
            // The method has no return value. Callers should check sErr, which holds the message
            // of any exception raised while filling the rows.
            return;
        }
        /// <summary>
        /// Document counterpart of the task method above. It reads DOC_GENEALOGY_STRING and fills
        /// LEVEL_0_n columns, with the same hyphen removal, root skipping and fill-only-empty
        /// rules.
        /// </summary>
        private void DocGenealogyLevelUpdation(ref DataSet oDs, ref string sErr)
        {
            try
            {
                if (oDs != null && oDs.Tables.Count > 0 && oDs.Tables[0].Rows.Count > 0)
                {
                    string sGeneology = string.Empty;
                    string[] sGenology = null;
                    int iGLength = -1;
                    string[] pattern1 = { ">" };
                    foreach (DataRow dr in oDs.Tables[0].Rows)
                    {
                        if (!(dr["DOC_GENEALOGY_STRING"].ToString().Equals(string.Empty)) && !(dr["DOC_GENEALOGY_STRING"] == DBNull.Value))
                        {
                            sGeneology = dr["DOC_GENEALOGY_STRING"].ToString();
                            sGeneology = sGeneology.Replace("-", "");
                            sGenology = sGeneology.Split(pattern1, StringSplitOptions.None);
                            if (sGenology != null)
                            {
                                if (!(sGenology.Length == 0))
                                {
                                    iGLength = sGenology.Length;
                                    for (int j = 1; j < iGLength; j++)
                                    {

                                        // For "Folder->Sub->Doc", LEVEL_0_0 gets "Sub" and
                                        // LEVEL_0_1 gets "Doc". Each column is created as a string
                                        // column if the table does not have it yet.
                                        if (!oDs.Tables[0].Columns.Contains("LEVEL_0_" + (j - 1)))
                                        {
                                            oDs.Tables[0].Columns.Add(new DataColumn("LEVEL_0_" + (j - 1), typeof(string)));

                                        }
                                        if (dr["LEVEL_0_" + (j - 1)].ToString().Equals(string.Empty))
                                        {
                                            dr["LEVEL_0_" + (j - 1)] = sGenology[j].ToString();
                                        }

                                    }

                                }

                            }

                        }

                    }

                }
            }
            catch (Exception objException) { sErr = objException.Message; };
            return;
        }

        #endregion Function for Custom Task Ends Here
    }
}
