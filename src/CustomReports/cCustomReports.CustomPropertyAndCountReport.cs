/*
 * Builds report data for custom reports: custom property values, trimmed date columns, and a count
 * report. CollectCustomProperty reads the custom property definitions for an object type and its
 * IDs, and queries each custom table's current and revision rows for the IDs in REPORT_TEMP_IDS of
 * the current login. It merges those rows into one table, then adds a CHAR_ column per
 * list-of-values characteristic holding the comma-joined values of each object and revision.
 * FormatObjectTypeIdList checks the ID list before it goes into that query. FormatDate cuts the
 * last four characters from a set of date columns. CountReport tidies its filters, runs WBS_COUNT
 * and sends the result either to a grid or to CustomReport.MappingToExecl, depending on the
 * template ID. Failures are shown as message boxes instead of being thrown to the caller.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.Globalization;
namespace Reports.CustomReports
{
    /// <summary>
    /// This class used to execute the custom report functions.
    /// </summary>
    public partial class cCustomReports
    {
        #region Methods
        /// <summary>
        /// This method used to collect custom properties and thier data.
        /// </summary>
        /// <param name="iObjectType">The object type for which custom properties need to be accessed.</param>
        /// <param name="oDsCustProperty">Data set with the custom property all data.</param>
        /// <param name="sObjectTypeID">Object type ID for which custom properties need to be accessed.</param>
        /// <param name="sCustomCharacterName">This is Character name.</param>
        /// <param name="sCustomCharacterProperty">Character Properties.</param>
        /// <returns>Returns the success status.</returns>
        private int CollectCustomProperty(int? iObjectType, ref DataSet oDsCustProperty, string sObjectTypeID, ref string[] sCustomCharacterName, ref string[] sCustomCharacterProperty)
        {
            #region Variable Declaration
            // Slot 0 reads the property definitions ordered by TABLE_ID, and slot 1 reads the
            // highest TABLE_ID in the view.
            string[] sSQLReport = new string[2];
            // Later sized to the highest TABLE_ID plus one, so that custom table number n uses
            // slot n and slot 0 is never filled.
            string[] sSQLData = null;
            // Reads the list-of-values entries of the objects listed in REPORT_TEMP_IDS for this
            // login, ordered by object, characteristic and revision, which the loop at the end
            // relies on.
            string[] sSQLLOVData = new string[1];
            DataSet oDsMainData = new DataSet();
            int? i32TableCount = null;
            List<string> sTempCharName = null;
            List<string> sCharName = new List<string>();
            List<string> sFieldName = new List<string>();
            string sAttrNames = string.Empty;
            string sCharProps = string.Empty;
            string sTempCharPropNames = string.Empty;
            string sErrorMsg = string.Empty;
            #endregion

            #region Try/Catch
            try
            {
                // Without an object type or an ID list, nothing is queried and the method still
                // returns 1.
                if (iObjectType.HasValue && !sObjectTypeID.Equals(string.Empty) && sObjectTypeID.Length > 0)
                {
                    // The IDs go through FormatObjectTypeIdList. A non-integer entry there throws
                    // a FormatException, and the catch turns it into a message and a return of -1.
                    sSQLReport[0] = "*,Select * from VCustomProperty WHERE OBJ_TYPE=" + iObjectType.Value + "  AND  OBJ_TYPE_ID in(" + FormatObjectTypeIdList(sObjectTypeID) + ")ORDER BY TABLE_ID";
                    // ISNULL makes an empty view give 0 rather than a null TABLE_ID.
                    sSQLReport[1] = "*,SELECT ISNULL(MAX(TABLE_ID),0) AS TABLE_ID FROM VCustomProperty";
                    sSQLLOVData[0] = "*,SELECT COCLV.OBJECT_ID,CLM.LOV_ID,CLM.CHAR_ID,COCLV.OBJECT_REV_NO, CLM.LOV_VALUE, CLM.LOV_DESCRIPTION " +
                        "FROM CUSTOM_LOV_MSTR  CLM  LEFT OUTER JOIN CUSTOM_OBJECT_CHAR_LOV_VALUES COCLV on " +
                        " COCLV.LOV_ID=CLM.LOV_ID AND OBJECT_TYPE=" + iObjectType.Value +
                        " INNER JOIN REPORT_TEMP_IDS TI ON TI.ID = COCLV.OBJECT_ID AND TI.LOGIN_ID = " + oTools.SloginID + " ORDER BY OBJECT_ID ,CHAR_ID,OBJECT_REV_NO";
                    if (oTools.GetData(oTools.Native, sSQLReport, ref oDsMainData, ref sErrorMsg) <= 0) { throw new Exception(sErrorMsg); }
                    if (oDsMainData != null && oDsMainData.Tables.Count > 0)
                    {
                        if (oDsMainData.Tables[0].Rows.Count > 0)
                        {
                            // The table 1 index assumes both queries returned a table.
                            if (oDsMainData.Tables[1].Rows.Count > 0)
                            {
                                if (oDsMainData.Tables[1].Rows[0]["TABLE_ID"] != null && oDsMainData.Tables[1].Rows[0]["TABLE_ID"].ToString().Length > 0)
                                {
                                    i32TableCount = Convert.ToInt32(oDsMainData.Tables[1].Rows[0]["TABLE_ID"]);

                                }
                                if (i32TableCount.HasValue)
                                {
                                    // For example, a highest TABLE_ID of 3 gives four slots, and
                                    // the loop fills slots 1 to 3.
                                    sSQLData = new string[i32TableCount.Value + 1];
                                    for (int i32CustomTableCount = 1; i32CustomTableCount <= i32TableCount; i32CustomTableCount++)
                                    {
                                        sTempCharName = new List<string>();
                                        sAttrNames = string.Empty;
                                        // Table numbers with no definition rows for these IDs
                                        // leave their slot null.
                                        DataRow[] oDataRowFiltered = oDsMainData.Tables[0].Select("TABLE_ID=" + i32CustomTableCount);
                                        if (oDataRowFiltered != null && oDataRowFiltered.Length > 0)
                                        {
                                            foreach (DataRow drValue in oDataRowFiltered)
                                            {
                                                // sTempCharName holds the fields of the current
                                                // table only. sFieldName and sCharName build up
                                                // across all tables, and each skips duplicates on
                                                // its own.
                                                if (!sTempCharName.Contains(oTools.CompileSQL(drValue["FIELD_NAME"].ToString())))
                                                {
                                                    sTempCharName.Add(oTools.CompileSQL(drValue["FIELD_NAME"].ToString()));
                                                }
                                                if (!sFieldName.Contains(oTools.CompileSQL(drValue["FIELD_NAME"].ToString())))
                                                {
                                                    sFieldName.Add(oTools.CompileSQL(drValue["FIELD_NAME"].ToString()));
                                                }
                                                if (!sCharName.Contains(drValue["CHAR_NAME"].ToString()))
                                                {
                                                    sCharName.Add(drValue["CHAR_NAME"].ToString());
                                                }
                                            }
                                            if (sTempCharName.Count > 0)
                                            {
                                                foreach (string sCharNamePart in sTempCharName)
                                                {
                                                    sAttrNames += sCharNamePart.ToString() + ",";
                                                }
                                                // Drops the trailing comma, so fields F1 and F2 give
                                                // "F1,F2".
                                                if (oTools.CompileSQL(sAttrNames) != string.Empty)
                                                {
                                                    sAttrNames = sAttrNames.Substring(0, sAttrNames.Length - 1);
                                                }
                                                // The false and true flags pick the attribute table
                                                // and the revision table of this object type.
                                                string sAttributeTableName = oTools.GetCustomObjectTableName(iObjectType.Value, false);
                                                string sRevTableName = oTools.GetCustomObjectTableName(iObjectType.Value, true);
                                                // The UNION merges current and revision rows, both
                                                // limited to the IDs of this login, and returns
                                                // OBJECT_ID, OBJECT_REV_NO and this table's fields.
                                                // UNION also drops rows that are identical in both
                                                // tables.
                                                sSQLData[i32CustomTableCount] = "*,Select * from " +
                                                    "(Select OBJECT_ID,OBJECT_REV_NO, " +
                                                    sAttrNames + " from " + sAttributeTableName + " COCD where " +
                                                    " EXISTS(SELECT 1 FROM REPORT_TEMP_IDS TI WHERE TI.ID = COCD.OBJECT_ID " +
                                                    " AND LOGIN_ID = " + oTools.SloginID + ") and " +
                                                    "OBJECT_TYPE=" + iObjectType.Value + " union " +
                                                    "Select OBJECT_ID,OBJECT_REV_NO, " +
                                                    sAttrNames + " from " + sRevTableName + " COCD_REV where " +
                                                    " EXISTS(SELECT 1 FROM REPORT_TEMP_IDS TI WHERE TI.ID = COCD_REV.OBJECT_ID " +
                                                    " AND LOGIN_ID = " + oTools.SloginID + ") and " +
                                                    "OBJECT_TYPE=" + iObjectType.Value + " ) COCD ";
                                            }
                                        }
                                    }
                                    if (sCharName.Count > 0)
                                    {
                                        foreach (string sCharPropName in sCharName)
                                        {
                                            // The names are joined with '|' and then split back
                                            // into the ref array. The array is replaced only when
                                            // at least one name was found.
                                            sCharProps += sCharPropName.ToString() + '|';
                                        }
                                        if (oTools.CompileSQL(sCharProps) != string.Empty)
                                        {
                                            sCharProps = sCharProps.Substring(0, sCharProps.Length - 1);
                                        }
                                        sCustomCharacterProperty = sCharProps.Split('|');
                                    }
                                    if (sFieldName.Count > 0)
                                    {
                                        foreach (string sFieldNamePart in sFieldName)
                                        {
                                            // Same join and split for the field names, using a
                                            // comma. The result replaces sCustomCharacterName.
                                            sTempCharPropNames += sFieldNamePart.ToString() + ',';
                                        }
                                        if (oTools.CompileSQL(sTempCharPropNames) != string.Empty)
                                        {
                                            sTempCharPropNames = sTempCharPropNames.Substring(0, sTempCharPropNames.Length - 1);
                                        }
                                        sCustomCharacterName = sTempCharPropNames.Split(',');
                                    }
                                }
                                DataSet oDsData = new DataSet();
                                DataSet oDsLOVData = new DataSet();
                                DataSet oDsLOVDataaa = new DataSet();
                                // Here GetData must return exactly 1; any other value throws with
                                // its error text.
                                if (sSQLData.Length > 0) { if (oTools.GetData(oTools.Native, sSQLData, ref oDsData, ref sErrorMsg) != 1) { throw new Exception(sErrorMsg); } }
                                if (oDsData != null && oDsData.Tables.Count > 0)
                                {
                                    for (int i32DSCount = 0; i32DSCount <= oDsData.Tables.Count - 1; i32DSCount++)
                                    {
                                        // The first result table is merged into an empty
                                        // oDsCustProperty to create its table 0, and every later
                                        // custom table is merged into that same table.
                                        if (oDsCustProperty.Tables.Count == 0)
                                        {
                                            oDsCustProperty.Merge(oDsData.Tables[i32DSCount]);
                                        }
                                        else
                                        {
                                            oDsCustProperty.Tables[0].Merge(oDsData.Tables[i32DSCount]);
                                        }
                                        oDsCustProperty.AcceptChanges();
                                    }
                                }
                                // The list-of-values rows are gathered into oDsLOVData in the same
                                // way, so its table 0 holds them all.
                                if (oTools.GetData(oTools.Native, sSQLLOVData, ref oDsLOVDataaa, ref sErrorMsg) != 1) { throw new Exception(sErrorMsg); }
                                if (oDsLOVDataaa != null && oDsLOVDataaa.Tables.Count > 0)
                                {
                                    for (int i32DSCount = 0; i32DSCount <= oDsLOVDataaa.Tables.Count - 1; i32DSCount++)
                                    {
                                        if (oDsLOVData.Tables.Count == 0)
                                        {
                                            oDsLOVData.Merge(oDsLOVDataaa.Tables[i32DSCount]);
                                        }
                                        else
                                        {
                                            oDsLOVData.Tables[0].Merge(oDsLOVDataaa.Tables[i32DSCount]);
                                        }
                                        oDsLOVData.AcceptChanges();
                                    }
                                }

                                if (oDsCustProperty != null && oDsCustProperty.Tables.Count > 0 && oDsCustProperty.Tables[0].Rows.Count > 0)
                                {
                                    if (oDsCustProperty != null && oDsCustProperty.Tables.Count > 0 && oDsCustProperty.Tables[0].Rows.Count > 0)
                                    {
                                        // iObjectID remembers the last object written. Because the
                                        // rows are ordered by OBJECT_ID, the rows that follow for
                                        // the same object are skipped.
                                        int iObjectID = -1;
                                        int iObjeceRevision_NO = -1;
                                        foreach (DataRow drRow in oDsLOVData.Tables[0].Rows)
                                        {
                                            if (drRow["OBJECT_ID"] != null && drRow["OBJECT_ID"].ToString().Length > 0)
                                            {
                                                if (iObjectID != Convert.ToInt32(drRow["OBJECT_ID"].ToString()))
                                                {
                                                    // Picks the rows of this object that share the
                                                    // revision number of its first row.
                                                    DataRow[] tempDataRow1 = oDsLOVData.Tables[0].Select("OBJECT_ID=" + Convert.ToInt32(drRow["OBJECT_ID"].ToString()) + " AND OBJECT_REV_NO=" + Convert.ToInt32(drRow["OBJECT_REV_NO"].ToString()));

                                                    if (tempDataRow1 != null && tempDataRow1.Length > 0)
                                                    {
                                                        Int32 CHARID = -1;
                                                        foreach (DataRow drCharRow in tempDataRow1)
                                                        {
                                                            // A string column CHAR_ plus the characteristic ID
                                                            // is added the first time that ID appears, so later
                                                            // objects reuse it.
                                                            if (!oDsCustProperty.Tables[0].Columns.Contains("CHAR_" + drCharRow["CHAR_ID"].ToString()))
                                                            {
                                                                oDsCustProperty.Tables[0].Columns.Add(new DataColumn("CHAR_" + drCharRow["CHAR_ID"].ToString(), typeof(string)));
                                                            }

                                                            // CHARID makes consecutive rows with the same
                                                            // characteristic be handled once.
                                                            if (CHARID != Convert.ToInt32(drCharRow["CHAR_ID"].ToString()))
                                                            {
                                                                DataRow[] tempDataRow = oDsLOVData.Tables[0].Select("OBJECT_ID=" + Convert.ToInt32(drRow["OBJECT_ID"].ToString()) + "AND OBJECT_REV_NO = " + Convert.ToInt32(drCharRow["OBJECT_REV_NO"].ToString()) + " AND CHAR_ID=" + Convert.ToInt32(drCharRow["CHAR_ID"].ToString()));
                                                                if (tempDataRow != null && tempDataRow.Length > 0)
                                                                {
                                                                    string sLOVValue = string.Empty;
                                                                    foreach (DataRow dr in tempDataRow)
                                                                    {

                                                                        // All values of the characteristic for this object
                                                                        // and revision are joined with commas, so values
                                                                        // "Red" and "Blue" give "Red,Blue".
                                                                        sLOVValue = sLOVValue + dr["LOV_VALUE"].ToString() + ",";
                                                                    }
                                                                    if (sLOVValue.Length > 0)
                                                                    {
                                                                        sLOVValue = sLOVValue.Substring(0, sLOVValue.Length - 1);
                                                                    }
                                                                    iObjectID = Convert.ToInt32(drRow["OBJECT_ID"].ToString());
                                                                    iObjeceRevision_NO = Convert.ToInt32(drRow["OBJECT_REV_NO"].ToString());
                                                                    // The joined value goes to the first custom property
                                                                    // row with the same object ID and revision. If there
                                                                    // is no such row, nothing is written.
                                                                    DataRow[] drow = oDsCustProperty.Tables[0].Select("OBJECT_ID=" + iObjectID + " AND OBJECT_REV_NO=" + iObjeceRevision_NO);
                                                                    if (drow != null && drow.Length > 0)
                                                                    {
                                                                        drow[0]["CHAR_" + drCharRow["CHAR_ID"].ToString()] = sLOVValue;
                                                                    }
                                                                }
                                                            }
                                                            CHARID = Convert.ToInt32(drCharRow["CHAR_ID"].ToString());
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                // Success is reported as 1 even when no definitions or rows matched.
                return 1;
            }
            #endregion

            #region Catch ex
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                // After the message, -1 tells the caller that collection failed.
                return -1;
            }
            #endregion

            #region Finaly
            finally
            {
                sSQLReport = null;
                sSQLData = null;
                sTempCharName = null;
                sCharName = null;
            }
            #endregion
        }

        /// <summary>
        /// Builds a comma separated list of numeric object type IDs for an IN clause.
        /// </summary>
        /// <param name="sIds">Comma separated object type IDs.</param>
        /// <returns>The IDs as a comma separated list of integers.</returns>
        private static string FormatObjectTypeIdList(string sIds)
        {
            List<string> sParts = new List<string>();
            // Pieces are trimmed, stripped of surrounding single quotes and trimmed again, and
            // empty pieces are skipped. For example " '12', 7 ,," gives "12,7".
            foreach (string sPart in sIds.Split(','))
            {
                string sValue = sPart.Trim().Trim('\'').Trim();
                if (sValue.Length == 0) continue;
                long lId;
                // Each piece must parse as a long integer under the invariant culture. Text or an
                // out-of-range number throws a FormatException that names the piece.
                if (!long.TryParse(sValue, NumberStyles.Integer, CultureInfo.InvariantCulture, out lId))
                    throw new FormatException("Invalid object type ID: " + sValue);
                // Writing the number back out normalises it, so "+007" becomes "7".
                sParts.Add(lId.ToString(CultureInfo.InvariantCulture));
            }
            // Input with no usable pieces gives an empty string.
            return string.Join(",", sParts);
        }

        /// <summary>
        /// This method is used to cut the last four characters off the date columns.
        /// </summary>
        /// <param name="oDs">Reference object of DataSet class containing the date columns.</param>
        private void FormatDate(ref DataSet oDs)
        {
            #region Try Catch
            try
            {
                // Only the first table is changed, and only when it has rows.
                if (oDs != null && oDs.Tables.Count > 0 && oDs.Tables[0].Rows.Count > 0)
                {
                    foreach (DataRow dr in oDs.Tables[0].Rows)
                    {
                        // The columns up to ACKNOWLEDGE_ON_DF are read without a check, so if one
                        // is missing the row indexer throws and the catch shows a message. Each
                        // non-empty value loses its last four characters, so a 10-character value
                        // keeps its first 6.
                        if (dr["SCH_START_DATE_DF"] != DBNull.Value && dr["SCH_START_DATE_DF"].ToString().Length > 0) dr["SCH_START_DATE_DF"] = dr["SCH_START_DATE_DF"].ToString().Substring(0, dr["SCH_START_DATE_DF"].ToString().Length - 4);
                        if (dr["SCH_FINISH_DATE_DF"] != DBNull.Value && dr["SCH_FINISH_DATE_DF"].ToString().Length > 0) dr["SCH_FINISH_DATE_DF"] = dr["SCH_FINISH_DATE_DF"].ToString().Substring(0, dr["SCH_FINISH_DATE_DF"].ToString().Length - 4);
                        if (dr["ACT_START_DATE_DF"] != DBNull.Value && dr["ACT_START_DATE_DF"].ToString().Length > 0) dr["ACT_START_DATE_DF"] = dr["ACT_START_DATE_DF"].ToString().Substring(0, dr["ACT_START_DATE_DF"].ToString().Length - 4);
                        if (dr["ACT_FINISH_DATE_DF"] != DBNull.Value && dr["ACT_FINISH_DATE_DF"].ToString().Length > 0) dr["ACT_FINISH_DATE_DF"] = dr["ACT_FINISH_DATE_DF"].ToString().Substring(0, dr["ACT_FINISH_DATE_DF"].ToString().Length - 4);
                        if (dr["INTR_START_DATE_DF"] != DBNull.Value && dr["INTR_START_DATE_DF"].ToString().Length > 0) dr["INTR_START_DATE_DF"] = dr["INTR_START_DATE_DF"].ToString().Substring(0, dr["INTR_START_DATE_DF"].ToString().Length - 4);
                        if (dr["INTR_FINISH_DATE_DF"] != DBNull.Value && dr["INTR_FINISH_DATE_DF"].ToString().Length > 0) dr["INTR_FINISH_DATE_DF"] = dr["INTR_FINISH_DATE_DF"].ToString().Substring(0, dr["INTR_FINISH_DATE_DF"].ToString().Length - 4);
                        if (dr["PLAN_START_DATE_DF"] != DBNull.Value && dr["PLAN_START_DATE_DF"].ToString().Length > 0) dr["PLAN_START_DATE_DF"] = dr["PLAN_START_DATE_DF"].ToString().Substring(0, dr["PLAN_START_DATE_DF"].ToString().Length - 4);
                        if (dr["PLAN_FINISH_DATE_DF"] != DBNull.Value && dr["PLAN_FINISH_DATE_DF"].ToString().Length > 0) dr["PLAN_FINISH_DATE_DF"] = dr["PLAN_FINISH_DATE_DF"].ToString().Substring(0, dr["PLAN_FINISH_DATE_DF"].ToString().Length - 4);
                        if (dr["RECIVE_BACK_ON_DOC_DF"] != DBNull.Value && dr["RECIVE_BACK_ON_DOC_DF"].ToString().Length > 0) dr["RECIVE_BACK_ON_DOC_DF"] = dr["RECIVE_BACK_ON_DOC_DF"].ToString().Substring(0, dr["RECIVE_BACK_ON_DOC_DF"].ToString().Length - 4);
                        if (dr["TRANS_CREATED_ON_DF"] != DBNull.Value && dr["TRANS_CREATED_ON_DF"].ToString().Length > 0) dr["TRANS_CREATED_ON_DF"] = dr["TRANS_CREATED_ON_DF"].ToString().Substring(0, dr["TRANS_CREATED_ON_DF"].ToString().Length - 4);
                        if (dr["RELEASED_ON_TRANS_DF"] != DBNull.Value && dr["RELEASED_ON_TRANS_DF"].ToString().Length > 0) dr["RELEASED_ON_TRANS_DF"] = dr["RELEASED_ON_TRANS_DF"].ToString().Substring(0, dr["RELEASED_ON_TRANS_DF"].ToString().Length - 4);
                        if (dr["ACKNOWLEDGE_ON_DF"] != DBNull.Value && dr["ACKNOWLEDGE_ON_DF"].ToString().Length > 0) dr["ACKNOWLEDGE_ON_DF"] = dr["ACKNOWLEDGE_ON_DF"].ToString().Substring(0, dr["ACKNOWLEDGE_ON_DF"].ToString().Length - 4);
                        // These four columns are optional and are trimmed only when the table has
                        // them.
                        if (oDs.Tables[0].Columns.Contains("CREATED_ON_DF"))
                        {
                            if (dr["CREATED_ON_DF"] != DBNull.Value && dr["CREATED_ON_DF"].ToString().Length > 0) dr["CREATED_ON_DF"] = dr["CREATED_ON_DF"].ToString().Substring(0, dr["CREATED_ON_DF"].ToString().Length - 4);
                        }
                        if (oDs.Tables[0].Columns.Contains("WF_RECEIVED_ON_DF"))
                        {
                            if (dr["WF_RECEIVED_ON_DF"] != DBNull.Value && dr["WF_RECEIVED_ON_DF"].ToString().Length > 0) dr["WF_RECEIVED_ON_DF"] = dr["WF_RECEIVED_ON_DF"].ToString().Substring(0, dr["WF_RECEIVED_ON_DF"].ToString().Length - 4);
                        }
                        if (oDs.Tables[0].Columns.Contains("APPROVED_ON_DOC_DF"))
                        {
                            if (dr["APPROVED_ON_DOC_DF"] != DBNull.Value && dr["APPROVED_ON_DOC_DF"].ToString().Length > 0) dr["APPROVED_ON_DOC_DF"] = dr["APPROVED_ON_DOC_DF"].ToString().Substring(0, dr["APPROVED_ON_DOC_DF"].ToString().Length - 4);
                        }
                        if (oDs.Tables[0].Columns.Contains("PLAN_DATE_DF"))
                        {
                            if (dr["PLAN_DATE_DF"] != DBNull.Value && dr["PLAN_DATE_DF"].ToString().Length > 0) dr["PLAN_DATE_DF"] = dr["PLAN_DATE_DF"].ToString().Substring(0, dr["PLAN_DATE_DF"].ToString().Length - 4);
                        }
                    }
                    // Commits the trimmed values as the rows' current state.
                    oDs.AcceptChanges();
                }
            }
            #endregion
            #region Catch
            catch (Exception ex)
            {
                // The error is only shown, and the caller carries on with whatever rows were
                // already changed.
                MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            #endregion
            #region Finally
            finally
            {
            }
            #endregion
        }

        /// <summary>
        /// This method used to create the custom count report.
        /// </summary>
        /// <param name="sDocLevels">doc levels.</param>
        /// <param name="sTaskLevels">task leves.</param>
        /// <param name="sProjctID">project id.</param>
        /// <param name="sPlanStageName">stage name</param>
        /// <param name="sReportOn">report on value.</param>
        /// <param name="sAreaCodeID"> area code id.</param>
        /// <param name="sDocGeno"> document geno</param>
        /// <param name="sTaskGeno"> task geno</param>
        /// <param name="oDs">data set</param>
        /// <param name="iTemplate_ID">Template id</param>
        /// <param name="sFilterDispaly">filter display</param>
        private void CountReport(string sDocLevels, string sTaskLevels, string sProjctID, string sPlanStageName, string sReportOn, string sAreaCodeID, string sDocGeno, string sTaskGeno, ref DataSet oDs, int iTemplate_ID, string sFilterDispaly, int iOrdinaryStage, int iTransmittalSatge, int iReleaseStage, string sOrginName, string sOrginType, string sCritera, string sDateTobeUsed, string sReportNames)
        {
            #region Variable Declaration
            string[] sSQL = new string[1];
            string[] sOrderColumn = null;
            string sColumncollection = string.Empty;
            string sErrorMsg = string.Empty;
            DataSet oDsOutput = new DataSet();
            string sTempOrginName = string.Empty;
            string sTempOrginType = string.Empty;
            #endregion

            #region Try Catch
            try
            {
                #region Orginator
                string sOriginName = string.Empty;
                // Originator names are split on commas and empty pieces are dropped. One leading
                // and one trailing quote is removed from each, so "'ab','cd'" becomes "ab,cd".
                if (sOrginName.Length > 0)
                {
                    string[] sOrgin = sOrginName.Split(',');
                    if (sOrgin != null && sOrgin.Length > 0)
                    {
                        for (int i = 0; i < sOrgin.Length; i++)
                        {
                            if (sOrgin[i].ToString().Length > 0)
                            {
                                string uname = sOrgin[i].ToString();
                                if (uname.StartsWith(@"'"))
                                    uname = uname.Substring(1, uname.Length - 1);
                                if (uname.EndsWith(@"'"))
                                    uname = uname.Substring(0, uname.Length - 1);
                                if (sOriginName.Length == 0)
                                    sOriginName = uname.ToString();
                                else
                                    sOriginName = sOriginName + "," + uname.ToString();
                            }
                        }
                    }
                }
                // sOrginName is replaced only when at least one name remained.
                if (sOriginName.Length > 0)
                {
                    sOrginName = sOriginName;
                }
                #endregion
                string sStrings = string.Empty;
                // Quotes are removed from sDocGeno and sOrginType, while single quotes in
                // sOrginName are doubled.
                if (sDocGeno.Length > 0) sDocGeno = sDocGeno.Replace("'", "");
                if (sOrginName.Length > 0) sOrginName = sOrginName.Replace("'", "''");
                if (sOrginType.Length > 0)
                {
                    sOrginType = sOrginType.Replace("'", "");
                }
                // Twelve fixed column labels: start, first, second and final submission, each as
                // planned, forecast and actual. They are split into sOrderColumn and given to
                // ShowInGrid.
                sStrings = "Start(Planned),Start(Forecast),Start(Actual),First Submission(Planned),First Submission(Forecast),First Submission(Actual),Second Submission(Planned),Second Submission(Forecast),Second Submission(Actual),Final Submission(Planned),Final Submission(Forecast),Final Submission(Actual)";
                sOrderColumn = sStrings.Split(',');

                // A non-empty report date is parsed with the current culture and rewritten as
                // yyyy-MM-dd.
                if (sReportOn.Length > 0)
                    sReportOn = Convert.ToDateTime(sReportOn).ToString("yyyy-MM-dd", CultureInfo.CreateSpecificCulture("en-US")).ToString();
                // WBS_COUNT gets, in order, the project, an empty string, the report date, area,
                // document, task, filter display, date to use, criteria, originator name and type
                // as N'' strings, and then iTransmittalSatge and 0 as numbers.
                sSQL[0] = "*,WBS_COUNT  N'" + oTools.CompileSQL(sProjctID) + "','', "
                      + "N'" + oTools.CompileSQL(sReportOn) + "', N'"
                      + oTools.CompileSQL(sAreaCodeID) + "', N'"
                      + oTools.CompileSQL(sDocGeno) + "', N'"
                      + oTools.CompileSQL(sTaskGeno) + "', N'"
                      + oTools.CompileSQL(sFilterDispaly) + "', N'"
                      + oTools.CompileSQL(sDateTobeUsed) + "', N'"
                      + oTools.CompileSQL(sCritera) + "', N'"
                      + oTools.CompileSQL(sOrginName) + "', N'"
                      + oTools.CompileSQL(sOrginType) + "'," +
                      iTransmittalSatge + ",0";

                // Only a negative return is a failure. An empty result is then reported through
                // its own message.
                if (oTools.GetData(oTools.Native, sSQL, ref oDsOutput, ref sErrorMsg) < 0)
                    throw new Exception(sErrorMsg);

                if (oDsOutput == null || oDsOutput.Tables.Count == 0 || oDsOutput.Tables[0].Rows.Count == 0)
                    throw new Exception("There is no result available for the specified criteria.");

                // sFilterColumns is a class field. It is reset to an empty list here and later
                // given to CustomReport.
                sFilterColumns = new List<string>();
                DataSet dataSet = oDsOutput;
                // VIEW_NAME and REPORT_TYPE are added to every row but set only on the first. They
                // are set only when the criteria table has a VIEW_NAME column, and REPORT_TYPE is
                // then 4.
                dataSet.Tables[0].Columns.Add(new DataColumn("VIEW_NAME", typeof(string)));
                dataSet.Tables[0].Columns.Add(new DataColumn("REPORT_TYPE", typeof(int)));
                if (oDs.Tables[0].Columns.Contains("VIEW_NAME") && dataSet.Tables[0].Rows.Count > 0 &&
                        oDs.Tables[0].Rows.Count > 0)
                {
                    dataSet.Tables[0].Rows[0]["VIEW_NAME"] = oDs.Tables[0].Rows[0]["VIEW_NAME"].ToString();
                    dataSet.Tables[0].Rows[0]["REPORT_TYPE"] = 4; //for custom report
                }
                dataSet = oDsOutput;
                // Renames the result table to "Final" before it is shown or mapped.
                dataSet.Tables[0].TableName = ("Final");
                dataSet.AcceptChanges();
                #region Execl or Web
                // A template ID of 0 or less shows the result in a grid, while a positive ID maps
                // it onto that template.
                if (iTemplate_ID <= 0)
                {
                    ShowInGrid(dataSet, ref sOrderColumn, ref sReportNames);
                }
                else
                {
                    CustomReport oCustomeReport = new CustomReport(ref oTools);
                    // When iComingFromOpenWith is 1, the PDF flag is copied and open-with mode is
                    // set on the report object.
                    if (iComingFromOpenWith == 1)
                    {
                        oCustomeReport.bIsPdf = this.bIsPdf;
                        oCustomeReport.bIsOpenWith = true;
                    }
                    oCustomeReport.FilterExlColumns = sFilterColumns;
                    // CountReport = 1 marks this run for CustomReport as a count report; no second
                    // dataset is passed.
                    oCustomeReport.CountReport = 1;
                    DataSet oDsNull = null;
                    oCustomeReport.MappingToExecl(dataSet, oDsNull, ref iTemplate_ID);
                }
                #endregion
            }
            #endregion
            #region Catch
            catch (Exception ex)
            {
                // Every failure, including the empty-result case, ends here as a message box, and
                // the method returns normally.
                MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            #endregion
            #region Finally
            finally
            {
            }
            #endregion
        }
        #endregion
    }
}
