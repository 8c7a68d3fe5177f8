namespace FenraRel.SMSQueue {
    using System.Diagnostics;
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System;
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9221.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="TSOAPSoapBinding", Namespace="http://magfa.com/soap/SOAPSmsQueue")]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(DeliveryStatus))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(CustomerReturnIncomingFormat))]
    public class SoapSmsQueuableImplementationService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private System.Threading.SendOrPostCallback getMessageStatusesOperationCompleted;
        
        private System.Threading.SendOrPostCallback getMessageStatusOperationCompleted;
        
        private System.Threading.SendOrPostCallback enqueueOperationCompleted;
        
        private System.Threading.SendOrPostCallback getMessageIdOperationCompleted;
        
        private System.Threading.SendOrPostCallback getAllMessagesOperationCompleted;
        
        private System.Threading.SendOrPostCallback getMessagesOperationCompleted;
        
        private System.Threading.SendOrPostCallback enqueueWithGatewayOperationCompleted;
        
        private System.Threading.SendOrPostCallback getCreditOperationCompleted;
        
        private System.Threading.SendOrPostCallback getRealMessageStatusesOperationCompleted;
        
        private System.Threading.SendOrPostCallback getAllMessagesWithNumberOperationCompleted;
        
        private System.Threading.SendOrPostCallback getMessagesWithNumberOperationCompleted;
        
        private System.Threading.SendOrPostCallback getDetailedStatusesOperationCompleted;
        
        private bool useDefaultCredentialsSetExplicitly;
        
        static SoapSmsQueuableImplementationService() {
            FenraRel.ApplicationConfiguration.Keep();
        }
        
        public SoapSmsQueuableImplementationService() {
            this.Url = System.Configuration.ConfigurationManager.AppSettings["MagfaServiceUrl"] ?? "https://sms.magfa.com/api/soap/sms/v1/server";
            if ((this.IsLocalFileSystemWebService(this.Url) == true)) {
                this.UseDefaultCredentials = true;
                this.useDefaultCredentialsSetExplicitly = false;
            }
            else {
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }
        
        public new string Url {
            get {
                return base.Url;
            }
            set {
                if ((((this.IsLocalFileSystemWebService(base.Url) == true) 
                            && (this.useDefaultCredentialsSetExplicitly == false)) 
                            && (this.IsLocalFileSystemWebService(value) == false))) {
                    base.UseDefaultCredentials = false;
                }
                base.Url = value;
            }
        }
        
        public new bool UseDefaultCredentials {
            get {
                return base.UseDefaultCredentials;
            }
            set {
                base.UseDefaultCredentials = value;
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }
        
        public event getMessageStatusesCompletedEventHandler getMessageStatusesCompleted;
        
        public event getMessageStatusCompletedEventHandler getMessageStatusCompleted;
        
        public event enqueueCompletedEventHandler enqueueCompleted;
        
        public event getMessageIdCompletedEventHandler getMessageIdCompleted;
        
        public event getAllMessagesCompletedEventHandler getAllMessagesCompleted;
        
        public event getMessagesCompletedEventHandler getMessagesCompleted;
        
        public event enqueueWithGatewayCompletedEventHandler enqueueWithGatewayCompleted;
        
        public event getCreditCompletedEventHandler getCreditCompleted;
        
        public event getRealMessageStatusesCompletedEventHandler getRealMessageStatusesCompleted;
        
        public event getAllMessagesWithNumberCompletedEventHandler getAllMessagesWithNumberCompleted;
        
        public event getMessagesWithNumberCompletedEventHandler getMessagesWithNumberCompleted;
        
        public event getDetailedStatusesCompletedEventHandler getDetailedStatusesCompleted;
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://magfa.com/soap/SOAPSmsQueue", ResponseNamespace="http://magfa.com/soap/SOAPSmsQueue")]
        [return: System.Xml.Serialization.SoapElementAttribute("getMessageStatusesReturn")]
        public int[] getMessageStatuses(long[] messagesId) {
            object[] results = this.Invoke("getMessageStatuses", new object[] {
                        messagesId});
            return ((int[])(results[0]));
        }
        
        public System.IAsyncResult BegingetMessageStatuses(long[] messagesId, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getMessageStatuses", new object[] {
                        messagesId}, callback, asyncState);
        }
        
        public int[] EndgetMessageStatuses(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((int[])(results[0]));
        }
        
        public void getMessageStatusesAsync(long[] messagesId) {
            this.getMessageStatusesAsync(messagesId, null);
        }
        
        public void getMessageStatusesAsync(long[] messagesId, object userState) {
            if ((this.getMessageStatusesOperationCompleted == null)) {
                this.getMessageStatusesOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetMessageStatusesOperationCompleted);
            }
            this.InvokeAsync("getMessageStatuses", new object[] {
                        messagesId}, this.getMessageStatusesOperationCompleted, userState);
        }
        
        private void OngetMessageStatusesOperationCompleted(object arg) {
            if ((this.getMessageStatusesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getMessageStatusesCompleted(this, new getMessageStatusesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://magfa.com/soap/SOAPSmsQueue", ResponseNamespace="http://magfa.com/soap/SOAPSmsQueue")]
        [return: System.Xml.Serialization.SoapElementAttribute("getMessageStatusReturn")]
        public int getMessageStatus(long messageId) {
            object[] results = this.Invoke("getMessageStatus", new object[] {
                        messageId});
            return ((int)(results[0]));
        }
        
        public System.IAsyncResult BegingetMessageStatus(long messageId, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getMessageStatus", new object[] {
                        messageId}, callback, asyncState);
        }
        
        public int EndgetMessageStatus(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((int)(results[0]));
        }
        
        public void getMessageStatusAsync(long messageId) {
            this.getMessageStatusAsync(messageId, null);
        }
        
        public void getMessageStatusAsync(long messageId, object userState) {
            if ((this.getMessageStatusOperationCompleted == null)) {
                this.getMessageStatusOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetMessageStatusOperationCompleted);
            }
            this.InvokeAsync("getMessageStatus", new object[] {
                        messageId}, this.getMessageStatusOperationCompleted, userState);
        }
        
        private void OngetMessageStatusOperationCompleted(object arg) {
            if ((this.getMessageStatusCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getMessageStatusCompleted(this, new getMessageStatusCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://magfa.com/soap/SOAPSmsQueue", ResponseNamespace="http://magfa.com/soap/SOAPSmsQueue")]
        [return: System.Xml.Serialization.SoapElementAttribute("enqueueReturn")]
        public long[] enqueue(string domain, string[] messageBodies, string[] recipientNumbers, string[] senderNumbers, int[] encodings, string[] udhs, int[] messageClasses, int[] priorities, long[] checkingMessageIds) {
            object[] results = this.Invoke("enqueue", new object[] {
                        domain,
                        messageBodies,
                        recipientNumbers,
                        senderNumbers,
                        encodings,
                        udhs,
                        messageClasses,
                        priorities,
                        checkingMessageIds});
            return ((long[])(results[0]));
        }
        
        public System.IAsyncResult Beginenqueue(string domain, string[] messageBodies, string[] recipientNumbers, string[] senderNumbers, int[] encodings, string[] udhs, int[] messageClasses, int[] priorities, long[] checkingMessageIds, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("enqueue", new object[] {
                        domain,
                        messageBodies,
                        recipientNumbers,
                        senderNumbers,
                        encodings,
                        udhs,
                        messageClasses,
                        priorities,
                        checkingMessageIds}, callback, asyncState);
        }
        
        public long[] Endenqueue(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((long[])(results[0]));
        }
        
        public void enqueueAsync(string domain, string[] messageBodies, string[] recipientNumbers, string[] senderNumbers, int[] encodings, string[] udhs, int[] messageClasses, int[] priorities, long[] checkingMessageIds) {
            this.enqueueAsync(domain, messageBodies, recipientNumbers, senderNumbers, encodings, udhs, messageClasses, priorities, checkingMessageIds, null);
        }
        
        public void enqueueAsync(string domain, string[] messageBodies, string[] recipientNumbers, string[] senderNumbers, int[] encodings, string[] udhs, int[] messageClasses, int[] priorities, long[] checkingMessageIds, object userState) {
            if ((this.enqueueOperationCompleted == null)) {
                this.enqueueOperationCompleted = new System.Threading.SendOrPostCallback(this.OnenqueueOperationCompleted);
            }
            this.InvokeAsync("enqueue", new object[] {
                        domain,
                        messageBodies,
                        recipientNumbers,
                        senderNumbers,
                        encodings,
                        udhs,
                        messageClasses,
                        priorities,
                        checkingMessageIds}, this.enqueueOperationCompleted, userState);
        }
        
        private void OnenqueueOperationCompleted(object arg) {
            if ((this.enqueueCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.enqueueCompleted(this, new enqueueCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://magfa.com/soap/SOAPSmsQueue", ResponseNamespace="http://magfa.com/soap/SOAPSmsQueue")]
        [return: System.Xml.Serialization.SoapElementAttribute("getMessageIdReturn")]
        public long getMessageId(string domain, long checkingMessageId) {
            object[] results = this.Invoke("getMessageId", new object[] {
                        domain,
                        checkingMessageId});
            return ((long)(results[0]));
        }
        
        public System.IAsyncResult BegingetMessageId(string domain, long checkingMessageId, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getMessageId", new object[] {
                        domain,
                        checkingMessageId}, callback, asyncState);
        }
        
        public long EndgetMessageId(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((long)(results[0]));
        }
        
        public void getMessageIdAsync(string domain, long checkingMessageId) {
            this.getMessageIdAsync(domain, checkingMessageId, null);
        }
        
        public void getMessageIdAsync(string domain, long checkingMessageId, object userState) {
            if ((this.getMessageIdOperationCompleted == null)) {
                this.getMessageIdOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetMessageIdOperationCompleted);
            }
            this.InvokeAsync("getMessageId", new object[] {
                        domain,
                        checkingMessageId}, this.getMessageIdOperationCompleted, userState);
        }
        
        private void OngetMessageIdOperationCompleted(object arg) {
            if ((this.getMessageIdCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getMessageIdCompleted(this, new getMessageIdCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://magfa.com/soap/SOAPSmsQueue", ResponseNamespace="http://magfa.com/soap/SOAPSmsQueue")]
        [return: System.Xml.Serialization.SoapElementAttribute("getAllMessagesReturn")]
        public object[] getAllMessages(string domain, int numberOfMessages) {
            object[] results = this.Invoke("getAllMessages", new object[] {
                        domain,
                        numberOfMessages});
            return ((object[])(results[0]));
        }
        
        public System.IAsyncResult BegingetAllMessages(string domain, int numberOfMessages, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getAllMessages", new object[] {
                        domain,
                        numberOfMessages}, callback, asyncState);
        }
        
        public object[] EndgetAllMessages(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((object[])(results[0]));
        }
        
        public void getAllMessagesAsync(string domain, int numberOfMessages) {
            this.getAllMessagesAsync(domain, numberOfMessages, null);
        }
        
        public void getAllMessagesAsync(string domain, int numberOfMessages, object userState) {
            if ((this.getAllMessagesOperationCompleted == null)) {
                this.getAllMessagesOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetAllMessagesOperationCompleted);
            }
            this.InvokeAsync("getAllMessages", new object[] {
                        domain,
                        numberOfMessages}, this.getAllMessagesOperationCompleted, userState);
        }
        
        private void OngetAllMessagesOperationCompleted(object arg) {
            if ((this.getAllMessagesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getAllMessagesCompleted(this, new getAllMessagesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://magfa.com/soap/SOAPSmsQueue", ResponseNamespace="http://magfa.com/soap/SOAPSmsQueue")]
        [return: System.Xml.Serialization.SoapElementAttribute("getMessagesReturn")]
        public object[] getMessages(string domain, int numberOfMessages) {
            object[] results = this.Invoke("getMessages", new object[] {
                        domain,
                        numberOfMessages});
            return ((object[])(results[0]));
        }
        
        public System.IAsyncResult BegingetMessages(string domain, int numberOfMessages, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getMessages", new object[] {
                        domain,
                        numberOfMessages}, callback, asyncState);
        }
        
        public object[] EndgetMessages(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((object[])(results[0]));
        }
        
        public void getMessagesAsync(string domain, int numberOfMessages) {
            this.getMessagesAsync(domain, numberOfMessages, null);
        }
        
        public void getMessagesAsync(string domain, int numberOfMessages, object userState) {
            if ((this.getMessagesOperationCompleted == null)) {
                this.getMessagesOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetMessagesOperationCompleted);
            }
            this.InvokeAsync("getMessages", new object[] {
                        domain,
                        numberOfMessages}, this.getMessagesOperationCompleted, userState);
        }
        
        private void OngetMessagesOperationCompleted(object arg) {
            if ((this.getMessagesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getMessagesCompleted(this, new getMessagesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://magfa.com/soap/SOAPSmsQueue", ResponseNamespace="http://magfa.com/soap/SOAPSmsQueue")]
        [return: System.Xml.Serialization.SoapElementAttribute("enqueueWithGatewayReturn")]
        public long[] enqueueWithGateway(string domain, string[] messageBodies, string[] recipientNumbers, string[] senderNumbers, int[] encodings, string[] udhs, int[] messageClasses, int[] priorities, long[] checkingMessageIds, string gateway) {
            object[] results = this.Invoke("enqueueWithGateway", new object[] {
                        domain,
                        messageBodies,
                        recipientNumbers,
                        senderNumbers,
                        encodings,
                        udhs,
                        messageClasses,
                        priorities,
                        checkingMessageIds,
                        gateway});
            return ((long[])(results[0]));
        }
        
        public System.IAsyncResult BeginenqueueWithGateway(string domain, string[] messageBodies, string[] recipientNumbers, string[] senderNumbers, int[] encodings, string[] udhs, int[] messageClasses, int[] priorities, long[] checkingMessageIds, string gateway, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("enqueueWithGateway", new object[] {
                        domain,
                        messageBodies,
                        recipientNumbers,
                        senderNumbers,
                        encodings,
                        udhs,
                        messageClasses,
                        priorities,
                        checkingMessageIds,
                        gateway}, callback, asyncState);
        }
        
        public long[] EndenqueueWithGateway(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((long[])(results[0]));
        }
        
        public void enqueueWithGatewayAsync(string domain, string[] messageBodies, string[] recipientNumbers, string[] senderNumbers, int[] encodings, string[] udhs, int[] messageClasses, int[] priorities, long[] checkingMessageIds, string gateway) {
            this.enqueueWithGatewayAsync(domain, messageBodies, recipientNumbers, senderNumbers, encodings, udhs, messageClasses, priorities, checkingMessageIds, gateway, null);
        }
        
        public void enqueueWithGatewayAsync(string domain, string[] messageBodies, string[] recipientNumbers, string[] senderNumbers, int[] encodings, string[] udhs, int[] messageClasses, int[] priorities, long[] checkingMessageIds, string gateway, object userState) {
            if ((this.enqueueWithGatewayOperationCompleted == null)) {
                this.enqueueWithGatewayOperationCompleted = new System.Threading.SendOrPostCallback(this.OnenqueueWithGatewayOperationCompleted);
            }
            this.InvokeAsync("enqueueWithGateway", new object[] {
                        domain,
                        messageBodies,
                        recipientNumbers,
                        senderNumbers,
                        encodings,
                        udhs,
                        messageClasses,
                        priorities,
                        checkingMessageIds,
                        gateway}, this.enqueueWithGatewayOperationCompleted, userState);
        }
        
        private void OnenqueueWithGatewayOperationCompleted(object arg) {
            if ((this.enqueueWithGatewayCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.enqueueWithGatewayCompleted(this, new enqueueWithGatewayCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://magfa.com/soap/SOAPSmsQueue", ResponseNamespace="http://magfa.com/soap/SOAPSmsQueue")]
        [return: System.Xml.Serialization.SoapElementAttribute("getCreditReturn")]
        public float getCredit(string domain) {
            object[] results = this.Invoke("getCredit", new object[] {
                        domain});
            return ((float)(results[0]));
        }
        
        public System.IAsyncResult BegingetCredit(string domain, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getCredit", new object[] {
                        domain}, callback, asyncState);
        }
        
        public float EndgetCredit(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((float)(results[0]));
        }
        
        public void getCreditAsync(string domain) {
            this.getCreditAsync(domain, null);
        }
        
        public void getCreditAsync(string domain, object userState) {
            if ((this.getCreditOperationCompleted == null)) {
                this.getCreditOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetCreditOperationCompleted);
            }
            this.InvokeAsync("getCredit", new object[] {
                        domain}, this.getCreditOperationCompleted, userState);
        }
        
        private void OngetCreditOperationCompleted(object arg) {
            if ((this.getCreditCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getCreditCompleted(this, new getCreditCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://magfa.com/soap/SOAPSmsQueue", ResponseNamespace="http://magfa.com/soap/SOAPSmsQueue")]
        [return: System.Xml.Serialization.SoapElementAttribute("getRealMessageStatusesReturn")]
        public int[] getRealMessageStatuses(long[] messagesId) {
            object[] results = this.Invoke("getRealMessageStatuses", new object[] {
                        messagesId});
            return ((int[])(results[0]));
        }
        
        public System.IAsyncResult BegingetRealMessageStatuses(long[] messagesId, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getRealMessageStatuses", new object[] {
                        messagesId}, callback, asyncState);
        }
        
        public int[] EndgetRealMessageStatuses(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((int[])(results[0]));
        }
        
        public void getRealMessageStatusesAsync(long[] messagesId) {
            this.getRealMessageStatusesAsync(messagesId, null);
        }
        
        public void getRealMessageStatusesAsync(long[] messagesId, object userState) {
            if ((this.getRealMessageStatusesOperationCompleted == null)) {
                this.getRealMessageStatusesOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetRealMessageStatusesOperationCompleted);
            }
            this.InvokeAsync("getRealMessageStatuses", new object[] {
                        messagesId}, this.getRealMessageStatusesOperationCompleted, userState);
        }
        
        private void OngetRealMessageStatusesOperationCompleted(object arg) {
            if ((this.getRealMessageStatusesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getRealMessageStatusesCompleted(this, new getRealMessageStatusesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://magfa.com/soap/SOAPSmsQueue", ResponseNamespace="http://magfa.com/soap/SOAPSmsQueue")]
        [return: System.Xml.Serialization.SoapElementAttribute("getAllMessagesWithNumberReturn")]
        public object[] getAllMessagesWithNumber(string domain, int numberOfMessages, string destNumber) {
            object[] results = this.Invoke("getAllMessagesWithNumber", new object[] {
                        domain,
                        numberOfMessages,
                        destNumber});
            return ((object[])(results[0]));
        }
        
        public System.IAsyncResult BegingetAllMessagesWithNumber(string domain, int numberOfMessages, string destNumber, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getAllMessagesWithNumber", new object[] {
                        domain,
                        numberOfMessages,
                        destNumber}, callback, asyncState);
        }
        
        public object[] EndgetAllMessagesWithNumber(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((object[])(results[0]));
        }
        
        public void getAllMessagesWithNumberAsync(string domain, int numberOfMessages, string destNumber) {
            this.getAllMessagesWithNumberAsync(domain, numberOfMessages, destNumber, null);
        }
        
        public void getAllMessagesWithNumberAsync(string domain, int numberOfMessages, string destNumber, object userState) {
            if ((this.getAllMessagesWithNumberOperationCompleted == null)) {
                this.getAllMessagesWithNumberOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetAllMessagesWithNumberOperationCompleted);
            }
            this.InvokeAsync("getAllMessagesWithNumber", new object[] {
                        domain,
                        numberOfMessages,
                        destNumber}, this.getAllMessagesWithNumberOperationCompleted, userState);
        }
        
        private void OngetAllMessagesWithNumberOperationCompleted(object arg) {
            if ((this.getAllMessagesWithNumberCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getAllMessagesWithNumberCompleted(this, new getAllMessagesWithNumberCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://magfa.com/soap/SOAPSmsQueue", ResponseNamespace="http://magfa.com/soap/SOAPSmsQueue")]
        [return: System.Xml.Serialization.SoapElementAttribute("getMessagesWithNumberReturn")]
        public object[] getMessagesWithNumber(string domain, int numberOfMessages, string destNumber) {
            object[] results = this.Invoke("getMessagesWithNumber", new object[] {
                        domain,
                        numberOfMessages,
                        destNumber});
            return ((object[])(results[0]));
        }
        
        public System.IAsyncResult BegingetMessagesWithNumber(string domain, int numberOfMessages, string destNumber, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getMessagesWithNumber", new object[] {
                        domain,
                        numberOfMessages,
                        destNumber}, callback, asyncState);
        }
        
        public object[] EndgetMessagesWithNumber(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((object[])(results[0]));
        }
        
        public void getMessagesWithNumberAsync(string domain, int numberOfMessages, string destNumber) {
            this.getMessagesWithNumberAsync(domain, numberOfMessages, destNumber, null);
        }
        
        public void getMessagesWithNumberAsync(string domain, int numberOfMessages, string destNumber, object userState) {
            if ((this.getMessagesWithNumberOperationCompleted == null)) {
                this.getMessagesWithNumberOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetMessagesWithNumberOperationCompleted);
            }
            this.InvokeAsync("getMessagesWithNumber", new object[] {
                        domain,
                        numberOfMessages,
                        destNumber}, this.getMessagesWithNumberOperationCompleted, userState);
        }
        
        private void OngetMessagesWithNumberOperationCompleted(object arg) {
            if ((this.getMessagesWithNumberCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getMessagesWithNumberCompleted(this, new getMessagesWithNumberCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://magfa.com/soap/SOAPSmsQueue", ResponseNamespace="http://magfa.com/soap/SOAPSmsQueue")]
        [return: System.Xml.Serialization.SoapElementAttribute("getDetailedStatusesReturn")]
        public DeliveryStatus[] getDetailedStatuses(string domain, long[] messagesId) {
            object[] results = this.Invoke("getDetailedStatuses", new object[] {
                        domain,
                        messagesId});
            return ((DeliveryStatus[])(results[0]));
        }
        
        public System.IAsyncResult BegingetDetailedStatuses(string domain, long[] messagesId, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getDetailedStatuses", new object[] {
                        domain,
                        messagesId}, callback, asyncState);
        }
        
        public DeliveryStatus[] EndgetDetailedStatuses(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((DeliveryStatus[])(results[0]));
        }
        
        public void getDetailedStatusesAsync(string domain, long[] messagesId) {
            this.getDetailedStatusesAsync(domain, messagesId, null);
        }
        
        public void getDetailedStatusesAsync(string domain, long[] messagesId, object userState) {
            if ((this.getDetailedStatusesOperationCompleted == null)) {
                this.getDetailedStatusesOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetDetailedStatusesOperationCompleted);
            }
            this.InvokeAsync("getDetailedStatuses", new object[] {
                        domain,
                        messagesId}, this.getDetailedStatusesOperationCompleted, userState);
        }
        
        private void OngetDetailedStatusesOperationCompleted(object arg) {
            if ((this.getDetailedStatusesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getDetailedStatusesCompleted(this, new getDetailedStatusesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        public new void CancelAsync(object userState) {
            base.CancelAsync(userState);
        }
        
        private bool IsLocalFileSystemWebService(string url) {
            if (((url == null) 
                        || (url == string.Empty))) {
                return false;
            }
            System.Uri wsUri = new System.Uri(url);
            if (((wsUri.Port >= 1024) 
                        && (string.Compare(wsUri.Host, "localHost", System.StringComparison.OrdinalIgnoreCase) == 0))) {
                return true;
            }
            return false;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9221.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="server")]
    public class DeliveryStatus {
        
        private string dateField;
        
        private long midField;
        
        private string smscField;
        
        private int statusField;
        
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public string date {
            get {
                return this.dateField;
            }
            set {
                this.dateField = value;
            }
        }
        
        public long mid {
            get {
                return this.midField;
            }
            set {
                this.midField = value;
            }
        }
        
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public string smsc {
            get {
                return this.smscField;
            }
            set {
                this.smscField = value;
            }
        }
        
        public int status {
            get {
                return this.statusField;
            }
            set {
                this.statusField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9221.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(DatedCustomerReturnIncomingFormat))]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="server")]
    public class CustomerReturnIncomingFormat {
        
        private string bodyField;
        
        private string errorResultField;
        
        private string recipientNumberField;
        
        private string senderNumberField;
        
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public string body {
            get {
                return this.bodyField;
            }
            set {
                this.bodyField = value;
            }
        }
        
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public string errorResult {
            get {
                return this.errorResultField;
            }
            set {
                this.errorResultField = value;
            }
        }
        
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public string recipientNumber {
            get {
                return this.recipientNumberField;
            }
            set {
                this.recipientNumberField = value;
            }
        }
        
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public string senderNumber {
            get {
                return this.senderNumberField;
            }
            set {
                this.senderNumberField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9221.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="server")]
    public class DatedCustomerReturnIncomingFormat : CustomerReturnIncomingFormat {
        
        private string dateField;
        
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public string date {
            get {
                return this.dateField;
            }
            set {
                this.dateField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9221.0")]
    public delegate void getMessageStatusesCompletedEventHandler(object sender, getMessageStatusesCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9221.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class getMessageStatusesCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal getMessageStatusesCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public int[] Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((int[])(this.results[0]));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9221.0")]
    public delegate void getMessageStatusCompletedEventHandler(object sender, getMessageStatusCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9221.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class getMessageStatusCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal getMessageStatusCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public int Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((int)(this.results[0]));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9221.0")]
    public delegate void enqueueCompletedEventHandler(object sender, enqueueCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9221.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class enqueueCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal enqueueCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public long[] Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((long[])(this.results[0]));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9221.0")]
    public delegate void getMessageIdCompletedEventHandler(object sender, getMessageIdCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9221.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class getMessageIdCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal getMessageIdCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public long Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((long)(this.results[0]));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9221.0")]
    public delegate void getAllMessagesCompletedEventHandler(object sender, getAllMessagesCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9221.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class getAllMessagesCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal getAllMessagesCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public object[] Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((object[])(this.results[0]));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9221.0")]
    public delegate void getMessagesCompletedEventHandler(object sender, getMessagesCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9221.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class getMessagesCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal getMessagesCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public object[] Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((object[])(this.results[0]));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9221.0")]
    public delegate void enqueueWithGatewayCompletedEventHandler(object sender, enqueueWithGatewayCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9221.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class enqueueWithGatewayCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal enqueueWithGatewayCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public long[] Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((long[])(this.results[0]));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9221.0")]
    public delegate void getCreditCompletedEventHandler(object sender, getCreditCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9221.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class getCreditCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal getCreditCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public float Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((float)(this.results[0]));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9221.0")]
    public delegate void getRealMessageStatusesCompletedEventHandler(object sender, getRealMessageStatusesCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9221.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class getRealMessageStatusesCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal getRealMessageStatusesCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public int[] Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((int[])(this.results[0]));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9221.0")]
    public delegate void getAllMessagesWithNumberCompletedEventHandler(object sender, getAllMessagesWithNumberCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9221.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class getAllMessagesWithNumberCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal getAllMessagesWithNumberCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public object[] Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((object[])(this.results[0]));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9221.0")]
    public delegate void getMessagesWithNumberCompletedEventHandler(object sender, getMessagesWithNumberCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9221.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class getMessagesWithNumberCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal getMessagesWithNumberCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public object[] Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((object[])(this.results[0]));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9221.0")]
    public delegate void getDetailedStatusesCompletedEventHandler(object sender, getDetailedStatusesCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9221.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class getDetailedStatusesCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal getDetailedStatusesCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public DeliveryStatus[] Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((DeliveryStatus[])(this.results[0]));
            }
        }
    }
}
