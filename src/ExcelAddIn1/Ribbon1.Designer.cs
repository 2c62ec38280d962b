namespace ExcelAddIn1
{
    partial class Ribbon1
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.tab1 = this.Factory.CreateRibbonTab();
            this.group1 = this.Factory.CreateRibbonGroup();
            this.btnSendSms = this.Factory.CreateRibbonButton();
            this.btnSentReport = this.Factory.CreateRibbonButton();
            this.btnCheckBalance = this.Factory.CreateRibbonButton();
            this.btnSettings = this.Factory.CreateRibbonButton();
            this.menu1 = this.Factory.CreateRibbonMenu();
            this.mnuSendSms = this.Factory.CreateRibbonButton();
            this.mnuSentReport = this.Factory.CreateRibbonButton();
            this.mnuCheckBalance = this.Factory.CreateRibbonButton();
            this.mnuSettings = this.Factory.CreateRibbonButton();
            // 
            // tab1
            // 
            this.tab1.Groups.Add(this.group1);
            this.tab1.Label = "SMS";
            this.tab1.Name = "tab1";
            // 
            // group1
            // 
            this.group1.Items.Add(this.btnSendSms);
            this.group1.Items.Add(this.btnSentReport);
            this.group1.Items.Add(this.btnCheckBalance);
            this.group1.Items.Add(this.btnSettings);
            this.group1.Items.Add(this.menu1);
            this.group1.Label = "Excel SMS";
            this.group1.Name = "group1";
            // 
            // btnSendSms
            // 
            this.btnSendSms.Label = "Send SMS";
            this.btnSendSms.Name = "btnSendSms";
            this.btnSendSms.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.btnSendSms_Click_1);
            // 
            // btnSentReport
            // 
            this.btnSentReport.Label = "Sent Report";
            this.btnSentReport.Name = "btnSentReport";
            this.btnSentReport.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.btnSentReport_Click);
            // 
            // btnCheckBalance
            // 
            this.btnCheckBalance.Label = "Check Balance";
            this.btnCheckBalance.Name = "btnCheckBalance";
            this.btnCheckBalance.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.btnCheckBalance_Click);
            // 
            // btnSettings
            // 
            this.btnSettings.Label = "Settings";
            this.btnSettings.Name = "btnSettings";
            this.btnSettings.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.btnSettings_Click);
            // 
            // menu1
            // 
            this.menu1.Items.Add(this.mnuSendSms);
            this.menu1.Items.Add(this.mnuSentReport);
            this.menu1.Items.Add(this.mnuCheckBalance);
            this.menu1.Items.Add(this.mnuSettings);
            this.menu1.Label = "SMS Menu";
            this.menu1.Name = "menu1";
            // 
            // mnuSendSms
            // 
            this.mnuSendSms.Label = "Send SMS";
            this.mnuSendSms.Name = "mnuSendSms";
            this.mnuSendSms.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.mnuSendSms_Click);
            // 
            // mnuSentReport
            // 
            this.mnuSentReport.Label = "Sent Report";
            this.mnuSentReport.Name = "mnuSentReport";
            this.mnuSentReport.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.mnuSentReport_Click);
            // 
            // mnuCheckBalance
            // 
            this.mnuCheckBalance.Label = "Check Balance";
            this.mnuCheckBalance.Name = "mnuCheckBalance";
            this.mnuCheckBalance.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.mnuCheckBalance_Click);
            // 
            // mnuSettings
            // 
            this.mnuSettings.Label = "Settings";
            this.mnuSettings.Name = "mnuSettings";
            this.mnuSettings.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.mnuSettings_Click);
            // 
            // Ribbon1
            // 
            this.Name = "Ribbon1";
            this.RibbonType = "Microsoft.Excel.Workbook";
            this.Tabs.Add(this.tab1);
            this.Load += new Microsoft.Office.Tools.Ribbon.RibbonUIEventHandler(this.Ribbon1_Load);
        }

        #endregion

        internal Microsoft.Office.Tools.Ribbon.RibbonTab tab1;
        internal Microsoft.Office.Tools.Ribbon.RibbonGroup group1;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton btnSendSms;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton btnSentReport;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton btnCheckBalance;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton btnSettings;
        internal Microsoft.Office.Tools.Ribbon.RibbonMenu menu1;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton mnuSendSms;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton mnuSentReport;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton mnuCheckBalance;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton mnuSettings;
    }
}
