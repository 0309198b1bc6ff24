using System;
using System.Collections.Generic;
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
    /// <summary>
    /// View model for activating onto a hardware dongle chosen from the dongles the detection
    /// manager found.
    /// </summary>
    class SiCActivateCmDongleViewModel : SiCActivateMethodBaseViewModel
    {
        #region Properties
        private static readonly SiCClassLogger log = new SiCClassLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        #region Dependency Properties

        public static readonly DependencyProperty DongleDetectionManagerProperty = DependencyProperty.Register("DongleDetectionManager", typeof(SiCDongleDetectionManager),
                                                    typeof(SiCActivateCmDongleViewModel));

        public static readonly DependencyProperty SelectedContainerProperty = DependencyProperty.Register("SelectedContainer", typeof(SiCASDongle),
                                            typeof(SiCActivateCmDongleViewModel));

        public static readonly DependencyProperty SelectedIndexProperty = DependencyProperty.Register("SelectedIndex", typeof(int),
                                            typeof(SiCActivateCmDongleViewModel));

        #endregion //Dependency Properties

        /// <summary>
        /// List with all detected containers
        /// </summary>
        public SiCDongleDetectionManager DongleDetectionManager
        {
            get { return (SiCDongleDetectionManager)GetValue(DongleDetectionManagerProperty); }
            set { SetValue(DongleDetectionManagerProperty, value); }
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

        public SiCActivateCmDongleViewModel()
        {
            DongleDetectionManager = SiCDongleDetectionManager.Instance;
            SelectedIndex = 0;
            // With Dongles null, the null-conditional comparison is false, so the button is
            // enabled even when no list exists.
            IsButtonActivateLicenseEnabled = SiCDongleDetectionManager.Instance.Dongles?.Count != 0;
        }
        #endregion


        #region ICommands
        private ICommand _comboBoxSelectionChangedCommand;

        /// <summary>
        /// Command for selection changed.
        /// </summary>
        public ICommand ComboBoxSelectionChangedCommand
        {
            get { return _comboBoxSelectionChangedCommand ??
                        (_comboBoxSelectionChangedCommand = new SiCRelayCommand(ComboBoxSelectionChanged)); }
        }
        #endregion

        /// <summary>
        /// Fills the available containers to the ComboBox.
        /// </summary>
        public void FillDongleCombo()
        {
            // if there are no dongles set fields to undefined or default
            if (SiCDongleDetectionManager.Instance.Dongles == null || SiCDongleDetectionManager.Instance.Dongles.Count == 0)
            {
                // An index of -1 clears the ComboBox selection when no dongle is available.
                SelectedIndex = -1;
                SelectedContainer = null;
            }
            // Otherwise mark first detected dongle as selected.
            else if (SiCDongleDetectionManager.Instance.Dongles.Count > 0)
            {
                // An index carried over from an earlier, longer list is reset to the first dongle
                // so the indexer stays in range.
                if (SelectedIndex < 0 || SelectedIndex >= SiCDongleDetectionManager.Instance.Dongles.Count)
                    SelectedIndex = 0;

                SelectedContainer = SiCDongleDetectionManager.Instance.Dongles[SelectedIndex];

                // IsImgOK is only set here; an empty list leaves it as it was, and
                // ComboBoxSelectionChanged resets it.
                IsImgOK = true;
            }

            // as filling is done , activation is started. remove the wait spin.
            WaitSpinVisibility = Visibility.Collapsed;
        }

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

        public override void FillInfos()
        {
            this.FillDongleCombo();
        }

        /// <summary>
        /// Dongle activation needs no licence information download, so no service events are
        /// hooked.
        /// </summary>
        protected override void OnRegisterLicenseServiceEvents()
        {
            // no registering of events, no download of license information
        }

        protected override void OnUnRegisterLicenseServiceEvents()
        {
            // no registering of events, no download of license information
        }

        public override SiCASDongle GetActivationContainer()
        {
            return this.SelectedContainer;
        }
    }
}
