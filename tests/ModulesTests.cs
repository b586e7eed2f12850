/*
 * Checks three shared modules the reports depend on, using rows each test inserts into its own
 * TestDatabase. CSecurity and WSecurity.Tools decide report rights and admin status from the
 * rights, group and admin tables. WMsg.MsgManager turns message keys into catalogue text.
 * Shared.Tools.ErrorLog appends an entry to a file under LocalUserAppDataPath.
 */
using System;
using System.IO;
using Shared.NucleusEnumerators;
using WSecurity;
using Xunit;

namespace Reports.Tests
{
    /// <summary>The rules of the larger program's modules that the reports' jobs rest on.</summary>
    public class ModulesTests : IDisposable
    {
        /// <summary>
        /// xUnit makes a new instance for every test, so each test works on a database of its own,
        /// which Dispose releases.
        /// </summary>
        private readonly TestDatabase db = new TestDatabase();
        public void Dispose() { db.Dispose(); }

        [Fact]
        public void Security_grants_by_user_and_by_group_and_refuses_the_rest()
        {
            // ann's row is by login on object -1. bob's only route is group RPT, whose row names
            // object 7 alone and which is also listed as a report admin group.
            db.Execute("INSERT INTO SM_OBJECT_RIGHTS (OBJECT_TYPE, OBJECT_ID, ACCESS_TYPE, LOGIN_NAME) VALUES (16, -1, 12, N'ann')",
                       "INSERT INTO USERS_IN_GROUP (GROUP_CODE, LOGIN_NAME) VALUES (N'RPT', N'bob')",
                       "INSERT INTO SM_OBJECT_RIGHTS (OBJECT_TYPE, OBJECT_ID, ACCESS_TYPE, GROUP_CODE) VALUES (16, 7, 99, N'RPT')",
                       "INSERT INTO SM_REPORT_ADMINS (GROUP_CODE) VALUES (N'RPT')");
            Shared.Tools oTools = db.Tools;
            // The constructors take Tools by ref, and a property cannot be passed by ref, hence
            // the local copy.
            CSecurity oSecurity = new CSecurity(ref oTools);
            string sMsg = string.Empty;
            // The -1 row covers report 5. ann's access value allows Delete but not Modify, and the
            // refusal leaves its reason in sMsg.
            Assert.True(oSecurity.SM_CheckSecurity(Nucleus_Objects.CRYSTAL_REPORT, 5, "ann", CSecurity.SecurityAccess.Delete, ref sMsg));
            Assert.False(oSecurity.SM_CheckSecurity(Nucleus_Objects.CRYSTAL_REPORT, 5, "ann", CSecurity.SecurityAccess.Modify, ref sMsg));
            Assert.NotEmpty(sMsg);
            // bob's group row grants report 7 and nothing else, so report 8 is refused.
            Assert.True(oSecurity.SM_CheckSecurity(Nucleus_Objects.CRYSTAL_REPORT, 7, "bob", CSecurity.SecurityAccess.Execute, ref sMsg));
            Assert.False(oSecurity.SM_CheckSecurity(Nucleus_Objects.CRYSTAL_REPORT, 8, "bob", CSecurity.SecurityAccess.Execute, ref sMsg));
            WSecurity.Tools oAdmin = new WSecurity.Tools(ref oTools);
            // 1 for bob through RPT in SM_REPORT_ADMINS; 0 for ann, who is in no admin group.
            Assert.Equal(1, oAdmin.GetAdminAccess("bob", ref sMsg));
            Assert.Equal(0, oAdmin.GetAdminAccess("ann", ref sMsg));
        }

        [Fact]
        public void Messages_come_from_the_shipped_catalogue()
        {
            Assert.Equal("Only the creator of this report or a report administrator can delete it.", WMsg.MsgManager.GetMessage("M_9194"));
            // An unknown key comes back as the key itself.
            Assert.Equal("M_0", WMsg.MsgManager.GetMessage("M_0"));
        }

        [Fact]
        public void ErrorLog_writes_an_entry_the_user_can_find()
        {
            // A fresh folder per run, read back and then removed before the asserts.
            string sFolder = Path.Combine(Path.GetTempPath(), "reports-log-" + Guid.NewGuid().ToString("N"));
            db.Tools.LocalUserAppDataPath = sFolder;
            db.Tools.LoginName = "ann";
            db.Tools.ErrorLog("the detail", "boom", "LoadReportViews ", "frmReportMainUI", " Reports");
            string sLog = File.ReadAllText(Path.Combine(sFolder, "ErrorLog.txt"));
            Directory.Delete(sFolder, true);
            Assert.Contains("boom", sLog);
            Assert.Contains("frmReportMainUI", sLog);
            Assert.Contains("the detail", sLog);
            Assert.Contains("ann", sLog);
        }
    }
}
