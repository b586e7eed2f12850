/*
 * Shows one stored mail by its id and lets the user resend it. On load, the mail header,
 * recipients and attachment details are read from the database through the shared Tools object
 * into fields and read-only controls, and the attachments are bound to the grid. Later handlers
 * reuse that loaded state: btnGoToObj reads the loaded row, and btnSend sends the loaded body,
 * priority, object and attachments to the recipients typed or picked in the resend panel. The To
 * and CC picker buttons keep their selections in form-level datasets between clicks. Load must
 * have run before these handlers can use the mail data.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Reflection;
using Shared;
using Search;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.Utils;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraEditors.ViewInfo;
using Utilities;
using NucleusEnumerators = Shared.NucleusEnumerators;

namespace Reports
{
    public partial class frmMailDetails : Form
    {
        // Variables
        private int iRet, k;
        /// <summary>
        /// Shared tools object handed in by the constructors; every query, SQL execution, error log
        /// and message lookup in this form goes through it. The parameterless constructor leaves it
        /// unset.
        /// </summary>
        private Tools oTools;
        /// <summary>
        /// imailid is the id of the mail on display and filters every query here. operationid is
        /// read from the mail row in Load and written onto the resent mail's row in btnSend.
        /// </summary>
        private int imailid,iobjecttype, iobjtype,i,num, operationid;
        /// <summary>
        /// Parsed from the mail row with int.TryParse, so each stays 0 when the column is empty or
        /// not numeric.
        /// </summary>
        private int priority, objectid;
        /// <summary>
        /// odrs holds the Load query result that btnGoToObj reads again. odsattach holds the
        /// attachment rows: it is the grid source, it decides whether the context menu opens, and
        /// it is passed as the attachment set on resend. odsuserto and odsusercc keep the picked To
        /// and CC users between clicks.
        /// </summary>
        private DataSet ods, odrs, odsr, odsmail = new DataSet(), odsattach = new DataSet(), odsuserto = new DataSet(),odsto = new DataSet(),odsusercc = new DataSet() , oDsatt = new DataSet() ;
        private int newmailid;
        private string[] rsErr = new string[1], usersto = new string[100], usersfrom = new string[100], sErr = new string[1],sSQL = new string[3], sstatus = new string[3];
        private MailTools objmail = null;
        Shared.Enumerators.Mail.ExternalMailList emailFrom = (Shared.Enumerators.Mail.ExternalMailList)0;
        /// <summary>
        /// Load uses slot 0 of ssql; btnSend overwrites slot 0 and blanks slot 1.
        /// </summary>
        private string[] err = new string[1], ssql = new string[12];
        /// <summary>
        /// From, Subject and Message are captured from the mail row in Load; btnSend replaces
        /// Subject with the text of txtSub before sending. rsEr receives the error text from
        /// SendMail.
        /// </summary>
        private string From = string.Empty, Subject = string.Empty, Message = string.Empty, objectype = string.Empty, rsEr=string.Empty;
        /// <summary>
        /// srmodule is the calling module's name. It selects the follow-up dialog in btnGoToObj and
        /// whether a resend copies sub-object links. srsento is set only by the four-argument
        /// constructor.
        /// </summary>
        private string srmodule ,srsento = string.Empty;
        int flag = 0;
        DataSet od = new DataSet();
        string error = string.Empty;
        DataSet osql = new DataSet();
        string serro = string.Empty;

        #region Constructor

        /// <summary>
        /// Builds the controls only; oTools, imailid and srmodule keep their default values.
        /// </summary>
        public frmMailDetails()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The ref parameters are only read here, so the caller's variables are never changed by
        /// this form.
        /// </summary>
        public frmMailDetails(ref Shared.Tools rotools, ref int irmailid, string smodule)
        {
            InitializeComponent();
            oTools = rotools;
            imailid = irmailid;
            srmodule = smodule;
        }
        
        /// <summary>
        /// Same as the three-argument constructor, and also stores sento in srsento.
        /// </summary>
        public frmMailDetails(ref Shared.Tools rotools, ref int irmailid, string sento, string smodule)
        {
            InitializeComponent();
            oTools = rotools;
            imailid = irmailid;
            srsento = sento;
            srmodule = smodule;
        }
        #endregion

        #region Procedures and Functions

        /// <summary>
        /// Sets the collapsed size, reads the mail joined to its recipient row, fills the read-only
        /// fields and the values used for resending, then loads the attachment details and binds
        /// them. Any exception, including one thrown by GetMailDetails, is logged and skips the
        /// rest of the method.
        /// </summary>
        private void frmMailDetails_Load(object sender, EventArgs e)
        {
            try
            {
               int r;

                r = -1;
                // 883x430 is the same collapsed size that llblSendMail_LinkClicked restores when
                // the resend panel is hidden.
                Size = new System.Drawing.Size(883, 430);
                string[] s = new string[1];

                // The inner join returns one row per MAIL_TO_USERS row, and only row 0 is read, so
                // only the first recipient row's MAIL_TO and EXT_MAIL_TO are shown. A mail with no
                // MAIL_TO_USERS row returns no rows.
                ssql[0] = "*,SELECT MB.*,MU.MAIL_TO,MU.EXT_MAIL_TO FROM MAIL_BOX MB  INNER JOIN MAIL_TO_USERS MU ON MU.MAIL_ID=MB.MAIL_ID"
                          + " WHERE MB.MAIL_ID=" + imailid;
                r = oTools.GetData(oTools.Native, ssql, ref odrs, ref error);
                // The message box appears only when GetData returns -1; an empty result leaves
                // every field blank with no message.
                if (r != -1)
                {
                    if (odrs != null && odrs.Tables.Count > 0 && odrs.Tables[0].Rows.Count > 0)
                    {
                        txtFrom.Text = odrs.Tables[0].Rows[0]["MAIL_FROM"].ToString();
                        txtSubject.Text = odrs.Tables[0].Rows[0]["SUBJECT"].ToString();
                        txtSub.Text = odrs.Tables[0].Rows[0]["SUBJECT"].ToString();
                        txtbody.Text = odrs.Tables[0].Rows[0]["MESSAGE"].ToString();

                        From = odrs.Tables[0].Rows[0]["MAIL_FROM"].ToString();
                        Subject = odrs.Tables[0].Rows[0]["SUBJECT"].ToString();
                        Message = odrs.Tables[0].Rows[0]["MESSAGE"].ToString();
                        int.TryParse(odrs.Tables[0].Rows[0]["PRIORITY"].ToString(), out priority);
                        // OBJECT_TYPE is kept both as raw text, which btnSend feeds to
                        // Enum.TryParse, and as an integer in iobjecttype.
                        objectype = odrs.Tables[0].Rows[0]["OBJECT_TYPE"].ToString();
                        int.TryParse(odrs.Tables[0].Rows[0]["OBJECT_ID"].ToString(), out objectid);
                        int.TryParse(odrs.Tables[0].Rows[0]["OBJECT_TYPE"].ToString(), out iobjecttype);
                        int.TryParse(odrs.Tables[0].Rows[0]["OPERATION_ID"].ToString(), out operationid);
                        txtIntTo.Text = odrs.Tables[0].Rows[0]["MAIL_TO"].ToString();
                        txtExtTo.Text = odrs.Tables[0].Rows[0]["EXT_MAIL_TO"].ToString();

                        // GetMailDetails replaces odsattach only when the mail has attachment
                        // rows; otherwise the empty dataset from the field initialiser stays.
                        GetMailDetails(imailid, ref odsmail, ref odsattach, ref error);
                        grdAttachMents.MainView=grdView;
                        // The grid is left unbound when there are no attachment rows;
                        // grdView_MouseUp makes the same check before it opens the context menu.
                        if (odsattach != null && odsattach.Tables.Count > 0 && odsattach.Tables[0].Rows.Count>0)
                        {
                            grdAttachMents.DataSource = odsattach.Tables[0].DefaultView;
                        }
                    }
                }
                else
                {
                    MessageBox.Show(@"No data available from MAIL_BOX table", oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }


                // The CWEIManager is built on the shared tools and initialised with the assembly
                // module name, the form name and the form itself passed as an object by reference.
                // The branch taken on a result of 1 is empty, so the result has no effect.
                Shared.CWEIManager CWEIM = null;
                object CWEIO = null;
                CWEIM = new Shared.CWEIManager(ref oTools);
                CWEIO = this;
                string CWEIErrMsg = string.Empty;
                if (CWEIM.Initialise(Assembly.GetExecutingAssembly().ManifestModule.Name, this.Name, ref CWEIO, ref CWEIErrMsg) == 1)
                {
                }
            }
            catch (Exception Ex)
            {
                // Logging is wrapped in its own try so that a failure while logging cannot escape
                // the event handler.
                try
                {
                    oTools.ErrorLog(Ex.ToString(), Ex.Message, string.Empty, this.Name, "Freamework");
                }
                catch
                {
                }
            }
        }
        
        /// <summary>
        /// Writes one query into sSQL[iCount] for a single attachment row and does not run it. The
        /// query unions three sources for the row's id: DOC_INFO and DOC_INFO_REV rows at that
        /// internal revision that are linked to this mail, tagged DOCUMENT; DOC_INFO_ASSO rows,
        /// tagged SPECTER; and the FILE_INDEX row whose FILE_ID equals the id, tagged FILE. For
        /// example, idoc_id 42 and rev_no 3 on mail 7 give IDOC_ID=42, INT_REV_NO=3 and MAIL_ID=7
        /// in the document branches. sErr is never written.
        /// </summary>
        private int CreateSQLforDocDetails(ref string[] sSQL, DataRow odr, ref string sErr, int iCount)
        {
                try
                {
                    iRet = -1;

                    // This local i hides the field of the same name; it is the slot to write.
                    int i = iCount;
                    // Convert.ToInt32 throws on a DBNull value; the catch below turns that into a
                    // new exception.
                    int iDocID = Convert.ToInt32(odr["idoc_id"]);
                    int iRevNo = Convert.ToInt32(odr["rev_no"]);


                    // In the FILE branch the mail id sits in the LEFT JOIN condition, not in the
                    // WHERE clause, so the FILE_INDEX row is returned even when it is not attached
                    // to this mail; its WRENCH_DOC is then null.
                    sSQL[i] = "*,SELECT IDOC_ID,DOC_NO, REV_NO_VALUE,REV_NO, ORIGINAL_F_NAME, FILE_TYPE, DOC_DESCRIPTION, 'DOCUMENT' AS OBJECT_TYPE ,WRENCH_DOC "

                      +" FROM 	(SELECT DOC_INFO.IDOC_ID, DOC_NO, REV_NO_VALUE, REV_NO,ORIGINAL_F_NAME, FILE_TYPE, DOC_DESCRIPTION,WRENCH_DOC "
                      + " FROM DOC_INFO INNER JOIN FILE_INDEX ON FILE_INDEX.FILE_ID = DOC_INFO.FILE_ID "
                      + " INNER JOIN MAIL_ATTACHMENTS MA on MA.IDOC_ID=DOC_INFO.IDOC_ID "
                      + " WHERE (DOC_INFO.IDOC_ID =" + iDocID + ") AND (INT_REV_NO = " + iRevNo + ") AND (MA.MAIL_ID="+imailid+")" 

                      + " UNION "
                      + " SELECT DOC_INFO_REV.IDOC_ID,DOC_NO, REV_NO_VALUE,REV_NO, ORIGINAL_F_NAME, FILE_TYPE, DOC_DESCRIPTION  ,WRENCH_DOC "
                      + " FROM DOC_INFO_REV INNER JOIN FILE_INDEX ON FILE_INDEX.FILE_ID = DOC_INFO_REV.FILE_ID "
                      + " LEFT JOIN MAIL_ATTACHMENTS MA on MA.IDOC_ID=DOC_INFO_REV.IDOC_ID "
                      + " WHERE (DOC_INFO_REV.IDOC_ID = " + iDocID + ") AND (INT_REV_NO = " + iRevNo + ") AND (MA.MAIL_ID=" + imailid + "))" 
                      + " DOCS "

                      + " UNION ALL SELECT IDOC_ID, DOC_NO, REV_NO_VALUE,REV_NO, ORIGINAL_F_NAME, FILE_TYPE,  DOC_DESCRIPTION, 'SPECTER' AS OBJECT_TYPE ,'' as WRENCH_DOC "
          
                      + " FROM ( SELECT  DOC_ID_ASSO as IDOC_ID, LINK_OBJECT_TYPE AS DOC_NO ,REV_NO_VALUE='a', ''as REV_NO,ORIGINAL_F_NAME, "
                      + " LINK_OBJECT_TYPE AS FILE_TYPE, DESCRIPTION AS DOC_DESCRIPTION "
                      + " FROM DOC_INFO_ASSO  INNER JOIN FILE_INDEX ON FILE_INDEX.FILE_ID = DOC_INFO_ASSO.FILE_ID WHERE (DOC_ID_ASSO =" + iDocID + ") ) DOCS_ASSO "
                      + " UNION SELECT IDOC_ID, DOC_NO, REV_NO_VALUE, REV_NO,ORIGINAL_F_NAME, FILE_TYPE,DOC_DESCRIPTION, 'FILE' AS  OBJECT_TYPE ,WRENCH_DOC "
                      
                      + " FROM ( SELECT FILE_ID AS IDOC_ID, '' AS DOC_NO , REV_NO_VALUE='a' ,REV_NO, ORIGINAL_F_NAME AS  ORIGINAL_F_NAME,"
                      + " LAST_EDITED_BY AS FILE_TYPE,ORIGINAL_F_NAME AS DOC_DESCRIPTION,WRENCH_DOC FROM FILE_INDEX "
                      + " LEFT JOIN MAIL_ATTACHMENTS MA on MA.IDOC_ID=FILE_INDEX.FILE_ID AND MA.MAIL_ID=" + imailid + " "
                      + " WHERE (FILE_ID = " + iDocID + "))FILE_ASSO  ";

                    iRet = 1;

                }
                catch (Exception Ex)
                {
                    // Only the message text is carried into the new exception; the original stack
                    // trace is not kept.
                    throw new Exception(Ex.Message);
                }
                return iRet;
           
        }

       /// <summary>
       /// Runs three queries in one GetData call and expects table 0 to be the mail header, table 1
       /// the recipients and table 2 the attachment rows, in array order. If there are attachments,
       /// it builds one detail query per attachment, runs them as a batch, merges all result tables
       /// into one, and places it in a new odsAtt. The header and recipient tables are appended to
       /// the caller's odsMailDetails, which therefore must not be null.
       /// </summary>
       public int GetMailDetails(int iMailID, ref DataSet odsMailDetails, ref DataSet odsAtt, ref String sErr)
        {
            DataSet ods = new DataSet();
            iRet = -1;
            sErr = "";
            try
            {
                // Replaces the shared sSQL field; CreateSQLforDocDetails later writes into it by
                // reference.
                sSQL = new string[3];
                sSQL[0] = "*,SELECT MAIL_FROM AS MAILFROM, SUBJECT, MESSAGE, DATE_SENT, PRIORITY, HAS_ATTACHMENT, OBJECT_ID, OBJECT_TYPE,FROM_WS FROM MAIL_BOX WHERE (MAIL_ID = " + iMailID + ")";
                sSQL[1] = "*,SELECT MAIL_TO,mail_mode FROM MAIL_RECIPIENTS WHERE (MAIL_ID = " + iMailID + ")";
                sSQL[2] = "*,SELECT MAIL_ATTACHMENTS.IDOC_ID, MAIL_ATTACHMENTS.REV_NO, MAIL_ATTACHMENTS.MAIL_ID, MAIL_ATTACHMENTS.WRENCH_DOC, '' as DOC_DESCRIPTION, '' AS DOC_NO FROM MAIL_ATTACHMENTS WHERE (MAIL_ATTACHMENTS.MAIL_ID =" + iMailID + ")";

                iRet = oTools.GetData(oTools.Native, sSQL, ref ods, ref sErr);
                // A negative result is thrown with GetData's error text; the outer catch wraps it
                // again and keeps it as the inner exception.
                if (iRet < 0)
                    throw new Exception(sErr);

               
                DataSet odsdummy;
                DataSet ods1 = new DataSet();
                odsdummy = new DataSet();
                odsdummy = ods.Copy();

                if (ods.Tables[2].Rows.Count > 0)
                {
                    DataTable odtdummy = new DataTable();

                    odtdummy = ods.Tables[2].Copy();
                    // ods1 is passed by ref below, so GetData is relied on to assign the result
                    // dataset.
                    ods1 = null;

                    // Sized to the attachment count, so slot l receives the query for attachment
                    // row l.
                    sSQL = new string[odtdummy.Rows.Count];
                    int l = 0;
                    foreach (DataRow r in odtdummy.Rows)
                    {

                        iRet = CreateSQLforDocDetails(ref sSQL, r, ref sErr, l);
                        if (iRet < 0)
                        {
                            throw new Exception(sErr);
                        }
                        l++;
                    }

                    iRet = oTools.GetData(oTools.Native, sSQL, ref ods1, ref sErr);
                    if (iRet < 0)
                    {
                        throw new Exception(sErr);
                    }
                    if (ods1.Tables.Count > 0)
                    {
                        // Starts at table 1 and merges each non-empty table into table 0 by column
                        // name. With two attachments, table 1 is appended to table 0 and odsAtt
                        // receives one table holding rows for both. No primary key is set, so
                        // repeated rows are kept.
                        for (int j=1; j < ods1.Tables.Count;j++ )
                        {
                            if (ods1.Tables[j].Rows.Count > 0)
                            {
                                ods1.Tables[0].Merge(ods1.Tables[j]);
                                ods1.AcceptChanges();
                            }
                        }
                    }
                    if (ods1.Tables.Count > 0)
                    {
                        // odsAtt is replaced only when there were attachments; otherwise the
                        // caller's dataset is left untouched.
                        odsAtt = new DataSet();
                        odsAtt.Tables.Add(ods1.Tables[0].Copy());
                    }
                }
                // Copies are needed because a DataTable can belong to only one DataSet; adding
                // ods.Tables[0] itself would throw.
                odsMailDetails.Tables.Add(ods.Tables[0].Copy());
                odsMailDetails.Tables.Add(ods.Tables[1].Copy());

                iRet = 1;

            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
            return iRet;
        }

        #endregion

        #region Event

        /// <summary>
        /// Empty, but the designer subscribes it to txtToUsers.TextChanged, so removing it means
        /// removing that subscription too.
        /// </summary>
        private void textBox1_TextChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Empty; the designer subscribes it alongside LinkClicked, which does the real work.
        /// </summary>
        private void llblSendMail_Click(object sender, EventArgs e)
        {
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {  
            this.Close();
        }

        /// <summary>
        /// Reads the object type, object id and FROM_WS from the row loaded by Load, opens the
        /// object through GotoObject, and then, for the Print Manager or Scan Manager module, also
        /// opens that manager modally for the id. If Load found no rows, Rows[0] throws and the
        /// exception is only logged.
        /// </summary>
        private void btnGoToObj_Click(object sender, EventArgs e)
        {
            // Each value stays 0 when its column fails to parse.
            int r,s,ws;
            bool b=true;
            try
            {
              int.TryParse(odrs.Tables[0].Rows[0]["OBJECT_TYPE"].ToString(), out r);
              int.TryParse(odrs.Tables[0].Rows[0]["OBJECT_ID"].ToString(), out s);
              int.TryParse(odrs.Tables[0].Rows[0]["FROM_WS"].ToString(), out ws);
              // For object type 5 the mail's own id replaces the object id in every call below.
              if (r == 5)
              {
                  s = imailid;
              }
              oTools.GotoObject(this, r, s, ws);
                if (srmodule == "Print Manager")
                {

                    Document.frmPrintManager frmPrintManager = new Document.frmPrintManager(ref oTools, s);
                    // The dialog is passed to UIOperations.Load with b set to true, then centred
                    // and shown modally.
                    UIOperations.Load(frmPrintManager.Text, frmPrintManager, ref b);
                    frmPrintManager.StartPosition = FormStartPosition.CenterScreen;
                    frmPrintManager.BringToFront();
                    frmPrintManager.ShowDialog();
                }
                else if (srmodule == "Scan Manager")
                {

                    Document.frmScanManager frmScanManager = new Document.frmScanManager(ref oTools, s);
                    UIOperations.Load(frmScanManager.Text, frmScanManager, ref b);
                    frmScanManager.StartPosition = FormStartPosition.CenterScreen;
                    frmScanManager.BringToFront();
                    frmScanManager.ShowDialog();
                }
            }
            catch (Exception ex)
            {
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, string.Empty, this.Name, "Freamework");
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Turns commas into semicolons and validates the typed text into odsuserto, with separate
        /// addresses returned in sMailAddresses. It fills in user names from the USER_MASTER cache,
        /// opens the user picker, and then rewrites the box from the kept logins followed by those
        /// addresses. For example, picking alice and bob with sMailAddresses "x@y" gives
        /// "alice;bob;x@y". Empty text clears the earlier selection instead of validating.
        /// </summary>
        private void btnToUsers_Click(object sender, EventArgs e)
        {
            DataSet odsUsersTo = new DataSet();
            DataRow odr;
            string sMailAddresses = string.Empty;
            CacheManager oCache = new CacheManager(ref oTools);
            DataSet odsPrsToFromSel = new DataSet();
            odsPrsToFromSel = odsuserto.Copy();
            MailTools ovMail = new MailTools(ref oTools);
            string error = string.Empty;
            CommomSearch CSearch = new CommomSearch(ref oTools);
            DataColumn newColumn = null;
            iRet = -1;
            try
            {
                // To Users
                txtToUsers.Text = txtToUsers.Text.Replace(',', ';');

                // Validation needs both non-empty text and a non-empty CompileSQL result;
                // otherwise the else branch clears the earlier picks.
                if (txtToUsers.Text != string.Empty && oTools.CompileSQL(txtToUsers.Text.ToString()) != string.Empty)
                {
                    if (ovMail == null)
                        ovMail = new MailTools(ref oTools);

                    if (ovMail.ValidateLoginAndMailIdInList(txtToUsers.Text.ToString(), ref odsuserto, ref sMailAddresses, 0, "To", false, ref error) == -1)
                        throw new Exception(error);
                }
                else
                {
                    if (odsuserto != null && odsuserto.Tables.Count > 0 && odsuserto.Tables[0].Rows.Count > 0)
                    {
                        // Clear removes the rows but keeps the columns and any other tables in the
                        // dataset.
                        odsuserto.Tables[0].Clear();
                    }
                }

                if (odsuserto == null || odsuserto.Tables.Count == 0)
                    odsuserto.Tables.Add();

                if (!odsuserto.Tables[0].Columns.Contains("LOGIN_NAME"))
                {
                    newColumn = new DataColumn();
                    newColumn.ColumnName = "LOGIN_NAME";
                    newColumn.DataType = System.Type.GetType("System.String");
                    odsuserto.Tables[0].Columns.Add(newColumn);
                    odsuserto.AcceptChanges();
                }

                if (!odsuserto.Tables[0].Columns.Contains("USER_NAME"))
                {
                    newColumn = new DataColumn();
                    newColumn.ColumnName = "USER_NAME";
                    newColumn.DataType = System.Type.GetType("System.String");
                    odsuserto.Tables[0].Columns.Add(newColumn);
                    odsuserto.AcceptChanges();
                }

                // Keying on LOGIN_NAME lets rows be found by login. Setting the key throws if two
                // rows share a login, which lands in the catch and closes the form.
                odsuserto.Tables[0].PrimaryKey = new DataColumn[] { odsuserto.Tables[0].Columns["LOGIN_NAME"] };

                oCache.GetFromCache("USER_MASTER", ref odsUsersTo, ref error);

                odsUsersTo.Tables[0].PrimaryKey = new DataColumn[] { odsUsersTo.Tables[0].Columns["LOGIN_NAME"] };

                foreach (DataRow r in odsuserto.Tables[0].Rows)
                {
                    // Logins are trimmed before the lookup; a login missing from the cache keeps
                    // its current USER_NAME.
                    odr = odsUsersTo.Tables[0].Rows.Find(r["LOGIN_NAME"].ToString().Trim());

                    if (odr != null)
                    {
                        r["USER_NAME"] = odr["USER_NAME"].ToString().Trim();
                    }
                }

                odsuserto.AcceptChanges();

                // The picker edits odsuserto in place. A result of -1 ends the handler, showing a
                // message only when error text came back.
                iRet = CSearch.Get_SelectUsers(ref odsuserto, ref error, false);

                if (iRet == -1)
                {
                    if (error != string.Empty)
                        MessageBox.Show(oTools.GetMessage(WMsg.MsgManager.GetMessage("M_4297"), 1000017, true) + Environment.NewLine + error, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);

                    return;
                }

                // When the picker leaves no rows, the box keeps only the free addresses, or
                // becomes empty.
                if (odsuserto.Tables[0].Rows.Count == 0)
                {
                    if (sMailAddresses != string.Empty)
                        txtToUsers.Text = sMailAddresses.ToString();
                    else
                        txtToUsers.Text = "";

                    iRet = -1;
                    return;
                }
                txtToUsers.Text = "";

                int rCount = odsuserto.Tables[0].Rows.Count;
                // Rows marked 'D' are dropped by copying the filtered view into a new table. The
                // copy replaces table 0 only when something was filtered out, so a table count
                // lower than rCount means at least one deletion.
                odsuserto.Tables[0].DefaultView.RowFilter = "ROW_STATUS<>'D'";

                DataView dv = odsuserto.Tables[0].DefaultView;
                DataTable dt = dv.ToTable();
                int drCount = dt.Rows.Count;

                if (drCount < rCount)
                {
                    // Both tables are removed and re-added in order, so the filtered table stays
                    // at index 0 and the second table stays at index 1. ToTable does not copy the
                    // primary key, but it is set again on the next click.
                    if (odsuserto.Tables.Count == 2)
                    {
                        DataTable dt1 = odsuserto.Tables[1].Copy();
                        odsuserto.Tables.Remove(odsuserto.Tables[0]);
                        odsuserto.Tables.Remove(odsuserto.Tables[0]);
                        odsuserto.AcceptChanges();
                        odsuserto.Tables.Add(dt);
                        odsuserto.Tables.Add(dt1);
                        odsuserto.AcceptChanges();
                    }
                    else if (odsuserto.Tables.Count == 1)
                    {
                        odsuserto.Tables.Remove(odsuserto.Tables[0]);
                        odsuserto.AcceptChanges();
                        odsuserto.Tables.Add(dt);
                        odsuserto.AcceptChanges();
                    }
                }

                // Each login gets a trailing semicolon, and the last one is cut off below, so
                // "alice;bob;" becomes "alice;bob".
                for (int i = 0; i < odsuserto.Tables[0].Rows.Count; i++)
                {
                    txtToUsers.Text += odsuserto.Tables[0].Rows[i]["LOGIN_NAME"].ToString() + ";";
                }

                if (!txtToUsers.Text.ToString().Equals(""))
                {
                    string tmp = txtToUsers.Text.ToString();
                    txtToUsers.Text = tmp.Substring(0, tmp.Length - 1);
                }

                if (!sMailAddresses.Equals("") && !txtToUsers.Text.ToString().Equals(""))
                {
                    txtToUsers.Text += ";" + sMailAddresses.ToString();
                }
                else if (!sMailAddresses.Equals(""))
                    txtToUsers.Text += sMailAddresses.ToString();

                iRet = 1;
            }
            catch (Exception ex)
            {
                // Any failure shows the message and closes the whole form; the CC handler only
                // shows the message.
                MessageBox.Show(oTools.GetMessage(WMsg.MsgManager.GetMessage("M_1025"), 1000019, true) + Environment.NewLine + ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                Close();
            }
        }

        /// <summary>
        /// Follows the same steps as btnToUsers_Click, with these differences. Empty text replaces
        /// odsusercc with a fresh dataset. Existing MAILFROM and non-empty MAIL_TO values are
        /// copied into LOGIN_NAME before the cache lookup. A picker failure that returns error text
        /// is thrown. The filtered copy is always swapped in.
        /// </summary>
        private void btnCCUsers_Click(object sender, EventArgs e)
        {
            MailTools ovMail = new MailTools(ref oTools);
            string error = string.Empty;
            CommomSearch CSearch = new CommomSearch(ref oTools);
            DataColumn newColumn = null;
            iRet = -1;
            CacheManager oCache = new CacheManager(ref oTools);
            string sMailAddresses = string.Empty;
            try
            {
                // CC Users
                txtCCUsers.Text = txtCCUsers.Text.Replace(',', ';');
                if (txtCCUsers.Text != string.Empty && oTools.CompileSQL(txtCCUsers.Text.ToString()) != string.Empty)
                {
                    if (ovMail == null)
                        ovMail = new MailTools(ref oTools);

                    if (ovMail.ValidateLoginAndMailIdInList(txtCCUsers.Text.ToString(), ref odsusercc, ref sMailAddresses, 1, "CC", false, ref error) == -1)
                        throw new Exception(error);
                }
                else
                    odsusercc = new DataSet();

                if (odsusercc.Tables.Count == 0)
                {
                    DataTable dt = new DataTable();
                    odsusercc.Tables.Add(dt);
                    odsusercc.AcceptChanges();
                }

                if (!odsusercc.Tables[0].Columns.Contains("LOGIN_NAME"))
                {
                    newColumn = new DataColumn();
                    newColumn.ColumnName = "LOGIN_NAME";
                    newColumn.DataType = System.Type.GetType("System.String");
                    odsusercc.Tables[0].Columns.Add(newColumn);
                    odsusercc.AcceptChanges();
                }

                if (!odsusercc.Tables[0].Columns.Contains("USER_NAME"))
                {
                    newColumn = new DataColumn();
                    newColumn.ColumnName = "USER_NAME";
                    newColumn.DataType = System.Type.GetType("System.String");
                    odsusercc.Tables[0].Columns.Add(newColumn);
                    odsusercc.AcceptChanges();
                }

                // MAILFROM is copied first and a non-empty MAIL_TO then overwrites it, so on a row
                // holding both, MAIL_TO wins.
                if (odsusercc.Tables[0].Rows.Count > 0)
                {
                    if (odsusercc.Tables[0].Columns.Contains("MAILFROM"))
                    {
                        foreach (DataRow r in odsusercc.Tables[0].Rows)
                        {
                            r["LOGIN_NAME"] = r["MAILFROM"];
                            odsusercc.AcceptChanges();
                        }
                    }

                    if (odsusercc.Tables[0].Columns.Contains("MAIL_TO"))
                    {
                        foreach (DataRow r in odsusercc.Tables[0].Rows)
                        {
                            if (r["MAIL_TO"].ToString() != "")
                            {
                                r["LOGIN_NAME"] = r["MAIL_TO"];
                                odsusercc.AcceptChanges();
                            }
                        }
                    }
                }

                DataSet oPrsTmpCacheData = new DataSet();
                oCache.GetFromCache("USER_MASTER", ref oPrsTmpCacheData, ref error);
                oPrsTmpCacheData.Tables[0].PrimaryKey = new DataColumn[] {oPrsTmpCacheData.Tables[0].Columns["LOGIN_NAME"]};

                foreach (DataRow r in odsusercc.Tables[0].Rows)
                {
                    DataRow oPcr = oPrsTmpCacheData.Tables[0].Rows.Find(r["LOGIN_NAME"].ToString().Trim());
                    if (oPcr != null)
                    {
                        r["USER_NAME"] = oPcr["USER_NAME"].ToString().Trim();
                    }
                }

                odsusercc.AcceptChanges();
                // The key is set after the USER_NAME fill and just before the picker; duplicate
                // logins make this line throw.
                odsusercc.Tables[0].PrimaryKey = new DataColumn[] { odsusercc.Tables[0].Columns["LOGIN_NAME"] };

                iRet = CSearch.Get_SelectUsers(ref odsusercc, ref error, false);

                if (iRet == -1)
                {
                    if (error.Trim().Length > 0)
                        throw new Exception(oTools.GetMessage("Unable to open user Search.", 1000020, true) + Environment.NewLine + error);
                    return;
                }
                txtCCUsers.Text = "";

                odsusercc.Tables[0].DefaultView.RowFilter = "ROW_STATUS<>'D'";

                // The filtered copy is added after the original is removed; when the dataset held
                // one table, it lands back at index 0.
                DataTable dt1 = odsusercc.Tables[0].DefaultView.ToTable();
                odsusercc.Tables.Remove(odsusercc.Tables[0]);
                odsusercc.AcceptChanges();
                odsusercc.Tables.Add(dt1);
                odsusercc.AcceptChanges();
                txtCCUsers.Text = "";
                for (int i = 0; i < odsusercc.Tables[0].Rows.Count; i++)
                {
                    // Rows marked 'D' or with an empty login are skipped again while the text is
                    // built.
                    if (odsusercc.Tables[0].Rows[i]["ROW_STATUS"].ToString() != "D" && odsusercc.Tables[0].Rows[i]["LOGIN_NAME"].ToString() != "")
                    {
                        txtCCUsers.Text += odsusercc.Tables[0].Rows[i]["LOGIN_NAME"].ToString() + ";";
                    }
                }
                if (!txtCCUsers.Text.ToString().Equals(""))
                {
                    // The text is trimmed before the trailing semicolon is cut off.
                    string tmp = txtCCUsers.Text.ToString().Trim();
                    txtCCUsers.Text = tmp.Substring(0, tmp.Length - 1);
                }

                if (!sMailAddresses.Equals("") && !txtCCUsers.Text.ToString().Equals(""))
                {
                    txtCCUsers.Text += ";" + sMailAddresses.ToString();
                }
                else if (!sMailAddresses.Equals(""))
                    txtCCUsers.Text += sMailAddresses.ToString();

                iRet = 1;
            }
            catch (Exception ex)
            {
                MessageBox.Show(oTools.GetMessage(WMsg.MsgManager.GetMessage("M_1025"), 1000021, true) + Environment.NewLine + ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Builds a fresh five-column recipient table from the To and CC text, sends the stored
        /// body with a footer, the edited subject, the original priority, object and attachments,
        /// and then marks the new MAIL_BOX row with the original operation id. For the Change Note
        /// and Change Request modules, it also copies the original mail's MAIL_SUB_OBJECTS rows to
        /// the new mail id.
        /// </summary>
        private void btnSend_Click(object sender, EventArgs e)
        {
            try
            {
                int r = -1;

                objmail = new MailTools(ref oTools);
                string[] s = new string[1];

                string err1 = string.Empty;
                string[] err = new string[1];
                
                odsto = new DataSet();
                odsto.Tables.Add();
                odsto.Tables[0].Columns.Add("LOGIN_NAME");
                odsto.Tables[0].Columns.Add("USER_NAME");
                odsto.Tables[0].Columns.Add("EXT_MAIL_ID");
                odsto.Tables[0].Columns.Add("CC");
                odsto.Tables[0].Columns.Add("USER_SL_NO");
                int j = 0;


                txtToUsers.Text = txtToUsers.Text.Replace(',', ';');
                txtCCUsers.Text = txtCCUsers.Text.Replace(',', ';');

                MailTools oMail = new MailTools(ref oTools);

                if (oMail.ValidateLoginAndMailId(ref odsto, txtToUsers.Text, txtCCUsers.Text, "", true, true, ref err1) == -1)
                    throw new Exception(err1);

                string sBody = Message;
                // Bodies of 3800 characters or more are sent unchanged; for shorter ones, a
                // 100-character message, for example, gets a separator line and the original
                // sender from From plus the current time.
                if (Message.Length < 3800)
                {
                    sBody = Message + "\n\r---------------------------------------------------------------------------------\n\rThis notification is sent by " + From + " on " + DateTime.Now;
                }
                Subject = txtSub.Text; 

                Shared.NucleusEnumerators.Nucleus_Objects objType = NucleusEnumerators.Nucleus_Objects.INVALID_TYPE;
                string strObjType = NucleusEnumerators.Nucleus_Objects.INVALID_TYPE.ToString();
                // Enum.TryParse accepts either a member name or a number, so a numeric OBJECT_TYPE
                // that parses is passed on as text; anything else falls back to INVALID_TYPE.
                if (Enum.TryParse<Shared.NucleusEnumerators.Nucleus_Objects>(objectype, out objType)) strObjType = objType.ToString();

                r = objmail.SendMail(oTools.LoginName, odsto, Subject, sBody, odsattach, priority, strObjType, objectid, (Shared.Enumerators.Mail.ExternalMailList)3, ref rsEr);
                // Both a positive result and a positive new mail id are required before the
                // follow-up update runs.
                if (r > 0 && objmail.iMail_ID > 0)
                {

                    ssql[0] = "UPDATE MAIL_BOX SET IS_DUPLICATE=1,MAIL_ORIGIN=1,OPERATION_ID=" + operationid + " WHERE MAIL_ID=" + objmail.iMail_ID + "";
                    ssql[1] = string.Empty;
                    r = oTools.ExecuteSQL(oTools.Native, ssql, ref s, ref error);
                    if (r != 1)
                    {
                        // The mail has already been sent at this point; this message only reports
                        // that the follow-up update did not return 1.
                        MessageBox.Show(@"No data available." + error, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else
                    {
                        MessageBox.Show("Mail re-sent successfully.", oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        if (srmodule == "Change Note" || srmodule == "Change Request")
                        {
                            // The local err array is reused as the SQL batch. It copies the
                            // original mail's sub-object links under the new mail id, and its
                            // result is not checked.
                            err[0] = " INSERT INTO MAIL_SUB_OBJECTS (MAIL_ID,SUB_OBJECT_TYPE,SUB_OBJECT_ID) SELECT "
                                   + objmail.iMail_ID + " , SUB_OBJECT_TYPE,SUB_OBJECT_ID FROM MAIL_SUB_OBJECTS WHERE MAIL_ID="
                                   + imailid + "";

                            r = oTools.ExecuteSQL(oTools.Native, err, ref s, ref err1);
                        }
                    }
                }
                else
                {
                    MessageBox.Show("Failed to send mail." + rsEr, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                // Cleared after each attempt; every click builds the recipient table again from
                // the text boxes.
                odsto = null; 
            }
            catch (Exception Ex)
            {
                try
                {
                    oTools.ErrorLog(Ex.ToString(), Ex.Message, string.Empty, this.Name, "Freamework");
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Toggles the resend panel, resizing the form between heights 430 and 569 at the same
        /// width, and updates the link text to match.
        /// </summary>
        private void llblSendMail_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                if (grpResend.Visible)
                {
                    grpResend.Visible = false;
                    Size = new Size(883, 430);
                    llblSendMail.Text = "Show Resend Mail Options   >>";
                    
                }
                else
                {
                    grpResend.Visible = true;
                    Size = new System.Drawing.Size(883, 569);
                    llblSendMail.Text = "Hide Resend Mail Options   >>";
                }
            }
            catch (Exception Ex)
            {
                try
                {
                    oTools.ErrorLog(Ex.ToString(), Ex.Message, string.Empty, this.Name, "Freamework");
                }
                catch
                {
                }
            }
        }

        private void txtbody_TextChanged(object sender, EventArgs e)
        {
        }

        private void grdView_DoubleClick(object sender, EventArgs e)
        {
            viewattachment();
        }

        /// <summary>
        /// Opens the focused attachment by its IDOC_ID. Each of the three GetDocumentType checks
        /// that matches runs its own viewer and overwrites iRet and Filepath, so when more than one
        /// matches, the last one decides the outcome. When none matches, iRet stays -1 and the
        /// failure message is shown. With no focused row, datarow is null and the exception is only
        /// logged.
        /// </summary>
        private void viewattachment()
        {
            DataSet odsFiles = new DataSet();
            DataRow datarow = grdView.GetFocusedDataRow();
            String[] ssql = new string[1];
            string Filepath = "";

            iRet = -1;

            try
            {
                Document.DocumentTools odocTool = new Document.DocumentTools(ref oTools);
                Document.DocumentTools obj = new Document.DocumentTools(ref oTools);
                Utilities.DocumentTools CheckClassType = new Utilities.DocumentTools(ref oTools);

                if (CheckClassType.GetDocumentType(Convert.ToInt32(datarow["IDOC_ID"].ToString()), Shared.Enumerators.Document.DocumentType.Associated_Document) == Shared.Enumerators.Document.DocumentType.Associated_Document)
                {
                    iRet = CheckClassType.View_Associated(Convert.ToInt32(datarow["IDOC_ID"].ToString()), ref Filepath);
                }
                if (CheckClassType.GetDocumentType(Convert.ToInt32(datarow["IDOC_ID"].ToString()), Shared.Enumerators.Document.DocumentType.File) == Shared.Enumerators.Document.DocumentType.File)
                {
                    iRet = CheckClassType.View_File(Convert.ToInt32(datarow["IDOC_ID"].ToString()), ref Filepath);
                }
                if (CheckClassType.GetDocumentType(Convert.ToInt32(datarow["IDOC_ID"].ToString()), Shared.Enumerators.Document.DocumentType.Document) == Shared.Enumerators.Document.DocumentType.Document)
                {
                    iRet = odocTool.View(Convert.ToInt32(datarow["IDOC_ID"].ToString()), ref Filepath, -1, -1);
                }

                if (iRet < 0)
                {
                    MessageBox.Show("Failed to open the selected file." + Filepath, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (Exception Ex)
            {
                try
                {
                    oTools.ErrorLog(Ex.ToString(), Ex.Message, string.Empty, this.Name, "Freamework");
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// The context-menu item opens the focused attachment the same way a double-click does.
        /// </summary>
        private void toolStripMenuItem1_Click(object sender, EventArgs e)
        {
            viewattachment();
        }

        /// <summary>
        /// The menu opens only on a right-button release, and only after attachment rows were
        /// loaded; it appears at the cursor's screen position.
        /// </summary>
        private void grdView_MouseUp(object sender, MouseEventArgs e)
        {
            if (odsattach != null && odsattach.Tables.Count > 0 && odsattach.Tables[0].Rows.Count > 0)
            {
                if (e.Button == System.Windows.Forms.MouseButtons.Right)
                {
                    contextMenuStrip1.Show(System.Windows.Forms.Control.MousePosition);
                }

            }
        }

        private void txtToUsers_KeyDown(object sender, KeyEventArgs e)
        {
            // The KeyValue check has an empty body, so this handler changes nothing.
            if (e.KeyValue == 188)
            {
            }
        }

        private void txtToUsers_KeyUp(object sender, KeyEventArgs e)
        {
        }

        #endregion
    }
}
