#pragma warning disable 1591

namespace TalveTor.NASWSLicense {
    using System.Runtime.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="LicenseMessage", Namespace="http://schemas.datacontract.org/2004/07/TalveTor.NASWSLicense")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(long[]))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(TalveTor.NASWSLicense.LicensingSystemType))]
    public partial class LicenseMessage : object {
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public object Content { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public TalveTor.NASWSLicense.LicenseMessageCodes MessageCode { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="LicenseMessageCodes", Namespace="http://schemas.datacontract.org/2004/07/TalveTor.NASWSLicense")]
    public enum LicenseMessageCodes : int {
        
        // The refusal; a message without a code reads as this, never as a success.
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ExceptionInvalidLicense = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ExceptionMaxLicenseCountReached = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SuccessfulGetFirmCodes = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SuccessfulActivation = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SuccessfulCanActivateLicense = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SuccessfulGetProductTicketInfoFromTicket = 5,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SuccessfulGetLicensingSystemType = 6,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SuccessfulDownloadLicenseInformationFile = 7,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="LicensingSystemType", Namespace="http://schemas.datacontract.org/2004/07/TalveTor.NASWSLicense")]
    public enum LicensingSystemType : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CmDongle = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CmAct = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CmDongleAndCmAct = 2,
    }
}

#pragma warning restore 1591
