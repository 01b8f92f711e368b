namespace StockApp.TradeMessage {
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    using System.ComponentModel;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.33440")]
    [System.Web.Services.WebServiceBindingAttribute(Name="TradeMessageImplServiceSoapBinding", Namespace="http://WebService/")]
    public partial class TradeMessageImplService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        /// <remarks/>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.33440")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://WebService/", ResponseNamespace="http://WebService/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public string TradeMessage(string arg0) {
            object[] results = this.Invoke("TradeMessage", new object[] {
                        arg0});
            return ((string)(results[0]));
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.33440")]
    public delegate void TradeMessageCompletedEventHandler(object sender, TradeMessageCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.33440")]
    public delegate void mainCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
}

#pragma warning restore 1591
