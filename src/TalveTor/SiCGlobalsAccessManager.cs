/*
 * Provides one shared instance that passes on the license-counter display flag from SiCGlobals.
 */
namespace TalveTor
{
    internal class SiCGlobalsAccessManager
    {
        private static SiCGlobalsAccessManager _instance;
        private SiCGlobalsAccessManager() { }
        /// <summary>
        /// Created on first access, then reused.
        /// </summary>
        public static SiCGlobalsAccessManager Instance => _instance ?? (_instance = new SiCGlobalsAccessManager());

        /// <summary>
        /// Reads SiCGlobals on every access rather than storing the value.
        /// </summary>
        public bool ShowLicenseCounter => SiCGlobals.ShowLicenseCounter;
    }
}
