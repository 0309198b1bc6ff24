/*
 * Holds the key and ticket info of a proven licence and turns them into an activation method view
 * model, CmAct or dongle. OnLicenseChanged chooses that method from the available schemes and the
 * attached dongles. The method gets Licensekey and ProductTicketInfo as they are at that call, so
 * both must be set before it. Its success and fail callbacks are routed to InstLicSucc.
 * ActivateCommand and FillInfos then forward to whichever method is current.
 */
using System;
using System.Windows;
using System.Windows.Input;

namespace TalveTor.ViewModels
{
    /// <summary>
    /// View model for the activation step: holds the proven key and the activation method that
    /// the licence's schemes allow, and runs the activation through it.
    /// </summary>
    public class SiCActivateViewModel : DependencyObject
    {
        #region Properties

        private ICommand _activateCommand;

        public static DependencyProperty LicensekeyProperty = DependencyProperty.Register("Licensekey", typeof(string), typeof(SiCActivateViewModel));
        public string Licensekey
        {
            get { return (string)GetValue(LicensekeyProperty); }
            set { SetValue(LicensekeyProperty, value); }
        }

        public static DependencyProperty ProductTicketInfoProperty = DependencyProperty.Register("ProductTicketInfo", typeof(string), typeof(SiCActivateViewModel));
        public string ProductTicketInfo
        {
            get { return (string)GetValue(ProductTicketInfoProperty); }
            set { SetValue(ProductTicketInfoProperty, value); }
        }

        public static DependencyProperty LicensekeyToActivateProperty = DependencyProperty.Register("LicensekeyToActivate", typeof(string), typeof(SiCActivateViewModel));
        public string LicensekeyToActivate
        {
            get { return (string)GetValue(LicensekeyToActivateProperty); }
            set { SetValue(LicensekeyToActivateProperty, value); }
        }

        public static DependencyProperty IsActivateEnabledProperty = DependencyProperty.Register("IsActivateEnabled", typeof(bool), typeof(SiCActivateViewModel), new PropertyMetadata(true));
        public bool IsActivateEnabled
        {
            get { return (bool)GetValue(IsActivateEnabledProperty); }
            set { SetValue(IsActivateEnabledProperty, value); }
        }

        public static DependencyProperty ActivateMethodModelProperty = DependencyProperty.Register("ActivateMethodModel", typeof(SiCActivateMethodBaseViewModel), typeof(SiCActivateViewModel));
        public SiCActivateMethodBaseViewModel ActivateMethodModel
        {
            get { return (SiCActivateMethodBaseViewModel)GetValue(ActivateMethodModelProperty); }
            set { SetValue(ActivateMethodModelProperty, value); }
        }

        public ICommand ActivateCommand
        {
            // Created on first read and cached, so every binding gets the same command instance.
            get { return _activateCommand ?? (_activateCommand = new SiCRelayCommand(Activate)); }
        }

        #endregion Properties

        /// <summary>
        /// Raised when an activation ends, with whether it succeeded.
        /// </summary>
        public event Action<bool> InstLicSucc;

        #region Methods

        /// <summary>
        /// Chooses the activation method for a newly proven licence: a CmAct container when only
        /// that scheme fits or no dongle is attached, a dongle otherwise. With no scheme there is
        /// no method and nothing to activate.
        /// </summary>
        public void OnLicenseChanged(bool cmDongleAvailable, bool cmActAvailable)
        {
            // The outgoing method gets OnUnload before it is replaced. On the first call there is
            // none, and the call is skipped.
            ActivateMethodModel?.OnUnload();

            SiCActivateMethodBaseViewModel method = null;
            // Cases: only CmAct gives CmAct; both schemes with Dongles.Count == 0 give CmAct; both
            // with a dongle attached give a dongle method; only the dongle scheme gives a dongle
            // method even with no dongle attached; neither gives null.
            if (cmActAvailable && (!cmDongleAvailable || SiCDongleDetectionManager.Instance.Dongles.Count == 0))
                method = new SiCActivateCmActViewModel();
            else if (cmDongleAvailable)
                method = new SiCActivateCmDongleViewModel();

            if (method != null)
            {
                method.LicensekeyToActivate = Licensekey;
                method.ProductTicketInfoToActivate = ProductTicketInfo;
                // The lambdas read InstLicSucc when they run, so handlers added after this call
                // still get the result.
                method.SuccessAction = () => InstLicSucc?.Invoke(true);
                method.FailAction = () => InstLicSucc?.Invoke(false);
            }

            ActivateMethodModel = method;
            // Cleared when no method was chosen, otherwise a copy of Licensekey.
            LicensekeyToActivate = method == null ? null : Licensekey;
            FillInfos();
        }

        public void FillInfos()
        {
            ActivateMethodModel?.FillInfos();
        }

        /// <summary>
        /// async void because ICommand.Execute returns void. With no method chosen the command does
        /// nothing.
        /// </summary>
        private async void Activate(object sender)
        {
            if (ActivateMethodModel != null)
                await ActivateMethodModel.ActivateLicenseAsync();
        }

        #endregion Methods
    }
}
