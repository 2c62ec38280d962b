// Stand-in for the SMS gateway (https://smslogin.sms-gateway.example/RestAPI/MT.svc): a small HTTPS
// server on 127.0.0.1 that the add-in reaches through its proxy setting, so it takes the CONNECT
// that a proxy receives and then serves TLS with gateway.pfx, the certificate for the gateway's
// host name that the build makes and adds to Mono's trust store (SmsGateway.csproj). A request
// that is not tunnelled, and so not encrypted, is refused. It keeps one account, given on the
// command line:
//   mono SmsGateway.exe PORT USER PASSWORD PROMOTIONAL_BALANCE TRANSACTIONAL_BALANCE SENDERIDS ROUTES
// (SENDERIDS and ROUTES comma-separated; route ids are 1, 2, ... in that order). /mt checks the
// login, sender ID, route and balance, records each message and lowers the channel's balance by
// one a message; /balance, /senderid, /route and /sentreport answer from that state.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Security;
using System.Net.Sockets;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Threading;
using System.Web;
using System.Web.Script.Serialization;

public class SmsGateway
{
    private readonly string user, password;
    private readonly int[] balance = new int[3];
    private readonly string[] senderIds, routes;
    private readonly List<KeyValuePair<DateTime, string>> sent = new List<KeyValuePair<DateTime, string>>();
    private readonly JavaScriptSerializer json = new JavaScriptSerializer();
    private readonly TcpListener listener;
    private readonly X509Certificate2 certificate = new X509Certificate2(Path.Combine(Path.GetDirectoryName(typeof(SmsGateway).Assembly.Location), "gateway.pfx"), "");

    public SmsGateway(string[] args)
    {
        listener = new TcpListener(IPAddress.Loopback, int.Parse(args[0]));
        user = args[1];
        password = args[2];
        balance[1] = int.Parse(args[3]);
        balance[2] = int.Parse(args[4]);
        senderIds = args[5].Split(',');
        routes = args[6].Split(',');
    }

    public static void Main(string[] args)
    {
        SmsGateway gateway = new SmsGateway(args);
        Console.WriteLine("SMS gateway stand-in on 127.0.0.1:" + args[0]);
        gateway.Run();
    }

    public void Start()
    {
        new Thread(Run) { IsBackground = true }.Start();
    }

