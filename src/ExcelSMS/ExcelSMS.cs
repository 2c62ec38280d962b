/*
 * Wraps a REST SMS gateway for the add-in. Server builds GET query strings or a JSON POST body and
 * sends them through a proxy that ProxyInfo chooses from the saved connection settings, then
 * deserializes the JSON replies into response types. CheckBalance and SendSms take credentials
 * from static fields on frmCompose, while sender IDs, routes and reports take them from saved
 * settings. Helper types build the spreadsheet column-letter list, turn XML or a comma-and-<br>
 * delivery report into DataTables, hold messages in a typed collection and turn any list of
 * objects into a DataTable.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Net;
using System.Text;
using System.Web.Script.Serialization;
using System.Windows.Forms;
using ExcelAddIn1;
using System.IO;
using System.Text.RegularExpressions;

namespace ExcelSMS
{
    #region ExcelColumns
    /// <summary>
    /// Builds the column letters in order: A to Z, then two-letter names from AA up to IV, stopping
    /// before IW, for 256 entries in all (26 + 8×26 + 22).
    /// </summary>
    class ExcelColumns
    {
        public ArrayList alColumns=new ArrayList();

        public ExcelColumns()
        {
            for (char c = 'A'; c <= 'Z'; c++)
                alColumns.Add(c.ToString());

            bool bStop = false;
            for (char c = 'A'; c <= 'Z'; c++)
            {
                // bStop carries the inner loop's stop out to the outer loop, since the inner break
                // alone would only move on to the next first letter.
                if (bStop == true)
                    break;

                for (char d = 'A'; d <= 'Z'; d++)
                {
                    String strAlpha = c.ToString() + d.ToString();
                    if (strAlpha == "IW")
                    {
                        bStop = true;
                        break;
                    }
                    else
                        alColumns.Add(strAlpha);                    
                }
            }
        }
    }
    #endregion

    #region XMLToDataTable
    class XMLToDataTable
    {
        public XMLToDataTable() { }

        //function for XML to DataTable
        public static DataTable ConvertToDataTable(string xmlData)
        {
            try
            {
                //cast into datatable
                StringReader XMLSR = new StringReader(xmlData);
                DataSet dsSet = new DataSet();
                // ReadXml infers a schema from the XML; only the first inferred table is used, and
                // input that produces no table makes Tables[0] throw.
                dsSet.ReadXml(XMLSR);
                XMLSR.Close();
                
                // Copy gives a table that does not depend on the DataSet.
                DataTable dtbl = dsSet.Tables[0].Copy();

                
                return dtbl;
            }
            catch (Exception)
            {
                throw;
            }
        }
    }
    #endregion

    #region ProxyInfo
    class ProxyInfo
    {
        public ProxyInfo()
        {
        }

        public static IWebProxy GetProxy()
        {
            IWebProxy webProxydefault;

            try
            {
                // ConnectionType 0 and 1 both use the system-configured proxy; any other value
                // builds an explicit proxy from the saved address, port and credentials.
                if (ExcelAddIn1.Properties.Settings.Default.ConnectionType == 0)
                {
                    webProxydefault = WebRequest.GetSystemWebProxy();
                }

                else if (ExcelAddIn1.Properties.Settings.Default.ConnectionType != 1)
                {
                    NetworkCredential nw = new NetworkCredential();
                    nw.UserName = ExcelAddIn1.Properties.Settings.Default.ProxyUserName;
                    nw.Password = ExcelAddIn1.Properties.Settings.Default.ProxyPassword;

                    webProxydefault = new WebProxy(ExcelAddIn1.Properties.Settings.Default.ProxyAddress, ExcelAddIn1.Properties.Settings.Default.ProxyPort);
                    webProxydefault.Credentials = nw;
                }

                else
                    webProxydefault = WebRequest.GetSystemWebProxy();
                
            }
            catch (Exception)
            {
                // On any failure null is returned, and a null Proxy on an HttpWebRequest means the
                // request goes out with no proxy.
                webProxydefault = null;
            }

            return webProxydefault;
        }
    }
    #endregion ProxyInfo

    #region SentReportTable
    /// <summary>
    /// Keeps one DataTable for its whole life; every TableConvert call clears and refills that same
    /// instance, so a table returned earlier changes too.
    /// </summary>
    class SentReportTable
    {
        DataTable dt;

        public SentReportTable()
        {
            dt = new DataTable();
            dt.Columns.Add("Mobile No", System.Type.GetType("System.String"));
            dt.Columns.Add("Sender ID", System.Type.GetType("System.String"));
            dt.Columns.Add("Sent Time", System.Type.GetType("System.String"));
            dt.Columns.Add("Status", System.Type.GetType("System.String"));
            dt.Columns.Add("Message", System.Type.GetType("System.String"));
        }

        public DataTable TableConvert(string report)
        {
            dt.Rows.Clear();

            // Newlines are dropped so that rows are delimited only by "<br>".
            report = report.Replace("\n", "");

            //split each row using <br> tags
            foreach (string row in report.Split(new string[] { "<br>" }, StringSplitOptions.None))
            {
                DataRow dr;

                int commaCount = 0;
                foreach (char theChar in row)
                {
                    if (theChar == ',') // count number of columns
                    {
                        commaCount++;
                    }
                }

                string[] fields = new string[5];
                // Rows with fewer than four commas, such as an empty piece after the last "<br>",
                // are skipped.
                if (commaCount >= 4)
                {
                    // Extra commas are taken to belong to the message:
                    // "9190,SND,10:00,DELIVERED,Hi, all" has five commas, so fields[4] becomes
                    // "Hi, all".
                    if (commaCount != 4) // if more parameters found
                    {
                        string[] columns = row.Split(',');

                        fields[0] = columns[0];
                        fields[1] = columns[1];
                        fields[2] = columns[2];
                        fields[3] = columns[3];
                        fields[4] = string.Join(",", columns, 4, (columns.Length - 4)); // when message contains ,
                    }

                    else // only 5 columns found
                    {
                        string[] columns = row.Split(',');
                        fields = columns;
                    }

                    dr = dt.NewRow();
                    dr[0] = fields[0];
                    dr[1] = fields[1];
                    dr[2] = fields[2];
                    dr[3] = fields[3];
                    dr[4] = fields[4];

                    dt.Rows.Add(dr);
                }
            }

            return dt;
        }
    }
    #endregion SentReportTable

    #region Server
    class Server
    {
        static string endPoint = "https://smslogin.sms-gateway.example/RestAPI/MT.svc";
                       
        public Server() 
        { 
        }

        #region CheckBalance
        public static string CheckBalance(int gatewayId)
        {   
            string resource=URLCall((endPoint + "/balance?user=" + EncodeURLString(ExcelAddIn1.Forms.frmCompose.profileID) + "&password=" + EncodeURLString(ExcelAddIn1.Forms.frmCompose.password) + "&gwid=" + gatewayId + ""));

            JavaScriptSerializer json_serializer = new JavaScriptSerializer();
            BalanceResponse response = json_serializer.Deserialize<BalanceResponse>(resource);

            string balance = "";
            // A positive ErrorCode means the call failed, and its message is returned in place of
            // the balance, so callers get one string either way.
            if (Convert.ToInt32(response.ErrorCode) > 0)
            {
                balance = response.ErrorMessage;
            }
            else
            {
                balance = response.Balance;
            }

            return balance;
        }
        #endregion

        public static string FormatNumber(string number)   
        {
            try
            {
                // Keeps digits only, drops a leading "00" and prefixes "91" when absent: "+91
                // 98765 43210" and "00919876543210" both become "919876543210", and "9876543210"
                // becomes "919876543210".
                number = Regex.Replace(number, @"\D", "");

                if (number.StartsWith("00"))
                {
                    number = number.Substring(2);
                }

                if (!number.StartsWith("91"))
                {
                    number = "91" + number;
                }

                return number;
            }
            catch (Exception)
            {
                // A null number makes Regex.Replace throw, which ends here as an empty string.
                return "";
            }
        }

        #region SenderIDs
        public static SenderIdResponse SenderIDs(int gateway)
        {
            // gateway is sent as the type parameter here, not as gwid as in CheckBalance.
            string resource = URLCall(endPoint + "/senderid?user=" + EncodeURLString(ExcelAddIn1.Properties.Settings.Default.SMSProfileID) + "&password=" + EncodeURLString(ExcelAddIn1.Properties.Settings.Default.SMSPassword) + "&type=" + gateway + "");

            JavaScriptSerializer json_serializer = new JavaScriptSerializer();
            SenderIdResponse response = json_serializer.Deserialize<SenderIdResponse>(resource);

            return response;
        }
        #endregion
        
        #region Routes
        public static RouteResponse Routes()
        {
            string resource = URLCall(endPoint + "/route?user=" + EncodeURLString(ExcelAddIn1.Properties.Settings.Default.SMSProfileID) + "&password=" + EncodeURLString(ExcelAddIn1.Properties.Settings.Default.SMSPassword) + "");

            JavaScriptSerializer json_serializer = new JavaScriptSerializer();
            RouteResponse response = json_serializer.Deserialize<RouteResponse>(resource);

            return response;
        }
        #endregion

        #region SendSmsToGroup
        public static SmsResponse SendSMSGroup(string numbers, string message, string senderID, int flash, int dcs, int routeId, bool isScheduled, DateTime scheduleDate, int gateway)
        {
            // Group and single sends share SendSms; numbers may be a comma-separated list.
            return SendSms(numbers, message, senderID, flash, dcs, routeId, isScheduled, scheduleDate, gateway);
        }
        #endregion

        #region SendSmsToOne
        public static SmsResponse SendSMSOne(string number, string message, string senderID, int flash, int dcs, int routeId, bool isScheduled, DateTime scheduleDate, int gateway)
        {
            return SendSms(number, message, senderID, flash, dcs, routeId, isScheduled, scheduleDate, gateway);
        }

        public static SmsResponse SendSMSOne(string number, string message, string senderID, int flash, int dcs, int routeId, bool isScheduled, string scheduleDate, int gateway)
        {
            // Convert.ToDateTime parses with the current culture and throws FormatException on
            // unparsable text; the parsed value is only used when isScheduled is true.
            DateTime scheduledTime = Convert.ToDateTime(scheduleDate);
            return SendSms(number, message, senderID, flash, dcs, routeId, isScheduled, scheduledTime, gateway);
        }
        #endregion

        #region SentReport
        public static ReportResponse SentReport(string dtStart, string dtEnd)
        {
            // dtStart and dtEnd are appended as given, without EncodeURLString.
            string resource = URLCall((endPoint + "/sentreport?user=" + EncodeURLString(ExcelAddIn1.Properties.Settings.Default.SMSProfileID) + "&password=" + EncodeURLString(ExcelAddIn1.Properties.Settings.Default.SMSPassword) + "&fromdate=" + dtStart + "&todate=" + dtEnd + ""));

            JavaScriptSerializer json_serializer = new JavaScriptSerializer();
            ReportResponse response = json_serializer.Deserialize<ReportResponse>(resource);

            return response;
        }
        #endregion

        #region URLCall
        public static string URLCall(string url) // GET
        { 
            StringBuilder buffer;

            try
            {
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
                request.Proxy = ProxyInfo.GetProxy();
                request.ContentType = "application/json";

                HttpWebResponse response = (HttpWebResponse)request.GetResponse();

                Stream input = response.GetResponseStream();

                // ContentLength is -1 when the server sends no length, which keeps the 8 KB
                // default; a known length above 8 KB sizes the buffer to that length, capped at 64
                // KB.
                int contentLength = (int)response.ContentLength;
                int bufferSize = 0x2000;

                if (contentLength > bufferSize) 
                {
                    bufferSize = (contentLength > 0x10000) ? 0x10000 : contentLength; 
                }

                int readSize;
                byte[] readBuffer = new byte[bufferSize]; 
                // One Decoder is reused across reads, so a UTF-8 character split between two reads
                // is still decoded correctly.
                Decoder decoder = Encoding.UTF8.GetDecoder();
                char[] readChars = new char[Encoding.UTF8.GetMaxCharCount(bufferSize)];
                buffer = new StringBuilder(bufferSize); 
                while ((readSize = input.Read(readBuffer, 0, readBuffer.Length)) != 0) 
                { 
                    buffer.Append(readChars, 0, decoder.GetChars(readBuffer, 0, readSize, readChars, 0)); 
                } 
                response.Close();
            }
            catch (Exception ex) 
            { 
                // Every failure, including HTTP error statuses and read errors, surfaces as a
                // WebException with this prefix and the original exception as its inner exception.
                throw new WebException("No internet connection found: " + ex.Message, ex); 
            }

            return buffer.ToString();
        }
        #endregion

        #region SendSMS
        private static SmsResponse SendSms(string numbers, string message, string senderId, int flash, int dcs, int routeId, bool isScheduled, DateTime scheduleDate, int gateway)
        {
            // Unlike URLCall, this POST is not wrapped, so network and HTTP errors reach the
            // caller as thrown.
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(endPoint+"/mt");
            request.Proxy = ProxyInfo.GetProxy();
            request.Method = "POST";
            request.ContentType = "application/json";

            SmsQueue sms = new SmsQueue();

            sms.Account = new Account()
            {
                User = ExcelAddIn1.Forms.frmCompose.profileID,
                Password = ExcelAddIn1.Forms.frmCompose.password,
                Channel = gateway.ToString(),
                DCS = dcs.ToString(),
                FlashSms = ((flash == 1) ? 1 : 0),
                SenderId = senderId,
                Route = routeId
            };
            // SchedTime is set only for scheduled sends, formatted as month/day/year with a
            // 12-hour clock and AM/PM in the invariant culture, whatever the user's locale.
            if (isScheduled)
            {
                sms.Account.SchedTime = scheduleDate.ToString("MM/dd/yyyy hh:mm tt", System.Globalization.CultureInfo.InvariantCulture);
            }

            sms.Messages = new List<Message>();

            // Each comma-separated number, trimmed, becomes its own Message with the same text, so
            // "a, b" yields two messages; an empty piece, as from a trailing comma, still yields a
            // Message with an empty number.
            foreach (string number in numbers.Split(','))
            {
                Message m = new Message()
                {
                    Number = number.Trim(),
                    Text = message
                };
                sms.Messages.Add(m);
            }

            var json_serializer = new JavaScriptSerializer();
            string json_data = json_serializer.Serialize(sms);

            // The body must be written and the stream closed before GetResponse sends the request.
            using (var streamWriter = new StreamWriter(request.GetRequestStream()))
            {
                streamWriter.Write(json_data);
            }

            using (var streamReader = new StreamReader(request.GetResponse().GetResponseStream()))
            {
                string result = streamReader.ReadToEnd();
                return json_serializer.Deserialize<SmsResponse>(result);
            }
        }
        #endregion

        #region EncodeURLString
        public static string EncodeURLString(string input)
        {
            // "%" is replaced first so that the escapes added by later replacements are not
            // encoded again: "a&b%" becomes "a%26b%25". Only these five characters are escaped,
            // and a null input throws.
            return input.Replace("%","%25").Replace("&", "%26").Replace("+", "%2B").Replace("#", "%23").Replace("=", "%3D");
        }
        #endregion
    }
    #endregion
    
    #region SMSMessage
    public class SMSMessage
    {
        private string number;
        private string message;
        /// <summary>
        /// schedule is never set by the constructors, so ScheduledDate is null until assigned.
        /// </summary>
        private string schedule;

        public string Message{
            get{
                return message;
            }
            set{
                message=value;
            }
        }

        public string Number
        {
            get
            {
                return number;
            }
            set
            {
                number = value;
            }
        }

        public string ScheduledDate
        {
            get
            {
                return schedule;
            }
            set
            {
                schedule = value;
            }
        }


        public SMSMessage()
        {
            number="";
            message="";
        }

        public SMSMessage(string mobileNumber,string sendMessage)
        {
            number=mobileNumber;
            message=sendMessage;
        }

        public override string ToString()
        {
            // Joins number and message with a single space.
            return number + " " + message;
        }
    }
    #endregion

    #region SMSMessages
    public class SMSMessages : CollectionBase  
    {
        public SMSMessages() {}

        /// <summary>
        /// Add does not call Contains, so duplicate numbers can be stored.
        /// </summary>
        public void Add(SMSMessage smsObject)
        {
            InnerList.Add(smsObject);
        }

        public bool Contains(SMSMessage smsObject) 
        {  
            for (int i = 0; i < InnerList.Count; i++)    
            {   
                SMSMessage obj = (SMSMessage)InnerList[i];   
                // Matches on Number alone; the message text is ignored.
                if (smsObject.Number== obj.Number)    
                {     
                    return true;     
                } 
            }   
            return false;  
        }

        public SMSMessage Item(int index)
        {
            // An index out of range throws from the underlying ArrayList.
            return (SMSMessage)InnerList[index];
        }

        public void Remove(int index)
        {
            InnerList.RemoveAt(index);
        }
    }
    #endregion

    #region ListConverter
    public static class ListConverter
    {
        /// <summary>
        /// Builds one column per public property of T, named after the property and typed with a
        /// nullable's underlying type, so an int? property becomes an int column.
        /// </summary>
        public static DataTable ToDataTable<T>(this IEnumerable<T> list)
        {
            Type type = typeof(T);

            using (DataTable dt = new DataTable())
            {
                var props = type.GetProperties();
                foreach (var prop in props)
                {
                    Type propType = prop.PropertyType;
                    Type elementType = Nullable.GetUnderlyingType(propType) ?? propType;

                    dt.Columns.Add(prop.Name, elementType);
                }

                foreach (T item in list)
                {
                    DataRow row = dt.NewRow();
                    foreach (var prop in props)
                    {
                        // Null property values are stored as DBNull, which is what a DataRow needs
                        // for a missing value.
                        row[prop.Name] = prop.GetValue(item, null) ?? DBNull.Value;
                    }
                    dt.Rows.Add(row);
                }

                return dt;
            }
        }

        public static DataSet ToDataSet<T>(this IEnumerable<T> list)
        {
            using (DataSet ds = new DataSet())
            {
                // The returned DataSet holds the single table built by ToDataTable.
                ds.Tables.Add(list.ToDataTable());
                return ds;
            }
        }
    }
    #endregion
}
