/*
 * Lets the user activate a license into a CM act container. It rebuilds a filtered list of act
 * containers from the shared detection manager, tracks the combo box selection and can ask the
 * license service for a new container. FillInfos runs UpdateContainers and then
 * SetComboBoxSelection. The constructor subscribes to the manager's ActContainers changes so the
 * list is rebuilt whenever that collection changes, and OnUnload removes the subscription.
 * Creating a container is asynchronous: CreateCmActContainer enters process state and starts a
 * download. The completion handler, attached in OnRegisterLicenseServiceEvents, decrypts the reply
 * and creates the container, and its finally block leaves process state.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using TalveTor.CustomControls;
using TalveTor.NASWSLicense;
using DALRONORCommonResources;
using DALRONORCrypt;
using DALRONORDongle;
using SiSActivation.Logging;
using static DALRONORCommonResources.SiCResourceManager;

namespace TalveTor.ViewModels
{
    class SiCActivateCmActViewModel : SiCActivateMethodBaseViewModel
    {
        #region Properties
        private static readonly SiCClassLogger log = new SiCClassLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        #region Dependency Properties

        /// <summary>
        /// Registered as dependency properties so the view can bind to the container list, the
        /// selected container and the selected index.
        /// </summary>
        public static readonly DependencyProperty ContainersProperty = DependencyProperty.Register("Containers", typeof(System.Collections.ObjectModel.ObservableCollection<SiCASDongle>),
                                            typeof(SiCActivateCmActViewModel));

        public static readonly DependencyProperty SelectedContainerProperty = DependencyProperty.Register("SelectedContainer", typeof(SiCASDongle),
                                            typeof(SiCActivateCmActViewModel));

        public static readonly DependencyProperty SelectedIndexProperty = DependencyProperty.Register("SelectedIndex", typeof(int),
                                            typeof(SiCActivateCmActViewModel));

        #endregion //Dependency Properties

        /// <summary>
        /// Dependency Property of the collection holding the available cm act containers.
        /// </summary>
        public System.Collections.ObjectModel.ObservableCollection<SiCASDongle> Containers
        {
            get { return (System.Collections.ObjectModel.ObservableCollection<SiCASDongle>)GetValue(ContainersProperty); }
            set { SetValue(ContainersProperty, value); }
        }

        /// <summary>
        /// Dependency Property for the selected item of the ComboBox
        /// </summary>
        public SiCASDongle SelectedContainer
        {
            get { return (SiCASDongle)GetValue(SelectedContainerProperty); }
            set { SetValue(SelectedContainerProperty, value); }
        }

        /// <summary>
        /// Dependency Property-ComboBox selected index
        /// </summary>
        public int SelectedIndex
        {
            get { return (int)GetValue(SelectedIndexProperty); }
            set { SetValue(SelectedIndexProperty, value); }
        }

        #endregion

        #region Constructor

        public SiCActivateCmActViewModel()
        {
            // Starts at the first entry; SetComboBoxSelection later clamps this against the real
            // container count.
            SelectedIndex = 0;
            IsButtonActivateLicenseEnabled = false; // as long as the ComboBoxSelection is not changed it should be disabled
            // The singleton's event keeps a reference to this instance, so OnUnload must remove
            // the handler or UpdateContainers keeps running after the view is gone.
            SiCDongleDetectionManager.Instance.ActContainers.CollectionChanged += OnDetectionManagerDonglesChanged;


        }
        #endregion// Constructor
        #region ICommands
        private ICommand _comboBoxSelectionChangedCommand;

        /// <summary>
        /// Command for selection changed.
        /// </summary>
        public ICommand ComboBoxSelectionChangedCommand
        {
            // Created on first access and reused afterwards, so bindings always get the same
            // command object.
            get { return _comboBoxSelectionChangedCommand ??
                        (_comboBoxSelectionChangedCommand = new SiCRelayCommand(ComboBoxSelectionChanged)); }
        }

        private ICommand _createCmActContainerCommand;

        /// <summary>
        /// Command for the creation of a new cm act dongle.
        /// </summary>
        public ICommand CreateCmActContainerCommand
        {
            get { return _createCmActContainerCommand ??
                        (_createCmActContainerCommand = new SiCRelayCommand(CreateCmActContainer)); }
        }

        private void CreateCmActContainer(object sender)
        {
            // Process state is left only in DownloadLicenseInformationFileCompleted, not here,
            // because the download below returns before the result arrives.
            EnterProcessState();
            // The license key is encrypted with the shared activation password before it is sent;
            // the reply reaches DownloadLicenseInformationFileCompleted only while that handler is
            // attached.
            license.DownloadLicenseInformationFileAsync(SiCASCrypt.EncryptString(LicensekeyToActivate, SiCGlobals.activationKeyPassWord));
        }

        private void DownloadLicenseInformationFileCompleted(object sender, DownloadLicenseInformationFileCompletedEventArgs e)
        {
            try
            {
                LicenseMessage message = e.Result;
                // Continues either on a successful download code or when SiCGlobals.isActivateOK
                // is already set, whatever the code.
                if (message.MessageCode == LicenseMessageCodes.SuccessfulDownloadLicenseInformationFile || SiCGlobals.isActivateOK)
                {
                    // The content is cast to string and decrypted with the same password; if the
                    // cast or decryption throws, the catch block below reports a container
                    // creation error.
                    string value = SiCASCrypt.DecryptString((string)message.Content, SiCGlobals.activationKeyPassWord);
                    // If CreateContainer returns false, detection is not restarted and no error is
                    // shown.
                    if (SiCASDongle.CreateContainer(value))
                    {
                        SiCDongleDetectionManager.Instance.StartDongleDetection(false);
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception in this handler resets the license client before the error is
                // logged and reported.
                this.InitLicenseClient();
                if (log.isLogOn)
                    log.Log.ErrorFormat(SiCResourceManager.GetResourceString(SiEStringResource.UnknownProblemDongle) +
                                        Environment.NewLine + ex.Message);

                ActivationResult = GetResourceString(SiEStringResource.ActivationErrorContainerCreation);
                if (FailAction != null)
                    FailAction();
            }
            finally
            {
                // Runs on success and on failure, so the UI always leaves process state once a
                // result has arrived.
                LeaveProcessState();
            }
        }

        #endregion


        /// <summary>
        /// Checks if selected dongle is available and sets the UI elements accordingly.
        /// </summary>
        /// <param name="sender"></param>
        private void ComboBoxSelectionChanged(object sender)
        {
            if (this.SelectedContainer == null)
            {
                IsButtonActivateLicenseEnabled = false;
                IsImgOK = false;
            }
            else
            {
                IsButtonActivateLicenseEnabled = true;
                IsImgOK = true;
            }
        }

        /// <summary>
        /// Distributes the CM ACT containers from SiC dongle detection manager to the one used by this instance.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnDetectionManagerDonglesChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            UpdateContainers();
            
        }

        private void UpdateContainers()
        {
            var matchingContainers = new System.Collections.ObjectModel.ObservableCollection<SiCASDongle>();
            // A synchronous call to the license service, made on every change to the detection
            // manager's collection.
            LicenseMessage message = license.GetFirmCodes(SiCASCrypt.EncryptString(LicensekeyToActivate, SiCGlobals.activationKeyPassWord));
            // If the call does not succeed, matchingContainers stays empty, so Containers becomes
            // an empty list and the activate button is disabled.
            if (message.MessageCode == LicenseMessageCodes.SuccessfulGetFirmCodes)
            {
                long[] firmCodes = (long[])message.Content;
                foreach (SiCASDongle dongle in SiCDongleDetectionManager.Instance.ActContainers)
                {
                    // A dongle above the limit M matches when at least one returned code is above
                    // M. For example, with codes {M+5, M-3}, a dongle at M+10 matches.
                    bool isHighFirmCodeMatch = dongle.FirmCode > SiCDongleDetectionManager.MaxDongleFirmCode && firmCodes.Any(firmCode => firmCode > SiCDongleDetectionManager.MaxDongleFirmCode);
                    // A dongle below M matches only when every returned code is below M. With
                    // {M+5, M-3}, a dongle at M-1 is rejected. With an empty code array, All is
                    // true and Any is false, so only low dongles match. A dongle exactly at M
                    // never matches.
                    bool isLowFirmCodeMatch = dongle.FirmCode < SiCDongleDetectionManager.MaxDongleFirmCode && firmCodes.All(firmCode => firmCode < SiCDongleDetectionManager.MaxDongleFirmCode);
                    if (isHighFirmCodeMatch || isLowFirmCodeMatch)
                        matchingContainers.Add(dongle);
                }
            }
            // A new collection replaces the old one instead of being edited in place, so the
            // binding receives a new instance.
            Containers = matchingContainers;
            // Containers was just set to a non-null list, so this enables the button exactly when
            // at least one container matched.
            IsButtonActivateLicenseEnabled = Containers?.Count != 0;
        }

        public void SetComboBoxSelection()
        {
            // if there are no dongles set fields to undefined or default
            if (Containers == null || Containers.Count == 0)
            {
                // An index of -1 clears the combo box selection when there is nothing to choose.
                SelectedIndex = -1;
            }
            // Otherwise mark first detected dongle as selected.
            else if (Containers.Count > 0)
            {
                // An index left over from an earlier list is reset when it falls outside the new
                // one. For example, index 3 with two containers becomes 0.
                if (SelectedIndex < 0 || SelectedIndex >= Containers.Count)
                    SelectedIndex = 0;

                SelectedContainer = Containers[SelectedIndex];

                IsImgOK = true;
            }

            // as filling is done , activation should be possible. remove the wait spin.
            WaitSpinVisibility = Visibility.Collapsed;
        }


        /// <summary>
        /// Pairs with OnUnRegisterLicenseServiceEvents, so the completion handler is attached and
        /// removed symmetrically.
        /// </summary>
        protected override void OnRegisterLicenseServiceEvents()
        {
            license.DownloadLicenseInformationFileCompleted += DownloadLicenseInformationFileCompleted;
        }

        protected override void OnUnRegisterLicenseServiceEvents()
        {
            license.DownloadLicenseInformationFileCompleted -= DownloadLicenseInformationFileCompleted;
        }

        /// <summary>
        /// Returns whatever the combo box currently holds, which is null when nothing is selected.
        /// </summary>
        public override SiCASDongle GetActivationContainer()
        {
            return this.SelectedContainer;
        }

        public override void OnUnload()
        {
            SiCDongleDetectionManager.Instance.ActContainers.CollectionChanged -= this.OnDetectionManagerDonglesChanged;
        }

        public override void FillInfos()
        {
            // The order matters: SetComboBoxSelection indexes into the Containers list that
            // UpdateContainers has just rebuilt.
            UpdateContainers();
            SetComboBoxSelection();
        }
    }
}
