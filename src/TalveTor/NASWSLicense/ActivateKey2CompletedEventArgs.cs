#pragma warning disable 1591

namespace TalveTor.NASWSLicense {
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System;
    using System.ServiceModel;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class ActivateKey2CompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        public ActivateKey2CompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public LicenseMessage Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((LicenseMessage)(this.results[0]));
            }
        }
    }
}

#pragma warning restore 1591
