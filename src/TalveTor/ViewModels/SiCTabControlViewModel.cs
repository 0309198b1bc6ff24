/*
 * Drives a tabbed activation wizard with six steps: introduction, connection, dongle, license key,
 * activation and dongle info. The constructor creates one view model per step. Events from those
 * models and from the shared dongle detection singleton decide which steps are enabled and which
 * tab is selected. Turning on the dongle, license or activation flag fires a change callback that,
 * when auto-connect is on, may jump to that step's tab. Tabs are found by climbing from
 * SelectedItem to its TabControl and matching each tab's inner content type, so SelectedItem must
 * already sit in the visual tree before any handler navigates. OnTabControlLoaded reads the
 * firmware settings, starts dongle detection and may start the connection check.
 */
using DALRONORDongle;
using System;
using System.Configuration;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using DALRONORAnalytics.Data;
using DALRONORCrypt;
using log4net;
using static TalveTor.SiCGlobals;
using System.Windows.Media;

namespace TalveTor.ViewModels
{
    /// <summary>
    /// Derives from DependencyObject so that every step flag and child model is a dependency
    /// property the view can bind to, with change callbacks where needed.
    /// </summary>
    public class SiCTabControlViewModel : DependencyObject
    {
        #region Commands
        /// <summary>
        /// Holds the current tab. It is both the bound selection and the starting point that
        /// SetTabItem and GetTabItem climb from to reach the TabControl.
        /// </summary>
        public static DependencyProperty SelectedItemProperty =
            DependencyProperty.Register("SelectedItem",
                typeof(TabItem), typeof(SiCTabControlViewModel),
                  new PropertyMetadata(null));

        /// <summary>
        /// Introduction and connection default to enabled, so the first two steps are open at
        /// start. The later steps default to disabled and carry change callbacks.
        /// </summary>
        public static DependencyProperty IsEnabledIntroductionProperty =
            DependencyProperty.Register("IsEnabledIntroduction",
                typeof(bool), typeof(SiCTabControlViewModel),
                  new PropertyMetadata(true));

        public static DependencyProperty IsEnabledConnectionProperty =
            DependencyProperty.Register("IsEnabledConnection",
                typeof(bool), typeof(SiCTabControlViewModel),
                  new PropertyMetadata(true));

        /// <summary>
        /// Defaults to false. The callback runs on every change in either direction and does
        /// nothing while the facelift flag is set.
        /// </summary>
        public static DependencyProperty IsEnabledDongleProperty =
            DependencyProperty.Register("IsEnabledDongle",
                typeof(bool), typeof(SiCTabControlViewModel),
                  new PropertyMetadata(false, OnIsEnabledDongleChanged));

        public static DependencyProperty IsEnabledLicenseProperty =
            DependencyProperty.Register("IsEnabledLicense",
                typeof(bool), typeof(SiCTabControlViewModel),
                  new PropertyMetadata(false, OnIsEnabledLicenseChanged));

        public static DependencyProperty IsEnabledActivationProperty =
            DependencyProperty.Register("IsEnabledActivation",
                typeof(bool), typeof(SiCTabControlViewModel),
                  new PropertyMetadata(false, OnIsEnabledActivationChanged));

        public static DependencyProperty IntroductionViewModelProperty =
            DependencyProperty.Register("IntroductionViewModel",
                typeof(SiCIntroductionViewModel), typeof(SiCTabControlViewModel));

        public static DependencyProperty ConnectionViewModelProperty =
            DependencyProperty.Register("ConnectionViewModel",
                typeof(SiCConnectionViewModel), typeof(SiCTabControlViewModel));

        public static DependencyProperty DongleViewModelProperty =
            DependencyProperty.Register("DongleViewModel",
                typeof(SiCDongleViewModel), typeof(SiCTabControlViewModel));

        public static DependencyProperty LicensekeyViewModelProperty =
            DependencyProperty.Register("LicensekeyViewModel",
                typeof(SiCLicensekeyViewModel), typeof(SiCTabControlViewModel));

