/*
 * Shows one container from the detection manager's singleton and runs the firmware update of a
 * single attached dongle. FillDongleInfo picks the container, keeping the current selection by
 * serial where it can, and copies its firmware version and products into bindable properties. An
 * update starts from a yes in StartFirmwareUpdate or from the continue command after
 * WarnFirmwareUpdate. BeginFirmwareUpdate raises DisableTabs, then DoFirmwareUpdate writes off the
 * UI thread, raises EnableTabs and detects again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using DALRONORDongle;
using TalveTor.Windows;

namespace TalveTor.ViewModels
{
    /// <summary>
    /// View model for the dongle info step: the selected container's serial, firmware and
    /// products, the outcome of the activation, and the firmware update of a single dongle.
    /// </summary>
    public class SiCDongleInfoViewModel : DependencyObject
    {
        #region Properties

        private ICommand _refreshCommand;
        private ICommand _continueFirmwareUpdateCommand;

        public static DependencyProperty DongleDetectionManagerProperty = DependencyProperty.Register("DongleDetectionManager", typeof(SiCDongleDetectionManager), typeof(SiCDongleInfoViewModel));
        public SiCDongleDetectionManager DongleDetectionManager
        {
            get { return (SiCDongleDetectionManager)GetValue(DongleDetectionManagerProperty); }
            set { SetValue(DongleDetectionManagerProperty, value); }
        }

        public static DependencyProperty SelectedContainerProperty = DependencyProperty.Register("SelectedContainer", typeof(SiCASDongle), typeof(SiCDongleInfoViewModel));
        public SiCASDongle SelectedContainer
        {
            get { return (SiCASDongle)GetValue(SelectedContainerProperty); }
            set { SetValue(SelectedContainerProperty, value); }
        }

        public static DependencyProperty FirmwareVersionProperty = DependencyProperty.Register("FirmwareVersion", typeof(string), typeof(SiCDongleInfoViewModel));
        public string FirmwareVersion
        {
            get { return (string)GetValue(FirmwareVersionProperty); }
            set { SetValue(FirmwareVersionProperty, value); }
        }

        public static DependencyProperty ProductsProperty = DependencyProperty.Register("Products", typeof(List<SiCASDongle.ProductItem>), typeof(SiCDongleInfoViewModel));
        public List<SiCASDongle.ProductItem> Products
        {
            get { return (List<SiCASDongle.ProductItem>)GetValue(ProductsProperty); }
            set { SetValue(ProductsProperty, value); }
        }

        public static DependencyProperty ActivationTextProperty = DependencyProperty.Register("ActivationText", typeof(string), typeof(SiCDongleInfoViewModel));
        public string ActivationText
        {
            get { return (string)GetValue(ActivationTextProperty); }
            set { SetValue(ActivationTextProperty, value); }
        }

        public static DependencyProperty FirmwareTextProperty = DependencyProperty.Register("FirmwareText", typeof(string), typeof(SiCDongleInfoViewModel));
        public string FirmwareText
        {
            get { return (string)GetValue(FirmwareTextProperty); }
            set { SetValue(FirmwareTextProperty, value); }
        }

        public static DependencyProperty ButtonWarningContinueIsEnabledProperty = DependencyProperty.Register("ButtonWarningContinueIsEnabled", typeof(bool), typeof(SiCDongleInfoViewModel));
        public bool ButtonWarningContinueIsEnabled
        {
            get { return (bool)GetValue(ButtonWarningContinueIsEnabledProperty); }
            set { SetValue(ButtonWarningContinueIsEnabledProperty, value); }
        }

        public static DependencyProperty TextAutoUpdateVisibilityProperty = DependencyProperty.Register("TextAutoUpdateVisibility", typeof(Visibility), typeof(SiCDongleInfoViewModel), new PropertyMetadata(Visibility.Collapsed));
        public Visibility TextAutoUpdateVisibility
        {
            get { return (Visibility)GetValue(TextAutoUpdateVisibilityProperty); }
            set { SetValue(TextAutoUpdateVisibilityProperty, value); }
        }

        public static DependencyProperty TextWarningVisibilityProperty = DependencyProperty.Register("TextWarningVisibility", typeof(Visibility), typeof(SiCDongleInfoViewModel), new PropertyMetadata(Visibility.Collapsed));
        public Visibility TextWarningVisibility
        {
            get { return (Visibility)GetValue(TextWarningVisibilityProperty); }
            set { SetValue(TextWarningVisibilityProperty, value); }
        }

        public ICommand RefreshCommand
        {
            // Refresh only starts a new detection; it does not call FillDongleInfo itself.
            get { return _refreshCommand ?? (_refreshCommand = new SiCRelayCommand(param => RefreshDongleInfo())); }
        }

        /// <summary>
        /// Starts the update once the warning has been followed and one dongle is left.
        /// </summary>
        public ICommand ContinueFirmwareUpdateCommand
        {
            // The command has no CanExecute predicate. The one-dongle rule rests on
            // ButtonWarningContinueIsEnabled and on DoFirmwareUpdate, which writes nothing unless
            // exactly one dongle is present.
            get { return _continueFirmwareUpdateCommand ?? (_continueFirmwareUpdateCommand = new SiCRelayCommand(param => BeginFirmwareUpdate())); }
        }

        #endregion Properties

        public event Action DisableTabs;
        public event Action EnableTabs;

        #region Methods

        /// <summary>
        /// Shows the selected container as the last detection found it, or the first container
        /// when the selected one is gone.
        /// </summary>
        public void FillDongleInfo()
        {
            List<SiCASDongle> containers = SiCDongleDetectionManager.Instance.AllContainers;
            // The selection is matched by serial in the fresh list, so an object from a later
            // detection takes its place. Example: selected serial A with [B, A] gives A, with [B,
            // C] gives B, with none gives null. With no selection the match is against a null
            // serial, which falls through to the first container.
            SiCASDongle container = containers.FirstOrDefault(c => c.Serialnumber == SelectedContainer?.Serialnumber) ?? containers.FirstOrDefault();

            SelectedContainer = container;
            // With no container both values become null. ToList gives the view its own list, apart
            // from the container's.
            FirmwareVersion = container?.GetDongleFirmwareVersion().ToString();
            Products = container?.FirmCodeItems.Products.ToList();
        }

        public void RefreshDongleInfo()
        {
            // Passes false, while the detection after a firmware update passes true.
            SiCDongleDetectionManager.Instance.StartDongleDetection(false);
        }

        public void SetSelectedContainer(SiCASDongle container)
        {
            // Set first so FillDongleInfo keeps this container by serial, or replaces it with the
            // first one if it isn't in the current list.
            SelectedContainer = container;
            FillDongleInfo();
        }

        public void SetActivationText()
        {
            // Not done gives NoActivation whatever isActivationSuccessful holds. Done gives
            // Successful or Failed by that flag.
            string key = !SiCGlobals.isActivationDone ? "IDS_DongleInfo_NoActivation"
                       : SiCGlobals.isActivationSuccessful ? "IDS_DongleInfo_ActivationSuccessful" : "IDS_DongleInfo_ActivationFailed";
            ActivationText = Application.Current.FindResource(key).ToString();
        }

        /// <summary>
        /// Asks whether the dongle's firmware is to be updated; yes starts the update.
        /// </summary>
        public void StartFirmwareUpdate()
        {
            MessageBoxResult answer = SiCMessageBoxWindow.Show(Application.Current.FindResource("IDS_Firmware_AskUpdate").ToString(),
                                                               Application.Current.FindResource("IDS_Firmware_Caption").ToString(),
                                                               MessageBoxButton.YesNo, MessageBoxImage.Question);
            if (answer == MessageBoxResult.Yes)
                BeginFirmwareUpdate();
        }

        /// <summary>
        /// Tells that the firmware can be updated only with a single dongle attached.
        /// </summary>
        public void WarnFirmwareUpdate()
        {
            TextWarningVisibility = Visibility.Visible;
            // The count is read once here: with 0 or 2 dongles continue stays off. It isn't
            // re-evaluated if dongles change, until WarnFirmwareUpdate runs again.
            ButtonWarningContinueIsEnabled = SiCDongleDetectionManager.Instance.Dongles.Count == 1;
            FirmwareText = Application.Current.FindResource("IDS_Firmware_Warning").ToString();
        }

        /// <summary>
        /// Updates the single attached dongle to the minimum firmware, then unlocks the tabs and
        /// detects again, as after a device change, since the updated dongle reconnects.
        /// </summary>
        public async void DoFirmwareUpdate()
        {
            SiCDongleDetectionManager manager = SiCDongleDetectionManager.Instance;
            // True for the whole time the write runs, and cleared before EnableTabs and the new
            // detection.
            SiCGlobals.isFirmwareUpdateProcessing = true;
            FirmwareText = Application.Current.FindResource("IDS_Firmware_Updating").ToString();

            // Checked again because dongles can change after the warning; with any count but one,
            // nothing is written.
            SiCASDongle dongle = manager.Dongles.Count == 1 ? manager.Dongles[0] : null;
            // Read before the task starts, so the background call uses the value as it was when
            // the update began.
            Version version = SiCGlobals.firmwareToCheck;
            // With no dongle the && skips the call and updated is false. Task.Run keeps the write
            // off the UI thread. The await resumes on the calling context, so the lines below can
            // set dependency properties when started from the UI.
            bool updated = dongle != null && await Task.Run(() => dongle.doFirmwareUpdate(version));

            SiCGlobals.isFirmwareUpdateProcessing = false;
            manager.IsFirmwareUpdateComplete = updated;
            FirmwareText = Application.Current.FindResource(updated ? "IDS_Firmware_Updated" : "IDS_Firmware_UpdateFailed").ToString();
            TextAutoUpdateVisibility = Visibility.Collapsed;
            TextWarningVisibility = Visibility.Collapsed;

            // Tabs come back and detection runs whether or not the update worked.
            EnableTabs?.Invoke();
            manager.StartDongleDetection(true);
        }

        private void BeginFirmwareUpdate()
        {
            // Tabs go off before the update. DoFirmwareUpdate is async void, so this returns at
            // its first await, and the tabs come back when DoFirmwareUpdate ends.
            DisableTabs?.Invoke();
            DoFirmwareUpdate();
        }

        #endregion Methods
    }
}
