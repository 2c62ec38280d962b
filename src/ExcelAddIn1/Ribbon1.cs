namespace ExcelAddIn1
{
    using Microsoft.Office.Tools.Ribbon;
    
    public partial class Ribbon1 : RibbonBase
    {
        public Ribbon1()
            : base(Globals.Factory.GetRibbonFactory())
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void Ribbon1_Load (object sender, RibbonUIEventArgs e) {}
        
        //Button Click Actions
        private void btnSendSms_Click(object sender, RibbonControlEventArgs e)
        {
            Forms.frmCompose frm = new Forms.frmCompose();
            frm.ShowDialog();
            frm.Dispose();
        }

        private void mnuSendSms_Click(object sender, RibbonControlEventArgs e)
        {
            Forms.frmCompose frm = new Forms.frmCompose();
            frm.ShowDialog();
            frm.Dispose();
        }
        
        private void mnuSentReport_Click(object sender, RibbonControlEventArgs e)
        {
            Forms.frmSentReport frm = new Forms.frmSentReport();
            frm.ShowDialog();
            frm.Dispose();
        }

        private void mnuCheckBalance_Click(object sender, RibbonControlEventArgs e)
        {
            Forms.frmBalance frm = new Forms.frmBalance();
            frm.ShowDialog();
            frm.Dispose();
        }

        private void mnuSettings_Click(object sender, RibbonControlEventArgs e)
        {
            Forms.frmSettings frm = new Forms.frmSettings();
            frm.ShowDialog();
            frm.Dispose();
        }

        private void btnSendSms_Click_1(object sender, RibbonControlEventArgs e)
        {
            Forms.frmCompose frm = new Forms.frmCompose();
            frm.Show();
        }

        private void btnCheckBalance_Click(object sender, RibbonControlEventArgs e)
        {
            Forms.frmBalance frm = new Forms.frmBalance();
            frm.ShowDialog();
            frm.Dispose();
        }

        private void btnSettings_Click(object sender, RibbonControlEventArgs e)
        {
            Forms.frmSettings frm = new Forms.frmSettings();
            frm.ShowDialog();
            frm.Dispose();
        }

        private void btnSentReport_Click(object sender, RibbonControlEventArgs e)
        {
            Forms.frmSentReport frm = new Forms.frmSentReport();
            frm.ShowDialog();
            frm.Dispose();
        }
    }

    [System.Diagnostics.DebuggerNonUserCode]
    [System.CodeDom.Compiler.GeneratedCode("Microsoft.VisualStudio.Tools.Office.ProgrammingModel.dll", "11.0.0.0")]
    internal sealed class ThisRibbonCollection : RibbonCollectionBase
    {
        internal ThisRibbonCollection(RibbonFactory factory)
            : base(factory)
        {
        }

        internal Ribbon1 Ribbon1
        {
            get { return this.GetRibbon<Ribbon1>(); }
        }
    }
}
