namespace FenraRel.ADPService {
    using System.Diagnostics;
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System;
    using System.Xml.Serialization;
    
    
    /// <summary>
    /// Proxy of the ADP messaging service (rpc/encoded), with the operations that ADPSmsUtil calls.
    /// The address comes from the appSettings key "ADPServiceUrl".
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9221.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="MessagingServiceSoapBinding", Namespace="urn:JaxRpcMessagingService")]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(MultiAddressMessageObject))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(SendResult))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(BalanceResult))]
    public class JaxRpcMessagingServiceService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        static JaxRpcMessagingServiceService() {
            FenraRel.ApplicationConfiguration.Keep();
        }
        
        public JaxRpcMessagingServiceService() {
            this.Url = System.Configuration.ConfigurationManager.AppSettings["ADPServiceUrl"];
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="urn:JaxRpcMessagingService", ResponseNamespace="urn:JaxRpcMessagingService")]
        [return: System.Xml.Serialization.SoapElementAttribute("getBalanceReturn")]
        public BalanceResult getBalance(string userName, string password, int balanceType) {
            object[] results = this.Invoke("getBalance", new object[] {
                        userName,
                        password,
                        balanceType});
            return ((BalanceResult)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="urn:JaxRpcMessagingService", ResponseNamespace="urn:JaxRpcMessagingService")]
        [return: System.Xml.Serialization.SoapElementAttribute("getStatusReturn")]
        public short getStatus(long messageId) {
            object[] results = this.Invoke("getStatus", new object[] {
                        messageId});
            return ((short)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="urn:JaxRpcMessagingService", ResponseNamespace="urn:JaxRpcMessagingService")]
        [return: System.Xml.Serialization.SoapElementAttribute("sendMultipleReturn")]
        public SendResult sendMultiple(string userName, string password, string shortNumber, string srcPort, string destPort, int messageType, bool deliveryReport, MultiAddressMessageObject[] messages) {
            object[] results = this.Invoke("sendMultiple", new object[] {
                        userName,
                        password,
                        shortNumber,
                        srcPort,
                        destPort,
                        messageType,
                        deliveryReport,
                        messages});
            return ((SendResult)(results[0]));
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9221.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="urn:JaxRpcMessagingService")]
    public class MultiAddressMessageObject {
        
        private string[] clientIdsField;
        
        private string contentField;
        
        private int encodingField;
        
        private string[] phoneNumbersField;
        
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public string[] clientIds {
            get {
                return this.clientIdsField;
            }
            set {
                this.clientIdsField = value;
            }
        }
        
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public string content {
            get {
                return this.contentField;
            }
            set {
                this.contentField = value;
            }
        }
        
        public int encoding {
            get {
                return this.encodingField;
            }
            set {
                this.encodingField = value;
            }
        }
        
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public string[] phoneNumbers {
            get {
                return this.phoneNumbersField;
            }
            set {
                this.phoneNumbersField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9221.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="urn:JaxRpcMessagingService")]
    public class SendResult {
        
        private long[] idField;
        
        private int statusField;
        
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public long[] id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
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
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="urn:JaxRpcMessagingService")]
    public class BalanceResult {
        
        private int statusField;
        
        public int status {
            get {
                return this.statusField;
            }
            set {
                this.statusField = value;
            }
        }
    }
}
