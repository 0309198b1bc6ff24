#pragma warning disable 1591

namespace TalveTor.NASWSLicense {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute()]
    public interface SiASWSILicense {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/SiASWSILicense/GetFirmCodes", ReplyAction="http://tempuri.org/SiASWSILicense/GetFirmCodesResponse")]
        TalveTor.NASWSLicense.LicenseMessage GetFirmCodes(string ActivationKey);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/SiASWSILicense/GetFirmCodes", ReplyAction="http://tempuri.org/SiASWSILicense/GetFirmCodesResponse")]
        System.IAsyncResult BeginGetFirmCodes(string ActivationKey, System.AsyncCallback callback, object asyncState);
        
        TalveTor.NASWSLicense.LicenseMessage EndGetFirmCodes(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/SiASWSILicense/ActivateKey", ReplyAction="http://tempuri.org/SiASWSILicense/ActivateKeyResponse")]
        TalveTor.NASWSLicense.LicenseMessage ActivateKey(string ActivationKey, string FileBuffer, long FirmCode);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/SiASWSILicense/ActivateKey", ReplyAction="http://tempuri.org/SiASWSILicense/ActivateKeyResponse")]
        System.IAsyncResult BeginActivateKey(string ActivationKey, string FileBuffer, long FirmCode, System.AsyncCallback callback, object asyncState);
        
        TalveTor.NASWSLicense.LicenseMessage EndActivateKey(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/SiASWSILicense/ActivateKey2", ReplyAction="http://tempuri.org/SiASWSILicense/ActivateKey2Response")]
        TalveTor.NASWSLicense.LicenseMessage ActivateKey2(string ActivationKey, string FileBuffer, long FirmCode, string ContainerSerial);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/SiASWSILicense/ActivateKey2", ReplyAction="http://tempuri.org/SiASWSILicense/ActivateKey2Response")]
        System.IAsyncResult BeginActivateKey2(string ActivationKey, string FileBuffer, long FirmCode, string ContainerSerial, System.AsyncCallback callback, object asyncState);
        
        TalveTor.NASWSLicense.LicenseMessage EndActivateKey2(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/SiASWSILicense/GetProductNameFromTicket", ReplyAction="http://tempuri.org/SiASWSILicense/GetProductNameFromTicketResponse")]
        TalveTor.NASWSLicense.LicenseMessage GetProductNameFromTicket(string ActivationKey);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/SiASWSILicense/GetProductNameFromTicket", ReplyAction="http://tempuri.org/SiASWSILicense/GetProductNameFromTicketResponse")]
        System.IAsyncResult BeginGetProductNameFromTicket(string ActivationKey, System.AsyncCallback callback, object asyncState);
        
        TalveTor.NASWSLicense.LicenseMessage EndGetProductNameFromTicket(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/SiASWSILicense/GetProductTicketInfoFromTicket", ReplyAction="http://tempuri.org/SiASWSILicense/GetProductTicketInfoFromTicketResponse")]
        TalveTor.NASWSLicense.LicenseMessage GetProductTicketInfoFromTicket(string ActivationKey);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/SiASWSILicense/GetProductTicketInfoFromTicket", ReplyAction="http://tempuri.org/SiASWSILicense/GetProductTicketInfoFromTicketResponse")]
        System.IAsyncResult BeginGetProductTicketInfoFromTicket(string ActivationKey, System.AsyncCallback callback, object asyncState);
        
        TalveTor.NASWSLicense.LicenseMessage EndGetProductTicketInfoFromTicket(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/SiASWSILicense/CanActivateLicense", ReplyAction="http://tempuri.org/SiASWSILicense/CanActivateLicenseResponse")]
        TalveTor.NASWSLicense.LicenseMessage CanActivateLicense(string ActivationKey);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/SiASWSILicense/CanActivateLicense", ReplyAction="http://tempuri.org/SiASWSILicense/CanActivateLicenseResponse")]
        System.IAsyncResult BeginCanActivateLicense(string ActivationKey, System.AsyncCallback callback, object asyncState);
        
        TalveTor.NASWSLicense.LicenseMessage EndCanActivateLicense(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/SiASWSILicense/CanActivateLicense2", ReplyAction="http://tempuri.org/SiASWSILicense/CanActivateLicense2Response")]
        TalveTor.NASWSLicense.LicenseMessage CanActivateLicense2(string ActivationKey);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/SiASWSILicense/CanActivateLicense2", ReplyAction="http://tempuri.org/SiASWSILicense/CanActivateLicense2Response")]
        System.IAsyncResult BeginCanActivateLicense2(string ActivationKey, System.AsyncCallback callback, object asyncState);
        
        TalveTor.NASWSLicense.LicenseMessage EndCanActivateLicense2(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/SiASWSILicense/IsLicenseServiceActivated", ReplyAction="http://tempuri.org/SiASWSILicense/IsLicenseServiceActivatedResponse")]
        bool IsLicenseServiceActivated();
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/SiASWSILicense/IsLicenseServiceActivated", ReplyAction="http://tempuri.org/SiASWSILicense/IsLicenseServiceActivatedResponse")]
        System.IAsyncResult BeginIsLicenseServiceActivated(System.AsyncCallback callback, object asyncState);
        
        bool EndIsLicenseServiceActivated(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/SiASWSILicense/UploadContext", ReplyAction="http://tempuri.org/SiASWSILicense/UploadContextResponse")]
        TalveTor.NASWSLicense.LicenseMessage UploadContext(string ActivationKey, string FileBuffer, long FirmCode);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/SiASWSILicense/UploadContext", ReplyAction="http://tempuri.org/SiASWSILicense/UploadContextResponse")]
        System.IAsyncResult BeginUploadContext(string ActivationKey, string FileBuffer, long FirmCode, System.AsyncCallback callback, object asyncState);
        
        TalveTor.NASWSLicense.LicenseMessage EndUploadContext(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/SiASWSILicense/DownloadActivateContext", ReplyAction="http://tempuri.org/SiASWSILicense/DownloadActivateContextResponse")]
        TalveTor.NASWSLicense.LicenseMessage DownloadActivateContext(string ActivationKey);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/SiASWSILicense/DownloadActivateContext", ReplyAction="http://tempuri.org/SiASWSILicense/DownloadActivateContextResponse")]
        System.IAsyncResult BeginDownloadActivateContext(string ActivationKey, System.AsyncCallback callback, object asyncState);
        
        TalveTor.NASWSLicense.LicenseMessage EndDownloadActivateContext(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/SiASWSILicense/GetLicensingSystemType", ReplyAction="http://tempuri.org/SiASWSILicense/GetLicensingSystemTypeResponse")]
        TalveTor.NASWSLicense.LicenseMessage GetLicensingSystemType(string ActivationKey);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/SiASWSILicense/GetLicensingSystemType", ReplyAction="http://tempuri.org/SiASWSILicense/GetLicensingSystemTypeResponse")]
        System.IAsyncResult BeginGetLicensingSystemType(string ActivationKey, System.AsyncCallback callback, object asyncState);
        
        TalveTor.NASWSLicense.LicenseMessage EndGetLicensingSystemType(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/SiASWSILicense/DownloadLicenseInformationFile", ReplyAction="http://tempuri.org/SiASWSILicense/DownloadLicenseInformationFileResponse")]
        TalveTor.NASWSLicense.LicenseMessage DownloadLicenseInformationFile(string ActivationKey);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/SiASWSILicense/DownloadLicenseInformationFile", ReplyAction="http://tempuri.org/SiASWSILicense/DownloadLicenseInformationFileResponse")]
        System.IAsyncResult BeginDownloadLicenseInformationFile(string ActivationKey, System.AsyncCallback callback, object asyncState);
        
        TalveTor.NASWSLicense.LicenseMessage EndDownloadLicenseInformationFile(System.IAsyncResult result);
    }
}

#pragma warning restore 1591