        public static DependencyProperty ActivateViewModelProperty =
            DependencyProperty.Register("ActivateViewModel",
                typeof(SiCActivateViewModel), typeof(SiCTabControlViewModel));

        public static DependencyProperty DongleInfoViewModelProperty =
            DependencyProperty.Register("DongleInfoViewModel",
                typeof(SiCDongleInfoViewModel), typeof(SiCTabControlViewModel));

        /// <summary>
        /// Filled from the main window title when the tab control has loaded.
        /// </summary>
        public static DependencyProperty WindowTitleProperty =
            DependencyProperty.Register("WindowTitle",
                typeof(string), typeof(SiCTabControlViewModel));

        private ICommand _tabControlLoadedCommand;
        private ICommand _minimizeWindowCommand;
        private ICommand _closeWindowCommand;

        /// <summary>
        /// Backing instances built in the constructor. The handlers reach them through the
        /// dependency properties, which are set to these same objects.
        /// </summary>
        private SiCIntroductionViewModel   _introductionViewModel;
        private SiCConnectionViewModel  _connectionViewModel;
        private SiCDongleViewModel      _dongleViewModel;
        private SiCLicensekeyViewModel  _licensekeyViewModel;
        private SiCActivateViewModel    _activateViewModel;
        private SiCDongleInfoViewModel  _dongleInfoViewModel;

        public TabItem SelectedItem
        {
            get { return (TabItem)GetValue(SelectedItemProperty); }
            set { SetValue(SelectedItemProperty, value); }
        }

        public bool IsEnabledIntroduction
        {
            get { return (bool)GetValue(IsEnabledIntroductionProperty); }
            set { SetValue(IsEnabledIntroductionProperty, value); }
        }

        public bool IsEnabledConnection
        {
            get { return (bool)GetValue(IsEnabledConnectionProperty); }
            set { SetValue(IsEnabledConnectionProperty, value); }
        }

        public bool IsEnabledDongle
        {
            get { return (bool)GetValue(IsEnabledDongleProperty); }
            set { SetValue(IsEnabledDongleProperty, value); }
        }

        public bool IsEnabledLicense
        {
            get { return (bool)GetValue(IsEnabledLicenseProperty); }
            set { SetValue(IsEnabledLicenseProperty, value); }
        }

        public bool IsEnabledActivation
        {
            get { return (bool)GetValue(IsEnabledActivationProperty); }
            set { SetValue(IsEnabledActivationProperty, value); }
        }

        public SiCIntroductionViewModel IntroductionViewModel
        {
            get { return (SiCIntroductionViewModel)GetValue(IntroductionViewModelProperty); }
            set { SetValue(IntroductionViewModelProperty, value); }
        }

        public SiCConnectionViewModel ConnectionViewModel
        {
            get { return (SiCConnectionViewModel)GetValue(ConnectionViewModelProperty); }
            set { SetValue(ConnectionViewModelProperty, value); }
        }

        public SiCDongleViewModel DongleViewModel
        {
            get { return (SiCDongleViewModel)GetValue(DongleViewModelProperty); }
            set { SetValue(DongleViewModelProperty, value); }
        }

        public SiCLicensekeyViewModel LicensekeyViewModel
        {
            get { return (SiCLicensekeyViewModel)GetValue(LicensekeyViewModelProperty); }
            set { SetValue(LicensekeyViewModelProperty, value); }
        }

        public SiCActivateViewModel ActivateViewModel
        {
            get { return (SiCActivateViewModel)GetValue(ActivateViewModelProperty); }
            set { SetValue(ActivateViewModelProperty, value); }
        }

        public SiCDongleInfoViewModel DongleInfoViewModel
        {
            get { return (SiCDongleInfoViewModel)GetValue(DongleInfoViewModelProperty); }
            set { SetValue(DongleInfoViewModelProperty, value); }
        }

        public string WindowTitle
        {
            get { return (string)GetValue(WindowTitleProperty); }
            set { SetValue(WindowTitleProperty, value); }
        }

