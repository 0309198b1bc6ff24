/*
 * Checks that the analytics singleton sends a record only when its token is valid. Each test sets
 * the token status, drives the internal refresh and collect steps by reflection, then looks at the
 * forwarder folder and at the data the singleton still holds.
 */
using System.IO;
using System.Linq;
using DALRONORAnalytics.Data;
using DALRONORDongle;
using Xunit;

namespace TalveTor.Tests
{
    /// <summary>
    /// The test config takes part in the software improvement programme.
    /// </summary>
    public class AnalyticsTests
    {
        private readonly string forwarder = Path.GetFullPath(SiCGlobals.AnalyticsForwarderPath);

        /// <summary>
        /// The folder is removed before each test, so a file found there, or the folder being
        /// absent, comes from that test alone.
        /// </summary>
        public AnalyticsTests()
        {
            if (Directory.Exists(forwarder))
                Directory.Delete(forwarder, true);
        }

        [Fact]
        public void ARecordIsWrittenToTheForwarderFolderOnceAndCleared()
        {
            Containers.Write("<Container Serial='3-7' FirmCode='10101' Firmware='4.1'><Product Text='Viewer'/></Container>");
            SiCASDongle dongle = SiCASDongle.FindContainers().Single();
            SiCActivationAnalyticsManager analytics = SiCActivationAnalyticsManager.Instance;

            Assert.True(analytics.IsActive);
            analytics.AnalyticsData.token.token_status = SiCTokenData.TokenStatus.VALID;
            // Internal.Call picks the method from the arguments' runtime types, so this dongle,
            // text and status must match its parameters exactly.
            Internal.Call(analytics, "RefreshDongleDeviceAnalytics", dongle, "Package installed", SiCActivationData.ActivationStatus.InstallPackageSuccess);
            Internal.Call(analytics, "CollectAnalyticsData", true);

            Assert.Null(analytics.AnalyticsData);
            string json = File.ReadAllText(Directory.GetFiles(forwarder).Single());
            Assert.Contains("\"status_report\": \"Package installed\"", json);
            Assert.Contains("\"selected\": \"3-7\"", json);
        }

        [Fact]
        public void ARecordWithAnInvalidTokenIsNeverSent()
        {
            SiCActivationAnalyticsManager analytics = SiCActivationAnalyticsManager.Instance;
            Assert.True(analytics.IsActive);
            analytics.AnalyticsData.token.token_status = SiCTokenData.TokenStatus.INVALID;

            Internal.Call(analytics, "CollectAnalyticsData", true);

            // With an invalid token the data is kept rather than cleared, and no forwarder folder
            // is made.
            Assert.NotNull(analytics.AnalyticsData);
            Assert.False(Directory.Exists(forwarder));
        }
    }
}
