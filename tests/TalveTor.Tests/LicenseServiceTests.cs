extern alias standin;
using System.ServiceModel;
using TalveTor.NASWSLicense;
using Xunit;

namespace TalveTor.Tests
{
    public class LicenseServiceTests
    {
        [Fact]
        public void TheServiceIsUpButRefusesTheKey()
        {
            SiASWSILicenseClient license = new SiASWSILicenseClient();
            using (ServiceHost host = standin::LicenseService.Program.Open(license.Endpoint.Address.Uri.ToString()))
            {
                Assert.True(license.IsLicenseServiceActivated());
                Assert.Equal(LicenseMessageCodes.ExceptionInvalidLicense, license.CanActivateLicense("key").MessageCode);
            }
        }
    }
}
