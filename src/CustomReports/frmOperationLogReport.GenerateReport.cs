/*
 * Builds and runs the operation-log report from the criteria grid, then binds the result to the
 * report grid. The criteria come from the first table of oDsLocal, one row per criterion with
 * FIELD, VALUE and DISPLAY columns. They are copied into local strings, turned into SQL filter
 * fragments, and spliced into hand-written SELECT statements chosen by object kind and selected
 * operations. When iObject is 99 the genealogy path queries OPERATION_LOG and may merge in rows
 * from the security web API. Any other value takes the object-log path, which unions current,
 * revised and deleted object tables. Results land in oDsQuery and are shown through gvDTDCM, and
 * any exception is logged and shown in a message box.
 */
using System;
using System.Data;
using System.Linq;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using System.Collections.Generic;

using WSecurity;
using Utilities;
using FileManager;
using LevelManager;
using AutoVue;
using Document;
using RevisionManagement;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using WMsg;

namespace Reports.CustomReports
{
    public partial class frmOperationLogReport : System.Windows.Forms.Form
    {
        /// <summary>
        /// Reads the criteria and checks how many operations were chosen. It then builds one SQL
        /// text in argsDTDCM[0], hands it to oTools.GetData, and rebinds grdLog to the result with
        /// gvDTDCM as the main view. It returns silently when the criteria table is missing, empty
        /// or has no OPERATION row. It returns after a message when the operation is blank or more
        /// than six are chosen. Any exception thrown inside the try block, including a failed query
        /// turned into an exception, reaches the catch at the bottom, which logs it and shows its
        /// message.
        /// </summary>
        private void GenerateReport()
        {
            try
            {

                // The s-prefixed strings collect raw criterion values. An empty string means the
                // criterion was not given, which is why every later test compares against
                // string.Empty rather than null.
                string sFilterProject = string.Empty;
                string sProjectNo = string.Empty;
                string sObjectsToExport = string.Empty;
                string sReportName = string.Empty;
                string sObjectNo = string.Empty;
                string sOperation = string.Empty;
                string sLogDateFrom = string.Empty;
                string sLogDateTo = string.Empty;
                string sGeno_key = string.Empty;
                string sObject_type = string.Empty;
                string sOrigin_name = string.Empty;
                string sUSER_GROUP = string.Empty;
                // The single slot of this array carries the whole SQL text passed to
                // oTools.GetData. It starts as null and is filled only by the branch that builds a
                // query, so later appending code checks for both null and empty before joining
                // more SELECTs with UNION.
                string[] argsDTDCM = new string[1];
                // GenoKeyDescription and login_Description keep the DISPLAY text of the genealogy
                // and login criteria. The web API filter criteria send these display texts, while
                // the SQL filters use the VALUE codes.
                string GenoKeyDescription = string.Empty;
                string login_Name = string.Empty;
                string login_Description = string.Empty;

                // Each Code/Description pair splits one criterion the same way. The code goes into
                // an SQL IN list; the description is only sent in a web API filter criterion.
                string originName_Code = string.Empty;
                string originName_Description = string.Empty;
                string userGroup_Code = string.Empty;
                string userGroup_Description = string.Empty;

                string attachment_desc = string.Empty;

                // filter is the WHERE fragment shared by most queries, and sFilterProject is a
                // parallel fragment read by the genealogy-style queries. filter_UserGroup holds
                // the user-group text: a WHERE condition in the genealogy path and a pair of JOIN
                // clauses in the object-log path.
                string filter = string.Empty;
                string filter_logDateTo = string.Empty;
                string filter_UserGroup = string.Empty;
                string sMsg = string.Empty;

                // Focusing the grid and calling PostEditor pushes any value still held by an open
                // cell editor into the bound criteria data. Without this, the last criterion the
                // user typed could be missing when oDsLocal is read below.
                grdLog.Focus();
                gridView.PostEditor();

                // AcceptChanges marks the criteria rows as unchanged after the post. The method
                // only reads these rows afterwards, so this changes row state, not values.
                oDsLocal.AcceptChanges();

                // No criteria table means there is nothing to filter on, so generation stops
                // without a message.
                if (!(oDsLocal != null && oDsLocal.Tables.Count > 0))
                    return;

                // An empty criteria table also ends the call silently, before any query or web
                // request is built.
                if (oDsLocal.Tables[0].Rows.Count == 0)
                    return;

                DataRow[] rowCollection = null;
                // The filter expression returns the rows whose FIELD column equals OPERATION. Only
                // the first match is checked below; the later loops read every row again.
                rowCollection = oDsLocal.Tables[0].Select("FIELD='OPERATION'");

                // Without an OPERATION row there is nothing to report on, so the method returns
                // silently. The blank-value case just below tells the user instead.
                if (rowCollection == null || rowCollection.Length == 0)
                    return;

                if (rowCollection.Length > 0)
                {
                    // A present but blank OPERATION value stops generation with an information
                    // prompt. This also means sOperation is normally filled by the loops below
                    // before the default lists are considered.
                    if (rowCollection[0]["VALUE"].ToString().Trim().Length == 0)
                    {
                        MessageBox.Show("Please specify the Operation.", oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }

                    string[] OperationArray = new string[] { "," };
                    // Splitting on commas counts the chosen operations. "View,Print,Check in"
                    // gives 3 parts and passes silently; adding "Check out" gives 4 and asks for
                    // confirmation; seven names are refused. StringSplitOptions.None keeps empty
                    // pieces, so a trailing comma counts as one more operation.
                    string[] Operation = rowCollection[0]["VALUE"].ToString().Trim().Split(OperationArray, StringSplitOptions.None);

                    // Between four and six operations, the user must confirm. Answering No returns
                    // before any query is built.
                    if (Operation.Length > 3 && Operation.Length <= 6)
                    {
                        if (MessageBox.Show("You are selected multiple operations. It is not recommended, system may hang due to huge number of results. \r\nDo you want to continue?", oTools.ApplicationName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                        {
                            return;
                        }
                    }

                    // More than six operations are refused with a message, and no query runs.
                    if (Operation.Length > 6)
                    {
                        MessageBox.Show("You are selected multiple operations. Please reduce the number of operations and try to generate report. ", oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }

                }

                // When iObject is 99 the genealogy path is taken. It reads only the GENO_KEY,
                // OBJECT_TYPE, LOGIN_NAME, USER_NAME, ORIGIN_NAME, USER_GROUP, OPERATION and
                // OBJECTS values plus the DT_FROM and DT_TO dates. It can query both the database
                // and the security web API.
                if (iObject == 99)
                {
                    // Both gateway helpers are built from oTools before the criteria are read.
                    // webAPI sends the security-log POST requests and converts the returned
                    // DataList into a DataSet in the branches below.
                    Nucleus_GateWay.cWebAPI webAPI = new Nucleus_GateWay.cWebAPI(ref oTools);

                    Nucleus_GateWay.cUtilities oUtilitie = new Nucleus_GateWay.cUtilities(ref oTools);

                    // Each criterion row is sorted by whether VALUE is filled. Rows with a VALUE
                    // give a coded value, and for some fields also their DISPLAY text. Rows with
                    // only DISPLAY filled are the date criteria, parsed below. A row with both
                    // columns blank is skipped.
                    foreach (DataRow drow in oDsLocal.Tables[0].Rows)
                    {
                        if (drow["VALUE"].ToString().Trim() != "")
                        {
                            if (drow["FIELD"].ToString().Trim().Equals("GENO_KEY"))
                            {
                                // The genealogy VALUE goes into an SQL IN list unchanged, while
                                // its DISPLAY text is kept for the web API filter.
                                sGeno_key = drow["VALUE"].ToString().Trim();
                                GenoKeyDescription = drow["DISPLAY"].ToString().Trim();
                            }
                            else if (drow["FIELD"].ToString().Trim().Equals("OBJECT_TYPE"))
                            {
                                sObject_type = drow["VALUE"].ToString().Trim();
                            }
                            else if (drow["FIELD"].ToString().Trim().Equals("LOGIN_NAME"))
                            {
                                // LOGIN_NAME and USER_NAME both write login_Name, so whichever row
                                // comes later in the table wins. Only LOGIN_NAME also sets
                                // login_Description, which the web API filter uses.
                                login_Name = drow["VALUE"].ToString().Trim();
                                login_Description = drow["DISPLAY"].ToString().Trim();
                            }
                            else if (drow["FIELD"].ToString().Trim().Equals("USER_NAME"))
                            {
                                login_Name = drow["VALUE"].ToString().Trim();
                            }
                            else if (drow["FIELD"].ToString().Trim().Equals("ORIGIN_NAME"))
                            {
                                // The ORIGIN_NAME code is matched against UM.Displn_Code in SQL,
                                // while its DISPLAY text is sent as O.ORIGIN_NAME to the web API.
                                originName_Code = drow["VALUE"].ToString().Trim();
                                originName_Description = drow["DISPLAY"].ToString().Trim();
                            }
                            else if (drow["FIELD"].ToString().Trim().Equals("USER_GROUP"))
                            {
                                // The USER_GROUP VALUE is compared with UG.GROUP_DESC in SQL, and
                                // the DISPLAY text is sent as UGM.GROUP_DESC to the web API.
                                userGroup_Code = drow["VALUE"].ToString().Trim();
                                userGroup_Description = drow["DISPLAY"].ToString().Trim();
                            }
                            else if (drow["FIELD"].ToString().Trim().Equals("OPERATION"))
                            {
                                // The OPERATION value stays a raw comma list; the code below tests
                                // it with Contains rather than splitting it.
                                sOperation = drow["VALUE"].ToString().Trim();
                            }
                            else if (drow["FIELD"].ToString().Trim().Equals("OBJECTS"))
                            {
                                sObjectsToExport = drow["VALUE"].ToString().Trim();
                            }
                        }
                        else if (drow["DISPLAY"].ToString().Trim() != "")
                        {
                            // Only rows whose VALUE is blank reach the date handling, so a date
                            // criterion is read from its DISPLAY text.
                            if (drow["FIELD"].ToString().Trim().Equals("DT_FROM"))
                            {
                                // Convert.ToDateTime parses the DISPLAY text with the current
                                // culture. The result is written back as yyyy/MM/dd under en-US,
                                // because the slash in a custom pattern is the culture's date
                                // separator and en-US keeps it a slash. Unparsable text throws a
                                // FormatException that ends in the outer catch.
                                sLogDateFrom = System.Convert.ToDateTime(drow["DISPLAY"].ToString().Trim()).ToString("yyyy/MM/dd", System.Globalization.CultureInfo.CreateSpecificCulture("en-US"));
                            }
                            else if (drow["FIELD"].ToString().Trim().Equals("DT_TO"))
                            {
                                // The end date is normalised the same way; the time of day is
                                // added later, when the filter text is built.
                                sLogDateTo = System.Convert.ToDateTime(drow["DISPLAY"].ToString().Trim()).ToString("yyyy/MM/dd", System.Globalization.CultureInfo.CreateSpecificCulture("en-US"));
                            }
                        }
                    }

                    // When no operation was collected, both genealogy operations are assumed. The
                    // trailing space does no harm because the value is only tested with Contains.
                    if (sOperation.Equals(string.Empty))
                        sOperation = "Genealogy Creation,Genealogy Default Properties ";

                    // Both dates give an inclusive range from the start of the first day to the
                    // last second of the second day: "OL.LOG_TIME BETWEEN N'<from> 00:00:00' AND
                    // N'<to> 23:59:59'". filter is still empty at this point, so the assignment
                    // starts the WHERE text.
                    if (sLogDateFrom != string.Empty && sLogDateTo != string.Empty)
                    {
                        if (filter.Length > 0)
                            filter += " AND ";

                        // The stored yyyy/MM/dd text is parsed again and reformatted with the same
                        // en-US pattern before the time is appended.
                        filter = " OL.LOG_TIME BETWEEN  N'" + Convert.ToDateTime(sLogDateFrom).ToString("yyyy/MM/dd", System.Globalization.CultureInfo.CreateSpecificCulture("en-US")) + " 00:00:00' AND  N'" + Convert.ToDateTime(sLogDateTo).ToString("yyyy/MM/dd", System.Globalization.CultureInfo.CreateSpecificCulture("en-US")) + " 23:59:59' ";
                    }

                    else if (sLogDateFrom != string.Empty)
                    {
                        if (filter.Length > 0)
                            filter += " AND ";
                        filter = " OL.LOG_TIME >=  N'" + Convert.ToDateTime(sLogDateFrom).ToString("yyyy/MM/dd", System.Globalization.CultureInfo.CreateSpecificCulture("en-US")) + " 00:00:00' ";
                    }
                    else if (sLogDateTo != string.Empty)
                    {
                        if (filter.Length > 0)
                            filter += " AND ";
                        filter = " OL.LOG_TIME <=  N'" + Convert.ToDateTime(sLogDateTo).ToString("yyyy/MM/dd", System.Globalization.CultureInfo.CreateSpecificCulture("en-US")) + " 23:59:59' ";

                    }

                    // The genealogy VALUE is inserted verbatim between parentheses, so it must
                    // already be a valid SQL list such as a comma-separated set of quoted strings.
                    // " AND " is added only when an earlier clause exists.
                    if (sGeno_key != string.Empty)
                    {
                        if (filter.Length > 0)
                            filter += " AND ";

                        filter += " GN.GENEALOGY_STRING IN (" + sGeno_key + ") ";
                    }
                    // The login VALUE is inserted verbatim into an IN list on UM.LOGIN_NAME; one
                    // quoted name or several comma-separated ones both work.
                    if (login_Name != string.Empty)
                    {
                        if (filter.Length > 0)
                            filter += " AND ";

                        filter += " UM.LOGIN_NAME  IN (" + login_Name + ") ";
                    }
                    // The origin criterion filters on the user's discipline code, UM.Displn_Code,
                    // not on an origin table.
                    if (originName_Code != string.Empty)
                    {
                        if (filter.Length > 0)
                            filter += " AND ";

                        filter += " UM.Displn_Code  IN (" + originName_Code + ") ";
                    }

                    // The OBJECT_TYPE criterion only switches this clause on; the number itself
                    // comes from the form's iObjectType. The switch passes 0, 1, 2 and 5 through
                    // and maps any other value to -1. So iObjectType 2 gives " OL.OBJECT_TYPE IN
                    // (2) " and 3 gives " OL.OBJECT_TYPE IN (-1) ".
                    if (sObject_type != string.Empty)
                    {
                        if (filter.Length > 0)
                            filter += " AND ";

                        sFilterProject = " OL.OBJECT_TYPE IN (";
                        int iObjectTypeValue = -1;

                        switch (iObjectType)
                        {
                            case 0:
                                iObjectTypeValue = 0;
                                break;
                            case 2:
                                iObjectTypeValue = 2;
                                break;
                            case 5:
                                iObjectTypeValue = 5;
                                break;
                            case 1:
                                iObjectTypeValue = 1;
                                break;
                            default:
                                iObjectTypeValue = -1;
                                break;
                        }

                        // Appending an int to the string formats it with ToString, so the clause
                        // text ends with the number and a closing parenthesis.
                        sFilterProject = sFilterProject + iObjectTypeValue + ") ";
                        filter += sFilterProject;

                    }

                    // sOperation is never empty here because of the default above, so this
                    // operation clause is always added and filter is never empty after it. The
                    // codes match the CASE labels in the SELECT below: 25 is Genealogy Creation
                    // and 45 is Genealogy Default Properties.
                    if (sOperation != string.Empty)
                    {
                        if (filter.Length > 0)
                            filter += " AND ";

                        sFilterProject = " OL.OPERATION_TYPE in (";
                        int iOperation = -1;
                        string sOperationType = string.Empty;

                        // For the default text both tests match, giving "25,45", so the clause
                        // becomes " OL.OPERATION_TYPE in (25,45) ".
                        if (sOperation.Contains("Genealogy Creation"))
                        {
                            iOperation = 25;
                            sOperationType = iOperation.ToString();
                        }

                        // The comma is added only when a code already exists, so a single
                        // selection yields "45" with no leading comma.
                        if (sOperation.Contains("Genealogy Default Properties"))
                        {
                            iOperation = 45;
                            if (sOperationType.Length > 0)
                                sOperationType = sOperationType + "," + iOperation;
                            else
                                sOperationType = iOperation.ToString();
                        }

                        sFilterProject = sFilterProject + sOperationType + ") ";
                        filter += sFilterProject;

                    }

                    // The user-group condition starts with " AND ". It is appended to filter, and
                    // the user-group SELECT also places it right after its last JOIN. It therefore
                    // restricts both the final ON clause and the WHERE clause.
                    if (userGroup_Code != string.Empty)
                    {
                        filter_UserGroup = " AND UG.GROUP_DESC in (" + userGroup_Code + ")";
                    }

                    filter += filter_UserGroup;

                    if (userGroup_Code != string.Empty)
                    {
                        // The user-group SELECT joins the log to genealogy, user, group
                        // membership, discipline and group master with inner joins, so log rows
                        // without a match in any of them are left out. CASE turns the object and
                        // operation codes into labels. The column captions become grid column
                        // names and must match the names the web API columns are renamed to below.
                        // The leading "*," is the same prefix every query text in this method
                        // starts with.
                        argsDTDCM[0] = "*,SELECT CASE OBJECT_TYPE WHEN 0 THEN 'Document' WHEN 1 THEN 'Task' WHEN 2 THEN 'Part' WHEN 5 THEN 'Project' END AS 'Object type', " +
                            " CASE OPERATION_TYPE WHEN 25 THEN 'Genealogy Creation' WHEN 45 THEN 'Genealogy Default Properties' END AS 'Operation', " +
                            " DESCRIPTION AS 'Operation Description', GN.GENEALOGY_STRING AS 'Genealogy',UM.LOGIN_NAME AS 'Login Name', " +
                            " UM.USER_NAME AS 'User Name',  DM.DISPLN_NAME AS 'Discipline Name',IP_ADDRESS AS 'IP Address' , LOG_TIME AS 'Log Date', UG.GROUP_DESC AS 'User group' " +
                            " FROM OPERATION_LOG OL INNER JOIN GENEALOGY GN ON GN.GENO_KEY=OL.GENO_KEY " +
                            " INNER JOIN USER_MSTR UM ON UM.LOGIN_NAME=OL.LOGIN_NAME " +
                            " INNER JOIN USERS_IN_GROUP UIG ON UIG.LOGIN_NAME = UM.LOGIN_NAME  " +
                            " INNER JOIN DISCIPLINE_MSTR DM ON DM.DISPLN_CODE=UM.DISPLN_CODE " +
                            " INNER JOIN USER_GROUP_MSTR UG ON UG.GROUP_CODE = UIG.GROUP_CODE " + filter_UserGroup;
                        // filter is never empty here, so the WHERE is always added. Newest log
                        // entries come first.
                        if (filter != string.Empty)
                            argsDTDCM[0] += " WHERE " + filter;
                        argsDTDCM[0] += " ORDER BY LOG_TIME DESC";

                    }
                    else
                    {
                        // Without a group criterion the same columns are selected, but the group
                        // caption is "Primary group". The WHERE below keeps only memberships
                        // flagged primary, so a user in several groups is not repeated for each
                        // group.
                        argsDTDCM[0] = "*,SELECT CASE OBJECT_TYPE WHEN 0 THEN 'Document' WHEN 1 THEN 'Task' WHEN 2 THEN 'Part' WHEN 5 THEN 'Project' END AS 'Object type', " +
                            " CASE OPERATION_TYPE WHEN 25 THEN 'Genealogy Creation' WHEN 45 THEN 'Genealogy Default Properties' END AS 'Operation', " +
                            " DESCRIPTION AS 'Operation Description', GN.GENEALOGY_STRING AS 'Genealogy',UM.LOGIN_NAME AS 'Login Name', UM.USER_NAME AS 'User Name', " +
                            " DM.DISPLN_NAME AS 'Discipline Name',IP_ADDRESS AS 'IP Address' , LOG_TIME AS 'Log Date', UG.GROUP_DESC AS 'Primary group' " +
                            " FROM OPERATION_LOG OL INNER JOIN GENEALOGY GN ON GN.GENO_KEY=OL.GENO_KEY " +
                            " INNER JOIN USER_MSTR UM ON UM.LOGIN_NAME=OL.LOGIN_NAME " +
                            " INNER JOIN USERS_IN_GROUP UIG ON UIG.LOGIN_NAME = UM.LOGIN_NAME "+
                            " INNER JOIN DISCIPLINE_MSTR DM ON DM.DISPLN_CODE=UM.DISPLN_CODE " +
                            " INNER JOIN USER_GROUP_MSTR UG ON UG.GROUP_CODE = UIG.GROUP_CODE ";
                        // Because filter always holds the operation clause at this point, the
                        // IS_PRIMARY condition is always appended as well.
                        if (filter != string.Empty)
                            argsDTDCM[0] += " WHERE " + filter +" AND UIG.IS_PRIMARY=1 ";
                        argsDTDCM[0] += " ORDER BY LOG_TIME DESC";
                    }

                    // A fresh DataSet replaces the previous result so rows from an earlier run are
                    // not kept. dsSecurity receives the web API rows, if any.
                    oDsQuery = new DataSet();
                    DataSet dsSecurity = new DataSet();
                    
                    // The SQL runs only when a genealogy operation is listed. A selection holding
                    // only "Genealogy Security Settings" goes to the web-API-only branch further
                    // down.
                    if (sOperation.Contains("Genealogy Creation") || sOperation.Contains("Genealogy Default Properties"))
                    {
                        // GetData returning 1 means success. Any other result clears the grid and
                        // throws with sMsg as the message.
                        if (oTools.GetData(oTools.Native, argsDTDCM, ref oDsQuery, ref sMsg) == 1)
                        {
                            // When security-setting changes are also requested, they are fetched
                            // through the web API and merged into the SQL result table, so one
                            // grid shows both.
                            if (sOperation.Contains("Genealogy Security Settings"))
                            {

                                // The request carries the session token and a list of
                                // FilterCriteria. The first criterion limits G.OBJECT to
                                // iObjectType; each following one starts with CONDITION_START1
                                // "AND". Text criteria send the DISPLAY descriptions, not the
                                // codes used in the SQL.
                                Nucleus_GateWay.Utilities.DataRequest dataRequest = new global::Nucleus_GateWay.Utilities.DataRequest();
                                Nucleus_GateWay.Utilities.DataResponse dataResponse = new global::Nucleus_GateWay.Utilities.DataResponse();
                                dataRequest.Token = oTools.sToken;

                                dataRequest.filterCriteria = new List<global::Nucleus_GateWay.Utilities.FilterCriteria>();
                                dataRequest.filterCriteria.Add(new global::Nucleus_GateWay.Utilities.FilterCriteria()
                                {
                                    PROPERTY = "G.OBJECT",
                                    PROPERTY_VALUE = iObjectType.ToString(),
                                    OPERATOR = 1,
                                    DATA_TYPE = 0
                                });
                                // The genealogy criterion sends GenoKeyDescription with the same
                                // OPERATOR and DATA_TYPE values as the login, origin and group
                                // criteria.
                                if (sGeno_key != string.Empty)
                                {
                                    dataRequest.filterCriteria.Add(new global::Nucleus_GateWay.Utilities.FilterCriteria()
                                    {
                                        CONDITION_START1 = "AND",
                                        PROPERTY = "G.GENEALOGY_STRING",
                                        PROPERTY_VALUE = GenoKeyDescription,
                                        OPERATOR = 13,
                                        DATA_TYPE = 1
                                    });
                                }
                                // login_Description is filled only from a LOGIN_NAME row. If the
                                // login came from a USER_NAME row, this criterion is still added
                                // but carries an empty value.
                                if (login_Name != string.Empty)
                                {
                                    dataRequest.filterCriteria.Add(new global::Nucleus_GateWay.Utilities.FilterCriteria()
                                    {
                                        CONDITION_START1 = "AND",
                                        PROPERTY = "UM.LOGIN_NAME",
                                        PROPERTY_VALUE = login_Description,
                                        OPERATOR = 13,
                                        DATA_TYPE = 1
                                    });
                                }
                                if (originName_Code!= string.Empty)
                                {
                                    dataRequest.filterCriteria.Add(new global::Nucleus_GateWay.Utilities.FilterCriteria()
                                    {
                                        CONDITION_START1 = "AND",
                                        PROPERTY = "O.ORIGIN_NAME",
                                        PROPERTY_VALUE = originName_Description,
                                        OPERATOR = 13,
                                        DATA_TYPE = 1
                                    });
                                }
                                // The group filter uses the group description, matching what the
                                // SQL filter compares on UG.GROUP_DESC.
                                if (userGroup_Code != string.Empty)
                                {
                                    dataRequest.filterCriteria.Add(new global::Nucleus_GateWay.Utilities.FilterCriteria()
                                    {
                                        CONDITION_START1 = "AND",
                                        PROPERTY = "UGM.GROUP_DESC",
                                        PROPERTY_VALUE = userGroup_Description,
                                        OPERATOR = 13,
                                        DATA_TYPE = 1
                                    });
                                }
                                // The start date goes out as "yyyy/MM/dd 00:00" with OPERATOR 9.
                                // The end date below goes out as "yyyy/MM/dd 23:59" with OPERATOR
                                // 10, so this request works to the minute while the SQL filter
                                // goes to the second.
                                if (sLogDateFrom != string.Empty)
                                {
                                    dataRequest.filterCriteria.Add(new global::Nucleus_GateWay.Utilities.FilterCriteria()
                                    {
                                        CONDITION_START1 = "AND",
                                        PROPERTY = "LOG_TIME",
                                        PROPERTY_VALUE = sLogDateFrom + " 00:00",
                                        OPERATOR = 9,
                                        DATA_TYPE = 1
                                    });
                                }
                                if (sLogDateTo != string.Empty)
                                {
                                    dataRequest.filterCriteria.Add(new global::Nucleus_GateWay.Utilities.FilterCriteria()
                                    {
                                        CONDITION_START1 = "AND",
                                        PROPERTY = "LOG_TIME",
                                        PROPERTY_VALUE = sLogDateTo + " 23:59",
                                        OPERATOR = 10,
                                        DATA_TYPE = 1
                                    });
                                }

                                // The request is POSTed to the Security/GetSecuirtyOperationLog
                                // route with that exact spelling, and the reply is read as a
                                // DataResponse.
                                dataResponse = webAPI.Post<global::Nucleus_GateWay.Utilities.DataRequest,
                                    global::Nucleus_GateWay.Utilities.DataResponse>("Security/GetSecuirtyOperationLog", dataRequest);

                                // A non-null reply with an empty Token is treated as an expired
                                // session. oTools.Relogin is called and, if it returns 1, the same
                                // request is sent once more with the refreshed token. Otherwise
                                // the first reply is kept.
                                if (dataResponse != null && dataResponse.Token.ToString().Length == 0)
                                {
                                    string vString = string.Empty;
                                    if (oTools.Relogin(ref vString) == 1)
                                    {
                                        dataRequest.Token = oTools.sToken;
                                        dataResponse = webAPI.Post<global::Nucleus_GateWay.Utilities.DataRequest,
                                        global::Nucleus_GateWay.Utilities.DataResponse>("Security/GetSecuirtyOperationLog", dataRequest);

                                    }
                                }
                                // Rows are used only when the reply is present and its first
                                // ProcessDetails entry has status 1. Any other reply leaves the
                                // SQL rows unchanged.
                                if (dataResponse != null && dataResponse.ProcessDetails != null && dataResponse.ProcessDetails.Any() && dataResponse.ProcessDetails[0].ProcessStatus == 1)
                                {
                                    // The returned DataList is turned into a DataSet. Only its
                                    // first table is read, and only when it has rows.
                                    dsSecurity = webAPI.ConvertDataListToDataSet(dataResponse.DataList);
                                    if (dsSecurity != null && dsSecurity.Tables.Count > 0 && dsSecurity.Tables[0].Rows.Count > 0)
                                    {
                                        // The API column names are renamed to the SQL captions so
                                        // Merge lines the columns up by name. Merge's default
                                        // schema action adds any column it cannot match, so a
                                        // rename that is skipped would appear as an extra grid
                                        // column.
                                        if (dsSecurity.Tables[0].Columns.Contains("OBJECT_TYPE"))
                                        {
                                            dsSecurity.Tables[0].Columns["OBJECT_TYPE"].ColumnName = "Object type";
                                        }
                                        if (dsSecurity.Tables[0].Columns.Contains("OPERATION"))
                                        {
                                            dsSecurity.Tables[0].Columns["OPERATION"].ColumnName = "Operation";
                                        }
                                        if (dsSecurity.Tables[0].Columns.Contains("DESCRIPTION"))
                                        {
                                            dsSecurity.Tables[0].Columns["DESCRIPTION"].ColumnName = "Operation Description";
                                        }
                                        if (dsSecurity.Tables[0].Columns.Contains("OBJECT_DESCRIPTION"))
                                        {
                                            dsSecurity.Tables[0].Columns["OBJECT_DESCRIPTION"].ColumnName = "Genealogy";
                                        }
                                        if (dsSecurity.Tables[0].Columns.Contains("LOGIN_NAME"))
                                        {
                                            dsSecurity.Tables[0].Columns["LOGIN_NAME"].ColumnName = "Login Name";
                                        }
                                        if (dsSecurity.Tables[0].Columns.Contains("USER_NAME"))
                                        {
                                            dsSecurity.Tables[0].Columns["USER_NAME"].ColumnName = "User Name";
                                        }
                                        if (dsSecurity.Tables[0].Columns.Contains("ORIGIN_NAME"))
                                        {
                                            dsSecurity.Tables[0].Columns["ORIGIN_NAME"].ColumnName = "Discipline Name";
                                        }
                                        if (dsSecurity.Tables[0].Columns.Contains("IP_ADDRESS"))
                                        {
                                            dsSecurity.Tables[0].Columns["IP_ADDRESS"].ColumnName = "IP Address";
                                        }
                                        if (dsSecurity.Tables[0].Columns.Contains("LOG_TIME"))
                                        {
                                            dsSecurity.Tables[0].Columns["LOG_TIME"].ColumnName = "Log Date";
                                        }
                                        // The group caption follows the same rule as the SQL text
                                        // that ran: "User group" when a group was chosen,
                                        // otherwise "Primary group".
                                        if (dsSecurity.Tables[0].Columns.Contains("GROUP_DESC"))
                                        {
                                            if(userGroup_Code.Length > 0)
                                            dsSecurity.Tables[0].Columns["GROUP_DESC"].ColumnName = "User group";
                                            else
                                            dsSecurity.Tables[0].Columns["GROUP_DESC"].ColumnName = "Primary group";
                                        }
                                        // ToTable with distinct set to false copies only the
                                        // listed columns, in this order, keeping duplicates. Every
                                        // listed caption must exist after renaming, or ToTable
                                        // throws and the outer catch reports it.
                                        DataView dvUnique = new DataView(dsSecurity.Tables[0]);
                                        if (userGroup_Code.Length > 0)
                                        {
                                            DataTable dtOperation = dvUnique.ToTable("Selected", false, "Object type",
                                                "Operation", "Operation Description", "Genealogy", "Login Name", "User Name",
                                                "Discipline Name", "IP Address", "Log Date","User group");
                                            // oDsQuery's table has no primary key, so Merge
                                            // appends the API rows rather than matching them with
                                            // existing rows.
                                            if(dtOperation != null && dtOperation.Rows.Count >0)
                                                oDsQuery.Tables[0].Merge(dtOperation);
                                        }
                                        else
                                        {
                                            DataTable dtOperation = dvUnique.ToTable("Selected", false, "Object type",
                                                "Operation", "Operation Description", "Genealogy", "Login Name", "User Name",
                                                "Discipline Name", "IP Address", "Log Date", "Primary group");
                                            if (dtOperation != null && dtOperation.Rows.Count > 0)
                                                oDsQuery.Tables[0].Merge(dtOperation);
                                        }
                                    }
                                }
                            }

                            // The DataSource is cleared and the columns are removed before
                            // rebinding so gvDTDCM creates columns for the new schema instead of
                            // keeping those from a previous report.
                            grdLog.DataSource = null;
                            this.gvDTDCM.Columns.Clear();
                            grdLog.DataSource = oDsQuery.Tables[0].DefaultView;
                            grdLog.MainView = gvDTDCM;

                            // Each column is made 200 pixels wide, read-only, and listed in the
                            // column customization form. colValue is the column Name with "col"
                            // removed, so the tests below expect names such as colLogDate for the
                            // "Log Date" field. Replace strips every occurrence of "col", not only
                            // the prefix.
                            for (int index = 0; index < gvDTDCM.Columns.Count; index++)
                            {
                                gvDTDCM.Columns[index].Width = 200;
                                gvDTDCM.Columns[index].OptionsColumn.AllowEdit = false;
                                gvDTDCM.Columns[index].OptionsColumn.ShowInCustomizationForm = true;

                                string colValue = string.Empty;
                                colValue = (gvDTDCM.Columns[index].Name).Replace("col", "");

                                // The log date column gets a custom display format. Grouping by
                                // exact value means rows with the same timestamp group together,
                                // not by day.
                                if (colValue.Equals("LogDate"))
                                {
                                    gvDTDCM.Columns[index].DisplayFormat.FormatString = "dd MMM yyyy HHH:mmm:sss";
                                    gvDTDCM.Columns[index].DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
                                    gvDTDCM.Columns[index].GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.Value;
                                }

                                // Operation Description gets the rpiOperationDescription editor.
                                // The view and column are set to allow editing while the column
                                // stays ReadOnly, so the editor can open on the cell but cannot
                                // change its value.
                                if (colValue.Equals("OperationDescription"))
                                {
                                    gvDTDCM.OptionsBehavior.Editable = true;
                                    gvDTDCM.Columns[index].ColumnEdit = rpiOperationDescription;
                                    gvDTDCM.Columns[index].OptionsColumn.AllowEdit = true;
                                    gvDTDCM.Columns[index].OptionsColumn.ReadOnly = true;
                                }
                            }

                        }
                        else
                        {
                            // A failed query clears the grid first, so no stale result stays
                            // visible, then throws sMsg to the outer catch, which logs and shows
                            // it.
                            grdLog.DataSource = null;
                            this.gvDTDCM.Columns.Clear();
                            throw new Exception(sMsg);
                        }
                    }
                    else
                    {

                        // Without a genealogy operation, only security-setting changes can be
                        // shown. They come from the web API alone and are bound straight to the
                        // grid instead of being merged. If "Genealogy Security Settings" is not in
                        // the text either, nothing is queried and the grid keeps what it showed.
                        if (sOperation.Contains("Genealogy Security Settings"))
                        {

                            // This request is built with the same criteria, in the same order, as
                            // the merge branch above.
                            Nucleus_GateWay.Utilities.DataRequest dataRequest = new global::Nucleus_GateWay.Utilities.DataRequest();
                            Nucleus_GateWay.Utilities.DataResponse dataResponse = new global::Nucleus_GateWay.Utilities.DataResponse();
                            dataRequest.Token = oTools.sToken;

                            dataRequest.filterCriteria = new List<global::Nucleus_GateWay.Utilities.FilterCriteria>();
                            dataRequest.filterCriteria.Add(new global::Nucleus_GateWay.Utilities.FilterCriteria()
                            {
                                PROPERTY = "G.OBJECT",
                                PROPERTY_VALUE = iObjectType.ToString(),
                                OPERATOR = 1,
                                DATA_TYPE = 0
                            });
                            if (sGeno_key != string.Empty)
                            {
                                dataRequest.filterCriteria.Add(new global::Nucleus_GateWay.Utilities.FilterCriteria()
                                {
                                    CONDITION_START1 = "AND",
                                    PROPERTY = "G.GENEALOGY_STRING",
                                    PROPERTY_VALUE = GenoKeyDescription,
                                    OPERATOR = 13,
                                    DATA_TYPE = 1
                                });
                            }
                            if (login_Name != string.Empty)
                            {
                                dataRequest.filterCriteria.Add(new global::Nucleus_GateWay.Utilities.FilterCriteria()
                                {
                                    CONDITION_START1 = "AND",
                                    PROPERTY = "UM.LOGIN_NAME",
                                    PROPERTY_VALUE = login_Description,
                                    OPERATOR = 13,
                                    DATA_TYPE = 1
                                });
                            }
                            if (originName_Code != string.Empty)
                            {
                                dataRequest.filterCriteria.Add(new global::Nucleus_GateWay.Utilities.FilterCriteria()
                                {
                                    CONDITION_START1 = "AND",
                                    PROPERTY = "O.ORIGIN_NAME",
                                    PROPERTY_VALUE = originName_Description,
                                    OPERATOR = 13,
                                    DATA_TYPE = 1
                                });
                            }
                            if (userGroup_Code != string.Empty)
                            {
                                dataRequest.filterCriteria.Add(new global::Nucleus_GateWay.Utilities.FilterCriteria()
                                {
                                    CONDITION_START1 = "AND",
                                    PROPERTY = "UGM.GROUP_DESC",
                                    PROPERTY_VALUE = userGroup_Description,
                                    OPERATOR = 13,
                                    DATA_TYPE = 1
                                });
                            }
                            if (sLogDateFrom != string.Empty)
                            {
                                dataRequest.filterCriteria.Add(new global::Nucleus_GateWay.Utilities.FilterCriteria()
                                {
                                    CONDITION_START1 = "AND",
                                    PROPERTY = "LOG_TIME",
                                    PROPERTY_VALUE = sLogDateFrom + " 00:00",
                                    OPERATOR = 9,
                                    DATA_TYPE = 1
                                });
                            }
                            if (sLogDateTo != string.Empty)
                            {
                                dataRequest.filterCriteria.Add(new global::Nucleus_GateWay.Utilities.FilterCriteria()
                                {
                                    CONDITION_START1 = "AND",
                                    PROPERTY = "LOG_TIME",
                                    PROPERTY_VALUE = sLogDateTo + " 23:59",
                                    OPERATOR = 10,
                                    DATA_TYPE = 1
                                });
                            }

                            // This POST uses the same route and session-refresh handling as the
                            // merge branch.
                            dataResponse = webAPI.Post<global::Nucleus_GateWay.Utilities.DataRequest,
                                global::Nucleus_GateWay.Utilities.DataResponse>("Security/GetSecuirtyOperationLog", dataRequest);

                            // An empty Token in the reply again triggers one Relogin and one
                            // resend with the new token.
                            if (dataResponse != null && dataResponse.Token.ToString().Length == 0)
                            {
                                string vString = string.Empty;
                                if (oTools.Relogin(ref vString) == 1)
                                {
                                    dataRequest.Token = oTools.sToken;
                                    dataResponse = webAPI.Post<global::Nucleus_GateWay.Utilities.DataRequest,
                                    global::Nucleus_GateWay.Utilities.DataResponse>("Security/GetSecuirtyOperationLog", dataRequest);

                                }
                            }
                            // Here the first ProcessDetails entry is read directly, without the
                            // null and Any checks used in the merge branch.
                            if (dataResponse.ProcessDetails[0].ProcessStatus == 1)
                            {
                                // The grid is detached before conversion. If the API returns no
                                // rows, the grid stays empty without a message.
                                grdLog.DataSource = null;
                                dsSecurity = webAPI.ConvertDataListToDataSet(dataResponse.DataList);
                                if (dsSecurity != null && dsSecurity.Tables.Count > 0 && dsSecurity.Tables[0].Rows.Count > 0)
                                {
                                    if (dsSecurity.Tables[0].Columns.Contains("OBJECT_TYPE"))
                                    {
                                        dsSecurity.Tables[0].Columns["OBJECT_TYPE"].ColumnName = "Object type";
                                    }
                                    if (dsSecurity.Tables[0].Columns.Contains("OPERATION"))
                                    {
                                        dsSecurity.Tables[0].Columns["OPERATION"].ColumnName = "Operation";
                                    }
                                    if (dsSecurity.Tables[0].Columns.Contains("DESCRIPTION"))
                                    {
                                        dsSecurity.Tables[0].Columns["DESCRIPTION"].ColumnName = "Operation Description";
                                    }
                                    if (dsSecurity.Tables[0].Columns.Contains("OBJECT_DESCRIPTION"))
                                    {
                                        dsSecurity.Tables[0].Columns["OBJECT_DESCRIPTION"].ColumnName = "Genealogy";
                                    }
                                    if (dsSecurity.Tables[0].Columns.Contains("LOGIN_NAME"))
                                    {
                                        dsSecurity.Tables[0].Columns["LOGIN_NAME"].ColumnName = "Login Name";
                                    }
                                    if (dsSecurity.Tables[0].Columns.Contains("USER_NAME"))
                                    {
                                        dsSecurity.Tables[0].Columns["USER_NAME"].ColumnName = "User Name";
                                    }
                                    if (dsSecurity.Tables[0].Columns.Contains("ORIGIN_NAME"))
                                    {
                                        dsSecurity.Tables[0].Columns["ORIGIN_NAME"].ColumnName = "Discipline Name";
                                    }
                                    if (dsSecurity.Tables[0].Columns.Contains("IP_ADDRESS"))
                                    {
                                        dsSecurity.Tables[0].Columns["IP_ADDRESS"].ColumnName = "IP Address";
                                    }
                                    if (dsSecurity.Tables[0].Columns.Contains("LOG_TIME"))
                                    {
                                        dsSecurity.Tables[0].Columns["LOG_TIME"].ColumnName = "Log Date";
                                    }
                                    if (dsSecurity.Tables[0].Columns.Contains("GROUP_DESC"))
                                    {
                                        if (userGroup_Code.Length > 0)
                                            dsSecurity.Tables[0].Columns["GROUP_DESC"].ColumnName = "User group";
                                        else
                                            dsSecurity.Tables[0].Columns["GROUP_DESC"].ColumnName = "Primary group";
                                    }
                                    // The renamed table is projected onto the same column list as
                                    // the merge branch, so both paths show identical grid columns.
                                    DataView dvUnique = new DataView(dsSecurity.Tables[0]);
                                    if (userGroup_Code != string.Empty)
                                    {
                                        DataTable dtOperation = dvUnique.ToTable("Selected", false, "Object type",
                                            "Operation", "Operation Description", "Genealogy", "Login Name", "User Name",
                                            "Discipline Name", "IP Address", "Log Date","User group");
                                        // The projected table is bound directly through its
                                        // DefaultView. oDsQuery is left as an empty DataSet in
                                        // this branch.
                                        grdLog.DataSource = null;
                                        this.gvDTDCM.Columns.Clear();
                                        grdLog.DataSource = dtOperation.DefaultView;
                                        grdLog.MainView = gvDTDCM;
                                    }
                                    else
                                    {
                                        DataTable dtOperation = dvUnique.ToTable("Selected", false, "Object type",
                                            "Operation", "Operation Description", "Genealogy", "Login Name", "User Name",
                                            "Discipline Name", "IP Address", "Log Date", "Primary group");
                                        grdLog.DataSource = null;
                                        this.gvDTDCM.Columns.Clear();
                                        grdLog.DataSource = dtOperation.DefaultView;
                                        grdLog.MainView = gvDTDCM;
                                    }
                                    // Column setup repeats the merge branch: fixed width,
                                    // read-only, the date format on Log Date, and the view-only
                                    // editor on Operation Description.
                                    for (int index = 0; index < gvDTDCM.Columns.Count; index++)
                                    {
                                        gvDTDCM.Columns[index].Width = 200;
                                        gvDTDCM.Columns[index].OptionsColumn.AllowEdit = false;
                                        gvDTDCM.Columns[index].OptionsColumn.ShowInCustomizationForm = true;

                                        string colValue = string.Empty;
                                        colValue = (gvDTDCM.Columns[index].Name).Replace("col", "");

                                        if (colValue.Equals("LogDate"))
                                        {
                                            gvDTDCM.Columns[index].DisplayFormat.FormatString = "dd MMM yyyy HHH:mmm:sss";
                                            gvDTDCM.Columns[index].DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
                                            gvDTDCM.Columns[index].GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.Value;
                                        }

                                        if (colValue.Equals("OperationDescription"))
                                        {
                                            gvDTDCM.OptionsBehavior.Editable = true;
                                            gvDTDCM.Columns[index].ColumnEdit = rpiOperationDescription;
                                            gvDTDCM.Columns[index].OptionsColumn.AllowEdit = true;
                                            gvDTDCM.Columns[index].OptionsColumn.ReadOnly = true;
                                        }
                                    }
                                }

                            }
                        }
                    }
                }
                else
                {
                    // Object-log path: the criteria are read for document, task, meeting, change,
                    // transmittal, project, master, part, WBS or report logs. OBJECTS names the
                    // kind, and a blank OBJECTS is treated as Document throughout.
                    foreach (DataRow drow in oDsLocal.Tables[0].Rows)
                    {
                        // As in the genealogy path, rows with a VALUE give coded selections, and
                        // rows with only DISPLAY give typed text or dates.
                        if (drow["VALUE"].ToString().Trim() != "")
                        {
                            if (drow["FIELD"].ToString().Trim().Equals("OBJECT_NO"))
                            {
                                sObjectNo = drow["VALUE"].ToString().Trim();
                            }
                            else if (drow["FIELD"].ToString().Trim().Equals("PROJECT_NO"))
                            {
                                sProjectNo = drow["VALUE"].ToString().Trim();
                            }
                            else if (drow["FIELD"].ToString().Trim().Equals("LOGIN_NAME"))
                            {
                                // LOGIN_NAME and USER_NAME again share login_Name, so the later
                                // row wins.
                                login_Name = drow["VALUE"].ToString().Trim();
                            }
                            else if (drow["FIELD"].ToString().Trim().Equals("USER_NAME"))
                            {
                                login_Name = drow["VALUE"].ToString().Trim();
                            }
                            else if (drow["FIELD"].ToString().Trim().Equals("ORIGIN_NAME"))
                            {
                                originName_Code = drow["VALUE"].ToString().Trim();
                            }
                            else if (drow["FIELD"].ToString().Trim().Equals("USER_GROUP"))
                            {
                                // The USER_GROUP VALUE is later placed inside an IN list in a JOIN
                                // condition, so it must already be a list of quoted group
                                // descriptions.
                                userGroup_Code = drow["VALUE"].ToString().Trim();
                            }
                            else if (drow["FIELD"].ToString().Trim().Equals("OPERATION"))
                            {
                                sOperation = drow["VALUE"].ToString().Trim();
                            }
                            else if (drow["FIELD"].ToString().Trim().Equals("OBJECTS"))
                            {
                                // sObjectsToExport selects which SELECT family is built below. Its
                                // exact text is compared with Equals, so the spelling must match,
                                // for example "Change Note" or "Minutes of Meeting".
                                sObjectsToExport = drow["VALUE"].ToString().Trim();
                            }
                        }
                        else if (drow["DISPLAY"].ToString().Trim() != "")
                        {
                            // A number typed into OBJECT_NO, with no coded VALUE, is passed
                            // through oTools.CompileSQL and wrapped as N'...'. A single typed
                            // value X thus becomes " N'X'", which later forms "DI.DOC_NO IN (
                            // N'X')".
                            if (drow["FIELD"].ToString().Trim().Equals("OBJECT_NO"))
                            {
                                sObjectNo = " N'" + oTools.CompileSQL(drow["DISPLAY"].ToString().Trim()) + "'";
                            }

                            if (drow["FIELD"].ToString().Trim().Equals("DT_FROM"))
                            {
                                // The dates are normalised exactly as in the genealogy path:
                                // parsed with the current culture, written as yyyy/MM/dd under
                                // en-US.
                                sLogDateFrom = System.Convert.ToDateTime(drow["DISPLAY"].ToString().Trim()).ToString("yyyy/MM/dd", System.Globalization.CultureInfo.CreateSpecificCulture("en-US"));
                            }
                            else if (drow["FIELD"].ToString().Trim().Equals("DT_TO"))
                            {
                                sLogDateTo = System.Convert.ToDateTime(drow["DISPLAY"].ToString().Trim()).ToString("yyyy/MM/dd", System.Globalization.CultureInfo.CreateSpecificCulture("en-US"));
                            }
                            else if (drow["FIELD"].ToString().Trim().Equals("REPORT_NAME"))
                            {
                                // The report name is free text taken from DISPLAY. It is used only
                                // for the Reports kind, through a LIKE condition added further
                                // down.
                                sReportName = drow["DISPLAY"].ToString().Trim();
                            }
                        }
                    }

                    // When no operation was collected for a non-Project kind, a default list of
                    // operation names is used. The later Contains tests then switch on every
                    // matching code.
                    if (sOperation.Equals(string.Empty) && !sObjectsToExport.ToString().Equals("Project"))
                        sOperation = "View,Copy Out,Print,Check in,Check out,Replace,Add,Remove,Sending,Bypass,Forward,Update,Release,Approve,Reopen,Complete,Schedule and Baseline,Revise,Import,Export,Update,Sign,User Creation,Send Mail,Reassign,Stamp,Password Reset,Workflow flush ";

                    // Project uses its own operation names. When oTools.IntegratePart is 0,
                    // "Manage Line Items" is left out, matching the check that adds code 19
                    // further down.
                    if (sOperation.Equals(string.Empty) && sObjectsToExport.ToString().Equals("Project"))
                        if (oTools.IntegratePart == 0)
                            sOperation = "Manage Resources, Manage View Resources, Manage Project Type, Manage Area, Manage System, Manage Approval Status Code, Manage Internal Status Code,Manage Meeting Board,Add,Remove,Manage Replication Server,Manage Reference,Manage Transmittal Type,Manage Rule,Release,Reopen,Complete,Manage Document Templates,Manage Life Cycle status/Issue purpose,Manage File Matching Option,Update,Manage Documents,Manage Correspondences ";
                        else
                            sOperation = "Manage Resources, Manage View Resources, Manage Project Type, Manage Area, Manage System, Manage Approval Status Code, Manage Internal Status Code,Manage Meeting Board,Add,Remove,Manage Replication Server,Manage Reference,Manage Transmittal Type,Manage Rule,Release,Reopen,Complete,Manage Document Templates,Manage Line Items,Manage Life Cycle status/Issue purpose,Manage File Matching Option,Update,Manage Documents,Manage Correspondences ";

                    // In this path the fragments start with " AND " because each query appends
                    // them after a fixed WHERE condition. filter is used by most queries, and
                    // sFilterProject by the genealogy and Part queries. filter_logDateTo is filled
                    // only when both dates are given.
                    if (sLogDateFrom != string.Empty && sLogDateTo != string.Empty)
                    {
                        filter_logDateTo = " AND OL.LOG_TIME BETWEEN  N'" + Convert.ToDateTime(sLogDateFrom).ToString("yyyy/MM/dd", System.Globalization.CultureInfo.CreateSpecificCulture("en-US")) + " 00:00:00' AND  N'" + Convert.ToDateTime(sLogDateTo).ToString("yyyy/MM/dd", System.Globalization.CultureInfo.CreateSpecificCulture("en-US")) + " 23:59:59'";
                        filter = " AND OL.LOG_TIME BETWEEN  N'" + Convert.ToDateTime(sLogDateFrom).ToString("yyyy/MM/dd", System.Globalization.CultureInfo.CreateSpecificCulture("en-US")) + " 00:00:00' AND  N'" + Convert.ToDateTime(sLogDateTo).ToString("yyyy/MM/dd", System.Globalization.CultureInfo.CreateSpecificCulture("en-US")) + " 23:59:59'";
                        sFilterProject = " AND OL.LOG_TIME BETWEEN  N'" + Convert.ToDateTime(sLogDateFrom).ToString("yyyy/MM/dd", System.Globalization.CultureInfo.CreateSpecificCulture("en-US")) + " 00:00:00' AND  N'" + Convert.ToDateTime(sLogDateTo).ToString("yyyy/MM/dd", System.Globalization.CultureInfo.CreateSpecificCulture("en-US")) + " 23:59:59'";
                    }
                    else if (sLogDateFrom != string.Empty)
                    {
                        filter = " AND OL.LOG_TIME >=  N'" + Convert.ToDateTime(sLogDateFrom).ToString("yyyy/MM/dd", System.Globalization.CultureInfo.CreateSpecificCulture("en-US")) + " 00:00:00'";
                        sFilterProject = " AND OL.LOG_TIME >=  N'" + Convert.ToDateTime(sLogDateFrom).ToString("yyyy/MM/dd", System.Globalization.CultureInfo.CreateSpecificCulture("en-US")) + " 00:00:00'";

                    }
                    else if (sLogDateTo != string.Empty)
                    {
                        filter = " AND OL.LOG_TIME <=  N'" + Convert.ToDateTime(sLogDateTo).ToString("yyyy/MM/dd", System.Globalization.CultureInfo.CreateSpecificCulture("en-US")) + " 23:59:59'";
                        sFilterProject = " AND OL.LOG_TIME <=  N'" + Convert.ToDateTime(sLogDateTo).ToString("yyyy/MM/dd", System.Globalization.CultureInfo.CreateSpecificCulture("en-US")) + " 23:59:59'";

                    }

                    // The object-number clause uses the alias of the table that holds that kind's
                    // number in its SELECT. Project and WBS both compare OM.ORDER_NO. Masters
                    // compares UML.LOGIN_NAME, the user acted upon in the Masters query.
                    if (sObjectNo != string.Empty)
                    {

                        if (sObjectsToExport.Equals("Document") || sObjectsToExport.Length == 0)
                        {
                            filter = filter + " AND DI.DOC_NO IN (" + sObjectNo + ") ";
                            sFilterProject = sFilterProject + " AND DI.DOC_NO IN (" + sObjectNo + ") ";
                        }
                        else if (sObjectsToExport.Equals("Task"))
                        {
                            filter = filter + " AND WD.TASK_NAME IN (" + sObjectNo + ") ";
                            sFilterProject = sFilterProject + " AND WD.TASK_NAME IN (" + sObjectNo + ") ";
                        }
                        else if (sObjectsToExport.Equals("Change Note"))
                        {
                            filter = filter + " AND DCM.DCN_REF_NO IN (" + sObjectNo + ") ";
                            sFilterProject = sFilterProject + " AND DCM.DCN_REF_NO IN (" + sObjectNo + ") ";
                        }
                        else if (sObjectsToExport.Equals("Change Request"))
                        {
                            filter = filter + " AND CM.CR_REF_NO IN (" + sObjectNo + ") ";
                            sFilterProject = sFilterProject + " AND CM.CR_REF_NO IN (" + sObjectNo + ") ";
                        }
                        else if (sObjectsToExport.Equals("Minutes of Meeting"))
                        {
                            filter = filter + " AND MOM.MOM_REF_NO IN (" + sObjectNo + ") ";
                            sFilterProject = sFilterProject + " AND MOM.MOM_REF_NO IN (" + sObjectNo + ") ";
                        }
                        else if (sObjectsToExport.Equals("Transmittal"))
                        {
                            filter = filter + " AND TM.TRANS_REF_NO IN (" + sObjectNo + ") ";
                            // For Transmittal, sFilterProject names TRANSMITTAL_MST while filter
                            // uses the TM alias. The Transmittal query reads filter, so the TM
                            // form is the one that takes effect.
                            sFilterProject = sFilterProject + " AND TRANSMITTAL_MST.TRANS_REF_NO IN (" + sObjectNo + ") ";
                        }
                        else if (sObjectsToExport.Equals("Project") || sObjectsToExport.Equals("WBS"))
                        {
                            filter = filter + " AND OM.ORDER_NO IN (" + sObjectNo + ") ";
                            sFilterProject = sFilterProject + " AND OM.ORDER_NO IN (" + sObjectNo + ") ";
                        }
                        else if (sObjectsToExport.Equals("Masters"))
                        {
                            filter = filter + " AND UML.LOGIN_NAME IN (" + sObjectNo + ") ";
                            sFilterProject = sFilterProject + " AND UML.LOGIN_NAME IN (" + sObjectNo + ")";
                        }

                    }

                    // The report-name clause goes only into filter. The % on both sides matches
                    // any report name containing the typed text; for example "Log" matches any
                    // name with "Log" in it.
                    if (sReportName != string.Empty && sReportName.Length > 0)
                    {
                        filter = filter + " AND Report_Name LIKE N'%" + oTools.CompileSQL(sReportName) + "%' ";
                    }

                    // The login list is added to both fragments so every query family is limited
                    // to the chosen users.
                    if (login_Name != string.Empty)
                    {
                        filter = filter + " AND UM.LOGIN_NAME  IN (" + login_Name + ")";
                        sFilterProject = sFilterProject + " AND UM.LOGIN_NAME  IN (" + login_Name + ")";
                    }
                    // The origin criterion again filters on UM.DISPLN_CODE, the user's discipline
                    // code.
                    if (originName_Code != string.Empty)
                    {
                        filter = filter + " AND UM.DISPLN_CODE  IN (" + originName_Code + ")";
                        sFilterProject = sFilterProject + " AND UM.DISPLN_CODE  IN (" + originName_Code + ")";
                    }

                    // For kinds other than Document/blank and Project, the selected names are
                    // mapped to OPERATION_LOG codes. "View,Print" gives " AND OL.OPERATION_TYPE in
                    // (3,5)". Matching uses Contains, so "Update Client Comment" also matches
                    // "Update" and adds 14.
                    if (!(sObjectsToExport.Equals("Document") || sObjectsToExport.Length == 0) && !sObjectsToExport.Equals("Project"))
                    {
                        string FilterProjectOperation = " AND OL.OPERATION_TYPE in (";
                        int iOperation = -1;
                        string sOperationType = string.Empty;
                        // For Task, Detach is checked first and puts 54 at the head of the list;
                        // later codes are appended after a comma.
                        if (sObjectsToExport == "Task")
                        {
                            if (sOperation != string.Empty)
                            {
                                if (sOperation.Contains("Detach"))
                                {
                                    iOperation = 54;
                                    sOperationType = iOperation.ToString();
                                }
                            }
                        }

                        if (sOperation != string.Empty)
                        {
                            // View is 3 in OPERATION_LOG, the value the task, meeting and change
                            // SELECTs below label as 'View'.
                            if (sOperation.Contains("View"))
                            {
                                iOperation = 3;
                                if (sOperationType.Length > 0)
                                    sOperationType = sOperationType + "," + iOperation;
                                else
                                    sOperationType = iOperation.ToString();
                            }

                            if (sOperation.Contains("Copy Out"))
                            {
                                iOperation = 4;
                                if (sOperationType.Length > 0)
                                    sOperationType = sOperationType + "," + iOperation;
                                else
                                    sOperationType = iOperation.ToString();
                            }

                            if (sOperation.Contains("Print"))
                            {
                                iOperation = 5;
                                if (sOperationType.Length > 0)
                                    sOperationType = sOperationType + "," + iOperation;
                                else
                                    sOperationType = iOperation.ToString();
                            }

                            if (sOperation.Contains("Check in"))
                            {
                                iOperation = 6;
                                if (sOperationType.Length > 0)
                                    sOperationType = sOperationType + "," + iOperation;
                                else
                                    sOperationType = iOperation.ToString();
                            }

                            if (sOperation.Contains("Check out"))
                            {
                                iOperation = 7;
                                if (sOperationType.Length > 0)
                                    sOperationType = sOperationType + "," + iOperation;
                                else
                                    sOperationType = iOperation.ToString();
                            }

                            if (sOperation.Contains("Replace"))
                            {
                                iOperation = 8;
                                if (sOperationType.Length > 0)
                                    sOperationType = sOperationType + "," + iOperation;
                                else
                                    sOperationType = iOperation.ToString();
                            }

                            // "Add" is tested by substring, so any selected name containing "Add"
                            // also switches on code 9.
                            if (sOperation.Contains("Add"))
                            {
                                iOperation = 9;
                                if (sOperationType.Length > 0)
                                    sOperationType = sOperationType + "," + iOperation;
                                else
                                    sOperationType = iOperation.ToString();
                            }

                            if (sOperation.Contains("Remove"))
                            {
                                iOperation = 10;
                                if (sOperationType.Length > 0)
                                    sOperationType = sOperationType + "," + iOperation;
                                else
                                    sOperationType = iOperation.ToString();
                            }

                            // Sending 11, Bypass 12, Forward 13 and Redirect 47 are the routing
                            // codes. The task, meeting and change SELECTs label them the same way,
                            // and they also decide whether routing-history columns are joined.
                            if (sOperation.Contains("Sending"))
                            {
                                iOperation = 11;
                                if (sOperationType.Length > 0)
                                    sOperationType = sOperationType + "," + iOperation;
                                else
                                    sOperationType = iOperation.ToString();
                            }

                            if (sOperation.Contains("Bypass"))
                            {
                                iOperation = 12;
                                if (sOperationType.Length > 0)
                                    sOperationType = sOperationType + "," + iOperation;
                                else
                                    sOperationType = iOperation.ToString();
                            }

                            if (sOperation.Contains("Forward"))
                            {
                                iOperation = 13;
                                if (sOperationType.Length > 0)
                                    sOperationType = sOperationType + "," + iOperation;
                                else
                                    sOperationType = iOperation.ToString();
                            }

                            if (sOperation.Contains("Redirect"))
                            {
                                iOperation = 47;
                                if (sOperationType.Length > 0)
                                    sOperationType = sOperationType + "," + iOperation;
                                else
                                    sOperationType = iOperation.ToString();
                            }

                            // Update maps to 14, which the Task SELECT labels 'Update'.
                            if (sOperation.Contains("Update"))
                            {
                                iOperation = 14;
                                if (sOperationType.Length > 0)
                                    sOperationType = sOperationType + "," + iOperation;
                                else
                                    sOperationType = iOperation.ToString();
                            }

                            if (sOperation.Contains("Release"))
                            {
                                iOperation = 15;
                                if (sOperationType.Length > 0)
                                    sOperationType = sOperationType + "," + iOperation;
                                else
                                    sOperationType = iOperation.ToString();
                            }

                            if (sOperation.Contains("Reopen"))
                            {
                                iOperation = 16;
                                if (sOperationType.Length > 0)
                                    sOperationType = sOperationType + "," + iOperation;
                                else
                                    sOperationType = iOperation.ToString();
                            }

                            if (sOperation.Contains("Complete"))
                            {
                                iOperation = 17;
                                if (sOperationType.Length > 0)
                                    sOperationType = sOperationType + "," + iOperation;
                                else
                                    sOperationType = iOperation.ToString();
                            }

                            if (sOperation.Contains("Schedule and Baseline"))
                            {
                                iOperation = 18;
                                if (sOperationType.Length > 0)
                                    sOperationType = sOperationType + "," + iOperation;
                                else
                                    sOperationType = iOperation.ToString();
                            }

                            if (sOperation.Contains("Revise"))
                            {
                                iOperation = 19;
                                if (sOperationType.Length > 0)
                                    sOperationType = sOperationType + "," + iOperation;
                                else
                                    sOperationType = iOperation.ToString();
                            }

                            if (sOperation.Contains("Sign"))
                            {
                                iOperation = 23;
                                if (sOperationType.Length > 0)
                                    sOperationType = sOperationType + "," + iOperation;
                                else
                                    sOperationType = iOperation.ToString();
                            }

                            if (sOperation.Contains("Stamp"))
                            {
                                iOperation = 20;
                                if (sOperationType.Length > 0)
                                    sOperationType = sOperationType + "," + iOperation;
                                else
                                    sOperationType = iOperation.ToString();
                            }

                            // Approve maps to 15, the same code as Release. Choosing both puts 15
                            // twice, which an IN list accepts. The meeting SELECT labels 15 as
                            // 'Approved'.
                            if (sOperation.Contains("Approve"))
                            {
                                iOperation = 15;
                                if (sOperationType.Length > 0)
                                    sOperationType = sOperationType + "," + iOperation;
                                else
                                    sOperationType = iOperation.ToString();
                            }

                            if (sOperation.Contains("Genealogy Creation"))
                            {
                                iOperation = 25;
                                if (sOperationType.Length > 0)
                                    sOperationType = sOperationType + "," + iOperation;
                                else
                                    sOperationType = iOperation.ToString();
                            }

                            // User Creation is 26 and Password Reset below is 44; the Masters
                            // SELECT labels both codes and builds a description for each.
                            if (sOperation.Contains("User Creation"))
                            {
                                iOperation = 26;
                                if (sOperationType.Length > 0)
                                    sOperationType = sOperationType + "," + iOperation;
                                else
                                    sOperationType = iOperation.ToString();
                            }

                            if (sOperation.Contains("Send Mail"))
                            {
                                iOperation = 27;
                                if (sOperationType.Length > 0)
                                    sOperationType = sOperationType + "," + iOperation;
                                else
                                    sOperationType = iOperation.ToString();
                            }

                            if (sOperation.Contains("Reassign"))
                            {
                                iOperation = 28;
                                if (sOperationType.Length > 0)
                                    sOperationType = sOperationType + "," + iOperation;
                                else
                                    sOperationType = iOperation.ToString();
                            }

                            if (sOperation.Contains("Password Reset"))
                            {
                                iOperation = 44;
                                if (sOperationType.Length > 0)
                                    sOperationType = sOperationType + "," + iOperation;
                                else
                                    sOperationType = iOperation.ToString();
                            }

                            // Workflow flush is 38. Several SELECTs replace the description of a
                            // 38 row with a generated "Workflow of the ... is flushed" text.
                            if (sOperation.Contains("Workflow flush"))
                            {
                                iOperation = 38;
                                if (sOperationType.Length > 0)
                                    sOperationType = sOperationType + "," + iOperation;
                                else
                                    sOperationType = iOperation.ToString();
                            }

                            // Refresh WBS is 48, labelled only by the WBS SELECT.
                            if (sOperation.Contains("Refresh WBS"))
                            {
                                iOperation = 48;
                                if (sOperationType.Length > 0)
                                    sOperationType = sOperationType + "," + iOperation;
                                else
                                    sOperationType = iOperation.ToString();
                            }


                            // The clause is added only if at least one name matched. Otherwise no
                            // operation restriction is applied, so for example "Detach" alone on a
                            // non-Task kind lists every operation.
                            if (sOperationType.Length > 0)
                            {
                                FilterProjectOperation = FilterProjectOperation + sOperationType + ")";
                                filter = filter + FilterProjectOperation;
                                sFilterProject = sFilterProject + FilterProjectOperation;
                            }
                        }


                    }

                    // The project restriction uses the form's sProjectID, not the PROJECT_NO text
                    // read above, and is skipped for Change Note. The if/else is the body of that
                    // Change Note test. A value of two or more characters is matched against
                    // OM.ORDER_ID, anything shorter against OM.ORDER_NO.
                    if (sProjectNo != string.Empty)
                    {
                        if (!(sObjectsToExport.ToString().Contains("Change Note")))
                            if (sProjectID.Length > 1)
                            {
                                filter = filter + " AND OM.ORDER_ID IN(" + sProjectID + ")";
                                sFilterProject = sFilterProject + " AND OM.ORDER_ID IN(" + sProjectID + ")";
                            }
                            else
                            {
                                filter = filter + " AND OM.ORDER_NO IN(" + sProjectID + ")";
                                sFilterProject = sFilterProject + " AND OM.ORDER_NO IN(" + sProjectID + ")";
                            }


                    }

                    // Both joins are INNER, so only users in one of the selected groups remain.
                    // The text is spliced after the last join of each query, before its WHERE.
                    if (userGroup_Code != string.Empty) // it means, user group data is chosen by the user not default data from DB
                    {
                        filter_UserGroup = " INNER JOIN USERS_IN_GROUP UIG ON UIG.LOGIN_NAME = UM.LOGIN_NAME " +
                                            " INNER JOIN USER_GROUP_MSTR UG ON UG.GROUP_CODE = UIG.GROUP_CODE " +
                                            " AND UG.GROUP_DESC in (" + userGroup_Code + ")";
                    }

                    // These short codes are read only by the routing-history join below, where
                    // they must equal the OBJECT_TYPE stored in the workflow run tables. Document
                    // and blank share "DOC".
                    if (sObjectsToExport.ToString().Equals("Document") || sObjectsToExport.Length == 0)
                    {
                        sObject_type = "DOC";
                    }

                    if (sObjectsToExport.ToString().Equals("Task"))
                    {
                        sObject_type = "TSK";
                    }

                    if (sObjectsToExport.ToString().Equals("Minutes of Meeting"))
                    {
                        sObject_type = "MOM";
                    }

                    if (sObjectsToExport.ToString().Equals("Change Request"))
                    {
                        sObject_type = "DCR";
                    }

                    if (sObjectsToExport.ToString().Equals("Change Note"))
                    {
                        sObject_type = "DCN";
                    }

                    if (sObjectsToExport.ToString().Equals("Reports"))
                    {
                        sObject_type = "16";
                    }
                    // The three routing strings stay empty unless routing operations apply.
                    // Queries that concatenate them are then unchanged.
                    string appendQry = string.Empty;
                    string sDTTranmJoin = string.Empty;
                    string sWRRHJoin = string.Empty;

                    if (!sObjectsToExport.Equals("Minutes of Meeting") && !sObjectsToExport.Equals("Task"))
                    {
                        // Routing columns are added for kinds other than Minutes of Meeting and
                        // Task, and only when a routing operation is listed. Meeting logs
                        // therefore never show routing columns.
                        if ((sOperation.Contains("Sending") || sOperation.Contains("Bypass") || sOperation.Contains("Forward") || (sOperation.Contains("Redirect"))))
                         {
                            // appendQry adds seven routing columns, Purpose through Workflow Team.
                            // These are the same seven that the document queries fill with blanks,
                            // so a UNION of the two keeps the same column count.
                            appendQry = " , WRRH.REQUEST as 'Purpose',WRRH.SENT_DATE  as 'Received On',WRRH.SENT_BY as 'Sent By',WRRH.SENT_TO as 'Sent To',WSD_TO.STAGE_NAME AS 'To Stage',WSD_FROM.STAGE_NAME AS 'From Stage',WF_TEAM_NAME 'Workflow Team'";
                            sDTTranmJoin = ",'' as 'Purpose',null as 'Received On','' as 'Sent By','' as 'Sent To','' AS 'To Stage','' AS 'From Stage' ";
                            // sWRRHJoin builds a derived table from current and revision routing
                            // history, each row with its workflow team name. It is matched to the
                            // log row on routing id, sub-id, object id and the sObject_type code,
                            // and the From and To stage names are then looked up within the same
                            // team. All joins are LEFT, so log rows without history still appear
                            // with null routing values.
                            sWRRHJoin = "            LEFT OUTER JOIN (SELECT WF.OBJECT_TYPE, WF.OBJECT_ID, WRRH.ROUTING_ID,wf.WF_TEAM_ID, wtm.WF_TEAM_NAME, "+     
                                        " WRRH.ROUTING_SUB_ID, WRRH.RUN_ID, SENT_BY, SENT_DATE, FROM_STAGE_ID, SENT_TO_STAGE_ID, SENT_TO,  REQUEST "+
                                           "  FROM WF_RUN_ROUTING_HISTORY WRRH "+
                                            "    inner join wf_run wf on wf.run_id=WRRH.run_id "+
                                            "      inner join wf_team_mst wtm on wtm.wf_team_id=wf.WF_TEAM_ID "+
                                        " UNION SELECT OBJECT_TYPE, OBJECT_ID, ROUTING_ID,wf_rev.WF_TEAM_ID, wtm.WF_TEAM_NAME, "+ 
                                        " ROUTING_SUB_ID, RUN_ID, SENT_BY, SENT_DATE, FROM_STAGE_ID, SENT_TO_STAGE_ID, SENT_TO, "+  
                                        "  REQUEST FROM WF_RUN_ROUTING_HISTORY_REV wf_rev "+
                                            "    inner join wf_team_mst wtm on wtm.wf_team_id=wf_rev.WF_TEAM_ID) WRRH "+ 
                                        "  ON WRRH.ROUTING_ID = OL.ROUTING_ID "+ 
                                        " AND WRRH.ROUTING_SUB_ID = OL.ROUTING_SUB_ID "+                                      
                                        " AND WRRH.OBJECT_TYPE = N'" + sObject_type + "' AND WRRH.OBJECT_ID =OL.OBJECT_ID "+
                                        " LEFT OUTER JOIN WF_TEAM_STAGE_DET WSD_TO ON WSD_TO.STAGE_ID = WRRH.SENT_TO_STAGE_ID AND WSD_TO.WF_TEAM_ID = WRRH.WF_TEAM_ID "+ 
                                        " LEFT OUTER JOIN WF_TEAM_STAGE_DET WSD_FROM ON WSD_FROM.STAGE_ID = WRRH.FROM_STAGE_ID "+
                                        " AND WSD_FROM.WF_TEAM_ID = WRRH.WF_TEAM_ID ";
                        }
                    }
                    else if (sObjectsToExport.Equals("Task"))
                    {
                        // Tasks get six routing columns, without Workflow Team, because the task
                        // SELECTs already return the team name. sDTTranmJoin supplies six blanks
                        // for task SELECTs that have no routing history, keeping their column
                        // count equal to sTaskQuery2.
                        appendQry = " , WRRH.REQUEST as 'Purpose',WRRH.SENT_DATE  as 'Received On',WRRH.SENT_BY as 'Sent By',WRRH.SENT_TO as 'Sent To',WSD_TO.STAGE_NAME AS 'To Stage',WSD_FROM.STAGE_NAME AS 'From Stage'";
                        sDTTranmJoin = ",'' as 'Purpose',null as 'Received On','' as 'Sent By','' as 'Sent To','' AS 'To Stage','' AS 'From Stage'";
                    }

                    // The document branch covers an explicit "Document" and a blank kind. It uses
                    // DOC_OPERATION_LOG codes, which differ from the OPERATION_LOG codes above.
                    if (sObjectsToExport.ToString().Equals("Document") || sObjectsToExport.Length == 0)
                    {
                        string sDocumentQuery = string.Empty;
                        string sDocumentQuery1 = string.Empty;
                        string sDocumentQuery2 = string.Empty;
                        string sDocumentQuery3 = string.Empty;
                        string sSendingQuery = string.Empty;
                        string sMailQuery = string.Empty;
                        string sAdditionalDocOp = string.Empty;
                        string sGenealogyDocOp = string.Empty;
                        string sSendingDocOp = string.Empty;
                        string sMailDocOp = string.Empty;
                        string sPartTaskday1 = string.Empty;

                        // The document code list is built from the selected names. "View,Check in"
                        // gives " AND OL.OPERATION_TYPE in (10,11,4)".
                        if (sOperation != string.Empty)
                        {
                            sAdditionalDocOp = " AND OL.OPERATION_TYPE in (";
                            int iOperation = -1;
                            int inoADD = -1;
                            string sOperationType = string.Empty;

                            // View adds both 10 and 11, which the document SELECT labels 'View'
                            // and 'Copy'. It is the first test, so it sets the list rather than
                            // appending.
                            if (sOperation.Contains("View"))
                            {
                                iOperation = 10;
                                inoADD = 11;
                                sOperationType = iOperation + "," + inoADD;
                            }
                            // Copy Out maps to 11, the second code View adds. Selecting both
                            // repeats 11 in the IN list, which is harmless.
                            if (sOperation.Contains("Copy Out"))
                            {
                                iOperation = 11;
                                if (sOperationType.Length > 0)
                                    sOperationType = sOperationType + "," + iOperation;
                                else
                                    sOperationType = iOperation.ToString();
                            }
                            if (sOperation.Contains("Check in"))
                            {
                                iOperation = 4;
                                if (sOperationType.Length > 0)
                                    sOperationType = sOperationType + "," + iOperation;
                                else
                                    sOperationType = iOperation.ToString();
                            }
                            if (sOperation.Contains("Check out"))
                            {
                                iOperation = 3;
                                if (sOperationType.Length > 0)
                                    sOperationType = sOperationType + "," + iOperation;
                                else
                                    sOperationType = iOperation.ToString();
                            }
                            if (sOperation.Contains("Replace"))
                            {
                                iOperation = 12;
                                if (sOperationType.Length > 0)
                                    sOperationType = sOperationType + "," + iOperation;
                                else
                                    sOperationType = iOperation.ToString();
                            }
                            // Add maps to 0 and Remove below to 2; the deleted-document queries
                            // later pick up Remove rows through this same list.
                            if (sOperation.Contains("Add"))
                            {
                                iOperation = 0;
                                if (sOperationType.Length > 0)
                                    sOperationType = sOperationType + "," + iOperation;
                                else
                                    sOperationType = iOperation.ToString();
                            }
                            if (sOperation.Contains("Remove"))
                            {
                                iOperation = 2;
                                if (sOperationType.Length > 0)
                                    sOperationType = sOperationType + "," + iOperation;
                                else
                                    sOperationType = iOperation.ToString();
                            }
                            if (sOperation.Contains("Update"))
                            {
                                iOperation = 1;
                                if (sOperationType.Length > 0)
                                    sOperationType = sOperationType + "," + iOperation;
                                else
                                    sOperationType = iOperation.ToString();
                            }
                            if (sOperation.Contains("Release"))
                            {
                                iOperation = 6;
                                if (sOperationType.Length > 0)
                                    sOperationType = sOperationType + "," + iOperation;
                                else
                                    sOperationType = iOperation.ToString();
                            }
                            if (sOperation.Contains("Print"))
                            {
                                iOperation = 5;
                                if (sOperationType.Length > 0)
                                    sOperationType = sOperationType + "," + iOperation;
                                else
                                    sOperationType = iOperation.ToString();
                            }
                            if (sOperation.Contains("Sign"))
                            {
                                iOperation = 17;
                                if (sOperationType.Length > 0)
                                    sOperationType = sOperationType + "," + iOperation;
                                else
                                    sOperationType = iOperation.ToString();
                            }
                            if (sOperation.Contains("Stamp"))
                            {
                                iOperation = 20;
                                if (sOperationType.Length > 0)
                                    sOperationType = sOperationType + "," + iOperation;
                                else
                                    sOperationType = iOperation.ToString();
                            }
                            // "Update Client Comment" and "Detach" are compared with Equals, so
                            // their codes are added only when each is the sole selection. Inside a
                            // longer list, "Update Client Comment" still adds 1 through the
                            // Contains test on "Update".
                            if (sOperation.Equals("Update Client Comment"))
                            {
                                iOperation = 26;
                                if (sOperationType.Length > 0)
                                    sOperationType = sOperationType + "," + iOperation;
                                else
                                    sOperationType = iOperation.ToString();
                            }
                            if (sOperation.Equals("Detach"))
                            {
                                iOperation = 30;
                                if (sOperationType.Length > 0)
                                    sOperationType = sOperationType + "," + iOperation;
                                else
                                    sOperationType = iOperation.ToString();
                            }
                            if (sOperation.Contains("Revise"))
                            {
                                iOperation = 7;
                                if (sOperationType.Length > 0)
                                    sOperationType = sOperationType + "," + iOperation;
                                else
                                    sOperationType = iOperation.ToString();
                            }

                            // An empty list clears sAdditionalDocOp completely. Its emptiness
                            // later decides whether the document-table queries are part of the
                            // report at all.
                            if (sOperationType.Length > 0)
                                sAdditionalDocOp = sAdditionalDocOp + sOperationType + ")";
                            else
                                sAdditionalDocOp = string.Empty;
                        }

                        // sDocumentQuery is the main document query. DI unions DOC_INFO and
                        // DOC_INFO_REV and is joined on document id and internal revision, so each
                        // log row gets the revision it was written for. The WHERE keeps only rows
                        // that found that revision. The seven blank routing columns line up with
                        // sSendingQuery's real ones.
                        sDocumentQuery = "*,SELECT DISTINCT UM.USER_NAME as 'User Name',UM.LOGIN_NAME 'Login Name',DM.DISPLN_NAME 'Origin Name', OM.ORDER_NO as 'Project ID',OM.ORDER_DESCRIPTION as 'Project Description'  ,GN.GENEALOGY_STRING AS 'Document Genealogy' , DI.DOC_NO as 'Document Number', DI.SHEET_NO as 'Sheet Number',DI.DOC_DESCRIPTION as 'Document Description' ,DI.REV_NO_VALUE as 'Internal Revision Number' ,case isnull (DI.USER_REV_NO_VALUE,'null') when 'null'then DI.REV_NO_VALUE else DI.USER_REV_NO_VALUE end  as 'Revision Number' ,'' as 'Purpose',null as 'Received On','' as 'Sent By','' as 'Sent To','' AS 'To Stage','' AS 'From Stage','' 'Workflow Team'  ,CASE OPERATION_TYPE WHEN 1 THEN 'Update' WHEN 11 THEN 'Copy' WHEN 10 THEN 'View' WHEN 15 THEN 'Copy Out' WHEN 5 THEN 'Print' when 17 then 'Sign' WHEN 4 THEN 'Check In'  WHEN 3 THEN 'Check Out' WHEN 12 THEN 'Replace' when 0 then 'Add' when 2 then 'Remove'  when 6 then 'Release' when 7 then 'Revise'  WHEN 25 THEN 'Genealogy Creation' WHEN 27 THEN 'Send Mail' WHEN 28 THEN 'Reassign' WHEN 20 then 'Stamp' When 26 then 'Update client comment'  When 30 then 'Detach' END Operations , LOG_TIME as 'Log Date', DESCRIPTION as 'Operation Description', OL.ip_address       AS 'IP Address', OL.VERSION_NO as 'Version Number','' as 'Related Deleted Objects' ,'' as  '[Attachment Description]' " +
                            " FROM DOC_OPERATION_LOG OL " +
                            " LEFT OUTER JOIN (SELECT IDOC_ID, INT_REV_NO, DOC_NO,SHEET_NO, DOC_DESCRIPTION, ORDER_ID, REV_NO_VALUE, USER_REV_NO_VALUE,GENO_KEY " +
                            " FROM DOC_INFO " +
                            " UNION " +
                            " SELECT IDOC_ID, INT_REV_NO, DOC_NO,SHEET_NO, DOC_DESCRIPTION, ORDER_ID, REV_NO_VALUE, USER_REV_NO_VALUE,GENO_KEY " +
                            " FROM DOC_INFO_REV ) DI ON DI.IDOC_ID = OL.IDOC_ID AND DI.INT_REV_NO = OL.INT_REV_NO " +
                            " LEFT OUTER JOIN ORDER_MASTER OM ON DI.ORDER_ID = OM.ORDER_ID " +
                            " LEFT OUTER JOIN USER_MSTR UM ON UM.LOGIN_NAME = OL.LOGIN_NAME " +
                            " LEFT OUTER JOIN DISCIPLINE_MSTR DM ON DM.DISPLN_CODE=UM.DISPLN_CODE " +
                            " LEFT OUTER JOIN GENEALOGY GN ON DI.GENO_KEY = GN.GENO_KEY AND GN.OBJECT = 0 " + filter_UserGroup + " WHERE  DI.IDOC_ID = OL.IDOC_ID " + filter + sAdditionalDocOp;

                        // sDocumentQuery2 begins with " union " so it can be appended straight
                        // after another query. It returns log rows of documents associated with
                        // documents numbered sDObjNo, shows the log description as Attachment
                        // Description, and applies neither filter nor the operation list.
                        sDocumentQuery2 = " union SELECT DISTINCT UM.user_name   AS 'User Name', UM.LOGIN_NAME 'Login Name',DM.DISPLN_NAME 'Origin Name',OM.order_no          AS 'Project ID', \r\n" +
               "                                                                        OM.order_description AS 'Project Description', \r\n" +
               "                                                                        GN.genealogy_string  AS 'Document Genealogy', \r\n" +
               "                                                                        DI.doc_no            AS 'Document Number', \r\n" +
               "                                                                        DI.sheet_no          AS 'Sheet Number', \r\n" +
               "                                                                        DI.doc_description   AS 'Document Description', \r\n" +
               "                                                                        DI.rev_no_value      AS 'Internal Revision Number', \r\n" +
               "                                                                        CASE Isnull (DI.user_rev_no_value, 'null') \r\n" +
               "                                                                          WHEN 'null'THEN DI.rev_no_value \r\n" +
               "                                                                          ELSE DI.user_rev_no_value \r\n" +
               "                                                                        END                  AS 'Revision Number', \r\n" +
               "                                                                        ''                   AS 'Purpose', \r\n" +
               "                                                                        NULL                 AS 'Received On', \r\n" +
               "                                                                        ''                   AS 'Sent By', \r\n" +
               "                                                                        ''                   AS 'Sent To', \r\n" +
               "                                                                        ''                   AS 'To Stage', \r\n" +
               "                                                                        ''                   AS 'From Stage',\r\n" +
               "                                                                        ''                   AS 'Workflow Team', \r\n" +
               "                                                                        CASE operation_type \r\n" +
               "                                                                          WHEN 1 THEN 'Update' \r\n" +
               "                                                                          WHEN 11 THEN 'Copy' \r\n" +
               "                                                                          WHEN 10 THEN 'View' \r\n" +
               "                                                                          WHEN 15 THEN 'Copy Out' \r\n" +
               "                                                                          WHEN 5 THEN 'Print' \r\n" +
               "                                                                          WHEN 17 THEN 'Sign' \r\n" +
               "                                                                          WHEN 4 THEN 'Check In' \r\n" +
               "                                                                          WHEN 3 THEN 'Check Out' \r\n" +
               "                                                                          WHEN 12 THEN 'Replace' \r\n" +
               "                                                                          WHEN 0 THEN 'Add' \r\n" +
               "                                                                          WHEN 2 THEN 'Remove' \r\n" +
               "                                                                          WHEN 6 THEN 'Release' \r\n" +
               "                                                                          WHEN 7 THEN 'Revise' \r\n" +
               "                                                                          WHEN 25 THEN 'Genealogy Creation' \r\n" +
               "                                                                          WHEN 27 THEN 'Send Mail' \r\n" +
               "                                                                          WHEN 28 THEN 'Reassign' \r\n" +
               "                                                                          WHEN 20 THEN 'Stamp' \r\n" +
		    	                                                           "\t          When 26 then 'Update client comment'\r\n" +
		    	                                                           "\t          When 30 then 'Detach'\r\n"+
               "                                                                        END                  Operations, \r\n" +
               "                                                                        log_time             AS 'Log Date', \r\n" +
               "                                                                        ''          AS 'Operation Description', \r\n" +
               "                                                                        OL.ip_address        AS 'IP Address', \r\n" +
               "                                                                        OL.version_no        AS 'Version Number', \r\n" +
               "                                                                        ''                   AS 'Related Deleted Objects', \r\n" +
               "                                                                        description                   AS [Attachment Description] \r\n" +
               "                                                                        FROM   doc_operation_log OL \r\n" +
               "                                                                         LEFT OUTER JOIN (SELECT idoc_id, \r\n" +
               "                                                                                       int_rev_no, \r\n" +
               "                                                                                       doc_no, \r\n" +
               "                                                                                       sheet_no, \r\n" +
               "                                                                                       doc_description, \r\n" +
               "                                                                                       order_id, \r\n" +
               "                                                                                       rev_no_value, \r\n" +
               "                                                                                       user_rev_no_value, \r\n" +
               "                                                                                       geno_key \r\n" +
               "                                                                                FROM   doc_info \r\n" +
               "                                                                                UNION \r\n" +
               "                                                                                SELECT idoc_id, \r\n" +
               "                                                                                       int_rev_no, \r\n" +
               "                                                                                       doc_no, \r\n" +
               "                                                                                       sheet_no, \r\n" +
               "                                                                                       doc_description, \r\n" +
               "                                                                                       order_id, \r\n" +
               "                                                                                       rev_no_value, \r\n" +
               "                                                                                       user_rev_no_value, \r\n" +
               "                                                                                       geno_key \r\n" +
               "                                                                                FROM   doc_info_rev) DI \r\n" +
               "                                                                            ON DI.idoc_id = OL.idoc_id \r\n" +
               "                                                                               AND DI.int_rev_no = OL.int_rev_no \r\n" +
               "                                                                LEFT OUTER JOIN order_master OM \r\n" +
               "                                                                            ON DI.order_id = OM.order_id \r\n" +
               "                                                                LEFT OUTER JOIN user_mstr UM \r\n" +
               "                                                                            ON UM.login_name = OL.login_name \r\n" +
               "                                                                LEFT OUTER JOIN DISCIPLINE_MSTR DM ON DM.DISPLN_CODE=UM.DISPLN_CODE\r\n" +
               "                                                                LEFT OUTER JOIN genealogy GN \r\n" +
               "                                                                            ON DI.geno_key = GN.geno_key \r\n" +
               "                                                                               AND GN.object = 0 \r\n" +
               "                                                                  WHERE  DI.idoc_id = OL.idoc_id \r\n" +
               "                                                                AND DI.idoc_id IN ( select doc_id_asso from doc_info_asso dia inner join doc_info di on di.idoc_id=dia.link_object_id and di.doc_no in ( N'" + sDObjNo + "'))";

                            // sDocumentQuery3 repeats the document SELECT over DOC_INFO_DEL for
                            // deleted documents. Some columns here have no alias. In a UNION the
                            // names come from the first SELECT, so only the column count and order
                            // must match.
                            sDocumentQuery3 = " SELECT DISTINCT UM.USER_NAME as 'User Name',UM.LOGIN_NAME,DM.DISPLN_NAME, OM.ORDER_NO as 'Project ID',OM.ORDER_DESCRIPTION as 'Project Description'  ,GN.GENEALOGY_STRING AS 'Document Genealogy' , DI.DOC_NO as 'Document Number', DI.SHEET_NO as 'Sheet Number', DI.DOC_DESCRIPTION as 'Document Description' ,DI.REV_NO_VALUE as 'Internal Revision Number' ,case isnull (DI.USER_REV_NO_VALUE,'null') when 'null'then DI.REV_NO_VALUE else DI.USER_REV_NO_VALUE end  as 'Revision Number' ,'' as 'Purpose',null as 'Received On','' as 'Sent By','' as 'Sent To','' AS 'To Stage','' AS 'From Stage','' as 'Workflow Team'  ,CASE OPERATION_TYPE WHEN 10 THEN 'View' WHEN 1 THEN 'Update' WHEN 11 THEN 'Copy' WHEN 15 THEN 'Copy Out' WHEN 5 THEN 'Print' when 17 then 'Sign' WHEN 4 THEN 'Check In'  WHEN 3 THEN 'Check Out' WHEN 12 THEN 'Replace' when 0 then 'Add' when 2 then 'Remove'  when 6 then 'Release' when 7 then 'Revise' WHEN 25 THEN 'Genealogy Creation' WHEN 27 THEN 'Send Mail' WHEN 28 THEN 'Reassign' WHEN 20 then 'Stamp' When 26 then 'Update client comment' When 30 then 'Detach' END Operations , LOG_TIME as 'Log Date', DESCRIPTION as 'Operation Description',OL.ip_address       AS 'IP Address', OL.VERSION_NO as 'Version Number','' as 'Related Deleted Objects' ,'' as  [Attachment Description]" +
                                            " FROM " +
                                            "DOC_OPERATION_LOG OL " +
                                            " LEFT OUTER JOIN (SELECT IDOC_ID, INT_REV_NO, DOC_NO,SHEET_NO, DOC_DESCRIPTION, ORDER_ID, REV_NO_VALUE, USER_REV_NO_VALUE,GENO_KEY " +
                                            "FROM DOC_INFO " +
                                            "UNION " +
                                            "SELECT IDOC_ID, INT_REV_NO, DOC_NO,SHEET_NO, DOC_DESCRIPTION, ORDER_ID, REV_NO_VALUE, USER_REV_NO_VALUE,GENO_KEY " +
                                            "FROM DOC_INFO_DEL ) " +
                                            "DI ON DI.IDOC_ID = OL.IDOC_ID " +
                                            "AND DI.INT_REV_NO = OL.INT_REV_NO " +
                                            " LEFT OUTER JOIN ORDER_MASTER OM ON DI.ORDER_ID = OM.ORDER_ID " +
                                            " LEFT OUTER JOIN USER_MSTR UM ON UM.LOGIN_NAME = OL.LOGIN_NAME" +
                                            " LEFT OUTER JOIN DISCIPLINE_MSTR DM ON DM.DISPLN_CODE=UM.DISPLN_CODE\r\n" +
                                            " LEFT OUTER JOIN GENEALOGY GN ON DI.GENO_KEY = GN.GENO_KEY AND GN.OBJECT = 0 " + filter_UserGroup + " WHERE   DI.IDOC_ID = OL.IDOC_ID" + filter + sAdditionalDocOp;

                        // Genealogy Creation gets its own clause on OPERATION_LOG. The list starts
                        // empty, so it is always " AND OL.OPERATION_TYPE in (25)".
                        if ((sOperation.Contains("Genealogy Creation")))
                        {
                            sGenealogyDocOp = " AND OL.OPERATION_TYPE in (";
                            int iOperation = -1;
                            string sOperationType = string.Empty;

                            iOperation = 25;
                            if (sOperationType.Length > 0)
                                sOperationType = sOperationType + "," + iOperation;
                            else
                                sOperationType = iOperation.ToString();

                            sGenealogyDocOp = sGenealogyDocOp + sOperationType + ")";
                        }
                        // sPartTaskday1 reads genealogy rows for documents from OPERATION_LOG:
                        // object type 0 and genealogy object 0, with inner joins on user and
                        // genealogy. Document columns are blank, and it is filtered by
                        // sFilterProject, so the report-name clause does not apply. A flush row's
                        // description is built from the document number and revision.
                        sPartTaskday1 = " SELECT DISTINCT UM.USER_NAME as 'User Name',UM.LOGIN_NAME 'Login Name',DM.DISPLN_NAME 'Origin Name', '' as 'Project ID','' as 'Project Description'   ,GN.GENEALOGY_STRING AS 'Document Genealogy' , '' as 'Document Number','' as 'Sheet Number', '' as 'Document Description' ,'' as 'Internal Revision Number' ,'' as 'Revision Number' ,'' as 'Purpose',null as 'Received On','' as 'Sent By','' as 'Sent To','' AS 'To Stage','' AS 'From Stage','' as 'Workflow Team'  ,CASE OPERATION_TYPE WHEN 3 THEN 'View' WHEN 4 THEN 'Copy Out'  WHEN 6 THEN 'Check In'  WHEN 7 THEN 'Check Out' WHEN 8 THEN 'Replace' when 9 then 'Add' when 10 then 'Remove'  when 11 then 'Sending' when 12 then 'Bypass' when 13 then 'Forward' WHEN 47 THEN 'Redirect' WHEN 25 THEN 'Genealogy Creation' WHEN 27 THEN 'Send Mail' WHEN 28 THEN 'Reassign' when 38 then 'Workflow Flush' When 26 then 'Update client comment' When 30 then 'Detach' END Operations , LOG_TIME as 'Log Date', case when operation_type=38 then 'Workflow of the Document '+ DI.doc_no + ', (' + DI.rev_no_value + ')  is flushed' else DESCRIPTION end as 'Operation Description',OL.ip_address       AS 'IP Address', OL.VERSION_NO as 'Version Number','' as 'Related Deleted Objects' ,'' as  [Attachment Description]" +
                        " FROM OPERATION_LOG OL " +
                        " INNER JOIN USER_MSTR UM ON UM.LOGIN_NAME = OL.LOGIN_NAME" +
                        " INNER JOIN GENEALOGY GN ON OL.GENO_KEY = GN.GENO_KEY AND GN.OBJECT = 0 " +
                        " LEFT OUTER JOIN (SELECT IDOC_ID, INT_REV_NO, DOC_NO,SHEET_NO, DOC_DESCRIPTION, ORDER_ID, REV_NO_VALUE, USER_REV_NO_VALUE,GENO_KEY " +
                                        " FROM DOC_INFO " +
                                        " UNION " +
                                        " SELECT IDOC_ID, INT_REV_NO, DOC_NO,SHEET_NO, DOC_DESCRIPTION, ORDER_ID, REV_NO_VALUE , USER_REV_NO_VALUE,GENO_KEY " +
                                        "FROM DOC_INFO_REV ) DI ON DI.IDOC_ID = OL.OBJECT_ID " +
                                        "AND DI.INT_REV_NO = OL.REVISION_NO " +
                                        "LEFT OUTER JOIN ORDER_MASTER OM ON DI.ORDER_ID = OM.ORDER_ID" +
                                        " LEFT OUTER JOIN DISCIPLINE_MSTR DM ON DM.DISPLN_CODE=UM.DISPLN_CODE" + filter_UserGroup + " WHERE OL.OBJECT_TYPE=0  " + sFilterProject + sGenealogyDocOp;

                        // Routing operations get their own code list on OPERATION_LOG.
                        // "Sending,Forward" gives " AND OL.OPERATION_TYPE in (11,13)".
                        if ((sOperation.Contains("Sending") || sOperation.Contains("Bypass") || sOperation.Contains("Forward") || (sOperation.Contains("Redirect"))))
                        {                      
                            sSendingDocOp = " AND OL.OPERATION_TYPE in (";
                            int iOperation = -1;
                            string sOperationType = string.Empty;

                            if (sOperation.Contains("Sending"))
                            {
                                iOperation = 11;
                                if (sOperationType.Length > 0)
                                    sOperationType = sOperationType + "," + iOperation;
                                else
                                    sOperationType = iOperation.ToString();
                            }
                            if (sOperation.Contains("Bypass"))
                            {
                                iOperation = 12;
                                if (sOperationType.Length > 0)
                                    sOperationType = sOperationType + "," + iOperation;
                                else
                                    sOperationType = iOperation.ToString();
                            }
                            if (sOperation.Contains("Forward"))
                            {
                                iOperation = 13;
                                if (sOperationType.Length > 0)
                                    sOperationType = sOperationType + "," + iOperation;
                                else
                                    sOperationType = iOperation.ToString();
                            }
                            if (sOperation.Contains("Redirect"))
                            {
                                iOperation = 47;
                                if (sOperationType.Length > 0)
                                    sOperationType = sOperationType + "," + iOperation;
                                else
                                    sOperationType = iOperation.ToString();
                            }
                            sSendingDocOp = sSendingDocOp + sOperationType + ")";
                            // sSendingQuery puts appendQry's seven routing columns where the other
                            // document queries have blanks, and adds sWRRHJoin to fetch the
                            // routing history for each document log row.
                            sSendingQuery = "  SELECT DISTINCT UM.USER_NAME as 'User Name',UM.LOGIN_NAME 'Login Name',DM.DISPLN_NAME 'Origin Name', OM.ORDER_NO as 'Project ID',OM.ORDER_DESCRIPTION as 'Project Description'  ,GN.GENEALOGY_STRING AS 'Document Genealogy' , DI.DOC_NO as 'Document Number', DI.SHEET_NO as 'Sheet Number', DI.DOC_DESCRIPTION as 'Document Description' ,DI.REV_NO_VALUE as 'Internal Revision Number' ,case isnull (DI.USER_REV_NO_VALUE,'null') when 'null'then DI.REV_NO_VALUE else DI.USER_REV_NO_VALUE end  as 'Revision Number' " + appendQry + " ,CASE OPERATION_TYPE WHEN 3 THEN 'View' WHEN 4 THEN 'Copy Out'  WHEN 6 THEN 'Check In'  WHEN 7 THEN 'Check Out' WHEN 8 THEN 'Replace' when 9 then 'Add' when 10 then 'Remove'  when 11 then 'Sending' when 12 then 'Bypass' when 13 then 'Forward' when 47 then 'Redirect'   WHEN 25 THEN 'Genealogy Creation' WHEN 27 THEN 'Send Mail' WHEN 28 THEN 'Reassign' when 38 then 'Workflow flush'  When 30 then 'Detach' END Operations , LOG_TIME as 'Log Date', case when operation_type=38 then 'Workflow of the Document ' + doc_no + ', ('+ rev_no_value + ')  is flushed' else description   end       AS 'Operation Description', OL.ip_address       AS 'IP Address',OL.VERSION_NO as 'Version Number','' as 'Related Deleted Objects' ,'' as  [Attachment Description]" +
                            " FROM OPERATION_LOG OL " +
                            " LEFT OUTER JOIN (SELECT IDOC_ID, INT_REV_NO, DOC_NO,SHEET_NO, DOC_DESCRIPTION, ORDER_ID, REV_NO_VALUE, USER_REV_NO_VALUE,GENO_KEY " +
                        " FROM DOC_INFO " +
                        " UNION " +
                        " SELECT IDOC_ID, INT_REV_NO, DOC_NO,SHEET_NO, DOC_DESCRIPTION, ORDER_ID, REV_NO_VALUE , USER_REV_NO_VALUE,GENO_KEY" +
                        " FROM DOC_INFO_REV ) DI ON DI.IDOC_ID = OL.OBJECT_ID " +
                        " AND DI.INT_REV_NO = OL.REVISION_NO " + sWRRHJoin + " LEFT OUTER JOIN ORDER_MASTER OM ON DI.ORDER_ID = OM.ORDER_ID" +
                        " LEFT OUTER JOIN USER_MSTR UM ON UM.LOGIN_NAME = OL.LOGIN_NAME " +
                        " LEFT OUTER JOIN DISCIPLINE_MSTR DM ON DM.DISPLN_CODE=UM.DISPLN_CODE" +
                        " LEFT OUTER JOIN GENEALOGY GN ON DI.GENO_KEY = GN.GENO_KEY AND GN.OBJECT = 0 " + filter_UserGroup + " WHERE   DI.IDOC_ID = OL.OBJECT_ID and OL.OBJECT_TYPE=0 " + filter + sSendingDocOp;
                        }

                        // Mail, reassign and flush rows come from OPERATION_LOG with codes 27, 28
                        // and 38. "Send Mail,Reassign" gives "(27,28)".
                        if (sOperation.Contains("Send Mail") || sOperation.Contains("Reassign") || sOperation.Contains("Workflow flush"))
                        {
                            sMailDocOp = " AND OL.OPERATION_TYPE in (";
                            int iOperation = -1;
                            string sOperationType = string.Empty;

                            if (sOperation.Contains("Send Mail"))
                            {
                                iOperation = 27;
                                if (sOperationType.Length > 0)
                                    sOperationType = sOperationType + "," + iOperation;
                                else
                                    sOperationType = iOperation.ToString();
                            }
                            if (sOperation.Contains("Reassign"))
                            {
                                iOperation = 28;
                                if (sOperationType.Length > 0)
                                    sOperationType = sOperationType + "," + iOperation;
                                else
                                    sOperationType = iOperation.ToString();
                            }
                            if (sOperation.Contains("Workflow flush"))
                            {
                                iOperation = 38;
                                if (sOperationType.Length > 0)
                                    sOperationType = sOperationType + "," + iOperation;
                                else
                                    sOperationType = iOperation.ToString();
                            }
                            sMailDocOp = sMailDocOp + sOperationType + ")";
                            // sMailQuery returns blank routing columns, so it unions cleanly with
                            // sDocumentQuery. It rewrites the description of flush rows from the
                            // document number and revision.
                            sMailQuery = "  SELECT DISTINCT UM.USER_NAME as 'User Name',UM.LOGIN_NAME 'Login Name',DM.DISPLN_NAME 'Origin Name', OM.ORDER_NO as 'Project ID',OM.ORDER_DESCRIPTION as 'Project Description'  ,GN.GENEALOGY_STRING AS 'Document Genealogy' , DI.DOC_NO as 'Document Number', DI.SHEET_NO as 'Sheet Number', DI.DOC_DESCRIPTION as 'Document Description' ,DI.REV_NO_VALUE as 'Internal Revision Number' ,case isnull (DI.USER_REV_NO_VALUE,'null') when 'null'then DI.REV_NO_VALUE else DI.USER_REV_NO_VALUE end  as 'Revision Number' ,'' as 'Purpose',null as 'Received On','' as 'Sent By','' as 'Sent To','' AS 'To Stage','' AS 'From Stage','' as 'Workflow Team'  ,CASE OPERATION_TYPE WHEN 3 THEN 'View' WHEN 4 THEN 'Copy Out'  WHEN 6 THEN 'Check In'  WHEN 7 THEN 'Check Out' WHEN 8 THEN 'Replace' when 9 then 'Add' when 10 then 'Remove'  when 11 then 'Sending' when 12 then 'Bypass' when 13 then 'Forward' when 47 then 'Redirect'   WHEN 25 THEN 'Genealogy Creation' WHEN 27 THEN 'Send Mail' WHEN 28 THEN 'Reassign' WHEN 20 then 'Stamp'  when 38 then 'Workflow flush'  When 30 then 'Detach' END Operations , LOG_TIME as 'Log Date',case when operation_type=38 then 'Workflow of the Document ' + doc_no + ', ('+ rev_no_value + ')  is flushed' else description   end       AS 'Operation Description', OL.ip_address       AS 'IP Address',OL.VERSION_NO as 'Version Number','' as 'Related Deleted Objects' ,'' as  [Attachment Description]" +
                     " FROM OPERATION_LOG OL " +
                     " LEFT OUTER JOIN (SELECT IDOC_ID, INT_REV_NO, DOC_NO ,SHEET_NO, DOC_DESCRIPTION, ORDER_ID, REV_NO_VALUE, USER_REV_NO_VALUE,GENO_KEY" +
                                     " FROM DOC_INFO " +
                                     " UNION " +
                                     " SELECT IDOC_ID, INT_REV_NO, DOC_NO,SHEET_NO, DOC_DESCRIPTION, ORDER_ID, REV_NO_VALUE, USER_REV_NO_VALUE,GENO_KEY " +
                                     "FROM DOC_INFO_REV ) DI ON DI.IDOC_ID = OL.OBJECT_ID " +
                                     "AND DI.INT_REV_NO = OL.REVISION_NO " +
                                     " LEFT OUTER JOIN ORDER_MASTER OM ON DI.ORDER_ID = OM.ORDER_ID" +
                                     " LEFT OUTER JOIN USER_MSTR UM ON UM.LOGIN_NAME = OL.LOGIN_NAME" +
                                     " LEFT OUTER JOIN DISCIPLINE_MSTR DM ON DM.DISPLN_CODE=UM.DISPLN_CODE" +
                                     " LEFT OUTER JOIN GENEALOGY GN ON DI.GENO_KEY = GN.GENO_KEY AND GN.OBJECT = 0 " + filter_UserGroup + " WHERE   DI.IDOC_ID = OL.OBJECT_ID and OL.OBJECT_TYPE=0 " + filter + sMailDocOp;
                        }


                        // When "Workflow flush" is the only selection, nothing has been written to
                        // argsDTDCM in this path, so the query becomes "*," plus sMailQuery. The
                        // attachment query is also skipped for this exact value.
                        if (sOperation == "Workflow flush")
                        {
                            if (argsDTDCM[0] != null)
                            {
                                if (argsDTDCM[0].ToString().Length > 0)
                                {
                                    argsDTDCM[0] = argsDTDCM[0].ToString() + " UNION " + sMailQuery;
                                }
                                else
                                {
                                    argsDTDCM[0] = "*," + sMailQuery.ToString();
                                }
                            }
                            else
                            {
                                argsDTDCM[0] = "*," + sMailQuery.ToString();
                            }
                        }
                        else
                        {
                            // A Remove selection adds deleted documents. The deleted-document
                            // query gets its WHERE clause from the lines below.
                            if (sOperation.Contains("Remove"))
                            {
                                // sDocumentQuery1 reads DOC_INFO_DEL and takes the revision label
                                // from REV_SERIES_DTL_MSTR for the revision series and internal
                                // revision logged. It ends after its joins so the caller can add
                                // the WHERE.
                                sDocumentQuery1 = " SELECT DISTINCT UM.USER_NAME as 'User Name',UM.LOGIN_NAME 'Login Name',DM.DISPLN_NAME 'Origin Name',OM.ORDER_NO as 'Project ID',OM.ORDER_DESCRIPTION as 'Project Description' ,GN.GENEALOGY_STRING AS 'Document Genealogy' , DI.DOC_NO as 'Document Number', DI.SHEET_NO as 'Sheet Number', DI.DOC_DESCRIPTION as 'Document Description' , REV_MSTR.EXTERNAL_REV_NO as 'Internal Revision Number' ,case isnull (DI.USER_REV_NO_VALUE,'null') when 'null'then REV_MSTR.EXTERNAL_REV_NO else DI.USER_REV_NO_VALUE end  as 'Revision Number' ,'' as 'Purpose',null as 'Received On','' as 'Sent By','' as 'Sent To','' AS 'To Stage','' AS 'From Stage','' AS 'Workflow Team'  ,CASE OPERATION_TYPE WHEN 10 THEN 'View' WHEN 1 THEN 'Update' WHEN 5 THEN 'Undocheckout' WHEN 15 THEN 'Copy Out'  WHEN 4 THEN 'Check In'  WHEN 3 THEN 'Check Out' when 6 then 'Release' when 7 then 'Revise' WHEN 12 THEN 'Replace' when 0 then 'Add' when 2 then 'Remove'  WHEN 25 THEN 'Genealogy Creation' WHEN 27 THEN 'Send Mail' WHEN 28 THEN 'Reassign' WHEN 20 then 'Stamp' When 26 then 'Update client comment' When 30 then 'Detach' END Operations , LOG_TIME as 'Log Date', DESCRIPTION as 'Operation Description', OL.ip_address       AS 'IP Address',OL.VERSION_NO as 'Version Number','' as 'Related Deleted Objects' ,'' as  [Attachment Description]" +
                                    " FROM DOC_OPERATION_LOG OL " +
                                    " LEFT OUTER JOIN DOC_INFO_DEL DI ON DI.IDOC_ID = OL.IDOC_ID" +
                                    " LEFT OUTER JOIN ORDER_MASTER OM ON DI.ORDER_ID = OM.ORDER_ID" +
                                    " LEFT OUTER JOIN USER_MSTR UM ON UM.LOGIN_NAME = OL.LOGIN_NAME" +
                                    " LEFT OUTER JOIN DISCIPLINE_MSTR DM ON DM.DISPLN_CODE=UM.DISPLN_CODE" +
                                    " LEFT OUTER JOIN REV_SERIES_DTL_MSTR REV_MSTR ON REV_MSTR.REV_SERIES_ID=DI.REV_SERIES_ID AND  REV_MSTR.INTERNAL_REV_NO=OL.INT_REV_NO AND DI.IDOC_ID=OL.IDOC_ID" +
                                    " LEFT OUTER JOIN GENEALOGY GN ON DI.GENO_KEY = GN.GENO_KEY AND GN.OBJECT = 0 " + filter_UserGroup;

                                if (sOperation.Contains("Genealogy Creation"))
                                {
                                    // With Genealogy Creation as well, the statement unions the
                                    // main document rows, the associated-document rows (which
                                    // bring their own " union "), the deleted-document rows and
                                    // the genealogy rows, in that order.
                                    argsDTDCM[0] = sDocumentQuery.ToString() + sDocumentQuery2.ToString() + " UNION " + sDocumentQuery1.ToString() + " WHERE  DI.IDOC_ID = OL.IDOC_ID " + filter + sAdditionalDocOp + " UNION " + sPartTaskday1.ToString();                              
                                }
                                else
                                {
                                    // Without Genealogy Creation, only the live and deleted
                                    // document rows are united.
                                    argsDTDCM[0] = sDocumentQuery.ToString() + " UNION " + sDocumentQuery1.ToString() + " WHERE  DI.IDOC_ID = OL.IDOC_ID " + filter + sAdditionalDocOp;
                                }
                            }
                            else if (sOperation.Contains("Genealogy Creation"))
                            {

                                // Genealogy Creation without Remove: if other document operations
                                // were chosen, live, genealogy and deleted rows are united. For
                                // "Genealogy Creation" alone the document list is empty, so only
                                // the genealogy query runs, with its own "*," prefix.
                                if (sAdditionalDocOp.Length > 0)
                                {
                                    argsDTDCM[0] = sDocumentQuery + " UNION " + sPartTaskday1 + " UNION " + sDocumentQuery3;

                                }
                                else
                                {
                                    argsDTDCM[0] = "*," + sPartTaskday1.ToString();
                                   
                                }

                            }
                            else if (sAdditionalDocOp.Length > 0)
                            {
                                // Other document operations, with neither Remove nor Genealogy
                                // Creation, unite live documents and deleted documents through
                                // sDocumentQuery3.
                                argsDTDCM[0] = sDocumentQuery + " UNION " + sDocumentQuery3;

                            }


                            // Routing rows are appended with UNION. For a routing-only selection
                            // such as "Sending", the document list is empty, nothing has been
                            // built yet, and the routing query becomes the whole statement.
                            if (sOperation.Contains("Sending") || sOperation.Contains("Bypass") || sOperation.Contains("Forward") || (sOperation.Contains("Redirect")))
                            {
                                if (argsDTDCM[0] != null)
                                {
                                    if (argsDTDCM[0].ToString().Length > 0)
                                    {
                                        argsDTDCM[0] = argsDTDCM[0].ToString() + " UNION " + sSendingQuery;
                                    }
                                    else
                                    {
                                        argsDTDCM[0] = "*," + sSendingQuery.ToString();
                                    }
                                }
                                else
                                {
                                    argsDTDCM[0] = "*," + sSendingQuery.ToString();

                                }
                            }

                            // Mail, reassign and flush rows are appended the same way, or become
                            // the whole statement when nothing else was built.
                            if (sOperation.Contains("Send Mail") || sOperation.Contains("Reassign") || sOperation.Contains("Workflow flush"))
                            {
                                if (argsDTDCM[0] != null)
                                {
                                    if (argsDTDCM[0].ToString().Length > 0)
                                    {
                                        argsDTDCM[0] = argsDTDCM[0].ToString() + " UNION " + sMailQuery;
                                    }
                                    else
                                    {
                                        argsDTDCM[0] = "*," + sMailQuery.ToString();
                                    }
                                }
                                else
                                {
                                    argsDTDCM[0] = "*," + sMailQuery.ToString();
                                }
                            }
                        }
                    }
                    // The task branch reads WBS_OPERATION_LOG for task actions and OPERATION_LOG
                    // for genealogy and routing rows. Every SELECT is kept at the same column
                    // count so any combination can be united.
                    if (sObjectsToExport.ToString().Equals("Task"))
                    {
                        string sTaskQuery1 = string.Empty;
                        string sTaskQuery2 = string.Empty;
                        string sTaskDayOne = string.Empty;
                        string sTaskDayTwo = string.Empty;

                        // sTaskDayOne lists actions on live tasks with task, project, genealogy
                        // and workflow-team details. sDTTranmJoin appends the six blank routing
                        // columns. Callers add the WHERE with object type 1 and filter.
                        sTaskDayOne = "*, SELECT DISTINCT  UM.USER_NAME as 'User Name',UM.LOGIN_NAME 'Login Name',OU.ORIGIN_NAME 'Origin Name', OM.ORDER_NO as 'Project ID',OM.ORDER_DESCRIPTION as 'Project Description' ,GDOC.GENEALOGY_STRING as 'Document Genealogy',GTSK.GENEALOGY_STRING as 'Task Genealogy' ,WD.TASK_NAME AS 'Task Name',WD.DOC_NO as 'Reserved Document Number',DOM.DESCR as 'Origin Type',OT.ORIGIN_NAME AS 'Task Origin Name' ,CONVERT(DATETIME,WD.FORECAST_START_DATE) AS 'Forecasted Start Date',CONVERT(DATETIME,WD.FORECAST_FINISH_DATE) AS 'Forecasted Finish Date' ,WD.TASK_REVNO as 'Task Revision Number',WD.PERCENT_COMPLETED as 'Percentage Completed' ,CONVERT(DATETIME,WD.ACT_START_DATE) as 'Actual Start Date',CONVERT(DATETIME,WD.ACT_FINISH_DATE) as 'Actual Finish Date', CASE OPERATION_TYPE WHEN 3 THEN 'View' WHEN 4 THEN 'Copy Out' WHEN 5 THEN 'Print' WHEN 6 THEN 'Check In'  WHEN 7 THEN 'Check Out' WHEN 14 THEN 'Update' WHEN 8 THEN 'Replace' when 9 then 'Add' when 10 then 'Remove' when 11 then 'Sending' when 12 then 'Bypass' when 13 then 'Forward' when 47 then 'Redirect' WHEN 25 THEN 'Genealogy Creation' WHEN 28 THEN 'Reassign' WHEN 15 THEN 'Release' WHEN 16 THEN 'Reopen' WHEN 17 THEN 'Complete' WHEN 18 THEN 'ScheduleBaseline' WHEN 19 THEN 'Revise' WHEN 20 THEN 'Import' WHEN 21 THEN 'Export' WHEN 22 THEN 'Update' WHEN 23 THEN 'Sign' WHEN 24 THEN 'Re_Release' WHEN 26 THEN 'UserCreation' WHEN 27 THEN 'SendMail' When 26 then 'Update client comment'  When 54 then 'Detach' END Operations ,WF.WF_TEAM_NAME  as 'Workflow Team',LOG_TIME as 'Log Date', DESCRIPTION as 'Operation Description', OL.ip_address       AS 'IP Address' " + sDTTranmJoin + 
                        " FROM WBS_OPERATION_LOG OL " +
                        " INNER JOIN WBS_DETAILS WD ON WD.TASK_ID=OL.OBJECT_ID " +
                        " LEFT OUTER JOIN  WBS_HEADER WH ON WH.WBS_ID=WD.WBS_ID " +
                        " LEFT OUTER JOIN DOC_ORG_MSTR DOM ON WD.DOC_ORGIN_CODE = DOM.ID " +
                        " LEFT OUTER JOIN ORIGIN OT ON OT.ORIGIN = WD.DOC_ORGIN_CODE AND OT.ORIGIN_CODE = WD.ORGIN_NAME_CODE " +
                        " LEFT OUTER JOIN ORDER_MASTER OM ON WH.ORDER_ID = OM.ORDER_ID " +
                        " LEFT OUTER JOIN GENEALOGY GDOC ON GDOC.GENO_KEY = WD.DOC_GENO_KEY " +
                        " LEFT OUTER JOIN GENEALOGY GTSK ON GTSK.GENO_KEY = WD.GENO_KEY" +
                        " LEFT OUTER JOIN WF_TEAM_MST WF ON WF.WF_TEAM_ID = WD.WF_TEAM_ID " +
                        " LEFT OUTER JOIN USER_MSTR UM ON UM.LOGIN_NAME = OL.LOGIN_NAME " +
                        " LEFT OUTER JOIN ORIGIN OU ON OU.ORIGIN_ID=UM.ORIGIN_ID " + filter_UserGroup;


                        // sTaskDayTwo lists task genealogy rows from OPERATION_LOG, with blank
                        // task columns. Its genealogy join applies only to rows of object type 1.
                        sTaskDayTwo = " SELECT DISTINCT  UM.USER_NAME as 'User Name',UM.LOGIN_NAME,DM.DISPLN_NAME, '' as 'Project ID','' as 'Project Description' ,'' as 'Document Genealogy',GTSK.GENEALOGY_STRING as 'Task Genealogy' ,'' AS 'Task Name','' as 'Reserved Document Number','' as 'Origin Type','' AS 'Origin Name' ,null AS 'Forecasted Start Date',null AS 'Forecasted Finish Date' ,'' as 'Task Revision Number',0 as 'Percentage Completed' ,null as 'Actual Start Date',null as 'Actual Finish Date' , CASE OPERATION_TYPE WHEN 3 THEN 'View' WHEN 4 THEN 'Copy Out' WHEN 5 THEN 'Print' WHEN 6 THEN 'Check In'  WHEN 7 THEN 'Check Out' WHEN 14 THEN 'Update' WHEN 8 THEN 'Replace' when 9 then 'Add' when 10 then 'Remove' when 11 then 'Sending' when 12 then 'Bypass' when 13 then 'Forward' when 47 then 'Redirect' WHEN 25 THEN 'Genealogy Creation' WHEN 28 THEN 'Reassign' WHEN 15 THEN 'Release' WHEN 16 THEN 'Reopen' WHEN 17 THEN 'Complete' WHEN 18 THEN 'ScheduleBaseline' WHEN 19 THEN 'Revise' WHEN 20 THEN 'Import' WHEN 21 THEN 'Export' WHEN 22 THEN 'Update' WHEN 23 THEN 'Sign' WHEN 24 THEN 'Re_Release' WHEN 26 THEN 'UserCreation' WHEN 27 THEN 'SendMail' WHEN 38 THEN 'Workflow flush'  When 54 then 'Detach' END Operations ,''  as 'Workflow Team',LOG_TIME as 'Log Date',case when OL.OPERATION_TYPE=38 then 'Workflow of the task '+WD.TASK_NAME+' is flushed' else DESCRIPTION end as 'Operation Description',OL.ip_address       AS 'IP Address' " + sDTTranmJoin + 
                                     " FROM OPERATION_LOG OL " +
                                     " INNER JOIN USER_MSTR UM ON UM.LOGIN_NAME = OL.LOGIN_NAME " +
                                     " LEFT OUTER JOIN WBS_DETAILS WD ON WD.TASK_ID=OL.OBJECT_ID " +
                                     " LEFT JOIN GENEALOGY GTSK ON GTSK.GENO_KEY = WD.GENO_KEY AND OL.OBJECT_TYPE = 1 " +
                                     " LEFT OUTER JOIN  WBS_HEADER WH ON WH.WBS_ID=WD.WBS_ID" +
                                     " LEFT OUTER JOIN ORDER_MASTER OM ON WH.ORDER_ID = OM.ORDER_ID" +
                                     " LEFT OUTER JOIN DISCIPLINE_MSTR DM ON DM.DISPLN_CODE=UM.DISPLN_CODE " + filter_UserGroup;

                        // sTaskQuery2 returns routing rows in two parts: live history reached
                        // through the task's workflow run, and the revision history table. STUFF
                        // with FOR XML PATH joins all recipients of the same run and routing:
                        // recipients A and B give ",A,B", and STUFF drops the first character to
                        // leave "A,B".
                        if ((sOperation.Contains("Workflow flush") || sOperation.Contains("Sending") || sOperation.Contains("Bypass") || sOperation.Contains("Forward") || (sOperation.Contains("Redirect"))) || sOperation.Contains("Reassign"))
                        {
                            sTaskQuery2 = " SELECT DISTINCT  UM.USER_NAME as 'User Name',UM.LOGIN_NAME,OU.ORIGIN_NAME, OM.ORDER_NO as 'Project ID',OM.ORDER_DESCRIPTION as 'Project Description' ,GDOC.GENEALOGY_STRING as 'Document Genealogy',GTSK.GENEALOGY_STRING as 'Task Genealogy' ,WD.TASK_NAME AS 'Task Name',WD.DOC_NO as 'Reserved Document Number',DOM.DESCR as 'Origin Type',OT.ORIGIN_NAME AS 'Task Origin Name' ,CONVERT(DATETIME,WD.FORECAST_START_DATE) AS 'Forecasted Start Date',CONVERT(DATETIME,WD.FORECAST_FINISH_DATE) AS 'Forecasted Finish Date' ,WD.TASK_REVNO as 'Task Revision Number',WD.PERCENT_COMPLETED as 'Percentage Completed' ,CONVERT(DATETIME,WD.ACT_START_DATE) as 'Actual Start Date',CONVERT(DATETIME,WD.ACT_FINISH_DATE) as 'Actual Finish Date', CASE OPERATION_TYPE WHEN 3 THEN 'View' WHEN 4 THEN 'Copy Out' WHEN 5 THEN 'Print' WHEN 6 THEN 'Check In'  WHEN 7 THEN 'Check Out' WHEN 14 THEN 'Update' WHEN 8 THEN 'Replace' when 9 then 'Add' when 10 then 'Remove' when 11 then 'Sending' when 12 then 'Bypass' when 13 then 'Forward' when 47 then 'Redirect' WHEN 25 THEN 'Genealogy Creation' WHEN 28 THEN 'Reassign' WHEN 15 THEN 'Release' WHEN 16 THEN 'Reopen' WHEN 17 THEN 'Complete' WHEN 18 THEN 'ScheduleBaseline' WHEN 19 THEN 'Revise' WHEN 20 THEN 'Import' WHEN 21 THEN 'Export' WHEN 22 THEN 'Update' WHEN 23 THEN 'Sign' WHEN 24 THEN 'Re_Release' WHEN 26 THEN 'UserCreation' WHEN 27 THEN 'SendMail' When 26 then 'Update client comment'   WHEN 38 THEN 'Workflow flush'  When 54 then 'Detach' END Operations ,WF.WF_TEAM_NAME  as 'Workflow Team',LOG_TIME as 'Log Date', case when OL.OPERATION_TYPE=38 then 'Workflow of the task '+WD.TASK_NAME+' is flushed' else DESCRIPTION end as 'Operation Description' , OL.ip_address       AS 'IP Address' " +
                            " ,WRRH.REQUEST as 'Purpose', WRRH.SENT_DATE  as 'Received On', WRRH.SENT_BY as 'Sent By', (SELECT STUFF((SELECT ',' + WRRH1.SENT_TO FROM WF_RUN_ROUTING_HISTORY WRRH1 WHERE WRRH1.RUN_ID = WRRH.RUN_ID and WRRH.ROUTING_ID= WRRH1.ROUTING_ID AND WRRH.GUIDED_UNGUIDED= WRRH1.GUIDED_UNGUIDED FOR XML PATH('')),1,1,'') AS SENT_TO) as 'Sent To', WSD_TO.STAGE_NAME AS 'To Stage', WSD_FROM.STAGE_NAME AS 'From Stage' " +
                            " FROM OPERATION_LOG OL " +
                            " INNER JOIN WBS_DETAILS WD ON WD.TASK_ID=OL.OBJECT_ID and OL.OBJECT_TYPE=1 " +
                            " LEFT OUTER JOIN  WBS_HEADER WH ON WH.WBS_ID=WD.WBS_ID " +
                            " LEFT OUTER JOIN DOC_ORG_MSTR DOM ON WD.DOC_ORGIN_CODE = DOM.ID " +
                            " LEFT OUTER JOIN ORIGIN OT ON OT.ORIGIN = WD.DOC_ORGIN_CODE AND OT.ORIGIN_CODE = WD.ORGIN_NAME_CODE " +
                            " LEFT OUTER JOIN ORDER_MASTER OM ON WH.ORDER_ID = OM.ORDER_ID " +
                            " LEFT OUTER JOIN GENEALOGY GDOC ON GDOC.GENO_KEY = WD.DOC_GENO_KEY " +
                            " LEFT OUTER JOIN GENEALOGY GTSK ON GTSK.GENO_KEY = WD.GENO_KEY" +
                            " LEFT OUTER JOIN WF_TEAM_MST WF ON WF.WF_TEAM_ID = WD.WF_TEAM_ID " +
                            " INNER JOIN WF_RUN WFR ON WFR.OBJECT_TYPE='TSK' AND WFR.OBJECT_ID=OL.OBJECT_ID " +
                            " LEFT JOIN  WF_RUN_ROUTING_HISTORY WRRH ON WRRH.RUN_ID= WFR.RUN_ID AND WRRH.ROUTING_ID= OL.ROUTING_ID AND WRRH.ROUTING_SUB_ID= OL.ROUTING_SUB_ID " +
                            " LEFT OUTER JOIN WF_TEAM_STAGE_DET WSD_TO ON WSD_TO.STAGE_ID = WRRH.SENT_TO_STAGE_ID AND WSD_TO.WF_TEAM_ID = WFR.WF_TEAM_ID  " +
                            " LEFT OUTER JOIN WF_TEAM_STAGE_DET WSD_FROM ON WSD_FROM.STAGE_ID = WRRH.FROM_STAGE_ID AND WSD_FROM.WF_TEAM_ID = WFR.WF_TEAM_ID " +
                            " LEFT OUTER JOIN USER_MSTR UM ON UM.LOGIN_NAME = OL.LOGIN_NAME " +
                            " LEFT OUTER JOIN ORIGIN OU ON OU.ORIGIN_ID=UM.ORIGIN_ID " + filter_UserGroup + " WHERE   WD.TASK_ID>0 " + filter + 
                            " UNION " +
                            " SELECT DISTINCT  UM.USER_NAME as 'User Name',UM.LOGIN_NAME,OU.ORIGIN_NAME, OM.ORDER_NO as 'Project ID',OM.ORDER_DESCRIPTION as 'Project Description' ,GDOC.GENEALOGY_STRING as 'Document Genealogy',GTSK.GENEALOGY_STRING as 'Task Genealogy' ,WD.TASK_NAME AS 'Task Name',WD.DOC_NO as 'Reserved Document Number',DOM.DESCR as 'Origin Type',OT.ORIGIN_NAME AS 'Task Origin Name' ,CONVERT(DATETIME,WD.FORECAST_START_DATE) AS 'Forecasted Start Date',CONVERT(DATETIME,WD.FORECAST_FINISH_DATE) AS 'Forecasted Finish Date' ,WD.TASK_REVNO as 'Task Revision Number',WD.PERCENT_COMPLETED as 'Percentage Completed' ,CONVERT(DATETIME,WD.ACT_START_DATE) as 'Actual Start Date',CONVERT(DATETIME,WD.ACT_FINISH_DATE) as 'Actual Finish Date', CASE OPERATION_TYPE WHEN 3 THEN 'View' WHEN 4 THEN 'Copy Out' WHEN 5 THEN 'Print' WHEN 6 THEN 'Check In'  WHEN 7 THEN 'Check Out' WHEN 14 THEN 'Update' WHEN 8 THEN 'Replace' when 9 then 'Add' when 10 then 'Remove' when 11 then 'Sending' when 12 then 'Bypass' when 13 then 'Forward' when 47 then 'Redirect' WHEN 25 THEN 'Genealogy Creation' WHEN 28 THEN 'Reassign' WHEN 15 THEN 'Release' WHEN 16 THEN 'Reopen' WHEN 17 THEN 'Complete' WHEN 18 THEN 'ScheduleBaseline' WHEN 19 THEN 'Revise' WHEN 20 THEN 'Import' WHEN 21 THEN 'Export' WHEN 22 THEN 'Update' WHEN 23 THEN 'Sign' WHEN 24 THEN 'Re_Release' WHEN 26 THEN 'UserCreation' WHEN 27 THEN 'SendMail' WHEN 38 THEN 'Workflow flush'  When 54 then 'Detach' END Operations ,WF.WF_TEAM_NAME  as 'Workflow Team',LOG_TIME as 'Log Date', case when OL.OPERATION_TYPE=38 then 'Workflow of the task '+WD.TASK_NAME+' is flushed' else DESCRIPTION end as 'Operation Description', OL.ip_address       AS 'IP Address'  " +
                            " ,WRRH.REQUEST as 'Purpose', WRRH.SENT_DATE  as 'Received On', WRRH.SENT_BY as 'Sent By', (SELECT STUFF((SELECT ',' + WRRH1.SENT_TO FROM WF_RUN_ROUTING_HISTORY_REV WRRH1 WHERE WRRH1.RUN_ID = WRRH.RUN_ID and WRRH.ROUTING_ID= WRRH1.ROUTING_ID AND WRRH.GUIDED_UNGUIDED= WRRH1.GUIDED_UNGUIDED FOR XML PATH('')),1,1,'') AS SENT_TO) as 'Sent To', WSD_TO.STAGE_NAME AS 'To Stage', WSD_FROM.STAGE_NAME AS 'From Stage' " +
                            " FROM OPERATION_LOG OL " +
                            " INNER JOIN WBS_DETAILS WD ON WD.TASK_ID=OL.OBJECT_ID and OL.OBJECT_TYPE=1" +
                            " INNER JOIN  WF_RUN_ROUTING_HISTORY_REV WRRH ON WRRH.OBJECT_TYPE='TSK' AND WRRH.OBJECT_ID=OL.OBJECT_ID " +
                            " AND WRRH.ROUTING_ID= OL.ROUTING_ID AND WRRH.ROUTING_SUB_ID= OL.ROUTING_SUB_ID " +
                            " LEFT OUTER JOIN  WBS_HEADER WH ON WH.WBS_ID=WD.WBS_ID " +
                            " LEFT OUTER JOIN DOC_ORG_MSTR DOM ON WD.DOC_ORGIN_CODE = DOM.ID " +
                            " LEFT OUTER JOIN ORIGIN OT ON OT.ORIGIN = WD.DOC_ORGIN_CODE AND OT.ORIGIN_CODE = WD.ORGIN_NAME_CODE " +
                            " LEFT OUTER JOIN ORDER_MASTER OM ON WH.ORDER_ID = OM.ORDER_ID " +
                            " LEFT OUTER JOIN GENEALOGY GDOC ON GDOC.GENO_KEY = WD.DOC_GENO_KEY " +
                            " LEFT OUTER JOIN GENEALOGY GTSK ON GTSK.GENO_KEY = WD.GENO_KEY" +
                            " LEFT OUTER JOIN WF_TEAM_MST WF ON WF.WF_TEAM_ID = WD.WF_TEAM_ID " +
                            " LEFT OUTER JOIN WF_TEAM_STAGE_DET WSD_TO ON WSD_TO.STAGE_ID = WRRH.SENT_TO_STAGE_ID AND WSD_TO.WF_TEAM_ID = WRRH.WF_TEAM_ID  " +
                            " LEFT OUTER JOIN WF_TEAM_STAGE_DET WSD_FROM ON WSD_FROM.STAGE_ID = WRRH.FROM_STAGE_ID AND WSD_FROM.WF_TEAM_ID = WRRH.WF_TEAM_ID " +
                            " LEFT OUTER JOIN USER_MSTR UM ON UM.LOGIN_NAME = OL.LOGIN_NAME " +
                            " LEFT OUTER JOIN ORIGIN OU ON OU.ORIGIN_ID=UM.ORIGIN_ID" + filter_UserGroup + " WHERE   WD.TASK_ID>0 " + filter;

                        }

                        // A Remove selection adds tasks from WBS_DETAILS_DEL, restricted to
                        // operation 10.
                        if (sOperation.Contains("Remove"))
                        {
                            sTaskQuery1 = "  SELECT DISTINCT  UM.USER_NAME as 'User Name',UM.LOGIN_NAME,OU.ORIGIN_NAME, OM.ORDER_NO as 'Project ID',OM.ORDER_DESCRIPTION as 'Project Description' ,GDOC.GENEALOGY_STRING as 'Document Genealogy',GTSK.GENEALOGY_STRING as 'Task Genealogy', WD.TASK_NAME AS 'Task Name',WD.DOC_NO as 'Reserved Document Number',DOM.DESCR as 'Origin Type',OT.ORIGIN_NAME AS 'Task Origin Name' ,CONVERT(DATETIME,WD.FORECAST_START_DATE) AS 'Forecasted Start Date',CONVERT(DATETIME,WD.FORECAST_FINISH_DATE) AS 'Forecasted Finish Date' ,WD.TASK_REVNO as 'Task Revision Number',WD.PERCENT_COMPLETED as 'Percentage Completed' ,CONVERT(DATETIME,WD.ACT_START_DATE) as 'Actual Start Date',CONVERT(DATETIME,WD.ACT_FINISH_DATE) as 'Actual Finish Date' , CASE OPERATION_TYPE WHEN 3 THEN 'View' WHEN 4 THEN 'Copy Out' WHEN 5 THEN 'Print' WHEN 6 THEN 'Check In'  WHEN 7 THEN 'Check Out' WHEN 14 THEN 'Update' WHEN 8 THEN 'Replace' when 9 then 'Add' when 10 then 'Remove' when 11 then 'Sending' when 12 then 'Bypass' when 13 then 'Forward' when 47 then 'Redirect' WHEN 25 THEN 'Genealogy Creation' WHEN 28 THEN 'Reassign' WHEN 15 THEN 'Release' WHEN 16 THEN 'Reopen' WHEN 17 THEN 'Complete' WHEN 18 THEN 'ScheduleBaseline' WHEN 19 THEN 'Revise' WHEN 20 THEN 'Import' WHEN 21 THEN 'Export' WHEN 22 THEN 'Update' WHEN 23 THEN 'Sign' WHEN 24 THEN 'Re_Release' WHEN 26 THEN 'UserCreation' WHEN 27 THEN 'SendMail'  WHEN 38 THEN 'Workflow flush'  When 54 then 'Detach' END Operations ,WF.WF_TEAM_NAME as 'Workflow Team',LOG_TIME as 'Log Date', DESCRIPTION as 'Operation Description', OL.ip_address       AS 'IP Address' " + sDTTranmJoin + " FROM WBS_OPERATION_LOG OL " +
                            " INNER JOIN WBS_DETAILS_DEL WD ON WD.TASK_ID=OL.OBJECT_ID " +
                            " LEFT OUTER JOIN  WBS_HEADER WH ON WH.WBS_ID=WD.WBS_ID " +
                            " LEFT OUTER JOIN DOC_ORG_MSTR DOM ON WD.DOC_ORGIN_CODE = DOM.ID " +
                            " LEFT OUTER JOIN ORIGIN OT ON OT.ORIGIN = WD.DOC_ORGIN_CODE AND OT.ORIGIN_CODE = WD.ORGIN_NAME_CODE " +
                            " LEFT OUTER JOIN ORDER_MASTER OM ON WH.ORDER_ID = OM.ORDER_ID " +
                            " LEFT OUTER JOIN GENEALOGY GDOC ON GDOC.GENO_KEY = WD.DOC_GENO_KEY " +
                            " LEFT OUTER JOIN GENEALOGY GTSK ON GTSK.GENO_KEY = WD.GENO_KEY" +
                            " LEFT OUTER JOIN WF_TEAM_MST WF ON WF.WF_TEAM_ID = WD.WF_TEAM_ID " +
                            " LEFT OUTER JOIN USER_MSTR UM ON UM.LOGIN_NAME = OL.LOGIN_NAME " +
                            " LEFT OUTER JOIN ORIGIN OU ON OU.ORIGIN_ID=UM.ORIGIN_ID "+ filter_UserGroup;

                            // Live task rows are united with deleted-task Remove rows; both
                            // outcomes of this test build the same text.
                            if(sOperation.Contains("Genealogy Creation"))
                                argsDTDCM[0] = sTaskDayOne.ToString() + " WHERE OL.OBJECT_TYPE=1 " + filter + " UNION " + sTaskQuery1 + " WHERE OL.OBJECT_TYPE=1   and OL.OPERATION_TYPE=10 "+ filter;
                            else
                            argsDTDCM[0] = sTaskDayOne.ToString() + " WHERE OL.OBJECT_TYPE=1 " + filter + " UNION " + sTaskQuery1 + " WHERE OL.OBJECT_TYPE=1   and OL.OPERATION_TYPE=10 " + filter;
                            
                            // When "Remove" is the only selection, the report shows only
                            // deleted-task Remove rows.
                            if (sOperation.Equals("Remove"))
                            {
                                sTaskQuery1 = "*," + sTaskQuery1 + "WHERE OL.OBJECT_TYPE=1  and OL.OPERATION_TYPE=10 " + filter;
                                argsDTDCM[0] = sTaskQuery1.ToString();
                            }
                        }
                        else
                            if (sOperation.Contains("Genealogy Creation"))
                        {
                            // With Genealogy Creation, live task rows are united with genealogy
                            // rows; the genealogy part is filtered by sFilterProject.
                            argsDTDCM[0] = sTaskDayOne.ToString() + " WHERE OL.OBJECT_TYPE=1 " + filter + " UNION " + sTaskDayTwo + " WHERE OL.OBJECT_TYPE=1 "+ sFilterProject;
                            if (sOperation.Equals("Genealogy Creation"))
                            {
                                // When "Genealogy Creation" is the only selection, only the
                                // genealogy rows are returned.
                                argsDTDCM[0] = "*," + sTaskDayTwo + " WHERE OL.OBJECT_TYPE=1 "+ sFilterProject;
                            }
                           
                        }
                        else
                                argsDTDCM[0] = sTaskDayOne + " WHERE OL.OBJECT_TYPE=1 " + filter ;

                        // Routing, flush and reassign rows from sTaskQuery2 are appended with
                        // UNION when any of those names is listed.
                        if ((sOperation.Contains("Workflow flush") || sOperation.Contains("Sending") || sOperation.Contains("Bypass") || sOperation.Contains("Forward") || (sOperation.Contains("Redirect"))) || sOperation.Contains("Reassign"))
                        {
                            if (argsDTDCM[0] != null)
                            {
                                if (argsDTDCM[0].ToString().Length > 0)
                                {
                                    argsDTDCM[0] = argsDTDCM[0].ToString() + " UNION " + sTaskQuery2;
                                }
                                else
                                {
                                    argsDTDCM[0] = "*," + sTaskQuery2.ToString();
                                }
                            }
                            else
                            {
                                argsDTDCM[0] = "*," + sTaskQuery2.ToString();

                            }
                        }
                    }

                    // Minutes of Meeting logs are OPERATION_LOG rows of object type 9. appendQry
                    // and sWRRHJoin are always empty for this kind, so these SELECTs carry no
                    // routing columns.
                    if (sObjectsToExport.ToString().Equals("Minutes of Meeting"))
                    {
                        string sTaskDayOne = string.Empty;
                        string sTaskDayTwo = string.Empty;
                        string sTaskQuery1 = string.Empty;

                        // The live query joins MOM_MASTER. A project is attached only when the
                        // meeting's object type is PROJECT.
                        sTaskDayOne = "*, SELECT distinct UM.USER_NAME as 'User Name',UM.LOGIN_NAME 'Login Name',OU.ORIGIN_NAME 'Origin Name', MOM.MOM_REF_NO as 'MOM Reference Number',MOM.MOM_REL_ON as 'Approved On', MOM.OBJECT_TYPE as 'MOM Type',MOM.REMARKS as 'Subject', CASE OPERATION_TYPE WHEN 3 THEN 'View' WHEN 4 THEN 'Copy Out' WHEN 5 THEN 'Print' WHEN 6 THEN 'Check In'  WHEN 7 THEN 'Check Out' WHEN 8 THEN 'Replace' when 9 then 'Add'  when 10 then 'Remove' when 11 then 'Sending' when 12 then 'Bypass' when 13 then 'Forward' when 47 then 'Redirect' when 15 then 'Approved' WHEN 28 THEN 'Reassign' When 26 then 'Update client comment'  When 54 then 'Detach' END Operations,DESCRIPTION as 'Operation Description',OL.ip_address       AS 'IP Address',LOG_TIME as 'Log Date'" + appendQry +
                                 " FROM OPERATION_LOG OL " +
                                 " LEFT OUTER JOIN MOM_MASTER MOM ON MOM.MOM_ID=OL.OBJECT_ID " + sWRRHJoin + 
                                 " LEFT OUTER JOIN USER_MSTR UM ON UM.LOGIN_NAME = OL.LOGIN_NAME " +
                                 " LEFT OUTER JOIN ORIGIN OU ON OU.ORIGIN_ID=UM.ORIGIN_ID" +
                                 " LEFT OUTER JOIN ORDER_MASTER OM ON OM.ORDER_ID=MOM.OBJECT_ID AND  MOM.OBJECT_TYPE='PROJECT'" + filter_UserGroup;

                        // The deleted-meeting query is identical except that it reads
                        // MOM_MASTER_DEL.
                        sTaskDayTwo = " SELECT distinct UM.USER_NAME as 'User Name',UM.LOGIN_NAME 'Login Name',OU.ORIGIN_NAME 'Origin Name', MOM.MOM_REF_NO as 'MOM Reference Number',MOM.MOM_REL_ON as 'Approved On', MOM.OBJECT_TYPE as 'MOM Type',MOM.REMARKS as 'Subject', CASE OPERATION_TYPE WHEN 3 THEN 'View' WHEN 4 THEN 'Copy Out' WHEN 5 THEN 'Print' WHEN 6 THEN 'Check In'  WHEN 7 THEN 'Check Out' WHEN 8 THEN 'Replace' when 9 then 'Add'  when 10 then 'Remove' when 11 then 'Sending' when 12 then 'Bypass' when 13 then 'Forward' when 47 then 'Redirect' when 15 then 'Approved' WHEN 28 THEN 'Reassign'  When 54 then 'Detach' END Operations,DESCRIPTION as 'Operation Description',OL.ip_address       AS 'IP Address',LOG_TIME as 'Log Date'" + appendQry +
                                " FROM OPERATION_LOG OL " +
                                " LEFT OUTER JOIN MOM_MASTER_DEL MOM ON MOM.MOM_ID=OL.OBJECT_ID " + sWRRHJoin + 
                                " LEFT OUTER JOIN USER_MSTR UM ON UM.LOGIN_NAME = OL.LOGIN_NAME " +
                                " LEFT OUTER JOIN ORIGIN OU ON OU.ORIGIN_ID=UM.ORIGIN_ID" +
                                " LEFT OUTER JOIN ORDER_MASTER OM ON OM.ORDER_ID=MOM.OBJECT_ID AND  MOM.OBJECT_TYPE='PROJECT'" + filter_UserGroup;

                        // A Remove selection unites live meeting rows with deleted ones; when
                        // "Remove" is the only selection, only deleted-meeting Remove rows
                        // (operation 10) remain.
                        if (sOperation.Contains("Remove"))
                        {
                            sTaskQuery1 = " SELECT distinct UM.USER_NAME as 'User Name',UM.LOGIN_NAME 'Login Name',OU.ORIGIN_NAME 'Origin Name', MOM.MOM_REF_NO as 'MOM Reference Number',MOM.MOM_REL_ON as 'Approved On', MOM.OBJECT_TYPE as 'MOM Type',MOM.REMARKS as 'Subject', CASE OPERATION_TYPE WHEN 3 THEN 'View' WHEN 4 THEN 'Copy Out' WHEN 5 THEN 'Print' WHEN 6 THEN 'Check In'  WHEN 7 THEN 'Check Out' WHEN 8 THEN 'Replace' when 9 then 'Add'  when 10 then 'Remove' when 11 then 'Sending' when 12 then 'Bypass' when 13 then 'Forward' when 47 then 'Redirect' when 15 then 'Approved' WHEN 28 THEN 'Reassign'  When 54 then 'Detach' END Operations ,DESCRIPTION as 'Operation Description',OL.ip_address       AS 'IP Address',LOG_TIME as 'Log Date'" + appendQry +
                            " FROM OPERATION_LOG OL " +
                            " LEFT OUTER JOIN MOM_MASTER_DEL MOM ON MOM.MOM_ID=OL.OBJECT_ID " + sWRRHJoin + 
                            " LEFT OUTER JOIN USER_MSTR UM ON UM.LOGIN_NAME = OL.LOGIN_NAME " +
                            " LEFT OUTER JOIN ORIGIN OU ON OU.ORIGIN_ID=UM.ORIGIN_ID " +
                            " LEFT OUTER JOIN ORDER_MASTER OM ON OM.ORDER_ID=MOM.OBJECT_ID AND  MOM.OBJECT_TYPE='PROJECT'" + filter_UserGroup;

                            argsDTDCM[0] = sTaskDayOne.ToString() + " WHERE OL.OBJECT_TYPE=9 and MOM.MOM_ID=OL.OBJECT_ID " + filter + " UNION " + sTaskQuery1 + " WHERE OL.OBJECT_TYPE=9 and MOM.MOM_ID=OL.OBJECT_ID " + filter;

                            if (sOperation.Equals("Remove"))
                            {
                                sTaskQuery1 = "*," + sTaskQuery1 + " WHERE OL.OBJECT_TYPE=9 and MOM.MOM_ID=OL.OBJECT_ID and OL.OPERATION_TYPE=10  " + filter;
                                argsDTDCM[0] = sTaskQuery1.ToString();
                            }
                        }
                        else
                        {
                            // Otherwise live and deleted meeting rows are united. Plain UNION
                            // drops duplicate rows.
                            sTaskDayOne = sTaskDayOne.ToString() + " WHERE OL.OBJECT_TYPE=9 and MOM.MOM_ID=OL.OBJECT_ID" + filter;
                            sTaskDayTwo = sTaskDayTwo.ToString() + " WHERE OL.OBJECT_TYPE=9 and MOM.MOM_ID=OL.OBJECT_ID" + filter;
                            argsDTDCM[0] = sTaskDayOne + " UNION " + sTaskDayTwo;
                        }


                    }

                    // Change Request logs are OPERATION_LOG rows of object type 3, with the "DCR"
                    // routing join when routing operations are listed.
                    if (sObjectsToExport.ToString().Equals("Change Request"))
                    {
                        string sTaskDayOne = string.Empty;
                        string sTaskDayTwo = string.Empty;
                        string sTaskQuery1 = string.Empty;

                        // Live change requests are reached through CR_OBJECTS, then the linked
                        // document and its project. A request linked to several documents can
                        // produce several rows that DISTINCT does not merge.
                        sTaskDayOne = "*,SELECT DISTINCT UM.USER_NAME as 'User Name',UM.LOGIN_NAME 'Login Name',OU.ORIGIN_NAME 'Origin Name',CM.CR_REF_NO as 'Change Request Number ', CASE OPERATION_TYPE WHEN 3 THEN 'View' WHEN 4 THEN 'Copy Out' WHEN 5 THEN 'Print' WHEN 6 THEN 'Check In'  WHEN 7 THEN 'Check Out' WHEN 8 THEN 'Replace' when 9 then 'Add'  when 10 then 'Remove' when 11 then 'Sending' when 12 then 'Bypass' when 13 then 'Forward' when 47 then 'Redirect' WHEN 28 THEN 'Reassign' when 38 then 'Workflow flush' When 26 then 'Update client comment'  When 54 then 'Detach' END Operations, CM.EXPECTED_COMP_DATE as 'Expected Completion Date' ,LOG_TIME as 'Log Date', case when ol.operation_type=38 then 'Workflow of the Change request '+CM.CR_REF_NO+' is flushed' else DESCRIPTION end as 'Operation Description',OL.ip_address       AS 'IP Address'" + appendQry +
                                 " FROM OPERATION_LOG OL  " +
                                 " LEFT OUTER JOIN CR_OBJECTS CO ON CO.CR_ID=OL.OBJECT_ID  " +
                                 " LEFT OUTER JOIN CR_MST CM ON CM.CR_ID=CO.CR_ID" +
                                 " LEFT OUTER JOIN DOC_INFO  DI ON CO.OBJECT_ID=DI.IDOC_ID and CO.OBJECT_TYPE=0  " +
                                 " LEFT OUTER JOIN ORDER_MASTER OM ON OM.ORDER_ID = DI.ORDER_ID " + sWRRHJoin +
                                 " LEFT OUTER JOIN USER_MSTR UM ON UM.LOGIN_NAME = OL.LOGIN_NAME" +
                                 " LEFT OUTER JOIN ORIGIN OU ON OU.ORIGIN_ID=UM.ORIGIN_ID" + filter_UserGroup;

                        // Deleted change requests are read from CR_MST_DEL, and their document and
                        // project from DOC_INFO_DEL.
                        sTaskDayTwo = " SELECT DISTINCT UM.USER_NAME as 'User Name',UM.LOGIN_NAME 'Login Name',OU.ORIGIN_NAME 'Origin Name',CM.CR_REF_NO as 'Change Request Number ', CASE OPERATION_TYPE WHEN 3 THEN 'View' WHEN 4 THEN 'Copy Out' WHEN 5 THEN 'Print' WHEN 6 THEN 'Check In'  WHEN 7 THEN 'Check Out' WHEN 8 THEN 'Replace' when 9 then 'Add'  when 10 then 'Remove' when 11 then 'Sending' when 12 then 'Bypass' when 13 then 'Forward' when 47 then 'Redirect' WHEN 28 THEN 'Reassign' when 38 then 'Workflow flush' When 26 then 'Update client comment'  When 54 then 'Detach' END Operations, CM.EXPECT_COMP_DATE as 'Expected Completion Date' ,LOG_TIME as 'Log Date', case when ol.operation_type=38 then 'Workflow of the Change request '+CM.CR_REF_NO+' is flushed' else DESCRIPTION end as 'Operation Description',OL.ip_address       AS 'IP Address'" + appendQry +
                                 " FROM OPERATION_LOG OL  " +
                                 " LEFT OUTER JOIN CR_MST_DEL CM ON CM.CR_ID=OL.OBJECT_ID " +
                                 " LEFT OUTER JOIN DOC_INFO_DEL  DI ON CM.IDOC_ID=DI.IDOC_ID " +
                                 " LEFT OUTER JOIN ORDER_MASTER OM ON OM.ORDER_ID = DI.ORDER_ID " + sWRRHJoin + 
                                 " LEFT OUTER JOIN USER_MSTR UM ON UM.LOGIN_NAME = OL.LOGIN_NAME " +
                                 " LEFT OUTER JOIN ORIGIN OU ON OU.ORIGIN_ID=UM.ORIGIN_ID "+ filter_UserGroup;

                        if (sOperation.Contains("Remove"))
                        {
                            sTaskQuery1 = "SELECT DISTINCT UM.USER_NAME as 'User Name',UM.LOGIN_NAME 'Login Name',OU.ORIGIN_NAME 'Origin Name',CM.CR_REF_NO as 'Change Request Number ', CASE OPERATION_TYPE WHEN 3 THEN 'View'  WHEN 4 THEN 'Copy Out' WHEN 5 THEN 'Print' WHEN 6 THEN 'Check In'  WHEN 7 THEN 'Check Out'  WHEN 8 THEN 'Replace' when 9 then 'Add'  when 10 then 'Remove' when 11 then 'Sending'  when 12 then 'Bypass' when 13 then 'Forward' when 47 then 'Redirect' WHEN 28 THEN 'Reassign' when 38 THEN 'Workflow flush' When 26 then 'Update client comment'   When 54 then 'Detach' END Operations, CM.EXPECT_COMP_DATE  as 'Expected Completion Date' ,LOG_TIME as 'Log Date', case when ol.operation_type=38 then 'Workflow of the Change request '+CM.CR_REF_NO+' is flushed' else DESCRIPTION end as 'Operation Description',OL.ip_address       AS 'IP Address' " + appendQry +
                            " FROM OPERATION_LOG OL  " +
                            " LEFT OUTER JOIN CR_MST_DEL CM ON CM.CR_ID=OL.OBJECT_ID " +
                            " LEFT OUTER JOIN DOC_INFO_DEL  DID  ON CM.IDOC_ID = DID.IDOC_ID " +
                            " LEFT OUTER JOIN ORDER_MASTER OM ON OM.ORDER_ID = DID.ORDER_ID " + sWRRHJoin + 
                            " LEFT OUTER JOIN USER_MSTR UM ON UM.LOGIN_NAME = OL.LOGIN_NAME " +
                            " LEFT OUTER JOIN ORIGIN OU ON OU.ORIGIN_ID=UM.ORIGIN_ID"+ filter_UserGroup;

                            // With Remove, live rows are united with deleted-request rows; when
                            // "Remove" is the only selection, only Remove rows (operation 10) of
                            // deleted requests are returned.
                            argsDTDCM[0] = sTaskDayOne.ToString() + " WHERE OL.OBJECT_TYPE=3 and CM.CR_ID=OL.OBJECT_ID " + filter + " UNION " + sTaskQuery1 + " WHERE OL.OBJECT_TYPE=3 and CM.CR_ID=OL.OBJECT_ID " + filter;

                            if (sOperation.Equals("Remove"))
                            {
                                sTaskQuery1 = "*," + sTaskQuery1 + " WHERE OL.OBJECT_TYPE=3 and CM.CR_ID=OL.OBJECT_ID and OL.OPERATION_TYPE=10  " + filter;
                                argsDTDCM[0] = sTaskQuery1.ToString();
                            }
                        }
                        else
                        {
                            // Otherwise live and deleted request rows are united, each filtered by
                            // filter.
                            sTaskDayOne = sTaskDayOne.ToString() + " WHERE OL.OBJECT_TYPE=3 and CM.CR_ID=OL.OBJECT_ID" + filter;
                            sTaskDayTwo = sTaskDayTwo.ToString() + " WHERE OL.OBJECT_TYPE=3 and CM.CR_ID=OL.OBJECT_ID" + filter;
                            argsDTDCM[0] = sTaskDayOne + " UNION " + sTaskDayTwo;
                        }
                    }

                    // Change Note logs are OPERATION_LOG rows of object type 4. The project-number
                    // restriction was skipped for this kind above.
                    if (sObjectsToExport.ToString().Equals("Change Note"))
                    {
                        string sTaskDayOne = string.Empty;
                        string sTaskDayTwo = string.Empty;
                        string sTaskQuery1 = string.Empty;

                        // Live notes come through DCN_OBJECTS and DCN_MST. The callers' WHERE
                        // requires a note reference number, so log rows without a matching note
                        // header are dropped.
                        sTaskDayOne = "*,SELECT DISTINCT UM.USER_NAME as 'User Name',UM.LOGIN_NAME 'Login Name',OU.ORIGIN_NAME 'Origin Name',DCM.DCN_REF_NO as 'Change Note Number ', CASE OPERATION_TYPE WHEN 3 THEN 'View' WHEN 4  THEN 'Copy Out' WHEN 5 THEN 'Print' WHEN 6 THEN 'Check In'  WHEN 7 THEN 'Check Out' WHEN  8 THEN 'Replace' when 9 then 'Add'  when 10 then 'Remove' when 11 then 'Sending' when  12 then 'Bypass' when 13 then 'Forward' when 47 then 'Redirect' WHEN 28 THEN 'Reassign' when 38 then 'Workflow flush' When 26 then 'Update client comment'  When 54 then 'Detach' END Operations,  LOG_TIME as 'Log Date', case when ol.operation_type=38 then 'Workflow of the Change note '+DCM.DCN_REF_NO+' is flushed' else DESCRIPTION end as 'Operation Description',OL.ip_address       AS 'IP Address' " + appendQry + "  FROM OPERATION_LOG OL  " +
                                     " LEFT OUTER JOIN DCN_OBJECTS DCO ON DCO.DCN_ID=OL.OBJECT_ID " +
                                     " LEFT OUTER JOIN DCN_MST DCM ON DCM.DCN_ID=DCO.DCN_ID" +
                                     " LEFT OUTER JOIN DOC_INFO  DI ON DCO.OBJECT_ID=DI.IDOC_ID and DCO.OBJECT_TYPE=0  " +
                                     " LEFT OUTER JOIN ORDER_MASTER OM ON OM.ORDER_ID = DI.ORDER_ID " + sWRRHJoin +
                                     " LEFT OUTER JOIN USER_MSTR UM ON UM.LOGIN_NAME = OL.LOGIN_NAME " +
                                     " LEFT OUTER JOIN ORIGIN OU ON OU.ORIGIN_ID=UM.ORIGIN_ID " + filter_UserGroup;

                        // Deleted notes come from DCN_MST_DEL with their document from
                        // DOC_INFO_DEL.
                        sTaskDayTwo = " SELECT DISTINCT UM.USER_NAME as 'User Name',UM.LOGIN_NAME 'Login Name',OU.ORIGIN_NAME 'Origin Name',DCM.DCN_REF_NO as 'Change Note Number ', CASE OPERATION_TYPE WHEN 3 THEN 'View' WHEN 4  THEN 'Copy Out' WHEN 5 THEN 'Print' WHEN 6 THEN 'Check In'  WHEN 7 THEN 'Check Out' WHEN  8 THEN 'Replace' when 9 then 'Add'  when 10 then 'Remove' when 11 then 'Sending' when  12 then 'Bypass' when 13 then 'Forward' when 47 then 'Redirect' WHEN 28 THEN 'Reassign' when 38 then 'Workflow flush' When 26 then 'Update client comment'  When 54 then 'Detach' END Operations,  LOG_TIME as 'Log Date', case when ol.operation_type=38 then 'Workflow of the Change note '+DCM.DCN_REF_NO+' is flushed' else DESCRIPTION end as 'Operation Description',OL.ip_address       AS 'IP Address'  " + appendQry + "  FROM OPERATION_LOG OL  " +
                                     " LEFT OUTER JOIN DCN_MST_DEL DCM ON DCM.DCN_ID=OL.OBJECT_ID " +
                                     " LEFT OUTER JOIN DOC_INFO_DEL  DI ON DCM.IDOC_ID=DI.IDOC_ID " +
                                     "  LEFT OUTER JOIN ORDER_MASTER OM ON OM.ORDER_ID = DI.ORDER_ID  " + sWRRHJoin +
                                     " LEFT OUTER JOIN USER_MSTR UM ON UM.LOGIN_NAME = OL.LOGIN_NAME " +
                                     " LEFT OUTER JOIN ORIGIN OU ON OU.ORIGIN_ID=UM.ORIGIN_ID " + filter_UserGroup;

                        if (sOperation.Contains("Remove"))
                        {
                            sTaskQuery1 = " SELECT DISTINCT UM.USER_NAME as 'User Name',UM.LOGIN_NAME 'Login Name',OU.ORIGIN_NAME 'Origin Name',DCM.DCN_REF_NO as 'Change Note Number ',  CASE OPERATION_TYPE  WHEN 3 THEN 'View'  WHEN 4 THEN 'Copy Out' WHEN 5 THEN 'Print' WHEN 6 THEN 'Check In'   WHEN 7 THEN 'Check Out'  WHEN 8 THEN 'Replace' when 9 then 'Add'  when 10 then 'Remove'  when 11 then 'Sending'  when 12 then 'Bypass' when 13 then 'Forward' when 47 then 'Redirect' WHEN 28 THEN 'Reassign' when 38 then 'Workflow flush' When 26 then 'Update client comment'  When 54 then 'Detach' END Operations,LOG_TIME as 'Log Date', case when ol.operation_type=38 then 'Workflow of the Change note '+DCM.DCN_REF_NO+' is flushed' else DESCRIPTION end as 'Operation Description',OL.ip_address       AS 'IP Address' " + appendQry +
                            " FROM OPERATION_LOG OL  " +
                            " INNER  JOIN DCN_MST_DEL DCM ON DCM.DCN_ID=OL.OBJECT_ID " +
                            " LEFT OUTER JOIN DOC_INFO_DEL  DID  ON DCM.IDOC_ID = DID.IDOC_ID " +
                            " LEFT OUTER JOIN ORDER_MASTER OM ON OM.ORDER_ID = DID.ORDER_ID " + sWRRHJoin +
                            " LEFT OUTER JOIN USER_MSTR UM ON UM.LOGIN_NAME = OL.LOGIN_NAME" +
                            " LEFT OUTER JOIN ORIGIN OU ON OU.ORIGIN_ID=UM.ORIGIN_ID " + filter_UserGroup;

                            // The number 4 is concatenated into the SQL text as the object type.
                            // When "Remove" is the only selection, only deleted-note Remove rows
                            // are returned.
                            argsDTDCM[0] = sTaskDayOne.ToString() + " WHERE " + "DCM.DCN_REF_NO IS NOT NULL AND OL.OBJECT_TYPE=" +4+ " " + filter + " UNION " + sTaskQuery1 + " WHERE OL.OBJECT_TYPE=" +4+ " " + filter;

                            if (sOperation.Equals("Remove"))
                            {
                                sTaskQuery1 = "*," + sTaskQuery1 + " WHERE OL.OBJECT_TYPE=" + 4 + " and OL.OPERATION_TYPE=" + 10 + " " + filter;
                                argsDTDCM[0] = sTaskQuery1.ToString();
                            }
                        }
                        else
                        {
                            // Otherwise live and deleted note rows are united, both requiring a
                            // note reference number.
                            sTaskDayOne = sTaskDayOne.ToString() + " WHERE DCM.DCN_REF_NO IS NOT NULL AND OL.OBJECT_TYPE="+ 4 + " " + filter;
                            sTaskDayTwo = sTaskDayTwo.ToString() + " WHERE DCM.DCN_REF_NO IS NOT NULL AND OL.OBJECT_TYPE=" + 4 + " " + filter;
                            argsDTDCM[0] = sTaskDayOne + " UNION " + sTaskDayTwo;
                        }

                    }
                    // Transmittal logs come from TRANSMITTAL_OPERATION_LOG, joined to live and
                    // deleted transmittal headers.
                    if (sObjectsToExport.ToString().Equals("Transmittal"))
                    {
                        string ogettran = String.Empty;
                        // OUTER APPLY with TOP 1 looks for at most one mail-box row of object type
                        // 13 for a released transmittal (status 1). The result becomes "Mail
                        // Status". The deleted part reads its status from the live transmittal
                        // with the same reference number. "WHERE 1 = 1" lets filter start with "
                        // AND ".
                        ogettran = "*,SELECT DISTINCT UM.user_name  AS [User Name],UM.LOGIN_NAME 'Login Name',OU.ORIGIN_NAME 'Origin Name',   OM.order_no  AS [Project ID],OM.order_short_description  AS [Project Description],  tm.trans_ref_no AS " +
                                        " [Transmittal Number],CASE tm.trans_category WHEN 1 THEN 'General'  WHEN 2 THEN 'Release'  WHEN 3 THEN 'Final Release' END  [Transmittal Category], " +
                                        " tm.trans_type_code AS [Transmittal Type],lifecycle_status_master.status_desc  AS [Life Cycle Status/Issue Purpose],tm.released_by AS [Released By], tm.created_by AS [Created By],CONVERT(DATETIME, tm.created_on) AS [Created On],tm.released_on  AS [Released On], CASE tm.trans_status  WHEN 0 THEN 'NOT RELEASED' WHEN 1 THEN 'RELEASED' WHEN 2 THEN 'ACKNOWLEDGED' WHEN 3 THEN 'DELETED'  END   AS [Transmittal Status],OL.description  AS [Operation Description], OL.ip_address AS [IP Address],  CASE operation_type   WHEN 9 THEN 'Add'  WHEN 10 THEN 'Remove'  WHEN 14 THEN 'Update'       WHEN 15 THEN 'Release'    WHEN 24 THEN 'Re-release' When 26 then 'Update client comment'  END  AS [Operation],    OL.log_time   AS [Log Date] , " +
                                        " case when mb.mail_id is null then ''  else 'Mail Sent' end as [Mail Status] " +
                                        " FROM   transmittal_mst tm" +
                                        " outer apply (select top 1 mail_id" +
                                        " from mail_box mb " +
                                        " where tm.trans_id=mb.object_id and mb.object_type=13 and tm.trans_status=1)mb " +
                                        " LEFT OUTER JOIN order_master OM " +
                                        "   ON tm.project_id = OM.order_id" +
                                        " LEFT OUTER JOIN lifecycle_status_master ON tm.lcs_code =   lifecycle_status_master.status_code" +
                                        " LEFT OUTER JOIN order_lcs " +
                                        "     ON order_lcs.status_code = lifecycle_status_master.status_code" +
                                        "  AND order_lcs.order_id = tm.project_id" +
                                        " INNER JOIN transmittal_operation_log OL " +
                                        "  ON OL.trans_id = tm.trans_id " +
                                        " LEFT OUTER JOIN user_mstr UM ON UM.login_name = OL.login_name " + filter_UserGroup +
                                        " LEFT OUTER JOIN ORIGIN OU ON OU.ORIGIN_ID=UM.ORIGIN_ID" +
                                        " WHERE  1 = 1 " + filter +
                                        "  UNION " +
                                        " SELECT DISTINCT   " +
                                        "    UM.user_name   AS [User Name], " +
                                        " UM.LOGIN_NAME 'Login Name',OU.ORIGIN_NAME 'Origin Name', " +
                                        "    OM.order_no  AS  [Project ID], " +
                                        "    OM.order_short_description AS [Project Description], " +
                                        "  tm.trans_ref_no  AS  [Transmittal Number], " +
                                        " CASE tm.trans_category WHEN 1 THEN 'General' WHEN 2 THEN 'Release' WHEN 3 THEN 'Final Release' " +
                                        " END  [Transmittal Category], " +
                                        " tm.trans_type_code AS  " +
                                        " [Transmittal Type], " +
                                        " lifecycle_status_master.status_desc   AS  [Life Cycle Status], " +
                                        " tm.released_by AS  " +
                                        " [Released By], " +
                                        " tm.created_by AS [Created By], " +
                                        "    CONVERT(DATETIME, tm.created_on) AS  " +
                                        "  [Created On], " +
                                        " tm.released_on   AS  [Released On], " +
                                        " CASE transmittal_mst.trans_status WHEN 0 THEN 'NOT RELEASED'  WHEN 1 THEN 'RELEASED' WHEN 2 THEN 'ACKNOWLEDGED'  WHEN 3 THEN 'DELETED'  END  AS [Transmittal Status],  OL.description " +
                                        " AS [Operation Description],  OL.ip_address  AS [IP Address],  " +
                                        " CASE operation_type  WHEN 9 THEN 'Add'   WHEN 10 THEN 'Remove'   WHEN 14 THEN 'Update'  WHEN 15 THEN 'Release'  WHEN 24 THEN 'Re-release'  When 26 then 'Update client comment'  " +
                                        " END   AS [Operation] , " +
                                        " OL.log_time   AS [Log Date] " +
                                        " , case when mb.mail_id is null then '' else 'Mail Sent' end as [Mail Status] " +
                                        " FROM   " +
                                        "    transmittal_mst_del tm LEFT JOIN transmittal_mst  ON transmittal_mst.trans_ref_no = tm.trans_ref_no " +
                                        "  outer apply (select top 1 mail_id" +
                                        " from mail_box mb " +
                                        " where tm.trans_id=mb.object_id" +
                                        " and mb.object_type=13 and tm.trans_status=1)mb " +
                                        " LEFT OUTER JOIN order_master OM  ON tm.project_id = OM.order_id " +
                                        "   LEFT OUTER JOIN lifecycle_status_master    ON tm.lcs_code = lifecycle_status_master.status_code" +
                                        " LEFT OUTER JOIN order_lcs   ON order_lcs.status_code =   lifecycle_status_master.status_code    " +
                                        "      AND order_lcs.order_id = tm.project_id" +
                                        " INNER JOIN transmittal_operation_log OL   ON OL.trans_id = tm.trans_id " +
                                        "  LEFT OUTER JOIN user_mstr UM " +
                                        " ON UM.login_name = OL.login_name " + filter_UserGroup +
                                        " LEFT OUTER JOIN ORIGIN OU ON OU.ORIGIN_ID=UM.ORIGIN_ID" +
                                        " WHERE  1 = 1 " + filter; 

                        argsDTDCM[0] = ogettran.ToString();
                    }

                    // The Project branch reads ORDER_OPERATION_LOG, which has its own code list
                    // from 1 to 24.
                    if (sObjectsToExport.ToString().Equals("Project"))
                    {
                        string sProjectDayTwo = "";
                        string sTaskDayOne = "";

                        string sProjectDayThree = string.Empty;
                        // The selected project operation names become codes: "Release,Reopen"
                        // gives " AND OL.OPERATION_TYPE in (15,16)". "Manage Resources" is not a
                        // substring of "Manage View Resources", so each adds only its own code.
                        sProjectDayThree = " AND OL.OPERATION_TYPE in (";
                        int iOperation = -1;
                        string sOperationType = string.Empty;

                        if (sOperation.Contains("Manage Resources"))
                        {
                            iOperation = 1;
                            if (sOperationType.Length > 0)
                                sOperationType = sOperationType + "," + iOperation;
                            else
                                sOperationType = iOperation.ToString();
                        }
                        if (sOperation.Contains("Manage View Resources"))
                        {
                            iOperation = 2;
                            if (sOperationType.Length > 0)
                                sOperationType = sOperationType + "," + iOperation;
                            else
                                sOperationType = iOperation.ToString();
                        }
                        if (sOperation.Contains("Manage Project Type"))
                        {
                            iOperation = 3;
                            if (sOperationType.Length > 0)
                                sOperationType = sOperationType + "," + iOperation;
                            else
                                sOperationType = iOperation.ToString();
                        }
                        if (sOperation.Contains("Manage Area"))
                        {
                            iOperation = 4;
                            if (sOperationType.Length > 0)
                                sOperationType = sOperationType + "," + iOperation;
                            else
                                sOperationType = iOperation.ToString();
                        }
                        if (sOperation.Contains("Manage System"))
                        {
                            iOperation = 5;
                            if (sOperationType.Length > 0)
                                sOperationType = sOperationType + "," + iOperation;
                            else
                                sOperationType = iOperation.ToString();
                        }
                        if (sOperation.Contains("Manage Approval Status Code"))
                        {
                            iOperation = 6;
                            if (sOperationType.Length > 0)
                                sOperationType = sOperationType + "," + iOperation;
                            else
                                sOperationType = iOperation.ToString();
                        }
                        if (sOperation.Contains("Manage Internal Status Code"))
                        {
                            iOperation = 7;
                            if (sOperationType.Length > 0)
                                sOperationType = sOperationType + "," + iOperation;
                            else
                                sOperationType = iOperation.ToString();
                        }
                        if (sOperation.Contains("Manage Meeting Board"))
                        {
                            iOperation = 8;
                            if (sOperationType.Length > 0)
                                sOperationType = sOperationType + "," + iOperation;
                            else
                                sOperationType = iOperation.ToString();
                        }

                        if (sOperation.Contains("Add"))
                        {
                            iOperation = 9;
                            if (sOperationType.Length > 0)
                                sOperationType = sOperationType + "," + iOperation;
                            else
                                sOperationType = iOperation.ToString();
                        }
                        if (sOperation.Contains("Remove"))
                        {
                            iOperation = 10;
                            if (sOperationType.Length > 0)
                                sOperationType = sOperationType + "," + iOperation;
                            else
                                sOperationType = iOperation.ToString();
                        }
                        if (sOperation.Contains("Manage Replication Server"))
                        {
                            iOperation = 11;
                            if (sOperationType.Length > 0)
                                sOperationType = sOperationType + "," + iOperation;
                            else
                                sOperationType = iOperation.ToString();
                        }
                        if (sOperation.Contains("Manage Reference"))
                        {
                            iOperation = 12;
                            if (sOperationType.Length > 0)
                                sOperationType = sOperationType + "," + iOperation;
                            else
                                sOperationType = iOperation.ToString();
                        }
                        if (sOperation.Contains("Manage Transmittal Type"))
                        {
                            iOperation = 13;
                            if (sOperationType.Length > 0)
                                sOperationType = sOperationType + "," + iOperation;
                            else
                                sOperationType = iOperation.ToString();
                        }
                        if (sOperation.Contains("Manage Rule"))
                        {
                            iOperation = 14;
                            if (sOperationType.Length > 0)
                                sOperationType = sOperationType + "," + iOperation;
                            else
                                sOperationType = iOperation.ToString();
                        }
                        if (sOperation.Contains("Release"))
                        {
                            iOperation = 15;
                            if (sOperationType.Length > 0)
                                sOperationType = sOperationType + "," + iOperation;
                            else
                                sOperationType = iOperation.ToString();
                        }
                        if (sOperation.Contains("Reopen"))
                        {
                            iOperation = 16;
                            if (sOperationType.Length > 0)
                                sOperationType = sOperationType + "," + iOperation;
                            else
                                sOperationType = iOperation.ToString();
                        }
                        if (sOperation.Contains("Complete"))
                        {
                            iOperation = 17;
                            if (sOperationType.Length > 0)
                                sOperationType = sOperationType + "," + iOperation;
                            else
                                sOperationType = iOperation.ToString();
                        }
                        if (sOperation.Contains("Manage Document Templates"))
                        {
                            iOperation = 18;
                            if (sOperationType.Length > 0)
                                sOperationType = sOperationType + "," + iOperation;
                            else
                                sOperationType = iOperation.ToString();
                        }
                        // Code 19 is added only when oTools.IntegratePart is not 0, matching the
                        // default list that includes "Manage Line Items" only in that case.
                        if (sOperation.Contains("Manage Line Items"))
                        {
                            if (oTools.IntegratePart != 0)
                            {
                                iOperation = 19;
                                if (sOperationType.Length > 0)
                                    sOperationType = sOperationType + "," + iOperation;
                                else
                                    sOperationType = iOperation.ToString();
                            }
                        }
                        if (sOperation.Contains("Manage Life Cycle status/Issue purpose"))
                        {
                            iOperation = 20;
                            if (sOperationType.Length > 0)
                                sOperationType = sOperationType + "," + iOperation;
                            else
                                sOperationType = iOperation.ToString();
                        }
                        if (sOperation.Contains("Manage File Matching Option"))
                        {
                            iOperation = 21;
                            if (sOperationType.Length > 0)
                                sOperationType = sOperationType + "," + iOperation;
                            else
                                sOperationType = iOperation.ToString();
                        }
                        // Update maps to 22 here. The project SELECT labels both 22 and that name,
                        // unlike the OPERATION_LOG code 14.
                        if (sOperation.Contains("Update"))
                        {
                            iOperation = 22;
                            if (sOperationType.Length > 0)
                                sOperationType = sOperationType + "," + iOperation;
                            else
                                sOperationType = iOperation.ToString();
                        }
                        if (sOperation.Contains("Manage Documents"))
                        {
                            iOperation = 23;
                            if (sOperationType.Length > 0)
                                sOperationType = sOperationType + "," + iOperation;
                            else
                                sOperationType = iOperation.ToString();
                        }
                        if (sOperation.Contains("Manage Correspondences"))
                        {
                            iOperation = 24;
                            if (sOperationType.Length > 0)
                                sOperationType = sOperationType + "," + iOperation;
                            else
                                sOperationType = iOperation.ToString();
                        }
                        // With no matching name the operation clause is dropped, so all project
                        // operations are listed.
                        if (sOperationType.Length > 0)
                            sProjectDayThree = sProjectDayThree + sOperationType + ")";
                        else
                            sProjectDayThree = string.Empty;

                        // sProjectDayTwo lists project genealogy rows (genealogy object 5),
                        // filtered by sFilterProject. It carries its own ORDER BY, so it must be
                        // the last SELECT of any statement it joins.
                        sProjectDayTwo = " SELECT UM.USER_NAME AS 'User Name',UM.LOGIN_NAME 'Login Name',OU.ORIGIN_NAME 'Origin Name','' AS 'Project ID','' AS 'Project Description',  '' AS 'Project Short Description', GN.GENEALOGY_STRING AS 'Project Genealogy', " +
                                            " CASE OPERATION_TYPE WHEN 1 THEN 'Manage Resources' WHEN 2 THEN 'Manage View Resources' WHEN 3 THEN 'Manage Project Type' " +
                                            " WHEN 4 THEN 'Manage Area' WHEN 5 THEN 'Manage System' WHEN 6 THEN 'Manage Approval Status Code' WHEN 7 THEN 'Manage Internal Status Code' " +
                                            " WHEN 8 THEN 'Manage Meeting Board' WHEN 9 THEN 'Add' WHEN 10 THEN 'Remove' WHEN 11 THEN 'Manage Replication Server' " +
                                            " WHEN 12 THEN 'Manage Reference' WHEN 13 THEN 'Manage Transmittal Type' WHEN 14 THEN 'Manage Rule' " +
                                            " WHEN 15 THEN 'Release' WHEN 16 THEN 'Reopen' WHEN 17 THEN 'Complete' WHEN 18 THEN 'Manage Document Templates' " +
                                            " WHEN 19 THEN 'Manage Line Items' WHEN 20 THEN 'Manage Life Cycle status/Issue purpose' WHEN 21 THEN 'Manage File Matching Option' " +
                                            " WHEN 22 THEN 'Update' WHEN 23 THEN 'Manage Documents' WHEN 24 THEN 'Manage Correspondences' When 26 then 'Update client comment' END AS [Operation], OL.DESCRIPTION AS [Operation Description],OL.IP_ADDRESS as [IP Address],OL.LOG_TIME AS [Log Date] " +
                                            " FROM ORDER_OPERATION_LOG OL " +
                                            " INNER JOIN USER_MSTR UM ON UM.LOGIN_NAME = OL.LOGIN_NAME " + filter_UserGroup +
                                            " LEFT JOIN ORDER_MASTER OM ON OL.OBJECT_ID = OM.ORDER_ID " +
                                            " INNER JOIN GENEALOGY GN  ON OM.GENO_KEY = GN.GENO_KEY AND GN.OBJECT = 5 " +
                                            " LEFT OUTER JOIN ORIGIN OU ON OU.ORIGIN_ID=UM.ORIGIN_ID "+
                                            " WHERE OL.OBJECT_TYPE =" + 5 + sFilterProject + sProjectDayThree + 
                                            " ORDER BY OL.LOG_TIME DESC ";

                        // sTaskDayOne unites live ORDER_MASTER and ORDER_MASTER_DEL rows with
                        // UNION ALL, so duplicates are kept. Projects flagged PROJECT_ENQUIRY 1
                        // are left out in both parts.
                        sTaskDayOne = "*,SELECT UM.USER_NAME AS 'User Name',UM.LOGIN_NAME 'Login Name',OU.ORIGIN_NAME 'Origin Name',OM.ORDER_NO AS 'Project ID',OM.ORDER_DESCRIPTION AS 'Project Description',  OM.ORDER_SHORT_DESCRIPTION AS 'Project Short Description', GN.GENEALOGY_STRING AS 'Project Genealogy', " +
                                   " CASE OPERATION_TYPE WHEN 1 THEN 'Manage Resources' WHEN 2 THEN 'Manage View Resources' WHEN 3 THEN 'Manage Project Type' " +
                                     " WHEN 4 THEN 'Manage Area' WHEN 5 THEN 'Manage System' WHEN 6 THEN 'Manage Approval Status Code' WHEN 7 THEN 'Manage Internal Status Code' " +
                                     " WHEN 8 THEN 'Manage Meeting Board' WHEN 9 THEN 'Add' WHEN 10 THEN 'Remove' WHEN 11 THEN 'Manage Replication Server' " +
                                     " WHEN 12 THEN 'Manage Reference' WHEN 13 THEN 'Manage Transmittal Type' WHEN 14 THEN 'Manage Rule' " +
                                     " WHEN 15 THEN 'Release' WHEN 16 THEN 'Reopen' WHEN 17 THEN 'Complete' WHEN 18 THEN 'Manage Document Templates' " +
                                     " WHEN 19 THEN 'Manage Line Items' WHEN 20 THEN 'Manage Life Cycle status/Issue purpose' WHEN 21 THEN 'Manage File Matching Option' " +
                                     " WHEN 22 THEN 'Update' WHEN 23 THEN 'Manage Documents' WHEN 24 THEN 'Manage Correspondences' When 26 then 'Update client comment' END AS [Operation], OL.DESCRIPTION AS [Operation Description],OL.IP_ADDRESS as [IP Address],OL.LOG_TIME AS [Log Date] " +

                                       " FROM  " +
                                      " ORDER_MASTER OM " +
                                      " INNER JOIN   ORDER_OPERATION_LOG OL " +
                                      " ON OL.OBJECT_ID = OM.ORDER_ID " +
                                      " INNER JOIN USER_MSTR UM ON UM.LOGIN_NAME = OL.LOGIN_NAME " + filter_UserGroup +
                                      " INNER JOIN GENEALOGY GN ON OM.GENO_KEY = GN.GENO_KEY AND GN.OBJECT = 5 " +
                                      " LEFT OUTER JOIN ORIGIN OU ON OU.ORIGIN_ID=UM.ORIGIN_ID "+
                                      " WHERE OL.OBJECT_TYPE =" + 5 + " " +
                                      " AND OM.PROJECT_ENQUIRY<>1 " + filter + sProjectDayThree + " UNION ALL " +
                                      " SELECT UM.USER_NAME AS 'User Name',UM.LOGIN_NAME 'Login Name',OU.ORIGIN_NAME 'Origin Name',OM.ORDER_NO AS 'Project ID',OM.ORDER_DESCRIPTION AS 'Project Description',  OM.ORDER_SHORT_DESCRIPTION AS 'Project Short Description',  GN.GENEALOGY_STRING AS 'Project Genealogy', " +
                                      " CASE OPERATION_TYPE WHEN 1 THEN 'Manage Resources' WHEN 2 THEN 'Manage View Resources' WHEN 3 THEN 'Manage Project Type' " +
                                      " WHEN 4 THEN 'Manage Area' WHEN 5 THEN 'Manage System' WHEN 6 THEN 'Manage Approval Status Code' WHEN 7 THEN 'Manage Internal Status Code' " +
                                      " WHEN 8 THEN 'Manage Meeting Board' WHEN 9 THEN 'Add' WHEN 10 THEN 'Remove' WHEN 11 THEN 'Manage Replication Server' " +
                                      " WHEN 12 THEN 'Manage Reference' WHEN 13 THEN 'Manage Transmittal Type' WHEN 14 THEN 'Manage Rule' " +
                                      " WHEN 15 THEN 'Release' WHEN 16 THEN 'Reopen' WHEN 17 THEN 'Complete' WHEN 18 THEN 'Manage Document Templates' " +
                                      " WHEN 19 THEN 'Manage Line Items' WHEN 20 THEN 'Manage Life Cycle status/Issue purpose' WHEN 21 THEN 'Manage File Matching Option' " +
                                      " WHEN 22 THEN 'Update' WHEN 23 THEN 'Manage Documents' WHEN 24 THEN 'Manage Correspondences' When 26 then 'Update client comment' END AS [Operation],  OL.DESCRIPTION AS [Operation Description],OL.ip_address       AS [IP Address],OL.LOG_TIME AS [Log Date]  " +
                                      " FROM  " +
                                      " ORDER_MASTER_DEL OM " +
                                      " INNER JOIN ORDER_OPERATION_LOG OL " +
                                      " ON OL.OBJECT_ID = OM.ORDER_ID " +
                                      " INNER JOIN USER_MSTR UM ON UM.LOGIN_NAME = OL.LOGIN_NAME " + filter_UserGroup +
                                      " INNER JOIN GENEALOGY GN ON OM.GENO_KEY = GN.GENO_KEY AND GN.OBJECT = 5" +
                                      " LEFT OUTER JOIN ORIGIN OU ON OU.ORIGIN_ID=UM.ORIGIN_ID "+
                                      " WHERE OL.OBJECT_TYPE =" + 5 + " " +
                                      " AND OM.PROJECT_ENQUIRY<>1 " + filter + sProjectDayThree;

                        // With Genealogy Creation, the genealogy query is appended and its ORDER
                        // BY sorts the whole statement; otherwise the ORDER BY is added here.
                        if (sOperation.Contains("Genealogy Creation"))
                        {
                            sTaskDayOne = sTaskDayOne.ToString() + " UNION ALL " + sProjectDayTwo.ToString();
                        }
                        else
                        {
                            sTaskDayOne = sTaskDayOne.ToString() + " ORDER BY OL.LOG_TIME DESC ";
                        }

                        argsDTDCM[0] = sTaskDayOne.ToString();
                    }

                    // Masters logs are OPERATION_LOG rows of object type 7. UML is the user the
                    // action was done to, found by LOGIN_ID equal to the log's OBJECT_ID.
                    // Descriptions are generated for codes 26 and 44 and are NULL for all others.
                    if (sObjectsToExport.ToString().Equals("Masters"))
                    {
                        string sTaskDayOne = "";
                        sTaskDayOne = "*,SELECT UM.USER_NAME AS 'User Name', UM.LOGIN_NAME 'Login Name',OU.ORIGIN_NAME 'Origin Name', CASE OPERATION_TYPE WHEN 9 THEN 'Add' WHEN 10 THEN 'Remove' WHEN 14 THEN 'Edit'WHEN  16 THEN 'Reopen'WHEN 17 THEN 'Complete' WHEN 25 THEN 'Genealogy Creation' WHEN 26 THEN 'User Creation' WHEN 44 THEN 'Reset Password' When 26 then 'Update client comment' END AS [Operation], CASE OPERATION_TYPE WHEN 26 THEN 'User Created: ' + UML.USER_NAME WHEN 44 THEN 'Password of '+ UML.USER_NAME +' has been reset.' END AS [Operation Description], OL.LOG_TIME AS [Log Date], OL.IP_ADDRESS as [IP Address] FROM  OPERATION_LOG OL  " +
                                      " INNER JOIN USER_MSTR UML ON UML.LOGIN_ID = OL.OBJECT_ID  " +
                                      " INNER JOIN USER_MSTR UM ON UM.LOGIN_NAME = OL.LOGIN_NAME " + filter_UserGroup +
                                      " LEFT OUTER JOIN ORIGIN OU ON OU.ORIGIN_ID=UM.ORIGIN_ID " +
                                      " WHERE OL.OBJECT_TYPE =" + 7 + filter;

                        argsDTDCM[0] = sTaskDayOne.ToString();

                    }

                    // Part logs are OPERATION_LOG rows of object type 2 joined to part genealogy
                    // (object 2). They are filtered by sFilterProject, so the report-name clause
                    // does not apply.
                    if (sObjectsToExport.ToString().Equals("Part"))
                    {
                        string sTaskDayOne = "";
                        sTaskDayOne = "*, SELECT UM.USER_NAME AS 'User Name',UM.LOGIN_NAME 'Login Name',OU.ORIGIN_NAME 'Origin Name','' AS 'Project ID','' AS 'Project Description',  '' AS 'Project Short Description', GN.GENEALOGY_STRING AS 'Part Genealogy', " +
                                    " CASE OPERATION_TYPE WHEN 9 THEN 'Add' WHEN 10 THEN 'Remove' WHEN 14 THEN 'Edit'WHEN  16 THEN 'Reopen'WHEN 17 THEN 'Complete' WHEN 25 THEN 'Genealogy Creation' WHEN 28 THEN 'Reassign' When 26 then 'Update client comment' END AS [Operation], OL.DESCRIPTION AS [Operation Description],OL.LOG_TIME AS [Log Date],OL.IP_ADDRESS as [IP Address] FROM OPERATION_LOG OL " +
                                       " INNER JOIN USER_MSTR UM ON UM.LOGIN_NAME = OL.LOGIN_NAME " + filter_UserGroup +
                                       " INNER JOIN GENEALOGY GN ON OL.GENO_KEY = GN.GENO_KEY AND GN.OBJECT = 2 " +
                                       " LEFT OUTER JOIN ORIGIN OU ON OU.ORIGIN_ID=UM.ORIGIN_ID " +
                                       " WHERE OL.OBJECT_TYPE =" + 2 + sFilterProject;

                        argsDTDCM[0] = sTaskDayOne.ToString();

                    }

                    // WBS logs (object type 6) come from live WBS headers united with deleted
                    // ones. For a deleted header, the project columns take the deleted project's
                    // values when the live project row is missing.
                    if (sObjectsToExport.ToString().Equals("WBS"))
                    {
                        string sTaskDayOne = "*,SELECT UM.USER_NAME AS 'User Name',UM.LOGIN_NAME 'Login Name',OU.ORIGIN_NAME 'Origin Name',OM.ORDER_NO AS 'Project ID', OM.ORDER_DESCRIPTION AS 'Project Description', OM.ORDER_SHORT_DESCRIPTION AS 'Project Short Description', OM.ORDER_NO AS 'WBS Reference Number',OL.REVISION_NO AS 'WBS Issue Level', " +
                                      " CASE OPERATION_TYPE WHEN 9 THEN 'Add' WHEN 10 THEN 'Remove' WHEN 14 THEN 'Edit'WHEN  16 THEN 'Reopen'WHEN  18 THEN 'Schedule And Baseline ' WHEN  19 THEN 'Revise'  WHEN  20 THEN 'Import'  WHEN  21 THEN 'Export'  WHEN  22 THEN 'Update'  WHEN 17 THEN 'Complete' When 26 then 'Update client comment'  WHEN 48 THEN 'Refresh WBS' END AS [Operation], OL.DESCRIPTION AS [Operation Description],OL.LOG_TIME AS [Log Date],OL.IP_ADDRESS as [IP Address] FROM  WBS_HEADER WH" +
                                      " LEFT OUTER JOIN ORDER_MASTER OM ON WH.ORDER_ID = OM.ORDER_ID AND OM.PROJECT_ENQUIRY<>1 " +
                                       " INNER JOIN WBS_OPERATION_LOG OL ON OL.OBJECT_ID = WH.WBS_ID " +
                                       " INNER JOIN USER_MSTR UM ON UM.LOGIN_NAME = OL.LOGIN_NAME " + filter_UserGroup +
                                       " LEFT OUTER JOIN ORIGIN OU ON OU.ORIGIN_ID=UM.ORIGIN_ID " +
                                        " WHERE OL.OBJECT_TYPE =" + 6 + filter +
                                        " UNION ALL " +
                                       " SELECT UM.USER_NAME AS 'User Name',UM.LOGIN_NAME 'Login Name',OU.ORIGIN_NAME 'Origin Name',CASE WHEN OM.ORDER_NO IS NULL " +
                                       " THEN OMD.ORDER_NO WHEN OMD.ORDER_NO IS NULL THEN OM.ORDER_NO END AS [Project ID], CASE WHEN OM.ORDER_DESCRIPTION IS NULL " +
                                       " THEN OMD.ORDER_DESCRIPTION WHEN OMD.ORDER_DESCRIPTION IS NULL THEN OM.ORDER_DESCRIPTION END AS [Project Description], " +
                                       " CASE WHEN OM.ORDER_SHORT_DESCRIPTION IS NULL THEN OMD.ORDER_SHORT_DESCRIPTION WHEN OMD.ORDER_SHORT_DESCRIPTION IS NULL " +
                                       " THEN OM.ORDER_SHORT_DESCRIPTION END AS [Project Short Description], OMD.ORDER_NO AS 'WBS Reference Number',OL.REVISION_NO AS 'WBS Issue Level', " +
                                      " CASE OPERATION_TYPE WHEN 9 THEN 'Add' WHEN 10 THEN 'Remove' WHEN 14 THEN 'Edit'WHEN  16 THEN 'Reopen'WHEN  18 THEN 'Schedule and Baseline ' WHEN  19 THEN 'Revise' WHEN  20 THEN 'Import'  WHEN  21 THEN 'Export'  WHEN  22 THEN 'Update'  WHEN 17 THEN 'Complete' When 26 then 'Update client comment'  WHEN 48 THEN 'Refresh WBS' END AS [Operation], OL.DESCRIPTION AS [Operation Description],OL.LOG_TIME AS [Log Date],OL.IP_ADDRESS as [IP Address] FROM  WBS_HEADER_DEL WHD" +
                                      " LEFT OUTER JOIN ORDER_MASTER OM ON WHD.ORDER_ID = OM.ORDER_ID AND OM.PROJECT_ENQUIRY<>1 " +
                                      " LEFT OUTER JOIN ORDER_MASTER_DEL OMD" +
                                      " ON OMD.ORDER_ID = WHD.ORDER_ID AND OMD.PROJECT_ENQUIRY<>1 " +
                                      " INNER JOIN WBS_OPERATION_LOG OL ON OL.OBJECT_ID = WHD.WBS_ID " +
                                      " INNER JOIN USER_MSTR UM ON UM.LOGIN_NAME = OL.LOGIN_NAME " + filter_UserGroup +
                                      " LEFT OUTER JOIN ORIGIN OU ON OU.ORIGIN_ID=UM.ORIGIN_ID " +
                                      " WHERE OL.OBJECT_TYPE =" + 6 + filter;
                        argsDTDCM[0] = sTaskDayOne.ToString();
                    }

                    // Reports logs come from REPORT_OPERATION_LOG, joined to users by user name.
                    // string.Format fills {0} with the group joins, {1} with 16 and {2} with
                    // filter, which is where the report-name LIKE applies.
                    if (sObjectsToExport.ToString().Equals("Reports"))
                    {
                       string strDepartmentQuery="";
                        strDepartmentQuery = string.Format(@"*,select 	OL.USER_NAME 'User Name',
		                        
		                        OL.Report_Name 'Report Name',
		                        OL.LOG_TIME 'Log Date'	,
		                        CASE OL.OPERATION_TYPE WHEN 3 THEN 'View' END 'Operation',
		                        OL.DESCRIPTION 'Operation Description',
		                        OL.IP_ADDRESS 'IP Address'
		                        
                         from REPORT_OPERATION_LOG OL 
                         left join USER_MSTR um on um.user_name=ol.user_name
                         LEFT JOIN DISCIPLINE_MSTR DM ON DM.DISPLN_CODE = UM.DISPLN_CODE
                         {0}  WHERE OL.OBJECT_TYPE ={1} {2}", (object)filter_UserGroup, 16, filter);
                        argsDTDCM[0] = strDepartmentQuery;
                    }

                    // strLogQuery adds attachment file operations. It is built only when the kind
                    // is exactly "Document", not for a blank kind.
                    string strLogQuery = string.Empty;
                    if (sObjectsToExport.ToString().Equals("Document"))
                    {
                        string strFilter = string.Empty;
                        // This list uses the DOC_OPERATION_LOG codes from the document branch,
                        // plus 25 for genealogy, 11/12/13/47 for routing, 27 and 28 for mail and
                        // reassign, and 30 for Detach. Here Detach is matched with Contains.
                        // "View,Detach" gives "(10,11,30)".
                        if (sOperation != string.Empty)
                        {
                            strFilter = string.Empty;
                            strFilter = " AND OL.OPERATION_TYPE in (";
                            int iOperation = -1;
                            int inoADD = -1;
                            string sOperationType = string.Empty;

                            if (sOperation.Contains("View"))
                            {
                                iOperation = 10;
                                inoADD = 11;
                                sOperationType = iOperation + "," + inoADD;
                            }
                            if (sOperation.Contains("Copy Out"))
                            {
                                iOperation = 11;
                                if (sOperationType.Length > 0)
                                    sOperationType = sOperationType + "," + iOperation;
                                else
                                    sOperationType = iOperation.ToString();
                            }
                            if (sOperation.Contains("Check in"))
                            {
                                iOperation = 4;
                                if (sOperationType.Length > 0)
                                    sOperationType = sOperationType + "," + iOperation;
                                else
                                    sOperationType = iOperation.ToString();
                            }
                            if (sOperation.Contains("Check out"))
                            {
                                iOperation = 3;
                                if (sOperationType.Length > 0)
                                    sOperationType = sOperationType + "," + iOperation;
                                else
                                    sOperationType = iOperation.ToString();
                            }
                            if (sOperation.Contains("Replace"))
                            {
                                iOperation = 12;
                                if (sOperationType.Length > 0)
                                    sOperationType = sOperationType + "," + iOperation;
                                else
                                    sOperationType = iOperation.ToString();
                            }
                            if (sOperation.Contains("Add"))
                            {
                                iOperation = 0;
                                if (sOperationType.Length > 0)
                                    sOperationType = sOperationType + "," + iOperation;
                                else
                                    sOperationType = iOperation.ToString();
                            }
                            if (sOperation.Contains("Remove"))
                            {
                                iOperation = 2;
                                if (sOperationType.Length > 0)
                                    sOperationType = sOperationType + "," + iOperation;
                                else
                                    sOperationType = iOperation.ToString();
                            }
                            if (sOperation.Contains("Update"))
                            {
                                iOperation = 1;
                                if (sOperationType.Length > 0)
                                    sOperationType = sOperationType + "," + iOperation;
                                else
                                    sOperationType = iOperation.ToString();
                            }
                            if (sOperation.Contains("Release"))
                            {
                                iOperation = 6;
                                if (sOperationType.Length > 0)
                                    sOperationType = sOperationType + "," + iOperation;
                                else
                                    sOperationType = iOperation.ToString();
                            }
                            if (sOperation.Contains("Print"))
                            {
                                iOperation = 5;
                                if (sOperationType.Length > 0)
                                    sOperationType = sOperationType + "," + iOperation;
                                else
                                    sOperationType = iOperation.ToString();
                            }
                            if (sOperation.Contains("Sign"))
                            {
                                iOperation = 17;
                                if (sOperationType.Length > 0)
                                    sOperationType = sOperationType + "," + iOperation;
                                else
                                    sOperationType = iOperation.ToString();
                            }
                            if (sOperation.Contains("Stamp"))
                            {
                                iOperation = 20;
                                if (sOperationType.Length > 0)
                                    sOperationType = sOperationType + "," + iOperation;
                                else
                                    sOperationType = iOperation.ToString();
                            }
                            if (sOperation.Contains("Revise"))
                            {
                                iOperation = 7;
                                if (sOperationType.Length > 0)
                                    sOperationType = sOperationType + "," + iOperation;
                                else
                                    sOperationType = iOperation.ToString();
                            }
                            if (sOperation.Contains("Genealogy Creation"))
                            {
                                iOperation = 25;
                                if (sOperationType.Length > 0)
                                    sOperationType = sOperationType + "," + iOperation;
                                else
                                    sOperationType = iOperation.ToString();
                            }
                            if (sOperation.Contains("Sending"))
                            {
                                iOperation = 11;
                                if (sOperationType.Length > 0)
                                    sOperationType = sOperationType + "," + iOperation;
                                else
                                    sOperationType = iOperation.ToString();
                            }
                            if (sOperation.Contains("Bypass"))
                            {
                                iOperation = 12;
                                if (sOperationType.Length > 0)
                                    sOperationType = sOperationType + "," + iOperation;
                                else
                                    sOperationType = iOperation.ToString();
                            }
                            if (sOperation.Contains("Forward"))
                            {
                                iOperation = 13;
                                if (sOperationType.Length > 0)
                                    sOperationType = sOperationType + "," + iOperation;
                                else
                                    sOperationType = iOperation.ToString();
                            }
                            if (sOperation.Contains("Redirect"))
                            {
                                iOperation = 47;
                                if (sOperationType.Length > 0)
                                    sOperationType = sOperationType + "," + iOperation;
                                else
                                    sOperationType = iOperation.ToString();
                            }
                            if (sOperation.Contains("Send Mail"))
                            {
                                iOperation = 27;
                                if (sOperationType.Length > 0)
                                    sOperationType = sOperationType + "," + iOperation;
                                else
                                    sOperationType = iOperation.ToString();
                            }
                            if (sOperation.Contains("Reassign"))
                            {
                                iOperation = 28;
                                if (sOperationType.Length > 0)
                                    sOperationType = sOperationType + "," + iOperation;
                                else
                                    sOperationType = iOperation.ToString();
                            }
                            if (sOperation.Contains("Detach"))
                            {
                                iOperation = 30;
                                if (sOperationType.Length > 0)
                                    sOperationType = sOperationType + "," + iOperation;
                                else
                                    sOperationType = iOperation.ToString();
                            }

                            // An empty list clears strFilter, so every attachment operation is
                            // shown.
                            if (sOperationType.Length > 0)
                                strFilter = strFilter + sOperationType + ")";
                            else
                                strFilter = string.Empty;
                        }

                        // The attachment query starts with " union " and keeps only log rows with
                        // no document id whose file id belongs to an association of the document
                        // revision, live or versioned. The final "order by log_time" applies to
                        // the whole united statement.
                        strLogQuery = " union  \r\n" +
                            "                            SELECT DISTINCT\r\n" +
                            "                            UM.user_name         AS 'User Name', \r\n" +
                            "                            UM.login_name,OU.ORIGIN_NAME, \r\n" +
                            "                            OM.order_no          AS 'Project ID', \r\n" +
                            "                            OM.order_description AS 'Project Description',           \r\n" +
                            "                            GN.genealogy_string  AS 'Document Genealogy', \r\n" +
                            "                            DI.doc_no            AS 'Document Number', \r\n" +
                            "                            DI.sheet_no          AS 'Sheet Number', \r\n" +
                            "                            DI.doc_description   AS 'Document Description', \r\n" +
                            "                            DI.rev_no_value      AS 'Internal Revision Number', \r\n" +
                            "                            CASE Isnull (DI.user_rev_no_value, 'null') \r\n" +
                            "                              WHEN 'null'THEN DI.rev_no_value \r\n" +
                            "                              ELSE DI.user_rev_no_value \r\n" +
                            "                            END                  AS 'Revision Number', \r\n" +
                            "                            ''                   AS 'Purpose', \r\n" +
                            "                            NULL                 AS 'Received On', \r\n" +
                            "                            ''                   AS 'Sent By', \r\n" +
                            "                            ''                   AS 'Sent To', \r\n" +
                            "                            ''                   AS 'To Stage', \r\n" +
                            "                            ''                   AS 'From Stage', \r\n" +
                            "                            ''                   AS 'Workflow Team',\r\n" +
                            "                            CASE operation_type \r\n" +
                            "                              WHEN 1 THEN 'Update' \r\n" +
                            "                              WHEN 11 THEN 'Copy' \r\n" +
                            "                              WHEN 10 THEN 'View' \r\n" +
                            "                              WHEN 15 THEN 'Copy Out' \r\n" +
                            "                              WHEN 5 THEN 'Print' \r\n" +
                            "                              WHEN 17 THEN 'Sign' \r\n" +
                            "                              WHEN 4 THEN 'Check In' \r\n" +
                            "                              WHEN 3 THEN 'Check Out' \r\n" +
                            "                              WHEN 12 THEN 'Replace' \r\n" +
                            "                              WHEN 0 THEN 'Add' \r\n" +
                            "                              WHEN 2 THEN 'Remove' \r\n" +
                            "                              WHEN 6 THEN 'Release' \r\n" +
                            "                              WHEN 7 THEN 'Revise' \r\n" +
                            "                              WHEN 25 THEN 'Genealogy Creation' \r\n" +
                            "                              WHEN 27 THEN 'Send Mail' \r\n" +
                            "                              WHEN 28 THEN 'Reassign' \r\n" +
                            "                              WHEN 20 THEN 'Stamp' \r\n" +
                            "                              When 26 then 'Update client comment'\r\n" +
                            "                              When 30 then 'Detach'\r\n" +
                            "                            END                  Operations, \r\n" +
                            "                            log_time             AS 'Log Date', \r\n" +
                            "                            ''                   AS 'Operation Description', \r\n" +
                            "                            OL.ip_address       AS 'IP Address', \r\n" +
                            "                            ''       AS 'Version Number', \r\n" +
                            "                            ''                   AS 'Related Deleted Objects', \r\n" +
                            "                            ol.description      AS '[Attachment Description]' \r\n" +
                            "                            \r\n" +
                            "                            FROM   \r\n" +
                            "                            doc_operation_log OL \r\n" +
                            "                                   LEFT  JOIN (SELECT idoc_id, \r\n" +
                            "                                                           int_rev_no, \r\n" +
                            "                                                           doc_no, \r\n" +
                            "                                                           sheet_no, \r\n" +
                            "                                                           doc_description, \r\n" +
                            "                                           order_id, \r\n" +
                            "                                           rev_no_value, \r\n" +
                            "                                           user_rev_no_value, \r\n" +
                            "                                           geno_key \r\n" +
                            "                                    FROM   doc_info \r\n" +
                            "                                    UNION \r\n" +
                            "                                    SELECT idoc_id, \r\n" +
                            "                                           int_rev_no, \r\n" +
                            "                                           doc_no, \r\n" +
                            "                                           sheet_no, \r\n" +
                            "                                           doc_description, \r\n" +
                            "                                           order_id, \r\n" +
                            "                                           rev_no_value, \r\n" +
                            "                                           user_rev_no_value, \r\n" +
                            "                                           geno_key \r\n" +
                            "                                    FROM   doc_info_rev) DI \r\n" +
                            "                                      ON DI.idoc_id= ol.idoc_id\r\n\t\t\t\t\t\t\t\t\t \r\n" +
                            "                                       LEFT  JOIN order_master OM \r\n" +
                            "                                                    ON DI.order_id = OM.order_id \r\n" +
                            "                                       LEFT  JOIN user_mstr UM \r\n" +
                            "                                                    ON UM.login_name = OL.login_name \r\n" +
                            "                                       LEFT  JOIN genealogy GN \r\n" +
                            "                                                    ON DI.geno_key = GN.geno_key \r\n" +
                            "                                                       AND GN.object = 0 \t\t\t\t\t                                  \r\n\t\t\t\t\t\t\t\t\t   LEFT OUTER JOIN ORIGIN OU ON OU.ORIGIN_ID=UM.ORIGIN_ID\t\t\t \r\n" + "\t\t\t\t\t\t\t\t\t\t\t\t \r\n" +
                            "  \r\n" +
                            "                                where\r\n" +
                            "\t\t\t\t\t\t\t\t ol.file_id in \r\n" +
                            "\t\t\t\t\t\t\t\t(\r\n" +
                            "\t\t\t\t\t\t\t\t\tselect dia.file_id from DOC_INFO_ASSO dia \r\n" +
                            "\t\t\t\t\t\t\t\t\twhere dia.link_object_id=di.idoc_id and dia.LINK_OBJECT_INT_REV_NO=di.INT_REV_NO and ol.IDOC_ID is null \r\n" +
                            "\t\t\t\t\t\t\t\t\tunion \r\n" +
                            "\t\t\t\t\t\t\t\t\tselect diav.file_id \r\n" +
                            "\t\t\t\t\t\t\t\t\tfrom DOC_INFO_ASSO dia \r\n" +
                            "\t\t\t\t\t\t\t\t\tinner join DOC_INFO_ASSO_VER diav on diav.doc_id_asso=dia.doc_id_asso \r\n" +
                            "\t\t\t\t\t\t\t\t\tand  diav.LINK_OBJECT_VER_NO=dia.LINK_OBJECT_VER_NO\r\n" +
                            "\t\t\t\t\t\t\t\t\twhere dia.link_object_id=di.idoc_id and dia.LINK_OBJECT_INT_REV_NO=di.INT_REV_NO  and ol.IDOC_ID is null\r\n" +
                            "\t\t\t\t\t\t\t\t) \r\n"+
                            "                                \t"+ filter + strFilter + " order by log_time";

                    }

                    // The attachment rows are appended unless "Workflow flush" is the only
                    // selection. For other kinds strLogQuery is empty and nothing changes.
                    if (sOperation != "Workflow flush")
                        argsDTDCM[0] = argsDTDCM[0] + strLogQuery;

                    // A fresh DataSet receives the object-log result, so no earlier rows survive.
                    oDsQuery = new DataSet();

                    // GetData returning 1 means success. Any other result leaves the else below to
                    // throw sMsg.
                    if (oTools.GetData(oTools.Native, argsDTDCM, ref oDsQuery, ref sMsg) == 1)
                    {
                        if (oDsQuery != null && oDsQuery.Tables.Count > 0 && oDsQuery.Tables[0].Rows.Count > 0)
                        {
                            foreach (DataRow drow in oDsQuery.Tables[0].Rows)
                            {
                                // Routing columns are cleared for rows whose Operation Description
                                // contains none of the routing words, so the joined history does
                                // not show on unrelated actions. A description like "Document
                                // viewed" is cleared, while "Sent to stage" is kept. Contains is
                                // case-sensitive.
                                if (!drow["Operation Description"].ToString().Contains("Sent") && !drow["Operation Description"].ToString().Contains("Send") && !drow["Operation Description"].ToString().Contains("bypassed") && !drow["Operation Description"].ToString().Contains("Recall") && !drow["Operation Description"].ToString().Contains("Redirect") && !drow["Operation Description"].ToString().Contains("Bypassed/Recall") && !drow["Operation Description"].ToString().Contains("Routed"))
                                {
                                    // Each column is cleared only if this kind's SELECT includes
                                    // it; task and meeting results, for example, lack some of
                                    // them.
                                    if (oDsQuery.Tables[0].Columns.Contains("Sent By"))
                                    {
                                        drow["Sent By"] = string.Empty;
                                    }

                                    if (oDsQuery.Tables[0].Columns.Contains("Purpose"))
                                    {
                                        drow["Purpose"] = string.Empty;
                                    }

                                    if (oDsQuery.Tables[0].Columns.Contains("Received On"))
                                    {
                                        drow["Received On"] = DBNull.Value;
                                    }
                                }
                            }
                            // AcceptChanges commits the cleared values so the rows show as
                            // unchanged in the bound view.
                            oDsQuery.AcceptChanges();
                            // Sorting by User Name is attempted in its own try. A failure is only
                            // logged, and the grid is still bound unsorted.
                            try
                            {
                                if (oDsQuery.Tables[0].Columns.Contains("User Name"))
                                {
                                    oDsQuery.Tables[0].DefaultView.Sort = "User Name";
                                }
                            }
                            catch (Exception e)
                            {
                                try
                                {
                                    oTools.ErrorLog(e.ToString(), e.Message, "", this.Name, "Report");
                                }
                                catch { }
                                
                            }
                            // Detaching the source and clearing the columns makes gvDTDCM rebuild
                            // columns for this kind's schema, which differs from one kind to the
                            // next.
                            grdLog.DataSource = null;
                            this.gvDTDCM.Columns.Clear();
                            grdLog.DataSource = oDsQuery.Tables[0].DefaultView;
                            grdLog.MainView = gvDTDCM;

                            // Every column gets a fixed width, is read-only and is listed in the
                            // customization form. colValue strips "col" from the column name for
                            // the tests below.
                            for (int index = 0; index < gvDTDCM.Columns.Count; index++)
                            {
                                gvDTDCM.Columns[index].Width = 200;
                                gvDTDCM.Columns[index].OptionsColumn.AllowEdit = false;
                                gvDTDCM.Columns[index].OptionsColumn.ShowInCustomizationForm = true;

                                string colValue = string.Empty;
                                colValue = (gvDTDCM.Columns[index].Name).Replace("col", "");

                                // All date-time captions share one custom display format and group
                                // by exact value.
                                if (colValue.Equals("LogDate") || colValue.Equals("ReceivedOn") || colValue.Equals("ScheduledStartDate") || colValue.Equals("ScheduledFinishDate") || colValue.Equals("ActualStartDate") || colValue.Equals("ActualFinishDate") || colValue.Equals("CreatedOn") || colValue.Equals("ReleasedOn") || colValue.Equals("ApprovedOn"))//All date time format column
                                {
                                    gvDTDCM.Columns[index].DisplayFormat.FormatString = "dd MMM yyyy HHH:mmm:sss";
                                    gvDTDCM.Columns[index].DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
                                    gvDTDCM.Columns[index].GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.Value;
                                }

                                // Only the Project report gets the view-only editor on Operation
                                // Description; other kinds keep it as a plain read-only cell.
                                if (colValue.Equals("OperationDescription"))
                                {
                                    if ((sObjectsToExport.ToString().Equals("Project")))
                                    {
                                        gvDTDCM.OptionsBehavior.Editable = true;
                                        gvDTDCM.Columns[index].ColumnEdit = rpiOperationDescription;
                                        gvDTDCM.Columns[index].OptionsColumn.AllowEdit = true;
                                        gvDTDCM.Columns[index].OptionsColumn.ReadOnly = true;
                                    }
                                }

                                // The grid view itself sorts by Log Date descending.
                                if (colValue.Equals("LogDate"))
                                    gvDTDCM.Columns[index].SortOrder = DevExpress.Data.ColumnSortOrder.Descending;

                            }
                        }
                        else
                        {
                            // A successful query with no rows clears the grid and tells the user,
                            // rather than leaving the previous report visible.
                            grdLog.DataSource = null;
                            this.gvDTDCM.Columns.Clear();
                            MessageBox.Show("There are no matching results", oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                    }
                    else
                        throw new Exception(sMsg);
                }
            }
            catch (Exception e)
            {
                // Logging failures are swallowed so the user still sees the original error
                // message.
                try
                {
                    oTools.ErrorLog(e.ToString(), e.Message, "", this.Name, "Report");
                }
                catch { }
                // The message shows only e.Message; the full exception text goes to the error log
                // above.
                MessageBox.Show(e.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

    }
}
