using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Shared.NucleusEnumerators;

namespace WMsg
{
    /// <summary>
    /// The notification log: the mails the program has sent (MAIL_BOX with its recipients in MAIL_TO_USERS) in a date
    /// range, optionally only those of one sender. The text of the selected mail shows below the list; Details (or a
    /// double click) opens the mail in the mail details window, where it can be re-sent.
    /// </summary>
    public class frmNotificationLog : Form
    {
        private Shared.Tools oTools;
        private DataSet oDsMails = new DataSet();

        private Panel pnlFilter;
        private Label lblFrom;
        private DateTimePicker dtpFrom;
        private Label lblTo;
        private DateTimePicker dtpTo;
        private Label lblSender;
        private TextBox txtSender;
        private Button btnShow;
        private DataGridView grdMails;
        private TextBox txtMessage;
        private Panel pnlButtons;
        private Button btnDetails;
        private Button btnClose;

        public frmNotificationLog(ref Shared.Tools oTools)
        {
            this.oTools = oTools;
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.pnlFilter = new Panel();
            this.lblFrom = new Label();
            this.dtpFrom = new DateTimePicker();
            this.lblTo = new Label();
            this.dtpTo = new DateTimePicker();
            this.lblSender = new Label();
            this.txtSender = new TextBox();
            this.btnShow = new Button();
            this.grdMails = new DataGridView();
            this.txtMessage = new TextBox();
            this.pnlButtons = new Panel();
            this.btnDetails = new Button();
            this.btnClose = new Button();

            this.lblFrom.Text = "Sent from";
            this.lblFrom.AutoSize = true;
            this.lblFrom.Location = new Point(8, 12);
            this.dtpFrom.Format = DateTimePickerFormat.Short;
            this.dtpFrom.Location = new Point(72, 8);
            this.dtpFrom.Width = 110;
            this.dtpFrom.Value = DateTime.Today.AddDays(-30);
            this.lblTo.Text = "to";
            this.lblTo.AutoSize = true;
            this.lblTo.Location = new Point(190, 12);
            this.dtpTo.Format = DateTimePickerFormat.Short;
            this.dtpTo.Location = new Point(212, 8);
            this.dtpTo.Width = 110;
            this.dtpTo.Value = DateTime.Today;
            this.lblSender.Text = "Sender";
            this.lblSender.AutoSize = true;
            this.lblSender.Location = new Point(336, 12);
            this.txtSender.Location = new Point(388, 8);
            this.txtSender.Width = 150;
            this.btnShow.Text = "Show";
            this.btnShow.Location = new Point(548, 7);
            this.btnShow.Click += new EventHandler(this.btnShow_Click);
            this.pnlFilter.Dock = DockStyle.Top;
            this.pnlFilter.Height = 38;
            this.pnlFilter.Controls.AddRange(new Control[] { lblFrom, dtpFrom, lblTo, dtpTo, lblSender, txtSender, btnShow });

            this.grdMails.Dock = DockStyle.Fill;
            this.grdMails.ReadOnly = true;
            this.grdMails.AllowUserToAddRows = false;
            this.grdMails.AllowUserToDeleteRows = false;
            this.grdMails.MultiSelect = false;
            this.grdMails.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.grdMails.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.grdMails.SelectionChanged += new EventHandler(this.grdMails_SelectionChanged);
            this.grdMails.CellDoubleClick += new DataGridViewCellEventHandler(this.grdMails_CellDoubleClick);

            this.txtMessage.Dock = DockStyle.Bottom;
            this.txtMessage.Multiline = true;
            this.txtMessage.ReadOnly = true;
            this.txtMessage.ScrollBars = ScrollBars.Vertical;
            this.txtMessage.Height = 110;

            this.btnDetails.Text = "Details";
            this.btnDetails.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnDetails.Location = new Point(620, 6);
            this.btnDetails.Click += new EventHandler(this.btnDetails_Click);
            this.btnClose.Text = "Close";
            this.btnClose.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnClose.Location = new Point(702, 6);
            this.btnClose.Click += new EventHandler(this.btnClose_Click);
            this.pnlButtons.Dock = DockStyle.Bottom;
            this.pnlButtons.Size = new Size(784, 36);
            this.pnlButtons.Controls.AddRange(new Control[] { btnDetails, btnClose });

            this.Text = "Notification Log";
            this.Name = "frmNotificationLog";
            this.ClientSize = new Size(784, 480);
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Controls.Add(this.grdMails);
            this.Controls.Add(this.txtMessage);
            this.Controls.Add(this.pnlButtons);
            this.Controls.Add(this.pnlFilter);
            this.Load += new EventHandler(this.frmNotificationLog_Load);
        }

        private void frmNotificationLog_Load(object sender, EventArgs e)
        {
            FillMails();
        }

