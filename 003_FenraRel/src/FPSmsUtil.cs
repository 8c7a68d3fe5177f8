/*
 * Queues text messages one at a time, sends them in batches through the FP service proxies, and
 * keeps each message's id and error description from the last send so they can be looked up by
 * index. A caller sets UserName, Password and Domain, calls AddSmsInfo once per message, and then
 * calls SendSms(out). That call hands the three queued lists to the batching overload and stores
 * what it returns, and GetSmsId reads those results afterwards. Sending goes through an Actions
 * object, while status and inbox checks go through a Send object. ValidateData has to run before
 * any batching, because it both rejects missing credentials and sets the batch size. Failures are
 * written to the Windows event log.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FenraRel.FPActionService;
using System.Diagnostics;
using FenraRel.FPSendService;
using System.Runtime.InteropServices;
using FenraRel;

namespace FenraRel
{
    [Guid("4890E569-2F0B-4A88-BAD7-1E8DDCE17B8E")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    [ProgId("LanlafenMessage.FPSmsUtil")]
    public class FPSmsUtil : ISmsUtil
    {
        #region Fields
        /// <summary>
        /// apiKey and typeUrl keep only the values from the most recent AddSmsInfo call, because
        /// each call overwrites them; SendSms(out) passes them on.
        /// </summary>
        private string apiKey;
        private int typeUrl;
        /// <summary>
        /// Text, Mobile and Sender are parallel queues: entry n of each belongs to the same
        /// message. They are cleared together, and only after a send returns 0.
        /// </summary>
        private List<string> Text = new List<string>();
        private List<string> Mobile = new List<string>();
        private List<string> Sender = new List<string>();
        /// <summary>
        /// MessageId and MessageErrorDescription hold the last send's results in queue order. Each
        /// SendSms(out) call replaces them, and they become null after a failed send.
        /// </summary>
        private List<long> MessageId = new List<long>();
        private List<string> MessageErrorDescription = new List<string>();
        #endregion

        #region Properties
        public string UserName { get; set; }
        public string Password { get; set; }
        public string Domain { get; set; }
        public bool UseProxy { get; set; }
        public string ProxyAddress { get; set; }
        public string ProxyUserName { get; set; }
        public string ProxyPassword { get; set; }
        /// <summary>
        /// Stays zero until ValidateData first runs and sets it to 90. It is the largest number of
        /// messages handed to the service in one call.
        /// </summary>
        private int MaxMessageCount { get; set; }
        #endregion
        #region Constructors

        public FPSmsUtil()
        {

        }
        /// <summary>
        /// A null or empty argument leaves its property unset, so ValidateData keeps throwing until
        /// that property is set some other way.
        /// </summary>
        public FPSmsUtil(string userName, string password, string domain)
        {
            if (!string.IsNullOrEmpty(userName))
                UserName = userName;

            if (!string.IsNullOrEmpty(password))
                Password = password;

            if (!string.IsNullOrEmpty(domain))
                Domain = domain;
        }
        #endregion

        #region Methods
        /// <summary>
        /// Appends one message to each of the three queues. ApiKey and typurl are not stored per
        /// message, so the values from the last call are the ones used.
        /// </summary>
        public void AddSmsInfo(string text, string mobile, string sender, string ApiKey, int typurl)
        {
            try
            {
                Text.Add(text);
                Mobile.Add(mobile);
                Sender.Add(sender);
                this.apiKey = ApiKey;
                this.typeUrl = typurl;
            }
            catch (Exception exception)
            {
                this.WriteLog(236, exception, "AddSmsInfo");
            }
        }

        /// <summary>
        /// index counts from zero in the order the messages were added before the send. An index
        /// out of range, or lists left null by a failed send, makes the catch return "-1" together
        /// with the exception text.
        /// </summary>
        public void GetSmsId(int index, out string messageId, out string messageErrorDescription)
        {
            try
            {
                messageId = MessageId[index].ToString();
                messageErrorDescription = MessageErrorDescription[index];
            }

            catch (Exception exception)
            {
                messageId = "-1";
                messageErrorDescription = exception.Message;
                this.WriteLog(237, exception, "GetSmsId");
            }
        }

        /// <summary>
        /// Queries a single id and returns the first value the service gives back. A non-numeric
        /// id, missing credentials or a service error is logged and returns 3.
        /// </summary>
        public int GetSmsStatus(string MessageId)
        {
            try
            {
                var messageIds = new long[] { Convert.ToInt64(MessageId) };
                ValidateData();
                var webProvider = GetWebServiceObject();
                if (webProvider != null)
                   return webProvider.GetDeliveries(messageIds, UserName, Password)[0];
                else
                    return 3;
            }
            catch (Exception exception)
            {
                this.WriteLog(235, exception, "GetSmsStatus");
                return 3;
            }
        }

        /// <summary>
        /// Runs the same query for many ids and returns the service's array as it is; on any
        /// failure it returns null rather than 3.
        /// </summary>
        public int[] GetSmsStatus(List<long> MessageIds)
        {
            try
            {
                var messageIds = MessageIds.ToArray();
                ValidateData();
                var webProvider = GetWebServiceObject();
                if (webProvider != null)
                    return webProvider.GetDeliveries(messageIds, UserName, Password);
                else
                    return null;
            }
            catch (Exception exception)
            {
                this.WriteLog(235, exception, "GetSmsStatus");
                return null;
            }
        }

        /// <summary>
        /// Sends the messages added since the last completed send. Results replace those of the
        /// previous send, and a failed send leaves them null.
        /// </summary>
        public int SendSms(out string errDescrption)
        {
            try
            {
                var mId = new List<long>();
                var mErrorDes = new List<string>() ;
                var sendResult = this.SendSms(Text.ToArray(), Mobile.ToArray(), Sender.ToArray(), this.apiKey, this.typeUrl, out errDescrption, out mId,out mErrorDes);
                MessageErrorDescription = mErrorDes;
                MessageId = mId;
                // A completed send empties the queue, so the next send holds only what is added
                // after it; a failed one keeps it for another try.
                if (sendResult == 0)
                {
                    Text.Clear();
                    Mobile.Clear();
                    Sender.Clear();
                }
                return sendResult;
            }

            catch (Exception exception)
            {
                errDescrption = exception.Message;
                this.WriteLog(238, exception, "SendSms");
                return -1;
            }
        }

        /// <summary>
        /// Sends the parallel arrays in batches of at most MaxMessageCount. Slot i of the id list
        /// ends up holding either the service's delivery id or, when result code i is not 1, that
        /// code plus its description. Returns 0 with those lists, or -1 with null lists and the
        /// text of what was thrown. A text or sender array shorter than Mobiles makes Array.Copy
        /// throw.
        /// </summary>
        public int SendSms(string[] TextMessages, string[] Mobiles, string[] Senders, string ApiKey, int typeUrl, out string ErrDescrption, out List<long> messageId, out List<string> messageErrorDescription)
        {
            try
            {
                // Must come before MaxMessageCount is read, since it sets the batch size to 90 on
                // first use; otherwise the size would still be zero.
                ValidateData();
                GetWebServiceObject();
                var webProvider = new Actions();
                var sentArray = new byte[TextMessages.Length];
                var deliveryId = new long[TextMessages.Length];
                var checkError = new int[TextMessages.Length];
                var errorDescriptions = new string[TextMessages.Length];
                var maxMessageCount = MaxMessageCount;
                var mobileCount = 0;
                long[] deliveryIds = null;
                byte[] sendStats = null;

                // For example, 200 mobiles with a batch size of 90 give Ceiling(200/90) = 3
                // passes.
                double loopCount = Math.Ceiling((double)Mobiles.Length / (double)maxMessageCount);
                for (int i = 0; i < loopCount; i++)
                {
                    // This shrinks only the final batch: in the example above, at i = 2, 180 + 90
                    // = 270 is more than 200, so the batch becomes 200 - 180 = 20.
                    if ((i * maxMessageCount) + maxMessageCount > Mobiles.Length)
                        maxMessageCount = Mobiles.Length - mobileCount;

                    // Stops as soon as the computed batch size falls outside the range
                    // 1..MaxMessageCount.
                    if (maxMessageCount < 1 || maxMessageCount > MaxMessageCount)
                        break;

                    var mobileArray = new string[maxMessageCount];
                    var senderArray = new string[maxMessageCount];
                    var textArray = new string[maxMessageCount];

                    Array.Copy(Mobiles, mobileCount, mobileArray, 0, maxMessageCount);
                    Array.Copy(TextMessages, mobileCount, textArray, 0, maxMessageCount);
                    Array.Copy(Senders, mobileCount, senderArray, 0, maxMessageCount);
                    // The service returns one result code per message and fills deliveryIds and
                    // sendStats by ref. Both arrays are reused from one batch to the next.
                    var resultArray = webProvider.SendMultipleSMS2(UserName, Password, mobileArray, senderArray, textArray, false, null, ref deliveryIds, ref sendStats);
                    // Each batch's results are copied in at offset mobileCount, so slot i in the
                    // full-length arrays lines up with input message i.
                    Array.ConstrainedCopy(deliveryIds, 0, deliveryId, mobileCount, maxMessageCount);
                    Array.ConstrainedCopy(sendStats, 0, sentArray, mobileCount, maxMessageCount);
                    Array.ConstrainedCopy(resultArray, 0, checkError, mobileCount, maxMessageCount);
                    mobileCount = mobileCount + maxMessageCount;
                }

                // A result code of 1 counts as success and keeps the delivery id. Any other code
                // takes the id's place and gets a description, while successful slots keep a null
                // description.
                for (var i = 0; i < deliveryId.Length; i++)
                {
                    if (checkError[i] != 1)
                    {
                        errorDescriptions[i] = FPErrorCodes.getFPDescriptionForCode(checkError[i]);
                        deliveryId[i] = checkError[i];
                    }
                }

                ErrDescrption = string.Empty;
                var mId = new List<long>();
                var MErrorDesctiption = new List<string>();

                // With empty input no batch runs, and the method still returns 0 with two empty
                // lists.
                if (deliveryId.Length != 0)
                {
                    MErrorDesctiption.AddRange(errorDescriptions);
                    mId.AddRange(deliveryId);
                }
                messageId = mId;
                messageErrorDescription = MErrorDesctiption;
                return 0;
            }
            catch (Exception exception)
            {
                messageErrorDescription = null;
                messageId = null;
                ErrDescrption = exception.Message;
                WriteLog(239, exception, "SendSms");
                return -1;
            }
        }

        /// <summary>
        /// Passes the ServiceExists result straight back unless it is 1. When it is 1, the
        /// credentials are checked with an inbox count: -1 gives 0 and a message, any other value
        /// gives 1, and an exception gives 0 with its text.
        /// </summary>
        public int TestWebService(string url, out string errorMessage)
        {
            var webServiceResult = HttpWebUtility.ServiceExists(url, UseProxy, ProxyAddress, ProxyUserName, ProxyPassword, out errorMessage);
            if (webServiceResult == 1)
            {
                try
                {
                    ValidateData();
                    if (GetWebServiceObject().GetInboxCount(UserName, Password, true) == -1 )
                    {
                        errorMessage = "Invalid Username_Password or Disable Account";
                        return 0;
                    }
                    return 1;
                }
                catch (Exception exception)
                {
                    errorMessage = exception.Message;
                    return 0;
                }
            }
            return webServiceResult;
        }

        #endregion

        #region Private Methods

        private Send GetWebServiceObject()
        {
            return new Send();
        }

        /// <summary>
        /// Follows InnerException down to the innermost exception and logs its message as a warning
        /// with the given EventId, under "LanlafenMessage.FPSmsUtil." plus FunctionName. A null
        /// exception logs an empty message.
        /// </summary>
        private void WriteLog(int EventId, Exception exception, string FunctionName)
        {
            Exception exc = exception;
            string excMessage = "";
            while (exc != null)
            {
                excMessage = exc.Message;
                exc = exc.InnerException;
            }

            EventLog.WriteEntry("LanlafenMessage.FPSmsUtil." + FunctionName, excMessage, EventLogEntryType.Warning, EventId);
        }

        /// <summary>
        /// Writes the text only when FPSource already exists. A call that first has to register
        /// FPSource under the FPLog log writes nothing.
        /// </summary>
        public void FPWriteLog(string strLogText)
        {
            if (!EventLog.SourceExists("FPSource"))
            {
                EventLog.CreateEventSource("FPSource", "FPLog");
            }
            else
            {
                using (EventLog eventLog = new EventLog())
                {
                    eventLog.Source = "FPSource";
                    eventLog.WriteEntry(strLogText);
                }
            }
        }

        #endregion

        #region Validations

        /// <summary>
        /// Throws when any one of UserName, Password or Domain is null or empty. Otherwise it sets
        /// the batch size only while it is still zero, so a size set earlier is kept.
        /// </summary>
        private void ValidateData()
        {
            if (string.IsNullOrEmpty(UserName) || string.IsNullOrEmpty(Password) || string.IsNullOrEmpty(Domain))
                throw new Exception("please set the domain & username & password");
            if (MaxMessageCount == 0)
                MaxMessageCount = 90;
        }
        #endregion
    }
}
