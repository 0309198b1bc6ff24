/*
 * Drives license-key activation against a WCF license service and a local dongle container, as a
 * WPF view-model base whose dependency properties feed the activation view. ActivateLicenseAsync
 * blocks re-entry, then runs DoActivateLicense on a worker thread. That method asks the service
 * for firm codes and sorts them so codes matching the container kind come first. It then tries
 * each code in turn, requesting a package and installing it on the container, and falls back to a
 * downloaded context when installation fails. Worker-thread code reaches properties and analytics
 * only through Dispatcher.Invoke. After success the context is uploaded asynchronously and the
 * result lands in UploadContextCompleted, which InitLicenseClient hooks up when it creates or
 * rebuilds the client.
 */
using TalveTor.NASWSLicense;
using DALRONORAnalytics;
using DALRONORAnalytics.Data;
using DALRONORCommonResources;
using DALRONORCrypt;
using DALRONORDongle;
using SiSActivation.Logging;
using System;
using System.Reflection;
using System.Security.Cryptography;
using System.ServiceModel;
using System.Threading.Tasks;
using System.Windows;
using Visibility = System.Windows.Visibility;
using ActivationStatus = DALRONORAnalytics.Data.SiCActivationData.ActivationStatus;

namespace TalveTor.ViewModels
{
    /// <summary>
    /// Deriving from DependencyObject ties every registered property to the creating thread, which
    /// is why DoActivateLicense and its helpers read and write them only through Dispatcher.Invoke.
    /// </summary>
    public abstract class SiCActivateMethodBaseViewModel : DependencyObject
    {
        /// <summary>
        /// Shared service client used by every call below. InitLicenseClient replaces it when it is
        /// null, closing, closed or faulted, and moves the upload-completed handler and the
        /// subclass's handlers to the new instance.
        /// </summary>
        protected SiASWSILicenseClient license;
        /// <summary>
        /// One logger shared by all instances, named after this declaring type; every log call
        /// below checks isLogOn first.
        /// </summary>
        private static readonly SiCClassLogger log = new SiCClassLogger(MethodBase.GetCurrentMethod().DeclaringType);

        #region Constructor

        /// <summary>
        /// The client is created here, so the subclass's OnRegisterLicenseServiceEvents runs inside
        /// the base constructor, before the derived constructor body. Overrides can rely on derived
        /// field initialisers but not on anything the derived constructor sets.
        /// </summary>
        public SiCActivateMethodBaseViewModel()
        {
            InitLicenseClient();
            IsImgOK = false;

            // The initial prompt comes from the application's resource dictionaries; FindResource
            // throws if the key is not defined, which makes construction fail.
            ActivationResult = Application.Current.FindResource("IDS_Activation_PressActivate").ToString();
        }
        #endregion

        #region Properties

        /// <summary>
        /// Read by the worker thread once per run through the dispatcher, and used only for the
        /// analytics records.
        /// </summary>
        public static DependencyProperty ProductTicketInfoToActivateProperty = DependencyProperty.Register("ProductTicketInfoToActivate", typeof(string), typeof(SiCActivateMethodBaseViewModel));
        public string ProductTicketInfoToActivate
        {
            get { return (string)GetValue(ProductTicketInfoToActivateProperty); }
            set { SetValue(ProductTicketInfoToActivateProperty, value); }
        }

        /// <summary>
        /// Read once when a run starts, so editing it during a run does not change the key being
        /// activated.
        /// </summary>
        public static DependencyProperty LicensekeyToActivateProperty = DependencyProperty.Register("LicensekeyToActivate", typeof(string), typeof(SiCActivateMethodBaseViewModel));
        public string LicensekeyToActivate
        {
            get { return (string)GetValue(LicensekeyToActivateProperty); }
            set { SetValue(LicensekeyToActivateProperty, value); }
        }

        /// <summary>
        /// User-facing status text: cleared at the start of a run, set to the download text while
        /// each key request is pending, then set to the final message.
        /// </summary>
        public static DependencyProperty ActivationResultProperty = DependencyProperty.Register("ActivationResult", typeof(string), typeof(SiCActivateMethodBaseViewModel));
        public string ActivationResult
        {
            get { return (string)GetValue(ActivationResultProperty); }
            set { SetValue(ActivationResultProperty, value); }
        }

