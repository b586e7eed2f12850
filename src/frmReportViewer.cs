/*
 * Shows a report in a ReportViewer, either from a local report file or from a report server, and
 * the constructor used decides which. The path constructor leads Load to Data, which renders the
 * file in local processing mode. The other constructor stores the server URL, folder and Windows
 * credentials, and Load then runs ViewRDLFile in remote mode; the caller must set sReportFileName
 * before the form loads. After either path, Load registers the form with Shared.CWEIManager.
 * Errors in Load are discarded, while server errors are logged and shown in a message box.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Net;
using Microsoft.Reporting.WinForms;
using Shared;
using System.IO;

namespace Reports
{
    /// <summary>
    /// Summary description for frmReportViewer.
    /// </summary>
    public class frmReportViewer : System.Windows.Forms.Form
    {
		/// <summary>
		/// Shared helper that supplies the connection string, error logging and application name;
		/// only the server constructor assigns it.
		/// </summary>
		private Tools oTools;

        //Globals
        public string sReportFileName;
		public int iReportId;

		public int iSuccess = 0;

        //Local Variables
        private string sWinUserName = string.Empty;
        private string sWinPassword = string.Empty;
        private string sServerURL = string.Empty;
        private string sRptFolder = string.Empty;
        /// <summary>
        /// A non-empty value makes Load choose local mode; the server constructor leaves it empty,
        /// so remote mode is chosen.
        /// </summary>
        private string sTargetPath = string.Empty;

        private Microsoft.Reporting.WinForms.ReportViewer rView;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.ToolStrip tsReport;
        private System.Windows.Forms.ToolStripButton tsbClose;
        private System.Windows.Forms.ToolStripButton tsbRestore;
        private System.Windows.Forms.ToolStripButton tsbMinimise;

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Stores the helper and server settings after InitializeComponent; nothing reads them
        /// until Load, so the order is harmless.
        /// </summary>
        public frmReportViewer(ref Tools roTools, string sUser, string sPassword, string sURL, string sFolder)
        {
            oTools = roTools;
            InitializeComponent();
            sWinUserName = sUser;
            sWinPassword = sPassword;
            sServerURL = sURL;
            sRptFolder = sFolder;
        }

        /// <summary>
        /// Sets only the report file path; the server fields and oTools keep their defaults.
        /// </summary>
        public frmReportViewer(string rsTargetPath)
        {
            InitializeComponent();
            sTargetPath = rsTargetPath;
        }

        private void frmReportViewer_Load(object sender, EventArgs e)
        {
            try
            {
                //Remove maximise function.
                this.MaximizeBox = false;
                this.MinimizeBox = false;
                tsReport.Visible = false;

                // The mode is picked only by whether a target path was given.
                if (!string.IsNullOrEmpty(sTargetPath))
                    Data();
                else
                    ViewRDLFile();

                // Runs after the report is set up; any exception here or earlier is dropped by the
                // empty catch below.
                Shared.CWEIManager oManager = new Shared.CWEIManager(ref oTools);
                object oForm = this;
                string sErr = string.Empty;
                oManager.Initialise(System.Reflection.Assembly.GetExecutingAssembly().ManifestModule.Name, this.Name, ref oForm, ref sErr);
            }
            catch
            { }
        }

        /// <summary>
        /// Loads the report definition from sTargetPath in local mode; a bad path raises an
        /// exception that is ignored, leaving the viewer empty.
        /// </summary>
        private void Data()
        {
            try
            {
                //Set to Local mode
                rView.ProcessingMode = Microsoft.Reporting.WinForms.ProcessingMode.Local;
                //
                LocalReport lr = rView.LocalReport;

                //Change the Report Path to Physical Drive
                this.rView.LocalReport.ReportPath = sTargetPath;
                // The viewer renders nothing new until it is refreshed after the path changes.
                this.rView.RefreshReport();
                this.rView.Show();
            }

            catch (Exception)
            {
            }
        }

        private void ViewRDLFile()
        {
            string[] sConnectionString = new string[1];
            DataSet oData = new DataSet();
            string sConnection = string.Empty;

            try
            {
                //Allow Server to be used.
                rView.ProcessingMode = Microsoft.Reporting.WinForms.ProcessingMode.Remote;

                // Reports connection...
                rView.ServerReport.ReportServerUrl = new Uri(sServerURL);
                // The folder is optional: folder "Sales" and file "Monthly" give "/Sales/Monthly",
                // an empty folder gives "/Monthly".
                rView.ServerReport.ReportPath = (sRptFolder.Length > 0 ? "/" + sRptFolder : string.Empty) + "/" + sReportFileName;

                string sInternalConnection = string.Empty;
                sInternalConnection = oTools.GetConnectionString();

                string sServer = string.Empty;
                string sDatabase = string.Empty;

                // An empty connection string goes to the else branch and throws, so the user sees
                // the message below.
                if (!sInternalConnection.Equals(string.Empty))
                {
                    string sTemp = string.Empty;
                    sTemp = sInternalConnection;
                    // Reads the second and third ';'-separated parts, taking the text after '='.
                    // For "Provider=P;Data Source=SRV;Initial Catalog=DB;" this gives server "SRV"
                    // and database "DB". With too few ';' separators, IndexOf returns -1 and
                    // Substring throws, which the catch reports.
                    sTemp = sTemp.Substring(sTemp.ToString().IndexOf(";") + 1);
                    sTemp = sTemp.Substring(0, sTemp.ToString().IndexOf(";"));
                    sTemp = sTemp.Substring(sTemp.ToString().IndexOf("=") + 1);
                    sServer = sTemp;

                    sTemp = sInternalConnection;
                    sTemp = sTemp.Substring(sTemp.ToString().IndexOf(";") + 1);
                    sTemp = sTemp.Substring(sTemp.ToString().IndexOf(";") + 1);
                    sTemp = sTemp.Substring(0, sTemp.ToString().IndexOf(";"));
                    sTemp = sTemp.Substring(sTemp.ToString().IndexOf("=") + 1);
                    sDatabase = sTemp;
                }
                else
                    throw new System.Exception("Failed to retrieve server connection details.");

                // Reports credentials...

                System.Net.NetworkCredential myCredentials = new System.Net.NetworkCredential(sWinUserName, sWinPassword, Environment.UserDomainName);
                // The domain comes from the current Windows session, not from the caller.
                rView.ServerReport.ReportServerCredentials.NetworkCredentials = myCredentials;

                rView.RefreshReport();
            }
            catch (System.Exception er)
            {
                try
                {
                    // Logging has its own try, so a logging failure does not stop the warning from
                    // being shown.
                    oTools.ErrorLog(er.ToString(), er.Message, "ViewRDLFile", this.Name, "Report");
                }
                catch
                { }
                System.Windows.Forms.MessageBox.Show(er.Message, oTools.ApplicationName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
            }
            finally
            {
                sConnectionString = null;
                oData = null;
            }
            
        }

        /// <summary>
        /// Reads saved report login details from WrenchConfig.xml in the startup folder. It returns
        /// -1 if the file is missing or an exception occurs, 0 if the remember flag is not YES, and
        /// 1 when the login name and password are decrypted into the ref parameters.
        /// </summary>
        private int GetRememberMe(ref string sLoginName_DE, ref string sPassword_DE, ref string sErr)
        {
            int iRet = -1;
            string sConfigPath = string.Empty;
            string sRemember = string.Empty;
            string sLoginName = string.Empty;
            string sPassword = string.Empty;
            string sRemember_DE = string.Empty;

            try
            {
                sConfigPath = System.Windows.Forms.Application.StartupPath;

                // Adds a trailing backslash only when it is missing, so the file name is joined
                // correctly either way.
                if (!sConfigPath[sConfigPath.Length - 1].ToString().Equals("\\"))
                {
                    sConfigPath += "\\";
                }
                sConfigPath += "WrenchConfig.xml";

                if (!File.Exists(sConfigPath))
                {
                    //Default values.  
                    return -1;
                }

                // The codes stored in iRet are overwritten and never decide the result; only the
                // decrypted flag and exceptions do.
                iRet = Shared.Manager.ReadData("REPORT_AUTHENTICATION", "REMEMBER_ME", ref sRemember, sConfigPath, ref sErr);
                iRet = Cryptography.Decrypt_String(sRemember, ref sRemember_DE, ref sErr);
                sRemember_DE = sRemember_DE.Trim().ToUpper();
                // Null characters left by decryption are removed, so a padded "YES\0\0" still
                // matches.
                sRemember_DE = sRemember_DE.Replace("\0", "");

                if (!sRemember_DE.Equals("YES"))
                {
                    //Default values.
                    return 0;
                }

                iRet = Shared.Manager.ReadData("REPORT_AUTHENTICATION", "LOGIN_NAME", ref sLoginName, sConfigPath, ref sErr);
                iRet = Shared.Manager.ReadData("REPORT_AUTHENTICATION", "PASSWORD", ref sPassword, sConfigPath, ref sErr);

                iRet = Cryptography.Decrypt_String(sLoginName, ref sLoginName_DE, ref sErr);
                iRet = Cryptography.Decrypt_String(sPassword, ref sPassword_DE, ref sErr);

                // The same null padding is stripped from the returned credentials.
                sLoginName_DE = sLoginName_DE.Replace("\0", "");
                sPassword_DE = sPassword_DE.Replace("\0", "");

                return 1;

            }
            catch (Exception er)
            {
                sErr = er.Message;
                return -1;
            }
        }

        /// <summary>
        /// Minimises the form; failures go to the error log.
        /// </summary>
        private void tsbMinimise_Click(object sender, EventArgs e)
        {
            try
            {
                this.WindowState = FormWindowState.Minimized;
            }
            catch (Exception er)
            {
                try
                {
                    oTools.ErrorLog(er.ToString(), er.Message, "tsbMinimise_Click ", this.Name, " Reports");
                }
                catch
                { }
            }
        }

        /// <summary>
        /// Returns the form to its normal size; failures are logged.
        /// </summary>
        private void tsbRestore_Click(object sender, EventArgs e)
        {
            try
            {
                this.WindowState = FormWindowState.Normal;
            }
            catch (Exception er)
            {
                try
                {
                    oTools.ErrorLog(er.ToString(), er.Message, "tsbRestore_Click ", this.Name, " Reports");
                }
                catch
                { }
            }
        }

        /// <summary>
        /// Closes the form; exceptions from closing are logged and not rethrown.
        /// </summary>
        private void tsbClose_Click(object sender, EventArgs e)
        {
            try
            {
                this.Close();
            }
            catch (Exception er)
            {
                try
                {
                    oTools.ErrorLog(er.ToString(), er.Message, "tsbClose_Click ", this.Name, " Reports");
                }
                catch
                { }
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Disposes designer components only on an explicit dispose, not during finalisation.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }

            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Builds the viewer and toolbar inside panel1, aligns the three buttons to the right, and
        /// hooks their clicks and the form's Load handler.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmReportViewer));
            this.rView = new Microsoft.Reporting.WinForms.ReportViewer();
            this.panel1 = new System.Windows.Forms.Panel();
            this.tsReport = new System.Windows.Forms.ToolStrip();
            this.tsbClose = new System.Windows.Forms.ToolStripButton();
            this.tsbRestore = new System.Windows.Forms.ToolStripButton();
            this.tsbMinimise = new System.Windows.Forms.ToolStripButton();
            this.panel1.SuspendLayout();
            this.tsReport.SuspendLayout();
            this.SuspendLayout();
            // 
            // rView
            // 
            resources.ApplyResources(this.rView, "rView");
            this.rView.Name = "rView";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.tsReport);
            this.panel1.Controls.Add(this.rView);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // tsReport
            // 
            this.tsReport.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tsReport.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbClose,
            this.tsbRestore,
            this.tsbMinimise});
            resources.ApplyResources(this.tsReport, "tsReport");
            this.tsReport.Name = "tsReport";
            // 
            // tsbClose
            // 
            this.tsbClose.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.tsbClose.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.tsbClose, "tsbClose");
            this.tsbClose.Name = "tsbClose";
            this.tsbClose.Click += new System.EventHandler(this.tsbClose_Click);
            // 
            // tsbRestore
            // 
            this.tsbRestore.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.tsbRestore.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.tsbRestore, "tsbRestore");
            this.tsbRestore.Name = "tsbRestore";
            this.tsbRestore.Click += new System.EventHandler(this.tsbRestore_Click);
            // 
            // tsbMinimise
            // 
            this.tsbMinimise.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.tsbMinimise.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.tsbMinimise, "tsbMinimise");
            this.tsbMinimise.Name = "tsbMinimise";
            this.tsbMinimise.Click += new System.EventHandler(this.tsbMinimise_Click);
            // 
            // frmReportViewer
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel1);
            this.Name = "frmReportViewer";
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.frmReportViewer_Load);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.tsReport.ResumeLayout(false);
            this.tsReport.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
