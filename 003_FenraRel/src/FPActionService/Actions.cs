namespace FenraRel.FPActionService {
    using System.Diagnostics;
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System;
    using System.Xml.Serialization;
    
    
    /// <summary>
    /// Proxy of the FP actions service (document/literal), with the operation that FPSmsUtil calls.
    /// The address comes from the appSettings key "FPActionServiceUrl".
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9221.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="ActionsSoap", Namespace="http://tempuri.org/")]
    public class Actions : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        static Actions() {
            FenraRel.ApplicationConfiguration.Keep();
        }
        
        public Actions() {
            this.Url = System.Configuration.ConfigurationManager.AppSettings["FPActionServiceUrl"];
        }
        
        /// <summary>
        /// The reply fills recId with the delivery ids and status with the send states.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SendMultipleSMS2", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int[] SendMultipleSMS2(string username, string password, string[] to, string[] from, string[] text, bool isflash, string udh, ref long[] recId, [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] ref byte[] status) {
            object[] results = this.Invoke("SendMultipleSMS2", new object[] {
                        username,
                        password,
                        to,
                        from,
                        text,
                        isflash,
                        udh,
                        recId,
                        status});
            recId = ((long[])(results[1]));
            status = ((byte[])(results[2]));
            return ((int[])(results[0]));
        }
    }
}