        /// <summary>
        /// Defaults to Collapsed so the spinner stays hidden until EnterProcessState shows it.
        /// </summary>
        public static DependencyProperty WaitSpinVisibilityProperty = DependencyProperty.Register("WaitSpinVisibility", typeof(Visibility), typeof(SiCActivateMethodBaseViewModel), new PropertyMetadata(Visibility.Collapsed));
        public Visibility WaitSpinVisibility
        {
            get { return (Visibility)GetValue(WaitSpinVisibilityProperty); }
            set { SetValue(WaitSpinVisibilityProperty, value); }
        }

        public static DependencyProperty IsImgOKProperty = DependencyProperty.Register("IsImgOK", typeof(bool), typeof(SiCActivateMethodBaseViewModel));
        public bool IsImgOK
        {
            get { return (bool)GetValue(IsImgOKProperty); }
            set { SetValue(IsImgOKProperty, value); }
        }

        public static DependencyProperty IsButtonActivateLicenseEnabledProperty = DependencyProperty.Register("IsButtonActivateLicenseEnabled", typeof(bool), typeof(SiCActivateMethodBaseViewModel));
        public bool IsButtonActivateLicenseEnabled
        {
            get { return (bool)GetValue(IsButtonActivateLicenseEnabledProperty); }
            set { SetValue(IsButtonActivateLicenseEnabledProperty, value); }
        }

        /// <summary>
        /// Re-entry guard checked at the top of ActivateLicenseAsync; only EnterProcessState and
        /// LeaveProcessState change it here.
        /// </summary>
        public static DependencyProperty IsInProcessProperty = DependencyProperty.Register("IsInProcess", typeof(bool), typeof(SiCActivateMethodBaseViewModel));
        public bool IsInProcess
        {
            get { return (bool)GetValue(IsInProcessProperty); }
            set { SetValue(IsInProcessProperty, value); }
        }

        /// <summary>
        /// Invoked after a successful installation. FailAction runs on a reported failure or
        /// missing preconditions, but not when an exception reaches the catch in
        /// ActivateLicenseAsync.
        /// </summary>
        public Action SuccessAction { get; set; }
        public Action FailAction { get; set; }
        /// <summary>
        /// Receives true when a run starts and false when it ends.
        /// </summary>
        public Action<bool> ActivationProcessStateChangedAction { get; set; }
        #endregion

        public event Action<bool> ProgressStateChanged;
        public event Action<bool> ActivationEnabledStateChanged;

