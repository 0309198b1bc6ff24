namespace TalveTor.NASWSLicense {
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class SiASWSILicenseClient : System.ServiceModel.ClientBase<SiASWSILicense>, SiASWSILicense {
        private System.ServiceModel.ClientBase<SiASWSILicense>.BeginOperationDelegate onBeginGetFirmCodesDelegate;
        
        private System.ServiceModel.ClientBase<SiASWSILicense>.EndOperationDelegate onEndGetFirmCodesDelegate;
        
        private System.Threading.SendOrPostCallback onGetFirmCodesCompletedDelegate;
        
        private System.ServiceModel.ClientBase<SiASWSILicense>.BeginOperationDelegate onBeginActivateKeyDelegate;
        
        private System.ServiceModel.ClientBase<SiASWSILicense>.EndOperationDelegate onEndActivateKeyDelegate;
        
        private System.Threading.SendOrPostCallback onActivateKeyCompletedDelegate;
        
        private System.ServiceModel.ClientBase<SiASWSILicense>.BeginOperationDelegate onBeginActivateKey2Delegate;
        
        private System.ServiceModel.ClientBase<SiASWSILicense>.EndOperationDelegate onEndActivateKey2Delegate;
        
        private System.Threading.SendOrPostCallback onActivateKey2CompletedDelegate;
        
        private System.ServiceModel.ClientBase<SiASWSILicense>.BeginOperationDelegate onBeginGetProductNameFromTicketDelegate;
        
        private System.ServiceModel.ClientBase<SiASWSILicense>.EndOperationDelegate onEndGetProductNameFromTicketDelegate;
        
        private System.Threading.SendOrPostCallback onGetProductNameFromTicketCompletedDelegate;
        
        private System.ServiceModel.ClientBase<SiASWSILicense>.BeginOperationDelegate onBeginGetProductTicketInfoFromTicketDelegate;
        
        private System.ServiceModel.ClientBase<SiASWSILicense>.EndOperationDelegate onEndGetProductTicketInfoFromTicketDelegate;
        
        private System.Threading.SendOrPostCallback onGetProductTicketInfoFromTicketCompletedDelegate;
        
        private System.ServiceModel.ClientBase<SiASWSILicense>.BeginOperationDelegate onBeginCanActivateLicenseDelegate;
        
        private System.ServiceModel.ClientBase<SiASWSILicense>.EndOperationDelegate onEndCanActivateLicenseDelegate;
        
        private System.Threading.SendOrPostCallback onCanActivateLicenseCompletedDelegate;
        
        private System.ServiceModel.ClientBase<SiASWSILicense>.BeginOperationDelegate onBeginCanActivateLicense2Delegate;
        
        private System.ServiceModel.ClientBase<SiASWSILicense>.EndOperationDelegate onEndCanActivateLicense2Delegate;
        
        private System.Threading.SendOrPostCallback onCanActivateLicense2CompletedDelegate;
        
        private System.ServiceModel.ClientBase<SiASWSILicense>.BeginOperationDelegate onBeginIsLicenseServiceActivatedDelegate;
        
        private System.ServiceModel.ClientBase<SiASWSILicense>.EndOperationDelegate onEndIsLicenseServiceActivatedDelegate;
        
        private System.Threading.SendOrPostCallback onIsLicenseServiceActivatedCompletedDelegate;
        
        private System.ServiceModel.ClientBase<SiASWSILicense>.BeginOperationDelegate onBeginUploadContextDelegate;
        
        private System.ServiceModel.ClientBase<SiASWSILicense>.EndOperationDelegate onEndUploadContextDelegate;
        
        private System.Threading.SendOrPostCallback onUploadContextCompletedDelegate;
        
        private System.ServiceModel.ClientBase<SiASWSILicense>.BeginOperationDelegate onBeginDownloadActivateContextDelegate;
        
        private System.ServiceModel.ClientBase<SiASWSILicense>.EndOperationDelegate onEndDownloadActivateContextDelegate;
        
        private System.Threading.SendOrPostCallback onDownloadActivateContextCompletedDelegate;
        
        private System.ServiceModel.ClientBase<SiASWSILicense>.BeginOperationDelegate onBeginGetLicensingSystemTypeDelegate;
        
        private System.ServiceModel.ClientBase<SiASWSILicense>.EndOperationDelegate onEndGetLicensingSystemTypeDelegate;
        
        private System.Threading.SendOrPostCallback onGetLicensingSystemTypeCompletedDelegate;
        
        private System.ServiceModel.ClientBase<SiASWSILicense>.BeginOperationDelegate onBeginDownloadLicenseInformationFileDelegate;
        
        private System.ServiceModel.ClientBase<SiASWSILicense>.EndOperationDelegate onEndDownloadLicenseInformationFileDelegate;
        
        private System.Threading.SendOrPostCallback onDownloadLicenseInformationFileCompletedDelegate;
        
        public event System.EventHandler<GetFirmCodesCompletedEventArgs> GetFirmCodesCompleted;
        
        public event System.EventHandler<ActivateKeyCompletedEventArgs> ActivateKeyCompleted;
        
        public event System.EventHandler<ActivateKey2CompletedEventArgs> ActivateKey2Completed;
        
        public event System.EventHandler<GetProductNameFromTicketCompletedEventArgs> GetProductNameFromTicketCompleted;
        
        public event System.EventHandler<GetProductTicketInfoFromTicketCompletedEventArgs> GetProductTicketInfoFromTicketCompleted;
        
        public event System.EventHandler<CanActivateLicenseCompletedEventArgs> CanActivateLicenseCompleted;
        
        public event System.EventHandler<CanActivateLicense2CompletedEventArgs> CanActivateLicense2Completed;
        
        public event System.EventHandler<IsLicenseServiceActivatedCompletedEventArgs> IsLicenseServiceActivatedCompleted;
        
        public event System.EventHandler<UploadContextCompletedEventArgs> UploadContextCompleted;
        
        public event System.EventHandler<DownloadActivateContextCompletedEventArgs> DownloadActivateContextCompleted;
        
        public event System.EventHandler<GetLicensingSystemTypeCompletedEventArgs> GetLicensingSystemTypeCompleted;
        
        public event System.EventHandler<DownloadLicenseInformationFileCompletedEventArgs> DownloadLicenseInformationFileCompleted;
        
        public SiASWSILicenseClient() {
        }
        
        public SiASWSILicenseClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public SiASWSILicenseClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public SiASWSILicenseClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public SiASWSILicenseClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public TalveTor.NASWSLicense.LicenseMessage GetFirmCodes(string ActivationKey) {
            return base.Channel.GetFirmCodes(ActivationKey);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetFirmCodes(string ActivationKey, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetFirmCodes(ActivationKey, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public TalveTor.NASWSLicense.LicenseMessage EndGetFirmCodes(System.IAsyncResult result) {
            return base.Channel.EndGetFirmCodes(result);
        }
        
        private System.IAsyncResult OnBeginGetFirmCodes(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string ActivationKey = ((string)(inValues[0]));
            return this.BeginGetFirmCodes(ActivationKey, callback, asyncState);
        }
        
        private object[] OnEndGetFirmCodes(System.IAsyncResult result) {
            TalveTor.NASWSLicense.LicenseMessage retVal = this.EndGetFirmCodes(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetFirmCodesCompleted(object state) {
            if ((this.GetFirmCodesCompleted != null)) {
                System.ServiceModel.ClientBase<SiASWSILicense>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<SiASWSILicense>.InvokeAsyncCompletedEventArgs)(state));
                this.GetFirmCodesCompleted(this, new GetFirmCodesCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetFirmCodesAsync(string ActivationKey) {
            this.GetFirmCodesAsync(ActivationKey, null);
        }
        
        public void GetFirmCodesAsync(string ActivationKey, object userState) {
            if ((this.onBeginGetFirmCodesDelegate == null)) {
                this.onBeginGetFirmCodesDelegate = new System.ServiceModel.ClientBase<SiASWSILicense>.BeginOperationDelegate(this.OnBeginGetFirmCodes);
            }
            if ((this.onEndGetFirmCodesDelegate == null)) {
                this.onEndGetFirmCodesDelegate = new System.ServiceModel.ClientBase<SiASWSILicense>.EndOperationDelegate(this.OnEndGetFirmCodes);
            }
            if ((this.onGetFirmCodesCompletedDelegate == null)) {
                this.onGetFirmCodesCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetFirmCodesCompleted);
            }
            base.InvokeAsync(this.onBeginGetFirmCodesDelegate, new object[] {
                        ActivationKey}, this.onEndGetFirmCodesDelegate, this.onGetFirmCodesCompletedDelegate, userState);
        }
        
        public TalveTor.NASWSLicense.LicenseMessage ActivateKey(string ActivationKey, string FileBuffer, long FirmCode) {
            return base.Channel.ActivateKey(ActivationKey, FileBuffer, FirmCode);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginActivateKey(string ActivationKey, string FileBuffer, long FirmCode, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginActivateKey(ActivationKey, FileBuffer, FirmCode, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public TalveTor.NASWSLicense.LicenseMessage EndActivateKey(System.IAsyncResult result) {
            return base.Channel.EndActivateKey(result);
        }
        
        private System.IAsyncResult OnBeginActivateKey(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string ActivationKey = ((string)(inValues[0]));
            string FileBuffer = ((string)(inValues[1]));
            long FirmCode = ((long)(inValues[2]));
            return this.BeginActivateKey(ActivationKey, FileBuffer, FirmCode, callback, asyncState);
        }
        
        private object[] OnEndActivateKey(System.IAsyncResult result) {
            TalveTor.NASWSLicense.LicenseMessage retVal = this.EndActivateKey(result);
            return new object[] {
                    retVal};
        }
        
        private void OnActivateKeyCompleted(object state) {
            if ((this.ActivateKeyCompleted != null)) {
                System.ServiceModel.ClientBase<SiASWSILicense>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<SiASWSILicense>.InvokeAsyncCompletedEventArgs)(state));
                this.ActivateKeyCompleted(this, new ActivateKeyCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void ActivateKeyAsync(string ActivationKey, string FileBuffer, long FirmCode) {
            this.ActivateKeyAsync(ActivationKey, FileBuffer, FirmCode, null);
        }
        
        public void ActivateKeyAsync(string ActivationKey, string FileBuffer, long FirmCode, object userState) {
            if ((this.onBeginActivateKeyDelegate == null)) {
                this.onBeginActivateKeyDelegate = new System.ServiceModel.ClientBase<SiASWSILicense>.BeginOperationDelegate(this.OnBeginActivateKey);
            }
            if ((this.onEndActivateKeyDelegate == null)) {
                this.onEndActivateKeyDelegate = new System.ServiceModel.ClientBase<SiASWSILicense>.EndOperationDelegate(this.OnEndActivateKey);
            }
            if ((this.onActivateKeyCompletedDelegate == null)) {
                this.onActivateKeyCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnActivateKeyCompleted);
            }
            base.InvokeAsync(this.onBeginActivateKeyDelegate, new object[] {
                        ActivationKey,
                        FileBuffer,
                        FirmCode}, this.onEndActivateKeyDelegate, this.onActivateKeyCompletedDelegate, userState);
        }
        
        public TalveTor.NASWSLicense.LicenseMessage ActivateKey2(string ActivationKey, string FileBuffer, long FirmCode, string ContainerSerial) {
            return base.Channel.ActivateKey2(ActivationKey, FileBuffer, FirmCode, ContainerSerial);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginActivateKey2(string ActivationKey, string FileBuffer, long FirmCode, string ContainerSerial, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginActivateKey2(ActivationKey, FileBuffer, FirmCode, ContainerSerial, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public TalveTor.NASWSLicense.LicenseMessage EndActivateKey2(System.IAsyncResult result) {
            return base.Channel.EndActivateKey2(result);
        }
        
        private System.IAsyncResult OnBeginActivateKey2(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string ActivationKey = ((string)(inValues[0]));
            string FileBuffer = ((string)(inValues[1]));
            long FirmCode = ((long)(inValues[2]));
            string ContainerSerial = ((string)(inValues[3]));
            return this.BeginActivateKey2(ActivationKey, FileBuffer, FirmCode, ContainerSerial, callback, asyncState);
        }
        
        private object[] OnEndActivateKey2(System.IAsyncResult result) {
            TalveTor.NASWSLicense.LicenseMessage retVal = this.EndActivateKey2(result);
            return new object[] {
                    retVal};
        }
        
        private void OnActivateKey2Completed(object state) {
            if ((this.ActivateKey2Completed != null)) {
                System.ServiceModel.ClientBase<SiASWSILicense>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<SiASWSILicense>.InvokeAsyncCompletedEventArgs)(state));
                this.ActivateKey2Completed(this, new ActivateKey2CompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void ActivateKey2Async(string ActivationKey, string FileBuffer, long FirmCode, string ContainerSerial) {
            this.ActivateKey2Async(ActivationKey, FileBuffer, FirmCode, ContainerSerial, null);
        }
        
        public void ActivateKey2Async(string ActivationKey, string FileBuffer, long FirmCode, string ContainerSerial, object userState) {
            if ((this.onBeginActivateKey2Delegate == null)) {
                this.onBeginActivateKey2Delegate = new System.ServiceModel.ClientBase<SiASWSILicense>.BeginOperationDelegate(this.OnBeginActivateKey2);
            }
            if ((this.onEndActivateKey2Delegate == null)) {
                this.onEndActivateKey2Delegate = new System.ServiceModel.ClientBase<SiASWSILicense>.EndOperationDelegate(this.OnEndActivateKey2);
            }
            if ((this.onActivateKey2CompletedDelegate == null)) {
                this.onActivateKey2CompletedDelegate = new System.Threading.SendOrPostCallback(this.OnActivateKey2Completed);
            }
            base.InvokeAsync(this.onBeginActivateKey2Delegate, new object[] {
                        ActivationKey,
                        FileBuffer,
                        FirmCode,
                        ContainerSerial}, this.onEndActivateKey2Delegate, this.onActivateKey2CompletedDelegate, userState);
        }
        
        public TalveTor.NASWSLicense.LicenseMessage GetProductNameFromTicket(string ActivationKey) {
            return base.Channel.GetProductNameFromTicket(ActivationKey);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetProductNameFromTicket(string ActivationKey, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetProductNameFromTicket(ActivationKey, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public TalveTor.NASWSLicense.LicenseMessage EndGetProductNameFromTicket(System.IAsyncResult result) {
            return base.Channel.EndGetProductNameFromTicket(result);
        }
        
        private System.IAsyncResult OnBeginGetProductNameFromTicket(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string ActivationKey = ((string)(inValues[0]));
            return this.BeginGetProductNameFromTicket(ActivationKey, callback, asyncState);
        }
        
        private object[] OnEndGetProductNameFromTicket(System.IAsyncResult result) {
            TalveTor.NASWSLicense.LicenseMessage retVal = this.EndGetProductNameFromTicket(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetProductNameFromTicketCompleted(object state) {
            if ((this.GetProductNameFromTicketCompleted != null)) {
                System.ServiceModel.ClientBase<SiASWSILicense>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<SiASWSILicense>.InvokeAsyncCompletedEventArgs)(state));
                this.GetProductNameFromTicketCompleted(this, new GetProductNameFromTicketCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetProductNameFromTicketAsync(string ActivationKey) {
            this.GetProductNameFromTicketAsync(ActivationKey, null);
        }
        
        public void GetProductNameFromTicketAsync(string ActivationKey, object userState) {
            if ((this.onBeginGetProductNameFromTicketDelegate == null)) {
                this.onBeginGetProductNameFromTicketDelegate = new System.ServiceModel.ClientBase<SiASWSILicense>.BeginOperationDelegate(this.OnBeginGetProductNameFromTicket);
            }
            if ((this.onEndGetProductNameFromTicketDelegate == null)) {
                this.onEndGetProductNameFromTicketDelegate = new System.ServiceModel.ClientBase<SiASWSILicense>.EndOperationDelegate(this.OnEndGetProductNameFromTicket);
            }
            if ((this.onGetProductNameFromTicketCompletedDelegate == null)) {
                this.onGetProductNameFromTicketCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetProductNameFromTicketCompleted);
            }
            base.InvokeAsync(this.onBeginGetProductNameFromTicketDelegate, new object[] {
                        ActivationKey}, this.onEndGetProductNameFromTicketDelegate, this.onGetProductNameFromTicketCompletedDelegate, userState);
        }
        
        public TalveTor.NASWSLicense.LicenseMessage GetProductTicketInfoFromTicket(string ActivationKey) {
            return base.Channel.GetProductTicketInfoFromTicket(ActivationKey);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetProductTicketInfoFromTicket(string ActivationKey, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetProductTicketInfoFromTicket(ActivationKey, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public TalveTor.NASWSLicense.LicenseMessage EndGetProductTicketInfoFromTicket(System.IAsyncResult result) {
            return base.Channel.EndGetProductTicketInfoFromTicket(result);
        }
        
        private System.IAsyncResult OnBeginGetProductTicketInfoFromTicket(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string ActivationKey = ((string)(inValues[0]));
            return this.BeginGetProductTicketInfoFromTicket(ActivationKey, callback, asyncState);
        }
        
        private object[] OnEndGetProductTicketInfoFromTicket(System.IAsyncResult result) {
            TalveTor.NASWSLicense.LicenseMessage retVal = this.EndGetProductTicketInfoFromTicket(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetProductTicketInfoFromTicketCompleted(object state) {
            if ((this.GetProductTicketInfoFromTicketCompleted != null)) {
                System.ServiceModel.ClientBase<SiASWSILicense>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<SiASWSILicense>.InvokeAsyncCompletedEventArgs)(state));
                this.GetProductTicketInfoFromTicketCompleted(this, new GetProductTicketInfoFromTicketCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetProductTicketInfoFromTicketAsync(string ActivationKey) {
            this.GetProductTicketInfoFromTicketAsync(ActivationKey, null);
        }
        
        public void GetProductTicketInfoFromTicketAsync(string ActivationKey, object userState) {
            if ((this.onBeginGetProductTicketInfoFromTicketDelegate == null)) {
                this.onBeginGetProductTicketInfoFromTicketDelegate = new System.ServiceModel.ClientBase<SiASWSILicense>.BeginOperationDelegate(this.OnBeginGetProductTicketInfoFromTicket);
            }
            if ((this.onEndGetProductTicketInfoFromTicketDelegate == null)) {
                this.onEndGetProductTicketInfoFromTicketDelegate = new System.ServiceModel.ClientBase<SiASWSILicense>.EndOperationDelegate(this.OnEndGetProductTicketInfoFromTicket);
            }
            if ((this.onGetProductTicketInfoFromTicketCompletedDelegate == null)) {
                this.onGetProductTicketInfoFromTicketCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetProductTicketInfoFromTicketCompleted);
            }
            base.InvokeAsync(this.onBeginGetProductTicketInfoFromTicketDelegate, new object[] {
                        ActivationKey}, this.onEndGetProductTicketInfoFromTicketDelegate, this.onGetProductTicketInfoFromTicketCompletedDelegate, userState);
        }
        
        public TalveTor.NASWSLicense.LicenseMessage CanActivateLicense(string ActivationKey) {
            return base.Channel.CanActivateLicense(ActivationKey);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginCanActivateLicense(string ActivationKey, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginCanActivateLicense(ActivationKey, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public TalveTor.NASWSLicense.LicenseMessage EndCanActivateLicense(System.IAsyncResult result) {
            return base.Channel.EndCanActivateLicense(result);
        }
        
        private System.IAsyncResult OnBeginCanActivateLicense(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string ActivationKey = ((string)(inValues[0]));
            return this.BeginCanActivateLicense(ActivationKey, callback, asyncState);
        }
        
        private object[] OnEndCanActivateLicense(System.IAsyncResult result) {
            TalveTor.NASWSLicense.LicenseMessage retVal = this.EndCanActivateLicense(result);
            return new object[] {
                    retVal};
        }
        
        private void OnCanActivateLicenseCompleted(object state) {
            if ((this.CanActivateLicenseCompleted != null)) {
                System.ServiceModel.ClientBase<SiASWSILicense>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<SiASWSILicense>.InvokeAsyncCompletedEventArgs)(state));
                this.CanActivateLicenseCompleted(this, new CanActivateLicenseCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void CanActivateLicenseAsync(string ActivationKey) {
            this.CanActivateLicenseAsync(ActivationKey, null);
        }
        
        public void CanActivateLicenseAsync(string ActivationKey, object userState) {
            if ((this.onBeginCanActivateLicenseDelegate == null)) {
                this.onBeginCanActivateLicenseDelegate = new System.ServiceModel.ClientBase<SiASWSILicense>.BeginOperationDelegate(this.OnBeginCanActivateLicense);
            }
            if ((this.onEndCanActivateLicenseDelegate == null)) {
                this.onEndCanActivateLicenseDelegate = new System.ServiceModel.ClientBase<SiASWSILicense>.EndOperationDelegate(this.OnEndCanActivateLicense);
            }
            if ((this.onCanActivateLicenseCompletedDelegate == null)) {
                this.onCanActivateLicenseCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnCanActivateLicenseCompleted);
            }
            base.InvokeAsync(this.onBeginCanActivateLicenseDelegate, new object[] {
                        ActivationKey}, this.onEndCanActivateLicenseDelegate, this.onCanActivateLicenseCompletedDelegate, userState);
        }
        
        public TalveTor.NASWSLicense.LicenseMessage CanActivateLicense2(string ActivationKey) {
            return base.Channel.CanActivateLicense2(ActivationKey);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginCanActivateLicense2(string ActivationKey, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginCanActivateLicense2(ActivationKey, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public TalveTor.NASWSLicense.LicenseMessage EndCanActivateLicense2(System.IAsyncResult result) {
            return base.Channel.EndCanActivateLicense2(result);
        }
        
        private System.IAsyncResult OnBeginCanActivateLicense2(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string ActivationKey = ((string)(inValues[0]));
            return this.BeginCanActivateLicense2(ActivationKey, callback, asyncState);
        }
        
        private object[] OnEndCanActivateLicense2(System.IAsyncResult result) {
            TalveTor.NASWSLicense.LicenseMessage retVal = this.EndCanActivateLicense2(result);
            return new object[] {
                    retVal};
        }
        
        private void OnCanActivateLicense2Completed(object state) {
            if ((this.CanActivateLicense2Completed != null)) {
                System.ServiceModel.ClientBase<SiASWSILicense>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<SiASWSILicense>.InvokeAsyncCompletedEventArgs)(state));
                this.CanActivateLicense2Completed(this, new CanActivateLicense2CompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void CanActivateLicense2Async(string ActivationKey) {
            this.CanActivateLicense2Async(ActivationKey, null);
        }
        
        public void CanActivateLicense2Async(string ActivationKey, object userState) {
            if ((this.onBeginCanActivateLicense2Delegate == null)) {
                this.onBeginCanActivateLicense2Delegate = new System.ServiceModel.ClientBase<SiASWSILicense>.BeginOperationDelegate(this.OnBeginCanActivateLicense2);
            }
            if ((this.onEndCanActivateLicense2Delegate == null)) {
                this.onEndCanActivateLicense2Delegate = new System.ServiceModel.ClientBase<SiASWSILicense>.EndOperationDelegate(this.OnEndCanActivateLicense2);
            }
            if ((this.onCanActivateLicense2CompletedDelegate == null)) {
                this.onCanActivateLicense2CompletedDelegate = new System.Threading.SendOrPostCallback(this.OnCanActivateLicense2Completed);
            }
            base.InvokeAsync(this.onBeginCanActivateLicense2Delegate, new object[] {
                        ActivationKey}, this.onEndCanActivateLicense2Delegate, this.onCanActivateLicense2CompletedDelegate, userState);
        }
        
        public bool IsLicenseServiceActivated() {
            return base.Channel.IsLicenseServiceActivated();
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginIsLicenseServiceActivated(System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginIsLicenseServiceActivated(callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public bool EndIsLicenseServiceActivated(System.IAsyncResult result) {
            return base.Channel.EndIsLicenseServiceActivated(result);
        }
        
        private System.IAsyncResult OnBeginIsLicenseServiceActivated(object[] inValues, System.AsyncCallback callback, object asyncState) {
            return this.BeginIsLicenseServiceActivated(callback, asyncState);
        }
        
        private object[] OnEndIsLicenseServiceActivated(System.IAsyncResult result) {
            bool retVal = this.EndIsLicenseServiceActivated(result);
            return new object[] {
                    retVal};
        }
        
        private void OnIsLicenseServiceActivatedCompleted(object state) {
            if ((this.IsLicenseServiceActivatedCompleted != null)) {
                System.ServiceModel.ClientBase<SiASWSILicense>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<SiASWSILicense>.InvokeAsyncCompletedEventArgs)(state));
                this.IsLicenseServiceActivatedCompleted(this, new IsLicenseServiceActivatedCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void IsLicenseServiceActivatedAsync() {
            this.IsLicenseServiceActivatedAsync(null);
        }
        
        public void IsLicenseServiceActivatedAsync(object userState) {
            if ((this.onBeginIsLicenseServiceActivatedDelegate == null)) {
                this.onBeginIsLicenseServiceActivatedDelegate = new System.ServiceModel.ClientBase<SiASWSILicense>.BeginOperationDelegate(this.OnBeginIsLicenseServiceActivated);
            }
            if ((this.onEndIsLicenseServiceActivatedDelegate == null)) {
                this.onEndIsLicenseServiceActivatedDelegate = new System.ServiceModel.ClientBase<SiASWSILicense>.EndOperationDelegate(this.OnEndIsLicenseServiceActivated);
            }
            if ((this.onIsLicenseServiceActivatedCompletedDelegate == null)) {
                this.onIsLicenseServiceActivatedCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnIsLicenseServiceActivatedCompleted);
            }
            base.InvokeAsync(this.onBeginIsLicenseServiceActivatedDelegate, null, this.onEndIsLicenseServiceActivatedDelegate, this.onIsLicenseServiceActivatedCompletedDelegate, userState);
        }
        
        public TalveTor.NASWSLicense.LicenseMessage UploadContext(string ActivationKey, string FileBuffer, long FirmCode) {
            return base.Channel.UploadContext(ActivationKey, FileBuffer, FirmCode);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginUploadContext(string ActivationKey, string FileBuffer, long FirmCode, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginUploadContext(ActivationKey, FileBuffer, FirmCode, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public TalveTor.NASWSLicense.LicenseMessage EndUploadContext(System.IAsyncResult result) {
            return base.Channel.EndUploadContext(result);
        }
        
        private System.IAsyncResult OnBeginUploadContext(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string ActivationKey = ((string)(inValues[0]));
            string FileBuffer = ((string)(inValues[1]));
            long FirmCode = ((long)(inValues[2]));
            return this.BeginUploadContext(ActivationKey, FileBuffer, FirmCode, callback, asyncState);
        }
        
        private object[] OnEndUploadContext(System.IAsyncResult result) {
            TalveTor.NASWSLicense.LicenseMessage retVal = this.EndUploadContext(result);
            return new object[] {
                    retVal};
        }
        
        private void OnUploadContextCompleted(object state) {
            if ((this.UploadContextCompleted != null)) {
                System.ServiceModel.ClientBase<SiASWSILicense>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<SiASWSILicense>.InvokeAsyncCompletedEventArgs)(state));
                this.UploadContextCompleted(this, new UploadContextCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void UploadContextAsync(string ActivationKey, string FileBuffer, long FirmCode) {
            this.UploadContextAsync(ActivationKey, FileBuffer, FirmCode, null);
        }
        
        public void UploadContextAsync(string ActivationKey, string FileBuffer, long FirmCode, object userState) {
            if ((this.onBeginUploadContextDelegate == null)) {
                this.onBeginUploadContextDelegate = new System.ServiceModel.ClientBase<SiASWSILicense>.BeginOperationDelegate(this.OnBeginUploadContext);
            }
            if ((this.onEndUploadContextDelegate == null)) {
                this.onEndUploadContextDelegate = new System.ServiceModel.ClientBase<SiASWSILicense>.EndOperationDelegate(this.OnEndUploadContext);
            }
            if ((this.onUploadContextCompletedDelegate == null)) {
                this.onUploadContextCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnUploadContextCompleted);
            }
            base.InvokeAsync(this.onBeginUploadContextDelegate, new object[] {
                        ActivationKey,
                        FileBuffer,
                        FirmCode}, this.onEndUploadContextDelegate, this.onUploadContextCompletedDelegate, userState);
        }
        
        public TalveTor.NASWSLicense.LicenseMessage DownloadActivateContext(string ActivationKey) {
            return base.Channel.DownloadActivateContext(ActivationKey);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginDownloadActivateContext(string ActivationKey, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginDownloadActivateContext(ActivationKey, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public TalveTor.NASWSLicense.LicenseMessage EndDownloadActivateContext(System.IAsyncResult result) {
            return base.Channel.EndDownloadActivateContext(result);
        }
        
        private System.IAsyncResult OnBeginDownloadActivateContext(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string ActivationKey = ((string)(inValues[0]));
            return this.BeginDownloadActivateContext(ActivationKey, callback, asyncState);
        }
        
        private object[] OnEndDownloadActivateContext(System.IAsyncResult result) {
            TalveTor.NASWSLicense.LicenseMessage retVal = this.EndDownloadActivateContext(result);
            return new object[] {
                    retVal};
        }
        
        private void OnDownloadActivateContextCompleted(object state) {
            if ((this.DownloadActivateContextCompleted != null)) {
                System.ServiceModel.ClientBase<SiASWSILicense>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<SiASWSILicense>.InvokeAsyncCompletedEventArgs)(state));
                this.DownloadActivateContextCompleted(this, new DownloadActivateContextCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void DownloadActivateContextAsync(string ActivationKey) {
            this.DownloadActivateContextAsync(ActivationKey, null);
        }
        
        public void DownloadActivateContextAsync(string ActivationKey, object userState) {
            if ((this.onBeginDownloadActivateContextDelegate == null)) {
                this.onBeginDownloadActivateContextDelegate = new System.ServiceModel.ClientBase<SiASWSILicense>.BeginOperationDelegate(this.OnBeginDownloadActivateContext);
            }
            if ((this.onEndDownloadActivateContextDelegate == null)) {
                this.onEndDownloadActivateContextDelegate = new System.ServiceModel.ClientBase<SiASWSILicense>.EndOperationDelegate(this.OnEndDownloadActivateContext);
            }
            if ((this.onDownloadActivateContextCompletedDelegate == null)) {
                this.onDownloadActivateContextCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnDownloadActivateContextCompleted);
            }
            base.InvokeAsync(this.onBeginDownloadActivateContextDelegate, new object[] {
                        ActivationKey}, this.onEndDownloadActivateContextDelegate, this.onDownloadActivateContextCompletedDelegate, userState);
        }
        
        public TalveTor.NASWSLicense.LicenseMessage GetLicensingSystemType(string ActivationKey) {
            return base.Channel.GetLicensingSystemType(ActivationKey);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetLicensingSystemType(string ActivationKey, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetLicensingSystemType(ActivationKey, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public TalveTor.NASWSLicense.LicenseMessage EndGetLicensingSystemType(System.IAsyncResult result) {
            return base.Channel.EndGetLicensingSystemType(result);
        }
        
        private System.IAsyncResult OnBeginGetLicensingSystemType(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string ActivationKey = ((string)(inValues[0]));
            return this.BeginGetLicensingSystemType(ActivationKey, callback, asyncState);
        }
        
        private object[] OnEndGetLicensingSystemType(System.IAsyncResult result) {
            TalveTor.NASWSLicense.LicenseMessage retVal = this.EndGetLicensingSystemType(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetLicensingSystemTypeCompleted(object state) {
            if ((this.GetLicensingSystemTypeCompleted != null)) {
                System.ServiceModel.ClientBase<SiASWSILicense>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<SiASWSILicense>.InvokeAsyncCompletedEventArgs)(state));
                this.GetLicensingSystemTypeCompleted(this, new GetLicensingSystemTypeCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetLicensingSystemTypeAsync(string ActivationKey) {
            this.GetLicensingSystemTypeAsync(ActivationKey, null);
        }
        
        public void GetLicensingSystemTypeAsync(string ActivationKey, object userState) {
            if ((this.onBeginGetLicensingSystemTypeDelegate == null)) {
                this.onBeginGetLicensingSystemTypeDelegate = new System.ServiceModel.ClientBase<SiASWSILicense>.BeginOperationDelegate(this.OnBeginGetLicensingSystemType);
            }
            if ((this.onEndGetLicensingSystemTypeDelegate == null)) {
                this.onEndGetLicensingSystemTypeDelegate = new System.ServiceModel.ClientBase<SiASWSILicense>.EndOperationDelegate(this.OnEndGetLicensingSystemType);
            }
            if ((this.onGetLicensingSystemTypeCompletedDelegate == null)) {
                this.onGetLicensingSystemTypeCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetLicensingSystemTypeCompleted);
            }
            base.InvokeAsync(this.onBeginGetLicensingSystemTypeDelegate, new object[] {
                        ActivationKey}, this.onEndGetLicensingSystemTypeDelegate, this.onGetLicensingSystemTypeCompletedDelegate, userState);
        }
        
        public TalveTor.NASWSLicense.LicenseMessage DownloadLicenseInformationFile(string ActivationKey) {
            return base.Channel.DownloadLicenseInformationFile(ActivationKey);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginDownloadLicenseInformationFile(string ActivationKey, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginDownloadLicenseInformationFile(ActivationKey, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public TalveTor.NASWSLicense.LicenseMessage EndDownloadLicenseInformationFile(System.IAsyncResult result) {
            return base.Channel.EndDownloadLicenseInformationFile(result);
        }
        
        private System.IAsyncResult OnBeginDownloadLicenseInformationFile(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string ActivationKey = ((string)(inValues[0]));
            return this.BeginDownloadLicenseInformationFile(ActivationKey, callback, asyncState);
        }
        
        private object[] OnEndDownloadLicenseInformationFile(System.IAsyncResult result) {
            TalveTor.NASWSLicense.LicenseMessage retVal = this.EndDownloadLicenseInformationFile(result);
            return new object[] {
                    retVal};
        }
        
        private void OnDownloadLicenseInformationFileCompleted(object state) {
            if ((this.DownloadLicenseInformationFileCompleted != null)) {
                System.ServiceModel.ClientBase<SiASWSILicense>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<SiASWSILicense>.InvokeAsyncCompletedEventArgs)(state));
                this.DownloadLicenseInformationFileCompleted(this, new DownloadLicenseInformationFileCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void DownloadLicenseInformationFileAsync(string ActivationKey) {
            this.DownloadLicenseInformationFileAsync(ActivationKey, null);
        }
        
        public void DownloadLicenseInformationFileAsync(string ActivationKey, object userState) {
            if ((this.onBeginDownloadLicenseInformationFileDelegate == null)) {
                this.onBeginDownloadLicenseInformationFileDelegate = new System.ServiceModel.ClientBase<SiASWSILicense>.BeginOperationDelegate(this.OnBeginDownloadLicenseInformationFile);
            }
            if ((this.onEndDownloadLicenseInformationFileDelegate == null)) {
                this.onEndDownloadLicenseInformationFileDelegate = new System.ServiceModel.ClientBase<SiASWSILicense>.EndOperationDelegate(this.OnEndDownloadLicenseInformationFile);
            }
            if ((this.onDownloadLicenseInformationFileCompletedDelegate == null)) {
                this.onDownloadLicenseInformationFileCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnDownloadLicenseInformationFileCompleted);
            }
            base.InvokeAsync(this.onBeginDownloadLicenseInformationFileDelegate, new object[] {
                        ActivationKey}, this.onEndDownloadLicenseInformationFileDelegate, this.onDownloadLicenseInformationFileCompletedDelegate, userState);
        }
    }
}
