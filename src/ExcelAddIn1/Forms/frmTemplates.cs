/*
 * Lets the user pick, add, edit or delete message templates kept in the Templates user setting,
 * with listView1 mirroring that list. Each change is written to the setting and saved before the
 * list view is touched. Both lists stay in the same order, so a list view index also indexes the
 * setting. A chosen template is returned through strTemplate with DialogResult.OK, which closes
 * the form when it is shown modally.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ExcelAddIn1.Properties;

namespace ExcelAddIn1.Forms
{
    public partial class frmTemplates : System.Windows.Forms.Form
    {
        /// <summary>
        /// Holds the chosen template text; it stays empty unless OK or a double-click picks a row.
        /// </summary>
        public string strTemplate="";

        public frmTemplates()
        {
            InitializeComponent();            
        }

        private void btnAddNew_Click(object sender, EventArgs e)
        {
            frmNewTemplate frm = new frmNewTemplate();
            if (frm.ShowDialog() == DialogResult.OK)
            {
                // Blank or whitespace-only input is not stored, but non-blank input is saved
                // untrimmed.
                if (frm.strTemplate.Trim() != "")
                {
                    Settings.Default.Templates.Add(frm.strTemplate);
                    Settings.Default.Save();

                    listView1.Items.Add(frm.strTemplate);
                }
            }
            frm.Dispose();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            if (listView1.SelectedItems.Count > 0)
            {
                // The selected row's index deletes the matching setting entry, which relies on
                // both lists sharing one order.
                Settings.Default.Templates.RemoveAt(listView1.SelectedIndices[0]);
                Settings.Default.Save();

                listView1.SelectedItems[0].Remove();
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // With no row selected the dialog ends with Cancel, so strTemplate is only meaningful
            // after OK.
            if (listView1.SelectedItems.Count > 0)
            {
                strTemplate = listView1.SelectedItems[0].Text;
                this.DialogResult = DialogResult.OK;
            }
            else
                this.DialogResult = DialogResult.Cancel;
        }

        private void btnUpdate_Click(object sender, EventArgs e)
        {
            if (listView1.SelectedItems.Count > 0)
            {
                frmNewTemplate frm = new frmNewTemplate(listView1.SelectedItems[0].Text);
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    //replace the value
                    Settings.Default.Templates.RemoveAt(listView1.SelectedIndices[0]);
                    // Edited text is appended at the end of both the setting and the list view, so
                    // the entry moves to the last position while the indexes stay aligned.
                    Settings.Default.Templates.Add(frm.strTemplate);
                    Settings.Default.Save();

                    listView1.SelectedItems[0].Remove();
                    listView1.Items.Add(frm.strTemplate);
                }
                frm.Dispose();
            }
        }

        private void frmTemplates_Load(object sender, EventArgs e)
        {
            // Any exception while reading the setting is swallowed, leaving whatever rows were
            // already added.
            try
            {
                foreach( string x in Settings.Default.Templates)
                {
                    listView1.Items.Add(x);
                }
            }
            catch (Exception)
            {
            }
        }

        private void listView1_DoubleClick(object sender, EventArgs e)
        {
            if (listView1.SelectedItems.Count > 0)
            {
                strTemplate = listView1.SelectedItems[0].Text;
                // A blank selected row still overwrites strTemplate but leaves the form open.
                if (strTemplate.Trim() != "")
                {
                    this.DialogResult = DialogResult.OK;
                }
            }
        }

    }
}
