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
            Dictionary<string, object> oParameters = new Dictionary<string, object>();
            List<string> oNames = new List<string>();
            foreach (string sLogin in oLogins)
            {
                oNames.Add("@login" + oNames.Count);
                oParameters[oNames[oNames.Count - 1]] = sLogin;
            }
            DataSet oDs = new DataSet();
            string sSql = "SELECT LOGIN_NAME, USER_NAME, USERDISABLED FROM USER_MSTR WHERE LOGIN_NAME IN (" + (oNames.Count == 0 ? "NULL" : string.Join(",", oNames.ToArray())) + ")";
            if (oTools.QueryWithParameters(sSql, oParameters, ref oDs, ref sErr) != 1)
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
                if (oTools.QueryWithParameters("SELECT ISNULL(MAX(MAIL_ID), 0) + 1 AS NEXT_ID FROM MAIL_BOX", null, ref oDs, ref sErr) != 1)
                    return -1;
                int iMailId = Convert.ToInt32(oDs.Tables[0].Rows[0]["NEXT_ID"]);
                Shared.NucleusEnumerators.Nucleus_Objects eObjType;
                int iObjType = Enum.TryParse(sObjType, out eObjType) ? (int)eObjType : -1;
                bool bAttach = oDsAttach != null && oDsAttach.Tables.Count > 0 && oDsAttach.Tables[0].Rows.Count > 0;
                string sNow = string.Empty;
                if (oTools.GetDate(ref sNow, ref sErr) != 1)
                    return -1;

                DataTable oDtBox = NewTable("MAIL_BOX", "MAIL_ID", typeof(int), "MAIL_FROM", typeof(string), "SUBJECT", typeof(string), "MESSAGE", typeof(string),
                    "DATE_SENT", typeof(DateTime), "PRIORITY", typeof(int), "HAS_ATTACHMENT", typeof(int), "OBJECT_ID", typeof(int), "OBJECT_TYPE", typeof(int));
                oDtBox.Rows.Add(iMailId, sFrom, sSubject, sMessage, Convert.ToDateTime(sNow), iPriority, bAttach ? 1 : 0, iObjectId, iObjType);
                DataTable oDtRecipients = NewTable("MAIL_RECIPIENTS", "MAIL_ID", typeof(int), "MAIL_MODE", typeof(int), "MAIL_TO", typeof(string));
                List<string> oLogins = new List<string>();
                List<string> oTo = new List<string>(), oCC = new List<string>(), oBCC = new List<string>();
                if (oDsTo != null && oDsTo.Tables.Count > 0)
                {
                    foreach (DataRow oDr in oDsTo.Tables[0].Rows)
                    {
                        string sLogin = oDr["LOGIN_NAME"].ToString().Trim();
                        string sAddress = oDsTo.Tables[0].Columns.Contains("EXT_MAIL_ID") ? oDr["EXT_MAIL_ID"].ToString().Trim() : string.Empty;
                        string sMode = oDsTo.Tables[0].Columns.Contains("CC") && oDr["CC"].ToString().Trim().Length > 0 ? oDr["CC"].ToString().Trim() : "0";
                        string sTo = sLogin.Length > 0 ? sLogin : sAddress;
                        if (sTo.Length == 0) continue;
                        oDtRecipients.Rows.Add(iMailId, Convert.ToInt32(sMode), sTo);
                        if (sLogin.Length > 0) oLogins.Add(sLogin);
                        else (sMode == "1" ? oCC : sMode == "2" ? oBCC : oTo).Add(sAddress);
                    }
                }
                List<string> oExternal = new List<string>(oTo);
                oExternal.AddRange(oCC);
                oExternal.AddRange(oBCC);
                DataTable oDtToUsers = NewTable("MAIL_TO_USERS", "MAIL_ID", typeof(int), "MAIL_TO", typeof(string), "EXT_MAIL_TO", typeof(string));
                oDtToUsers.Rows.Add(iMailId, string.Join(";", oLogins.ToArray()), string.Join(";", oExternal.ToArray()));
                DataTable oDtAttach = NewTable("MAIL_ATTACHMENTS", "MAIL_ID", typeof(int), "IDOC_ID", typeof(int), "REV_NO", typeof(int), "WRENCH_DOC", typeof(int));
                if (bAttach)
                    foreach (DataRow oDr in oDsAttach.Tables[0].Rows)
                        oDtAttach.Rows.Add(iMailId, ToInt(oDr, "IDOC_ID"), ToInt(oDr, "REV_NO"), ToInt(oDr, "WRENCH_DOC"));

                // The mail box row goes in first; when a later part fails, the parts already in are taken out again.
                string[] sUndo = { "DELETE FROM MAIL_ATTACHMENTS WHERE MAIL_ID = " + iMailId, "DELETE FROM MAIL_TO_USERS WHERE MAIL_ID = " + iMailId,
                    "DELETE FROM MAIL_RECIPIENTS WHERE MAIL_ID = " + iMailId, "DELETE FROM MAIL_BOX WHERE MAIL_ID = " + iMailId };
                foreach (DataTable oDt in new[] { oDtBox, oDtRecipients, oDtToUsers, oDtAttach })
                {
                    if (oDt.Rows.Count == 0) continue;
                    DataSet oDsRows = new DataSet();
                    oDsRows.Tables.Add(oDt);
                    if (oTools.BulkCopy(oDsRows, null, null, oDt.TableName, ref sErr) != 1)
                    {
                        string[] sOut = new string[sUndo.Length];
                        string sIgnore = string.Empty;
                        if (oDt != oDtBox) oTools.ExecuteSQL(oTools.Native, sUndo, ref sOut, ref sIgnore);
                        return -1;
                    }
                }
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

        /// <summary>An empty table named sName with the given (name, type) columns.</summary>
        private static DataTable NewTable(string sName, params object[] oColumns)
        {
            DataTable oDt = new DataTable(sName);
            for (int i = 0; i < oColumns.Length; i += 2)
                oDt.Columns.Add((string)oColumns[i], (Type)oColumns[i + 1]);
            return oDt;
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
