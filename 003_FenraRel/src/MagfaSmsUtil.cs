/*
 * Queues text messages and sends them in batches of up to 90 through a queue web service, keeping
 * each message's id and error description from the last send for lookup by index. A caller sets
 * UserName, Password and Domain, adds messages with AddSmsInfo, calls SendSms(out), and then reads
 * the results with GetSmsId. Every service call first runs ValidateData, which throws when any of
 * the three settings is empty, and then builds a fresh service object that carries the account
 * credentials and, when UseProxy is set, an HTTP proxy. Credit and delivery-status checks use the
 * same service, and failures are logged to the Windows event log.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Diagnostics;
using FenraRel.SMSQueue;
using System.Runtime.InteropServices;
using FenraRel;

namespace FenraRel
{
    [Guid("DDC58396-2E91-47BC-9C3C-24F8ED784535")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    [ProgId("LanlafenMessage.MagfaSmsUtil")]
    public class MagfaSmsUtil : ISmsUtil
    {
        #region Properties
        public string UserName { get; set; }
        public string Password { get; set; }
        public string Domain { get; set; }
        public bool UseProxy { get; set; }
        public string ProxyAddress { get; set; }
        public string ProxyUserName { get; set; }
        public string ProxyPassword { get; set; }
        #endregion

        #region Constructors

        public MagfaSmsUtil()
        {

        }

        /// <summary>
        /// Null or empty arguments leave their properties unset. The constructor then writes an
        /// event log entry with an empty message, because the exception it passes is null.
        /// </summary>
        public MagfaSmsUtil(string userName, string password, string domain)
        {
            if (!string.IsNullOrEmpty(userName))
                UserName = userName;

            if (!string.IsNullOrEmpty(password))
                Password = password;

            if (!string.IsNullOrEmpty(domain))
                Domain = domain;

            this.WriteLog(235, null, "MagfaSmsUtil.Constructors");

        }
        #endregion

        #region Methods

        /// <summary>
        /// Passes ServiceExists' result back unless it is 1. When it is 1, it reads the account
        /// credit for Domain: a value of 19 is looked up in MagfaErrorCodes, and its description
        /// comes back with 0. Any other credit gives 1, and an exception gives 0 with its text.
        /// </summary>
        public int TestWebService(string url, out string errorMessage)
        {
            var webServiceResult = HttpWebUtility.ServiceExists(url, UseProxy, ProxyAddress, ProxyUserName, ProxyPassword, out errorMessage);
            if (webServiceResult == 1)
            {
                try
                {
                    this.ValidateData();
                    var provider = this.GetWebServiceObject();
                    var credit = provider.getCredit(Domain);
                    if (credit == 19)
                    {
                        errorMessage = MagfaErrorCodes.getDescriptionForCode(Int64.Parse(credit.ToString()));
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
            else
            {
                return webServiceResult;
            }
        }

        /// <summary>
        /// Returns the service's status array as it is, or null after logging any failure.
        /// </summary>
        public int[] GetSmsStatus(List<long> MessageIds)
        {
            try
            {
                this.ValidateData();
                return this.GetWebServiceObject().getRealMessageStatuses(MessageIds.ToArray());
            }
            catch (Exception exception)
            {
                this.WriteLog(235, exception, "GetSmsStatus");
                return null;
            }
        }

        /// <summary>
        /// Returns the first status for one id. It returns 0 when the service sends back null or an
        /// empty array, and also on any failure, such as a non-numeric id that makes Int64.Parse
        /// throw.
        /// </summary>
        public int GetSmsStatus(string messageId)
        {
            try
            {
                this.ValidateData();
                var deliveryStatus = this.GetWebServiceObject().getRealMessageStatuses(new long[] { Int64.Parse(messageId) });
                if (deliveryStatus != null && deliveryStatus.Length > 0)
                    return deliveryStatus[0];
                else
                    return 0;
            }
            catch (Exception exception)
            {
                this.WriteLog(234, exception, "GetSmsStatus");
                return 0;
            }
        }

        /// <summary>
        /// The largest number of messages sent to enqueue in one call, and the upper bound checked
        /// inside the batching loop.
        /// </summary>
        private const int MaxMessageCount = 90;
        /// <summary>
        /// Text, Mobile and Sender are parallel queues, where entry n of each belongs to the same
        /// message. They are emptied together only after a send returns 0.
        /// </summary>
        List<string> Text = new List<string>();
        List<string> Mobile = new List<string>();
        List<string> Sender = new List<string>();
        /// <summary>
        /// Results of the last send in queue order, replaced by each SendSms(out) call and left
        /// null after a failed one.
        /// </summary>
        List<long> MessageId = new List<long>();
        List<string> MessageErrorDescription = new List<string>();
        /// <summary>
        /// Hold the values from the most recent AddSmsInfo call only.
        /// </summary>
        string apiKey;
        int typeUrl;
        public void AddSmsInfo(string text, string mobile, string sender, string ApiKey, int typeurl)
        {
            try
            {
                Text.Add(text);
                Mobile.Add(mobile);
                Sender.Add(sender);
                apiKey = ApiKey;
                typeUrl = typeurl;
            }
            catch (Exception exception)
            {
                this.WriteLog(236, exception, "AddSmsInfo");
            }
        }

        /// <summary>
        /// index counts from zero in the order the messages were queued. An index out of range, or
        /// null lists after a failed send, make the catch return "-1" with the exception text.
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
        /// Sends the messages added since the last completed send. A failed send leaves the result
        /// lists null.
        /// </summary>
        public int SendSms(out string errDescrption)
        {
            try
            {
                var mId = new List<long>();
                var mErrorDes = new List<string>();
                var sendResult = this.SendSms(Text.ToArray(), Mobile.ToArray(), Sender.ToArray(), apiKey, typeUrl, out errDescrption, out mId, out mErrorDes);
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
        /// Enqueues the parallel arrays under Domain in batches. Encodings, UDHs, message classes,
        /// priorities and checking ids are all sent as empty arrays. Returns 0 with one id and one
        /// description slot per message, or -1 with null lists and the exception text. A text or
        /// sender array shorter than Mobiles makes Array.Copy throw.
        /// </summary>
        public int SendSms(string[] TextMessages, string[] Mobiles, string[] Senders, string ApiKey, int typeUrl, out string ErrDescrption, out List<long> messageId, out List<string> messageErrorDescription)
        {
            try
            {
                this.ValidateData();
                var webProvider = this.GetWebServiceObject();
                var deliveryIds = new long[TextMessages.Length];
                var errorDescriptions = new string[TextMessages.Length];
                var encodings = new int[0];
                var messageClasses = new int[0];
                var udhs = new string[0];
                var priorities = new int[0];
                var checkingMessageIds = new long[0];
                var maxMessageCount = MaxMessageCount;
                // For example, 91 mobiles give Ceiling(91/90) = 2 passes.
                var loopCount = Math.Ceiling((decimal)Mobiles.Length / (decimal)maxMessageCount);
                var mobileCount = 0;
                for (int i = 0; i < loopCount; i++)
                {
                    // Shrinks only the final batch: at i = 1 in that example, 90 + 90 = 180 is
                    // more than 91, so the batch becomes 91 - 90 = 1.
                    if ((i * maxMessageCount) + maxMessageCount > Mobiles.Length)
                        maxMessageCount = Mobiles.Length - mobileCount;
                    // Stops once the batch size falls outside the range 1..MaxMessageCount.
                    if (maxMessageCount < 1 || maxMessageCount > MagfaSmsUtil.MaxMessageCount)
                        break;

                    var mobileArray = new string[maxMessageCount];
                    var senderArray = new string[maxMessageCount];
                    var msgArray = new string[maxMessageCount];
                    Array.Copy(Mobiles, mobileCount, mobileArray, 0, maxMessageCount);
                    Array.Copy(TextMessages, mobileCount, msgArray, 0, maxMessageCount);
                    Array.Copy(Senders, mobileCount, senderArray, 0, maxMessageCount);

                    var resultsArray = webProvider.enqueue(this.Domain, msgArray, mobileArray, senderArray, encodings, udhs, messageClasses, priorities, checkingMessageIds);
                    // When this batch held more than one message, a single returned value is the
                    // code of a request rejected whole and is copied into every slot of this batch;
                    // the ids of earlier batches stay. A one-message batch stores its value as an
                    // ordinary id in its own slot.
                    if (resultsArray != null && resultsArray.Length == 1 && maxMessageCount != 1)
                        for(int j=mobileCount;j<mobileCount+maxMessageCount;++j)
                            deliveryIds[j] = resultsArray[0];
                    else
                        Array.ConstrainedCopy(resultsArray, 0, deliveryIds, mobileCount, maxMessageCount);
                    // Moves the offset forward so the next batch reads, and its results are
                    // written, right after this one.
                    mobileCount = mobileCount + maxMessageCount;
                }

                // Values below MagfaErrorCodes.MAX_VALUE are read as error codes and get a
                // description, but the code itself stays in the id list. Slots with real ids keep
                // a null description.
                for (var i = 0; i < deliveryIds.Length; i++)
                {
                    if (deliveryIds[i] < MagfaErrorCodes.MAX_VALUE)
                    {
                        errorDescriptions[i] = MagfaErrorCodes.getDescriptionForCode(deliveryIds[i]);
                    }
                }
                ErrDescrption = string.Empty;
                var mId = new List<long>();
                var MErrorDesctiption = new List<string>();

                // With empty input no batch runs, and the method returns 0 with two empty lists.
                if (deliveryIds.Length != 0)
                {
                    MErrorDesctiption.AddRange(errorDescriptions);
                    mId.AddRange(deliveryIds);
                }
                messageId = mId;
                messageErrorDescription = MErrorDesctiption;
                return 0; //success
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
        /// A new service object is built on every call, so changes to UseProxy, the proxy settings
        /// or the credentials apply from the next call onward.
        /// </summary>
        private SoapSmsQueuableImplementationService GetWebServiceObject()
        {

            var obj = new SoapSmsQueuableImplementationService();
            // With a proxy, the proxy gets its own credentials; UserName/Password are set on the
            // service on both paths.
            if (UseProxy)
            {
                var proxy = new WebProxy(ProxyAddress);
                // Proxy credentials are attached only when both the proxy user name and the proxy
                // password are non-empty.
                if (!string.IsNullOrEmpty(ProxyUserName) && !string.IsNullOrEmpty(ProxyPassword))
                    proxy.Credentials = new NetworkCredential(ProxyUserName, ProxyPassword);
                obj.Proxy = proxy;
            }
            obj.Credentials = new NetworkCredential(UserName, Password);
            obj.PreAuthenticate = true;
            return obj;
        }

        /// <summary>
        /// Follows InnerException to the innermost exception and logs its message as a warning
        /// under "LanlafenMessage.MagfaSmsUtil." plus FunctionName. A null exception writes an
        /// empty message.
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

            EventLog.WriteEntry("LanlafenMessage.MagfaSmsUtil." + FunctionName, excMessage, EventLogEntryType.Warning, EventId);
        }

        #endregion

        #region Validations

        /// <summary>
        /// Throws when any one of UserName, Password or Domain is null or empty; every public
        /// service method calls this before it contacts the service.
        /// </summary>
        private void ValidateData()
        {
            if (string.IsNullOrEmpty(UserName) || string.IsNullOrEmpty(Password) || string.IsNullOrEmpty(Domain))
                throw new Exception("please set the domain & username & password");
        }

        #endregion
    }
}
