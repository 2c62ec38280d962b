/*
 * Edits the add-in's saved options, held in Properties.Settings.Default, through three tabs: User,
 * Network and Other. On Load every control is filled from the saved settings. On OK the values are
 * read back, assigned and saved, and the entered profile ID and password are also passed to static
 * fields on frmCompose. Picking the third connection type enables the proxy group box, and label9
 * shows a live character count for the signature.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ExcelAddIn1.Forms
{
    public class frmSettings : Form
    {
        private IContainer components;

        private Button btnOK;
        private CheckBox chkPrefix91;
        private CheckBox chkGroupSending;
        private CheckBox chkRemoveDuplicates;
        private Label label9;
        private TextBox txtSignature;
        private Label label1;
        private TabPage tabPage1;
        private Label label7;
        private Label label8;
        private TextBox txtProxyPassword;
        private TextBox txtProxyUserName;
        private TextBox txtProxyPort;
        private TextBox txtProxyAddress;
        private ComboBox cmbConnectionType;
        private Label label6;
        private Label label4;
        private Label label3;
        private Button btnCancel;
        private GroupBox groupBox1;
        private Label label5;
        private TabPage tabPage2;
        private PictureBox pictureBox1;
        private Label label12;
        private CheckBox chkRemember;
        private TextBox txtPassword;
        private TextBox txtProfileID;
        private Label label2;
        private TabPage tabPage3;
        private TabControl tabControl1;

        public frmSettings()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Only sets DialogResult, which closes a form shown with ShowDialog and returns Cancel; no
        /// setting is written.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            base.DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// The port is read first: one that is empty or not a valid Int32 makes Convert.ToInt32
        /// throw before any setting is changed, the message is shown, DialogResult stays unset and
        /// the dialog stays open.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                int proxyPort = Convert.ToInt32(this.txtProxyPort.Text);
                // frmCompose gets the typed ID and password whether or not they are saved. For
                // example, with Remember unchecked and ID "abc", SMSProfileID becomes "" while
                // frmCompose.profileID becomes "abc".
                ExcelAddIn1.Forms.frmCompose.profileID = this.txtProfileID.Text;
                ExcelAddIn1.Forms.frmCompose.password = this.txtPassword.Text;
 
                if (!this.chkRemember.Checked)
                {
                    ExcelAddIn1.Properties.Settings.Default.SMSProfileID = "";
                    ExcelAddIn1.Properties.Settings.Default.SMSPassword = "";
                }
                else
                {
                    ExcelAddIn1.Properties.Settings.Default.SMSProfileID = this.txtProfileID.Text;
                    ExcelAddIn1.Properties.Settings.Default.SMSPassword = this.txtPassword.Text;
                }

                ExcelAddIn1.Properties.Settings.Default.RememberPassword = this.chkRemember.Checked;
                ExcelAddIn1.Properties.Settings.Default.ProxyPort = proxyPort;
                ExcelAddIn1.Properties.Settings.Default.ProxyAddress = this.txtProxyAddress.Text;
                ExcelAddIn1.Properties.Settings.Default.ProxyUserName = this.txtProxyUserName.Text;
                ExcelAddIn1.Properties.Settings.Default.ProxyPassword = this.txtProxyPassword.Text;
                // Indexes 0, 1 and 2 follow the item order set in InitializeComponent, and Load
                // restores the combo box from this integer.
                ExcelAddIn1.Properties.Settings.Default.ConnectionType = this.cmbConnectionType.SelectedIndex;
                ExcelAddIn1.Properties.Settings.Default.Signature = this.txtSignature.Text;
                ExcelAddIn1.Properties.Settings.Default.RemoveDuplicates = this.chkRemoveDuplicates.Checked;
                ExcelAddIn1.Properties.Settings.Default.GroupSending = this.chkGroupSending.Checked;
                // chkPrefix91 is hidden, so this writes back the value Load put in it.
                ExcelAddIn1.Properties.Settings.Default.Prefix91 = this.chkPrefix91.Checked;
                // Save persists everything assigned above; until it runs, the changes exist only
                // in memory.
                ExcelAddIn1.Properties.Settings.Default.Save();
                base.DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }

        }

        private void cmbConnectionType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index 2 is "Via Proxy Server", and only that choice makes the proxy fields editable.
            // When the group is disabled, its values are still saved on OK.
            if (this.cmbConnectionType.SelectedIndex == 2)
            {
                this.groupBox1.Enabled = true;
            }
            else
            {
                this.groupBox1.Enabled = false;
            }
        }

        private void frmSettings_Load(object sender, EventArgs e)
        {
            try
            {
                this.txtProfileID.Text = ExcelAddIn1.Properties.Settings.Default.SMSProfileID;
                this.txtPassword.Text = ExcelAddIn1.Properties.Settings.Default.SMSPassword;
                this.chkRemember.Checked = ExcelAddIn1.Properties.Settings.Default.RememberPassword;
                this.txtProxyAddress.Text = ExcelAddIn1.Properties.Settings.Default.ProxyAddress;
                this.txtProxyPort.Text = ExcelAddIn1.Properties.Settings.Default.ProxyPort.ToString();
                this.txtProxyUserName.Text = ExcelAddIn1.Properties.Settings.Default.ProxyUserName;
                this.txtProxyPassword.Text = ExcelAddIn1.Properties.Settings.Default.ProxyPassword;
                // Changing SelectedIndex raises SelectedIndexChanged, so the proxy group's Enabled
                // state follows the saved type. A stored value outside the item range throws here.
                // The catch then shows the message, and the controls below keep their designer
                // defaults.
                this.cmbConnectionType.SelectedIndex = ExcelAddIn1.Properties.Settings.Default.ConnectionType;
                this.chkRemoveDuplicates.Checked = ExcelAddIn1.Properties.Settings.Default.RemoveDuplicates;
                this.txtSignature.Text = ExcelAddIn1.Properties.Settings.Default.Signature;
                this.chkGroupSending.Checked = ExcelAddIn1.Properties.Settings.Default.GroupSending;
                this.chkPrefix91.Checked = ExcelAddIn1.Properties.Settings.Default.Prefix91;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void pictureBox1_Click(object sender, EventArgs e)
        {

        }

        private void txtSignature_TextChanged(object sender, EventArgs e)
        {
            // TextLength reflects MaxLength 160, which caps only typed input.
            this.label9.Text = txtSignature.TextLength.ToString();
        }

        /// <summary>
        /// components is disposed only when disposing is true and it is not null; base.Dispose
        /// handles the child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Each tab page and the group box suspend layout while their children are added, then
        /// resume. The tabs are added as User, Network, Other, so User opens first.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnOK = new Button();
            this.chkPrefix91 = new CheckBox();
            this.chkGroupSending = new CheckBox();
            this.chkRemoveDuplicates = new CheckBox();
            this.label9 = new Label();
            this.txtSignature = new TextBox();
            this.label1 = new Label();
            this.tabPage1 = new TabPage();
            this.label7 = new Label();
            this.label8 = new Label();
            this.txtProxyPassword = new TextBox();
            this.txtProxyUserName = new TextBox();
            this.txtProxyPort = new TextBox();
            this.txtProxyAddress = new TextBox();
            this.cmbConnectionType = new ComboBox();
            this.label6 = new Label();
            this.label4 = new Label();
            this.label3 = new Label();
            this.btnCancel = new Button();
            this.groupBox1 = new GroupBox();
            this.label5 = new Label();
            this.tabPage2 = new TabPage();
            this.pictureBox1 = new PictureBox();
            this.label12 = new Label();
            this.chkRemember = new CheckBox();
            this.txtPassword = new TextBox();
            this.txtProfileID = new TextBox();
            this.label2 = new Label();
            this.tabPage3 = new TabPage();
            this.tabControl1 = new TabControl();
            this.tabPage1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.tabPage3.SuspendLayout();
            this.tabControl1.SuspendLayout();
            base.SuspendLayout();
            this.btnOK.Font = new Font("Verdana", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.btnOK.Location = new Point(123, 260);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(82, 26);
            this.btnOK.TabIndex = 32;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            this.chkPrefix91.AutoSize = true;
            this.chkPrefix91.Location = new Point(8, 186);
            this.chkPrefix91.Name = "chkPrefix91";
            this.chkPrefix91.Size = new Size(242, 17);
            this.chkPrefix91.TabIndex = 13;
            this.chkPrefix91.Text = "Prefix with 91, if not exist in the mobile number";
            this.chkPrefix91.UseVisualStyleBackColor = true;
            this.chkPrefix91.Visible = false;
            this.chkGroupSending.AutoSize = true;
            this.chkGroupSending.Location = new Point(8, 163);
            this.chkGroupSending.Name = "chkGroupSending";
            this.chkGroupSending.Size = new Size(129, 17);
            this.chkGroupSending.TabIndex = 12;
            this.chkGroupSending.Text = "Enable batch sending";
            this.chkGroupSending.UseVisualStyleBackColor = true;
            this.chkRemoveDuplicates.AutoSize = true;
            this.chkRemoveDuplicates.Location = new Point(8, 140);
            this.chkRemoveDuplicates.Name = "chkRemoveDuplicates";
            this.chkRemoveDuplicates.Size = new Size(260, 17);
            this.chkRemoveDuplicates.TabIndex = 10;
            this.chkRemoveDuplicates.Text = "Remove duplicate mobile numbers when sending.";
            this.chkRemoveDuplicates.UseVisualStyleBackColor = true;
            this.label9.BorderStyle = BorderStyle.FixedSingle;
            this.label9.Location = new Point(246, 89);
            this.label9.Name = "label9";
            this.label9.Size = new Size(35, 21);
            this.label9.TabIndex = 3;
            this.label9.Text = "0";
            this.txtSignature.BorderStyle = BorderStyle.FixedSingle;
            this.txtSignature.Location = new Point(8, 89);
            this.txtSignature.MaxLength = 160;
            this.txtSignature.Name = "txtSignature";
            this.txtSignature.Size = new Size(233, 20);
            this.txtSignature.TabIndex = 2;
            this.txtSignature.TextChanged += new EventHandler(this.txtSignature_TextChanged);
            this.label1.Location = new Point(5, 11);
            this.label1.Name = "label1";
            this.label1.Size = new Size(275, 75);
            this.label1.TabIndex = 0;
            this.tabPage1.Controls.Add(this.chkPrefix91);
            this.tabPage1.Controls.Add(this.chkGroupSending);
            this.tabPage1.Controls.Add(this.chkRemoveDuplicates);
            this.tabPage1.Controls.Add(this.label9);
            this.tabPage1.Controls.Add(this.txtSignature);
            this.tabPage1.Controls.Add(this.label1);
            this.tabPage1.Location = new Point(4, 0x16);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Size = new Size(0x11e, 222);
            this.tabPage1.TabIndex = 2;
            this.tabPage1.Text = "Other";
            this.tabPage1.UseVisualStyleBackColor = true;
            this.label7.AutoSize = true;
            this.label7.Location = new Point(7, 12);
            this.label7.Name = "label7";
            this.label7.Size = new Size(0x58, 13);
            this.label7.TabIndex = 2;
            this.label7.Text = "Connection Type";
            this.label8.BackColor = Color.Blue;
            this.label8.Location = new Point(0x15, 0x54);
            this.label8.Name = "label8";
            this.label8.Size = new Size(0xf2, 2);
            this.label8.TabIndex = 13;
            this.txtProxyPassword.BorderStyle = BorderStyle.FixedSingle;
            this.txtProxyPassword.Location = new Point(0x5b, 130);
            this.txtProxyPassword.Name = "txtProxyPassword";
            this.txtProxyPassword.PasswordChar = '*';
            this.txtProxyPassword.Size = new Size(0xa8, 20);
            this.txtProxyPassword.TabIndex = 7;
            this.txtProxyUserName.BorderStyle = BorderStyle.FixedSingle;
            this.txtProxyUserName.Location = new Point(0x5b, 0x67);
            this.txtProxyUserName.Name = "txtProxyUserName";
            this.txtProxyUserName.Size = new Size(0xa8, 20);
            this.txtProxyUserName.TabIndex = 6;
            this.txtProxyPort.BorderStyle = BorderStyle.FixedSingle;
            this.txtProxyPort.Location = new Point(0x5b, 50);
            this.txtProxyPort.Name = "txtProxyPort";
            this.txtProxyPort.Size = new Size(0xa8, 20);
            this.txtProxyPort.TabIndex = 5;
            this.txtProxyAddress.BorderStyle = BorderStyle.FixedSingle;
            this.txtProxyAddress.Location = new Point(0x5b, 20);
            this.txtProxyAddress.Name = "txtProxyAddress";
            this.txtProxyAddress.Size = new Size(0xa8, 20);
            this.txtProxyAddress.TabIndex = 4;
            this.cmbConnectionType.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbConnectionType.FormattingEnabled = true;
            this.cmbConnectionType.Items.AddRange(new object[] { "Same as Internet Explorer", "Direct Connection", "Via Proxy Server" });
            this.cmbConnectionType.Location = new Point(9, 0x1c);
            this.cmbConnectionType.Name = "cmbConnectionType";
            this.cmbConnectionType.Size = new Size(0x103, 0x15);
            this.cmbConnectionType.TabIndex = 0;
            this.cmbConnectionType.SelectedIndexChanged += new EventHandler(this.cmbConnectionType_SelectedIndexChanged);
            this.label6.AutoSize = true;
            this.label6.Location = new Point(14, 0x8a);
            this.label6.Name = "label6";
            this.label6.Size = new Size(0x35, 13);
            this.label6.TabIndex = 3;
            this.label6.Text = "Password";
            this.label4.AutoSize = true;
            this.label4.Location = new Point(14, 0x34);
            this.label4.Name = "label4";
            this.label4.Size = new Size(0x1a, 13);
            this.label4.TabIndex = 1;
            this.label4.Text = "Port";
            this.label3.AutoSize = true;
            this.label3.Location = new Point(14, 0x16);
            this.label3.Name = "label3";
            this.label3.Size = new Size(0x2d, 13);
            this.label3.TabIndex = 0;
            this.label3.Text = "Address";
            this.btnCancel.Font = new Font("Verdana", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.btnCancel.Location = new Point(0xd3, 260);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(82, 26);
            this.btnCancel.TabIndex = 0x21;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            this.groupBox1.Controls.Add(this.label8);
            this.groupBox1.Controls.Add(this.txtProxyPassword);
            this.groupBox1.Controls.Add(this.txtProxyUserName);
            this.groupBox1.Controls.Add(this.txtProxyPort);
            this.groupBox1.Controls.Add(this.txtProxyAddress);
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Location = new Point(9, 0x37);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(0x111, 0xa1);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Proxy Settings";
            this.label5.AutoSize = true;
            this.label5.Location = new Point(14, 0x6a);
            this.label5.Name = "label5";
            this.label5.Size = new Size(0x3c, 13);
            this.label5.TabIndex = 2;
            this.label5.Text = "User Name";
            this.tabPage2.Controls.Add(this.groupBox1);
            this.tabPage2.Controls.Add(this.cmbConnectionType);
            this.tabPage2.Controls.Add(this.label7);
            this.tabPage2.Location = new Point(4, 0x16);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new Padding(3);
            this.tabPage2.Size = new Size(0x11e, 222);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "Network";
            this.tabPage2.UseVisualStyleBackColor = true;
            this.pictureBox1.Image = ExcelAddIn1.Properties.Resources.user1;
            this.pictureBox1.Location = new Point(0x74, 13);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new Size(0x40, 0x40);
            this.pictureBox1.SizeMode = PictureBoxSizeMode.StretchImage;
            this.pictureBox1.TabIndex = 15;
            this.pictureBox1.TabStop = false;
            this.label12.AutoSize = true;
            this.label12.Location = new Point(0x18, 0x5e);
            this.label12.Name = "label12";
            this.label12.Size = new Size(0x3c, 13);
            this.label12.TabIndex = 14;
            this.label12.Text = "User Name";
            this.chkRemember.AutoSize = true;
            this.chkRemember.Location = new Point(90, 0x95);
            this.chkRemember.Name = "chkRemember";
            this.chkRemember.Size = new Size(0x7f, 0x11);
            this.chkRemember.TabIndex = 2;
            this.chkRemember.Text = "Save this information.";
            this.chkRemember.UseVisualStyleBackColor = true;
            this.txtPassword.BorderStyle = BorderStyle.FixedSingle;
            this.txtPassword.Location = new Point(90, 0x7a);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.PasswordChar = '*';
            this.txtPassword.Size = new Size(0xa8, 20);
            this.txtPassword.TabIndex = 1;
            this.txtProfileID.BorderStyle = BorderStyle.FixedSingle;
            this.txtProfileID.Location = new Point(90, 0x5c);
            this.txtProfileID.Name = "txtProfileID";
            this.txtProfileID.Size = new Size(0xa8, 20);
            this.txtProfileID.TabIndex = 0;
            this.label2.AutoSize = true;
            this.label2.Location = new Point(0x18, 0x7a);
            this.label2.Name = "label2";
            this.label2.Size = new Size(0x35, 13);
            this.label2.TabIndex = 7;
            this.label2.Text = "Password";
            this.tabPage3.Controls.Add(this.pictureBox1);
            this.tabPage3.Controls.Add(this.label12);
            this.tabPage3.Controls.Add(this.chkRemember);
            this.tabPage3.Controls.Add(this.txtPassword);
            this.tabPage3.Controls.Add(this.txtProfileID);
            this.tabPage3.Controls.Add(this.label2);
            this.tabPage3.Location = new Point(4, 0x16);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Size = new Size(0x11e, 222);
            this.tabPage3.TabIndex = 3;
            this.tabPage3.Text = "User";
            this.tabPage3.UseVisualStyleBackColor = true;
            this.tabControl1.Controls.Add(this.tabPage3);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Location = new Point(3, 6);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new Size(0x126, 0xf8);
            this.tabControl1.TabIndex = 0x1f;
            base.AutoScaleDimensions = new SizeF(6F, 13F);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(0x12d, 0x125);
            base.Controls.Add(this.btnOK);
            base.Controls.Add(this.btnCancel);
            base.Controls.Add(this.tabControl1);
            base.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            base.Name = "frmSettings";
            base.ShowInTaskbar = false;
            base.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Settings";
            base.TopMost = true;
            base.Load += new EventHandler(this.frmSettings_Load);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.tabPage3.ResumeLayout(false);
            this.tabPage3.PerformLayout();
            this.tabControl1.ResumeLayout(false);
            base.ResumeLayout(false);
        }
    }
}
