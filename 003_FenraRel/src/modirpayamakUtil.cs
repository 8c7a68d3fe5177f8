/*
 * Sends SMS through an HTTP JSON API and keeps a per-message id and description for each send,
 * while status queries go through the SOAP queue client. Callers queue messages with AddSmsInfo
 * and then call the parameterless SendSms. That method passes the queued lists, together with the
 * latest apiKey and typeUrl, to the array overload, stores the returned ids and descriptions for
 * GetSmsId, and clears the queue only when the overload returns 0. The overload picks its route by
 * typeUrl: 2 posts an API-key request per recipient, and any other value posts username and
 * password per recipient. TestWebService probes the URL through HttpWebUtility.ServiceExists and
 * then checks only that credentials are set.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Runtime.InteropServices;
using System.Web;
using FenraRel.SMSQueue;
using static System.Net.Mime.MediaTypeNames;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using RestSharp;

namespace FenraRel
{
    /// <summary>
    /// The utility class for sending SMS, it is the main class to send SMS.
    /// </summary>
    [Guid("945169AA-4F9E-429A-A106-BA0F83764ED0")]
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    [ProgId("LanlafenMessage.modirpayamakUtil")]
    public class modirpayamakUtil : ISmsUtil
    {

        /// <summary>
        /// ValidateData sets this to 90 while it is still zero, but no send path in this class
        /// reads it, because both routes post one recipient per request.
        /// </summary>
        private int MaxMessageCount { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }
        /// <summary>
        /// ValidateData requires Domain, but neither HTTP send route puts it in a request.
        /// </summary>
        public string Domain { get; set; }

     
        /// <summary>
        /// GetWebServiceObject and the TestWebService probe use these proxy settings; the RestSharp
        /// clients in SendSms are built without them.
        /// </summary>
        public bool UseProxy { get; set; }
        public string ProxyAddress { get; set; }
        public string ProxyUserName { get; set; }
        public string ProxyPassword { get; set; }

        /// <summary>
        /// apiKey and typeUrl hold only the values from the latest AddSmsInfo call, so the whole
        /// queue is sent with one key and one route.
        /// </summary>
        private string apiKey { get; set; }

        int typeUrl = 0;
        /// <summary>
        /// The three lists run in parallel: entry i of each belongs to the same message, and the
        /// send loops index all of them by the same i.
        /// </summary>
        List<string> Text = new List<string>();
        List<string> Mobile = new List<string>();
        List<string> Sender = new List<string>();

        /// <summary>
        /// These hold the results of the last send, read by GetSmsId. On the typeUrl 2 route each
        /// reply adds every id in its own id list, so ids and descriptions share an index only when
        /// each reply carries exactly one id.
        /// </summary>
        List<long> MessageId = new List<long>();
        List<string> MessageErrorDescription = new List<string>();

        List<long> mesgId = new List<long>();
        List<string> messageErrorDesc = new List<string>();

        public modirpayamakUtil ()
        {
        }
        /// <summary>
        /// SmsUtil constructor and setting UserName , Password and Domain's user
        /// </summary>
        /// <param name="userName">UserName</param>
        /// <param name="password">Password</param>
        /// <param name="domain">Domain</param>
        public modirpayamakUtil (string userName , string password , string domain)
        {
            // A null or empty argument leaves the property unset, and ValidateData then rejects it
            // on the first service call.
            if (!string.IsNullOrEmpty(userName))
            {
                UserName = userName;
            }
            if (!string.IsNullOrEmpty(password))
            {
                Password = password;
            }
            if (!string.IsNullOrEmpty(domain))
            {
                Domain = domain;
            }
        }
        /// <summary>
        /// Get a new object from Web Service for access to methodes
        /// </summary>
        /// <returns></returns>
        private SoapSmsQueuableImplementationService GetWebServiceObject()
        {
            // A new client is built on every call, so proxy or credential changes made between
            // calls apply to the next request.
            SoapSmsQueuableImplementationService webServiceObject = new SoapSmsQueuableImplementationService();
            // With a proxy, the proxy gets its own credentials; the service credentials are set on
            // both paths.
            if (UseProxy)
            {
                WebProxy ProxyClient = new WebProxy(ProxyAddress);
                if (!string.IsNullOrEmpty(ProxyUserName) && !string.IsNullOrEmpty(ProxyPassword))
                {
                    ProxyClient.Credentials = new NetworkCredential(ProxyUserName, ProxyPassword);
                }
                webServiceObject.Proxy = ProxyClient;
            }
            webServiceObject.Credentials = new NetworkCredential(UserName, Password);

            webServiceObject.PreAuthenticate = true;
            return webServiceObject;
        }
        /// <summary>
        /// Write To EventLog
        /// </summary>
        /// <param name="EventId"></param>
        /// <param name="exception"></param>
        private void WriteLog(int EventId, Exception exception, string FunctionName)
        {
            // The loop ends on the innermost exception, so only that message is logged. For
            // example, a WebException wrapping a socket error logs the socket error's text.
            var exc = exception;
            string message = "";
            while (exc != null)
            {
                message = exc.Message;
                exc = exc.InnerException;
            }
            // The source name joins the class and method names, and the event id (234 to 239)
            // tells the calling methods apart.
            EventLog.WriteEntry("LanlafenMessage.modirpayamakUtil." + FunctionName, message, EventLogEntryType.Warning, EventId);
        }
        /// <summary>
        /// Validate Data
        /// </summary>
        private void ValidateData()
        {
            // This throws a plain Exception. TestWebService returns its message as errorMessage,
            // and the other methods log it.
            if (string.IsNullOrEmpty(UserName) || string.IsNullOrEmpty(Password) || string.IsNullOrEmpty(Domain))
                throw new Exception("please set the domain & username & password");
            if (MaxMessageCount == 0)
                MaxMessageCount = 90;
        }
        
        public int TestWebService(string url, out string errorMessage)
        {
            // A relative or malformed url throws here, outside any try, so the exception reaches
            // the caller.
            Uri uri = new Uri(url);

            // GetLeftPart keeps the scheme, host and path, and drops the query so that it can be
            // rebuilt with the test message.
            string path = uri.GetLeftPart(UriPartial.Path);
            System.Collections.Specialized.NameValueCollection parameters = HttpUtility.ParseQueryString(uri.Query);
            // This sets or replaces the message parameter and keeps the others. For example, the
            // query uname=a&message=x becomes uname=a&message=TEST+CONNECTION once ToString
            // encodes it.
            parameters["message"] = "TEST CONNECTION";
            var result = HttpWebUtility.ServiceExists(path + "?" + parameters.ToString(), UseProxy, ProxyAddress, ProxyUserName, ProxyPassword, out errorMessage);
            if (result == 1)
            {
                try
                {
                    // Here 1 only means the endpoint answered and the three credentials are
                    // non-empty; the provider is not asked to check them.
                    ValidateData();
                    return 1;
                }
                catch (Exception exp)
                {
                    errorMessage = exp.Message;
                    return 0;
                }
            }
            return result;
        }

        /// <summary>
        /// Get SMS status
        /// </summary>
        /// <param name="MessageIds">A collection of message ids</param>
        /// <returns></returns>
        public int[] GetSmsStatus(List<long> MessageIds)
        {
            try
            {
                ValidateData();
                // A null MessageIds throws in ToArray; the exception is logged and null is
                // returned, so callers must handle null.
                return GetWebServiceObject().getRealMessageStatuses(MessageIds.ToArray());
            }
            catch (Exception exp)
            {
                WriteLog(235, exp, "GetSmsStatus");
                return null;
            }
        }

        /// <summary>
        /// Get SMS status
        /// </summary>
        /// <param name="messageId">Message id</param>
        /// <returns></returns>
        public int GetSmsStatus(string messageId)
        {
            try
            {
                ValidateData();
                // A non-numeric id throws in long.Parse and returns 0, the same as an empty reply,
                // so 0 alone does not tell an error from a status.
                var result = GetWebServiceObject().getRealMessageStatuses(new long[] { long.Parse(messageId) });
                if (result != null && result.Length > 0)
                    return result[0];
                return 0;
            }
            catch (Exception exp)
            {
                WriteLog(234, exp, "GetSmsStatus");
                return 0;
            }
        }

        /// <summary>
        /// AddSmsInfo for store information
        /// </summary>
        /// <param name="text">sms text</param>
        /// <param name="mobile">mobile</param>
        /// <param name="sender">sender number</param>
        /// <param name="ApiKey">api key</param>
        /// <param name="typurl">url type</param>
        public void AddSmsInfo(string text, string mobile, string sender,string ApiKey , int typurl)
        {
            try
            {
                // SendSms() sends every entry added since the last completed send.
                Text.Add(text);
                Mobile.Add(mobile);
                Sender.Add(sender);
                this.apiKey = ApiKey;
                this.typeUrl = typurl;
            }
            catch (Exception exp)
            {
                WriteLog(236, exp, "AddSmsInfo");
            }
        }

        /// <summary>
        /// Get sms id by id (out parameter)and message error description by id (out parameter)
        /// </summary>
        /// <param name="index">index for access to messageid and error description</param>
        /// <param name="messageId">message sent id (out parameter)</param>
        /// <param name="messageErrorDescription">message error description (out parameter)</param>
        public void GetSmsId(int index, out string messageId, out string messageErrorDescription)
        {
            try
            {
                // An index outside the last send's results, or a null list after a failed send,
                // gives "-1" and the exception text instead of throwing.
                messageId = MessageId[index].ToString();
                messageErrorDescription = MessageErrorDescription[index];
            }
            catch (Exception exp)
            {
                messageId = "-1";
                messageErrorDescription = exp.Message;
                WriteLog(237, exp, "GetSmsId");
            }
        }

        /// <summary>
        /// Send SMS
        /// </summary>
        /// <param name="errDescrption">send error description (out parameter)</param>
        /// <returns></returns>
        /// 
        public int SendSms(out string errDescrption)
        {
            try
            {
                List<long> mesgId = new List<long>();
                List<string> messageErrorDesc = new List<string>();

                // On an overload failure the out lists come back null, so MessageId becomes null
                // and every later GetSmsId returns "-1".
                var type = this.SendSms(Text.ToArray(), Mobile.ToArray(), Sender.ToArray(), apiKey, typeUrl,  out errDescrption, out mesgId, out messageErrorDesc);

                MessageErrorDescription = messageErrorDesc;
                MessageId = mesgId;

                // A completed send empties the queue, so the next send holds only what is added
                // after it; a failed one keeps it for another try.
                if (type == 0)
                {
                    Text.Clear();
                    Mobile.Clear();
                    Sender.Clear();
                }

                return type;
            }
            catch (Exception exp)
            {
                // This is reached when the overload throws before its own try, for example when
                // ValidateData rejects missing credentials; the queue and the previous results are
                // kept.
                errDescrption = exp.Message;
                WriteLog(238, exp, "SendSms");
                return -1;
            }

        }

        /// <summary>
        /// Send SMS's
        /// </summary>
        /// <param name="TextMessages">SMS TextMessages array</param>
        /// <param name="Mobiles">Mobiles array</param>
        /// <param name="Senders">Senders array</param>
        /// <param name="ApiKey">api key</param>
        /// <param name="typeUrl">url type</param>
        /// <param name="ErrDescrption">send error description (out parameter)</param>
        /// <param name="messageId">message sent Id's (out parameter)</param>
        /// <param name="messageErrorDescription">messages error description (out parameter)</param>
        /// <returns></returns>
        public int SendSms(string[] TextMessages, string[] Mobiles, string[] Senders,string ApiKey ,int typeUrl, out string ErrDescrption, out List<long> messageId, out List<string> messageErrorDescription)
        {
            string description = string.Empty;
            List<long> messagesId = new List<long>();
            List<string> messageErrorDesc = new List<string>();
            // This runs outside both try blocks, so a validation failure propagates instead of
            // returning -1 with null lists.
            ValidateData();

            // Only typeUrl 2 takes the API-key route; every other value, including the default 0,
            // takes the username/password route.
            if (typeUrl == 2)
            {
                try
                {
                    // The endpoint comes from app settings, with a built-in fallback, and one
                    // client serves every recipient.
                    string baseUrl = System.Configuration.ConfigurationManager.AppSettings["IppanelSendUrl"] ?? "https://edge.ippanel.com/v1/api/send";

                    var client = new RestSharp.RestClient(baseUrl);
                    // Each iteration pairs Mobiles[i] with Senders[i] and TextMessages[i]. A
                    // shorter Senders or TextMessages array throws, and the catch then discards
                    // the results of messages already sent.
                    for (int i = 0; i < Mobiles.Length; i++)
                    {
                        var request = new RestSharp.RestRequest(RestSharp.Method.POST);

                        // send_at is the current UTC time to the second, so each message is timed
                        // as it is built.
                        var data = new
                        {
                            sending_type = "webservice",
                            from_number = Senders[i],
                            message = TextMessages[i],
                            messages = new
                            {
                                recipients = new[] { Mobiles[i] }
                            },
                            send_at = DateTime.UtcNow.ToString("yyyy-MM-dd HH:mm:ss")
                        };

                        // The anonymous type's property names become the JSON keys, so renaming
                        // them changes the request.
                        string jsonData = JsonConvert.SerializeObject(data);

                        request.AddHeader("Content-Type", "application/json");
                        // The key is sent as the whole Authorization header value, with no scheme
                        // prefix.
                        request.AddHeader("Authorization", ApiKey); // ✅ کلید API
                        request.AddParameter("application/json", jsonData, ParameterType.RequestBody);

                        var response = client.Execute(request);

                        // Only status 200 is parsed; any other status, including other 2xx codes,
                        // records -1 with the status and the response body.
                        if (response.StatusCode == System.Net.HttpStatusCode.OK)
                        {
                            // A body that is not JSON throws here and ends the whole batch through
                            // the catch with -1.
                            var json = JObject.Parse(response.Content);

                            // A missing meta or status field counts as a failed send.
                            var status = json["meta"]?["status"]?.ToObject<bool>() ?? false;
                            var message = json["meta"]?["message"]?.ToString();

                            if (status)
                            {
                                // موفقیت
                                var ids = json["data"]?["message_outbox_ids"]?.ToObject<List<long>>() ?? new List<long>();
                                messagesId.AddRange(ids);
                                messageErrorDesc.Add("ارسال موفق: " + (message ?? "انجام شد"));
                            }
                            else
                            {
                                var code = json["meta"]?["message_code"]?.ToString() ?? "خطا نامشخص";
                                messageErrorDesc.Add($"خطا در ارسال: {message} (کد: {code})"); 
                                // The -1 placeholder gives a failed message one id entry next to
                                // its description.
                                messagesId.Add(-1);
                            }
                        }
                        else
                        {
                            messageErrorDesc.Add($"HTTP Error {response.StatusCode}: {response.Content}");
                            messagesId.Add(-1);
                        }
                    }

                    // The method returns 0 even if every message failed; per-message outcomes show
                    // only in the descriptions and the -1 ids.
                    ErrDescrption = string.Join(" | ", messageErrorDesc);
                    messageId = messagesId;
                    messageErrorDescription = messageErrorDesc;
                    return 0;
                }
                catch (Exception exp)
                {
                    messageErrorDescription = null;
                    messageId = null;
                    ErrDescrption = exp.Message;
                    WriteLog(239, exp, "SendSms");
                    return -1;
                }
            }
            else
            {
                try
                {
                    string[] reply = null;
                    var client = new RestClient(System.Configuration.ConfigurationManager.AppSettings["IppanelWebServiceUrl"] ?? "https://edge.ippanel.com/v1/api/send/webservice?");
                    RestRequest request = new RestRequest(Method.POST); ;

                    for (int i = 0; i < Mobiles.Length; i++)
                    {

                        // A fresh request per recipient keeps each body to a single message's
                        // JSON.
                        request = new RestRequest(Method.POST);

                        // On this route the credentials travel in the JSON body, and ApiKey is not
                        // used.
                        var json = JsonConvert.SerializeObject(new
                        {
                            op = "send",
                            uname = UserName,
                            pass = Password,
                            message = TextMessages[i],
                            from = Senders[i],
                            to = new string[] { Mobiles[i] }
                        });

                        request.AddHeader("cache-control", "no-cache");
                        request.AddParameter("application/json", json, ParameterType.RequestBody);


                        IRestResponse response = client.Execute(request);

                        // The reply is expected to be a JSON array of strings; a reply that is not
                        // a JSON string array throws and ends the batch with -1.
                        reply = JsonConvert.DeserializeObject<string[]>(response.Content);

                        // The first element gives both the code for the lookup and the stored id,
                        // and the second element goes to the lookup with it; a non-numeric first
                        // element throws FormatException.
                        description = ModirpayamakErrorCodes.getModirpayamakDescriptionForCode(Convert.ToInt64(reply[0]), reply[1]);

                        // Ids are 64-bit, so one above the int range is kept as it is.
                        long id = Convert.ToInt64(reply[0]);

                        messagesId.Add(id);
                        messageErrorDesc.Add(description);
                    }

                    // ErrDescrption carries only the last recipient's description;
                    // messageErrorDescription holds one description per recipient.
                    ErrDescrption = description;
                    messageId = messagesId;
                    messageErrorDescription = messageErrorDesc;
                    // The method returns 0 whatever codes came back, so callers must read the ids
                    // and descriptions to find failures.
                    return 0;
                }
                catch (Exception exp)
                {
                    messageErrorDescription = null;
                    messageId = null;
                    ErrDescrption = exp.Message;
                    WriteLog(239, exp, "SendSms");
                    return -1;
                }
            }


        }



    }

}
