using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Net.Configuration;
using System.Net.Mail;
using Shared;

namespace Utilities
{
    /// <summary>
    /// The program's mail: checks recipient lists, files a mail in the mail box (MAIL_BOX, MAIL_TO_USERS,
    /// MAIL_RECIPIENTS, MAIL_ATTACHMENTS) and hands the outside addresses to the mail system through
    /// System.Net.Mail, whose server (or pickup folder) is set in the program's config (system.net/mailSettings).
    /// A recipient list is a ';' separated text of login names and mail addresses (those containing '@').
    /// </summary>
    public class MailTools
    {
        private Tools oTools;

        public MailTools(ref Tools oTools)
        {
            this.oTools = oTools;
        }

        /// <summary>MAIL_ID of the mail filed by the last SendMail.</summary>
        public int iMail_ID { get; set; }

        private static List<string> Split(string sList)
        {
            List<string> oItems = new List<string>();
            foreach (string sItem in (sList ?? string.Empty).Replace(',', ';').Split(';'))
                if (sItem.Trim().Length > 0) oItems.Add(sItem.Trim());
            return oItems;
        }

        /// <summary>The USER_MSTR rows (LOGIN_NAME, USER_NAME, USERDISABLED) of the given logins.</summary>
        private DataTable Users(List<string> oLogins, ref string sErr)
        {
            List<string> oQuoted = new List<string>();
            foreach (string sLogin in oLogins) oQuoted.Add("N'" + oTools.CompileSQL(sLogin) + "'");
            if (oQuoted.Count == 0) oQuoted.Add("N''");
            DataSet oDs = new DataSet();
            string[] sSQL = { "*,SELECT LOGIN_NAME, USER_NAME, USERDISABLED FROM USER_MSTR WHERE LOGIN_NAME IN (" + string.Join(",", oQuoted.ToArray()) + ")" };
            if (oTools.GetData(oTools.Native, sSQL, ref oDs, ref sErr) != 1)
                return null;
            return oDs.Tables[0];
        }

        private static DataRow FindUser(DataTable oDtUsers, string sLogin)
        {
            foreach (DataRow oDr in oDtUsers.Rows)
                if (string.Equals(oDr["LOGIN_NAME"].ToString(), sLogin, StringComparison.OrdinalIgnoreCase)) return oDr;
            return null;
        }

        /// <summary>
        /// Splits sList: mail addresses go to sMailAddresses (';' separated), login names are checked against
        /// USER_MSTR (disabled users only with bIncludeDisabled) and put in oDsUsers.Tables[0] (LOGIN_NAME,
        /// USER_NAME, ROW_STATUS 'A'), replacing its rows. An unknown login gives -1 and its name in sErr.
        /// iMode and sMode (0 "To", 1 "CC") name the list in the messages.
        /// </summary>
        public int ValidateLoginAndMailIdInList(string sList, ref DataSet oDsUsers, ref string sMailAddresses, int iMode, string sMode,
            bool bIncludeDisabled, ref string sErr)
        {
            try
            {
                List<string> oLogins = new List<string>();
                List<string> oAddresses = new List<string>();
                foreach (string sItem in Split(sList))
                {
                    if (sItem.Contains("@"))
                    {
                        new MailAddress(sItem);
                        oAddresses.Add(sItem);
                    }
                    else oLogins.Add(sItem);
                }
                DataTable oDtUsers = Users(oLogins, ref sErr);
                if (oDtUsers == null) return -1;

                if (oDsUsers == null) oDsUsers = new DataSet();
                if (oDsUsers.Tables.Count == 0) oDsUsers.Tables.Add();
                DataTable oDt = oDsUsers.Tables[0];
                foreach (string sColumn in new[] { "LOGIN_NAME", "USER_NAME", "ROW_STATUS" })
                    if (!oDt.Columns.Contains(sColumn)) oDt.Columns.Add(sColumn, typeof(string));
                oDt.Rows.Clear();
                foreach (string sLogin in oLogins)
                {
                    DataRow oUser = FindUser(oDtUsers, sLogin);
                    if (oUser == null || (!bIncludeDisabled && oUser["USERDISABLED"].ToString() == "1"))
                        throw new Exception("'" + sLogin + "' in the " + sMode + " list is not a valid user.");
                    if (oDt.Select("LOGIN_NAME = '" + oTools.CompileSQL(oUser["LOGIN_NAME"].ToString()) + "'").Length > 0) continue;
                    DataRow oDr = oDt.NewRow();
                    oDr["LOGIN_NAME"] = oUser["LOGIN_NAME"];
                    oDr["USER_NAME"] = oUser["USER_NAME"];
                    oDr["ROW_STATUS"] = "A";
                    oDt.Rows.Add(oDr);
                }
                oDt.AcceptChanges();
                sMailAddresses = string.Join(";", oAddresses.ToArray());
                return 1;
            }
            catch (Exception ex)
            {
                return Failed(ex, "ValidateLoginAndMailIdInList", ref sErr);
            }
        }

