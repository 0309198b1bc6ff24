using System;
using System.Configuration;
using TalveTor.ProductFilter;

namespace TalveTor
{
    /// <summary>
    /// Settings from the appSettings of App.config, and the state of the running activation.
    /// </summary>
    public static class SiCGlobals
    {
        #region Settings

        public static bool IsFaceliftActive => Setting("IsFaceliftActive");
        public static bool IsCmActModeEnabled => Setting("IsCmActModeEnabled");
        public static bool autoConnect => Setting("AutoConnect");
        public static bool Topmost => Setting("Topmost");
        public static bool ShowLicenseCounter => Setting("ShowLicenseCounter");
        public static string AnalyticsForwarderPath => ConfigurationManager.AppSettings["AnalyticsForwarderPath"];

        public static bool ParticipateInSoftwareImprovement()
        {
            return Setting("ParticipateInSoftwareImprovement");
        }

        /// <summary>
        /// True while the installation is under maintenance; no dongle is checked then.
        /// </summary>
        public static bool CheckMaintenanceStatus()
        {
            return Setting("MaintenanceStatus");
        }

        /// <summary>
        /// A missing setting, or any text but true in any letter case, reads as false.
        /// </summary>
        private static bool Setting(string key)
        {
            return string.Equals(ConfigurationManager.AppSettings[key], "true", StringComparison.OrdinalIgnoreCase);
        }

        #endregion Settings

        #region Product filter

        internal static ProductManager ProductMngr { get; private set; }

        /// <summary>
        /// Creates the product filter from the settings ProductFilterEnabled and ReadProductsFromConfig.
        /// </summary>
        public static void CreateProductManager()
        {
            ProductMngr = ProductManager.CreateInstance(Setting("ProductFilterEnabled"), Setting("ReadProductsFromConfig"));
        }

        #endregion Product filter

        #region Run state

        /// <summary>
        /// The password that the key, the context and the packages are encrypted with; the licence
        /// service knows it too.
        /// </summary>
        public const string activationKeyPassWord = "TalveTor.Activation.2017";

        public static bool isActivationDone;
        public static bool isActivationSuccessful;
        public static Version firmwareToCheck = new Version(1, 0);
        public static bool doAutoStartFirmwareUpdate;
        public static bool isFirmwareUpdateProcessing;

        /// <summary>
        /// Would let a key or an activation pass whatever the licence service answers. Nothing
        /// sets them: the service's verdict always counts.
        /// </summary>
        public static readonly bool isLicenseOK;
        public static readonly bool isActivateOK;

        #endregion Run state
    }
}
