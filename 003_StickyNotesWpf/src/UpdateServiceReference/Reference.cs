#pragma warning disable 1591

namespace StickyNotes.Wpf.UpdateServiceReference {
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://tempuri.org/")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class IsUpdateAvailableRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("IsUpdateAvailable", IsNullable=true)]
        public IsUpdateAvailableRequestBody Body;
        
        public IsUpdateAvailableRequest() {
        }
        
        public IsUpdateAvailableRequest(IsUpdateAvailableRequestBody Body) {
            this.Body = Body;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://tempuri.org/")]
    public partial class IsUpdateAvailableRequestBody {
        
        /// <remarks/>
        public string productName;
        
        /// <remarks/>
        public string productKey;
        
        /// <remarks/>
        public System.Version lastVersion;
        
        public IsUpdateAvailableRequestBody() {
        }
        
        public IsUpdateAvailableRequestBody(string productName, string productKey, System.Version lastVersion) {
            this.productName = productName;
            this.productKey = productKey;
            this.lastVersion = lastVersion;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://tempuri.org/")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class IsUpdateAvailableResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("IsUpdateAvailableResponse", IsNullable=true)]
        public IsUpdateAvailableResponseBody Body;
        
        public IsUpdateAvailableResponse() {
        }
        
        public IsUpdateAvailableResponse(IsUpdateAvailableResponseBody Body) {
            this.Body = Body;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://tempuri.org/")]
    public partial class IsUpdateAvailableResponseBody {
        
        /// <remarks/>
        public bool IsUpdateAvailableResult;
        
        public IsUpdateAvailableResponseBody() {
        }
        
        public IsUpdateAvailableResponseBody(bool IsUpdateAvailableResult) {
            this.IsUpdateAvailableResult = IsUpdateAvailableResult;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://tempuri.org/")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class IsUpdateAvailableUrlRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("IsUpdateAvailableUrl", IsNullable=true)]
        public IsUpdateAvailableUrlRequestBody Body;
        
        public IsUpdateAvailableUrlRequest() {
        }
        
        public IsUpdateAvailableUrlRequest(IsUpdateAvailableUrlRequestBody Body) {
            this.Body = Body;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://tempuri.org/")]
    public partial class IsUpdateAvailableUrlRequestBody {
        
        /// <remarks/>
        public string productName;
        
        /// <remarks/>
        public string productKey;
        
        /// <remarks/>
        public System.Version lastVersionNumber;
        
        public IsUpdateAvailableUrlRequestBody() {
        }
        
        public IsUpdateAvailableUrlRequestBody(string productName, string productKey, System.Version lastVersionNumber) {
            this.productName = productName;
            this.productKey = productKey;
            this.lastVersionNumber = lastVersionNumber;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://tempuri.org/")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class IsUpdateAvailableUrlResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("IsUpdateAvailableUrlResponse", IsNullable=true)]
        public IsUpdateAvailableUrlResponseBody Body;
        
        public IsUpdateAvailableUrlResponse() {
        }
        
        public IsUpdateAvailableUrlResponse(IsUpdateAvailableUrlResponseBody Body) {
            this.Body = Body;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://tempuri.org/")]
    public partial class IsUpdateAvailableUrlResponseBody {
        
        /// <remarks/>
        public string IsUpdateAvailableUrlResult;
        
        public IsUpdateAvailableUrlResponseBody() {
        }
        
        public IsUpdateAvailableUrlResponseBody(string IsUpdateAvailableUrlResult) {
            this.IsUpdateAvailableUrlResult = IsUpdateAvailableUrlResult;
        }
    }
}

namespace StickyNotes.Wpf.UpdateServiceReference {
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="UpdateServiceReference.UpdateServiceSoap")]
    public interface UpdateServiceSoap {
        
        // CODEGEN: Generating message contract since the operation IsUpdateAvailable is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IsUpdateAvailable", ReplyAction="*")]
       StickyNotes.Wpf.UpdateServiceReference.IsUpdateAvailableResponse IsUpdateAvailable(StickyNotes.Wpf.UpdateServiceReference.IsUpdateAvailableRequest request);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IsUpdateAvailable", ReplyAction="*")]
        System.IAsyncResult BeginIsUpdateAvailable(StickyNotes.Wpf.UpdateServiceReference.IsUpdateAvailableRequest request, System.AsyncCallback callback, object asyncState);
        
        StickyNotes.Wpf.UpdateServiceReference.IsUpdateAvailableResponse EndIsUpdateAvailable(System.IAsyncResult result);
        
        // CODEGEN: Generating message contract since the operation IsUpdateAvailableUrl is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IsUpdateAvailableUrl", ReplyAction="*")]
        IsUpdateAvailableUrlResponse IsUpdateAvailableUrl(IsUpdateAvailableUrlRequest request);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IsUpdateAvailableUrl", ReplyAction="*")]
        System.IAsyncResult BeginIsUpdateAvailableUrl(StickyNotes.Wpf.UpdateServiceReference.IsUpdateAvailableUrlRequest request, System.AsyncCallback callback, object asyncState);
        
        IsUpdateAvailableUrlResponse EndIsUpdateAvailableUrl(System.IAsyncResult result);
    }
}
#pragma warning restore 1591
