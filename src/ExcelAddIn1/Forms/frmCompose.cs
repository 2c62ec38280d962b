/*
 * Builds one SMS for each cell in the chosen column of the active worksheet that holds a digit,
 * and sends them through Server. GroupSending decides between one comma-joined call and one call
 * per number. Choosing a gateway reloads its sender IDs and the routes, and Load triggers this by
 * selecting the first gateway. Signature, number formatting and duplicate removal come from the
 * saved settings, which are read at send time.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using ExcelAddIn1.Properties;
using ExcelSMS;
using Excel = Microsoft.Office.Interop.Excel;

namespace ExcelAddIn1.Forms
{
    /// <summary>
    /// Sends a message to the mobile numbers in a column of the active sheet through the gateway.
    /// </summary>
    public class frmCompose : Form
    {
        // This session's login: the saved one until frmSettings' OK sets it.
        public static string profileID = Settings.Default.SMSProfileID;
        public static string password = Settings.Default.SMSPassword;

        private Label label1;
        private ComboBox cmbColumn;
        private Label label2;
        private ComboBox cmbGateway;
        private Label label3;
        private ComboBox cmbSenderID;
        private Label label4;
        private ComboBox cmbRoute;
        private Label label5;
        private Label lblLength;
        private Button btnTemplates;
        private TextBox txtMessage;
        private CheckBox chkFlash;
        private CheckBox chkUnicode;
        private CheckBox chkSchedule;
        private DateTimePicker dtpSchedule;
        private Button btnSend;
        private Button btnClose;

        public frmCompose()
        {
            this.InitializeComponent();
        }

        private void frmCompose_Load(object sender, EventArgs e)
        {
            // When sending, position n in this list is read as sheet column n + 1, so the list's
            // order must match the sheet's.
            this.cmbColumn.Items.AddRange(new ExcelColumns().alColumns.ToArray());
            this.cmbColumn.SelectedIndex = 0;
            // Raises SelectedIndexChanged, which loads the sender IDs and routes.
            this.cmbGateway.SelectedIndex = 0;
        }

        private void cmbGateway_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // The list is cleared before the server call, so if that call throws, the box
                // stays empty instead of keeping the previous gateway's IDs.
                this.cmbSenderID.Items.Clear();
                SenderIdResponse senderIDs = Server.SenderIDs(this.cmbGateway.SelectedIndex + 1);
                // With no sender IDs the box stays empty, and a send then passes an empty string,
                // since Convert.ToString of a null item returns one.
                if (senderIDs.SenderId != null && senderIDs.SenderId.Count > 0)
                {
                    this.cmbSenderID.Items.AddRange(senderIDs.SenderId.ToArray());
                    this.cmbSenderID.SelectedIndex = 0;
                }
                // With DisplayMember Name and ValueMember Id set in InitializeComponent,
                // SelectedValue becomes the chosen route's Id, which btnSend_Click reads.
                this.cmbRoute.DataSource = Server.Routes().Routes;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void txtMessage_TextChanged(object sender, EventArgs e)
        {
            // Only the typed characters are counted; the signature added at send time is not
            // included.
            this.lblLength.Text = this.txtMessage.TextLength.ToString();
        }

        private void btnTemplates_Click(object sender, EventArgs e)
        {
            frmTemplates frm = new frmTemplates();
            if (frm.ShowDialog() == DialogResult.OK)
            {
                this.txtMessage.Text = frm.strTemplate;
            }
            // A form shown with ShowDialog is not disposed on closing, so it is freed here. Cancel
            // leaves the message unchanged.
            frm.Dispose();
        }

        private void btnSend_Click(object sender, EventArgs e)
        {
            try
            {
                string message = this.txtMessage.Text;
                // The blank check runs before the signature is added, so a message of only spaces
                // is refused even when a signature is set.
                if (message.Trim() == "")
                {
                    MessageBox.Show("Please type a message.");
                    return;
                }
                if (Settings.Default.Signature != "")
                    message = message + " " + Settings.Default.Signature;

                // Each cell of the column holding a digit is a number; a blank or a header is not.
                Excel.Worksheet sheet = (Excel.Worksheet)Globals.ThisAddIn.Application.ActiveSheet;
                int column = this.cmbColumn.SelectedIndex + 1;
                int rows = sheet.UsedRange.Rows.Count;
                SMSMessages messages = new SMSMessages();
                for (int row = 1; row <= rows; row++)
                {
                    // An empty cell's Value2 is null, which becomes an empty string and fails the
                    // digit test, as does a header like "Mobile". A cell like "98-765" passes
                    // unchanged.
                    string number = Convert.ToString(((Excel.Range)sheet.Cells[row, column]).Value2);
                    if (!Regex.IsMatch(number, @"\d"))
                        continue;
                    // Formatting happens before the duplicate test, so Contains compares messages
                    // built from the formatted numbers.
                    if (Settings.Default.Prefix91)
                        number = Server.FormatNumber(number);

                    SMSMessage sms = new SMSMessage(number, message);
                    // With RemoveDuplicates off, every matching cell is added, so a number listed
                    // twice gets two messages.
                    if (!(Settings.Default.RemoveDuplicates && messages.Contains(sms)))
                        messages.Add(sms);
                }
                if (messages.Count == 0)
                {
                    MessageBox.Show("No mobile number found in column " + this.cmbColumn.Text + ".");
                    return;
                }

                string senderID = Convert.ToString(this.cmbSenderID.SelectedItem);
                int flash = this.chkFlash.Checked ? 1 : 0;
                // The picker's value is passed on every send, even when Schedule is unchecked,
                // together with that checkbox's state.
                int dcs = this.chkUnicode.Checked ? 8 : 0;
                int routeId = Convert.ToInt32(this.cmbRoute.SelectedValue);
                int gateway = this.cmbGateway.SelectedIndex + 1;
                SmsResponse response = null;
                int sent = 0;
                // Group mode makes one call with the numbers joined by commas, such as "A,B,C" for
                // three cells, and counts either all of them or none as sent.
                if (Settings.Default.GroupSending)
                {
                    List<string> numbers = new List<string>();
                    foreach (SMSMessage sms in messages)
                        numbers.Add(sms.Number);
                    response = Server.SendSMSGroup(string.Join(",", numbers), message, senderID, flash, dcs, routeId, this.chkSchedule.Checked, this.dtpSchedule.Value, gateway);
                    if (Convert.ToInt32(response.ErrorCode) == 0)
                        sent = messages.Count;
                }
                else
                {
                    // After this loop, response holds only the last call's reply, so the text
                    // shown is that call's ErrorMessage, while sent counts every success.
                    foreach (SMSMessage sms in messages)
                    {
                        response = Server.SendSMSOne(sms.Number, sms.Message, senderID, flash, dcs, routeId, this.chkSchedule.Checked, this.dtpSchedule.Value, gateway);
                        if (Convert.ToInt32(response.ErrorCode) == 0)
                            sent++;
                    }
                }
                // response cannot be null here because an empty list returned earlier. With 4
                // numbers sent one by one and one failing, this reads "3 of 4 message(s) sent."
                MessageBox.Show(response.ErrorMessage + "\r\n" + sent + " of " + messages.Count + " message(s) sent.");
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void InitializeComponent()
        {
            this.label1 = new Label();
            this.cmbColumn = new ComboBox();
            this.label2 = new Label();
            this.cmbGateway = new ComboBox();
            this.label3 = new Label();
            this.cmbSenderID = new ComboBox();
            this.label4 = new Label();
            this.cmbRoute = new ComboBox();
            this.label5 = new Label();
            this.lblLength = new Label();
            this.btnTemplates = new Button();
            this.txtMessage = new TextBox();
            this.chkFlash = new CheckBox();
            this.chkUnicode = new CheckBox();
            this.chkSchedule = new CheckBox();
            this.dtpSchedule = new DateTimePicker();
            this.btnSend = new Button();
            this.btnClose = new Button();
            base.SuspendLayout();
            this.label1.AutoSize = true;
            this.label1.Location = new Point(12, 15);
            this.label1.Text = "Mobile No. Column";
            this.cmbColumn.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbColumn.Location = new Point(120, 12);
            this.cmbColumn.Size = new Size(80, 21);
            this.label2.AutoSize = true;
            this.label2.Location = new Point(12, 42);
            this.label2.Text = "Gateway";
            this.cmbGateway.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbGateway.Items.AddRange(new object[] { "Promotional", "Transactional" });
            this.cmbGateway.Location = new Point(120, 39);
            this.cmbGateway.Size = new Size(160, 21);
            this.cmbGateway.SelectedIndexChanged += new EventHandler(this.cmbGateway_SelectedIndexChanged);
            this.label3.AutoSize = true;
            this.label3.Location = new Point(12, 69);
            this.label3.Text = "Sender ID";
            this.cmbSenderID.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbSenderID.Location = new Point(120, 66);
            this.cmbSenderID.Size = new Size(160, 21);
            this.label4.AutoSize = true;
            this.label4.Location = new Point(12, 96);
            this.label4.Text = "Route";
            this.cmbRoute.DisplayMember = "Name";
            this.cmbRoute.ValueMember = "Id";
            this.cmbRoute.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbRoute.Location = new Point(120, 93);
            this.cmbRoute.Size = new Size(160, 21);
            this.label5.AutoSize = true;
            this.label5.Location = new Point(12, 126);
            this.label5.Text = "Message";
            this.lblLength.BorderStyle = BorderStyle.FixedSingle;
            this.lblLength.Location = new Point(120, 122);
            this.lblLength.Size = new Size(35, 21);
            this.lblLength.Text = "0";
            this.btnTemplates.Location = new Point(318, 120);
            this.btnTemplates.Size = new Size(90, 23);
            this.btnTemplates.Text = "Templates";
            this.btnTemplates.Click += new EventHandler(this.btnTemplates_Click);
            this.txtMessage.Location = new Point(12, 148);
            this.txtMessage.Multiline = true;
            this.txtMessage.ScrollBars = ScrollBars.Vertical;
            this.txtMessage.Size = new Size(396, 90);
            this.txtMessage.TextChanged += new EventHandler(this.txtMessage_TextChanged);
            this.chkFlash.AutoSize = true;
            this.chkFlash.Location = new Point(12, 248);
            this.chkFlash.Text = "Flash";
            this.chkUnicode.AutoSize = true;
            this.chkUnicode.Location = new Point(80, 248);
            this.chkUnicode.Text = "Unicode";
            this.chkSchedule.AutoSize = true;
            this.chkSchedule.Location = new Point(160, 248);
            this.chkSchedule.Text = "Schedule";
            this.dtpSchedule.CustomFormat = "dd/MM/yyyy hh:mm tt";
            this.dtpSchedule.Format = DateTimePickerFormat.Custom;
            this.dtpSchedule.Location = new Point(240, 246);
            this.dtpSchedule.Size = new Size(168, 20);
            this.btnSend.Location = new Point(240, 280);
            this.btnSend.Size = new Size(82, 26);
            this.btnSend.Text = "Send";
            this.btnSend.Click += new EventHandler(this.btnSend_Click);
            this.btnClose.Location = new Point(326, 280);
            this.btnClose.Size = new Size(82, 26);
            this.btnClose.Text = "Close";
            this.btnClose.Click += new EventHandler(this.btnClose_Click);
            base.ClientSize = new Size(420, 318);
            base.Controls.AddRange(new Control[] { this.label1, this.cmbColumn, this.label2, this.cmbGateway, this.label3, this.cmbSenderID, this.label4, this.cmbRoute, this.label5, this.lblLength, this.btnTemplates, this.txtMessage, this.chkFlash, this.chkUnicode, this.chkSchedule, this.dtpSchedule, this.btnSend, this.btnClose });
            base.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            base.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Send SMS";
            base.Load += new EventHandler(this.frmCompose_Load);
            base.ResumeLayout(false);
            base.PerformLayout();
        }
    }
}
