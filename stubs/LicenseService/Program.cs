// Stand-in for the licence web service, which can't be had here: a console ServiceHost serving
// the SiASWSILicense contract over basicHttpBinding. Like a licence server that grants nothing,
// it refuses every licence operation; only IsLicenseServiceActivated answers true (it is up).
using System;
using System.ServiceModel;
using System.Threading;
using TalveTor.NASWSLicense;

namespace LicenseService
{
    /// <summary>
    /// Every refusal is a fresh LicenseMessage that carries only the invalid-licence code, and all
    /// calls share one service instance. Open hosts it at the root of the address it is given, and
    /// Main keeps it running until the process is stopped.
    /// </summary>
    [ServiceContract(Name = "SiASWSILicense")]
    public interface ISiASWSILicense
    {
        [OperationContract] LicenseMessage GetFirmCodes(string ActivationKey);
        [OperationContract] LicenseMessage ActivateKey(string ActivationKey, string FileBuffer, long FirmCode);
        [OperationContract] LicenseMessage ActivateKey2(string ActivationKey, string FileBuffer, long FirmCode, string ContainerSerial);
        [OperationContract] LicenseMessage GetProductNameFromTicket(string ActivationKey);
        [OperationContract] LicenseMessage GetProductTicketInfoFromTicket(string ActivationKey);
        [OperationContract] LicenseMessage CanActivateLicense(string ActivationKey);
        [OperationContract] LicenseMessage CanActivateLicense2(string ActivationKey);
        [OperationContract] bool IsLicenseServiceActivated();
        [OperationContract] LicenseMessage UploadContext(string ActivationKey, string FileBuffer, long FirmCode);
        [OperationContract] LicenseMessage DownloadActivateContext(string ActivationKey);
        [OperationContract] LicenseMessage GetLicensingSystemType(string ActivationKey);
        [OperationContract] LicenseMessage DownloadLicenseInformationFile(string ActivationKey);
    }

    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single)]
    public class RefusingLicenseService : ISiASWSILicense
    {
        private static LicenseMessage Refuse()
        {
            return new LicenseMessage { MessageCode = LicenseMessageCodes.ExceptionInvalidLicense };
        }

        public LicenseMessage GetFirmCodes(string ActivationKey) { return Refuse(); }
        public LicenseMessage ActivateKey(string ActivationKey, string FileBuffer, long FirmCode) { return Refuse(); }
        public LicenseMessage ActivateKey2(string ActivationKey, string FileBuffer, long FirmCode, string ContainerSerial) { return Refuse(); }
        public LicenseMessage GetProductNameFromTicket(string ActivationKey) { return Refuse(); }
        public LicenseMessage GetProductTicketInfoFromTicket(string ActivationKey) { return Refuse(); }
        public LicenseMessage CanActivateLicense(string ActivationKey) { return Refuse(); }
        public LicenseMessage CanActivateLicense2(string ActivationKey) { return Refuse(); }
        public bool IsLicenseServiceActivated() { return true; }
        public LicenseMessage UploadContext(string ActivationKey, string FileBuffer, long FirmCode) { return Refuse(); }
        public LicenseMessage DownloadActivateContext(string ActivationKey) { return Refuse(); }
        public LicenseMessage GetLicensingSystemType(string ActivationKey) { return Refuse(); }
        public LicenseMessage DownloadLicenseInformationFile(string ActivationKey) { return Refuse(); }
    }

    public static class Program
    {
        public const string DefaultAddress = "http://localhost:8733/TalveTor/LicenseService";

        /// <summary>
        /// Opens the service on the given address.
        /// </summary>
        public static ServiceHost Open(string address)
        {
            ServiceHost host = new ServiceHost(new RefusingLicenseService(), new Uri(address));
            host.AddServiceEndpoint(typeof(ISiASWSILicense), new BasicHttpBinding(), "");
            host.Open();
            return host;
        }

        public static void Main(string[] args)
        {
            string address = args.Length > 0 ? args[0] : DefaultAddress;
            using (Open(address))
            {
                Console.WriteLine("Licence service stand-in listening on " + address);
                Thread.Sleep(Timeout.Infinite);
            }
        }
    }
}
