/*
 * Asks the licence web service client whether the licence service is activated and turns the
 * answer into a success flag, a localized status text and a spinner state. CheckConnection shows
 * the spinner and starts the asynchronous call. The completion handler reads the result, aborts
 * the client, sets the state and then raises ConnectionCheckSucc or ConnectionCheckFail. A call
 * that fails counts the same as an answer of not activated.
 */
using System;
using System.Windows;
using System.Windows.Input;
using TalveTor.NASWSLicense;

namespace TalveTor.ViewModels
{
    /// <summary>
    /// View model for the connection step: asks the licence service whether it is activated.
    /// </summary>
    public class SiCConnectionViewModel : DependencyObject
    {
        #region Properties

        private ICommand _checkConnectionCommand;

        public static DependencyProperty IsProofConnectionSuccessfulProperty = DependencyProperty.Register("IsProofConnectionSuccessful", typeof(bool), typeof(SiCConnectionViewModel));
        public bool IsProofConnectionSuccessful
        {
            get { return (bool)GetValue(IsProofConnectionSuccessfulProperty); }
            set { SetValue(IsProofConnectionSuccessfulProperty, value); }
        }

        public static DependencyProperty ConnectionTextProperty = DependencyProperty.Register("ConnectionText", typeof(string), typeof(SiCConnectionViewModel));
        public string ConnectionText
        {
            get { return (string)GetValue(ConnectionTextProperty); }
            set { SetValue(ConnectionTextProperty, value); }
        }

        /// <summary>
        /// Collapsed by default, so the spinner is hidden until a check starts.
        /// </summary>
        public static DependencyProperty WaitSpinVisibilityProperty = DependencyProperty.Register("WaitSpinVisibility", typeof(Visibility), typeof(SiCConnectionViewModel), new PropertyMetadata(Visibility.Collapsed));
        public Visibility WaitSpinVisibility
        {
            get { return (Visibility)GetValue(WaitSpinVisibilityProperty); }
            set { SetValue(WaitSpinVisibilityProperty, value); }
        }

        public ICommand CheckConnectionCommand
        {
            get { return _checkConnectionCommand ?? (_checkConnectionCommand = new SiCRelayCommand(CheckConnection)); }
        }

        #endregion Properties

        public event Action ConnectionCheckSucc;
        public event Action ConnectionCheckFail;

        #region Methods

        /// <summary>
        /// Starts the check with a new client, since a failed call leaves a client faulted.
        /// </summary>
        public void CheckConnection(object sender)
        {
            WaitSpinVisibility = Visibility.Visible;
            // FindResource throws when the key is missing from the application's resources.
            ConnectionText = Application.Current.FindResource("IDS_Connection_Checking").ToString();

            SiASWSILicenseClient license = new SiASWSILicenseClient();
            // Nothing here blocks a second check while one runs. Each check uses its own client,
            // and the one that completes last sets the state.
            license.IsLicenseServiceActivatedCompleted += License_IsLicenseServiceActivatedCompleted;
            license.IsLicenseServiceActivatedAsync();
        }

        private void License_IsLicenseServiceActivatedCompleted(object sender, IsLicenseServiceActivatedCompletedEventArgs e)
        {
            bool activated;
            try
            {
                // Result rethrows the error of a failed call.
                activated = e.Result;
            }
            catch
            {
                // Any exception from the call ends here, so the fail event fires instead of the
                // error reaching the caller.
                activated = false;
            }
            ((SiASWSILicenseClient)sender).Abort();

            // The properties are set before the events fire, so handlers see the final state.
            IsProofConnectionSuccessful = activated;
            ConnectionText = Application.Current.FindResource(activated ? "IDS_Connection_Successful" : "IDS_Connection_Failed").ToString();
            WaitSpinVisibility = Visibility.Collapsed;

            if (activated)
                ConnectionCheckSucc?.Invoke();
            else
                ConnectionCheckFail?.Invoke();
        }

        #endregion Methods
    }
}
