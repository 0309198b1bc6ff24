extern alias standin;
using System.ServiceModel;
using System.Threading;
using DALRONORCrypt;
using TalveTor.NASWSLicense;
using Xunit;

namespace TalveTor.Tests
{
    public class LicenseServiceTests
    {
        /// <summary>
        /// The client is made as the program makes it, from the endpoint in the config; the
        /// stand-in serves that address.
        /// </summary>
        [Fact]
        public void TheServiceIsUpButRefusesTheKey()
        {
            SiASWSILicenseClient license = new SiASWSILicenseClient();
            string key = SiCASCrypt.EncryptString("ABCDE-FGHIJ-KLMNO-PQRST-UVWXY", SiCGlobals.activationKeyPassWord);
            using (ServiceHost host = standin::LicenseService.Program.Open(license.Endpoint.Address.Uri.ToString()))
            {
                // The connection step's call.
                bool activated = false;
                ManualResetEventSlim answered = new ManualResetEventSlim();
                license.IsLicenseServiceActivatedCompleted += (sender, e) => { activated = e.Result; answered.Set(); };
                license.IsLicenseServiceActivatedAsync();
                // The async answer arrives through an event, so the test waits up to five seconds
                // for it.
                Assert.True(answered.Wait(5000));
                Assert.True(activated);

                Assert.Equal(LicenseMessageCodes.ExceptionInvalidLicense, license.CanActivateLicense2(key).MessageCode);
                LicenseMessage firmCodes = license.GetFirmCodes(key);
                Assert.Equal(LicenseMessageCodes.ExceptionInvalidLicense, firmCodes.MessageCode);
                Assert.Null(firmCodes.Content);
            }
        }
    }
}
