/*
 * Picks the introduction text from application resources and exposes a Next command that raises
 * the IntroductionNext event. Later assignments override earlier ones: the mode picks a base text,
 * the filter flag swaps it for the OEM variant, and the Mint color scheme replaces either.
 */
using System;
using System.Windows;
using TalveTor.CustomControls;

namespace TalveTor.ViewModels
{
    public class SiCIntroductionViewModel
    {
        public SiCIntroductionViewModel()
        {
            if (SiCGlobals.IsCmActModeEnabled)
            {
                // With the mode enabled and the filter enabled, this value is overwritten by the
                // OEM extended text two lines down.
                IntroductionText = Application.Current.FindResource("IDS_IntroductionTextExtended") as string;

                if (SiCGlobals.ProductMngr.IsFilterEnabled)
                {
                    IntroductionText = Application.Current.FindResource("IDS_IntroductionOEMTextExtended") as string;
                }
            }
            else
            {
                IntroductionText = Application.Current.FindResource("IDS_IntroductionText") as string;

                if (SiCGlobals.ProductMngr.IsFilterEnabled)
                {
                    IntroductionText = Application.Current.FindResource("IDS_IntroductionOEMText") as string;
                }
            }

            // Checked last, so the Mint text wins regardless of mode or filter.
            if (SiCControlsColorSchemeSelector.CurrentColorScheme == SiCControlsColorSchemeSelector.EColorSchemes.Mint)
            {
                IntroductionText = Application.Current.FindResource("IDS_IntroductionMCDText") as string;
            }
        }

        #region Properties

        /// <summary>
        /// A plain auto-property with no change notification, so it is meant to be set in the
        /// constructor before binding.
        /// </summary>
        public String IntroductionText { get; set; }

        #endregion

        #region ICommand's

        private System.Windows.Input.ICommand _nextCommand = null;

        public System.Windows.Input.ICommand NextCommand
        {
            get
            {
                // CanNextCommand always returns true, so the command is never disabled.
                return _nextCommand ?? (_nextCommand = new SiCRelayCommand(OnNextCommand, CanNextCommand));
            }
        }

        private void OnNextCommand(object obj)
        {
            // Invoking a null event throws, so a handler must be subscribed before Next runs.
            IntroductionNext.Invoke();
        }

        private bool CanNextCommand(object obj)
        {
            return true;
        }

        #endregion

        #region Events

        public event Action IntroductionNext;

        #endregion
    }
}
