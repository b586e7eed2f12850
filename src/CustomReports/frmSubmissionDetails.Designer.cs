namespace Reports.CustomReports
{
    partial class frmSubmissionDetails
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSubmissionDetails));
            this.panel1 = new System.Windows.Forms.Panel();
            this.TxtDays = new System.Windows.Forms.TextBox();
            this.cmbElapsedDaysBaseOn = new System.Windows.Forms.ComboBox();
            this.chkElapsedDaysBasedOn = new System.Windows.Forms.CheckBox();
            this.chkNoOfDaysAfterRelease = new System.Windows.Forms.CheckBox();
            this.chkAfterageingDays = new System.Windows.Forms.CheckBox();
            this.chkEntireWBS = new System.Windows.Forms.CheckBox();
            this.chkShowPrevTransRevisions = new System.Windows.Forms.CheckBox();
            this.cmbTransDate = new System.Windows.Forms.ComboBox();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.chkShowAllRev = new System.Windows.Forms.CheckBox();
            this.chkWFDetails = new System.Windows.Forms.CheckBox();
            this.chkCustomProperty = new System.Windows.Forms.CheckBox();
            this.chkShowOldRevision = new System.Windows.Forms.CheckBox();
            this.lblAgieToDate = new System.Windows.Forms.Label();
            this.dtpAgeingToDate = new System.Windows.Forms.DateTimePicker();
            this.dtpAgeingFrom = new System.Windows.Forms.DateTimePicker();
            this.chkAgeingDays = new System.Windows.Forms.CheckBox();
            this.chkIsDelayed = new System.Windows.Forms.CheckBox();
            this.chkDocNDBS = new System.Windows.Forms.CheckBox();
            this.chkDocPendingForReSub = new System.Windows.Forms.CheckBox();
            this.chkPendCustApp = new System.Windows.Forms.CheckBox();
            this.chkCustomerSchDPS = new System.Windows.Forms.CheckBox();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.TxtDays);
            this.panel1.Controls.Add(this.cmbElapsedDaysBaseOn);
            this.panel1.Controls.Add(this.chkElapsedDaysBasedOn);
            this.panel1.Controls.Add(this.chkNoOfDaysAfterRelease);
            this.panel1.Controls.Add(this.chkAfterageingDays);
            this.panel1.Controls.Add(this.chkEntireWBS);
            this.panel1.Controls.Add(this.chkShowPrevTransRevisions);
            this.panel1.Controls.Add(this.cmbTransDate);
            this.panel1.Controls.Add(this.btnCancel);
            this.panel1.Controls.Add(this.btnOK);
            this.panel1.Controls.Add(this.chkShowAllRev);
            this.panel1.Controls.Add(this.chkWFDetails);
            this.panel1.Controls.Add(this.chkCustomProperty);
            this.panel1.Controls.Add(this.chkShowOldRevision);
            this.panel1.Controls.Add(this.lblAgieToDate);
            this.panel1.Controls.Add(this.dtpAgeingToDate);
            this.panel1.Controls.Add(this.dtpAgeingFrom);
            this.panel1.Controls.Add(this.chkAgeingDays);
            this.panel1.Controls.Add(this.chkIsDelayed);
            this.panel1.Controls.Add(this.chkDocNDBS);
            this.panel1.Controls.Add(this.chkDocPendingForReSub);
            this.panel1.Controls.Add(this.chkPendCustApp);
            this.panel1.Controls.Add(this.chkCustomerSchDPS);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            this.panel1.Paint += new System.Windows.Forms.PaintEventHandler(this.panel1_Paint);
            // 
            // TxtDays
            // 
            resources.ApplyResources(this.TxtDays, "TxtDays");
            this.TxtDays.Name = "TxtDays";
            // 
            // cmbElapsedDaysBaseOn
            // 
            this.cmbElapsedDaysBaseOn.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.cmbElapsedDaysBaseOn, "cmbElapsedDaysBaseOn");
            this.cmbElapsedDaysBaseOn.FormattingEnabled = true;
            this.cmbElapsedDaysBaseOn.Items.AddRange(new object[] {
            resources.GetString("cmbElapsedDaysBaseOn.Items"),
            resources.GetString("cmbElapsedDaysBaseOn.Items1")});
            this.cmbElapsedDaysBaseOn.Name = "cmbElapsedDaysBaseOn";
            // 
            // chkElapsedDaysBasedOn
            // 
            resources.ApplyResources(this.chkElapsedDaysBasedOn, "chkElapsedDaysBasedOn");
            this.chkElapsedDaysBasedOn.Name = "chkElapsedDaysBasedOn";
            this.chkElapsedDaysBasedOn.UseVisualStyleBackColor = true;
            this.chkElapsedDaysBasedOn.CheckedChanged += new System.EventHandler(this.chkElapsedDaysBasedOn_CheckedChanged);
            // 
            // chkNoOfDaysAfterRelease
            // 
            resources.ApplyResources(this.chkNoOfDaysAfterRelease, "chkNoOfDaysAfterRelease");
            this.chkNoOfDaysAfterRelease.Name = "chkNoOfDaysAfterRelease";
            this.chkNoOfDaysAfterRelease.UseVisualStyleBackColor = true;
            this.chkNoOfDaysAfterRelease.CheckedChanged += new System.EventHandler(this.chkNoOfDaysAfterRelease_CheckedChanged);
            // 
            // chkAfterageingDays
            // 
            resources.ApplyResources(this.chkAfterageingDays, "chkAfterageingDays");
            this.chkAfterageingDays.Name = "chkAfterageingDays";
            this.chkAfterageingDays.UseVisualStyleBackColor = true;
            this.chkAfterageingDays.CheckedChanged += new System.EventHandler(this.chkAfterageingDays_CheckedChanged);
            // 
            // chkEntireWBS
            // 
            resources.ApplyResources(this.chkEntireWBS, "chkEntireWBS");
            this.chkEntireWBS.Name = "chkEntireWBS";
            this.chkEntireWBS.UseVisualStyleBackColor = true;
            // 
            // chkShowPrevTransRevisions
            // 
            resources.ApplyResources(this.chkShowPrevTransRevisions, "chkShowPrevTransRevisions");
            this.chkShowPrevTransRevisions.Name = "chkShowPrevTransRevisions";
            this.chkShowPrevTransRevisions.UseVisualStyleBackColor = true;
            this.chkShowPrevTransRevisions.CheckedChanged += new System.EventHandler(this.chkShowPrevTransRevisions_CheckedChanged);
            // 
            // cmbTransDate
            // 
            this.cmbTransDate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.cmbTransDate, "cmbTransDate");
            this.cmbTransDate.FormattingEnabled = true;
            this.cmbTransDate.Items.AddRange(new object[] {
            resources.GetString("cmbTransDate.Items"),
            resources.GetString("cmbTransDate.Items1")});
            this.cmbTransDate.Name = "cmbTransDate";
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // chkShowAllRev
            // 
            resources.ApplyResources(this.chkShowAllRev, "chkShowAllRev");
            this.chkShowAllRev.Name = "chkShowAllRev";
            this.chkShowAllRev.UseVisualStyleBackColor = true;
            this.chkShowAllRev.CheckedChanged += new System.EventHandler(this.chkShowAllRev_CheckedChanged);
            // 
            // chkWFDetails
            // 
            resources.ApplyResources(this.chkWFDetails, "chkWFDetails");
            this.chkWFDetails.Name = "chkWFDetails";
            this.chkWFDetails.UseVisualStyleBackColor = true;
            this.chkWFDetails.CheckedChanged += new System.EventHandler(this.chkWFDetails_CheckedChanged);
            // 
            // chkCustomProperty
            // 
            resources.ApplyResources(this.chkCustomProperty, "chkCustomProperty");
            this.chkCustomProperty.Name = "chkCustomProperty";
            this.chkCustomProperty.UseVisualStyleBackColor = true;
            // 
            // chkShowOldRevision
            // 
            resources.ApplyResources(this.chkShowOldRevision, "chkShowOldRevision");
            this.chkShowOldRevision.Name = "chkShowOldRevision";
            this.chkShowOldRevision.UseVisualStyleBackColor = true;
            this.chkShowOldRevision.CheckedChanged += new System.EventHandler(this.chkShowOldRevision_CheckedChanged);
            // 
            // lblAgieToDate
            // 
            resources.ApplyResources(this.lblAgieToDate, "lblAgieToDate");
            this.lblAgieToDate.Name = "lblAgieToDate";
            // 
            // dtpAgeingToDate
            // 
            this.dtpAgeingToDate.Checked = false;
            resources.ApplyResources(this.dtpAgeingToDate, "dtpAgeingToDate");
            this.dtpAgeingToDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpAgeingToDate.Name = "dtpAgeingToDate";
            this.dtpAgeingToDate.ShowCheckBox = true;
            // 
            // dtpAgeingFrom
            // 
            this.dtpAgeingFrom.Checked = false;
            resources.ApplyResources(this.dtpAgeingFrom, "dtpAgeingFrom");
            this.dtpAgeingFrom.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpAgeingFrom.Name = "dtpAgeingFrom";
            this.dtpAgeingFrom.ShowCheckBox = true;
            // 
            // chkAgeingDays
            // 
            resources.ApplyResources(this.chkAgeingDays, "chkAgeingDays");
            this.chkAgeingDays.Name = "chkAgeingDays";
            this.chkAgeingDays.UseVisualStyleBackColor = true;
            this.chkAgeingDays.CheckedChanged += new System.EventHandler(this.chkAgeingDays_CheckedChanged);
            // 
            // chkIsDelayed
            // 
            resources.ApplyResources(this.chkIsDelayed, "chkIsDelayed");
            this.chkIsDelayed.Name = "chkIsDelayed";
            this.chkIsDelayed.UseVisualStyleBackColor = true;
            // 
            // chkDocNDBS
            // 
            resources.ApplyResources(this.chkDocNDBS, "chkDocNDBS");
            this.chkDocNDBS.Name = "chkDocNDBS";
            this.chkDocNDBS.UseVisualStyleBackColor = true;
            this.chkDocNDBS.CheckedChanged += new System.EventHandler(this.chkDocNDBS_CheckedChanged);
            // 
            // chkDocPendingForReSub
            // 
            resources.ApplyResources(this.chkDocPendingForReSub, "chkDocPendingForReSub");
            this.chkDocPendingForReSub.Name = "chkDocPendingForReSub";
            this.chkDocPendingForReSub.UseVisualStyleBackColor = true;
            this.chkDocPendingForReSub.CheckedChanged += new System.EventHandler(this.chkDocPendingForReSub_CheckedChanged);
            // 
            // chkPendCustApp
            // 
            resources.ApplyResources(this.chkPendCustApp, "chkPendCustApp");
            this.chkPendCustApp.Name = "chkPendCustApp";
            this.chkPendCustApp.UseVisualStyleBackColor = true;
            this.chkPendCustApp.CheckedChanged += new System.EventHandler(this.chkPendCustApp_CheckedChanged);
            // 
            // chkCustomerSchDPS
            // 
            resources.ApplyResources(this.chkCustomerSchDPS, "chkCustomerSchDPS");
            this.chkCustomerSchDPS.Name = "chkCustomerSchDPS";
            this.chkCustomerSchDPS.UseVisualStyleBackColor = true;
            this.chkCustomerSchDPS.CheckedChanged += new System.EventHandler(this.chkCustomerSchDPS_CheckedChanged);
            // 
            // frmSubmissionDetails
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmSubmissionDetails";
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.frmSubmissionDetails_Load);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.CheckBox chkAgeingDays;
        private System.Windows.Forms.CheckBox chkIsDelayed;
        private System.Windows.Forms.CheckBox chkDocNDBS;
        private System.Windows.Forms.CheckBox chkDocPendingForReSub;
        private System.Windows.Forms.CheckBox chkPendCustApp;
        private System.Windows.Forms.CheckBox chkCustomerSchDPS;
        private System.Windows.Forms.Label lblAgieToDate;
        private System.Windows.Forms.DateTimePicker dtpAgeingToDate;
        private System.Windows.Forms.DateTimePicker dtpAgeingFrom;
        private System.Windows.Forms.CheckBox chkShowAllRev;
        private System.Windows.Forms.CheckBox chkWFDetails;
        private System.Windows.Forms.CheckBox chkCustomProperty;
        private System.Windows.Forms.CheckBox chkShowOldRevision;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.ComboBox cmbTransDate;
        private System.Windows.Forms.CheckBox chkEntireWBS;
        private System.Windows.Forms.CheckBox chkShowPrevTransRevisions;
        private System.Windows.Forms.TextBox TxtDays;
        private System.Windows.Forms.ComboBox cmbElapsedDaysBaseOn;
        private System.Windows.Forms.CheckBox chkElapsedDaysBasedOn;
        private System.Windows.Forms.CheckBox chkNoOfDaysAfterRelease;
        private System.Windows.Forms.CheckBox chkAfterageingDays;
    }
}