        /// <summary>
        /// False while facelift mode is on. Then the dongle tab is skipped, and the license and
        /// activation steps no longer require a proven dongle.
        /// </summary>
        private bool IsDongleStepAvailable
        {
            get { return !SiCGlobals.IsFaceliftActive; }
        }

        #endregion Commands

        #region Constructor
        /// <summary>
        /// Creates the step models, subscribes to their events, publishes them through the
        /// dependency properties, and gives both dongle-related models the shared detection
        /// singleton.
        /// </summary>
        public SiCTabControlViewModel()
        {
            // initialize all the stuff
            _introductionViewModel = new SiCIntroductionViewModel();
            _connectionViewModel = new SiCConnectionViewModel();
            _dongleViewModel = new SiCDongleViewModel();
            _licensekeyViewModel = new SiCLicensekeyViewModel();
            _activateViewModel = new SiCActivateViewModel();
            _dongleInfoViewModel = new SiCDongleInfoViewModel();

            #region event subscriptions
            _activateViewModel.InstLicSucc += Activate_InstLicSucc;

            _connectionViewModel.ConnectionCheckSucc += Connection_ConnectionCheckSucc;
            _connectionViewModel.ConnectionCheckFail += Connection_ConnectionCheckFail;

            _introductionViewModel.IntroductionNext += Introduction_IntroductionNext;

            _licensekeyViewModel.LicenseKeyNext += Licensekey_LicenseKeyNext;
            _licensekeyViewModel.ProofLicenseSucc += Licensekey_ProofLicenseSucc;
            _licensekeyViewModel.ProofLicenseLock += Licensekey_ProofLicenseLock;


            _dongleInfoViewModel.DisableTabs += DongleInfo_DisableTabs;
            _dongleInfoViewModel.EnableTabs += DongleInfo_EnableTabs;

            #endregion event subscriptions

            // link the models
            IntroductionViewModel = _introductionViewModel;
            ConnectionViewModel = _connectionViewModel;
            DongleViewModel = _dongleViewModel;
            LicensekeyViewModel = _licensekeyViewModel;
            ActivateViewModel = _activateViewModel;
            DongleInfoViewModel = _dongleInfoViewModel;

            // Both dongle models get the singleton, so they see the same detection state that the
            // handlers below query.
            DongleViewModel.DongleDetectionManager = SiCDongleDetectionManager.Instance;
            DongleInfoViewModel.DongleDetectionManager = SiCDongleDetectionManager.Instance;

            // The singleton's check and firmware events drive movement between the dongle, license
            // and dongle info tabs.
            SiCDongleDetectionManager.Instance.DongleCheckStart += Dongle_DongleCheckStart;
            SiCDongleDetectionManager.Instance.DongleCheckFail  += Dongle_DongleCheckFail;
            SiCDongleDetectionManager.Instance.DongleCheckSucc += Dongle_DongleCheckSucc;
            SiCDongleDetectionManager.Instance.doFirmwareUpdate += Dongle_DoFirmwareUpdate;
            SiCDongleDetectionManager.Instance.doAskFirmwareUpdate += Dongle_DoAskFirmwareUpdate;
            SiCDongleDetectionManager.Instance.doFirmwareWarning += Dongle_DoFirmwareUpdateWarning;

            //reinit licensekey
            _licensekeyViewModel.ProofLicenseFail += Licensekey_ProofLicenseFail;

            // initialize analytics
            SiCActivationAnalyticsManager analytics = SiCActivationAnalyticsManager.Instance;
            // Activation is recorded as not done only when the analytics manager is active.
            if (analytics.IsActive)
                analytics.AnalyticsData.activation_status = SiCActivationData.ActivationStatus.activation_not_done;
        }
        #endregion constructor

        #region commands
        public ICommand TabControlLoadedCommand
        {
            get
            {
                // Created on first access and cached, so each later read returns the same command.
                return _tabControlLoadedCommand ?? (_tabControlLoadedCommand = new SiCRelayCommand(param => OnTabControlLoaded(param)));
            }
        }

