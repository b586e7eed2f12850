/*
 * Lets the user view and change the report builder URL and report web service URL stored in
 * SERVER_MST for the server found through oTools. On load it calls GetLoginServerIDUsingURL, reads
 * both URL columns for oTools.iServerIDOfLoginURL and fills in each text box whose stored value is
 * not empty. OK requires both boxes, writes them back to the same row and closes unless the call
 * returns -1; Cancel closes without saving. Both handlers show and log any exception instead of
 * letting it leave the handler.
 */
using System;
using System.Data;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using WMsg;

namespace Reports
{
	public class frmConfigureSSRSReport : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.TextBox txtRBuilderURL;
		private System.Windows.Forms.Label lblReportBuilderURL;

        /// <summary>
        /// Shared helper given by the caller; it provides data access, the server ID, the
        /// application name, the login name and error logging, so it must be set before Load runs.
        /// </summary>
        Shared.Tools oTools = null;
		/// <summary>
		/// Receives error text from the oTools calls in both handlers.
		/// </summary>
		string sErr = string.Empty;

        private System.Windows.Forms.TextBox txtWebServiceURL;
        private System.Windows.Forms.Label lblWebserviceURL;


		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

        public frmConfigureSSRSReport(ref Shared.Tools roTools)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
            oTools = roTools;
		}
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmConfigureSSRSReport));
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.txtRBuilderURL = new System.Windows.Forms.TextBox();
            this.lblReportBuilderURL = new System.Windows.Forms.Label();
            this.txtWebServiceURL = new System.Windows.Forms.TextBox();
            this.lblWebserviceURL = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(368, 103);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 0;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(449, 103);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // txtRBuilderURL
            // 
            this.txtRBuilderURL.Location = new System.Drawing.Point(131, 19);
            this.txtRBuilderURL.Multiline = true;
            this.txtRBuilderURL.Name = "txtRBuilderURL";
            this.txtRBuilderURL.Size = new System.Drawing.Size(393, 38);
            this.txtRBuilderURL.TabIndex = 2;
            // 
            // lblReportBuilderURL
            // 
            this.lblReportBuilderURL.AutoSize = true;
            this.lblReportBuilderURL.Location = new System.Drawing.Point(22, 19);
            this.lblReportBuilderURL.Name = "lblReportBuilderURL";
            this.lblReportBuilderURL.Size = new System.Drawing.Size(101, 13);
            this.lblReportBuilderURL.TabIndex = 3;
            this.lblReportBuilderURL.Text = "Report builder URL:";
            // 
            // txtWebServiceURL
            // 
            this.txtWebServiceURL.Location = new System.Drawing.Point(131, 64);
            this.txtWebServiceURL.Name = "txtWebServiceURL";
            this.txtWebServiceURL.Size = new System.Drawing.Size(393, 21);
            this.txtWebServiceURL.TabIndex = 4;
            // 
            // lblWebserviceURL
            // 
            this.lblWebserviceURL.AutoSize = true;
            this.lblWebserviceURL.Location = new System.Drawing.Point(22, 64);
            this.lblWebserviceURL.Name = "lblWebserviceURL";
            this.lblWebserviceURL.Size = new System.Drawing.Size(89, 13);
            this.lblWebserviceURL.TabIndex = 5;
            this.lblWebserviceURL.Text = "Webservice URL:";
            // 
            // frmConfigureSSRSReport
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(552, 137);
            this.Controls.Add(this.lblWebserviceURL);
            this.Controls.Add(this.txtWebServiceURL);
            this.Controls.Add(this.lblReportBuilderURL);
            this.Controls.Add(this.txtRBuilderURL);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmConfigureSSRSReport";
            this.Text = "Configure SSRS Url";
            this.Load += new System.EventHandler(this.frmConfigureSSRSReport_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion


        private void frmConfigureSSRSReport_Load(object sender, System.EventArgs e)
        {
            string[] aQuery;
            DataSet oDs = new DataSet();
            int iRet = -1;

            try
            {

                CenterToScreen();


                // This runs before the query is built because the query reads
                // oTools.iServerIDOfLoginURL.
                iRet = oTools.GetLoginServerIDUsingURL(ref sErr);

                aQuery = new string[1];

                // The query goes to GetData with the same "*," prefix that
                // frmDynamicSearch.FillGrid uses.
                aQuery[0] = "*,SELECT REPORT_BUILDER_URL,REPORT_SERVICE_URL FROM SERVER_MST where SERVER_ID =  " + oTools.iServerIDOfLoginURL;
                iRet = oTools.GetData(oTools.Native, aQuery, ref oDs, ref sErr);

                // -1 counts as failure; then, or when no row matches, both boxes stay as the
                // designer left them.
                if( iRet != -1 )
                {
                    if (oDs != null && oDs.Tables.Count > 0)
                    {
                        if (oDs.Tables[0].Rows.Count > 0)
                        {
                            // Only a non-empty value replaces the box text; a database null gives
                            // an empty string through ToString and so leaves the box blank.
                            if (!oDs.Tables[0].Rows[0]["REPORT_BUILDER_URL"].ToString().Equals(string.Empty))
                                txtRBuilderURL.Text = oDs.Tables[0].Rows[0]["REPORT_BUILDER_URL"].ToString();

                            if (!oDs.Tables[0].Rows[0]["REPORT_SERVICE_URL"].ToString().Equals(string.Empty))
                                txtWebServiceURL.Text = oDs.Tables[0].Rows[0]["REPORT_SERVICE_URL"].ToString();
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                // The message is shown first, so the user sees the error even if logging fails; a
                // failure inside ErrorLog is swallowed.
                MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);

                try
                {
                    oTools.ErrorLog(ex.Message, oTools.LoginName, "frmConfigureSSRSReport_Load", "frmConfigureSSRSReport", "Reports");
                }
                catch { }
            }

        }
	

        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            Close();
        }

        private void btnOK_Click(object sender, System.EventArgs e)
        {
            string[] aQuery = new string[1];
            int iRet = -1;
            string[] aValues = new string[1];


            try
            {

                // Both URLs are required; if either is empty the message is shown and the form
                // stays open with nothing written.
                if (txtRBuilderURL.Text.Equals(string.Empty) || txtWebServiceURL.Text.Equals(string.Empty))
                {
                    MessageBox.Show(MsgManager.GetMessage("M_17172"), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }

                // Each single quote is doubled so the text stays inside its N'...' literal, for
                // example a'b is sent as N'a''b'; the N prefix marks the literals as Unicode.
                aQuery[0] = "UPDATE SERVER_MST SET REPORT_BUILDER_URL =  N'" + txtRBuilderURL.Text.Replace("'", "''") + "',REPORT_SERVICE_URL =  N'" + txtWebServiceURL.Text.Replace("'", "''") + "' "
                            + "WHERE SERVER_ID = " + oTools.iServerIDOfLoginURL;

                iRet = oTools.ExecuteSQL( oTools.Native, aQuery, ref aValues, ref sErr);

                // On -1 the form stays open with its text kept, so the user can press OK again or
                // cancel.
                if( iRet != -1 )
                {
                    Close();
                }


            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);

                try
                {
                    oTools.ErrorLog(ex.Message, oTools.LoginName, "btnOK_Click", "frmConfigureSSRSReport", "Reports");
                }
                catch { }
            }

        }
	
	}
}
