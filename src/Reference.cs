#pragma warning disable 1591

    using System.Diagnostics;
    using System.Xml.Serialization;
    using System;
    using System.Web.Services.Protocols;
    using System.Web.Services;
    using System.ComponentModel;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="LicManagerSoapBinding", Namespace="http://www.vendor.example/_wslic/LicManager")]
    public partial class LicMgrService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private System.Threading.SendOrPostCallback SvcRegisterAppsOperationCompleted;
        
        private System.Threading.SendOrPostCallback addLineOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetPassportExpirationSecondsOperationCompleted;
        
        /// <remarks/>
        public LicMgrService() {
            this.Url = "http://www.vendor.example/_wslic/LicManager";
        }
        
        /// <remarks/>
        public event SvcRegisterAppsCompletedEventHandler SvcRegisterAppsCompleted;
        
        /// <remarks/>
        public event addLineCompletedEventHandler addLineCompleted;
        
        /// <remarks/>
        public event GetPassportExpirationSecondsCompletedEventHandler GetPassportExpirationSecondsCompleted;
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://services.vendor.example", ResponseNamespace="http://www.vendor.example/_wslic/LicManager")]
        [return: System.Xml.Serialization.SoapElementAttribute("SvcRegisterAppsReturn")]
        public string SvcRegisterApps(string lmID, string regCode, string deviceSerial, string deviceType, string phoneType, string currOperator, string SWVersion, string HWVersion, string HSSnn, string HSyncId, string phoneNumber, string ESN, string HostSWRev, string ModemSWRev, string ModemHWRev, string imei, string firmware) {
            object[] results = this.Invoke("SvcRegisterApps", new object[] {
                        lmID,
                        regCode,
                        deviceSerial,
                        deviceType,
                        phoneType,
                        currOperator,
                        SWVersion,
                        HWVersion,
                        HSSnn,
                        HSyncId,
                        phoneNumber,
                        ESN,
                        HostSWRev,
                        ModemSWRev,
                        ModemHWRev,
                        imei,
                        firmware});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginSvcRegisterApps(string lmID, string regCode, string deviceSerial, string deviceType, string phoneType, string currOperator, string SWVersion, string HWVersion, string HSSnn, string HSyncId, string phoneNumber, string ESN, string HostSWRev, string ModemSWRev, string ModemHWRev, string imei, string firmware, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("SvcRegisterApps", new object[] {
                        lmID,
                        regCode,
                        deviceSerial,
                        deviceType,
                        phoneType,
                        currOperator,
                        SWVersion,
                        HWVersion,
                        HSSnn,
                        HSyncId,
                        phoneNumber,
                        ESN,
                        HostSWRev,
                        ModemSWRev,
                        ModemHWRev,
                        imei,
                        firmware}, callback, asyncState);
        }
        
        /// <remarks/>
        public string EndSvcRegisterApps(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void SvcRegisterAppsAsync(string lmID, string regCode, string deviceSerial, string deviceType, string phoneType, string currOperator, string SWVersion, string HWVersion, string HSSnn, string HSyncId, string phoneNumber, string ESN, string HostSWRev, string ModemSWRev, string ModemHWRev, string imei, string firmware) {
            this.SvcRegisterAppsAsync(lmID, regCode, deviceSerial, deviceType, phoneType, currOperator, SWVersion, HWVersion, HSSnn, HSyncId, phoneNumber, ESN, HostSWRev, ModemSWRev, ModemHWRev, imei, firmware, null);
        }
        
        /// <remarks/>
        public void SvcRegisterAppsAsync(string lmID, string regCode, string deviceSerial, string deviceType, string phoneType, string currOperator, string SWVersion, string HWVersion, string HSSnn, string HSyncId, string phoneNumber, string ESN, string HostSWRev, string ModemSWRev, string ModemHWRev, string imei, string firmware, object userState) {
            if ((this.SvcRegisterAppsOperationCompleted == null)) {
                this.SvcRegisterAppsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSvcRegisterAppsOperationCompleted);
            }
            this.InvokeAsync("SvcRegisterApps", new object[] {
                        lmID,
                        regCode,
                        deviceSerial,
                        deviceType,
                        phoneType,
                        currOperator,
                        SWVersion,
                        HWVersion,
                        HSSnn,
                        HSyncId,
                        phoneNumber,
                        ESN,
                        HostSWRev,
                        ModemSWRev,
                        ModemHWRev,
                        imei,
                        firmware}, this.SvcRegisterAppsOperationCompleted, userState);
        }
        
        private void OnSvcRegisterAppsOperationCompleted(object arg) {
            if ((this.SvcRegisterAppsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SvcRegisterAppsCompleted(this, new SvcRegisterAppsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://services.vendor.example", ResponseNamespace="http://www.vendor.example/_wslic/LicManager")]
        public void addLine(string logFile, LicData l) {
            this.Invoke("addLine", new object[] {
                        logFile,
                        l});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginaddLine(string logFile, LicData l, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("addLine", new object[] {
                        logFile,
                        l}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndaddLine(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void addLineAsync(string logFile, LicData l) {
            this.addLineAsync(logFile, l, null);
        }
        
        /// <remarks/>
        public void addLineAsync(string logFile, LicData l, object userState) {
            if ((this.addLineOperationCompleted == null)) {
                this.addLineOperationCompleted = new System.Threading.SendOrPostCallback(this.OnaddLineOperationCompleted);
            }
            this.InvokeAsync("addLine", new object[] {
                        logFile,
                        l}, this.addLineOperationCompleted, userState);
        }
        
        private void OnaddLineOperationCompleted(object arg) {
            if ((this.addLineCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.addLineCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://services.vendor.example", ResponseNamespace="http://www.vendor.example/_wslic/LicManager")]
        [return: System.Xml.Serialization.SoapElementAttribute("GetPassportExpirationSecondsReturn")]
        public string GetPassportExpirationSeconds(string regCode, bool doCrypt) {
            object[] results = this.Invoke("GetPassportExpirationSeconds", new object[] {
                        regCode,
                        doCrypt});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetPassportExpirationSeconds(string regCode, bool doCrypt, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetPassportExpirationSeconds", new object[] {
                        regCode,
                        doCrypt}, callback, asyncState);
        }
        
        /// <remarks/>
        public string EndGetPassportExpirationSeconds(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void GetPassportExpirationSecondsAsync(string regCode, bool doCrypt) {
            this.GetPassportExpirationSecondsAsync(regCode, doCrypt, null);
        }
        
        /// <remarks/>
        public void GetPassportExpirationSecondsAsync(string regCode, bool doCrypt, object userState) {
            if ((this.GetPassportExpirationSecondsOperationCompleted == null)) {
                this.GetPassportExpirationSecondsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetPassportExpirationSecondsOperationCompleted);
            }
            this.InvokeAsync("GetPassportExpirationSeconds", new object[] {
                        regCode,
                        doCrypt}, this.GetPassportExpirationSecondsOperationCompleted, userState);
        }
        
        private void OnGetPassportExpirationSecondsOperationCompleted(object arg) {
            if ((this.GetPassportExpirationSecondsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetPassportExpirationSecondsCompleted(this, new GetPassportExpirationSecondsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        public new void CancelAsync(object userState) {
            base.CancelAsync(userState);
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="http://services.vendor.example")]
    public partial class LicData {
        
        private string eSNField;
        
        private string hSSnnField;
        
        private string hSyncIdField;
        
        private string hWVersionField;
        
        private string sWVersionField;
        
        private string currOperatorField;
        
        private string dateField;
        
        private string deviceSerialField;
        
        private string deviceTypeField;
        
        private string firmwareField;
        
        private string hostSWRevField;
        
        private string imeiField;
        
        private string lmIDField;
        
        private string modemHWRevField;
        
        private string modemSWRevField;
        
        private string phoneNumberField;
        
        private string phoneTypeField;
        
        private string regCodeField;
        
        private string responseField;
        
        private string validateField;
        
        /// <remarks/>
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public string ESN {
            get {
                return this.eSNField;
            }
            set {
                this.eSNField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public string HSSnn {
            get {
                return this.hSSnnField;
            }
            set {
                this.hSSnnField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public string HSyncId {
            get {
                return this.hSyncIdField;
            }
            set {
                this.hSyncIdField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public string HWVersion {
            get {
                return this.hWVersionField;
            }
            set {
                this.hWVersionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public string SWVersion {
            get {
                return this.sWVersionField;
            }
            set {
                this.sWVersionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public string currOperator {
            get {
                return this.currOperatorField;
            }
            set {
                this.currOperatorField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public string date {
            get {
                return this.dateField;
            }
            set {
                this.dateField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public string deviceSerial {
            get {
                return this.deviceSerialField;
            }
            set {
                this.deviceSerialField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public string deviceType {
            get {
                return this.deviceTypeField;
            }
            set {
                this.deviceTypeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public string firmware {
            get {
                return this.firmwareField;
            }
            set {
                this.firmwareField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public string hostSWRev {
            get {
                return this.hostSWRevField;
            }
            set {
                this.hostSWRevField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public string imei {
            get {
                return this.imeiField;
            }
            set {
                this.imeiField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public string lmID {
            get {
                return this.lmIDField;
            }
            set {
                this.lmIDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public string modemHWRev {
            get {
                return this.modemHWRevField;
            }
            set {
                this.modemHWRevField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public string modemSWRev {
            get {
                return this.modemSWRevField;
            }
            set {
                this.modemSWRevField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public string phoneNumber {
            get {
                return this.phoneNumberField;
            }
            set {
                this.phoneNumberField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public string phoneType {
            get {
                return this.phoneTypeField;
            }
            set {
                this.phoneTypeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public string regCode {
            get {
                return this.regCodeField;
            }
            set {
                this.regCodeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public string response {
            get {
                return this.responseField;
            }
            set {
                this.responseField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public string validate {
            get {
                return this.validateField;
            }
            set {
                this.validateField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    public delegate void SvcRegisterAppsCompletedEventHandler(object sender, SvcRegisterAppsCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    public delegate void addLineCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class SvcRegisterAppsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal SvcRegisterAppsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public string Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    public delegate void GetPassportExpirationSecondsCompletedEventHandler(object sender, GetPassportExpirationSecondsCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class GetPassportExpirationSecondsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal GetPassportExpirationSecondsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public string Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
    }

#pragma warning restore 1591
