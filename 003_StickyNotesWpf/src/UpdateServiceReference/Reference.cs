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
        public string lastVersion;
        
        public IsUpdateAvailableRequestBody() {
        }
        
        public IsUpdateAvailableRequestBody(string productName, string productKey, string lastVersion) {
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
        public string currentVersion;
        
        /// <remarks/>
        public string osVersion;
        
        /// <remarks/>
        public string culture;
        
        public IsUpdateAvailableUrlRequestBody() {
        }
        
        public IsUpdateAvailableUrlRequestBody(string currentVersion, string osVersion, string culture) {
            this.currentVersion = currentVersion;
            this.osVersion = osVersion;
            this.culture = culture;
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
        public bool IsUpdateAvailableUrlResult;
        
        /// <remarks/>
        public string updateVersion;
        
        /// <remarks/>
        public string updateUrl;
        
        /// <remarks/>
        public string[] changes;
        
        public IsUpdateAvailableUrlResponseBody() {
        }
        
        public IsUpdateAvailableUrlResponseBody(bool IsUpdateAvailableUrlResult, string updateVersion, string updateUrl, string[] changes) {
            this.IsUpdateAvailableUrlResult = IsUpdateAvailableUrlResult;
            this.updateVersion = updateVersion;
            this.updateUrl = updateUrl;
            this.changes = changes;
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
        [System.ServiceModel.XmlSerializerFormatAttribute()]
       StickyNotes.Wpf.UpdateServiceReference.IsUpdateAvailableResponse IsUpdateAvailable(StickyNotes.Wpf.UpdateServiceReference.IsUpdateAvailableRequest request);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IsUpdateAvailable", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.IAsyncResult BeginIsUpdateAvailable(StickyNotes.Wpf.UpdateServiceReference.IsUpdateAvailableRequest request, System.AsyncCallback callback, object asyncState);
        
        StickyNotes.Wpf.UpdateServiceReference.IsUpdateAvailableResponse EndIsUpdateAvailable(System.IAsyncResult result);
        
        // CODEGEN: Generating message contract since the operation IsUpdateAvailableUrl is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IsUpdateAvailableUrl", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        IsUpdateAvailableUrlResponse IsUpdateAvailableUrl(IsUpdateAvailableUrlRequest request);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IsUpdateAvailableUrl", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.IAsyncResult BeginIsUpdateAvailableUrl(StickyNotes.Wpf.UpdateServiceReference.IsUpdateAvailableUrlRequest request, System.AsyncCallback callback, object asyncState);
        
        IsUpdateAvailableUrlResponse EndIsUpdateAvailableUrl(System.IAsyncResult result);
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public interface UpdateServiceSoapChannel : StickyNotes.Wpf.UpdateServiceReference.UpdateServiceSoap, System.ServiceModel.IClientChannel {
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class IsUpdateAvailableUrlCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        public IsUpdateAvailableUrlCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public bool Result {
            get {
                base.RaiseExceptionIfNecessary();
                return ((bool)(this.results[3]));
            }
        }
        
        public string updateVersion {
            get {
                base.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
        
        public string updateUrl {
            get {
                base.RaiseExceptionIfNecessary();
                return ((string)(this.results[1]));
            }
        }
        
        public string[] changes {
            get {
                base.RaiseExceptionIfNecessary();
                return ((string[])(this.results[2]));
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class UpdateServiceSoapClient : System.ServiceModel.ClientBase<StickyNotes.Wpf.UpdateServiceReference.UpdateServiceSoap> {
        
        private BeginOperationDelegate onBeginIsUpdateAvailableUrlDelegate;
        
        private EndOperationDelegate onEndIsUpdateAvailableUrlDelegate;
        
        private System.Threading.SendOrPostCallback onIsUpdateAvailableUrlCompletedDelegate;
        
        public UpdateServiceSoapClient() {
        }
        
        public event System.EventHandler<IsUpdateAvailableUrlCompletedEventArgs> IsUpdateAvailableUrlCompleted;
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginIsUpdateAvailableUrl(string currentVersion, string osVersion, string culture, System.AsyncCallback callback, object asyncState) {
            StickyNotes.Wpf.UpdateServiceReference.IsUpdateAvailableUrlRequest inValue = new StickyNotes.Wpf.UpdateServiceReference.IsUpdateAvailableUrlRequest();
            inValue.Body = new StickyNotes.Wpf.UpdateServiceReference.IsUpdateAvailableUrlRequestBody();
            inValue.Body.currentVersion = currentVersion;
            inValue.Body.osVersion = osVersion;
            inValue.Body.culture = culture;
            return base.Channel.BeginIsUpdateAvailableUrl(inValue, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public bool EndIsUpdateAvailableUrl(System.IAsyncResult result, out string updateVersion, out string updateUrl, out string[] changes) {
            StickyNotes.Wpf.UpdateServiceReference.IsUpdateAvailableUrlResponse retVal = base.Channel.EndIsUpdateAvailableUrl(result);
            updateVersion = retVal.Body.updateVersion;
            updateUrl = retVal.Body.updateUrl;
            changes = retVal.Body.changes;
            return retVal.Body.IsUpdateAvailableUrlResult;
        }
        
        private System.IAsyncResult OnBeginIsUpdateAvailableUrl(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string currentVersion = ((string)(inValues[0]));
            string osVersion = ((string)(inValues[1]));
            string culture = ((string)(inValues[2]));
            return this.BeginIsUpdateAvailableUrl(currentVersion, osVersion, culture, callback, asyncState);
        }
        
        private object[] OnEndIsUpdateAvailableUrl(System.IAsyncResult result) {
            string updateVersion = this.GetDefaultValueForInitialization<string>();
            string updateUrl = this.GetDefaultValueForInitialization<string>();
            string[] changes = this.GetDefaultValueForInitialization<string[]>();
            bool retVal = this.EndIsUpdateAvailableUrl(result, out updateVersion, out updateUrl, out changes);
            return new object[] {
                    updateVersion,
                    updateUrl,
                    changes,
                    retVal};
        }
        
        private void OnIsUpdateAvailableUrlCompleted(object state) {
            if ((this.IsUpdateAvailableUrlCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.IsUpdateAvailableUrlCompleted(this, new IsUpdateAvailableUrlCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void IsUpdateAvailableUrlAsync(string currentVersion, string osVersion, string culture) {
            if ((this.onBeginIsUpdateAvailableUrlDelegate == null)) {
                this.onBeginIsUpdateAvailableUrlDelegate = new BeginOperationDelegate(this.OnBeginIsUpdateAvailableUrl);
            }
            if ((this.onEndIsUpdateAvailableUrlDelegate == null)) {
                this.onEndIsUpdateAvailableUrlDelegate = new EndOperationDelegate(this.OnEndIsUpdateAvailableUrl);
            }
            if ((this.onIsUpdateAvailableUrlCompletedDelegate == null)) {
                this.onIsUpdateAvailableUrlCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnIsUpdateAvailableUrlCompleted);
            }
            base.InvokeAsync(this.onBeginIsUpdateAvailableUrlDelegate, new object[] {
                        currentVersion,
                        osVersion,
                        culture}, this.onEndIsUpdateAvailableUrlDelegate, this.onIsUpdateAvailableUrlCompletedDelegate, null);
        }
    }
}
#pragma warning restore 1591