        private void btnShow_Click(object sender, EventArgs e)
        {
            FillMails();
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>Lists the mails sent from the start of dtpFrom's day to the end of dtpTo's day, newest first.</summary>
        private void FillMails()
        {
            string sErr = string.Empty;
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                string sSender = txtSender.Text.Trim();
                Dictionary<string, object> oParameters = new Dictionary<string, object>
                {
                    { "@from", dtpFrom.Value.Date }, { "@to", dtpTo.Value.Date.AddDays(1) },
                    { "@sender", sSender }, { "@senderlike", "%" + sSender + "%" }
                };
                DataSet oDs = new DataSet();
                if (oTools.QueryWithParameters("SELECT MB.MAIL_ID, MB.DATE_SENT, MB.MAIL_FROM, MU.MAIL_TO, MU.EXT_MAIL_TO, MB.SUBJECT,"
                    + " MB.PRIORITY, MB.HAS_ATTACHMENT, MB.OBJECT_TYPE, MB.OBJECT_ID, MB.MESSAGE"
                    + " FROM MAIL_BOX MB LEFT JOIN MAIL_TO_USERS MU ON MU.MAIL_ID = MB.MAIL_ID"
                    + " WHERE MB.DATE_SENT >= @from AND MB.DATE_SENT < @to AND (@sender = N'' OR MB.MAIL_FROM LIKE @senderlike)"
                    + " ORDER BY MB.DATE_SENT DESC, MB.MAIL_ID DESC", oParameters, ref oDs, ref sErr) != 1)
                    throw new Exception(sErr);
                oDsMails = oDs;
                grdMails.DataSource = oDsMails.Tables[0];
                foreach (string sHidden in new[] { "MAIL_ID", "OBJECT_TYPE", "OBJECT_ID", "MESSAGE" })
                    grdMails.Columns[sHidden].Visible = false;
                grdMails.Columns["DATE_SENT"].HeaderText = "Sent on";
                grdMails.Columns["DATE_SENT"].DefaultCellStyle.Format = oTools.sLocalDateTimeFormat;
                grdMails.Columns["MAIL_FROM"].HeaderText = "From";
                grdMails.Columns["MAIL_TO"].HeaderText = "To";
                grdMails.Columns["EXT_MAIL_TO"].HeaderText = "Outside addresses";
                grdMails.Columns["SUBJECT"].HeaderText = "Subject";
                grdMails.Columns["PRIORITY"].HeaderText = "Priority";
                grdMails.Columns["HAS_ATTACHMENT"].HeaderText = "Attachments";
                ShowMessage();
            }
            catch (Exception ex)
            {
                try { oTools.ErrorLog(ex.ToString(), ex.Message, "FillMails", this.Name, "WMsg"); }
                catch { }
                MessageBox.Show("Failed to read the notification log.\n" + ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        private DataRow SelectedMail()
        {
            if (grdMails.CurrentRow == null) return null;
            DataRowView oView = grdMails.CurrentRow.DataBoundItem as DataRowView;
            return oView == null ? null : oView.Row;
        }

        private void ShowMessage()
        {
            DataRow oDr = SelectedMail();
            txtMessage.Text = oDr == null ? string.Empty : oDr["MESSAGE"].ToString();
        }

        private void grdMails_SelectionChanged(object sender, EventArgs e)
        {
            ShowMessage();
        }

        private void grdMails_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0) OpenDetails();
        }

        private void btnDetails_Click(object sender, EventArgs e)
        {
            OpenDetails();
        }

        /// <summary>
        /// Opens the selected mail in the program's mail details window (Reports.frmMailDetails, made with the tools,
        /// the mail id and the name of the mail's object type).
        /// </summary>
        private void OpenDetails()
        {
            try
            {
                DataRow oDr = SelectedMail();
                if (oDr == null)
                {
                    MessageBox.Show("Select a mail.", oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                int iMailId = Convert.ToInt32(oDr["MAIL_ID"]);
                int iObjectType;
                string sModule = int.TryParse(oDr["OBJECT_TYPE"].ToString(), out iObjectType) && Enum.IsDefined(typeof(Nucleus_Objects), iObjectType)
                    ? ((Nucleus_Objects)iObjectType).ToString() : string.Empty;
                Type oDetailsType = typeof(frmNotificationLog).Assembly.GetType("Reports.frmMailDetails");
                ConstructorInfo oConstructor = oDetailsType == null ? null : oDetailsType.GetConstructor(new[]
                    { typeof(Shared.Tools).MakeByRefType(), typeof(int).MakeByRefType(), typeof(string) });
                if (oConstructor == null)
                    throw new Exception("The mail details window is not part of this program.");
                using (Form oDetails = (Form)oConstructor.Invoke(new object[] { oTools, iMailId, sModule }))
                    oDetails.ShowDialog(this);
                FillMails();
            }
            catch (Exception ex)
            {
                Exception oCause = ex is TargetInvocationException && ex.InnerException != null ? ex.InnerException : ex;
                try { oTools.ErrorLog(oCause.ToString(), oCause.Message, "OpenDetails", this.Name, "WMsg"); }
                catch { }
                MessageBox.Show(oCause.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }
    }
}
