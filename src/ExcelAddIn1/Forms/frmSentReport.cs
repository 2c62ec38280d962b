/*
 * Asks Server for the sent report between the two picked dates and binds the rows, converted by
 * SentReportTable, to a read-only grid. A nonzero ErrorCode or an exception shows a message box
 * instead, and the grid keeps its previous rows.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using ExcelSMS;

namespace ExcelAddIn1.Forms
{
    /// <summary>
    /// Lists the messages that the gateway sent between two dates.
    /// </summary>
    public class frmSentReport : Form
    {
        private Label label1;
        private DateTimePicker dtpFrom;
        private Label label2;
        private DateTimePicker dtpTo;
        private Button btnShow;
        private DataGridView dataGridView1;

        public frmSentReport()
        {
            this.InitializeComponent();
        }

        private void btnShow_Click(object sender, EventArgs e)
        {
            try
            {
                // Dates are sent as yyyy-MM-dd in the invariant culture, so the user's locale
                // cannot change the format, and the pickers' time of day is dropped.
                ReportResponse response = Server.SentReport(this.dtpFrom.Value.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture), this.dtpTo.Value.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture));
                if (Convert.ToInt32(response.ErrorCode) == 0)
                {
                    this.dataGridView1.DataSource = new SentReportTable().TableConvert(response.Report);
                    // Columns are resized to fit their content after each new binding.
                    this.dataGridView1.AutoResizeColumns();
                }
                else
                    MessageBox.Show(response.ErrorMessage);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void InitializeComponent()
        {
            this.label1 = new Label();
            this.dtpFrom = new DateTimePicker();
            this.label2 = new Label();
            this.dtpTo = new DateTimePicker();
            this.btnShow = new Button();
            this.dataGridView1 = new DataGridView();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            base.SuspendLayout();
            this.label1.AutoSize = true;
            this.label1.Location = new Point(12, 15);
            this.label1.Text = "From";
            this.dtpFrom.Format = DateTimePickerFormat.Short;
            this.dtpFrom.Location = new Point(50, 12);
            this.dtpFrom.Size = new Size(110, 20);
            this.label2.AutoSize = true;
            this.label2.Location = new Point(175, 15);
            this.label2.Text = "To";
            this.dtpTo.Format = DateTimePickerFormat.Short;
            this.dtpTo.Location = new Point(200, 12);
            this.dtpTo.Size = new Size(110, 20);
            this.btnShow.Location = new Point(325, 10);
            this.btnShow.Size = new Size(82, 24);
            this.btnShow.Text = "Show";
            this.btnShow.Click += new EventHandler(this.btnShow_Click);
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.Location = new Point(12, 45);
            this.dataGridView1.ReadOnly = true;
            this.dataGridView1.Size = new Size(600, 280);
            base.ClientSize = new Size(624, 337);
            base.Controls.AddRange(new Control[] { this.label1, this.dtpFrom, this.label2, this.dtpTo, this.btnShow, this.dataGridView1 });
            base.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            base.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Sent Report";
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            base.ResumeLayout(false);
            base.PerformLayout();
        }
    }
}
