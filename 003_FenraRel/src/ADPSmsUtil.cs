/*
 * Sends text messages through one of two routes and reads back delivery status, exposed to COM
 * clients under a fixed ProgId through the ISmsUtil interface. Callers set credentials, queue
 * messages with AddSmsInfo, call SendSms() and then read per-message ids and error texts back by
 * index with GetSmsId. The apiKey and typeUrl of the latest AddSmsInfo call choose the route:
 * typeUrl 2 fetches a bearer token and posts each message as JSON over REST, while any other value
 * batches the queue into sendMultiple calls on the ADP SOAP proxy. Every service call first runs
 * ValidateData, which throws when UserName, Password or Domain is empty and sets the batch size.
 * Most public methods catch failures, log them to the Windows event log and report them through
 * return values or out strings.
 */
using System;
using RestSharp;
using System.Web.Services;
using System.Net;
using FenraRel.ADPService;
using System.Runtime.InteropServices;
using System.Diagnostics;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Collections.Generic;
using System.Linq;
using System.Text;
namespace FenraRel
{
    [ComVisible(true)]
    [Guid("CA27CB23-F286-4F2E-937A-933EFD762F08")]
    [ClassInterface(ClassInterfaceType.None)]
    // Binding of COM server
    [ProgId("LanlafenMessage.ADPSmsUtil")]
    public class ADPSmsUtil : ISmsUtil
    {
        public ADPSmsUtil()
        {
        }

        /// <summary>
        /// Empty or null arguments are skipped, leaving the property at its current value, so
        /// ValidateData still rejects the instance until the property is set some other way.
        /// </summary>
        public ADPSmsUtil(string userName, string password, string domain)
        {
            if (!String.IsNullOrEmpty(userName))
                UserName = userName;
            if (!String.IsNullOrEmpty(password))
                Password = password;
            if (!String.IsNullOrEmpty(domain))
                Domain = domain;
        }

        #region Properties

        public string UserName { get; set; }
        public string Password { get; set; }
        public string Domain { get; set; }
        public bool UseProxy { get; set; }
        public string ProxyAddress { get; set; }
        public string ProxyUserName { get; set; }
        public string ProxyPassword { get; set; }
        /// <summary>
        /// Has no setter outside the class. It starts at 0, and ValidateData raises it to 80 on
        /// first use; that value becomes the batch size for sendMultiple.
        /// </summary>
        private int MaxMessageCount { get; set; }

        #endregion

        /// <summary>
        /// Text, Mobile and Sender are parallel lists filled by AddSmsInfo, and entry i of each
        /// forms one message. SendSms() sends the entries added since the last completed send.
        /// </summary>
        private List<string> Text = new List<string>();
        private List<string> Mobile = new List<string>();
        private List<string> Sender = new List<string>();
        /// <summary>
        /// Both fields are overwritten by every AddSmsInfo call, so one send uses the key and route
        /// of the last message queued.
        /// </summary>
        private string apiKey;
        private int typeUrl;
        /// <summary>
        /// Results of the last send, read by index through GetSmsId; entry i matches the i-th
        /// queued message. Each send that reaches the array overload replaces both lists, with null
        /// when that route gives no ids.
        /// </summary>
        private List<long> MessageId = new List<long>();
        private List<string> MessageErrorDescription = new List<string>();
        /// <summary>
        /// Returns the value from HttpWebUtility.ServiceExists unless it is 1. Only then does it
        /// confirm the credentials with a getBalance call, and a nonzero status there turns into 0
        /// with the matching error text. For example, a getBalance status of 2 gives 0 and the
        /// INVALID_PASSWORD text.
        /// </summary>
        public int TestWebService(string url, out string errorMessage)
        {
            var serviceStatus = HttpWebUtility.ServiceExists(url, UseProxy, ProxyAddress, ProxyUserName, ProxyPassword, out errorMessage);
            if (serviceStatus == 1)
            {
                try
                {
                    // Throws on missing credentials, which the catch below turns into 0 with the
                    // exception message.
                    ValidateData();
                    long status = GetWebServiceObject().getBalance(UserName, Password, 1).status;
                    if (status != 0)
                    {
                        errorMessage = ADPErrorCodes.getAdpDescriptionForCode(status);
                        return 0;
                    }
                    return 1;
                }
                catch (Exception ex)
                {
                    errorMessage = ex.Message;
                    return 0;
                }
            }
            return serviceStatus;
        }

