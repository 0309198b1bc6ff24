using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using DALRONORDongle;
using TalveTor.ProductFilter;
using static DALRONORCommonResources.SiCResourceManager;

namespace TalveTor
{
    /// <summary>
    /// Finds the attached containers in the background, hardware dongles and CmAct containers
    /// apart, names their products through the product filter and checks the dongles' firmware.
    /// One instance is shared by every view.
    /// </summary>
    public class SiCDongleDetectionManager : DependencyObject
    {
        #region Singleton

        private static SiCDongleDetectionManager instance;

        public static SiCDongleDetectionManager Instance
        {
            get { return instance ?? (instance = new SiCDongleDetectionManager()); }
        }

        private SiCDongleDetectionManager()
        {
        }

        #endregion Singleton

        #region Properties

        /// <summary>
        /// CmAct containers have firm codes above this.
        /// </summary>
        internal const uint MaxDongleFirmCode = 6000000;

        private AbortableBackgroundWorker worker;

        public static readonly DependencyProperty DongleMessageProperty = DependencyProperty.Register("DongleMessage", typeof(string), typeof(SiCDongleDetectionManager));
        public string DongleMessage
        {
            get { return (string)GetValue(DongleMessageProperty); }
            set { SetValue(DongleMessageProperty, value); }
        }

        public static readonly DependencyProperty IsProofDongleSuccessfulProperty = DependencyProperty.Register("IsProofDongleSuccessful", typeof(bool), typeof(SiCDongleDetectionManager));
        public bool IsProofDongleSuccessful
        {
            get { return (bool)GetValue(IsProofDongleSuccessfulProperty); }
            set { SetValue(IsProofDongleSuccessfulProperty, value); }
        }

        /// <summary>
        /// The hardware dongles of the last detection.
        /// </summary>
        public ObservableCollection<SiCASDongle> Dongles { get; } = new ObservableCollection<SiCASDongle>();

        /// <summary>
        /// The CmAct containers of the last detection.
        /// </summary>
        public ObservableCollection<SiCASDongle> ActContainers { get; } = new ObservableCollection<SiCASDongle>();

        public List<SiCASDongle> AllContainers
        {
            get { return Dongles.Concat(ActContainers).ToList(); }
        }

        /// <summary>
        /// False from the detection that found a dongle with too old a firmware until its update.
        /// </summary>
        public bool IsFirmwareUpdateComplete { get; set; }

        public bool isCheckDonglesInProgress;

        #endregion Properties

        #region Events

        public event Action DongleCheckStart;
        public event Action DongleCheckSucc;
        public event Action DongleCheckFail;
        public event Action doFirmwareUpdate;
        public event Action doAskFirmwareUpdate;
        public event Action doFirmwareWarning;

        #endregion Events

        #region Methods

        public static bool IsActFirmCode(uint firmCode)
        {
            return firmCode > MaxDongleFirmCode;
        }

        /// <summary>
        /// Starts a detection; a running one is aborted and its result dropped. The firmware is
        /// checked only when the detection was asked for, not after a device change: a dongle
        /// whose firmware is being updated reconnects and must not be asked about again.
        /// </summary>
        public void StartDongleDetection(bool isDeviceChange)
        {
            worker?.Abort();
            isCheckDonglesInProgress = true;
            DongleCheckStart?.Invoke();

            worker = new AbortableBackgroundWorker();
            worker.DoWork += FindContainers;
            worker.RunWorkerCompleted += (sender, e) => OnDetectionCompleted(e, !isDeviceChange);
            worker.RunWorkerAsync();
        }

        private static void FindContainers(object sender, DoWorkEventArgs e)
        {
            List<SiCASDongle> containers = SiCASDongle.FindContainers();
            foreach (SiCASDongle container in containers)
            {
                SiCGlobals.ProductMngr.SortProductNames(container);
                SiCGlobals.ProductMngr.UpdateProductNames(container);
            }
            e.Result = containers;
        }

        private void OnDetectionCompleted(RunWorkerCompletedEventArgs e, bool checkFirmware)
        {
            isCheckDonglesInProgress = false;
            Dongles.Clear();
            ActContainers.Clear();

            if (e.Error != null)
            {
                DongleMessage = GetResourceString(SiEStringResource.UnknownProblemDongle);
                IsProofDongleSuccessful = false;
                DongleCheckFail?.Invoke();
                return;
            }

            foreach (SiCASDongle container in (List<SiCASDongle>)e.Result)
            {
                if (container.IsActContainer)
                    ActContainers.Add(container);
                else
                    Dongles.Add(container);
            }

            // CmAct containers can take a licence only in CmAct mode.
            IsProofDongleSuccessful = Dongles.Count > 0 || (SiCGlobals.IsCmActModeEnabled && ActContainers.Count > 0);
            DongleMessage = GetResourceString(IsProofDongleSuccessful ? SiEStringResource.DongleFound : SiEStringResource.NoDongleFound);
            if (IsProofDongleSuccessful)
                DongleCheckSucc?.Invoke();
            else
                DongleCheckFail?.Invoke();

            if (checkFirmware && !SiCGlobals.isFirmwareUpdateProcessing &&
                Dongles.Any(dongle => dongle.GetDongleFirmwareVersion() < SiCGlobals.firmwareToCheck))
            {
                IsFirmwareUpdateComplete = false;
                // An update needs exactly one dongle attached.
                if (Dongles.Count > 1)
                    doFirmwareWarning?.Invoke();
                else if (SiCGlobals.doAutoStartFirmwareUpdate)
                    doFirmwareUpdate?.Invoke();
                else
                    doAskFirmwareUpdate?.Invoke();
            }
        }

        #endregion Methods
    }
}
