/*
 * Lists saved report views from CUSTOM_REPORT_VIEWS in two tabs and lets the user save the current
 * layout file as a new view, replace or delete a selected view, or open one for the caller. The
 * Public tab shows rows of TYPE 0, and the Private tab shows rows of TYPE 1 for the current login.
 * Both lists are also filtered by VIEW_OBJECTS = iViewObject. FillViews loads the shared oDsViews
 * for whichever tab is active, and SaveView checks names against it and appends to it. OpenView
 * copies the stored document to a local cache file, reads it into the public oDsViewXml, sets
 * iMappingId and closes the form, so the caller reads those fields after the dialog returns.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace Reports.CustomReports
{
    public partial class frmSaveTemplateView : Form
    {
        /// <summary>
        /// Holds the template chosen in frmSelectReportTemplate. It is passed to that form by ref
        /// and then replaced with a copy of the form's own DataSet.
        /// </summary>
        DataSet oDsLocal = new DataSet();
        /// <summary>
        /// Result of the most recent FillViews call, bound to the active tab's tree list. Its first
        /// table has CRITERIA_XML_ID as primary key. SaveView's duplicate-name check and appended
        /// rows only cover the rows loaded for the tab that was last filled.
        /// </summary>
        DataSet oDsViews = new DataSet();
        /// <summary>
        /// Row that SaveView builds and appends to oDsViews after a successful insert.
        /// </summary>
        DataRow oDrNewRow;
        Shared.Tools oTools;
        /// <summary>
        /// "Save" hides the open/cancel panel and sets the caption to Save View. Any other value
        /// shows the panel, but only "Open" makes the tree lists open a view on double-click.
        /// </summary>
        string sMode;
        /// <summary>
        /// Layout file copied under the view's name. To get a new file name, the path must contain
        /// the placeholder token that matches iViewObject; otherwise the copy target is this same
        /// path.
        /// </summary>
        string sFilePath = string.Empty;
        /// <summary>
        /// Filled by OpenView through ReadXml. The ref overloads store the caller's DataSet
        /// instance here, so the caller sees the loaded tables without reading this field.
        /// </summary>
        public DataSet oDsViewXml = new DataSet();
        /// <summary>
        /// Set by OpenView from the selected row's TEMPLATE_ID when that value is not empty;
        /// otherwise it keeps the value given to the constructor (0 by default).
        /// </summary>
        public int iMappingId = 0;
        /// <summary>
        /// Report kind. It selects which placeholder SaveView and ReplaceView rewrite, filters
        /// FillViews by VIEW_OBJECTS, and is stored in new rows. With the default -1, none of the 0
        /// to 8 branches match, so the file name is left unchanged.
        /// </summary>
        public int iViewObject = -1;

        /// <summary>
        /// The four constructors differ only in which optional fields they set. Every one calls
        /// InitializeComponent first, so the controls exist before Load reads sMode.
        /// </summary>
        public frmSaveTemplateView(string vsMode, ref Shared.Tools roTools, string rsFilePath)
        {
            InitializeComponent();
            oTools = roTools;
            sMode = vsMode;
            sFilePath = rsFilePath;
        }
        public frmSaveTemplateView(string vsMode, ref Shared.Tools roTools, string rsFilePath, int riViewObject)
        {
            InitializeComponent();
            oTools = roTools;
            sMode = vsMode;
            sFilePath = rsFilePath;
            iViewObject = riViewObject;
        }
        public frmSaveTemplateView(string vsMode, ref Shared.Tools roTools, string rsFilePath, ref DataSet roDsView)
        {
            InitializeComponent();
            oTools = roTools;
            sMode = vsMode;
            sFilePath = rsFilePath;
            oDsViewXml = roDsView;
        }
        /// <summary>
        /// Used when the caller both wants the opened view's XML and passes a starting mapping id.
        /// The value of riMappingID is copied into iMappingId; later changes to the field are not
        /// written back through the ref parameter.
        /// </summary>
        public frmSaveTemplateView(string vsMode, ref Shared.Tools roTools, string rsFilePath, ref DataSet roDsView, ref int riMappingID, int riViewObject)
        {
            InitializeComponent();
            oTools = roTools;
            sMode = vsMode;
            sFilePath = rsFilePath;
            oDsViewXml = roDsView;
            iMappingId = riMappingID;
            iViewObject = riViewObject;
        }
        /// <summary>
        /// The numeric values are what the TYPE column stores and what FillViews receives: Public
        /// is 0, Private is 1.
        /// </summary>
        public enum View
        {
            Public = 0,
            Private
        }
        /// <summary>
        /// Sets the caption and the open/cancel panel from sMode, then fills the Public list,
        /// because tcSave starts on index 0. Failures are only logged, so the form can open with an
        /// empty list.
        /// </summary>
        private void frmSaveTemplateView_Load(object sender, EventArgs e)
        {
            try
            {
                CenterToParent();

                if (sMode.Equals("Save"))
                {
                    panel1.Visible = false;
                    Text = "Save View";
                }
                else
                {
                    panel1.Visible = true;
                    Text = "Open View";
                }


                // Binding the public list focuses its first node, which fires
                // xtlPublicView_FocusedNodeChanged and pre-fills the name and template boxes.
                FillViews(Convert.ToInt32(View.Public));
            }
            catch (Exception oEx)
            {
                try{oTools.ErrorLog(oEx.ToString(), oEx.Message, "frmSaveTemplateView_Load", Name, "Reports");}catch{}
            }
        }
        /// <summary>
        /// Opens the template picker and shows the first returned row's TEMPLATE_NAME in
        /// txtTemplate, keeping its TEMPLATE_ID as a string in the Tag. If the picker returns no
        /// table or no rows, the indexer throws, the empty catch swallows it, and the boxes keep
        /// their previous values.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            try
            {
                Search.frmSelectReportTemplate oFrmLocal = new Search.frmSelectReportTemplate(ref oTools, ref oDsLocal);
                oFrmLocal.ShowDialog();

                oDsLocal = oFrmLocal.oDsLocal.Copy();

                txtTemplate.Text = oDsLocal.Tables[0].Rows[0]["TEMPLATE_NAME"].ToString();
                txtTemplate.Tag = oDsLocal.Tables[0].Rows[0]["TEMPLATE_ID"].ToString();
            }
            catch (Exception)
            {

            }
            finally
            {
                // Runs on every path, including after a successful pick.
                oDsLocal.Dispose();
            }
        }

        /// <summary>
        /// Close button of the save layout.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                Close();
            }
            catch (Exception oEx)
            {
                try{oTools.ErrorLog(oEx.ToString(), oEx.Message, "btnCancel_Click", this.Name, "Reports");}catch{}
            }
        }

        /// <summary>
        /// Binds SaveView by name to the parameterless DeleFillText signature and invokes it.
        /// Because throwOnBindFailure is false, renaming SaveView makes CreateDelegate return null
        /// and the invoke below throw. No catch is here, but SaveView handles its own errors.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {

            Delegate SaveView;
            SaveView = Delegate.CreateDelegate(typeof(DeleFillText), this, "SaveView", false);
            SaveView.DynamicInvoke();

        }
        /// <summary>
        /// Saves a new view in this order: reserve the next VIEW_ID, validate the name, copy the
        /// layout file under a name derived from the view name, register the copy as a document,
        /// insert the database row, then append the row locally. A failure at any step is logged
        /// and shown, and later steps are skipped. A file copied or a document added before a
        /// failing step is left in place.
        /// </summary>
        private void SaveView()
        {
            int iError = -1;
            int iCurView = 0;
            int iType = -1;
            int iAccess = 0;
            string sErrMsg = "";
            string sViewName = "";
            string sViewNameNoFilter = "";
            string sMoifiedFileName = "";
            string[] asSQL = new string[2];
            string[] asRes = new string[2];
            DataRow[] oDr = null;
            Utilities.DocumentTools oDocTool = new Utilities.DocumentTools(ref oTools);
            DataSet oDsView = new DataSet();
            int iTemp = -1;
            try
            {

                // Next id is the highest VIEW_ID plus one. For example, a max of 41 gives 42, and
                // an empty table gives ISNULL(NULL,0)+1 = 1. The GetData return code is not
                // checked, so a failed query surfaces as an exception on the Rows[0] read below.
                asSQL[0] = "*,SELECT ISNULL(MAX(VIEW_ID) ,0) +1 AS TMPL_ID FROM CUSTOM_REPORT_VIEWS";

                iError = oTools.GetData(oTools.Native, asSQL, ref oDsView, ref sErrMsg);
                iAccess = Convert.ToInt32(oDsView.Tables[0].Rows[0]["TMPL_ID"].ToString());

                // The two branches differ only in the TYPE value. Both require a name whose
                // CompileSQL form is non-empty, and both keep the trimmed raw text separately for
                // the local row.
                if (tcSave.SelectedTab == tpPublic)
                {
                    if (oTools.CompileSQL(txtView_Name.Text.Trim()) == "")
                    {
                        txtView_Name.Focus();
                        throw new Exception(oTools.GetMessage("Please provide a view name", 2100074, true));
                    }
                    sViewName = oTools.CompileSQL(txtView_Name.Text.Trim());
                    sViewNameNoFilter = txtView_Name.Text.Trim();
                    iType = Convert.ToInt32(View.Public);
                }
                else
                {
                    if (oTools.CompileSQL(txtView_Name.Text.Trim()) == "")
                    {
                        txtView_Name.Focus();
                        throw new Exception(oTools.GetMessage("Please provide a view name", 2100074, true));
                    }
                    sViewName = oTools.CompileSQL(txtView_Name.Text.Trim());
                    sViewNameNoFilter = txtView_Name.Text.Trim();
                    iType = Convert.ToInt32(View.Private);
                }

                // A return value below 1 means the compiled name was rejected, and sErrMsg carries
                // the reason shown to the user.
                if (oTools.FindIllegalCharacters(sViewName, ref sErrMsg) < 1)
                    throw new Exception(sErrMsg);
                // The compiled name is quoted into a DataTable filter expression. Only rows
                // currently loaded in oDsViews are checked, so a name used on the other tab or in
                // another report kind is not caught here.
                oDr = oDsViews.Tables[0].Select("VIEW_NAME='" + sViewName + "'");
                if (oDr.Length != 0)
                    throw new Exception(oTools.GetMessage("View name already exist in the list..", 2100076, true));

                // The source layout file must exist before any copy or database work is done.
                sMoifiedFileName = sFilePath;
                if (!System.IO.File.Exists(sMoifiedFileName))
                    throw new Exception(oTools.GetMessage("Failed to copy the view layout file.", 2100077, true));

                // Each report kind 0 to 8 replaces its own placeholder token in the path with the
                // name plus a kind suffix. For example, with iViewObject 3 and name Weekly, a path
                // containing CurrentDocStatusView gets Weekly_REPORT_STAT in its place. Only one
                // branch can match a given value.
                if (iViewObject == 0)
                {
                    sMoifiedFileName = sMoifiedFileName.Replace("CurrentTemplateView", sViewName + "_REPORT");
                }
                if (1 == iViewObject)
                {
                    sMoifiedFileName = sMoifiedFileName.Replace("CurrentLRADPView", sViewName + "_REPORT_LRDP");
                }
                if (2 == iViewObject)
                {
                    sMoifiedFileName = sMoifiedFileName.Replace("CurrentLPRView", sViewName + "_REPORT_LPRV");
                }
                if (4 == iViewObject)
                {
                    sMoifiedFileName = sMoifiedFileName.Replace("CurrentOverDueDocView", sViewName + "_REPORT_ODD");
                }
                if (3 == iViewObject)
                {
                    sMoifiedFileName = sMoifiedFileName.Replace("CurrentDocStatusView", sViewName + "_REPORT_STAT");
                }
                if (5 == iViewObject)
                {
                    sMoifiedFileName = sMoifiedFileName.Replace("CurrentSQUADView", sViewName + "_REPORT_SQUAD");
                }
                if (6 == iViewObject)
                {
                    sMoifiedFileName = sMoifiedFileName.Replace("CurrentVENDOCSTATUSView", sViewName + "_REPORT_VENDOR");
                }
                if (7 == iViewObject)
                {
                    sMoifiedFileName = sMoifiedFileName.Replace("CurrentCorrespondance", sViewName + "_REPORT_CORRES");
                }

                if (8 == iViewObject)
                {
                    sMoifiedFileName = sMoifiedFileName.Replace("CurrentPROJECTSTATUSView", sViewName + "_PROJECT_STATUS");
                }

                // Overwrite is true, so saving again under the same name replaces the earlier copy
                // on disk. Add_File then registers the copy, returns its document id in iCurView,
                // and reports success as 1.
                System.IO.File.Copy(sFilePath, sMoifiedFileName, true);
                iError = oDocTool.Add_File(ref iCurView, sMoifiedFileName, ref sErrMsg, (Shared.NucleusEnumerators.Document.DocumentType)12);
                if (iError != 1)
                    throw new Exception(sErrMsg);

                // Both tests check for non-empty text. The Tag then holds the TEMPLATE_ID string
                // set by the picker or by a list selection. With no template text, the view is
                // stored with TEMPLATE_ID 0.
                if (txtTemplate.Text != string.Empty || txtTemplate.Text != "")
                {
                    iTemp = Convert.ToInt32(txtTemplate.Tag);
                }
                else
                {
                    iTemp = 0;
                }

                // The document id from Add_File becomes CRITERIA_XML_ID, which later delete,
                // replace and open operations use as the view's key. The reserved id goes into
                // VIEW_ID, and the report kind into VIEW_OBJECTS.
                asSQL[0] = "INSERT INTO CUSTOM_REPORT_VIEWS(TEMPLATE_ID,TYPE,VIEW_NAME,CRITERIA_XML_ID,LOGIN_NAME,VIEW_ID,VIEW_OBJECTS) " + "VALUES(" + iTemp + "," + iType + ", N'" + sViewName + "'," + iCurView + ", N'" + oTools.CompileSQL(oTools.LoginName) + "'," + iAccess + "," + iViewObject + ")";
                iError = oTools.ExecuteSQL(oTools.Native, asSQL, ref asRes, ref sErrMsg);
                if (iError != 1)
                    throw new Exception(sErrMsg);

                // Appends the new view to the bound table instead of re-querying, so the list and
                // the next duplicate check see it at once. VIEW_NAME is the uncompiled text and
                // VIEW_ID is not set here. Because CRITERIA_XML_ID is the primary key, a repeated
                // document id would throw and be reported by the catch.
                oDrNewRow = oDsViews.Tables[0].NewRow();
                oDrNewRow["VIEW_NAME"] = sViewNameNoFilter;
                oDrNewRow["TYPE"] = iType;
                oDrNewRow["CRITERIA_XML_ID"] = iCurView;
                oDrNewRow["LOGIN_NAME"] = oTools.LoginName;
                oDrNewRow["TEMPLATE_NAME"] = txtTemplate.Text.Trim().ToString();
                oDrNewRow["TEMPLATE_ID"] = iTemp;
                oDsViews.Tables[0].Rows.Add(oDrNewRow);
                oDsViews.AcceptChanges();
                MessageBox.Show(oTools.GetMessage("View saved successfully", 2100071, false), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

                // Clears the inputs after success; txtTemplate.Tag keeps the last template id.
                txtView_Name.Text = string.Empty;
                txtTemplate.Text = string.Empty;
            }
            catch (Exception oEx)
            {
                // Logging failures are swallowed so the user message still appears.
                try{oTools.ErrorLog(oEx.ToString(), oEx.Message, "", this.Name, "Reports");}catch{}
                MessageBox.Show(oTools.GetMessage("Failed to fill view.", 2100068, true) + "\n\n" + oEx.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }
        private void tpPublic_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Loads the views of one TYPE for the current iViewObject and binds them to that tab's
        /// list. The query unions views whose TEMPLATE_ID exists in REPORT_TEMPLATE_MASTER (name
        /// taken from there) with all other views, left-joined to QBR_RPT_TEMPLATE_HDR. A view
        /// matching neither table therefore still appears, with an empty template. The private
        /// query adds a LOGIN_NAME filter in both halves, and results are sorted by VIEW_NAME.
        /// </summary>
        private void FillViews(int iPriPub)
        {
            int iError = -1;
            string sErrMsg = "";
            string[] asSQL = { "" };

            try
            {
                if (iPriPub == Convert.ToInt32(View.Public))
                {
                    asSQL[0] = "*,(SELECT VIEW_NAME, TYPE,VIEW_ID, CRITERIA_XML_ID,LOGIN_NAME,RTM.TEMPLATE_ID,  RTM.TEMPLATE_NAME FROM CUSTOM_REPORT_VIEWS " +
                     "INNER JOIN REPORT_TEMPLATE_MASTER AS RTM ON   RTM.TEMPLATE_ID= CUSTOM_REPORT_VIEWS.TEMPLATE_ID " +
                     "WHERE TYPE = " + iPriPub + "AND VIEW_OBJECTS=" + iViewObject + ") UNION (SELECT VIEW_NAME, TYPE,VIEW_ID, CRITERIA_XML_ID,LOGIN_NAME,QRTH.REPORT_TEMPLATE_ID AS TEMPLATE_ID,  QRTH.REPORT_TEMPLATE_NAME AS TEMPLATE_NAME FROM CUSTOM_REPORT_VIEWS " +
                    "LEFT OUTER JOIN QBR_RPT_TEMPLATE_HDR AS QRTH ON   QRTH.REPORT_TEMPLATE_ID= CUSTOM_REPORT_VIEWS.TEMPLATE_ID " +
                    "WHERE TYPE = " + iPriPub + "AND VIEW_OBJECTS=" + iViewObject + " AND NOT EXISTS (SELECT 1 FROM REPORT_TEMPLATE_MASTER AS RTM2 WHERE RTM2.TEMPLATE_ID = CUSTOM_REPORT_VIEWS.TEMPLATE_ID)) ORDER BY VIEW_NAME ";
                }
                else
                {
                    asSQL[0] = "*,(SELECT VIEW_NAME, TYPE,VIEW_ID, CRITERIA_XML_ID,LOGIN_NAME,RTM.TEMPLATE_ID,  RTM.TEMPLATE_NAME FROM CUSTOM_REPORT_VIEWS " +
                    "INNER JOIN REPORT_TEMPLATE_MASTER AS RTM ON   RTM.TEMPLATE_ID= CUSTOM_REPORT_VIEWS.TEMPLATE_ID " +
                    "WHERE TYPE = " + iPriPub + "AND VIEW_OBJECTS=" + iViewObject + " AND LOGIN_NAME =  N'" + oTools.CompileSQL(oTools.LoginName) + "') UNION (SELECT VIEW_NAME, TYPE,VIEW_ID, CRITERIA_XML_ID,LOGIN_NAME,QRTH.REPORT_TEMPLATE_ID AS TEMPLATE_ID,  QRTH.REPORT_TEMPLATE_NAME AS TEMPLATE_NAME FROM CUSTOM_REPORT_VIEWS " +
                    "LEFT OUTER JOIN QBR_RPT_TEMPLATE_HDR AS QRTH ON   QRTH.REPORT_TEMPLATE_ID= CUSTOM_REPORT_VIEWS.TEMPLATE_ID " +
                    "WHERE TYPE = " + iPriPub + "AND VIEW_OBJECTS=" + iViewObject + " AND LOGIN_NAME =  N'" + oTools.CompileSQL(oTools.LoginName) + "' AND NOT EXISTS (SELECT 1 FROM REPORT_TEMPLATE_MASTER AS RTM2 WHERE RTM2.TEMPLATE_ID = CUSTOM_REPORT_VIEWS.TEMPLATE_ID)) ORDER BY VIEW_NAME ";

                }

                // GetData fills oDsViews through ref and returns 1 on success; any other value is
                // raised with its message.
                iError = oTools.GetData(oTools.Native, asSQL, ref oDsViews, ref sErrMsg);
                if (iError != 1)
                    throw new Exception(sErrMsg);

                if (oDsViews == null || oDsViews.Tables.Count == 0)
                    return;

                // Keying on CRITERIA_XML_ID makes each row's document id unique in the table,
                // matching the tree list's KeyFieldName. Duplicate ids from the query would throw
                // here and be shown by the catch.
                oDsViews.Tables[0].PrimaryKey = new DataColumn[] { oDsViews.Tables[0].Columns["CRITERIA_XML_ID"] };
                // Only the public list moves focus to its first node after binding. That fires
                // FocusedNodeChanged and fills the text boxes. The private list leaves focus to
                // the user.
                if (iPriPub == Convert.ToInt32(View.Public))
                {
                    xtlPublicView.ClearNodes();
                    xtlPublicView.DataSource = oDsViews.Tables[0].DefaultView;
                    xtlPublicView.KeyFieldName = "CRITERIA_XML_ID";
                    if (xtlPublicView.Nodes.Count > 0)
                        xtlPublicView.FocusedNode = xtlPublicView.Nodes.FirstNode;
                }
                if (iPriPub == Convert.ToInt32(View.Private))
                {
                    xtlPrivate.ClearNodes();
                    xtlPrivate.DataSource = oDsViews.Tables[0].DefaultView;
                    xtlPrivate.KeyFieldName = "CRITERIA_XML_ID";
                }
            }
            catch (Exception oEx)
            {
                try{oTools.ErrorLog(oEx.ToString(), oEx.Message, "", this.Name, "Reports");}catch{}
                MessageBox.Show(oTools.GetMessage("Failed to fill view.", 2100068, true) + "\n\n" + oEx.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }
        /// <summary>
        /// Deletes the selected view on the active tab. On the Public tab the user must have admin
        /// access (GetAdminAccess returns 1) or be the row's LOGIN_NAME; on the Private tab the
        /// user must be the creator. The user confirms with No as the default, then the stored
        /// document, the database row and the tree list node are removed, in that order.
        /// </summary>
        private void DeleteView()
        {
            int iError = 0;
            string sErrMsg = "";
            string sViewName = "";
            string[] asSQL = new string[1];
            string[] asRes = new string[1];
            int iCritId = -1;

            WSecurity.Tools oSecTool = new WSecurity.Tools(ref oTools);

            try
            {
                if (tcSave.SelectedTab == tpPublic)
                {
                    if (xtlPublicView.Selection[0] != null)
                    {
                        if (oSecTool.GetAdminAccess(oTools.LoginName.ToString(), ref sErrMsg).Equals(1) || oTools.LoginName.ToString().Equals(xtlPublicView.Selection[0]["LOGIN_NAME"].ToString()))
                        {
                            if (MessageBox.Show(this, oTools.GetMessage("Are you sure to Delete the view ?", 2100069, false), oTools.ApplicationName, MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button2) == DialogResult.No)
                                return;

                            sViewName = xtlPublicView.Selection[0]["VIEW_NAME"].ToString();
                            // iError holds the selected view's document id (CRITERIA_XML_ID) from
                            // here on, not an error code.
                            iError = Convert.ToInt32(xtlPublicView.Selection[0]["CRITERIA_XML_ID"].ToString());
                        }
                        else
                        {
                            throw new Exception(oTools.GetMessage("You cannot delete the view.Only creator or Admin user can delete it .", 2100070, true));
                        }
                    }
                    else
                    {
                        throw new Exception(oTools.GetMessage("Select a view to delete.", 2100070, true));
                    }
                }
                else if (tcSave.SelectedTab == tpPrivate)
                {
                    if (xtlPrivate.Selection[0] != null)
                    {
                        if (oTools.LoginName.ToString().Equals(xtlPrivate.Selection[0]["LOGIN_NAME"].ToString()))
                        {
                            if (MessageBox.Show(this, oTools.GetMessage("Are you sure to Delete the view?", 2100069, false), oTools.ApplicationName, MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button2) == DialogResult.No)
                                return;
                            sViewName = xtlPrivate.Selection[0]["VIEW_NAME"].ToString();
                            iError = Convert.ToInt32(xtlPrivate.Selection[0]["CRITERIA_XML_ID"].ToString());
                        }
                        else
                        {
                            throw new Exception(oTools.GetMessage("You cannot delete the view.Only creator can delete it .", 2100070, true));
                        }
                    }
                    else
                    {
                        throw new Exception(oTools.GetMessage("Select a view to delete.", 2100070, true));
                    }
                }

                Utilities.DocumentTools oDocTool = new Utilities.DocumentTools(ref oTools);
                // Remove_File returns 1 on success. The message "Failed to get the file details"
                // is tolerated, so a view whose document is already gone can still have its row
                // deleted.
                iCritId = oDocTool.Remove_File(iError, ref sErrMsg);

                if (iCritId != 1 && sErrMsg != "Failed to get the file details")
                    throw new Exception(sErrMsg);

                // Deletes by document id, the same value used as the local primary key.
                asSQL[0] = "DELETE FROM CUSTOM_REPORT_VIEWS WHERE CRITERIA_XML_ID = " + iError;
                iCritId = oTools.ExecuteSQL(oTools.Native, asSQL, ref asRes, ref sErrMsg);

                if (iCritId != 1)
                    throw new Exception(sErrMsg);

                txtView_Name.Text = "";

                // Removes the node from the bound list instead of reloading, and EndCurrentEdit
                // commits that removal to the data source.
                if (tcSave.SelectedTab == tpPublic)
                {
                    xtlPublicView.DeleteNode(xtlPublicView.Selection[0]);
                    xtlPublicView.EndCurrentEdit();
                }
                else if (tcSave.SelectedTab == tpPrivate)
                {
                    xtlPrivate.DeleteNode(xtlPrivate.Selection[0]);
                    xtlPrivate.EndCurrentEdit();
                }
            }
            catch (Exception oEx)
            {
                try{oTools.ErrorLog(oEx.ToString(), oEx.Message, "", this.Name, "Reports");}catch{}
                MessageBox.Show(oTools.GetMessage("Failed to delete view.", 2100073, true) + "\n\n" + oEx.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }
        /// <summary>
        /// Overwrites the selected view's stored document with the current layout file and updates
        /// its TYPE and TEMPLATE_ID. Permission rules and confirmation match DeleteView. The
        /// document id and name come from the selected row, not from txtView_Name, so the view
        /// keeps its name. The list is then reloaded for the same tab.
        /// </summary>
        private void ReplaceView()
        {
            int iError = -1;
            int iCurView = 0;
            int iType = 0;
            string sErrMsg = "";
            string sViewName = "";
            string sMoifiedFileName = "";
            WSecurity.Tools oSecTool = new WSecurity.Tools(ref oTools);
            int iTempID = 0;

            string[] asSQL = new string[2];
            string[] asRes = new string[2];
            Utilities.DocumentTools oDocTool = new Utilities.DocumentTools(ref oTools);
            try
            {
                // The text box only has to be non-empty; its contents are not written anywhere.
                if (oTools.CompileSQL(txtView_Name.Text.ToString()).Equals(string.Empty))
                {
                    throw new Exception(oTools.GetMessage("Cannot replace the View without View name.", 2100072, true));
                }
                if (tcSave.SelectedTab == tpPublic)
                {
                    iType = Convert.ToInt32(View.Public);
                    if (xtlPublicView.Selection[0] != null)
                    {
                        if (oSecTool.GetAdminAccess(oTools.LoginName.ToString(), ref sErrMsg).Equals(1) || oTools.LoginName.ToString().Equals(xtlPublicView.Selection[0]["LOGIN_NAME"].ToString()))
                        {
                            if (MessageBox.Show(this, oTools.GetMessage("Are you sure to Replace this view?", 2100075, false), oTools.ApplicationName, MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button2) == DialogResult.No)
                                return;
                            sViewName = xtlPublicView.Selection[0]["VIEW_NAME"].ToString();
                            iCurView = Convert.ToInt32(xtlPublicView.Selection[0]["CRITERIA_XML_ID"].ToString());
                        }
                        else
                        {
                            throw new Exception(oTools.GetMessage("You cannot replace the view.Only creator or Admin user can replace it .", 2100070, true));
                        }
                    }
                    else
                    {
                        throw new Exception(oTools.GetMessage("Select a view to replace.", 2100072, true));
                    }
                }
                else if (tcSave.SelectedTab == tpPrivate)
                {
                    iType = Convert.ToInt32(View.Private);
                    if (xtlPrivate.Selection[0] != null)
                    {
                        if (oTools.LoginName.ToString().Equals(xtlPrivate.Selection[0]["LOGIN_NAME"].ToString()))
                        {
                            if (MessageBox.Show(this, oTools.GetMessage("Are you sure to Replace the view?", 2100075, false), oTools.ApplicationName, MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button2) == DialogResult.No)
                                return;
                            sViewName = xtlPrivate.Selection[0]["VIEW_NAME"].ToString();
                            iCurView = Convert.ToInt32(xtlPrivate.Selection[0]["CRITERIA_XML_ID"].ToString());
                        }
                        else
                        {
                            throw new Exception(oTools.GetMessage("You cannot replace the view.Only creator can replace it .", 2100070, true));
                        }
                    }
                    else
                    {
                        throw new Exception(oTools.GetMessage("Select a view to replace.", 2100072, true));
                    }
                }

                sMoifiedFileName = sFilePath;
                if (!System.IO.File.Exists(sMoifiedFileName))
                    throw new Exception(oTools.GetMessage("Failed to copy the view layout file.", 2100077, true));

                if (iViewObject == 0)
                {
                    // Unlike SaveView, the name comes from the stored VIEW_NAME, and CompileSQL is
                    // applied after the suffix is added. The placeholder-per-kind mapping is the
                    // same as in SaveView.
                    sMoifiedFileName = sMoifiedFileName.Replace("CurrentTemplateView", oTools.CompileSQL(sViewName + "_REPORT"));
                }
                if (1 == iViewObject)
                {
                    sMoifiedFileName = sMoifiedFileName.Replace("CurrentLRADPView", oTools.CompileSQL(sViewName + "_REPORT_LRDP"));
                }
                if (2 == iViewObject)
                {
                    sMoifiedFileName = sMoifiedFileName.Replace("CurrentLPRView", oTools.CompileSQL(sViewName + "_REPORT_LPRV"));
                }
                if (4 == iViewObject)
                {
                    sMoifiedFileName = sMoifiedFileName.Replace("CurrentOverDueDocView", oTools.CompileSQL(sViewName + "_REPORT_ODD"));
                }
                if (3 == iViewObject)
                {
                    sMoifiedFileName = sMoifiedFileName.Replace("CurrentDocStatusView", oTools.CompileSQL(sViewName + "_REPORT_STAT"));
                }
                if (5 == iViewObject)
                {
                    sMoifiedFileName = sMoifiedFileName.Replace("CurrentSQUADView", oTools.CompileSQL(sViewName + "_REPORT_SQUAD"));
                }
                if (6 == iViewObject)
                {
                    sMoifiedFileName = sMoifiedFileName.Replace("CurrentVENDOCSTATUSView", oTools.CompileSQL(sViewName + "_REPORT_VENDOR"));
                }
                if (7 == iViewObject)
                {
                    sMoifiedFileName = sMoifiedFileName.Replace("CurrentCorrespondance", oTools.CompileSQL(sViewName + "_REPORT_CORRES"));
                }

                if (8 == iViewObject)
                {
                    sMoifiedFileName = sMoifiedFileName.Replace("CurrentPROJECTSTATUSView", oTools.CompileSQL(sViewName + "_PROJECT_STATUS"));
                }


                System.IO.File.Copy(sFilePath, sMoifiedFileName, true);
                // Replace_File swaps the content of the existing document id, so CRITERIA_XML_ID
                // stays the same and the database row needs no new key.
                iError = oDocTool.Replace_File(iCurView, sMoifiedFileName, ref sErrMsg);

                if (iError != 1)
                    throw new Exception(sErrMsg);

                // The Tag is set from the row's TEMPLATE_ID or cleared to "" by btnClear. An empty
                // Tag keeps iTempID at 0, which stores no template.
                if(txtTemplate.Tag.ToString()!=string.Empty)
                    iTempID = Convert.ToInt32(txtTemplate.Tag.ToString());

                // For example, a public view with template 5 and document 17 gives "UPDATE
                // CUSTOM_REPORT_VIEWS SET TYPE=0,TEMPLATE_ID=5 WHERE CRITERIA_XML_ID=17". For a
                // private view, the LOGIN_NAME condition is placed before the id test.
                asSQL[0] = "UPDATE CUSTOM_REPORT_VIEWS SET TYPE=" + iType + ",TEMPLATE_ID=" + iTempID.ToString() + " WHERE " + (iType == Convert.ToInt32(View.Public) ? "" : "LOGIN_NAME= N'" + oTools.CompileSQL(oTools.LoginName) + "' AND ") +
                    "CRITERIA_XML_ID=" + iCurView;
                iError = oTools.ExecuteSQL(oTools.Native, asSQL, ref asRes, ref sErrMsg);
                if (iError != 1)
                    throw new Exception(sErrMsg);

                MessageBox.Show(oTools.GetMessage("View replaced successfully", 2100071, false), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

                // Re-queries so the list shows the updated template name.
                FillViews(iType);
            }
            catch (Exception oEx)
            {
                try{oTools.ErrorLog(oEx.ToString(), oEx.Message, "", this.Name, "Reports");}catch{}
                MessageBox.Show(oTools.GetMessage("Failed to Replace the  View.", 2100078, true) + "\n\n" + oEx.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// Opens the selected view for the caller. It takes the row's document id and template id,
        /// copies the stored document to a fixed cache file, reads that XML into oDsViewXml, and
        /// closes. If any step throws, the message is shown and the form stays open.
        /// </summary>
        private void OpenView()
        {
            int iError = -1;
            string sPath = string.Empty;
            string sErrMsg = string.Empty;
            int iCritId = -1;
            frmExpiditingNewRpt oFrm = new frmExpiditingNewRpt(ref oTools);
            Utilities.DocumentTools oDocTool = new Utilities.DocumentTools(ref oTools);
            try
            {
                if (tcSave.SelectedTab == tpPublic)
                {
                    iError = Convert.ToInt32(xtlPublicView.Selection[0]["CRITERIA_XML_ID"].ToString());
                    // DataRow values convert to "" when DBNull, so a view with no matching
                    // template leaves iMappingId unchanged.
                    if (xtlPublicView.Selection[0]["TEMPLATE_ID"].ToString() != null && xtlPublicView.Selection[0]["TEMPLATE_ID"].ToString() != string.Empty)
                    {
                        iMappingId = Convert.ToInt32(xtlPublicView.Selection[0]["TEMPLATE_ID"].ToString());
                    }
                }
                else
                {
                    iError = Convert.ToInt32(xtlPrivate.Selection[0]["CRITERIA_XML_ID"].ToString());
                    if (xtlPrivate.Selection[0]["TEMPLATE_ID"].ToString() != null && xtlPrivate.Selection[0]["TEMPLATE_ID"].ToString() != string.Empty)
                    {
                        iMappingId = Convert.ToInt32(xtlPrivate.Selection[0]["TEMPLATE_ID"].ToString());
                    }
                }

                // The stale cache file is deleted first. If the copy then writes nothing, ReadXml
                // fails instead of loading an earlier view.
                sPath = oTools.LocalUserAppDataPath + @"\Cache\ResultView.xml";
                if (System.IO.File.Exists(sPath))
                    System.IO.File.Delete(sPath);
                // sPath is passed by ref, and ReadXml reads whatever path Copy_File leaves in it.
                // The return code is not checked, so a failed copy shows up as a ReadXml error.
                iCritId = oDocTool.Copy_File(iError, ref sPath, ref sErrMsg);

                // ReadXml loads into the existing oDsViewXml, which may be the caller's DataSet,
                // and AcceptChanges marks the loaded rows as unchanged.
                oDsViewXml.ReadXml(sPath);
                oDsViewXml.AcceptChanges();
                this.Close();
            }
            catch (Exception oEx)
            {
                try{oTools.ErrorLog(oEx.ToString(), oEx.Message, "", this.Name, "Reports");}catch{}
                sErrMsg = oEx.Message;
                MessageBox.Show(sErrMsg, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// Parameterless void signature used to bind SaveView and FillText, both directly and by
        /// name through reflection.
        /// </summary>
        public delegate void DeleFillText();

        /// <summary>
        /// Copies the selected row's view name, template name and template id into the input boxes
        /// for the active tab. Nothing changes when the tab's selection is null.
        /// </summary>
        private void FillText()
        {
            if (tcSave.SelectedTab == tpPublic)
            {
                if (xtlPublicView.Selection[0] != null)
                {
                    txtView_Name.Text = xtlPublicView.Selection[0]["VIEW_NAME"].ToString();
                    txtTemplate.Text = xtlPublicView.Selection[0]["TEMPLATE_NAME"].ToString();
                    txtTemplate.Tag = xtlPublicView.Selection[0]["TEMPLATE_ID"].ToString();
                }
            }
            if (tcSave.SelectedTab == tpPrivate)
            {
                if (xtlPrivate.Selection[0] != null)
                {
                    txtView_Name.Text = xtlPrivate.Selection[0]["VIEW_NAME"].ToString();
                    txtTemplate.Text = xtlPrivate.Selection[0]["TEMPLATE_NAME"].ToString();
                    txtTemplate.Tag = xtlPrivate.Selection[0]["TEMPLATE_ID"].ToString();
                }
            }
        }

        /// <summary>
        /// DeleteView handles its own errors; this catch only logs anything that escapes.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            try
            {

                DeleteView();
            }
            catch (Exception oEx)
            {
                try{oTools.ErrorLog(oEx.ToString(), oEx.Message, "btnDelete_Click", this.Name, "Reports");}catch{}
            }
        }

        /// <summary>
        /// ReplaceView reports its own failures; this catch only logs.
        /// </summary>
        private void btnReplace_Click(object sender, EventArgs e)
        {
            try
            {
                ReplaceView();
            }
            catch (Exception oEx)
            {
                try{oTools.ErrorLog(oEx.ToString(), oEx.Message, "btnReplace_Click", this.Name, "Reports");}catch{}
            }
        }

        /// <summary>
        /// Clicking the private tab page reloads its list, in addition to the reload on tab change.
        /// </summary>
        private void tpPrivate_Click(object sender, EventArgs e)
        {
            try
            {
                FillViews(Convert.ToInt32(View.Private));
            }
            catch (Exception oEx)
            {
                try{oTools.ErrorLog(oEx.ToString(), oEx.Message, "tpPrivate_Click", this.Name, "Reports");}catch{}
            }
        }

        /// <summary>
        /// Clears the inputs and reloads the list for the newly selected tab, so oDsViews always
        /// matches the visible tab. Exceptions here are swallowed without logging.
        /// </summary>
        private void tcSave_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                txtTemplate.Text = string.Empty;
                txtView_Name.Text = string.Empty;

                if (tcSave.SelectedTab == tpPublic)
                {
                    FillViews(Convert.ToInt32(View.Public));
                }
                if (tcSave.SelectedTab == tpPrivate)
                {
                    FillViews(Convert.ToInt32(View.Private));
                }
            }
            catch
            {

            }
        }

        private void xtlPublicView_SelectionChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Fills the name and template name but not txtTemplate.Tag; the Tag is set by the
        /// FocusedNodeChanged and Click handlers.
        /// </summary>
        private void xtlPrivate_SelectionChanged(object sender, EventArgs e)
        {
            try
            {
                if (xtlPrivate.Selection[0] != null)
                {
                    txtView_Name.Text = xtlPrivate.Selection[0]["VIEW_NAME"].ToString();
                    txtTemplate.Text = xtlPrivate.Selection[0]["TEMPLATE_NAME"].ToString();
                }
            }
            catch (Exception oEx)
            {
                try{oTools.ErrorLog(oEx.ToString(), oEx.Message, "xtlPrivate_SelectionChanged", this.Name, "Reports");}catch{}
            }

        }

        /// <summary>
        /// Reads Selection[0] rather than e.Node, so the boxes show the selected row, including the
        /// first node focused by FillViews.
        /// </summary>
        private void xtlPublicView_FocusedNodeChanged(object sender, DevExpress.XtraTreeList.FocusedNodeChangedEventArgs e)
        {
            try
            {
                if (xtlPublicView.Selection[0] != null)
                {
                    txtView_Name.Text = xtlPublicView.Selection[0]["VIEW_NAME"].ToString();
                    txtTemplate.Text = xtlPublicView.Selection[0]["TEMPLATE_NAME"].ToString();
                    txtTemplate.Tag = xtlPublicView.Selection[0]["TEMPLATE_ID"].ToString();
                }
            }
            catch (Exception oEx)
            {
                try{oTools.ErrorLog(oEx.ToString(), oEx.Message, "xtlPublicView_FocusedNodeChanged", this.Name, "Reports");}catch{}
            }
        }

        /// <summary>
        /// Same as the public handler; this is where the private list sets txtTemplate.Tag when the
        /// focus moves.
        /// </summary>
        private void xtlPrivate_FocusedNodeChanged(object sender, DevExpress.XtraTreeList.FocusedNodeChangedEventArgs e)
        {
            try
            {
                if (xtlPrivate.Selection[0] != null)
                {
                    txtView_Name.Text = xtlPrivate.Selection[0]["VIEW_NAME"].ToString();
                    txtTemplate.Text = xtlPrivate.Selection[0]["TEMPLATE_NAME"].ToString();
                    txtTemplate.Tag = xtlPrivate.Selection[0]["TEMPLATE_ID"].ToString();
                }
            }
            catch (Exception oEx)
            {
                try{oTools.ErrorLog(oEx.ToString(), oEx.Message, "xtlPrivate_FocusedNodeChanged", this.Name, "Reports");}catch{}
            }

        }

        /// <summary>
        /// Resets the Tag to "", so ReplaceView then stores TEMPLATE_ID 0 and SaveView falls back
        /// to 0 on empty text.
        /// </summary>
        private void btnClear_Click(object sender, EventArgs e)
        {
            try
            {
                txtView_Name.Text = string.Empty;
                txtTemplate.Text = string.Empty;
                txtTemplate.Tag = "";
            }
            catch (Exception oEx)
            {
                try{oTools.ErrorLog(oEx.ToString(), oEx.Message, "btnClear_Click", this.Name, "Reports");}catch{}
            }

        }

        /// <summary>
        /// OpenView shows its own errors; this catch only logs.
        /// </summary>
        private void btnOpen_Click(object sender, EventArgs e)
        {
            try
            {
                OpenView();
            }
            catch (Exception oEx)
            {
                try{oTools.ErrorLog(oEx.ToString(), oEx.Message, "btnOpen_Click", this.Name, "Reports");}catch{}
            }

        }
        /// <summary>
        /// Cancel button inside the open panel, shown only when sMode is not "Save".
        /// </summary>
        private void btnCancel1_Click(object sender, EventArgs e)
        {
            try
            {
                Close();
            }
            catch (Exception oEx)
            {
                try{oTools.ErrorLog(oEx.ToString(), oEx.Message, "btnCancel1_Click", this.Name, "Reports");}catch{}
            }
        }

        /// <summary>
        /// Double-click opens a view only in "Open" mode; in Save mode it does nothing.
        /// </summary>
        private void xtlPublicView_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                if (sMode.Equals("Open"))
                {
                    OpenView();
                }
            }
            catch (Exception oEx)
            {
                try{oTools.ErrorLog(oEx.ToString(), oEx.Message, "xtlPublicView_DoubleClick", this.Name, "Reports");}catch{}
            }
        }

        private void xtlPrivate_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                if (sMode.Equals("Open"))
                {
                    OpenView();
                }
            }
            catch (Exception oEx)
            {
                try{oTools.ErrorLog(oEx.ToString(), oEx.Message, "xtlPrivate_DoubleClick", this.Name, "Reports");}catch{}
            }

        }

        /// <summary>
        /// Calls FillText through a directly constructed delegate; this has the same effect as
        /// calling it.
        /// </summary>
        private void xtlPublicView_Click(object sender, EventArgs e)
        {
            try
            {
                DeleFillText oDele = new DeleFillText(FillText);
                oDele.Invoke();
            }
            catch (Exception oEx)
            {
                try{oTools.ErrorLog(oEx.ToString(), oEx.Message, "xtlPublicView_Click", this.Name, "Reports");}catch{}
            }
        }

        /// <summary>
        /// Binds FillText by name. Because throwOnBindFailure is false, a rename makes
        /// CreateDelegate return null, and the resulting exception is logged.
        /// </summary>
        private void xtlPrivate_Click(object sender, EventArgs e)
        {
            try
            {
                Delegate FillText;
                FillText = Delegate.CreateDelegate(typeof(DeleFillText), this, "FillText", false);
                FillText.DynamicInvoke();
            }
            catch (Exception oEx)
            {
                try{oTools.ErrorLog(oEx.ToString(), oEx.Message, "xtlPrivate_Click", this.Name, "Reports");}catch{}
            }
        }
    }
}