        public ICommand MinimizeWindowCommand
        {
            get
            {
                return _minimizeWindowCommand ?? (_minimizeWindowCommand = new SiCRelayCommand(param => MinimizeWindow(param)));
            }
        }

        public ICommand CloseWindowCommand
        {
            get
            {
                return _closeWindowCommand ?? (_closeWindowCommand = new SiCRelayCommand(param => CloseWindow(param)));
            }
        }
        #endregion commands

        #region OnIsEnabledChanged
        private static void OnIsEnabledDongleChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if(!SiCGlobals.IsFaceliftActive)
                NextTabItem(d, typeof(SiCDongleViewModel));
        }

        private static void OnIsEnabledLicenseChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            NextTabItem(d, typeof(SiCLicensekeyViewModel));
        }

        private static void OnIsEnabledActivationChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            NextTabItem(d, typeof(SiCActivateViewModel));
        }

        /// <summary>
        /// Ignores any object that is not this view model. Otherwise it looks up the tab holding
        /// the given step type and passes that tab on.
        /// </summary>
        private static void NextTabItem(DependencyObject d, Type type)
        {
            SiCTabControlViewModel myControl = d as SiCTabControlViewModel;

            if (myControl != null)
            {
                myControl.OnIsEnabledChanged(myControl.GetTabItem(type));
            }
        }

        private void OnIsEnabledChanged(object sender)
        {
            // autoConnect comes from SiCGlobals through the static using. While it is off, a
            // changed step flag never moves the selection.
            if (SiCGlobals.autoConnect)
            {
                TabItem ti = (TabItem)sender;

                // Selects the tab only when that tab reports enabled and has content, so turning a
                // flag off does not jump to its tab.
                if (ti.IsEnabled && ti.Content != null)
                    this.SelectedItem = ti;
            }
        }
        #endregion OnIsEnabledChanged

        #region Minimize
        private void MinimizeWindow(object sender)
        {
            Application.Current.MainWindow.WindowState = WindowState.Minimized;
        }
        #endregion Minimize

        #region Close
        private void CloseWindow(object sender)
        {
            Application.Current.MainWindow.Close();
        }
        #endregion Close

        #region EventHandlers
        /// <summary>
        /// Runs after a license install. Dongle info is refreshed in both outcomes, but the typed
        /// key is cleared only on success. Then the container used for activation is preselected
        /// and the dongle info tab is shown.
        /// </summary>
        private void Activate_InstLicSucc(bool activationSuccessful)
        {
            this.DongleInfoViewModel.RefreshDongleInfo();
            if(activationSuccessful)
                this.LicensekeyViewModel.LicenseKeyText = String.Empty;
            DongleInfoViewModel.SetSelectedContainer(ActivateViewModel.ActivateMethodModel.GetActivationContainer());
            SetTabItem(typeof(SiCDongleInfoViewModel));
        }

        /// <summary>
        /// The status text is refreshed as soon as a dongle check begins.
        /// </summary>
        private void Dongle_DongleCheckStart()
        {
            UpdateDongleStatusText();
        }

        /// <summary>
        /// Fills the info first. It falls back to the dongle tab only when the connection is
        /// proven, the dongle step is enabled, the user is on the license or activation tab, and
        /// the dongle step is available. Example: on the activation tab with facelift off, a failed
        /// check disables license and activation and selects the dongle tab. With facelift on,
        /// nothing moves.
        /// </summary>
        private void Dongle_DongleCheckFail()
        {
            DongleInfoViewModel.FillDongleInfo();
            ActivateViewModel.FillInfos();
            
            if (ConnectionViewModel.IsProofConnectionSuccessful && IsEnabledDongle &&                            // if the connection is established and the donglestep was enabled before
                (SelectedItem == GetTabItem(typeof(SiCLicensekeyViewModel)) || SelectedItem == GetTabItem(typeof(SiCActivateViewModel))) && // and the license or the activation page was seen before
                IsDongleStepAvailable) // and it's a dongle suitable scenario
            {
                // reset the license step
                this.IsEnabledLicense = false;
                this.IsEnabledActivation = false;

                // set the selected dongle item
                SetTabItem(typeof(SiCDongleViewModel));
            }
        }

        private void Dongle_DongleCheckSucc()
        {
            DongleInfoViewModel.FillDongleInfo();
            ActivateViewModel.FillInfos();
            // Continue on the warning is allowed only when exactly one dongle is detected, so two
            // dongles give false.
            DongleInfoViewModel.ButtonWarningContinueIsEnabled = SiCDongleDetectionManager.Instance.Dongles.Count == 1;

            // if the dongle tab was selected and the dongle page has been finished
            if (this.SelectedItem == GetTabItem(typeof(SiCDongleViewModel)) && IsEnabledDongle &&
                SiCDongleDetectionManager.Instance.IsProofDongleSuccessful && IsDongleStepAvailable)
            {
                // autoselect the licensekey tab
                this.IsEnabledLicense = true;
                SetTabItem(typeof(SiCLicensekeyViewModel));
            }
        }

        /// <summary>
        /// The auto-update text and the dongle info tab are shown before the update starts.
        /// </summary>
        private void Dongle_DoAskFirmwareUpdate()
        {
            DongleInfoViewModel.TextAutoUpdateVisibility = Visibility.Visible;
            SetTabItem(typeof(SiCDongleInfoViewModel));
            DongleInfoViewModel.StartFirmwareUpdate();
        }
        private void Dongle_DoFirmwareUpdate()
        {
            // Every step is disabled first, so the wizard stays on the dongle info tab while the
            // firmware update runs.
            DongleInfo_DisableTabs();
            SetTabItem(typeof(SiCDongleInfoViewModel));
            DongleInfoViewModel.DoFirmwareUpdate();
        }

        private void Dongle_DoFirmwareUpdateWarning()
        {
            SetTabItem(typeof(SiCDongleInfoViewModel));
            DongleInfoViewModel.WarnFirmwareUpdate();
        }

        private void UpdateDongleStatusText()
        {
            DongleInfoViewModel.SetActivationText();
        }

        /// <summary>
        /// isFirmwareUpdateProcessing comes from SiCGlobals. Without a dongle step, a completed
        /// firmware state leads straight to the license tab. With a dongle step, a proven and
        /// enabled dongle also leads to the license tab; otherwise a completed firmware state
        /// enables and selects the dongle tab.
        /// </summary>
        private void Connection_ConnectionCheckSucc()
        {
            if (!IsDongleStepAvailable)
            {
                if (SiCDongleDetectionManager.Instance.IsFirmwareUpdateComplete && !isFirmwareUpdateProcessing)
                {
                    // activate the licensekey tab
                    this.IsEnabledLicense = true;

                    // set the license tab as selected item
                    SetTabItem(typeof(SiCLicensekeyViewModel));
                }
                else if (DongleViewModel.DongleDetectionManager.IsFirmwareUpdateComplete && !isFirmwareUpdateProcessing)
                {
                    // activate the dongle tab
                    this.IsEnabledDongle = true;

                    // set the license tab as selected item
                    SetTabItem(typeof(SiCLicensekeyViewModel));
                }
            }
            else
            {
                if (SiCDongleDetectionManager.Instance.IsProofDongleSuccessful && IsEnabledDongle)
                {
                    // activate the licensekey tab
                    this.IsEnabledLicense = true;

                    // set the license tab as selected item
                    SetTabItem(typeof(SiCLicensekeyViewModel));
                }
                else if (DongleViewModel.DongleDetectionManager.IsFirmwareUpdateComplete && !isFirmwareUpdateProcessing)
                {
                    // activate the dongle tab
                    this.IsEnabledDongle = true;

                    // set the dongle tab as selected item
                    SetTabItem(typeof(SiCDongleViewModel));
                }
            }
        }

        /// <summary>
        /// A failed connection closes the dongle and license steps and returns to the connection
        /// tab. The activation flag is left unchanged.
        /// </summary>
        private void Connection_ConnectionCheckFail()
        {
            // reset the license 
            this.IsEnabledLicense = false;
            this.IsEnabledDongle = false;

            // set the connection tab as selected item
            SetTabItem(typeof(SiCConnectionViewModel));
        }

        /// <summary>
        /// Moving past the introduction only changes the selection; no flag is touched.
        /// </summary>
        private void Introduction_IntroductionNext()
        {
            // set the connection tab as selected item
            SetTabItem(typeof(SiCConnectionViewModel));
        }

        /// <summary>
        /// Advances only when a successful license proof has already unlocked activation.
        /// </summary>
        private void Licensekey_LicenseKeyNext()
        {
            if (IsEnabledActivation)
                // set the activation tab as selected item
                SetTabItem(typeof(SiCActivateViewModel));
        }

        private void Licensekey_ProofLicenseSucc()
        {
            // Unlocks activation only when the proof holds and no firmware update is running. With
            // auto-connect on, setting the flag can already select the activation tab through its
            // callback, and the explicit SetTabItem below covers the case without auto-connect.
            if (this.LicensekeyViewModel.IsProofLicenseSuccessful && !isFirmwareUpdateProcessing)
            {
                IsEnabledActivation = true;

                // set infos
                SetInfos();

                // a click on the done button emulates the Licensekey_LicenseKeyNext
                SetTabItem(typeof(SiCActivateViewModel));
            }
        }

        /// <summary>
        /// A failed proof closes the activation step and returns to the license tab.
        /// </summary>
        private void Licensekey_ProofLicenseFail()
        {
            // reset the activate step
            this.IsEnabledActivation = false;

            // set the license tab as selected item
            SetTabItem(typeof(SiCLicensekeyViewModel));

            // When an activation method model exists, it is told the license changed, with both
            // schema flags false.
            if (ActivateViewModel.ActivateMethodModel != null)
                ActivateViewModel.OnLicenseChanged(false, false);
        }

        /// <summary>
        /// SetInfos raises this with true when the key to activate is not blank. A null, empty or
        /// whitespace key gives false.
        /// </summary>
        public event Action<bool> LicensekeyActivateHasText;
        
        private void Licensekey_ProofLicenseLock(TextBox tb)
        {
            this.IsEnabledActivation = false;

            // set the license tab as selected item
            SetTabItem(typeof(SiCLicensekeyViewModel));
            
            // Forces a layout pass so the box on the newly selected license tab is measured before
            // focus is requested.
            tb.UpdateLayout();
            tb.Focus();
        }

        /// <summary>
        /// Copies the key and product info from the license step to the activation step, then tells
        /// it which dongle and activation schemas the key offers.
        /// </summary>
        private void SetInfos()
        {
            ActivateViewModel.Licensekey = LicensekeyViewModel.Licensekey;
            ActivateViewModel.ProductTicketInfo = LicensekeyViewModel.ProductTicketInfo;
            ActivateViewModel.OnLicenseChanged(LicensekeyViewModel.IsCmDongleSchemaAvailable, LicensekeyViewModel.IsCmActSchemaAvailable);

            if (String.IsNullOrWhiteSpace(ActivateViewModel.LicensekeyToActivate))
                LicensekeyActivateHasText(false);
            else
                LicensekeyActivateHasText(true);
        }

        /// <summary>
        /// Clears every step flag and the activate button, and pins the selection to the dongle
        /// info tab.
        /// </summary>
        private void DongleInfo_DisableTabs()
        {
            ActivateViewModel.IsActivateEnabled = false;
            IsEnabledActivation = false;
            IsEnabledConnection = false;
            IsEnabledDongle = false;
            IsEnabledIntroduction = false;
            IsEnabledLicense = false;
            SetTabItem(typeof(SiCDongleInfoViewModel));
        }

        /// <summary>
        /// Each flag is recomputed from the proofs rather than restored. Example: connection and
        /// license proven, no dongle proof, facelift on gives activation, dongle and license all
        /// true. With facelift off, license and activation stay false until the dongle is proven.
        /// </summary>
        private void DongleInfo_EnableTabs()
        {
            ActivateViewModel.IsActivateEnabled = true;
            IsEnabledActivation = ConnectionViewModel.IsProofConnectionSuccessful && LicensekeyViewModel.IsProofLicenseSuccessful &&
                                    (SiCDongleDetectionManager.Instance.IsProofDongleSuccessful || !IsDongleStepAvailable);
            IsEnabledConnection = true;
            IsEnabledDongle     = ConnectionViewModel.IsProofConnectionSuccessful;
            IsEnabledIntroduction = true;
            IsEnabledLicense    = ConnectionViewModel.IsProofConnectionSuccessful &&
                                    (SiCDongleDetectionManager.Instance.IsProofDongleSuccessful || !IsDongleStepAvailable);
            SetTabItem(typeof(SiCDongleInfoViewModel));
        }
        #endregion EventHandlers

        #region helpers
        /// <summary>
        /// Needs SelectedItem to already sit inside a TabControl. A tab matches when its content is
        /// a ContentControl whose content has exactly the given type. The first match wins, and
        /// with no match the selection stays as it was.
        /// </summary>
        private void SetTabItem(Type typeToSelect)
        {
            TabControl tb = FindAncestor<TabControl>(SelectedItem);
            foreach (TabItem ti in tb.Items)
            {
                if ((ti.Content as ContentControl)?.Content.GetType() == typeToSelect)
                {
                    this.SelectedItem = ti;
                    return;
                }
            }
        }

        /// <summary>
        /// Uses the same lookup as SetTabItem but returns the tab, or null when no tab matches.
        /// </summary>
        private TabItem GetTabItem(Type itemType)
        {
            TabControl tb = FindAncestor<TabControl>(SelectedItem);
            foreach (TabItem ti in tb.Items)
            {
                if ((ti.Content as ContentControl)?.Content.GetType() == itemType)
                {
                    return ti;
                }
            }

            return null;
        }

        private void OnTabControlLoaded(object sender)
        {
            // get minimum firmware version
            try
            {
                // A missing or malformed setting throws. The catch then resets both values to
                // version 1.0 and no auto start, even if the version itself had parsed. The flag
                // comparison ignores case, so "True" also counts.
                SiCGlobals.firmwareToCheck = new Version(ConfigurationManager.AppSettings["MinFirmwareVersion"]);
                SiCGlobals.doAutoStartFirmwareUpdate = ConfigurationManager.AppSettings["AutoStartFirmwareUpdate"].ToLower() == "true";
            }
            catch
            {
                SiCGlobals.firmwareToCheck = new Version(1, 0);
                SiCGlobals.doAutoStartFirmwareUpdate = false;
            }

            // start detection with startup firmware query
            SiCDongleDetectionManager.Instance.IsFirmwareUpdateComplete = true;
            // The flag is marked complete before detection starts. This lets a successful
            // connection check unlock the next tab before any update has run.
            SiCDongleDetectionManager.Instance.StartDongleDetection(false);  

            // auto connect
            if (autoConnect)
            {
                // With auto-connect on, the connection tab is selected and its check is started
                // right away.
                SetTabItem(typeof(SiCConnectionViewModel));
                ConnectionViewModel.CheckConnection(this);
            }
            WindowTitle = Application.Current.MainWindow.Title;
        }

        /// <summary>
        /// Starts from the parent, so the object passed in is never returned itself. Returns null
        /// when no ancestor of type T exists.
        /// </summary>
        public static T FindAncestor<T> (DependencyObject dependencyObject) where T : class
        {
            DependencyObject target = dependencyObject;
            do
            {
                target = System.Windows.Media.VisualTreeHelper.GetParent(target);
            }
            while (target != null && !(target is T));

            return target as T;
        }
        #endregion helpers
    }
}