        /// <summary>
        /// The id arrives as a string and is parsed with Convert.ToInt64, so a non-numeric id
        /// throws and ends in the catch, which logs and returns 0.
        /// </summary>
        public int GetSmsStatus(string MessageId)
        {
            try
            {
                ValidateData();
                JaxRpcMessagingServiceService ADPService = GetWebServiceObject();
                if (ADPService != null)
                {
                    // Writes the requested id and then the raw status to the ADPSource log; see
                    // ADPWriteLog for when these entries are actually stored.
                    ADPWriteLog(MessageId.ToString());
                    short res = ADPService.getStatus(Convert.ToInt64(MessageId));
                    ADPWriteLog(res.ToString());
                    return res;
                }
                return 0;
            }
            catch (Exception ex)
            {
                WriteLog(235, ex, "GetSmsStatus");
                return 0;
            }
        }

        /// <summary>
        /// Queries each id in turn on one proxy and returns the statuses in the same order. Any
        /// failure, including a null list, discards the partial results and returns null.
        /// </summary>
        public int[] GetSmsStatus(List<long> MessageIds)
        {
            try
            {
                int[] statuses = new int[MessageIds.Count];
                ValidateData();
                JaxRpcMessagingServiceService ADPService = GetWebServiceObject();
                if (ADPService != null)
                {
                    for (int i = 0; i < MessageIds.Count; i++)
                        statuses[i] = ADPService.getStatus(MessageIds[i]);

                    return statuses;
                }
                return null;
            }
            catch (Exception ex)
            {
                WriteLog(235, ex, "GetSmsStatus");
                return null;
            }
        }

        /// <summary>
        /// Appends one entry to each of the three parallel lists, keeping them the same length;
        /// nothing is sent until SendSms is called.
        /// </summary>
        public void AddSmsInfo(string text, string mobile, string sender,string apikey,int typeurl)
        {
            try
            {
                Text.Add(text);
                Mobile.Add(mobile);
                Sender.Add(sender);
                apiKey = apikey;
                typeUrl = typeurl;
            }
            catch (Exception ex)
            {
                WriteLog(236, ex, "AddSmsInfo");
            }
        }

        /// <summary>
        /// An index outside the last send's results, or a send that left the lists null, lands in
        /// the catch and yields "-1" with the exception message.
        /// </summary>
        public void GetSmsId(int index, out string messageId, out string messageErrorDescription)
        {
            try
            {
                messageId = MessageId[index].ToString();
                messageErrorDescription = MessageErrorDescription[index];
            }
            catch (Exception ex)
            {
                messageId = "-1";
                messageErrorDescription = ex.Message;
                WriteLog(237, ex, "GetSmsId");
            }
        }

        public int SendSms(out string errDescrption)
        {
            try
            {
                List<long> messageIDS = new List<long>();
                List<string> messageErrorDescriptionS = new List<string>();
                // The out arguments replace messageIDS and messageErrorDescriptionS, so the empty
                // lists created above are never what gets stored.
                var result = SendSms(Text.ToArray(), Mobile.ToArray(), Sender.ToArray(), apiKey,typeUrl, out errDescrption, out messageIDS, out messageErrorDescriptionS);
                // These can be null after a typeUrl 2 send or a failed one; later GetSmsId calls
                // then fall back to "-1".
                MessageErrorDescription = messageErrorDescriptionS;
                MessageId = messageIDS;
                // A completed send empties the queue, so the next send holds only what is added
                // after it; a failed one keeps it for another try.
                if (result == 0)
                {
                    Text.Clear();
                    Mobile.Clear();
                    Sender.Clear();
                }
                return result;
            }
            catch (Exception ex)
            {
                errDescrption = ex.Message;
                WriteLog(238, ex, "SendSms");
                return -1;
            }
        }

