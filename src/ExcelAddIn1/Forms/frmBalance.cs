/*
 * Lets the user pick a gateway and shows the text Server.CheckBalance returns for it in a bordered
 * label. If the call throws, its message appears in a message box and the label keeps its previous
 * text.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ExcelSMS;

namespace ExcelAddIn1.Forms
{
    /// <summary>
    /// Shows the account's balance on a gateway, or the gateway's error message.
    /// </summary>
    public class frmBalance : Form
    {
        private Label label1;
        private ComboBox cmbGateway;
        private Label label2;
        private Label lblBalance;
        private Button btnCheck;
        private Button btnClose;

        public frmBalance()
        {
            this.InitializeComponent();
        }

        private void btnCheck_Click(object sender, EventArgs e)
        {
            try
            {
                // The index is zero-based, so Promotional goes out as gateway 1 and Transactional
                // as 2.
                this.lblBalance.Text = Server.CheckBalance(this.cmbGateway.SelectedIndex + 1);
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
            this.cmbGateway = new ComboBox();
            this.label2 = new Label();
            this.lblBalance = new Label();
            this.btnCheck = new Button();
            this.btnClose = new Button();
            base.SuspendLayout();
            this.label1.AutoSize = true;
            this.label1.Location = new Point(12, 15);
            this.label1.Text = "Gateway";
            this.cmbGateway.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbGateway.Items.AddRange(new object[] { "Promotional", "Transactional" });
            this.cmbGateway.SelectedIndex = 0;
            this.cmbGateway.Location = new Point(80, 12);
            this.cmbGateway.Size = new Size(220, 21);
            this.label2.AutoSize = true;
            this.label2.Location = new Point(12, 45);
            this.label2.Text = "Balance";
            this.lblBalance.BorderStyle = BorderStyle.FixedSingle;
            this.lblBalance.Location = new Point(80, 42);
            this.lblBalance.Size = new Size(220, 21);
            this.btnCheck.Location = new Point(132, 75);
            this.btnCheck.Size = new Size(82, 26);
            this.btnCheck.Text = "Check";
            this.btnCheck.Click += new EventHandler(this.btnCheck_Click);
            this.btnClose.Location = new Point(218, 75);
            this.btnClose.Size = new Size(82, 26);
            this.btnClose.Text = "Close";
            this.btnClose.Click += new EventHandler(this.btnClose_Click);
            base.ClientSize = new Size(312, 112);
            base.Controls.AddRange(new Control[] { this.label1, this.cmbGateway, this.label2, this.lblBalance, this.btnCheck, this.btnClose });
            base.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            base.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Check Balance";
            base.ResumeLayout(false);
            base.PerformLayout();
        }
    }
}