        #region Methods
        /// <summary>
        /// Called from the constructor, before each run and after errors. A client in the Created,
        /// Opening or Opened state is kept as it is. Handlers are removed from the old instance
        /// before it is dropped, so it no longer calls into this view model. Any exception during
        /// the swap is discarded, leaving license as whatever was last assigned.
        /// </summary>
        protected void InitLicenseClient()
        {
            try
            {
                if (license == null || license.State == CommunicationState.Closed || license.State == CommunicationState.Faulted || license.State == CommunicationState.Closing)
                {
                    if (license != null)
                    {
                        license.UploadContextCompleted -= UploadContextCompleted;
                        OnUnRegisterLicenseServiceEvents();
                    }

                    license = new SiASWSILicenseClient();

                    license.UploadContextCompleted += UploadContextCompleted;
                    OnRegisterLicenseServiceEvents();
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// The activation of the licensekey.
        /// </summary>
        public async Task ActivateLicenseAsync()
        {
            // EnterProcessState sets IsInProcess before the first await, so a second call made
            // while a run is awaiting returns here without doing anything.
            if (IsInProcess)
            {
                return;
            }

            InitLicenseClient();
            EnterProcessState();
            IsButtonActivateLicenseEnabled = false;
            // Marked as soon as a run passes the guard, whatever its outcome.
            SiCGlobals.isActivationDone = true;
            ActivationResult = string.Empty;

            SiCActivationAnalyticsManager analytics = SiCActivationAnalyticsManager.Instance;
            if (analytics.IsActive)
            {
                // Counts every attempt that passes the guard, including those that stop on invalid
                // preconditions.
                analytics.AnalyticsData.IncrementActivationCount();
            }

            try
            {
                SiCASDongle activationContainer = GetActivationContainer();
                string licenseKey = LicensekeyToActivate;
                // Both the container and the key must be non-null. An empty key string still
                // passes this check and is sent to the service.
                if (activationContainer != null && licenseKey != null)
                {
                    string resultMessage = string.Empty;
                    // The blocking service and dongle calls run on a pool thread. resultMessage is
                    // a captured local that the worker writes before the task completes, so
                    // reading it after the await sees the final value. Any exception thrown by the
                    // worker surfaces at the await and lands in the catch below.
                    ActivationSuccessInfo success = await Task.Run(() => DoActivateLicense(activationContainer, licenseKey, out resultMessage));
                    ActivationResult = resultMessage;

                    if (success.Success)
                    {
                        // Starts the upload without waiting for it; its outcome only reaches
                        // UploadContextCompleted.
                        UploadContextAsync(success.LicenseKey, success.Firmcode, success.ActivationContainer);
                        SiCGlobals.isActivationSuccessful = true;
                        SuccessAction?.Invoke();
                    }
                    else
                    {
                        FailAction?.Invoke();
                    }
                }
                else
                {
                    LeaveProcessState();
                    IsButtonActivateLicenseEnabled = true;

                    if (log.isLogOn)
                    {
                        // A present container means the key was null, which is reported as invalid
                        // preconditions; otherwise the container itself is missing.
                        if (activationContainer != null)
                        {
                            log.Log.ErrorFormat(SiCResourceManager.GetResourceString(SiCResourceManager.SiEStringResource.IDS_Activation_Error_IvalidPreconditions));
                        }
                        else
                        {
                            log.Log.ErrorFormat(SiCResourceManager.GetResourceString(SiCResourceManager.SiEStringResource.IDS_Activation_Error_NoContainer));
                        }
                    }

                    if (analytics.IsActive && activationContainer != null)
                    {
                        analytics.RefreshDongleDeviceAnalytics(activationContainer, "Invalid preconditions", ActivationStatus.ActivationError);
                    }

                    ActivationResult = SiCResourceManager.GetResourceString(SiCResourceManager.SiEStringResource.IDS_Activation_Fail);
                    FailAction?.Invoke();
                }
            }
            catch (Exception exc)
            {
                // The client is rebuilt because the failure may have left it faulted, so the next
                // attempt starts with a usable channel.
                InitLicenseClient();

                if (log.isLogOn)
                {
                    log.Log.ErrorFormat(SiCResourceManager.GetResourceString(SiCResourceManager.SiEStringResource.IDS_Error_While_Trying_To_ActivateKey) + Environment.NewLine + exc.Message);
                }

                if (analytics.IsActive)
                {
                    analytics.RefreshDongleDeviceAnalytics(null, "No valid container", ActivationStatus.ActivationError);
                }

                ActivationResult = SiCResourceManager.GetResourceString(SiCResourceManager.SiEStringResource.IDS_Activation_Fail);
            }
            finally
            {
                // Runs on every path after the guard, so IsInProcess is cleared and the button
                // re-enabled even when activation throws.
                LeaveProcessState();
                IsButtonActivateLicenseEnabled = true;
            }
        }

        /// <summary>
        /// Runs on a pool thread. It returns a success record for the first firm code whose package
        /// installs. Otherwise it returns Success false, with resultMessage holding the last
        /// attempt's message or the generic failure text.
        /// </summary>
        private ActivationSuccessInfo DoActivateLicense(SiCASDongle activationContainer, string licenseKey, out string resultMessage)
        {
            resultMessage = string.Empty;

            // The property belongs to the UI thread, so it is read once through the dispatcher and
            // kept for the analytics calls below.
            string productTicketInfoToActivate = Dispatcher.Invoke(() => ProductTicketInfoToActivate);

            // Every service call in this class sends the key encrypted with the shared activation
            // password, and each call blocks this worker thread.
            LicenseMessage firmCodeMessage = license.GetFirmCodes(SiCASCrypt.EncryptString(licenseKey, SiCGlobals.activationKeyPassWord));
            // Continues when the service returns content with the success code, or whenever
            // SiCGlobals.isActivateOK is set, whatever the reply.
            if ((firmCodeMessage.Content != null && firmCodeMessage.MessageCode == LicenseMessageCodes.SuccessfulGetFirmCodes) || SiCGlobals.isActivateOK)
            {
                if (SiCActivationAnalyticsManager.Instance.IsActive)
                {
                    RefreshDongleDeviceAnalyticsOnUIThread(activationContainer, "Package request", ActivationStatus.GetPackageRequest);
                }

                // The cast throws if Content holds anything other than a long array; that
                // exception ends the run through the catch in ActivateLicenseAsync.
                long[] firmcodes = (long[])firmCodeMessage.Content;

                // With isActivateOK set and no codes returned, a one-entry array is substituted so
                // the loop below runs once.
                if (firmcodes == null && SiCGlobals.isActivateOK)
                {
                    firmcodes = new long[] { 1234 };
                }

                string currentResultMessage = string.Empty;
                // An empty array skips the loop. resultMessage then stays empty, so
                // ActivationResult is cleared and FailAction runs.
                if (firmcodes != null && firmcodes.Length >= 1)
                {
                    if (firmcodes.Length > 1)
                    {
                        SortFirmcodesByContainerType(firmcodes, activationContainer);
                    }

                    // Codes are tried in order, stopping at the first success, and each failure
                    // overwrites currentResultMessage. Example: with codes X then Y, where X fails
                    // with the max-count text and Y with the generic failure text, the user sees
                    // the generic failure text.
                    for (int i = 0; i < firmcodes.Length; ++i)
                    {
                        long firmCode = firmcodes[i];
                        Dispatcher.Invoke(() => ActivationResult = SiCResourceManager.GetResourceString(SiCResourceManager.SiEStringResource.IDS_Activation_Download));
                        // Exceptions from the request are not caught in this loop, so a service
                        // fault stops the remaining codes and propagates to ActivateLicenseAsync.
                        SiCActivateKeyRequestResult message = InvokeActivateKey(licenseKey, firmCode, activationContainer);
                        Dispatcher.Invoke(() => ActivationResult = string.Empty);
                        bool success = ProcessActivationResultMessage(message, licenseKey, firmCode, activationContainer, out currentResultMessage);

                        if (success)
                        {
                            if (SiCActivationAnalyticsManager.Instance.IsActive)
                            {
                                SiCActivationAnalyticsManager.Instance.AnalyticsData.status_report = "Success";
                                // Records the key and product ticket against the container once
                                // the package is installed.
                                RefreshDongleDeviceAnalyticsOnUIThread(licenseKey, productTicketInfoToActivate, activationContainer);
                            }
                            return new ActivationSuccessInfo()
                            {
                                Success = true,
                                LicenseKey = licenseKey,
                                ActivationContainer = activationContainer,
                                Firmcode = firmCode
                            };
                        }
                    }
                }

                // Reached only when no code succeeded.
                resultMessage = currentResultMessage;
            }
            else
            {
                if (log.isLogOn)
                {
                    // Separates a reply with no content from a reply carrying an unexpected code,
                    // so the log shows which of the two happened.
                    if (firmCodeMessage.Content == null)
                    {
                        log.Log.ErrorFormat(SiCResourceManager.GetResourceString(SiCResourceManager.SiEStringResource.IDS_Error_While_Trying_To_GetFirmCodes) + " FirmCodeMessage.Content == null");
                    }
                    else
                    {
                        log.Log.ErrorFormat(SiCResourceManager.GetResourceString(SiCResourceManager.SiEStringResource.IDS_Error_While_Trying_To_GetFirmCodes) + " " + firmCodeMessage.MessageCode);
                    }
                }

                if (SiCActivationAnalyticsManager.Instance.IsActive)
                {
                    SiCActivationAnalyticsManager.Instance.AnalyticsData.token.name = productTicketInfoToActivate;
                    RefreshDongleDeviceAnalyticsOnUIThread(activationContainer, "Activation error 0x" + firmCodeMessage.MessageCode, ActivationStatus.ActivationFailed);
                }

                resultMessage = SiCResourceManager.GetResourceString(SiCResourceManager.SiEStringResource.IDS_Activation_Fail);
            }

            return new ActivationSuccessInfo() { Success = false };
        }

        /// <summary>
        /// The container id array holds the single firm code as a uint. Convert.ToUInt32 throws
        /// OverflowException for negative values or values above uint.MaxValue, which ends the run
        /// through ActivateLicenseAsync's catch.
        /// </summary>
        private SiCActivateKeyRequestResult InvokeActivateKey(string licenseKey, long firmCode, SiCASDongle container)
        {
            string containerSerial = container.CompoundSerial;
            uint[] containerIdArray = new uint[] { System.Convert.ToUInt32(firmCode) };

            // The ActivateKey2 variant also sends the container's encrypted compound serial; both
            // variants send the encrypted file buffer for this firm code.
            if (SiCGlobals.IsCmActModeEnabled)
            {
                LicenseMessage message = license.ActivateKey2(
                    SiCASCrypt.EncryptString(licenseKey, SiCGlobals.activationKeyPassWord),
                    SiCASCrypt.EncryptString(container.getFileBuffer(containerIdArray), SiCGlobals.activationKeyPassWord),
                    firmCode,
                    SiCASCrypt.EncryptString(containerSerial, SiCGlobals.activationKeyPassWord));
                // Content is cast to string and stays encrypted until
                // ProcessActivationResultMessage decrypts it.
                return new SiCActivateKeyRequestResult(message.MessageCode, (string)message.Content);
            }
            else
            {
                LicenseMessage message = license.ActivateKey(
                    SiCASCrypt.EncryptString(licenseKey, SiCGlobals.activationKeyPassWord),
                    SiCASCrypt.EncryptString(container.getFileBuffer(containerIdArray), SiCGlobals.activationKeyPassWord),
                    firmCode);
                return new SiCActivateKeyRequestResult(message.MessageCode, (string)message.Content);
            }
        }

        /// <summary>
        /// Turns a service reply into an installed package. There are three reply cases: activation
        /// success, which leads to an install with a download-context fallback, max license count
        /// reached, and any other code. Exceptions are caught here and reported as failure, so the
        /// caller's loop moves on to the next firm code.
        /// </summary>
        private bool ProcessActivationResultMessage(SiCActivateKeyRequestResult message, string licenseKey, long firmCode, SiCASDongle container, out string resultMessage)
        {
            bool success = false;
            resultMessage = string.Empty;

            try
            {
                if (SiCActivationAnalyticsManager.Instance.IsActive)
                {
                    RefreshDongleDeviceAnalyticsOnUIThread(null, "Package ready for installation", ActivationStatus.GetPackageReady);
                }

                // Despite its name, message.Success holds the service's message code, not a
                // boolean.
                if (message.Success == LicenseMessageCodes.SuccessfulActivation || SiCGlobals.isActivateOK)
                {
                    if (SiCActivationAnalyticsManager.Instance.IsActive)
                    {
                        RefreshDongleDeviceAnalyticsOnUIThread(null, "Package installation started", ActivationStatus.InstallPackageInProgress);
                    }

                    // The || short-circuits: with isActivateOK set, the package is neither
                    // decrypted nor written to the container. A false return from doActivateKey
                    // triggers the download fallback.
                    if (SiCGlobals.isActivateOK || container.doActivateKey(SiCASCrypt.DecryptString(message.Content, SiCGlobals.activationKeyPassWord)))
                    {
                        success = true;

                        if (SiCActivationAnalyticsManager.Instance.IsActive)
                        {
                            RefreshDongleDeviceAnalyticsOnUIThread(null, "Package installed", ActivationStatus.InstallPackageSuccess);
                            SiCActivationAnalyticsManager.Instance.CollectAnalyticsData(true);
                        }
                    }
                    else
                    {
                        //fail to activate - try to download context file
                        try
                        {
                            // Any exception from the download or its processing is discarded,
                            // leaving success false and resultMessage empty.
                            LicenseMessage responseMsg = license.DownloadActivateContext(SiCASCrypt.EncryptString(licenseKey, SiCGlobals.activationKeyPassWord));
                            SiCDownloadContextRequestResult downloadContextResult = new SiCDownloadContextRequestResult(responseMsg.MessageCode, (string)responseMsg.Content);
                            success = ProcessDownloadContextResultMessage(downloadContextResult, licenseKey, firmCode, container, out resultMessage);
                        }
                        catch
                        {
                        }

                        // Reported after the fallback attempt, whether that attempt succeeded or
                        // not.
                        if (SiCActivationAnalyticsManager.Instance.IsActive)
                        {
                            RefreshDongleDeviceAnalyticsOnUIThread(null, "Package downloaded", ActivationStatus.InstallPackageSuccess);
                        }
                    }
                }
                else if (message.Success == LicenseMessageCodes.ExceptionMaxLicenseCountReached)
                {
                    if (SiCActivationAnalyticsManager.Instance.IsActive)
                    {
                        RefreshDongleDeviceAnalyticsOnUIThread(null, "Max license count reached", ActivationStatus.ActivationFailed);
                    }

                    // The max-count case gets its own message, so the user can tell it apart from
                    // a generic failure.
                    resultMessage = SiCResourceManager.GetResourceString(SiCResourceManager.SiEStringResource.IDS_Activation_Error_MaxLicenseCountReached);
                }
                else
                {
                    if (log.isLogOn)
                    {
                        log.Log.ErrorFormat(SiCResourceManager.GetResourceString(SiCResourceManager.SiEStringResource.IDS_Activation_Error_IvalidPreconditions));
                    }

                    if (SiCActivationAnalyticsManager.Instance.IsActive)
                    {
                        RefreshDongleDeviceAnalyticsOnUIThread(null, "Package error", ActivationStatus.ActivationFailed);
                    }

                    resultMessage = SiCResourceManager.GetResourceString(SiCResourceManager.SiEStringResource.IDS_Activation_Fail);
                }
            }
            catch (Exception exc)
            {
                if (log.isLogOn)
                {
                    log.Log.ErrorFormat(SiCResourceManager.GetResourceString(SiCResourceManager.SiEStringResource.IDS_Error_While_Trying_To_ActivateKey) + Environment.NewLine + exc.Message);
                }

                if (SiCActivationAnalyticsManager.Instance.IsActive)
                {
                    RefreshDongleDeviceAnalyticsOnUIThread(null, "Unknown error after package response", ActivationStatus.ActivationFailed);
                }

                resultMessage = SiCResourceManager.GetResourceString(SiCResourceManager.SiEStringResource.IDS_Activation_Fail);
            }

            return success;
        }

        /// <summary>
        /// Installs a context downloaded after a failed direct install, using the same decrypt and
        /// doActivateKey step. Success, failure and exceptions each set resultMessage and an
        /// analytics status, and exceptions are not rethrown.
        /// </summary>
        private bool ProcessDownloadContextResultMessage(SiCDownloadContextRequestResult message, string licenseKey, long firmCode, SiCASDongle container, out string resultMessage)
        {
            bool success = false;
            resultMessage = string.Empty;

            try
            {
                if (SiCActivationAnalyticsManager.Instance.IsActive)
                {
                    Dispatcher.Invoke(() =>
                    {
                        // Records every detected container, joined with ";" using each container's
                        // ToString. This is skipped when detection has produced no list, and the
                        // list is read on the UI thread.
                        if (SiCDongleDetectionManager.Instance.AllContainers != null)
                            SiCActivationAnalyticsManager.Instance.AnalyticsData.device.array = string.Join<SiCASDongle>(";", SiCDongleDetectionManager.Instance.AllContainers);
                    });
                }

                if (message.Success == LicenseMessageCodes.SuccessfulActivation || SiCGlobals.isActivateOK)
                {
                    // With isActivateOK set, the downloaded content is not decrypted or installed
                    // and the step counts as a success.
                    if (SiCGlobals.isActivateOK || container.doActivateKey(SiCASCrypt.DecryptString(message.Content, SiCGlobals.activationKeyPassWord)))
                    {
                        success = true;

                        if (SiCActivationAnalyticsManager.Instance.IsActive)
                        {
                            RefreshDongleDeviceAnalyticsOnUIThread(null, "Package upload", ActivationStatus.EnvelopeUploadInProgress);
                        }

                        if (SiCActivationAnalyticsManager.Instance.IsActive)
                        {
                            RefreshDongleDeviceAnalyticsOnUIThread(null, "Package upload ready", ActivationStatus.EnvelopeUploadInProgress);
                        }
                    }
                    else
                    {
                        if (log.isLogOn)
                        {
                            log.Log.ErrorFormat(SiCResourceManager.GetResourceString(SiCResourceManager.SiEStringResource.IDS_Error_While_Trying_To_GetFirmCodes));
                        }

                        if (SiCActivationAnalyticsManager.Instance.IsActive)
                        {
                            RefreshDongleDeviceAnalyticsOnUIThread(null, "Package activation error", ActivationStatus.ActivationFailed);
                        }

                        resultMessage = SiCResourceManager.GetResourceString(SiCResourceManager.SiEStringResource.IDS_Activation_Fail);
                    }
                }
                else
                {
                    if (log.isLogOn)
                    {
                        log.Log.ErrorFormat(SiCResourceManager.GetResourceString(SiCResourceManager.SiEStringResource.IDS_Activation_Error_IvalidPreconditions));
                    }

                    if (SiCActivationAnalyticsManager.Instance.IsActive)
                    {
                        RefreshDongleDeviceAnalyticsOnUIThread(null, "Package upload failed", ActivationStatus.EnvelopeUploadFailed);
                    }

                    resultMessage = SiCResourceManager.GetResourceString(SiCResourceManager.SiEStringResource.IDS_Activation_Fail);
                }
            }
            catch (Exception exc)
            {
                if (log.isLogOn)
                {
                    log.Log.ErrorFormat(SiCResourceManager.GetResourceString(SiCResourceManager.SiEStringResource.IDS_Error_While_Trying_To_ActivateKey) + Environment.NewLine + exc.Message);
                }

                resultMessage = SiCResourceManager.GetResourceString(SiCResourceManager.SiEStringResource.IDS_Activation_Fail);

                if (SiCActivationAnalyticsManager.Instance.IsActive)
                {
                    RefreshDongleDeviceAnalyticsOnUIThread(null, "Package upload error", ActivationStatus.EnvelopeUploadFailed);
                }
            }

            return success;
        }

        /// <summary>
        /// Fire-and-forget: errors raised while starting the call, such as a faulted client or a
        /// firm code outside the uint range, are discarded. The activation has already been counted
        /// as successful by then.
        /// </summary>
        private void UploadContextAsync(string licenseKey, long firmCode, SiCASDongle container)
        {
            try
            {
                license.UploadContextAsync(SiCASCrypt.EncryptString(licenseKey, SiCGlobals.activationKeyPassWord),
                    SiCASCrypt.EncryptString(container.getFileBuffer(new uint[] { System.Convert.ToUInt32(firmCode) }), SiCGlobals.activationKeyPassWord), firmCode);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Handler for the service's upload completion, attached to each client by
        /// InitLicenseClient. It reports the upload status to analytics and rebuilds the client
        /// when the completion carries an error.
        /// </summary>
        private void UploadContextCompleted(object sender, UploadContextCompletedEventArgs e)
        {
            SiCActivationAnalyticsManager analytics = SiCActivationAnalyticsManager.Instance;

            try
            {
                if (analytics.IsActive)
                {
                    analytics.RefreshDongleDeviceAnalytics(null, "Package upload ready", ActivationStatus.EnvelopeUploadSuccess);
                }

                // Reading Result rethrows any error from the asynchronous upload, as generated
                // completed-event arguments do, which sends it to the catch below; the value
                // itself is not used.
                LicenseMessage result = e.Result;
            }
            catch (Exception exc)
            {
                // The failed upload may have faulted the channel, so a fresh client is prepared
                // for the next call.
                InitLicenseClient();

                if (log.isLogOn)
                {
                    log.Log.ErrorFormat(SiCResourceManager.GetResourceString(SiCResourceManager.SiEStringResource.IDS_Error_While_Trying_To_ActivateKey) + Environment.NewLine + exc.Message);
                }

                if (analytics.IsActive)
                {
                    analytics.RefreshDongleDeviceAnalytics(null, "Package upload error", ActivationStatus.EnvelopeUploadFailed);
                }
            }
        }

        /// <summary>
        /// Writes dependency properties, so it must run on the UI thread; ActivateLicenseAsync
        /// calls it before its first await.
        /// </summary>
        protected void EnterProcessState()
        {
            IsInProcess = true;
            ActivationProcessStateChangedAction?.Invoke(true);
            WaitSpinVisibility = Visibility.Visible;
        }

        /// <summary>
        /// Counterpart of EnterProcessState; clearing IsInProcess is what lets ActivateLicenseAsync
        /// start again.
        /// </summary>
        protected void LeaveProcessState()
        {
            IsInProcess = false;
            ActivationProcessStateChangedAction?.Invoke(false);
            WaitSpinVisibility = Visibility.Collapsed;
        }
        #endregion

        #region Helpers
        /// <summary>
        /// Moves codes whose act-status matches the container's to the front. Example: for an act
        /// container with codes [A non-act, B act], the comparer returns 1 for (A, B), giving [B,
        /// A]; for a non-act container the order stays [A, B]. Array.Sort is unstable, so codes of
        /// the same kind may swap places. Convert.ToUInt32 throws for codes outside the uint range.
        /// </summary>
        private void SortFirmcodesByContainerType(long[] firmcodes, SiCASDongle container)
        {
            Array.Sort(firmcodes, (code1, code2) =>
            {
                bool isActFirmCode1 = SiCDongleDetectionManager.IsActFirmCode(Convert.ToUInt32(code1));
                bool isActFirmCode2 = SiCDongleDetectionManager.IsActFirmCode(Convert.ToUInt32(code2));
                if ((container.IsActContainer && isActFirmCode1 && !isActFirmCode2) || (!container.IsActContainer && !isActFirmCode1 && isActFirmCode2))
                {
                    return -1;
                }
                else if ((container.IsActContainer && !isActFirmCode1 && isActFirmCode2) || (!container.IsActContainer && isActFirmCode1 && !isActFirmCode2))
                {
                    return 1;
                }
                else
                {
                    return 0;
                }
            });
        }

        /// <summary>
        /// Dispatcher.Invoke blocks the worker until the analytics manager has been updated on the
        /// UI thread.
        /// </summary>
        private void RefreshDongleDeviceAnalyticsOnUIThread(SiCASDongle activationDongle, string activationReport, SiCActivationData.ActivationStatus activationStatus)
        {
            Dispatcher.Invoke(() => SiCActivationAnalyticsManager.Instance.RefreshDongleDeviceAnalytics(activationDongle, activationReport, activationStatus));
        }

        /// <summary>
        /// Same marshalling for the key and ticket overload, used once an activation has succeeded.
        /// </summary>
        private void RefreshDongleDeviceAnalyticsOnUIThread(string licensekeyToActivate, string productTicketInfoToActivate, SiCASDongle activationDongle)
        {
            Dispatcher.Invoke(() => SiCActivationAnalyticsManager.Instance.RefreshDongleDeviceAnalytics(licensekeyToActivate, productTicketInfoToActivate, activationDongle));
        }
        #endregion

        #region Abstracts
        public abstract void FillInfos();
        /// <summary>
        /// Called in pairs by InitLicenseClient: unregister on the old client just before it is
        /// replaced, register on the new one right after.
        /// </summary>
        protected abstract void OnRegisterLicenseServiceEvents();
        protected abstract void OnUnRegisterLicenseServiceEvents();
        /// <summary>
        /// Returning null sends ActivateLicenseAsync down the missing-container path, with no
        /// service call.
        /// </summary>
        public abstract SiCASDongle GetActivationContainer();
        /// <summary>
        /// Default does nothing; overrides add their own unload steps.
        /// </summary>
        public virtual void OnUnload() { }

        /// <summary>
        /// Holds the result of the asynchronous activation
        /// </summary>
        private class ActivationSuccessInfo
        {
            public bool Success { get; set; }
            public string LicenseKey { get; set; }
            public SiCASDongle ActivationContainer { get; set; }
            /// <summary>
            /// The firm code that succeeded, used again to build the container id array for the
            /// context upload.
            /// </summary>
            public long Firmcode { get; set; }
        }
    }
    #endregion
}