        /// <summary>
        /// Requests a bearer token with the password grant. The user name and password go as form
        /// fields, and the Authorization header carries Base64 of "UserName:apiKey", so apiKey must
        /// already be set by AddSmsInfo. Returns the access_token field of a 200 response, or null
        /// on any other status or when that field is absent.
        /// </summary>
        private string GetAccessToken()
        {
            // The endpoint comes from an app setting when present, else from the default written
            // here.
            var client = new RestClient(System.Configuration.ConfigurationManager.AppSettings["PayamSmsTokenUrl"] ?? "https://www.payamsms.com/auth/oauth/token");
            var request = new RestRequest(Method.POST);

            // Add required form-data fields
            request.AddParameter("systemName", UserName);
            request.AddParameter("username", UserName);
            request.AddParameter("password", Password);
            request.AddParameter("scope", "webservice");
            request.AddParameter("grant_type", "password");

            // Build Basic Auth: base64Encoder(username:apiKey)
            string authHeader = Convert.ToBase64String(Encoding.UTF8.GetBytes($"{UserName}:{apiKey}"));
            request.AddHeader("Authorization", "Basic " + authHeader);

            var response = client.Execute(request);

            Console.WriteLine(response.Content);

            if (response.StatusCode == System.Net.HttpStatusCode.OK)
            {
                var json = JObject.Parse(response.Content);
                string accessToken = json["access_token"]?.ToString();
                Console.WriteLine("✅ Access Token دریافت شد: " + accessToken);
                return accessToken;
            }
            else
            {
                Console.WriteLine($"❌ خطا در درخواست Token: {response.StatusCode} - {response.Content}");
                return null;
            }
        }
        /// <summary>
        /// Route 2 posts each message in its own request; any other route splits the arrays into
        /// batches of MaxMessageCount. The three arrays are read at the same indices, so each needs
        /// at least as many entries as Mobiles. ValidateData runs before either try block, so
        /// missing credentials throw out of this overload to the caller.
        /// </summary>
        public int SendSms(string[] TextMessages, string[] Mobiles, string[] Senders, string ApiKey, int typeUrl, out string ErrDescrption, out List<long> messageId, out List<string> messageErrorDescription)
        {
            ValidateData();
            if (typeUrl == 2)
            {
                var errreturn = "";
                try
                {
                    var accessToken = GetAccessToken();
                    if (string.IsNullOrEmpty(accessToken))
                    {
                        Console.WriteLine("⛔ Token دریافت نشد.");
                        // تنظیم مقدار out ها در هر صورت
                        messageErrorDescription = null;
                        messageId = null;
                        ErrDescrption = "⛔ Token دریافت نشد.";
                        return -1;
                    }
                    var messagesList = new List<object>();

                    for (int i = 0; i < Mobiles.Length; i++)
                    {
                        string senderSent = Senders[i];
                        string receiverSent = Mobiles[i];
                        // Rewrites a local mobile number to the international form, e.g.
                        // 09xxxxxxxxx becomes 989xxxxxxxxx; senders get 98 prepended unless they
                        // already start with it.
                        if (receiverSent.StartsWith("09"))
                        {
                            receiverSent = "98" + receiverSent.Substring(1);
                        }
                        if (!senderSent.StartsWith("98"))
                        {
                            senderSent = "98" + senderSent;
                        }
                        messagesList.Add(new
                        {
                            from = senderSent,
                            to = receiverSent,
                            text = TextMessages[i],
                            userMessageId = ""
                        });



                        // The list holds just this message and is cleared right after serializing,
                        // so each request body is a one-element JSON array.
                        var jsonBody = Newtonsoft.Json.JsonConvert.SerializeObject(messagesList);
                        messagesList.Clear();

                        var client = new RestClient(System.Configuration.ConfigurationManager.AppSettings["PayamSmsSendUrl"] ?? "https://www.payamsms.com/panel/webservice/send");
                        var request = new RestRequest(Method.POST);
                        request.AddHeader("Content-Type", "application/json");
                        request.AddHeader("Authorization", "Bearer " + accessToken);
                        request.AddParameter("application/json", jsonBody, ParameterType.RequestBody);

                        var response = client.Execute(request);

                        // Only the outcome of the last message survives in errreturn, because each
                        // iteration overwrites it. A non-OK status does not stop the loop or
                        // change the return value of 0.
                        if (response.StatusCode == HttpStatusCode.OK)
                        {
                            var responseArray = Newtonsoft.Json.Linq.JArray.Parse(response.Content);

                            var serverId = responseArray.First?["serverId"]?.ToString();
                            var errMsg = "";

                            Console.WriteLine("✅ نتیجه: " + errMsg);
                            messageErrorDescription = null;
                            messageId = null;
                            errreturn = string.Join(" | ", new[] { "✅ نتیجه: " + errMsg });
                        }
                        else
                        {
                            Console.WriteLine($"❌ خطا در ارسال SMS: {response.StatusCode} - {response.Content}");
                            messageErrorDescription = null;
                            messageId = null;
                            errreturn = string.Join(" | ", new[] { $"❌ خطا در ارسال SMS: {response.StatusCode} - {response.Content}" });
                        }
                    }
                    // تنظیم مقدار out ها در هر صورت
                    messageErrorDescription = null;
                    messageId = null;
                    ErrDescrption = errreturn;
                    // With no messages the loop never runs, and the call returns 0 with an empty
                    // description.
                    return 0;
                }
                catch (Exception ex)
                {
                    messageErrorDescription = null;
                    messageId = null;
                    ErrDescrption = ex.Message;
                    WriteLog(239, ex, "SendSms");
                    return -1;
                }
            }
            else
            {
                try
                {
                    JaxRpcMessagingServiceService ADPService = GetWebServiceObject();
                    MultiAddressMessageObject[] objects;
                    SendResult res = null;
                    List<SendResult> allSendresults = new List<SendResult>();
                    long[] ids = new long[TextMessages.Length];
                    string[] errDescriptions = new string[TextMessages.Length];
                    int maxMessageCount = MaxMessageCount;
                    // Requestcount is the number of batches: 170 numbers at 80 per batch give
                    // Ceiling(2.125) = 3, and PerItem records the sizes 80, 80 and 10.
                    double Requestcount = Math.Ceiling((double)Mobiles.Length / (double)maxMessageCount);
                    int sumcountitem = 0;
                    int[] PerItem = new int[(int)Requestcount];
                    for (int i = 0; i < Requestcount; i++)
                    {
                        // On the last batch the size shrinks to the remaining count, e.g. 170 -
                        // 160 = 10; the batch size of later sends stays as it was.
                        if ((i * maxMessageCount) + maxMessageCount > Mobiles.Length)
                            maxMessageCount = Mobiles.Length - sumcountitem;
                        var mobilecvrt = new string[maxMessageCount];
                        var Senderscvrt = new string[maxMessageCount];
                        var TextMessagescvrt = new string[maxMessageCount];
                        // sumcountitem is where the current batch starts in the input arrays; it
                        // is advanced by each batch's size after sending.
                        Array.Copy(Mobiles, sumcountitem, mobilecvrt, 0, maxMessageCount);
                        Array.Copy(TextMessages, sumcountitem, TextMessagescvrt, 0, maxMessageCount);
                        Array.Copy(Senders, sumcountitem, Senderscvrt, 0, maxMessageCount);
                        for (int j = 0; j < mobilecvrt.Length; j++)
                        {
                            if (mobilecvrt[j].StartsWith("09"))
                            {
                                mobilecvrt[j] = mobilecvrt[j].Remove(0, 1);
                                mobilecvrt[j] = mobilecvrt[j].Insert(0, "98");
                            }
                            if (!Senderscvrt[j].StartsWith("98"))
                                Senderscvrt[j] = Senderscvrt[j].Insert(0, "98");
                        }
                        objects = new MultiAddressMessageObject[maxMessageCount];
                        for (int j = 0; j < maxMessageCount; j++)
                        {
                            objects[j] = new MultiAddressMessageObject();
                            objects[j].clientIds = null;
                            objects[j].content = TextMessagescvrt[j];
                            objects[j].phoneNumbers = new string[1];
                            objects[j].phoneNumbers[0] = mobilecvrt[j];
                            objects[j].encoding = 2;
                        }
                        // Only the first entry's sender in each batch is passed for the whole
                        // batch; each message object carries a single phone number.
                        res = ADPService.sendMultiple(UserName, Password, Senderscvrt[0], null, null, 1, true, objects);
                        allSendresults.Add(res);
                        PerItem[i] = maxMessageCount;
                        sumcountitem += maxMessageCount;
                    }
                    int counterres = 0;
                    foreach (SendResult sr in allSendresults)
                    {
                        // A successful batch copies its returned ids to the batch's offset, which
                        // is the sum of earlier batch sizes (160 for the third batch above). A
                        // failed batch fills every one of its slots with the batch status, so each
                        // message in it reports the same error code.
                        if (sr.status == 0)
                        {
                            Array.Copy(sr.id.ToArray(), 0, ids, PerItem.Take(counterres).Sum(), sr.id.ToArray().Length);
                        }
                        else
                        {
                            long[] reswitherrs = new long[PerItem[counterres]]; for (int jj = 0; jj < PerItem[counterres]; jj++)
                                reswitherrs[jj] = sr.status;
                            Array.Copy(reswitherrs, 0, ids, PerItem.Take(counterres).Sum(), reswitherrs.Length);
                        }
                        counterres++;
                    }
                    // Slots below MAX_VALUE are treated as error codes and get their text, e.g. a
                    // batch status of 5 becomes the not-enough-credit description; real ids keep a
                    // null description.
                    for (int jj = 0; jj < ids.Length; jj++)
                    {
                        if (ids[jj] < ADPErrorCodes.MAX_VALUE)
                        {
                            errDescriptions[jj] = ADPErrorCodes.getAdpDescriptionForCode(ids[jj]);
                        }
                    }
                    ErrDescrption = string.Empty;
                    List<long> MessageList = new List<long>();
                    List<string> MessageErr = new List<string>();
                    // An empty send returns 0 with empty lists, not null.
                    if (ids.Length > 0)
                    {
                        MessageErr.AddRange(errDescriptions);
                        MessageList.AddRange(ids);
                    }

                    messageId = MessageList;
                    messageErrorDescription = MessageErr;
                    return 0;
                }
                catch (Exception ex)
                {
                    messageErrorDescription = null;
                    messageId = null;
                    ErrDescrption = ex.Message;
                    WriteLog(239, ex, "SendSms");
                    return -1;
                }
            }
        }


