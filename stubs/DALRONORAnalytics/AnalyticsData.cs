// Stand-in for the maker's DALRONORAnalytics.Data: the record of one activation attempt.
namespace DALRONORAnalytics.Data
{
    public class SiCActivationData
    {
        public enum ActivationStatus
        {
            activation_not_done,
            GetPackageRequest,
            GetPackageReady,
            InstallPackageInProgress,
            InstallPackageSuccess,
            EnvelopeUploadInProgress,
            EnvelopeUploadSuccess,
            EnvelopeUploadFailed,
            ActivationFailed,
            ActivationError
        }

        public string manager_version;
        public ActivationStatus activation_status;
        public string status_report;
        public int activation_count;
        public SiCTokenData token = new SiCTokenData();
        public LanreLixDeviceData device = new LanreLixDeviceData();

        public void IncrementActivationCount()
        {
            activation_count++;
        }
    }

    public class SiCTokenData
    {
        public enum TokenStatus
        {
            ONLINE,
            VALID,
            INVALID,
            ERROR
        }

        public string code;
        public string name;
        public string report;
        public TokenStatus token_status;
    }

    public class LanreLixDeviceData
    {
        public int count;
        public string array;
        public string status;
        public string selected;
        public string selected_fwversion;
        public int selected_iscmact;
        public int product_count;
    }
}
