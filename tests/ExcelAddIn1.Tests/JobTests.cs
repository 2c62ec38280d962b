/*
 * xUnit tests that run the add-in's ribbon, its Server calls and its saved Settings against one
 * SmsGateway, started on a background thread on a free loopback port. Each gateway test first
 * calls UseGateway, which points the proxy settings at that server and sets its login. Every test
 * in the run shares the gateway's balances and sent list. CloseDialogsWhile closes the forms that
 * ribbon clicks open and records their titles. The settings tests run two AppDomains over a fresh
 * data folder, so the second start reads only what the first saved.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using ExcelAddIn1;
using ExcelAddIn1.Forms;
using ExcelAddIn1.Properties;
using ExcelSMS;
using Microsoft.Office.Tools.Excel;
using Microsoft.Office.Tools.Ribbon;
using Xunit;

// One test a job, through the add-in's own code, against the gateway stand-in on 127.0.0.1
// reached through the Network setting "Via Proxy Server".
public class JobTests
{
    /// <summary>
    /// Static field initializers run before the static constructor's body, so port already holds
    /// the free port when the gateway is started with it.
    /// </summary>
    static readonly int port = FreePort();

    static JobTests()
    {
        // Login demo/secret, with 100 messages on channel 1 and 5 on channel 2, sender IDs ACMEIN
        // and TESTIN, and routes Standard (id 1) and Priority (id 2).
        new SmsGateway(new[] { port.ToString(), "demo", "secret", "100", "5", "ACMEIN,TESTIN", "Standard,Priority" }).Start();
    }

    static int FreePort()
    {
        // Binding to port 0 lets the system pick an unused port, which is read back from
        // LocalEndpoint; stopping the listener frees the port for the gateway.
        TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        int free = ((IPEndPoint)listener.LocalEndpoint).Port;
        listener.Stop();
        return free;
    }

    internal static void UseGateway(string password = "secret")
    {
        Settings.Default.ConnectionType = 2;
        Settings.Default.ProxyAddress = "127.0.0.1";
        // SmsGateway accepts the CONNECT a proxy receives, so naming it as the proxy tunnels the
        // add-in's HTTPS requests straight into it.
        Settings.Default.ProxyPort = port;
        Settings.Default.SMSProfileID = frmCompose.profileID = "demo";
        // Any password other than the default gives a login that SmsGateway rejects with ErrorCode
        // 1.
        Settings.Default.SMSPassword = frmCompose.password = password;
    }

    // Runs the action, closing each dialog that it opens once the dialog is idle; gives their titles.
    internal static List<string> CloseDialogsWhile(Action action)
    {
        HashSet<Form> seen = new HashSet<Form>();
        List<string> opened = new List<string>();
        EventHandler closeDialogs = (s, e) =>
        {
            // ToArray takes a copy because closing a form removes it from OpenForms while the loop
            // runs; the seen set keeps a form that stays open over several idle passes from being
            // listed twice.
            foreach (Form form in Application.OpenForms.Cast<Form>().ToArray())
            {
                if (seen.Add(form))
                    opened.Add(form.Text);
                form.Close();
            }
        };
        Application.Idle += closeDialogs;
        try
        {
            action();
        }
        finally
        {
            // Removed in finally so that later tests never have their forms closed, even when the
            // action throws.
            Application.Idle -= closeDialogs;
        }
        return opened;
    }

    [Fact]
    public void RibbonControlsOpenTheirDialogs()
    {
        UseGateway();
        // Globals.Factory and Globals.ThisAddIn accept only one value per AppDomain and throw
        // NotSupportedException on a second one, so no other test here may construct the add-in.
        ThisAddIn addIn = new ThisAddIn(new ApplicationFactory(), new ServiceContainerStub());
        // Load has to run before Globals.Ribbons is read. That collection is built once and finds
        // Ribbon1 in the factory's list, which Load fills.
        RibbonBase ribbon = addIn.Load().Single();
        Assert.Same(Globals.Ribbons.Ribbon1, ribbon);

        List<string> opened = CloseDialogsWhile(() =>
        {
            foreach (RibbonButton control in Globals.Ribbons.Ribbon1.group1.Items.Concat(Globals.Ribbons.Ribbon1.menu1.Items).OfType<RibbonButton>())
            {
                control.PerformClick();
                // DoEvents lets Idle fire for any form a click left open before the next button is
                // clicked.
                Application.DoEvents();
            }
        });
        // The group and the menu each open the same four dialogs in the same order.
        Assert.Equal(new[] { "Send SMS", "Sent Report", "Check Balance", "Settings", "Send SMS", "Sent Report", "Check Balance", "Settings" }, opened);
    }

    [Fact]
    public void SendingOneByOneAndInOneBatchLowersTheBalance()
    {
        UseGateway();
        // The balance is compared with the value read here rather than the starting 100, because
        // other tests may already have spent some.
        int before = int.Parse(Server.CheckBalance(1));
        Assert.Equal("0", Server.SendSMSOne("919800000001", "Hello", "ACMEIN", 0, 0, 1, false, DateTime.Now, 1).ErrorCode);
        Assert.Equal("0", Server.SendSMSGroup("919800000002,919800000003", "Hello all", "TESTIN", 1, 8, 2, false, DateTime.Now, 1).ErrorCode);
        // A schedule time keeps its form whatever the user's regional settings (India's use dashes).
        CultureInfo culture = Thread.CurrentThread.CurrentCulture;
        Thread.CurrentThread.CurrentCulture = new CultureInfo("en-IN");
        try
        {
            Assert.Equal("0", Server.SendSMSOne("919800000004", "Later", "ACMEIN", 0, 0, 1, true, DateTime.Now.AddDays(1), 1).ErrorCode);
        }
        finally
        {
            // Restored so that no later test runs under the Indian culture.
            Thread.CurrentThread.CurrentCulture = culture;
        }
        // Four messages in all (one, two in the group and the scheduled one), and each one costs
        // one from the balance.
        Assert.Equal((before - 4).ToString(), Server.CheckBalance(1));
    }

    [Fact]
    public void BalanceIsTheGatewaysForThatChannel()
    {
        UseGateway();
        Assert.Equal("5", Server.CheckBalance(2));
    }

    [Fact]
    public void SentReportListsWhatWasSentWithItsCommas()
    {
        UseGateway();
        // SmsGateway joins a report row's fields with commas and puts the text last. This checks
        // that TableConvert keeps the commas inside the message.
        Server.SendSMSOne("919800000009", "Hi, see you at 5, ok", "ACMEIN", 0, 0, 1, false, DateTime.Now, 1);
        string today = DateTime.Today.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
        ReportResponse response = Server.SentReport(today, today);

        // Single also checks that the number appears in exactly one row; no other test sends to
        // it.
        var row = new SentReportTable().TableConvert(response.Report).Select("[Mobile No] = '919800000009'").Single();
        Assert.Equal("Hi, see you at 5, ok", row["Message"]);
        Assert.Equal("ACMEIN", row["Sender ID"]);
    }

    // Two starts of the program, each in a new AppDomain so that nothing is cached, the first with
    // no settings saved yet.
    static void FirstStartThenNext(CrossAppDomainDelegate first, CrossAppDomainDelegate next)
    {
        // XDG_DATA_HOME is pointed at a new, empty temporary directory, so the first start finds
        // nothing left by earlier runs.
        Environment.SetEnvironmentVariable("XDG_DATA_HOME", Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString()));
        foreach (CrossAppDomainDelegate start in new[] { first, next })
        {
            // Each domain gets the current setup so it can load the same assemblies. Unloading it
            // throws away its Settings.Default, so the next start has to read from disk.
            AppDomain domain = AppDomain.CreateDomain("start", null, AppDomain.CurrentDomain.SetupInformation);
            domain.DoCallBack(start);
            AppDomain.Unload(domain);
        }
    }

    [Fact]
    public void SettingsAreSavedAndReadBack()
    {
        FirstStartThenNext(() =>
        {
            Settings.Default.Signature = "- Shop";
            Settings.Default.GroupSending = true;
            Settings.Default.ProxyPort = 3128;
            Settings.Default.Save();
        }, () =>
        {
            Assert.Equal("- Shop", Settings.Default.Signature);
            Assert.True(Settings.Default.GroupSending);
            Assert.Equal(3128, Settings.Default.ProxyPort);
            // Never set in the first start, so this checks the default value that the second start
            // reads.
            Assert.True(Settings.Default.Prefix91);
        });
    }

    [Fact]
    public void TemplatesAreKept()
    {
        FirstStartThenNext(() =>
        {
            // The comma and percent sign check that a template's text comes back whole.
            Settings.Default.Templates.Add("Offer, 10% off");
            Settings.Default.Save();
        }, () => Assert.Equal(new[] { "Offer, 10% off" }, Settings.Default.Templates.Cast<string>()));
    }

    class ServiceContainerStub : IServiceProvider
    {
        /// <summary>
        /// Returning null leaves the add-in's Application null; this is enough here because the
        /// test only clicks the ribbon.
        /// </summary>
        public object GetService(Type serviceType) { return null; }
    }
}
