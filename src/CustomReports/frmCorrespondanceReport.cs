/*
 * Builds a correspondence report from what the user picks on this form: document folders from
 * GENEALOGY shown as a tree, a user list, an optional order chosen through a search dialog, and a
 * direction of incoming, outgoing or both. On load, LevelsDoc fills the folder tree and FillUsers
 * fills the user list. In both tables the ICHK column (1 checked, 0 not) holds the selection; the
 * check editors, the select-all boxes and the SelectAllChild cascade write it, and ShowReport
 * reads it. ShowReport turns those checks into filters on a correspondence query and adds custom
 * attribute columns, genealogy level columns and reply details. It then filters by direction and
 * passes the table to frmSearchresults, or to CustomReport.MappingToExecl when a mapping id is
 * set. tsbViews_Click saves the selections to an XML file through a save-template dialog, and
 * tsbOpenView_Click restores one through FillViews, also taking the mapping id.
 */
using System;
using System.Windows.Forms;
using Shared;
using SpreadsheetGear;
using System.Data;
using Search;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList.Nodes;
using System.Linq;

namespace Reports.CustomReports
{
    public partial class frmCorrespondanceReport : Form
    {
        // Declare Variables
        Tools oTools;
        /// <summary>
        /// User list bound to xtlUserList and taken from FillUsers; ShowReport reads ICHK from its
        /// first table, tsbViews_Click saves that table, and FillViews replaces it with a saved
        /// "Users" table.
        /// </summary>
        public DataSet oDsUsersTemp;
        /// <summary>
        /// Table returned by oWorkFlow.SelectDistinct before its rows are merged into oDsUsersTemp;
        /// it is replaced on every FillUsers call.
        /// </summary>
        private DataTable oDtUsers;
        /// <summary>
        /// Folder rows behind xtlDocGeno; table 0 is keyed on GENO_KEY. ICHK in it is changed by
        /// the cascade, by the select-all box and by FillViews, and is read by ShowReport and saved
        /// by tsbViews_Click.
        /// </summary>
        DataSet oDsDocLevels = new System.Data.DataSet();
        /// <summary>
        /// Set to 0 on load and passed by ref to LevelsDoc, which runs its query only when the
        /// value is 0.
        /// </summary>
        int? iObject = null;
        /// <summary>
        /// 0 makes ShowReport open frmSearchresults; any other value, taken from the open-view
        /// dialog's iMappingId, sends the final table to CustomReport.MappingToExecl instead.
        /// </summary>
        public int iMappingFileID = 0;

        /// <summary>
        /// Filled by the open-view dialog; FillViews reads its "DocGen", "Users" and "Extra"
        /// tables. ShowReport declares a local of the same name, which hides this field inside that
        /// method.
        /// </summary>
        public DataSet oDsView = new DataSet();


        /// <summary>
        /// Raw result of the user query; the group joins can give several rows for one login, so
        /// FillUsers passes it through SelectDistinct before binding.
        /// </summary>
        public DataSet oDsUsers = new DataSet();
        /// <summary>
        /// Dialog used both to save and to open a view; each toolbar click creates a new one.
        /// </summary>
        frmSaveTemplateView oSaveTmplt = null;



        /// <summary>
        /// Leaves oTools null; every query, error log and message box in this form goes through
        /// oTools.
        /// </summary>
        public frmCorrespondanceReport()
        {
            // Initialize Component
            InitializeComponent();
        }

        /// <summary>
        /// Keeps the caller's Tools instance before InitializeComponent; the Load handler, which
        /// runs only once the form is shown, uses it for the first queries.
        /// </summary>
        public frmCorrespondanceReport(ref Tools roTools)
        {
            // assign the Tools Object that we have got as an Attribute
            oTools = roTools;
            // Initialize Component
            InitializeComponent();
        }

        /// <summary>
        /// Opens the order search and, on success, keeps the first returned order: ORDER_NO is
        /// shown in the read-only text box and ORDER_ID goes to its Tag, which ShowReport later
        /// reads as the order filter.
        /// </summary>
        private void btnSearch_Click(object sender, EventArgs e)
        {
            DataSet oDsSearch = new DataSet();
            string sErr = string.Empty;
            CommomSearch oSearch = new CommomSearch(ref oTools);
            try
            {
                // A negative return from Get_Order is treated as failure, and sErr becomes the
                // message that is logged and shown.
                if (oSearch.Get_Order(ref oDsSearch, false, ref sErr, "", false)<0)
               {
                   throw (new Exception(sErr));
               }
                // Only row 0 is used; an empty result leaves any earlier order in place.
                if ((oDsSearch != null) && (oDsSearch.Tables.Count > 0) && (oDsSearch.Tables[0].Rows.Count > 0))
                {
                    txtProject.Text = oDsSearch.Tables[0].Rows[0]["ORDER_NO"].ToString();
                    // Tag holds an int here but a string after FillViews; ShowReport calls
                    // ToString before converting, so either form works.
                    txtProject.Tag = Convert.ToInt32(oDsSearch.Tables[0].Rows[0]["ORDER_ID"].ToString());
                }

            }

            catch (Exception ex)
            {
                // A failure while logging is swallowed so that the user still sees the message
                // box.
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "", this.Name, "Reports");
                }

                catch { }
                MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            finally
            {
                oSearch = null;
            }
        }

