/*
 * Main window code-behind. Initialize loads the XAML once, sets the view model as DataContext and
 * appends the executing assembly's product version to the title. For the Mint color scheme it
 * merges an extra resource dictionary. Once the content has loaded, the header grid is found so a
 * left-button drag moves the window. A window procedure hook restarts dongle detection on every
 * device-change message. Closing asks for confirmation when a license key has been entered, and it
 * collects analytics data when analytics are active.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Media;
using TalveTor.CustomControls;
using TalveTor.ViewModels;
using TalveTor.Windows;
using DALRONORCommonResources;
using static DALRONORCommonResources.SiCResourceManager;

namespace TalveTor.Views
{
    public partial class SiCMainView : Window
    {
        #region Private Fields

        /// <summary>
        /// The Windows message sent when the hardware configuration changes, for example when a USB
        /// dongle is plugged in or removed.
        /// </summary>
        private const int WM_DEVICECHANGE = 0x0219; //537  that's what we're looking for
        private const int DEVICE_NOTIFY_ALL_INTERFACE_CLASSES = 0x00000004;
        private Grid _headerGrid;
        private ContentControl _contentControl;

        #endregion

        #region Constructors

        public SiCMainView()
        {

        }

        #endregion

        #region Public Methods

        public void Initialize(SiCMainViewModel viewModel)
        {
            // The guard makes repeated calls do nothing, so the XAML is not loaded twice and
            // handlers are not attached twice.
            if (IsInitialized == false)
            {
                InitializeComponent();
                DataContext = viewModel;

                StringBuilder stringBuilder = new StringBuilder();
                stringBuilder.Append(Title);
                // The version comes from the file version info of the executing assembly, not from
                // the assembly version attribute.
                stringBuilder.AppendFormat(" {0}", FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location).ProductVersion);

                if (SiCControlsColorSchemeSelector.CurrentColorScheme == SiCControlsColorSchemeSelector.EColorSchemes.Mint)
                    Application.Current.Resources.MergedDictionaries.Add(new ResourceDictionary { Source = new Uri("/DALRONORCommonSysResources;component/SiASCalronorSysResources.xaml", UriKind.Relative) });

                Title = stringBuilder.ToString();

                // The header grid lives inside this content's visual tree, which exists only after
                // the content has loaded, so the search is deferred to Content_Loaded.
                _contentControl = PART_Content as ContentControl;
                if (_contentControl != null)
                    _contentControl.Loaded += Content_Loaded;

                Topmost = SiCGlobals.Topmost;
            }
        }

        #endregion

        #region Private Methods

        private void Content_Loaded(object sender, RoutedEventArgs e)
        {
            _headerGrid = FindElementByName<Grid>(sender as ContentControl, "PART_HeaderGrid");
            if (_headerGrid != null)
                _headerGrid.MouseDown += HeaderGrid_MouseDown;
        }

        private void HeaderGrid_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // DragMove requires the left mouse button to be down, so other buttons are ignored.
            if (e.ChangedButton == MouseButton.Left)
                DragMove();
        }

        private void Window_SourceInitialized(object sender, EventArgs e)
        {
            // The native window handle exists only from SourceInitialized onwards, which is why
            // the hook is added here.
            HwndSource.FromHwnd(new WindowInteropHelper(this).Handle).AddHook(new HwndSourceHook(WndProc));
        }

        private IntPtr WndProc(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, ref bool handled)
        {
            if (msg == WM_DEVICECHANGE)
            {
                // The flag and the connecting message are set before detection restarts, so the UI
                // shows progress while the check runs.
                SiCDongleDetectionManager.Instance.isCheckDonglesInProgress = true;
                SiCDongleDetectionManager.Instance.DongleMessage = SiCResourceManager.GetResourceString(SiEStringResource.ConnectingToDongle);
                SiCDongleDetectionManager.Instance.StartDongleDetection(true);
            }

            // Returning zero without setting handled lets the message continue through normal
            // processing.
            return IntPtr.Zero;
        }

        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            SiCMainViewModel viewModel = DataContext as SiCMainViewModel;
            if (viewModel != null)
            {
                // Confirmation is asked only when the view model reports an entered license key;
                // answering No cancels the close.
                if (viewModel.HasTextLicensekeyActivate == true)
                {
                    MessageBoxResult result = SiCMessageBoxWindow.Show(Application.Current.FindResource("IDS_Activation_MsgCloseApp").ToString(), Application.Current.FindResource("IDS_Activation_CaptionMsgCloseApp").ToString(), MessageBoxButton.YesNo, MessageBoxImage.None);
                    if (result == MessageBoxResult.No)
                        e.Cancel = true;
                    else
                    {
                        _contentControl.Loaded -= Content_Loaded;
                        _headerGrid.MouseDown -= HeaderGrid_MouseDown;
                    }
                }
            }

            if (SiCActivationAnalyticsManager.Instance.IsActive == true)
                SiCActivationAnalyticsManager.Instance.CollectAnalyticsData(true);
        }

        /// <summary>
        /// Depth-first search: each child is checked and then its whole subtree before the next
        /// sibling. It returns the first element that matches both type and name, or null if none
        /// does.
        /// </summary>
        private T FindElementByName<T>(FrameworkElement element, string sChildName) where T : FrameworkElement
        {
            T childElement = null;
            int nChildCount = VisualTreeHelper.GetChildrenCount(element);

            for (int i = 0; i < nChildCount; i++)
            {
                FrameworkElement frameworkElement = VisualTreeHelper.GetChild(element, i) as FrameworkElement;
                // Children that are not FrameworkElements have no Name and are skipped entirely,
                // including their subtrees.
                if (frameworkElement == null)
                    continue;

                if ((frameworkElement is T) && frameworkElement.Name.Equals(sChildName))
                {
                    childElement = (T)frameworkElement;
                    break;
                }

                // Recurses into the current child; a non-null result stops the loop and is passed
                // up the call chain.
                childElement = FindElementByName<T>(frameworkElement, sChildName);

                if (childElement != null)
                    break;
            }
            return childElement;
        }

        #endregion
    }
}
