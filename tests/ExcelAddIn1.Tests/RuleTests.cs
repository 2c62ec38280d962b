/*
 * Unit tests for the add-in's helpers: number formatting, URL escaping, parsing of sent reports,
 * column letters, message lookup, list and XML conversion to tables, proxy choice, the balance
 * check and validation in the settings dialog. Several tests write to the shared Settings.Default
 * and do not restore it, so values set in one test stay visible to later tests in the same
 * process.
 */
using System;
using System.Data;
using System.Net;
using System.Reflection;
using System.Windows.Forms;
using ExcelAddIn1.Forms;
using ExcelAddIn1.Properties;
using ExcelSMS;
using Xunit;

// The rules and branches that the jobs rest on.
public class RuleTests
{
    /// <summary>
    /// Each case strips everything but digits and adds 91 only when it is missing: "(98765) 43210"
    /// gives 9876543210 and then 919876543210, while a leading 00 is dropped from "0091 98765
    /// 43210".
    /// </summary>
    [Theory]
    [InlineData("0091 98765 43210", "919876543210")]
    [InlineData("919876543210", "919876543210")]
    [InlineData("(98765) 43210", "919876543210")]
    public void FormatNumberKeepsDigitsAndPrefixes91Once(string number, string formatted)
    {
        Assert.Equal(formatted, Server.FormatNumber(number));
    }

    [Fact]
    public void EncodeURLStringEscapesWhatAQueryWouldSplitOn()
    {
        // Each of %, &, +, # and = becomes a %XX escape with uppercase hex, and letters pass
        // through unchanged.
        Assert.Equal("a%25b%26c%2Bd%23e%3Df", Server.EncodeURLString("a%b&c+d#e=f"));
    }

    [Fact]
    public void TableConvertKeepsCommasInTheMessageAndDropsShortRows()
    {
        // Records are split on "<br>". Fields after the fourth comma are joined back into Message,
        // and the trailing newline is trimmed. The third record has only three fields, so it
        // yields no row.
        DataTable table = new SentReportTable().TableConvert("911,ID,10:00,Sent,Hi<br>912,ID,10:01,Sent,Hi, all, ok\n<br>913,ID,10:02");

        Assert.Equal(2, table.Rows.Count);
        Assert.Equal("Hi", table.Rows[0]["Message"]);
        Assert.Equal("912", table.Rows[1]["Mobile No"]);
        Assert.Equal("Hi, all, ok", table.Rows[1]["Message"]);
    }

    [Fact]
    public void ExcelColumnsRunFromAToIV()
    {
        var columns = new ExcelColumns().alColumns;
        // Zero-based indexing: Z is 25 and AA is 26, while IV is 9*26+22-1 = 255, the last of 256
        // columns.
        Assert.Equal(256, columns.Count);
        Assert.Equal("Z", columns[25]);
        Assert.Equal("AA", columns[26]);
        Assert.Equal("IV", columns[255]);
    }

    [Fact]
    public void SMSMessagesContainsMatchesOnTheNumberOnly()
    {
        SMSMessages messages = new SMSMessages();
        messages.Add(new SMSMessage("919800000001", "a"));

        // A different text with the same number still counts as contained.
        Assert.True(messages.Contains(new SMSMessage("919800000001", "b")));
        Assert.False(messages.Contains(new SMSMessage("919800000002", "a")));
    }

    [Fact]
    public void ListConverterMakesAColumnForEachPropertyAndNullsDBNull()
    {
        SMSMessage[] list = { new SMSMessage("911", "Hi") };
        DataTable table = list.ToDataTable();
        DataSet set = list.ToDataSet();

        Assert.Equal("911", table.Rows[0]["Number"]);
        // A null property value becomes DBNull in its column.
        Assert.Equal(DBNull.Value, table.Rows[0]["ScheduledDate"]);
        Assert.Equal("Hi", set.Tables[0].Rows[0]["Message"]);
    }

    [Fact]
    public void XMLToDataTableReadsTheFirstTable()
    {
        DataTable table = XMLToDataTable.ConvertToDataTable("<rows><row><n>1</n></row><row><n>2</n></row></rows>");

        // The repeated row elements form the table, and cell values come back as strings.
        Assert.Equal(2, table.Rows.Count);
        Assert.Equal("2", table.Rows[1]["n"]);
    }

    [Fact]
    public void GetProxyFollowsTheConnectionType()
    {
        Settings.Default.ProxyAddress = "127.0.0.1";
        Settings.Default.ProxyPort = 3128;
        Settings.Default.ProxyUserName = "proxyuser";
        // Type 2 builds the proxy from the address, port and user name. Types 0 and 1 must resolve
        // the gateway to some other proxy.
        Settings.Default.ConnectionType = 2;
        Uri gateway = new Uri("https://smslogin.sms-gateway.example/");
        IWebProxy proxy = ProxyInfo.GetProxy();
        Assert.Equal(new Uri("http://127.0.0.1:3128/"), proxy.GetProxy(gateway));
        Assert.Equal("proxyuser", ((NetworkCredential)proxy.Credentials).UserName);

        Settings.Default.ConnectionType = 0;
        Assert.NotEqual(proxy.GetProxy(gateway), ProxyInfo.GetProxy().GetProxy(gateway));
        Settings.Default.ConnectionType = 1;
        Assert.NotEqual(proxy.GetProxy(gateway), ProxyInfo.GetProxy().GetProxy(gateway));
    }

    [Fact]
    public void CheckBalanceGivesTheGatewaysErrorMessage()
    {
        JobTests.UseGateway("wrong");
        Assert.Equal("Invalid user name or password", Server.CheckBalance(1));
    }

    [Fact]
    public void SettingsOKWithAPortThatIsNotANumberSaysSoKeepsTheDialogOpenAndChangesNothing()
    {
        // The value is saved first so that Reload below has a stored false to return to.
        Settings.Default.RememberPassword = false;
        Settings.Default.Save();
        frmSettings form = new frmSettings();
        ((CheckBox)form.Controls.Find("chkRemember", true)[0]).Checked = true;
        ((TextBox)form.Controls.Find("txtProxyPort", true)[0]).Text = "31a";
        // The handler is non-public, so it is invoked through reflection with a null sender.
        var messages = JobTests.CloseDialogsWhile(() => typeof(frmSettings).GetMethod("btnOK_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { null, EventArgs.Empty }));

        Assert.Single(messages);
        // A result of None keeps the dialog open.
        Assert.Equal(DialogResult.None, form.DialogResult);
        Assert.False(Settings.Default.RememberPassword);
        Settings.Default.Reload();
        // After Reload, the stored value shows that nothing was saved either.
        Assert.False(Settings.Default.RememberPassword);
    }
}
