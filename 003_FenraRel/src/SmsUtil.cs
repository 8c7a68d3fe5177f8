using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Net;
using System.Runtime.InteropServices;
using System.Web;
using FenraRel.SMSQueue;
using RestSharp;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace FenraRel
{
    /// <summary>
    /// The utility class for sending SMS, it is the main class to send SMS.
    /// </summary>
    [Guid("EF6C325D-325F-4de8-9FE6-D2F8D5F5F339")]
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    [ProgId("LanlafenMessage.SmsUtil")]
    public class SmsUtil : ISmsUtil
    {

        /// <summary>
        /// Batch size for one enqueue call. ValidateData sets it to 90 when it is still 0.
        /// </summary>
        private int MaxMessageCount { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }
        public string Domain { get; set; }

     
        public bool UseProxy { get; set; }
        public string ProxyAddress { get; set; }
        public string ProxyUserName { get; set; }
        public string ProxyPassword { get; set; }

        string apiKey;
        int typeUrl =0;
        /// <summary>
        /// These three lists grow together, one entry per AddSmsInfo call, so index i in each
        /// describes the same message.
        /// </summary>
        List<string> Text = new List<string>();
        List<string> Mobile = new List<string>();
        List<string> Sender = new List<string>();

        List<long> MessageId = new List<long>();
        List<string> MessageErrorDescription = new List<string>();

        public SmsUtil()
        {
           
        }
        /// <summary>
        /// SmsUtil constructor and setting UserName , Password and Domain's user
        /// </summary>
        /// <param name="userName">UserName</param>
        /// <param name="password">Password</param>
        /// <param name="domain">Domain</param>
        public SmsUtil(string userName , string password , string domain)
        {
            // An empty argument leaves the property null, so ValidateData throws until the value
            // is set through the property.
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
            var exc = exception;
            string message = "";
            // The loop keeps the innermost exception's message, so the log shows the root cause
            // rather than the wrapper.
            while (exc != null)
            {
                message = exc.Message;
                exc = exc.InnerException;
            }
            EventLog.WriteEntry("LanlafenMessage.SmsUtil." + FunctionName, message, EventLogEntryType.Warning, EventId);
        }
        /// <summary>
        /// Validate Data
        /// </summary>
        private void ValidateData()
        {
            if (string.IsNullOrEmpty(UserName) || string.IsNullOrEmpty(Password) || string.IsNullOrEmpty(Domain))
                throw new Exception("please set the domain & username & password");
            if (MaxMessageCount == 0)
                MaxMessageCount = 90;
        }
        
        public int TestWebService(string url, out string errorMessage)
        {
            //test web service address
            var result = HttpWebUtility.ServiceExists(url, UseProxy, ProxyAddress, ProxyUserName, ProxyPassword, out errorMessage);
            //result = 0 => cannot find web service address
            //result = 1 => can find web service address try to get credit...
            if (result == 1)
            {
                try
                {
                    ValidateData();
                    // getCredit needs Domain, which ValidateData has just required.
                    var credit = GetWebServiceObject().getCredit(Domain);
                    // A credit of 19 is looked up in MagfaErrorCodes and reported as failure instead of
                    // success.
                    if (credit == 19)
                    {
                        errorMessage = MagfaErrorCodes.getDescriptionForCode(long.Parse(credit.ToString()));
                        return 0;
                    }
                    return 1;
                }
                catch (Exception exp)
                {
                    //means can not connect to web service address by username & password & domain that you give it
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
                // Any failure, including a null list, is logged and returns null instead of
                // throwing.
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
                // A non-numeric id makes long.Parse throw, which is caught and returns 0, so 0
                // stands for both status 0 and failure.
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
        /// <param name="typUrl">url type</param>
        public void AddSmsInfo(string text, string mobile, string sender, string ApiKey , int typUrl)
        {
            try
            {
                // SendSms() sends every entry added since the last completed send.
                Text.Add(text);
                Mobile.Add(mobile);
                Sender.Add(sender);
                apiKey = ApiKey;
                typeUrl = typUrl;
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
                // An out-of-range index, or a failed send that left these lists null, ends in the
                // catch and yields "-1".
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

                // apiKey and typeUrl are passed along, but the SOAP overload does not read them.
                // On failure, null lists replace the stored results.
                var type = this.SendSms(Text.ToArray(),Mobile.ToArray(),Sender.ToArray(),apiKey,typeUrl,out errDescrption, out mesgId, out messageErrorDesc);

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

                return type; // 0 = success
            }
            catch (Exception exp)
            {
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
        /// <param name="typeurl">url type</param>
        /// <param name="ErrDescrption">send error description (out parameter)</param>
        /// <param name="messageId">message sent Id's (out parameter)</param>
        /// <param name="messageErrorDescription">messages error description (out parameter)</param>
        /// <returns></returns>
        public int SendSms(string[] TextMessages, string[] Mobiles, string[] Senders ,string ApiKey , int typeurl, out string ErrDescrption, out List<long> messageId, out List<string> messageErrorDescription)
        {
            try
            {
                // Batch size and Domain come from current state. ValidateData, run first, supplies
                // the default batch size of 90.
                ValidateData();
                var webService = GetWebServiceObject();

                long[] deliveryIds = new long[TextMessages.Length];
                string[] errorDescriptions = new string[TextMessages.Length];
                // These are sent to enqueue as empty arrays on every batch.
                int[] encodings = new int[] { };
                int[] messageClasses = new int[] { };
                string[] udhs = new string[] { };
                int[] priorities = new int[] { };
                long[] checkingMessageIds = new long[] { };

                // For example, 200 recipients with a batch size of 90 gives Ceiling(2.22) = 3
                // requests of 90, 90 and 20.
                int maxMessageCount = MaxMessageCount;
                double numOfRequests = Math.Ceiling((double)Mobiles.Length / (double)maxMessageCount);
                int len = 0;
                for (int i = 0; i < numOfRequests; i++)
                {
                    // The last batch shrinks to the number of recipients still left; the batch
                    // size of later sends stays as it was.
                    if ((i * maxMessageCount) + maxMessageCount > Mobiles.Length)
                        maxMessageCount = Mobiles.Length - len;

                    string[] mobileArray = new string[maxMessageCount];
                    string[] senderArray = new string[maxMessageCount];
                    string[] textArray = new string[maxMessageCount];
                    // All three input arrays are read from the same offset, so Senders and
                    // TextMessages must be at least as long as Mobiles.
                    Array.Copy(Mobiles, len, mobileArray, 0, maxMessageCount);
                    Array.Copy(TextMessages, len, textArray, 0, maxMessageCount);
                    Array.Copy(Senders, len, senderArray, 0, maxMessageCount);
                    // ConstrainedCopy either copies every id or throws and leaves deliveryIds
                    // untouched. A reply shorter than the batch ends in the catch with -1.
                    // deliveryIds keeps the input order.
                    Array.ConstrainedCopy(webService.enqueue(Domain, textArray, mobileArray, senderArray, encodings, udhs, messageClasses, priorities, checkingMessageIds), 0, deliveryIds, len, maxMessageCount);
                    len += maxMessageCount;
                }
                for (int i = 0; i < deliveryIds.Length; i++)
                {
                    // Values below MAX_VALUE are error codes rather than ids. Entries for real ids
                    // keep a null description.
                    if (deliveryIds[i] < MagfaErrorCodes.MAX_VALUE)
                        errorDescriptions[i] = MagfaErrorCodes.getDescriptionForCode(deliveryIds[i]);
                }
                ErrDescrption = string.Empty;
                List<long> messagesId = new List<long>();
                List<string> messageErrorDesc = new List<string>();
                // With no recipients, both lists come back empty and the call still returns 0.
                if (deliveryIds.Length > 0)
                {
                    messageErrorDesc.AddRange(errorDescriptions);
                    messagesId.AddRange(deliveryIds);
                }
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
    }

}