        /// <summary>
        /// Clears the order choice. ShowReport reads the Tag only when the text is non-empty, so
        /// the empty text is what removes the order filter.
        /// </summary>
        private void btnDeselectProject_Click(object sender, EventArgs e)
        {
            try
            {
                // Tag becomes an empty string rather than null, so tsbViews_Click still writes it
                // into ProjetId.
                txtProject.Tag = string.Empty;
                txtProject.Text = string.Empty;
            }
            catch (Exception ex)
            {
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "btnDeselectProject_Click", this.Name, "Reports");
                }
                catch { }
            }
        }

        /// <summary>
        /// Loads the folder tree first. A failure there throws and skips FillUsers; FillUsers
        /// catches and shows its own errors, so nothing from the user list reaches this catch.
        /// </summary>
        private void frmCorrespondanceReport_Load(object sender, EventArgs e)
        {
            string sErr = string.Empty;
            int ireturn = -1;
          
            try
            {
                // 0 is the only value for which LevelsDoc runs its query.
                iObject = 0;
                ireturn = LevelsDoc(ref sErr, ref iObject);
                if (ireturn != 1)
                {
                    throw (new Exception(sErr));
                }

                // The message in sErr is not checked after this call, because FillUsers reports
                // its own failures.
                FillUsers(ref sErr);
                
            }
            catch (Exception ex)
            {
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "", this.Name, "Reports");
                }

                catch { }
                MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            finally
            {
            }
        }


        //Here All of the document Folder structure are loaded always with the combination of Generic Search and Additional Search 
        private int LevelsDoc(ref string sErr, ref int? Object)
        {
            // Returns 1 on success, or -1 with the message in sErr. When Object is anything but 0,
            // no query runs and the result is still 1. The query takes folders of OBJECT 0 with
            // LEVEL_NUMBER above -2, gives every row ICHK 0 and sorts by LEVEL_CODE.
            int iReturn = -1;
            string[] sSQL = new string[1];
            try
            {
                int? x = Object;
                if (x == 0)
                {
                    // Because the WHERE clause tests DLD.GENO_CORRES=1, only folders with a
                    // DP_LEVEL_DOC row flagged 1 come back, even though the join is written as a
                    // left outer join.
                    sSQL[0] = "*, SELECT 0 as ICHK, GENEALOGY.GENO_KEY, GENEALOGY.PARENT_GENO_KEY, GENEALOGY.OBJECT, GENEALOGY.LEVEL_NUMBER, GENEALOGY.LEVEL_CODE, LEVEL_DESCRIPTION,DLD.GENO_CORRES\tFROM GENEALOGY  LEFT OUTER JOIN DP_LEVEL_DOC DLD on DLD.GENO_KEY=GENEALOGY.GENO_KEY WHERE GENEALOGY.OBJECT= 0 AND (GENEALOGY.LEVEL_NUMBER >-2)and DLD.GENO_CORRES=1 ORDER BY GENEALOGY.LEVEL_CODE";
                    if (oTools.GetData(oTools.Native, sSQL, ref oDsDocLevels, ref sErr) == -1)
                        throw (new Exception(sErr));

                    // Making GENO_KEY the primary key fails if the result has a duplicate key;
                    // that exception lands in the catch below and the method returns -1.
                    if ((oDsDocLevels != null) || (oDsDocLevels.Tables.Count != 0))
                        oDsDocLevels.Tables[0].PrimaryKey = new DataColumn[] { oDsDocLevels.Tables[0].Columns["GENO_KEY"] };

                    // The tree builds its hierarchy by matching each row's parent key to another
                    // row's key; both field names are set before the table is bound.
                    xtlDocGeno.KeyFieldName = "GENO_KEy";
                    xtlDocGeno.ParentFieldName = "PARENT_GENO_KEy";

                    // Binding to the DefaultView means ICHK edits in the tree go straight into
                    // oDsDocLevels.Tables[0], the table that ShowReport reads.
                    xtlDocGeno.DataSource = oDsDocLevels.Tables[0].DefaultView;
                }

                return 1;
            }

            catch (Exception ex)
            {
                sErr = ex.Message;
                return -1;
            }
            finally
            {

                sSQL = null;
            }
        }

        //Here the child folders of the given folders are selected or deselected recursively
        private int SelectAllChild(ref string sDocGeno, ref DataSet oDsDocLevels, ref bool bSelect, ref string rsErr)
        {
            // Recursive cascade. sDocGeno is a comma list of keys; each call finds rows whose
            // PARENT_GENO_KEY is in that list, sets their ICHK from bSelect and recurses with
            // their keys, one call per tree level. Example: parent 10 has children 11 and 12, and
            // 13 sits under 11. The call with "10" marks 11 and 12, the call with "11,12" marks
            // 13, and the call with "13" finds no rows and returns 1. Returns -1 with the message
            // in rsErr.
            string sObjects = string.Empty;
            string bObjects=string.Empty;
            try
            {


                // The keys go into the filter without quotes, which fits the integer GENO_KEY
                // passed in from repICHKGeno_CheckStateChanged.
                DataRow[] rows = oDsDocLevels.Tables[0].Select("PARENT_GENO_KEY IN (" + sDocGeno + " )");

                if (rows.Length > 0)
                {
                    foreach (DataRow dr in rows)
                    {
                        if (bSelect == true)
                        {
                            dr["ICHK"] = 1;
                        }
                        else
                        {
                            dr["ICHK"] = 0;
                        }

                        // Each change is committed at once, so the table keeps no pending edits.
                        oDsDocLevels.AcceptChanges();
                        // Every child key is added with a trailing comma; the comma is trimmed
                        // before the next level is searched.
                        sObjects += oTools.CompileSQL(dr["GENO_KEY"].ToString() + ",");
                    }

                    oDsDocLevels.AcceptChanges();

                    if (sObjects != string.Empty)
                    {
                        
                        sObjects = sObjects.TrimEnd(',');
                        // A failure at a deeper level comes back in bObjects and is thrown again,
                        // so the outermost caller gets -1 with the deepest message.
                        if (SelectAllChild(ref sObjects, ref oDsDocLevels,ref bSelect,ref bObjects) != 1)
                            throw new Exception(bObjects);
                    }

                }
                return 1;
            }

            catch (Exception ex)
            {
                rsErr = ex.Message;
                return -1;

            }

            finally
            {

            }
        }


        //Here all the documents are Selected
        private void SelectDelectAll()
        {
            // Sets ICHK on every folder row to match chkSelectAllGeno, so unchecking the box also
            // clears folders that were checked one by one. Called from the box's CheckedChanged
            // and from tsbClear_Click; errors are shown but not logged.
            try
            {
                foreach (DataRow oDr in oDsDocLevels.Tables[0].Rows)
                {
                    if (chkSelectAllGeno.Checked == true)
                    {
                        oDr["ICHK"] = 1;
                    }
                    else
                    {
                        oDr["ICHK"] = 0;
                    }
                    oDsDocLevels.AcceptChanges();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            finally
            {
            }
        }


        // fill the all the users Irrespective of Any Project to get a clear Idea 

        private void FillUsers(ref string rsErr)
        {
            // Fills the user list. The joins to discipline and groups can repeat a login once per
            // group membership, so the rows go through SelectDistinct on USER_NAME, LOGIN_NAME and
            // ICHK before binding. Errors are shown through oTools.GetMessage and never reach the
            // caller, whose rsErr is only set by GetData.
            string[] aSQL = new string[1];
            Workflow.cWorkFlow oWorkFlow = new Workflow.cWorkFlow(ref oTools);
            // oDsUsersTemp and oDtUsers are replaced on every call, so any earlier user checks are
            // dropped.
            oDsUsersTemp = new DataSet();
            string[] aColumns = new string[3];
            oDtUsers = new DataTable();
            try
            {
                aSQL[0] = "*,SELECT 0 as ICHK, UM.USER_NAME,UM.LOGIN_NAME,DM.DISPLN_NAME,UIG.GROUP_CODE,UGM.GROUP_DESC FROM USER_MSTR UM LEFT OUTER JOIN DISCIPLINE_MSTR DM ON DM.DISPLN_CODE=UM.DISPLN_CODE LEFT OUTER JOIN USERS_IN_GROUP UIG ON UIG.LOGIN_NAME=UM.LOGIN_NAME LEFT OUTER JOIN user_group_mstr UGM ON UIG.GROUP_CODE=UGM.GROUP_CODE ORDER BY UM.LOGIN_NAME";

                if (oTools.GetData(oTools.Native, aSQL, ref oDsUsers, ref rsErr) < 0)
                {
                    throw new Exception(rsErr);
                }


                aColumns[0] = "USER_NAME";
                aColumns[1] = "LOGIN_NAME";
                aColumns[2] = "ICHK";
                // With no rows nothing is bound, and oDsUsersTemp stays a DataSet with no tables.
                if ((oDsUsers != null) && (oDsUsers.Tables.Count > 0) && (oDsUsers.Tables[0].Rows.Count > 0))
                {
                    oDtUsers = oWorkFlow.SelectDistinct(oDsUsers.Tables[0], aColumns);
                    // Merge copies the table into oDsUsersTemp as its first table, which is the
                    // one that is bound, saved and read by ShowReport.
                    oDsUsersTemp.Merge(oDtUsers);
                    xtlUserList.DataSource = oDsUsersTemp.Tables[0].DefaultView;
                    // LOGIN_NAME is the key field, so each login is one node; the designer turns
                    // off ShowRoot, which gives a flat list.
                    xtlUserList.KeyFieldName = "LOGIN_NAMe";
                }

                // Focuses the first node so the list opens with a current row.
                if (xtlUserList.Nodes.Count > 0)
                {
                    xtlUserList.FocusedNode = xtlUserList.Nodes.FirstNode;
                }
            }

            catch (Exception ex)
            {
                MessageBox.Show(oTools.GetMessage(ex.ToString(), 100127, true));
            }

           

            finally
            {
                aSQL = null;
            }
        }



        // Generate the Correspondance Report
        private void ShowReport()
       {
            // Generates the report in stages. It loads the attribute definitions and level field
            // names, then builds the correspondence query with filters for checked users, checked
            // folders and an optional order. It adds attribute columns per document, splits
            // GENEALOGY_STRING into level columns and fills reply details, filters by direction,
            // looks up the header view name and routes the result by iMappingFileID. Any failure,
            // including an empty result, is shown as one message.
            string[] aSQL = new string[1];
            DataSet oDs = new DataSet();
            DataSet oDsFinalReport = new DataSet();
            string sErr = string.Empty;
            string sgenokeys = string.Empty;
            int? iProject = null;
            string sFilter = string.Empty;

            //Custom Attribute
            string[] aCustomSQL = new string[1];
            DataSet oDsCustom = new DataSet();
            string sCustomAttribute = string.Empty;


            string[] aDocAttrSQL = new string[1];
            DataSet oDsDocAttr = new DataSet();
            string sDocAttribute = string.Empty;
            string sColAttribute = string.Empty;
            string sCustAttribute = string.Empty;

            string[] aAttr=null ;
            DataSet oDsDocCusAttr = new System.Data.DataSet();
            string[] aColAttr=null ;
            string[] aCustAttr = null;
            string sCustomgenokeys = string.Empty;
            string sHeaderViewName = string.Empty;
            try
            {
                // Definitions of custom characteristics for object type 0. TABLE_ID later decides
                // which field list a characteristic joins, and MAX(TABLE_ID) sets the size of the
                // attribute query array.
                aDocAttrSQL[0] = "*,SELECT  COTCL.OBJ_TYPE_ID, COTCL.OBJ_TYPE,COTCL.CLASS_ID, CCM.CHAR_NAME, COT.FIELD_NAME, CCCM.CHAR_ID,CCM.TABLE_ID FROM  CUSTOM_CHAR_MSTR CCM INNER JOIN CUSTOM_OBJECT_TYPE_CHAR_LINK COT ON CCM.CHAR_ID = COT.CHAR_ID AND COT.OBJECT_TYPE = 0 LEFT OUTER JOIN CUSTOM_CLASS_CHAR_MSTR CCCM  ON CCM.CHAR_ID = CCCM.CHAR_ID LEFT OUTER JOIN CUSTOM_OBJ_TYPE_CLASS_LINK COTCL ON  CCCM.CLASS_ID = COTCL.CLASS_ID WHERE (COTCL.OBJ_TYPE = 0)";

                if (oTools.GetData(oTools.Native, aDocAttrSQL, ref oDsDocAttr, ref sErr) < 0)
                {
                    throw new Exception(sErr);
                }

                // The LEVEL_FIELD_NAME values of LEVEL_MASTER for object 0 above level -1 are
                // appended to the select list of the main query. Example: fields F1 and F2 give
                // sCustomAttribute "F1,F2".
                aCustomSQL[0] = "*,SELECT OBJECT,LEVEL_NUMBER,LEVEL_NAME,LEVEL_FIELD_NAME FROM LEVEL_MASTER WHERE OBJECT IN (0)AND LEVEL_NUMBER>-1";

                if (oTools.GetData(oTools.Native, aCustomSQL, ref oDsCustom, ref sErr) < 0)
                {
                    throw new Exception(sErr);
                }

                foreach (DataRow dr in oDsCustom.Tables[0].Rows)
                {
                    sCustomAttribute = sCustomAttribute + oTools.CompileSQL(dr["LEVEL_FIELD_NAME"].ToString())+",";

                }
                if (!sCustomAttribute.Equals(string.Empty))
                {
                    // Drops the trailing comma left by the loop.
                    sCustomAttribute = sCustomAttribute.Substring(0, sCustomAttribute.Length - 1);
                }

             
                    // Base query: folders flagged GENO_CORRES=1, joined to genealogy, documents,
                    // correspondence and correspondence details, and to the order for detail rows
                    // of OBJECT_TYPE 5; only rows with a detail CORR_ID are kept. The CASE
                    // expressions give MAIL_DIRECTION and REPLY_REQUIRED as the text columns
                    // CORR_TYPE and REPLAY.
                    aSQL[0] = "*,SELECT DLD.GENO_KEY,DLD.GENO_CORRES,GN.LEVEL_CODE,GN.LEVEL_DESCRIPTION,DI.IDOC_ID, DI.DOC_DESCRIPTION,DI.DOC_NO,DC.CORR_ID,DC.MAIL_SUBJECT,DC.EXPECTED_REPLY_RECEIPT_DATE\u00A0, DC.REPLAY_RECEIPT_DATE,DC.CORR_ISSUE_DATE,DC.MAIL_DIRECTION,DC.LETTER_DATE, DC.REPLY_REQUIRED,OM.ORDER_NO,OM.ORDER_DESCRIPTION,DCD.CORR_ID,DC.REPLY_RECEIVED_BY,DCD.PARENT_CORR_ID,DCD.CORR_ID, case DC.MAIL_DIRECTION  when 1 then 'Outgoing' when 0 then 'Incoming' end as CORR_TYPE,GN.GENEALOGY_STRING, case DC.REPLY_REQUIRED when 1 then 'Yes' when 0 then 'No' end as REPLAY ," + sCustomAttribute + "  FROM  DP_LEVEL_DOC DLD  LEFT OUTER JOIN GENEALOGY GN ON GN.GENO_KEY=DLD.GENO_KEY LEFT OUTER JOIN DOC_INFO DI ON DI.GENO_KEY=GN.GENO_KEY LEFT OUTER JOIN DOC_CORRESPONDENCE DC ON DC.IDOC_ID=DI.IDOC_ID LEFT OUTER JOIN DOC_CORRESPONDENCE_DET DCD ON DCD.CORR_ID=DC.CORR_ID LEFT OUTER JOIN ORDER_MASTER OM ON OM.ORDER_ID=DCD.OBJECT_ID AND OBJECT_TYPE=5 WHERE DLD.GENO_CORRES=1 AND DCD.CORR_ID IS NOT NULL";
                    // Checked users (ICHK 1) become a quoted list of login names matched against
                    // REPLY_RECEIVED_BY; with no user checked, no user filter is added and all
                    // users are included.
                    foreach (DataRow dr in oDsUsersTemp.Tables[0].Rows)
                    {
                        if (Convert.ToInt32(dr["ICHK"].ToString()) == 1)
                        {
                            sCustomgenokeys = sCustomgenokeys + "'" + oTools.CompileSQL(dr["LOGIN_NAME"].ToString()) + "',";
                        }
                    }

                    if (oTools.CompileSQL(sCustomgenokeys) != "")
                    {
                        sCustomgenokeys = sCustomgenokeys.Substring(0, sCustomgenokeys.Length - 1);
                       // Each filter goes both into aSQL[0] and into sFilter, because the order
                       // branch below rebuilds the query from scratch and appends sFilter to both
                       // halves of its UNION.
                       aSQL[0] = aSQL[0] + " AND DC.REPLY_RECEIVED_BY IN ("+sCustomgenokeys+")";
                        sFilter = sFilter + " AND DC.REPLY_RECEIVED_BY IN (" + sCustomgenokeys + ")";
                    }

                    // Checked folders give a quoted list of keys; with none checked, every flagged
                    // folder is included.
                    foreach (DataRow dr in oDsDocLevels.Tables[0].Rows)
                    {
                        if (Convert.ToInt32(dr["ICHK"].ToString()) == 1)
                        {
                            sgenokeys = sgenokeys + "'" + oTools.CompileSQL(dr["GENO_KEY"].ToString()) + "',";

                        }
                    }
                    if (oTools.CompileSQL(sgenokeys) != "")
                    {
                        sgenokeys = sgenokeys.Substring(0, sgenokeys.Length - 1);
                        aSQL[0] = aSQL[0] + " AND DLD.GENO_KEY IN (" + sgenokeys + ")";
                        sFilter = sFilter + " AND DLD.GENO_KEY IN (" + sgenokeys + ")";
                    }
                    

                    // The order filter applies only when the text box is non-empty and Tag is not
                    // null; after btnDeselectProject_Click the empty text skips it.
                    if (!txtProject.Text.ToString().Equals(string.Empty))
                    {
                        if (txtProject.Tag != null)
                        {
                            iProject = Convert.ToInt32(txtProject.Tag.ToString());
                        }
                    }

                    if (iProject.HasValue)
                    {
                        // The order clause is also kept in sFilter, so the UNION below carries it.
                        aSQL[0] = aSQL[0] + "AND OM.ORDER_ID=" + iProject.Value;
                        sFilter = sFilter + "AND OM.ORDER_ID=" + iProject.Value;

                    }
                    if (iProject.HasValue)
                    {
                        // With an order chosen, the query becomes a UNION of two parts, each
                        // followed by sFilter. The first reaches correspondence through detail
                        // rows of OBJECT_TYPE 5 pointing at the order; the second goes from the
                        // order through WBS_HEADER and WBS_DETAILS to detail rows of OBJECT_TYPE 1
                        // on its tasks. UNION removes rows that appear in both parts.
                        aSQL[0] = "*,SELECT DLD.GENO_KEY,DLD.GENO_CORRES,GN.LEVEL_CODE,GN.LEVEL_DESCRIPTION,DI.IDOC_ID, DI.DOC_DESCRIPTION,DI.DOC_NO,DC.CORR_ID,DC.MAIL_SUBJECT,DC.EXPECTED_REPLY_RECEIPT_DATE\u00A0, DC.REPLAY_RECEIPT_DATE, DC.CORR_ISSUE_DATE,DC.MAIL_DIRECTION,DC.LETTER_DATE, DC.REPLY_REQUIRED,OM.ORDER_NO,OM.ORDER_DESCRIPTION,DC.REPLY_RECEIVED_BY,DCD.CORR_ID, DCD.PARENT_CORR_ID,DCD.CORR_ID,case DC.MAIL_DIRECTION  when 1 then 'Outgoing' when 0 then 'Incoming' end as CORR_TYPE, case DC.REPLY_REQUIRED when 1 then 'Yes' when 0 then 'No' end as REPLAY ,GN.GENEALOGY_STRING, " + sCustomAttribute + " FROM  DP_LEVEL_DOC DLD   LEFT OUTER JOIN GENEALOGY GN ON GN.GENO_KEY=DLD.GENO_KEY  LEFT OUTER JOIN DOC_INFO DI ON DI.GENO_KEY=GN.GENO_KEY  LEFT OUTER JOIN DOC_CORRESPONDENCE DC ON DC.IDOC_ID=DI.IDOC_ID  LEFT OUTER JOIN DOC_CORRESPONDENCE_DET DCD ON DCD.CORR_ID=DC.CORR_ID  LEFT OUTER JOIN ORDER_MASTER OM ON OM.ORDER_ID=DCD.OBJECT_ID AND OBJECT_TYPE=5 WHERE DLD.GENO_CORRES=1 AND DCD.CORR_ID IS NOT NULL " + sFilter + " UNION  SELECT  DLD.GENO_KEY,DLD.GENO_CORRES, GN.LEVEL_CODE,GN.LEVEL_DESCRIPTION,DI.IDOC_ID, DI.DOC_DESCRIPTION, DI.DOC_NO,DC.CORR_ID,DC.MAIL_SUBJECT,DC.EXPECTED_REPLY_RECEIPT_DATE\u00A0, DC.REPLAY_RECEIPT_DATE,DC.CORR_ISSUE_DATE, DC.MAIL_DIRECTION,DC.LETTER_DATE, DC.REPLY_REQUIRED,OM.ORDER_NO,OM.ORDER_DESCRIPTION,DC.REPLY_RECEIVED_BY,DCD.CORR_ID,DCD.PARENT_CORR_ID,DCD.CORR_ID,  case DC.MAIL_DIRECTION  when 1 then 'Outgoing' when 0 then 'Incoming' end as CORR_TYPE,  case DC.REPLY_REQUIRED when 1 then 'Yes' when 0 then 'No' end as REPLAY ,GN.GENEALOGY_STRING,  " + sCustomAttribute + " from ORDER_MASTER OM LEFT JOIN WBS_HEADER WH ON WH.ORDER_ID=OM.ORDER_ID LEFT JOIN WBS_DETAILS WD ON WD.WBS_ID=WH.WBS_ID LEFT JOIN DOC_CORRESPONDENCE_DET DCD on WD.TASK_ID=DCD.OBJECT_ID AND DCD.OBJECT_TYPE=1 LEFT OUTER JOIN DOC_CORRESPONDENCE DC ON DCD.CORR_ID=DC.CORR_ID  LEFT OUTER JOIN DOC_INFO DI ON DC.IDOC_ID=DI.IDOC_ID LEFT OUTER JOIN GENEALOGY GN ON GN.GENO_KEY=DI.GENO_KEY  left outer join DP_LEVEL_DOC DLD on DLD.GENO_KEY= GN.GENO_KEY WHERE DLD.GENO_CORRES=1 and DCD.CORR_ID is not null " + sFilter;
                   }

                    if (oTools.GetData(oTools.Native, aSQL, ref oDs, ref sErr) < 0)
                    {
                        throw new Exception(sErr);
                    }
                

                    // With no rows, the else branch throws "Such data does not exist.", which the
                    // catch shows as a message.
                    if ((oDs != null) && (oDs.Tables.Count > 0) && (oDs.Tables[0].Rows.Count > 0))
                    {

                    // Collects each distinct IDOC_ID of the report rows as a comma list.
                    string iGenZoNo = string.Empty;
                    DataTable dt = new DataTable();
                    Workflow.cWorkFlow oWorkFlow = new Workflow.cWorkFlow(ref oTools);
                    string[] aColumns1 = new string[1];
                    aColumns1[0] = "GENO_KEY";
                    string sIdocObjectIds = string.Empty;
                    // sIdocObjectIds receives a comma list of the GENO_KEY values returned by
                    // SelectDistinct, skipping empty ones.
                    dt = oWorkFlow.SelectDistinct(oDs.Tables[0], aColumns1);
                        foreach (DataRow dr in dt.Rows)
	                    {
                            if (!oTools.CompileSQL(dr["GENO_KEY"].ToString()).Equals(string.Empty))
                            {
                                sIdocObjectIds = sIdocObjectIds + oTools.CompileSQL(dr["GENO_KEY"].ToString())+",";
                            }
	                    }   
                        if(oTools.CompileSQL(sIdocObjectIds)!=string.Empty)
                        {
                           sIdocObjectIds= sIdocObjectIds.Substring(0,sIdocObjectIds.Length-1);
                        }

                                DataRow[] drIdoc;
                                // Rows of those folders give their IDOC_IDs. Both sides of the
                                // test are wrapped in commas so that one id is not matched inside
                                // another: with "112," collected, ",112," does not contain ",12,",
                                // so 12 is still added.
                                drIdoc = oDs.Tables[0].Select("GENO_KEY in (" + sIdocObjectIds + ")");
                                if (drIdoc.Length > 0)
                                {
                                    foreach (DataRow dr in drIdoc)
                                    {
                                        if (!("," + iGenZoNo).Contains("," + oTools.CompileSQL(dr["IDOC_ID"].ToString()) + ","))
                                        {
                                            iGenZoNo = iGenZoNo + oTools.CompileSQL(dr["IDOC_ID"].ToString()) + ",";
                                        }
                                    }
                                     if (oTools.CompileSQL(iGenZoNo) != string.Empty)
                                     {
                                         iGenZoNo = iGenZoNo.Substring(0, iGenZoNo.Length - 1);
                                     }
                                }

                                DataRow[] dr1 = null;
                                // Largest TABLE_ID among the definitions, or 0 when there are none
                                // or all are null; it becomes the length of aAttr.
                                object oMaxTableID = oDsDocAttr.Tables[0].Compute("MAX(TABLE_ID)", "");
                                int iTableID = oMaxTableID == DBNull.Value ? 0 : Convert.ToInt32(oMaxTableID.ToString());
                                DataSet oDsDocCusAttrib = new DataSet();
                                // Get the data.
                                if (!sIdocObjectIds.Equals(string.Empty))
                                {
                                    // Definitions whose OBJ_TYPE_ID is one of the folder keys.
                                    // FIELD_NAME goes to sDocAttribute when TABLE_ID is 1 and to
                                    // sColAttribute when it is 2, and CHAR_NAME goes to
                                    // sCustAttribute; each name is added once by the same
                                    // comma-wrapped test.
                                    dr1 = oDsDocAttr.Tables[0].Select("OBJ_TYPE_ID in(" + sIdocObjectIds + ") AND OBJ_TYPE=0");
                                    if (dr1.Length > 0)
                                    {
                                        foreach (DataRow dr in dr1)
                                        {

                                            if (dr["TABLE_ID"].ToString() == "1")// check to know whether char or val report
                                            {
                                                if (!("," + sDocAttribute).Contains("," + dr["FIELD_NAME"].ToString() + ","))
                                                {
                                                    sDocAttribute = sDocAttribute + dr["FIELD_NAME"] + ",";
                                                }
                                            }

                                            else if (dr["TABLE_ID"].ToString() == "2")
                                            {
                                                if (!("," + sColAttribute).Contains("," + dr["FIELD_NAME"].ToString() + ","))
                                                {
                                                    sColAttribute = sColAttribute + dr["FIELD_NAME"] + ",";
                                                }
                                            }
                                            if (!("," + sCustAttribute).Contains("," + dr["CHAR_NAME"].ToString() + ","))
                                            {
                                                sCustAttribute = sCustAttribute + dr["CHAR_NAME"] + ",";
                                            }


                                        }
                                        // Trailing commas are dropped from each list that has
                                        // content.
                                        if (oTools.CompileSQL(sDocAttribute) != string.Empty)
                                        {
                                            sDocAttribute = sDocAttribute.Substring(0, sDocAttribute.Length - 1);
                                        }
                                        if (oTools.CompileSQL(sColAttribute) != string.Empty)
                                        {
                                            sColAttribute = sColAttribute.Substring(0, sColAttribute.Length - 1);
                                        }

                                        if (oTools.CompileSQL(sCustAttribute) != string.Empty)
                                        {
                                            sCustAttribute = sCustAttribute.Substring(0, sCustAttribute.Length - 1);
                                        }
                                    }
                                }
                                // Attribute values are fetched only when there are characteristic
                                // names and document ids.
                                if ((!sCustAttribute.Equals(string.Empty)) && (!iGenZoNo.Equals(string.Empty)))
                                {
                                    // Slot 0 holds the query for TABLE_ID 1 fields and slot 1 the
                                    // query for TABLE_ID 2 fields; a slot whose list is empty
                                    // stays null. Example: MAX(TABLE_ID) 2 with only TABLE_ID 2
                                    // fields gives a null aAttr[0] and a query in aAttr[1].
                                    aAttr = new string[iTableID];
                                    if (sDocAttribute != string.Empty) aAttr[0] = "*,Select OBJECT_ID , " + sDocAttribute + " from CUSTOM_DOC_CHAR_DETAILS where  OBJECT_ID in (" + iGenZoNo + ") and OBJECT_TYPE=0";
                                    if (sColAttribute != string.Empty) aAttr[1] = "*,Select OBJECT_ID , " + sColAttribute + " from CUSTOM_DOC_CHAR_DETAILS where  OBJECT_ID in (" + iGenZoNo + ") and OBJECT_TYPE=0";

                                    if (sColAttribute.StartsWith(",")) sColAttribute = sColAttribute.Substring(1);
                                    // The two field lists are joined into one, and aColAttr, split
                                    // from it, names the columns copied into the report and passed
                                    // on to frmSearchresults. Example: "F1,F2" and "F3" give
                                    // "F1,F2,F3".
                                    if (sColAttribute != string.Empty) if (sDocAttribute == string.Empty) sDocAttribute = sColAttribute; else sDocAttribute = sDocAttribute + "," + sColAttribute;

                                    if (sDocAttribute.StartsWith(",")) sDocAttribute = sDocAttribute.Substring(1);

                                   
                                     aColAttr = sDocAttribute.Split(',');
                                    aCustAttr = sCustAttribute.Split(',');
                                    if (oTools.GetData(oTools.Native, aAttr, ref oDsDocCusAttrib, ref sErr) < 0)
                                    throw new Exception(sErr);

                                    if ((oDsDocCusAttrib != null) && (oDsDocCusAttrib.Tables.Count > 0) && (oDsDocCusAttrib.Tables[0].Rows.Count > 0))
                                    {
                                        
                                        // The first returned table is merged into oDsDocCusAttr,
                                        // and a second one, if returned, is merged into that same
                                        // table, so rows of both queries end up in one table.
                                        oDsDocCusAttr.Merge(oDsDocCusAttrib.Tables[0]);

                                        if (oDsDocCusAttrib != null && oDsDocCusAttrib.Tables.Count > 1)
                                        {
                                            oDsDocCusAttr.Tables[0].Merge(oDsDocCusAttrib.Tables[1]);
                                        }
                                        
                                    }
                                   

                                    if ((oDsDocCusAttr != null) && (oDsDocCusAttr.Tables.Count > 0) && (oDsDocCusAttr.Tables[0].Rows.Count > 0))
                                    {

                                        // For each report row and each attribute row with the same
                                        // document id, every listed field becomes a string column
                                        // on the report (added only once) and a non-empty value is
                                        // copied over. An empty value never overwrites a value
                                        // copied earlier, and report rows with a null IDOC_ID are
                                        // skipped.
                                        foreach (DataRow r in oDs.Tables[0].Rows)
                                        {
                                            foreach (DataRow dr in oDsDocCusAttr.Tables[0].Rows)
                                            {
                                                if (r["IDOC_ID"] != null && r["IDOC_ID"] != DBNull.Value)
                                                {
                                                    if (Convert.ToInt32(r["IDOC_ID"]) == Convert.ToInt32(dr["OBJECT_ID"]))
                                                    {
                                                        if (aColAttr.Length > 0)
                                                        {
                                                            for (int j = 0; j < aColAttr.Length; j++)
                                                            {
                                                                if (!oDs.Tables[0].Columns.Contains(aColAttr[j].ToString()))
                                                                {
                                                                    oDs.Tables[0].Columns.Add(new DataColumn(aColAttr[j].ToString(), typeof(string)));
                                                                }

                                                                if (dr[aColAttr[j].ToString()].ToString() != string.Empty)
                                                                    r[aColAttr[j].ToString()] = dr[aColAttr[j].ToString()];
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                        oDs.AcceptChanges();
                                    }
       
                  }
                                // REPLY_LETTER and SUBJECT are added after the attribute step and
                                // are filled from a reply row in the loop below.
                                oDs.Tables[0].Columns.Add(new DataColumn("REPLY_LETTER", typeof(string)));
                                oDs.Tables[0].Columns.Add(new DataColumn("SUBJECT", typeof(string)));
                                foreach (DataRow dr in oDs.Tables[0].Rows)
                                {
                                    string GenTreeDetails = string.Empty;
                                    string[] sSplit = null;
                                    int n = -1;
                                    string[] delimiters = new string[] { ">" };
                                    // GENEALOGY_STRING has its hyphens removed and is split on
                                    // ">"; part 0 is skipped and part i fills column
                                    // LEVEL_0_(i-1), which is created on first use and written
                                    // only while still empty. Example: "A>B-1>C" gives LEVEL_0_0
                                    // "B1" and LEVEL_0_1 "C".
                                    if (!dr["GENEALOGY_STRING"].ToString().Equals(string.Empty) && dr["GENEALOGY_STRING"] != DBNull.Value)
                                    {
                                        GenTreeDetails = dr["GENEALOGY_STRING"].ToString();
                                        GenTreeDetails = GenTreeDetails.Replace("-", "");
                                        sSplit = GenTreeDetails.Split(delimiters, StringSplitOptions.None);

                                        if (sCustomAttribute != null)
                                        {
                                            if (sSplit.Length > 0)
                                            {
                                                n = sSplit.Length;
                                                for (int i = 1; i < n; i++)
                                                {
                                                    if (!oDs.Tables[0].Columns.Contains("LEVEL_0_" + (i - 1)))
                                                    {
                                                        oDs.Tables[0].Columns.Add(new DataColumn("LEVEL_0_" + (i - 1), typeof(string)));
                                                    }

                                                    if (dr["LEVEL_0_" + (i - 1)].ToString().Equals(string.Empty))
                                                    { dr["LEVEL_0_" + (i - 1)] = sSplit[i].ToString(); }
                                                }
                                                oDs.AcceptChanges();
                                            }
                                        }
                                    }

                                    int iParentID = 0;
                                    DataRow[] drParentTemp2;
                                    // For each row with a CORR_ID, the first row whose
                                    // PARENT_CORR_ID equals it is taken as its reply, and that
                                    // row's DOC_NO and DOC_DESCRIPTION fill REPLY_LETTER and
                                    // SUBJECT. Example: a row with CORR_ID 40 and another with
                                    // PARENT_CORR_ID 40 and DOC_NO "L7" give REPLY_LETTER "L7".
                                    if (dr["CORR_ID"] != DBNull.Value && !dr["CORR_ID"].ToString().Equals(string.Empty))
                                    {
                                        iParentID = Convert.ToInt32(dr["CORR_ID"].ToString());

                                        drParentTemp2 = oDs.Tables[0].Select("PARENT_CORR_ID=" + iParentID + "");
                                        if (drParentTemp2.Length > 0)
                                        {
                                            dr["REPLY_LETTER"] = drParentTemp2[0]["DOC_NO"].ToString();
                                            dr["SUBJECT"] = drParentTemp2[0]["DOC_DESCRIPTION"].ToString();
                                        }
                                    }
                                }

                                oDs.AcceptChanges();
                                string sExp = string.Empty;

                                // Incoming and Outgoing map to MAIL_DIRECTION 0 and 1, the same
                                // codes the query's CASE uses; with Both checked sExp stays empty
                                // and the whole table is copied.
                                if (rbtIncoming.Checked == true)
                                {
                                    sExp = " MAIL_DIRECTION=0";
                                }
                                if (rbtOut.Checked == true)
                                {
                                    sExp = " MAIL_DIRECTION=1";
                                }

                                if (!sExp.Equals(string.Empty))
                                {
                                    // Clone copies the schema with no rows, and Merge then adds
                                    // only the rows that match the direction.
                                    oDsFinalReport = oDs.Clone();
                                    DataRow[] drInout = null;
                                    drInout = oDs.Tables[0].Select(sExp);
                                    if (drIdoc.Length > 0)
                                    {
                                        oDsFinalReport.Merge(drInout);
                                        oDsFinalReport.AcceptChanges();
                                    }
                                }
                                else
                                {
                                    oDsFinalReport = oDs.Copy();
                                    oDsFinalReport.AcceptChanges();
                                }



                                // Get the ViewName
                                aSQL = new string[1];
                                // This local hides the field of the same name. The header name is
                                // VIEW_NAME of the REPORT_CONFIG_VIEW row with this VIEW_ID; if
                                // the query fails or finds no row, the name stays empty.
                                DataSet oDsView = new System.Data.DataSet();
                                int iDefaultView = 0;


                                aSQL[0] = "*,SELECT VIEW_NAME,OUTPUT_FORMAT,REPORT_CAT_ID FROM REPORT_CONFIG_VIEW WHERE VIEW_ID=" + iDefaultView;
                                if (oTools.GetData(oTools.Native, aSQL, ref oDsView, ref sErr) == 1 && oDsView.Tables[0].Rows.Count > 0)
                                {

                                    int iDefDocCat = 0;
                                    int.TryParse(oDsView.Tables[0].Rows[0]["OUTPUT_FORMAT"].ToString(), out iDefDocCat);
                                    int iRepCatId = 0;
                                    int.TryParse(oDsView.Tables[0].Rows[0]["REPORT_CAT_ID"].ToString(), out iRepCatId);

                                    sHeaderViewName = oDsView.Tables[0].Rows[0]["VIEW_NAME"].ToString();

                                }



                                if (iMappingFileID == 0)
                                {

                                    // Passes the final table, the attribute column names and the
                                    // characteristic names, which stay null when no attribute step
                                    // ran, and the header name. The form is shown modally and
                                    // disposed after it closes.
                                    frmSearchresults frm = new frmSearchresults(oDsFinalReport, ref oTools, ref aColAttr, ref aCustAttr, 7, ref sHeaderViewName);
                                    frm.StartPosition = FormStartPosition.CenterScreen;

                                    frm.ShowDialog();
                                    frm.Dispose();
                                }
                                else
                                {
                                    // With a mapping id set, no form is shown here and the table
                                    // goes to MappingToExecl.
                                    CustomReport frm = new CustomReport(ref oTools);
                                    frm.MappingToExecl(oDsFinalReport, ref iMappingFileID);
                                }
                    }
                    else
                    {
                        throw new Exception("Such data does not exist.");
                    }
                
            }
            catch (Exception ex)
            {
                // Nothing is logged here, so the ErrorLog in tsbShowReport_Click runs only if this
                // block itself throws.
                MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            finally
            {
                aSQL = null;
            }
        }

        //To display the  previously saved value of view
        public void FillViews()
        {
            // Restores a saved view from oDsView. DocGen and Users replace the tables behind both
            // lists, and the single Extra row sets the order, the direction and the select-all
            // boxes. Any exception is swallowed without a message.
            try
            {

                Cursor.Current = Cursors.WaitCursor;

                // The folder and user tables are restored only when the view's second table has
                // rows.
                if (oDsView != null && oDsView.Tables.Count > 0 && (oDsView.Tables[1].Rows.Count > 0))
                {
                    // The tree is bound to the saved DocGen table, while oDsDocLevels gets a fresh
                    // table merged from it for the other methods to read; ParentFieldName keeps
                    // the value set by LevelsDoc.
                    xtlDocGeno.KeyFieldName = "GENO_KEy";
                    xtlDocGeno.DataSource = oDsView.Tables["DocGen"].DefaultView;

                    oDsDocLevels.Tables.Clear();
                    oDsDocLevels.Tables.Add();
                    oDsDocLevels.Tables[0].Merge(oDsView.Tables["DocGen"]);

                    xtlUserList.KeyFieldName = "LOGIN_NAMe";
                    xtlUserList.DataSource = oDsView.Tables["Users"].DefaultView;

                    oDsUsersTemp.Tables.Clear();
                    oDsUsersTemp.Tables.Add();
                    oDsUsersTemp.Tables[0].Merge(oDsView.Tables["Users"]);
                }

                if (oDsView != null && oDsView.Tables.Count > 0 && (oDsView.Tables["Extra"].Rows.Count > 0))
                {
                    txtProject.Text = oDsView.Tables["Extra"].Rows[0]["Project"].ToString();
                    // ProjetId comes back as a string and ShowReport converts it with
                    // Convert.ToInt32.
                    txtProject.Tag = oDsView.Tables["Extra"].Rows[0]["ProjetId"].ToString();

                    // Each flag was written as 1 or 0 by tsbViews_Click.
                    if (Convert.ToInt32(oDsView.Tables["Extra"].Rows[0]["rbtBoth"].ToString()) == 1)
                    {
                        rbtBoth.Checked = true;
                    }
                    else
                    {
                        rbtBoth.Checked = false;
                    }

                    if (Convert.ToInt32(oDsView.Tables["Extra"].Rows[0]["rbtOut"].ToString()) == 1)
                    {
                        rbtOut.Checked = true;
                    }
                    else
                    {
                        rbtOut.Checked = false;
                    }

                    if (Convert.ToInt32(oDsView.Tables["Extra"].Rows[0]["rbtIncoming"].ToString()) == 1)
                    {
                        rbtIncoming.Checked = true;
                    }
                    else
                    {
                        rbtIncoming.Checked = false;
                    }

                    // Changing chkSelectAllGeno or chkSelectAllUser here raises CheckedChanged,
                    // which rewrites ICHK on every row of oDsDocLevels or oDsUsersTemp. When a box
                    // already holds the saved value, no event fires and the restored checks stay
                    // as saved.
                    if (Convert.ToInt32(oDsView.Tables["Extra"].Rows[0]["chkAll"].ToString()) == 1)
                    {
                        chkSelectAllGeno.Checked = true;
                    }
                    else
                    {
                        chkSelectAllGeno.Checked = false;
                    }

                    if (Convert.ToInt32(oDsView.Tables["Extra"].Rows[0]["chkAllUsers"].ToString()) == 1)
                    {
                        chkSelectAllUser.Checked = true;
                    }
                    else
                    {
                        chkSelectAllUser.Checked = false;
                    }
                }

                Cursor.Current = Cursors.Default;
            }
            catch (Exception)
            {
            }
        }

        //Here all the Users are Selected
        private void SelectDelectAllUsers()
        {
            // Same as SelectDelectAll, for the users: every ICHK in oDsUsersTemp is set to match
            // chkSelectAllUser.
            try
            {
                foreach (DataRow oDr in oDsUsersTemp.Tables[0].Rows)
                {
                    if (chkSelectAllUser.Checked == true)
                    {
                        oDr["ICHK"] = 1;
                    }
                    else
                    {
                        oDr["ICHK"] = 0;
                    }
                    oDsUsersTemp.AcceptChanges();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            finally
            {
            }
        }

        private void tsbClose_Click(object sender, EventArgs e)
        {
            try
            {
                Close();
            }
            catch (Exception ex)
            {
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "tsbClose_Click", this.Name, "Reports");
                }
                catch { }
            }
        }

        /// <summary>
        /// Resets the form. SelectDelectAll is called directly, so folder checks are cleared even
        /// when chkSelectAllGeno was already off and raised no event. User checks are cleared only
        /// through chkSelectAllUser's event, that is only when that box was on. iMappingFileID is
        /// left as it is.
        /// </summary>
        private void tsbClear_Click(object sender, EventArgs e)
        {
            try
            {
                chkSelectAllGeno.Checked = false;
                chkSelectAllUser.Checked = false;
                SelectDelectAll();
                rbtBoth.Checked = true;
                txtProject.Tag = string.Empty;
                txtProject.Text = string.Empty;
            }
            catch (Exception ex)
            {
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "tsbClear_Click", this.Name, "Reports");
                }
                catch { }
            }
        }

        private void tsbShowReport_Click(object sender, EventArgs e)
        {
            try
            {
                // ShowReport catches and shows its own errors.
                ShowReport();
            }
            catch (Exception ex)
            {
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "tsbShowReport_Click", this.Name, "Reports");
                }
                catch { }
            }
        }

        private void tsbViews_Click(object sender, EventArgs e)
        {
            // Saves the current state. A one-row Extra table holds the order text and id and 1/0
            // flags for each option. It is written to Cache\CurrentCorrespondance.xml under
            // LocalUserAppDataPath with copies of the user and folder tables, then handed to the
            // dialog in Save mode. The table and column names must match what FillViews reads
            // back.
            string sMode = "Save";
            string ViewConfigFile = "";
            Cursor.Current = Cursors.WaitCursor;
            DataSet dsSaveView = new System.Data.DataSet();
            DataSet oExtraTabSet = new System.Data.DataSet();
            try
            {
               
                oExtraTabSet.Tables.Add();
                oExtraTabSet.Tables[0].Columns.Add("rbtOut");
                oExtraTabSet.Tables[0].Columns.Add("rbtBoth");
                oExtraTabSet.Tables[0].Columns.Add("rbtIncoming");
                oExtraTabSet.Tables[0].Columns.Add("Project");
                oExtraTabSet.Tables[0].Columns.Add("ProjetId");
                oExtraTabSet.Tables[0].Columns.Add("chkAll");
                oExtraTabSet.Tables[0].Columns.Add("chkAllUsers");

                DataRow dr = oExtraTabSet.Tables[0].NewRow();
                oExtraTabSet.Tables[0].Rows.Add(dr);

                oExtraTabSet.Tables[0].Rows[0]["Project"] = txtProject.Text;
                // ProjetId stays null when Tag is null, and becomes an empty string after a
                // deselect.
                if (txtProject.Tag != null)
                    oExtraTabSet.Tables[0].Rows[0]["ProjetId"] = txtProject.Tag.ToString();

               
                    
                    if (chkSelectAllUser.Checked == true)
                    {
                        oExtraTabSet.Tables[0].Rows[0]["chkAllUsers"] = 1;
                    }
                    else
                    {
                        oExtraTabSet.Tables[0].Rows[0]["chkAllUsers"] = 0;
                    }

                    if (chkSelectAllGeno.Checked == true)
                    {
                        oExtraTabSet.Tables[0].Rows[0]["chkAll"] = 1;
                    }
                    else
                    {
                        oExtraTabSet.Tables[0].Rows[0]["chkAll"] = 0;
                    }

                    if (rbtBoth.Checked == true)
                    {
                        oExtraTabSet.Tables[0].Rows[0]["rbtBoth"] = 1;
                    }
                    else
                    {
                        oExtraTabSet.Tables[0].Rows[0]["rbtBoth"] = 0;
                    }

                    if (rbtOut.Checked == true)
                    {
                        oExtraTabSet.Tables[0].Rows[0]["rbtOut"] = 1;
                    }
                    else
                    {
                        oExtraTabSet.Tables[0].Rows[0]["rbtOut"] = 0;
                    }

                    if (rbtIncoming.Checked == true)
                    {
                        oExtraTabSet.Tables[0].Rows[0]["rbtIncoming"] = 1;
                    }
                    else
                    {
                        oExtraTabSet.Tables[0].Rows[0]["rbtIncoming"] = 0;
                    }
                    dsSaveView.EnforceConstraints = false;
                    DataTable dtUsers = new System.Data.DataTable("Users");
                    dsSaveView.Tables.Add(dtUsers);
                    // Merging into an empty named table copies both columns and rows, so each
                    // saved table keeps its source's columns, including ICHK.
                    dsSaveView.Tables["Users"].Merge(oDsUsersTemp.Tables[0]);
                   dsSaveView.AcceptChanges();
                    DataTable dtDocGen = new System.Data.DataTable("DocGen");
                    dsSaveView.Tables.Add(dtDocGen);
                    dsSaveView.Tables["DocGen"].Merge(oDsDocLevels.Tables[0]);
                    dsSaveView.AcceptChanges();



                    DataTable dtExtra = new System.Data.DataTable("Extra");
                    dsSaveView.Tables.Add(dtExtra);
                    dsSaveView.Tables["Extra"].Merge(oExtraTabSet.Tables[0]);
                    dsSaveView.AcceptChanges();

                    ViewConfigFile = oTools.LocalUserAppDataPath + "\\Cache\\CurrentCorrespondance.xml";
                    // WriteSchema stores the column types with the data so they come back when the
                    // file is read.
                    dsSaveView.WriteXml(ViewConfigFile, System.Data.XmlWriteMode.WriteSchema);

                    oSaveTmplt = new frmSaveTemplateView(sMode, ref oTools, ViewConfigFile,7);
                    oSaveTmplt.ShowDialog();
                    oSaveTmplt.Dispose();

            }
            catch (Exception ex)
            {
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "", this.Name, "Reports");
                }
                catch { }
                MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// The dialog fills a fresh oDsView and sets iMappingId, which replaces iMappingFileID and
        /// so decides where ShowReport sends its output.
        /// </summary>
        private void tsbOpenView_Click(object sender, EventArgs e)
        {
            string sMode = "Open";
            string ViewConfigFile = "";
            try
            {
                oDsView = new DataSet();
                oSaveTmplt = new frmSaveTemplateView(sMode, ref oTools, ViewConfigFile, ref oDsView, ref iMappingFileID,7);
                oSaveTmplt.ShowDialog();
                iMappingFileID = oSaveTmplt.iMappingId;
                // FillViews runs after every close of the dialog; when oDsView has no tables, its
                // Tables.Count checks skip both restore steps.
                FillViews();
            }
            catch (Exception ex)
            {
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "", this.Name, "Reports");
                }
                catch { }
                MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            finally
            {
                oSaveTmplt.Dispose();
            }
        }

        //Here Select the Child if any node if Selected or Deselected

        private void repICHKGeno_CheckStateChanged(object sender, EventArgs e)
        {
            // Handles a change of a folder check. It toggles ICHK of the first selected node and
            // commits the edit, then cascades. A node with LEVEL_NUMBER -1 sets every folder row;
            // any other node passes its GENO_KEY to SelectAllChild so that all its descendants
            // take the same value. Unchecking a -1 node clears all rows and then also runs the
            // cascade from that node. Finally the tree is bound again so the new values show.
            int? x=null;
            int? y = null;
            string sgenokeys = string.Empty;
            string sParentgen = string.Empty;
            bool Bselect=true;
            
            try
            {

                if (xtlDocGeno.Selection.Count > 0)
                {
                    // The new value is worked out from the selected row instead of being read from
                    // the editor: 0 becomes 1 and any other value becomes 0.
                    xtlDocGeno.Selection[0]["ICHK"] = Convert.ToInt32(xtlDocGeno.Selection[0]["ICHK"]) != 0 ? 0 : 1;
                    xtlDocGeno.EndCurrentEdit();
                }

                if (Convert.ToInt32(xtlDocGeno.Selection[0]["ICHK"].ToString()) == 1)
                {
                    // LEVEL_NUMBER -1 marks the node whose change is applied to the whole table.
                    x = Convert.ToInt32(xtlDocGeno.Selection[0]["LEVEL_NUMBER"].ToString()); // get the level number of the selected node
                    if (x == -1)
                    {
                        foreach (DataRow dr in oDsDocLevels.Tables[0].Rows)
                        {
                            dr["ICHK"] = 1;
                            oDsDocLevels.AcceptChanges();
                        }

                    }
                    else
                    {
                        y = Convert.ToInt32(xtlDocGeno.Selection[0]["GENO_KEY"].ToString());
                        if (y != null)
                        {
                            sParentgen = y.ToString();
                            if (SelectAllChild(ref sParentgen, ref oDsDocLevels, ref Bselect, ref sgenokeys) != 1)
                                throw new Exception(sgenokeys);
                        }
                        oDsDocLevels.AcceptChanges();
                    }
                }
                else
                {
                    x = Convert.ToInt32(xtlDocGeno.Selection[0]["LEVEL_NUMBER"].ToString());
                    if (x == -1)
                    {
                        foreach (DataRow dr in oDsDocLevels.Tables[0].Rows)
                        {
                            dr["ICHK"] = 0;
                            oDsDocLevels.AcceptChanges();
                        }

                    }
                    y = Convert.ToInt32(xtlDocGeno.Selection[0]["GENO_KEY"].ToString());
                    if (y != null)
                    {
                        sParentgen = y.ToString();
                        Bselect = false;
                        if (SelectAllChild(ref sParentgen, ref oDsDocLevels, ref Bselect, ref sgenokeys) != 1)
                            throw new Exception(sgenokeys);
                    }
                    oDsDocLevels.AcceptChanges();
                }
                oDsDocLevels.AcceptChanges();
                xtlDocGeno.KeyFieldName = "GENO_KEy";
                xtlDocGeno.ParentFieldName = "PARENT_GENO_KEy";
                // Binding again to the same view makes the tree show the ICHK values changed in
                // the table.
                xtlDocGeno.DataSource = oDsDocLevels.Tables[0].DefaultView;
              
            }

            catch (Exception ex)
            {
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "", this.Name, "Reports");
                }

                catch { }
                MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            finally
            {

            }
        }

        private void chkSelectAllGeno_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                SelectDelectAll();
            }

            catch (Exception ex)
            {
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "chkSelectAllGeno_CheckedChanged", this.Name, "Reports");
                }
                catch { }
            }
        }

        private void repICHKUser_CheckStateChanged(object sender, EventArgs e)
        {
            try
            {
                // PostEditor writes the editor's value to ICHK in oDsUsersTemp at once, so
                // ShowReport and tsbViews_Click see the change even while the cell is still being
                // edited.
                xtlUserList.PostEditor();
            }

            catch (Exception ex)
            {
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "repICHKUser_CheckStateChanged", this.Name, "Reports");
                }

                catch { }
            }
        }

        private void chkSelectAllUser_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                SelectDelectAllUsers();
            }

            catch (Exception ex)
            {
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "chkSelectAllUser_CheckedChanged", this.Name, "Reports");
                }

                catch { }
            }
        }
    }
}