        /// <summary>
        /// Creates a new proxy on every call; nothing is cached between calls.
        /// </summary>
        private JaxRpcMessagingServiceService GetWebServiceObject()
        {
            var service = new JaxRpcMessagingServiceService();
            return service;
        }



        /// <summary>
        /// Logs only the innermost exception's message, under the source
        /// "LanlafenMessage.ADPSmsUtil." followed by FunctionName.
        /// </summary>
        private void WriteLog(int EventId, Exception exception, string FunctionName)
        {
            Exception ex = exception;
            var Message = "";
            while (ex != null)
            {
                Message = ex.Message;
                ex = ex.InnerException;
            }
            // EventId tells the callers apart: 235 for both status queries, and 236 to 239 for
            // adding, reading ids and the two SendSms overloads.
            EventLog.WriteEntry("LanlafenMessage.ADPSmsUtil." + FunctionName, Message,
                EventLogEntryType.Warning, EventId);
        }

        /// <summary>
        /// The first call only registers the ADPSource source and drops the text. Registering needs
        /// administrative rights; without them the text is dropped and the caller goes on. Writing
        /// starts with the next call.
        /// </summary>
        public void ADPWriteLog(string strLogText)
        {
            try
            {
                if (!EventLog.SourceExists("ADPSource"))
                {
                    EventLog.CreateEventSource("ADPSource", "ADPNewLog");
                    return;
                }
                using (EventLog eventLog = new EventLog())
                {
                    eventLog.Source = "ADPSource";
                    eventLog.WriteEntry(strLogText);
                }
            }
            catch (System.Security.SecurityException)
            {
            }
        }
        /// <summary>
        /// Runs at the start of every service call. MaxMessageCount is set here rather than in a
        /// constructor, so the batch size is 80 from the first validated call on.
        /// </summary>
        private void ValidateData()
        {
            if (String.IsNullOrEmpty(UserName) || String.IsNullOrEmpty(Password) || String.IsNullOrEmpty(Domain))
            {
                throw new Exception("please set the domain & username & password");
            }

            if (MaxMessageCount == 0)
                MaxMessageCount = 80;

        }
    }
}
