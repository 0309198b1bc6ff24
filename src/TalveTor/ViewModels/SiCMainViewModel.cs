/*
 * The main window view model owns the tab control view model and copies its
 * LicensekeyActivateHasText notification into HasTextLicensekeyActivate for bindings. The
 * constructor reads SiCGlobals.IsFaceliftActive once to choose the style dictionary, window size
 * and window style. Those values are fixed afterwards.
 */
using TalveTor.Helper;
using DALRONORCommonResources;
using DALRONORCrypt;
using System;
using System.Windows;

namespace TalveTor.ViewModels
{
    public class SiCMainViewModel : DependencyObject
    {
        #region Fields

        private SiCTabControlViewModel _tabControlViewModel;

        public static DependencyProperty TabControlViewModelProperty = DependencyProperty.Register("TabControlViewModel", typeof(SiCTabControlViewModel), typeof(SiCMainViewModel));
        public static DependencyProperty WindowWidthProperty = DependencyProperty.Register("WindowWidth", typeof(double), typeof(SiCMainViewModel));
        public static DependencyProperty WindowHeightProperty = DependencyProperty.Register("WindowHeight", typeof(double), typeof(SiCMainViewModel));
        public static DependencyProperty HasTextLicensekeyActivateProperty = DependencyProperty.Register("HasTextLicensekeyActivate", typeof(bool), typeof(SiCMainViewModel));
        public static DependencyProperty WindowStyleProperty = DependencyProperty.Register("WindowStyle", typeof(WindowStyle), typeof(SiCMainViewModel));

        #endregion Fields

        #region Properties

        public SiCTabControlViewModel TabControlViewModel
        {
            get { return (SiCTabControlViewModel)GetValue(TabControlViewModelProperty); }
            set { SetValue(TabControlViewModelProperty, value); }
        }

        public double WindowWidth
        {
            get { return (double)GetValue(WindowWidthProperty); }
            set { SetValue(WindowWidthProperty, value); }
        }

        public double WindowHeight
        {
            get { return (double)GetValue(WindowHeightProperty); }
            set { SetValue(WindowHeightProperty, value); }
        }

        public bool HasTextLicensekeyActivate
        {
            get { return (bool)GetValue(HasTextLicensekeyActivateProperty); }
            set { SetValue(HasTextLicensekeyActivateProperty, value); }
        }

        public WindowStyle WindowStyle
        {
            get { return (WindowStyle)GetValue(WindowStyleProperty); }
            set { SetValue(WindowStyleProperty, value); }
        }

        #endregion Properties

        #region Constructor

        public SiCMainViewModel()
        {
            // The handler is attached before the instance is exposed through TabControlViewModel,
            // so no notification raised after binding is missed.
            _tabControlViewModel = new SiCTabControlViewModel();
            _tabControlViewModel.LicensekeyActivateHasText += TabControl_LicensekeyActivateHasText;
            TabControlViewModel = _tabControlViewModel;

            // Facelift mode gives a 1000 by 650 window with no border; otherwise the window is 860
            // by 460 with a single border.
            if (SiCGlobals.IsFaceliftActive)
            {
                // The dictionary is appended to application-wide resources, so it styles every
                // window, and each new instance of this view model appends another copy.
                Application.Current.Resources.MergedDictionaries.Add(new ResourceDictionary() { Source = new Uri("..\\Resources\\SiRFluentStyleDictionary.xaml", UriKind.Relative) });
                WindowWidth = 1000;
                WindowHeight = 650;
                WindowStyle = WindowStyle.None;
            }
            else
            {
                Application.Current.Resources.MergedDictionaries.Add(new ResourceDictionary() { Source = new Uri("..\\Resources\\SiRDefaultStyleDictionary.xaml", UriKind.Relative) });
                WindowWidth = 860;
                WindowHeight = 460;
                WindowStyle = WindowStyle.SingleBorderWindow;
            }
        }

        /// <summary>
        /// Mirrors the tab control's flag so window-level bindings can react to text in the
        /// activation field.
        /// </summary>
        private void TabControl_LicensekeyActivateHasText(bool hasText)
        {
            HasTextLicensekeyActivate = hasText;
        }
        #endregion Constructor
    }
}