        /// <summary>
        /// Fills oDsTo.Tables[0] (LOGIN_NAME, USER_NAME, EXT_MAIL_ID, CC, USER_SL_NO) with one row per recipient
        /// of sTo (CC "0"), sCC ("1") and sBCC ("2"). Logins must be enabled users; addresses are allowed only
        /// with bAllowExternal. With bToRequired an empty To list is an error.
        /// </summary>
        public int ValidateLoginAndMailId(ref DataSet oDsTo, string sTo, string sCC, string sBCC, bool bToRequired, bool bAllowExternal, ref string sErr)
        {
            try
            {
                string[] sLists = { sTo, sCC, sBCC };
                if (bToRequired && Split(sTo).Count == 0)
                    throw new Exception("Enter at least one recipient in the To list.");
                List<string> oLogins = new List<string>();
                foreach (string sList in sLists)
                    foreach (string sItem in Split(sList))
                        if (!sItem.Contains("@")) oLogins.Add(sItem);
                DataTable oDtUsers = Users(oLogins, ref sErr);
                if (oDtUsers == null) return -1;

                if (oDsTo == null) oDsTo = new DataSet();
                if (oDsTo.Tables.Count == 0) oDsTo.Tables.Add();
                DataTable oDt = oDsTo.Tables[0];
                foreach (string sColumn in new[] { "LOGIN_NAME", "USER_NAME", "EXT_MAIL_ID", "CC", "USER_SL_NO" })
                    if (!oDt.Columns.Contains(sColumn)) oDt.Columns.Add(sColumn);
                int iSlNo = oDt.Rows.Count;
                for (int i = 0; i < sLists.Length; i++)
                {
                    foreach (string sItem in Split(sLists[i]))
                    {
                        DataRow oDr = oDt.NewRow();
                        if (sItem.Contains("@"))
                        {
                            if (!bAllowExternal) throw new Exception("Mail addresses are not allowed here: " + sItem);
                            new MailAddress(sItem);
                            oDr["EXT_MAIL_ID"] = sItem;
                        }
                        else
                        {
                            DataRow oUser = FindUser(oDtUsers, sItem);
                            if (oUser == null || oUser["USERDISABLED"].ToString() == "1")
                                throw new Exception("'" + sItem + "' is not a valid user.");
                            oDr["LOGIN_NAME"] = oUser["LOGIN_NAME"];
                            oDr["USER_NAME"] = oUser["USER_NAME"];
                        }
                        oDr["CC"] = i.ToString();
                        oDr["USER_SL_NO"] = (++iSlNo).ToString();
                        oDt.Rows.Add(oDr);
                    }
                }
                oDt.AcceptChanges();
                return 1;
            }
            catch (Exception ex)
            {
                return Failed(ex, "ValidateLoginAndMailId", ref sErr);
            }
        }

