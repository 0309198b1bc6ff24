/*
 * A WPF view model runs the license key entry step as a chain of asynchronous calls to the license
 * service client. Each text change normalises the key, and when the key reaches 29 characters the
 * view model starts CanActivateLicense. On success that leads to GetProductTicketInfoFromTicket,
 * and in CmAct mode on to GetLicensingSystemType. Each stage either ends the check through
 * SetProofLicenseSuccessful or starts the next one. The spinner and the disabled text box stay in
 * place until the last stage that runs resets them. The view must subscribe to the four public
 * events before the commands fire, because they are invoked directly.
 */
using Microsoft.Win32;
using TalveTor.Helper;
using TalveTor.NASWSLicense;
using DALRONORAnalytics;
using DALRONORAnalytics.Data;
using DALRONORCommonResources;
using DALRONORCrypt;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace TalveTor.ViewModels
{
    /// <summary>
    /// Derives from DependencyObject so every property is a dependency property that bindings
    /// observe directly, and it must be used from the thread that created it.
    /// </summary>
    public class SiCLicensekeyViewModel : DependencyObject
    {
        #region Fields

        /// <summary>
        /// Each command field is filled on first access of its property and reused afterwards, so
        /// bindings always get the same instance.
        /// </summary>
        private ICommand _nextCommand;
        private ICommand _licenseKeyTextBoxLoadedCommand;
        private ICommand _licenseKeyTextChangedCommand;

        /// <summary>
        /// One client serves all three stages; its completed events are wired once in the
        /// constructor.
        /// </summary>
        private SiASWSILicenseClient license = new SiASWSILicenseClient();

        private string _licensekey = string.Empty;
        private string _productTicketInfo = string.Empty;
        private string _licenseMessage = string.Empty;
        private string _licenseKeyText = string.Empty;

        /// <summary>
        /// Starts Collapsed so no spinner shows until a check begins.
        /// </summary>
        public static DependencyProperty WaitSpinVisibilityProperty = DependencyProperty.Register("WaitSpinVisibility", typeof(Visibility), typeof(SiCLicensekeyViewModel), new PropertyMetadata(Visibility.Collapsed));
        /// <summary>
        /// Starts true so the key can be typed; it is false only while a check is running.
        /// </summary>
        public static DependencyProperty IsLicenseKeyTextEnabledProperty = DependencyProperty.Register("IsLicenseKeyTextEnabled", typeof(bool), typeof(SiCLicensekeyViewModel), new PropertyMetadata(true));
        public static DependencyProperty LicenseKeyTextProperty = DependencyProperty.Register("LicenseKeyText", typeof(string), typeof(SiCLicensekeyViewModel), new PropertyMetadata(string.Empty));
        /// <summary>
        /// Has no default metadata, so the value stays null until a key passes the ticket info
        /// stage.
        /// </summary>
        public static DependencyProperty LicensekeyProperty = DependencyProperty.Register("Licensekey", typeof(string), typeof(SiCLicensekeyViewModel));
        public static DependencyProperty ProductTicketInfoProperty = DependencyProperty.Register("ProductTicketInfo", typeof(string), typeof(SiCLicensekeyViewModel));
        public static DependencyProperty IsCmDongleSchemaAvailableProperty = DependencyProperty.Register("IsCmDongleSchemaAvailable", typeof(bool), typeof(SiCLicensekeyViewModel));
        public static DependencyProperty IsCmActSchemaAvailableProperty = DependencyProperty.Register("IsCmActSchemaAvailable", typeof(bool), typeof(SiCLicensekeyViewModel));
        /// <summary>
        /// Registered under the name LicensingSystemText, which matches the CLR property, not the
        /// field name; bindings go by the registered name.
        /// </summary>
        public static DependencyProperty LicensingSystemProperty = DependencyProperty.Register("LicensingSystemText", typeof(string), typeof(SiCLicensekeyViewModel), new PropertyMetadata(string.Empty));
        public static DependencyProperty IsProofLicenseSuccessfulProperty = DependencyProperty.Register("IsProofLicenseSuccessful", typeof(bool), typeof(SiCLicensekeyViewModel));
        public static DependencyProperty IsProofLicenseFailProperty = DependencyProperty.Register("IsProofLicenseFail", typeof(bool), typeof(SiCLicensekeyViewModel));
        public static DependencyProperty LicenseMessageProperty = DependencyProperty.Register("LicenseMessage", typeof(string), typeof(SiCLicensekeyViewModel));

        #endregion Fields

        #region Properties

        public Visibility WaitSpinVisibility
        {
            get { return (Visibility)GetValue(WaitSpinVisibilityProperty); }
            set { SetValue(WaitSpinVisibilityProperty, value); }
        }

        public bool IsLicenseKeyTextEnabled
        {
            get { return (bool)GetValue(IsLicenseKeyTextEnabledProperty); }
            set { SetValue(IsLicenseKeyTextEnabledProperty, value); }
        }

        public string LicenseKeyText
        {
            get { return (string)GetValue(LicenseKeyTextProperty); }
            set { SetValue(LicenseKeyTextProperty, value); }
        }

        public string Licensekey
        {
            get { return (string)GetValue(LicensekeyProperty); }
            set { SetValue(LicensekeyProperty, value); }
        }

        public string ProductTicketInfo
        {
            get { return (string)GetValue(ProductTicketInfoProperty); }
            set { SetValue(ProductTicketInfoProperty, value); }
        }

        public bool IsCmDongleSchemaAvailable
        {
            get { return (bool)GetValue(IsCmDongleSchemaAvailableProperty); }
            set { SetValue(IsCmDongleSchemaAvailableProperty, value); }
        }

        public bool IsCmActSchemaAvailable
        {
            get { return (bool)GetValue(IsCmActSchemaAvailableProperty); }
            set { SetValue(IsCmActSchemaAvailableProperty, value); }
        }

        public string LicensingSystemText
        {
            get { return (string)GetValue(LicensingSystemProperty); }
            set { SetValue(LicensingSystemProperty, value); }
        }

        public bool IsProofLicenseSuccessful
        {
            get { return (bool)GetValue(IsProofLicenseSuccessfulProperty); }
            set { SetValue(IsProofLicenseSuccessfulProperty, value); }
        }

        public bool IsProofLicenseFail
        {
            get { return (bool)GetValue(IsProofLicenseFailProperty); }
            set { SetValue(IsProofLicenseFailProperty, value); }
        }

        public string LicenseMessage
        {
            get { return (string)GetValue(LicenseMessageProperty); }
            set { SetValue(LicenseMessageProperty, value); }
        }

        /// <summary>
        /// The view binds this to the text box Loaded event, which passes the box as the parameter.
        /// </summary>
        public ICommand LicenseKeyTextBoxLoadedCommand
        {
            get
            {
                return _licenseKeyTextBoxLoadedCommand ?? (_licenseKeyTextBoxLoadedCommand = new SiCRelayCommand(new Action<object>(TextBoxLoaded)));
            }
        }

        /// <summary>
        /// The view passes the text box as the parameter so the handler can move the caret and
        /// raise ProofLicenseLock.
        /// </summary>
        public ICommand LicenseKeyTextChangedCommand
        {
            get
            {
                return _licenseKeyTextChangedCommand ?? (_licenseKeyTextChangedCommand = new SiCRelayCommand(new Action<object>(TxtLicenseKeyTextChanged)));
            }
        }

        public ICommand NextCommand
        {
            get
            {
                return _nextCommand ?? (_nextCommand = new SiCRelayCommand(new Action<object>(OnNextCommand)));
            }
        }

        /// <summary>
        /// Keeps the two result flags as opposites. Passing true with the callback raises
        /// ProofLicenseSucc. Passing false always clears ProductTicketInfo and raises
        /// ProofLicenseFail only when invokeCallback is set. For example, (false, false) from a
        /// text edit resets the state without telling listeners.
        /// </summary>
        private void SetProofLicenseSuccessful(bool value, bool invokeCallback = true)
        {
            IsProofLicenseSuccessful = value;
            IsProofLicenseFail = !value;            
            if (value && invokeCallback)
            {
                ProofLicenseSucc();
            }
            else if (value == false)
            {
                ProductTicketInfo = string.Empty;
                if (invokeCallback)
                {
                    ProofLicenseFail();
                }
            }
        }

        #endregion Properties

        #region Constructor

        /// <summary>
        /// Both flags start false so the view shows neither the success nor the failure state;
        /// SetProofLicenseSuccessful would always set one of them to true.
        /// </summary>
        public SiCLicensekeyViewModel()
        {
            IsProofLicenseSuccessful = false;
            IsProofLicenseFail = false;

            license.CanActivateLicenseCompleted += license_CanActivateLicenseCompleted;
            license.CanActivateLicense2Completed += license_CanActivateLicense2Completed;
            license.GetProductTicketInfoFromTicketCompleted += license_GetProductTicketInfoFromTicketCompleted;
            license.GetLicensingSystemTypeCompleted += GetLicensingSystemTypeCompleted;
        }

        #endregion Constructor

        #region Methods

        /// <summary>
        /// Starts stage one. CmAct mode uses CanActivateLicense2, otherwise CanActivateLicense.
        /// Either way the trimmed key is encrypted with SiCASCrypt.EncryptString before it is sent.
        /// </summary>
        private void proofLicensekey()
        {
            WaitSpinVisibility = Visibility.Visible;

            if (SiCGlobals.IsCmActModeEnabled == true)
            {
                license.CanActivateLicense2Async(SiCASCrypt.EncryptString(LicenseKeyText.Trim(), SiCGlobals.activationKeyPassWord));
            }
            else
            {
                license.CanActivateLicenseAsync(SiCASCrypt.EncryptString(LicenseKeyText.Trim(), SiCGlobals.activationKeyPassWord));
            }

            LicenseMessage = SiCResourceManager.GetResourceString(SiCResourceManager.SiEStringResource.MSG_Try_Proof_License);
            // Locks the text box so the key cannot change mid-check; the final handler of the
            // chain re-enables it.
            IsLicenseKeyTextEnabled = false;
        }

        #endregion Methods

        #region Events

        /// <summary>
        /// Both stage-one completion handlers forward to OnCanActivateLicense, so the two service
        /// variants share one result path.
        /// </summary>
        private void license_CanActivateLicenseCompleted(object sender, CanActivateLicenseCompletedEventArgs e)
        {
            OnCanActivateLicense(e.Result);
        }

        private void license_CanActivateLicense2Completed(object sender, CanActivateLicense2CompletedEventArgs e)
        {
            OnCanActivateLicense(e.Result);
        }

        /// <summary>
        /// Evaluates stage one. On success it starts the ticket info request and leaves the spinner
        /// running. Every other outcome ends the check as failed and restores the input.
        /// </summary>
        private void OnCanActivateLicense(LicenseMessage canActivateLicenseMessage)
        {
            // Set true only when the next stage was started, so the finally-like block at the end
            // knows whether to unlock the UI.
            bool successful = false;
            
            SiCActivationAnalyticsManager analyticsManager = SiCActivationAnalyticsManager.Instance;

            try
            {
                // Analytics are written only when the manager is active. The token code holds the
                // encrypted key, never the plain text.
                if (analyticsManager.IsActive)
                {
                    analyticsManager.AnalyticsData.token.code = SiCASCrypt.EncryptString(LicenseKeyText.Trim(), SiCGlobals.activationKeyPassWord);
                    analyticsManager.AnalyticsData.token.report = "running";
                    analyticsManager.AnalyticsData.token.token_status = SiCTokenData.TokenStatus.ONLINE;
                }

                // SiCGlobals.isLicenseOK forces this branch regardless of the returned code.
                if (canActivateLicenseMessage.MessageCode == LicenseMessageCodes.SuccessfulCanActivateLicense || SiCGlobals.isLicenseOK)
                {
                    license.GetProductTicketInfoFromTicketAsync(SiCASCrypt.EncryptString(LicenseKeyText.Trim(), SiCGlobals.activationKeyPassWord));
                    successful = true;

                    if (analyticsManager.IsActive)
                    {
                        analyticsManager.AnalyticsData.token.report = "valid";
                        analyticsManager.AnalyticsData.token.token_status = SiCTokenData.TokenStatus.VALID;
                    }
                }
                else if (canActivateLicenseMessage.MessageCode == LicenseMessageCodes.ExceptionMaxLicenseCountReached)
                {
                    // A reached license limit gets its own message but is still reported as a
                    // failed proof.
                    LicenseMessage = SiCResourceManager.GetResourceString(SiCResourceManager.SiEStringResource.MSG_Max_License_Count_is_Reached);

                    if (analyticsManager.IsActive)
                    {
                        analyticsManager.AnalyticsData.token.report = "limit reached";
                        analyticsManager.AnalyticsData.token.token_status = SiCTokenData.TokenStatus.VALID;
                    }

                    SetProofLicenseSuccessful(false);
                }
                else
                {
                    if (analyticsManager.IsActive)
                    {
                        analyticsManager.AnalyticsData.token.report = "invalid";
                        analyticsManager.AnalyticsData.token.token_status = SiCTokenData.TokenStatus.INVALID;
                    }

                    IsProofLicenseFail = true;
                    IsProofLicenseSuccessful = false;
                    ProductTicketInfo = string.Empty;
                    LicenseMessage = SiCResourceManager.GetResourceString(SiCResourceManager.SiEStringResource.MSG_LicenseKey_notvaild);

                    SetProofLicenseSuccessful(false);
                }
            }
            catch
            {
                if (analyticsManager.IsActive)
                {
                    analyticsManager.AnalyticsData.token.report = "error";
                    analyticsManager.AnalyticsData.token.token_status = SiCTokenData.TokenStatus.ERROR;
                }

                IsProofLicenseFail = true;
                IsProofLicenseSuccessful = false;
                ProductTicketInfo = string.Empty;
                LicenseMessage = SiCResourceManager.GetResourceString(SiCResourceManager.SiEStringResource.MSG_LicenseKey_notvaild);

                SetProofLicenseSuccessful(false);
            }

            // Unlocks the input only when no follow-up request is pending; otherwise the ticket
            // info handler does it.
            if (!successful)
            {
                WaitSpinVisibility = Visibility.Collapsed;
                IsLicenseKeyTextEnabled = true;
            }
        }

        /// <summary>
        /// Stage two. On success it stores the key and either finishes the check with dongle
        /// support or, in CmAct mode, starts GetLicensingSystemType.
        /// </summary>
        private void license_GetProductTicketInfoFromTicketCompleted(object sender, GetProductTicketInfoFromTicketCompletedEventArgs e)
        {
            bool successful = false;

            try
            {
                LicenseMessage licenseMessage = e.Result;

                if (licenseMessage.MessageCode == LicenseMessageCodes.SuccessfulGetProductTicketInfoFromTicket || SiCGlobals.isLicenseOK)
                {
                    // Content is cast to string, so a different content type lands in the catch
                    // block and reports MSG_Strange_Error.
                    string productTicketInfoString = (string)licenseMessage.Content;
                    // Empty ticket info counts as invalid unless SiCGlobals.isLicenseOK is set.
                    if (!string.IsNullOrEmpty(productTicketInfoString) || SiCGlobals.isLicenseOK)
                    {
                        ProductTicketInfo = productTicketInfoString;
                        // Licensekey is written only here, so it holds a trimmed key that passed
                        // both checks.
                        Licensekey = LicenseKeyText.Trim();

                        if (SiCGlobals.IsCmActModeEnabled == true)
                        {
                            license.GetLicensingSystemTypeAsync(SiCASCrypt.EncryptString(LicenseKeyText.Trim(), SiCGlobals.activationKeyPassWord));
                        }
                        else
                        {
                            // Without CmAct mode only the dongle schema is offered, and the check
                            // ends successfully here.
                            IsCmDongleSchemaAvailable = true;

                            LicenseMessage = SiCResourceManager.GetResourceString(SiCResourceManager.SiEStringResource.MSG_License_Proof_OK);
                            SetProofLicenseSuccessful(true);
                        } 
                        
                        successful = true;
                    }
                    else
                    {
                        LicenseMessage = SiCResourceManager.GetResourceString(SiCResourceManager.SiEStringResource.MSG_LicenseKey_notvaild);

                        SetProofLicenseSuccessful(false);
                    }
                }
                else if (licenseMessage.MessageCode == LicenseMessageCodes.ExceptionMaxLicenseCountReached)
                {
                    LicenseMessage = SiCResourceManager.GetResourceString(SiCResourceManager.SiEStringResource.MSG_Max_License_Count_is_Reached);
                    SetProofLicenseSuccessful(false);
                }
                else
                {
                    LicenseMessage = SiCResourceManager.GetResourceString(SiCResourceManager.SiEStringResource.MSG_LicenseKey_notvaild);
                    SetProofLicenseSuccessful(false);
                }
            }
            catch
            {
                LicenseMessage = SiCResourceManager.GetResourceString(SiCResourceManager.SiEStringResource.MSG_Strange_Error);
                SetProofLicenseSuccessful(false);
            }

            // For example, with CmAct on and a successful ticket the spinner stays for stage
            // three. With CmAct off it is reset even on success, because the check already ended.
            if (!SiCGlobals.IsCmActModeEnabled || !successful)
            {
                WaitSpinVisibility = Visibility.Collapsed;
                IsLicenseKeyTextEnabled = true;
            }
        }

        /// <summary>
        /// The last stage, so it always unlocks the input at the end.
        /// </summary>
        private void GetLicensingSystemTypeCompleted(object sender, GetLicensingSystemTypeCompletedEventArgs e)
        {
            try
            {
                LicenseMessage licenseMessage = e.Result;
                if (licenseMessage.MessageCode == LicenseMessageCodes.SuccessfulGetLicensingSystemType)
                {
                    LicensingSystemType licensingSystemType = (LicensingSystemType)licenseMessage.Content;
                    // Dongle support comes from CmDongle or CmDongleAndCmAct. CmAct support also
                    // needs the global CmAct mode, so a CmAct-only result with the mode off gives
                    // two false flags and fails.
                    IsCmDongleSchemaAvailable = licensingSystemType == LicensingSystemType.CmDongle || licensingSystemType == LicensingSystemType.CmDongleAndCmAct;
                    IsCmActSchemaAvailable = SiCGlobals.IsCmActModeEnabled && (licensingSystemType == LicensingSystemType.CmAct || licensingSystemType == LicensingSystemType.CmDongleAndCmAct);

                    if (IsCmDongleSchemaAvailable || IsCmActSchemaAvailable)
                    {
                        LicenseMessage = SiCResourceManager.GetResourceString(SiCResourceManager.SiEStringResource.MSG_License_Proof_OK);
                        SetProofLicenseSuccessful(true);
                    }
                    else
                    {
                        LicenseMessage = SiCResourceManager.GetResourceString(SiCResourceManager.SiEStringResource.MSG_LicenseKey_notvaild);
                        SetProofLicenseSuccessful(false);
                    }
                }
                else
                {
                    LicenseMessage = SiCResourceManager.GetResourceString(SiCResourceManager.SiEStringResource.MSG_LicenseKey_notvaild);
                    SetProofLicenseSuccessful(false);
                }
            }
            catch
            {
                LicenseMessage = SiCResourceManager.GetResourceString(SiCResourceManager.SiEStringResource.MSG_Strange_Error);
                SetProofLicenseSuccessful(false);
            }

            WaitSpinVisibility = Visibility.Collapsed;
            IsLicenseKeyTextEnabled = true;
        }

        /// <summary>
        /// Raised by NextCommand so the view can move to the next step.
        /// </summary>
        public event Action LicenseKeyNext;
        public event Action ProofLicenseSucc;
        public event Action ProofLicenseFail;
        /// <summary>
        /// Raised with the text box whenever a change leaves the key at any length other than 29.
        /// </summary>
        public event Action<TextBox> ProofLicenseLock;

        /// <summary>
        /// The command parameter is ignored.
        /// </summary>
        private void OnNextCommand(object sender)
        {
            LicenseKeyNext();
        }

        /// <summary>
        /// Hides a failure state left over when the box loads empty, then gives the box focus.
        /// Exceptions are swallowed so loading the view never fails here.
        /// </summary>
        private void TextBoxLoaded(object sender)
        {
            TextBox textBox = sender as TextBox;
            try
            {
                if (string.IsNullOrWhiteSpace(LicenseKeyText))
                {
                    IsProofLicenseFail = false;
                }

                if (textBox != null)
                {
                    textBox.Focus();
                }
            }
            catch
            { }
        }

        private void TxtLicenseKeyTextChanged(object sender)
        {
            // The length includes leading and trailing spaces, while the check itself sends the
            // trimmed text.
            int nchar = LicenseKeyText.Length;
            // A blank key or one shorter than 29 characters clears any result silently and empties
            // the message.
            if (LicenseKeyText.Trim() == "" || nchar < 29)
            {
                SetProofLicenseSuccessful(false, false);
                LicenseMessage = "";
            }

            // Any edit to a key that had passed with 29 or more characters drops the success state
            // without raising events and shows the not-valid message.
            if (IsProofLicenseSuccessful)
            {
                SetProofLicenseSuccessful(false, false);

                if (nchar < 29)
                {
                    LicenseMessage = "";
                }
                else
                {
                    LicenseMessage = SiCResourceManager.GetResourceString(SiCResourceManager.SiEStringResource.MSG_LicenseKey_notvaild);
                }
            }

            TextBox textBox = sender as TextBox;

            // True only when the last character is a dash, e.g. "ABCDE-" becomes "ABCDE" and the
            // caret is set one past the new end.
            if (LicenseKeyText.LastIndexOf('-') > -1 && LicenseKeyText.LastIndexOf('-') == LicenseKeyText.Length - 1)
            {
                LicenseKeyText = LicenseKeyText.Substring(0, LicenseKeyText.Length - 1);
                if (textBox != null)
                {
                    textBox.CaretIndex = LicenseKeyText.Length + 1;
                }
            }

            // Exactly 29 characters starts a check; 28 or 30 characters lock the box through
            // ProofLicenseLock instead.
            if (LicenseKeyText.Length == 29)
            {
                proofLicensekey();
            }
            else if (textBox != null)
            {
                ProofLicenseLock(textBox);   
            }
        }
        #endregion Events
    }
}
