using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Xunit;

namespace TalveTor.Tests
{
    public class DongleDetectionTests
    {
        /// <summary>
        /// Firmware 3.1 lies below the 4.0 set as the firmware to check, and 4.2 lies above it. The
        /// FirmCode above six million marks the last container as CmAct.
        /// </summary>
        private const string OldDongle = "<Container Serial='3-100' FirmCode='10101' Firmware='3.1'><Product Text='Viewer'/><Product Text='inLab Stack 4.0'/></Container>";
        private const string NewDongle = "<Container Serial='3-200' FirmCode='10101' Firmware='4.2'/>";
        private const string ActContainer = "<Container Serial='130-1' FirmCode='6000102' Firmware='1.0' IsAct='true'/>";

        private readonly List<string> raised = new List<string>();

        public DongleDetectionTests()
        {
            // As the program's start and the tab control's load set them.
            SiCGlobals.CreateProductManager();
            SiCGlobals.firmwareToCheck = new Version(4, 0);
            // With auto start off, an old firmware raises the ask event. The test that turns auto
            // start on relies on this reset for the tests after it.
            SiCGlobals.doAutoStartFirmwareUpdate = false;
        }

        /// <summary>
        /// Starts one detection for each flag given, then runs what they post back to the UI thread.
        /// </summary>
        private SiCDongleDetectionManager Detect(params bool[] isDeviceChange)
        {
            SiCDongleDetectionManager manager = SiCDongleDetectionManager.Instance;
            Action succ = () => raised.Add("succ"), fail = () => raised.Add("fail"), ask = () => raised.Add("ask"),
                   update = () => raised.Add("update"), warning = () => raised.Add("warning");
            manager.DongleCheckSucc += succ;
            manager.DongleCheckFail += fail;
            manager.doAskFirmwareUpdate += ask;
            manager.doFirmwareUpdate += update;
            manager.doFirmwareWarning += warning;

            QueueSynchronizationContext ui = new QueueSynchronizationContext();
            // The context is set before the detections start, so what they post back lands in this
            // queue.
            SynchronizationContext.SetSynchronizationContext(ui);
            foreach (bool flag in isDeviceChange)
                manager.StartDongleDetection(flag);
            // One posted callback is run for each detection started. A detection that posts
            // nothing within five seconds fails the test.
            foreach (bool flag in isDeviceChange)
                Assert.True(ui.RunNext());

            manager.DongleCheckSucc -= succ;
            manager.DongleCheckFail -= fail;
            manager.doAskFirmwareUpdate -= ask;
            manager.doFirmwareUpdate -= update;
            manager.doFirmwareWarning -= warning;
            return manager;
        }

        [Fact]
        public void DetectionSortsContainersFiltersProductsAndAsksForAnOldFirmware()
        {
            Containers.Write(OldDongle + ActContainer);

            SiCDongleDetectionManager manager = Detect(false);

            Assert.Equal("3-100", manager.Dongles.Single().Serialnumber);
            Assert.Equal("130-1", manager.ActContainers.Single().Serialnumber);
            Assert.True(manager.IsProofDongleSuccessful);
            Assert.False(manager.IsFirmwareUpdateComplete);
            Assert.Equal(new[] { "Brain CAM MC XL", "License 1" }, manager.Dongles[0].FirmCodeItems.Products.Select(p => p.Text));
            // Success comes first, then the question, because the single dongle's firmware is old
            // and auto start is off.
            Assert.Equal(new[] { "succ", "ask" }, raised);
        }

        [Fact]
        public void FirmwareUpdateNeedsOneDongleAndAnAskedForDetection()
        {
            Containers.Write(OldDongle + NewDongle);
            Detect(false);
            // Two dongles give a warning instead of a question.
            Assert.Equal(new[] { "succ", "warning" }, raised);

            raised.Clear();
            Containers.Write(OldDongle);
            SiCGlobals.doAutoStartFirmwareUpdate = true;
            Detect(false);
            Assert.Equal(new[] { "succ", "update" }, raised);

            // After a device change the firmware is not checked.
            raised.Clear();
            Detect(true);
            Assert.Equal(new[] { "succ" }, raised);
        }

        [Fact]
        public void ARestartedDetectionDropsTheRunningOne()
        {
            Containers.Write(OldDongle);

            // Both detections post back, yet the first one, which was dropped, raises nothing.
            Detect(false, true);

            // Only the device change's detection reports, so no firmware question is asked.
            Assert.Equal(new[] { "succ" }, raised);
        }

        [Fact]
        public void NoDongleFailsTheProofUnlessCmActContainersCountInCmActMode()
        {
            Containers.Write(string.Empty);
            Assert.False(Detect(false).IsProofDongleSuccessful);

            // The test config enables CmAct mode.
            Containers.Write(ActContainer);
            Assert.True(Detect(false).IsProofDongleSuccessful);
            // The list holds the events of both Detect calls: the fail from the empty file, then
            // the success from the CmAct container.
            Assert.Equal(new[] { "fail", "succ" }, raised);
        }

        [Fact]
        public void OnlyFirmCodesAboveSixMillionAreCmAct()
        {
            // The bound is strict: 6000000 itself is not CmAct.
            Assert.False(SiCDongleDetectionManager.IsActFirmCode(6000000));
            Assert.True(SiCDongleDetectionManager.IsActFirmCode(6000001));
        }
    }
}