        /// <summary>
        /// Files the mail from sFrom to the recipients of oDsTo (as ValidateLoginAndMailId makes them) with the
        /// attachments of oDsAttach (IDOC_ID, REV_NO, WRENCH_DOC) and sets iMail_ID. The outside addresses are
        /// then sent through the mail system: those of the To list when eExternal has bit 1, of the CC list when
        /// it has bit 2. Returns 1, or -1 with the message (a mail already filed stays filed).
        /// </summary>
        public int SendMail(string sFrom, DataSet oDsTo, string sSubject, string sMessage, DataSet oDsAttach, int iPriority, string sObjType,
            int iObjectId, Shared.Enumerators.Mail.ExternalMailList eExternal, ref string sErr)
        {
            try
            {
                DataSet oDs = new DataSet();
                if (oTools.GetData(oTools.Native, new[] { "*,SELECT ISNULL(MAX(MAIL_ID), 0) + 1 AS NEXT_ID FROM MAIL_BOX" }, ref oDs, ref sErr) != 1)
                    return -1;
                int iMailId = Convert.ToInt32(oDs.Tables[0].Rows[0]["NEXT_ID"]);
                Shared.NucleusEnumerators.Nucleus_Objects eObjType;
                int iObjType = Enum.TryParse(sObjType, out eObjType) ? (int)eObjType : -1;
                bool bAttach = oDsAttach != null && oDsAttach.Tables.Count > 0 && oDsAttach.Tables[0].Rows.Count > 0;

                List<string> oSql = new List<string>();
                List<string> oLogins = new List<string>();
                List<string> oTo = new List<string>(), oCC = new List<string>(), oBCC = new List<string>();
                oSql.Add("INSERT INTO MAIL_BOX (MAIL_ID, MAIL_FROM, SUBJECT, MESSAGE, DATE_SENT, PRIORITY, HAS_ATTACHMENT, OBJECT_ID, OBJECT_TYPE) VALUES ("
                    + iMailId + ", N'" + oTools.CompileSQL(sFrom) + "', N'" + oTools.CompileSQL(sSubject) + "', N'" + oTools.CompileSQL(sMessage) + "', GETDATE(), "
                    + iPriority + ", " + (bAttach ? 1 : 0) + ", " + iObjectId + ", " + iObjType + ")");
                if (oDsTo != null && oDsTo.Tables.Count > 0)
                {
                    foreach (DataRow oDr in oDsTo.Tables[0].Rows)
                    {
                        string sLogin = oDr["LOGIN_NAME"].ToString().Trim();
                        string sAddress = oDsTo.Tables[0].Columns.Contains("EXT_MAIL_ID") ? oDr["EXT_MAIL_ID"].ToString().Trim() : string.Empty;
                        string sMode = oDsTo.Tables[0].Columns.Contains("CC") && oDr["CC"].ToString().Trim().Length > 0 ? oDr["CC"].ToString().Trim() : "0";
                        string sTo = sLogin.Length > 0 ? sLogin : sAddress;
                        if (sTo.Length == 0) continue;
                        oSql.Add("INSERT INTO MAIL_RECIPIENTS (MAIL_ID, MAIL_MODE, MAIL_TO) VALUES (" + iMailId + ", " + Convert.ToInt32(sMode) + ", N'" + oTools.CompileSQL(sTo) + "')");
                        if (sLogin.Length > 0) oLogins.Add(sLogin);
                        else (sMode == "1" ? oCC : sMode == "2" ? oBCC : oTo).Add(sAddress);
                    }
                }
                List<string> oExternal = new List<string>(oTo);
                oExternal.AddRange(oCC);
                oExternal.AddRange(oBCC);
                oSql.Add("INSERT INTO MAIL_TO_USERS (MAIL_ID, MAIL_TO, EXT_MAIL_TO) VALUES (" + iMailId + ", N'" + oTools.CompileSQL(string.Join(";", oLogins.ToArray()))
                    + "', N'" + oTools.CompileSQL(string.Join(";", oExternal.ToArray())) + "')");
                if (bAttach)
                    foreach (DataRow oDr in oDsAttach.Tables[0].Rows)
                        oSql.Add("INSERT INTO MAIL_ATTACHMENTS (MAIL_ID, IDOC_ID, REV_NO, WRENCH_DOC) VALUES (" + iMailId + ", " + ToInt(oDr, "IDOC_ID") + ", "
                            + ToInt(oDr, "REV_NO") + ", " + ToInt(oDr, "WRENCH_DOC") + ")");
                string[] sSQL = oSql.ToArray();
                string[] sOut = new string[sSQL.Length];
                if (oTools.ExecuteSQL(oTools.Native, sSQL, ref sOut, ref sErr) != 1)
                    return -1;
                iMail_ID = iMailId;

                int iExternal = (int)eExternal;
                if (((iExternal & 1) != 0 && oTo.Count > 0) || ((iExternal & 2) != 0 && oCC.Count > 0))
                {
                    using (MailMessage oMail = new MailMessage())
                    {
                        if ((iExternal & 1) != 0) foreach (string s in oTo) oMail.To.Add(s);
                        if ((iExternal & 2) != 0) foreach (string s in oCC) oMail.CC.Add(s);
                        oMail.Subject = sSubject;
                        oMail.Body = sMessage;
                        oMail.Priority = iPriority > 1 ? MailPriority.High : iPriority < 1 ? MailPriority.Low : MailPriority.Normal;
                        using (SmtpClient oClient = new SmtpClient())
                        {
                            // The delivery method of the config is applied here too, for runtimes that read only the server from it.
                            SmtpSection oSection = ConfigurationManager.GetSection("system.net/mailSettings/smtp") as SmtpSection;
                            if (oSection != null && oSection.DeliveryMethod == SmtpDeliveryMethod.SpecifiedPickupDirectory)
                            {
                                oClient.DeliveryMethod = SmtpDeliveryMethod.SpecifiedPickupDirectory;
                                oClient.PickupDirectoryLocation = oSection.SpecifiedPickupDirectory.PickupDirectoryLocation;
                            }
                            oClient.Send(oMail);
                        }
                    }
                }
                return 1;
            }
            catch (Exception ex)
            {
                return Failed(ex, "SendMail", ref sErr);
            }
        }

        private static int ToInt(DataRow oDr, string sColumn)
        {
            int iValue;
            return oDr.Table.Columns.Contains(sColumn) && int.TryParse(oDr[sColumn].ToString(), out iValue) ? iValue : 0;
        }

        private int Failed(Exception ex, string sMethod, ref string sErr)
        {
            sErr = ex.Message;
            try { oTools.ErrorLog(ex.ToString(), ex.Message, sMethod, "MailTools", "Utilities"); }
            catch { }
            return -1;
        }
    }
}