    public void Run()
    {
        listener.Start();
        while (true)
        {
            using (TcpClient client = listener.AcceptTcpClient())
            using (NetworkStream stream = client.GetStream())
            {
                try
                {
                    Serve(stream, false);
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.Message);
                }
            }
        }
    }

    private void Serve(Stream stream, bool encrypted)
    {
        StringBuilder head = new StringBuilder();
        while (!head.ToString().EndsWith("\r\n\r\n"))
        {
            int b = stream.ReadByte();
            if (b < 0)
                return;
            head.Append((char)b);
        }
        string[] lines = head.ToString().Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
        if (lines[0].StartsWith("CONNECT "))
        {
            Write(stream, "HTTP/1.1 200 Connection established\r\n\r\n");
            using (SslStream tls = new SslStream(stream))
            {
                tls.AuthenticateAsServer(certificate);
                Serve(tls, true);
            }
            return;
        }
        string lengthHeader = lines.FirstOrDefault(l => l.StartsWith("Content-Length:", StringComparison.OrdinalIgnoreCase));
        byte[] body = new byte[lengthHeader == null ? 0 : int.Parse(lengthHeader.Substring(15).Trim())];
        if (lines.Any(l => l.StartsWith("Expect: 100-continue", StringComparison.OrdinalIgnoreCase)))
            Write(stream, "HTTP/1.1 100 Continue\r\n\r\n");
        for (int read = 0; read < body.Length; )
            read += stream.Read(body, read, body.Length - read);

        Uri url = new Uri(new Uri("http://127.0.0.1/"), lines[0].Split(' ')[1]);
        object answer;
        try
        {
            answer = !encrypted ? Error(403, "HTTPS required") : Answer(url.AbsolutePath, HttpUtility.ParseQueryString(url.Query), Encoding.UTF8.GetString(body));
        }
        catch (Exception ex)
        {
            answer = Error(400, "Bad request: " + ex.Message);
        }
        byte[] data = Encoding.UTF8.GetBytes(json.Serialize(answer));
        Write(stream, "HTTP/1.1 200 OK\r\nContent-Type: application/json; charset=utf-8\r\nContent-Length: " + data.Length + "\r\nConnection: close\r\n\r\n");
        stream.Write(data, 0, data.Length);
    }

    private static void Write(Stream stream, string text)
    {
        byte[] data = Encoding.ASCII.GetBytes(text);
        stream.Write(data, 0, data.Length);
    }

    private static object Error(int code, string message)
    {
        return new { ErrorCode = code.ToString(), ErrorMessage = message };
    }

    private object Answer(string path, NameValueCollection query, string body)
    {
        string action = path.Replace("/RestAPI/MT.svc/", "");
        if (action == "mt")
            return Send((Dictionary<string, object>)json.DeserializeObject(body));
        if (query["user"] != user || query["password"] != password)
            return Error(1, "Invalid user name or password");

        switch (action)
        {
            case "balance":
                int channel;
                if (!int.TryParse(query["gwid"], out channel) || channel < 1 || channel > 2)
                    return Error(2, "Invalid gateway");
                return new { ErrorCode = "0", ErrorMessage = "Success", Balance = balance[channel].ToString() };
            case "senderid":
                return new { ErrorCode = "0", ErrorMessage = "Success", SenderId = senderIds };
            case "route":
                return new { ErrorCode = "0", ErrorMessage = "Success", Routes = routes.Select((name, i) => new { Id = i + 1, Name = name }).ToArray() };
            case "sentreport":
                DateTime from, to;
                if (!DateTime.TryParseExact(query["fromdate"], "yyyy-MM-dd", CultureInfo.InvariantCulture, DateTimeStyles.None, out from)
                    || !DateTime.TryParseExact(query["todate"], "yyyy-MM-dd", CultureInfo.InvariantCulture, DateTimeStyles.None, out to))
                    return Error(6, "Invalid date");
                string[] report = sent.Where(s => s.Key.Date >= from && s.Key.Date <= to).Select(s => s.Value).ToArray();
                return new { ErrorCode = "0", ErrorMessage = "Success", Report = string.Join("<br>", report) };
            default:
                return Error(404, "Unknown request " + path);
        }
    }

    private object Send(Dictionary<string, object> queue)
    {
        Dictionary<string, object> account = (Dictionary<string, object>)queue["Account"];
        object[] messages = (object[])queue["Messages"];
        int channel = Convert.ToInt32(account["Channel"]);
        int route = Convert.ToInt32(account["Route"]);
        string senderId = (string)account["SenderId"];
        DateTime time = DateTime.Now;

        if ((string)account["User"] != user || (string)account["Password"] != password)
            return Error(1, "Invalid user name or password");
        if (channel < 1 || channel > 2)
            return Error(2, "Invalid gateway");
        if (!senderIds.Contains(senderId))
            return Error(3, "Invalid sender ID " + senderId);
        if (route < 1 || route > routes.Length)
            return Error(4, "Invalid route");
        if (account["SchedTime"] != null && !DateTime.TryParseExact((string)account["SchedTime"], "MM/dd/yyyy hh:mm tt", CultureInfo.InvariantCulture, DateTimeStyles.None, out time))
            return Error(5, "Invalid schedule time");
        if (balance[channel] < messages.Length)
            return Error(7, "Insufficient balance");

        string status = time > DateTime.Now ? "Scheduled" : "Sent";
        foreach (Dictionary<string, object> message in messages)
            sent.Add(new KeyValuePair<DateTime, string>(time, string.Join(",", message["Number"], senderId, time.ToString("yyyy-MM-dd HH:mm", CultureInfo.InvariantCulture), status, message["Text"])));
        balance[channel] -= messages.Length;
        return new { ErrorCode = "0", ErrorMessage = "Success" };
    }
}
