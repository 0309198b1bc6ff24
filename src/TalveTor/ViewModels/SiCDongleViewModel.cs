/*
 * Drives a WPF dongle tab by checking maintenance status and either blocking dongle use or
 * starting detection through the shared SiCDongleDetectionManager singleton. The constructor, the
 * tab-loaded command and the test command all run the same maintenance check, so the bound
 * IsMaintenanceStatus and DongleText properties are refreshed each time. In maintenance mode the
 * singleton's IsProofDongleSuccessful flag is forced to false and no detection starts. Otherwise
 * the singleton's DongleMessage is reset and detection is started.
 */
using System.Windows;
using System.Windows.Input;
using DALRONORCommonResources;

namespace TalveTor.ViewModels
{
    public class SiCDongleViewModel : DependencyObject
    {
        public SiCDongleViewModel()
        {
            // Clears any earlier proof result on the singleton before this view model runs its own
            // check.
            SiCDongleDetectionManager.Instance.IsProofDongleSuccessful = false;
            // In maintenance mode this is the only place the connect message is set, because the
            // check below then skips CheckDongles.
            if (SiCGlobals.autoConnect)
            {
                SiCDongleDetectionManager.Instance.DongleMessage = SiCResourceManager.GetResourceString(SiCResourceManager.SiEStringResource.ConnectDongleId);
            }
            
            // Runs the same check the tab-loaded and test commands run, so the view is filled in
            // as soon as the view model is built.
            CheckMaintenanceDonglesStatus();
        }

        // Dependency properties
        public static DependencyProperty DongleDetectionManagerProperty = DependencyProperty.Register("DongleDetectionManager", typeof(SiCDongleDetectionManager), typeof(SiCDongleViewModel));
        public SiCDongleDetectionManager DongleDetectionManager
        {
            get
            {
                return (SiCDongleDetectionManager)GetValue(DongleDetectionManagerProperty);
            }
            set
            {
                SetValue(DongleDetectionManagerProperty, value);
            }
        }

        public static DependencyProperty DongleTextProperty = DependencyProperty.Register("DongleText", typeof(string), typeof(SiCDongleViewModel));
        public string DongleText
        {
            get
            {
                return (string)GetValue(DongleTextProperty);
            }
            set
            {
                SetValue(DongleTextProperty, value);
            }
        }

        /// <summary>
        /// Registered without metadata, so it reads false until the first maintenance check assigns
        /// it.
        /// </summary>
        public static DependencyProperty IsMaintenanceStatusProperty = DependencyProperty.Register("IsMaintenanceStatus", typeof(bool), typeof(SiCDongleViewModel));
        public bool IsMaintenanceStatus
        {
            get
            {
                return (bool)GetValue(IsMaintenanceStatusProperty);
            }
            set
            {
                SetValue(IsMaintenanceStatusProperty, value);
            }
        }
        /// <summary>
        /// Start dongle test
        /// </summary>
        public void CheckDongles()
        {
            // The message is reset on every call so that text from an earlier detection is
            // replaced before a new one starts.
            SiCDongleDetectionManager.Instance.DongleMessage = SiCResourceManager.GetResourceString(SiCResourceManager.SiEStringResource.ConnectDongleId);
            SiCDongleDetectionManager.Instance.StartDongleDetection(false);
        }

        #region ICommand's

        private ICommand _testDongleCommand;
        public ICommand TestDongleCommand
        {
            get
            {
                // Created on first read and cached, so every binding gets the same command
                // instance.
                return _testDongleCommand ?? (_testDongleCommand = new SiCRelayCommand(OnTestDongleCommand));
            }
        }

        private ICommand _dongleTabLoadedCommand;
        public ICommand DongleTabLoadedCommand
        {
            get
            {
                return _dongleTabLoadedCommand ?? (_dongleTabLoadedCommand = new SiCRelayCommand(OnDongleTabLoaded));
            }
        }
        #endregion

        #region Private methods
        private void OnTestDongleCommand(object sender)
        {
            CheckMaintenanceDonglesStatus();
        }

        private void OnDongleTabLoaded(object sender)
        {
            CheckMaintenanceDonglesStatus();
        }

        private void CheckMaintenanceDonglesStatus()
        {
            // When this is true, no detection is started and the proof result stays false.
            if (SiCGlobals.CheckMaintenanceStatus())
            {
                IsMaintenanceStatus = true;
                DongleText = SiCResourceManager.GetResourceString(SiCResourceManager.SiEStringResource.NoDongleInMaintenance);
                SiCDongleDetectionManager.Instance.IsProofDongleSuccessful = false;
            }
            else
            {
                IsMaintenanceStatus = false;
                DongleText = SiCResourceManager.GetResourceString(SiCResourceManager.SiEStringResource.ConnectProofDongle);
                // Only this branch reaches detection.
                CheckDongles();
            }
        }
        #endregion
    }
}
