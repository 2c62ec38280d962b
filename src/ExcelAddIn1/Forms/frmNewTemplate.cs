/*
 * Modal editor: OK copies the box's text into strTemplate and closes with OK. Cancel closes
 * through its DialogResult and leaves strTemplate empty, even when a template was passed in.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ExcelAddIn1.Forms
{
    /// <summary>
    /// Edits the text of a new template, or of the one it is given.
    /// </summary>
    public class frmNewTemplate : Form
    {
        public string strTemplate = "";

        private TextBox txtTemplate;
        private Button btnOK;
        private Button btnCancel;

        public frmNewTemplate()
        {
            this.InitializeComponent();
        }

        public frmNewTemplate(string template) : this()
        {
            this.txtTemplate.Text = template;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            this.strTemplate = this.txtTemplate.Text;
            // Setting DialogResult closes the modal form.
            base.DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            this.txtTemplate = new TextBox();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            base.SuspendLayout();
            this.txtTemplate.Location = new Point(9, 9);
            this.txtTemplate.Multiline = true;
            this.txtTemplate.ScrollBars = ScrollBars.Vertical;
            this.txtTemplate.Size = new Size(413, 110);
            this.btnOK.Location = new Point(262, 127);
            this.btnOK.Size = new Size(77, 23);
            this.btnOK.Text = "OK";
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(345, 127);
            this.btnCancel.Size = new Size(77, 23);
            this.btnCancel.Text = "Cancel";
            base.ClientSize = new Size(430, 159);
            base.Controls.AddRange(new Control[] { this.txtTemplate, this.btnOK, this.btnCancel });
            base.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            base.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Template";
            base.TopMost = true;
            base.ResumeLayout(false);
            base.PerformLayout();
        }
    }
}
