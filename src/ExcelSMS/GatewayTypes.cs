/*
 * Plain data classes that mirror the gateway's JSON. Every answer carries ErrorCode and
 * ErrorMessage, and each kind of request adds its own field: balance, sender IDs, routes or
 * report. SmsQueue is the request body for sending: one Account with the login and send options,
 * plus the list of messages sent in that one request.
 */
using System.Collections.Generic;

namespace ExcelSMS
{
    // The JSON that the gateway (Server's endPoint) reads and answers.
    public class GatewayResponse
    {
        /// <summary>
        /// The answers the tests check use "0" for success. Other codes come with their text in
        /// ErrorMessage.
        /// </summary>
        public string ErrorCode { get; set; }
        public string ErrorMessage { get; set; }
    }

    public class BalanceResponse : GatewayResponse
    {
        /// <summary>
        /// Kept as text; the tests turn it into a number with int.Parse.
        /// </summary>
        public string Balance { get; set; }
    }

    public class SenderIdResponse : GatewayResponse
    {
        public List<string> SenderId { get; set; }
    }

    public class RouteResponse : GatewayResponse
    {
        public List<Route> Routes { get; set; }
    }

    public class Route
    {
        public int Id { get; set; }
        public string Name { get; set; }
    }

    public class ReportResponse : GatewayResponse
    {
        public string Report { get; set; }
    }

    public class SmsResponse : GatewayResponse
    {
    }

    public class SmsQueue
    {
        public Account Account { get; set; }
        public List<Message> Messages { get; set; }
    }

    public class Account
    {
        public string User { get; set; }
        public string Password { get; set; }
        public string Channel { get; set; }
        public string DCS { get; set; }
        public int FlashSms { get; set; }
        public string SenderId { get; set; }
        public int Route { get; set; }
        /// <summary>
        /// Text, not a DateTime. SmsGateway takes null as send now, and otherwise reads
        /// month/day/year with a 12-hour clock and AM or PM.
        /// </summary>
        public string SchedTime { get; set; }
    }

    public class Message
    {
        public string Number { get; set; }
        public string Text { get; set; }
    }
}
