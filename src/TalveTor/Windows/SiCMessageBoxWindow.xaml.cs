/*
 * Shows a modal message box and returns a MessageBoxResult. When SiCGlobals.IsFaceliftActive is
 * true it draws a themed window; otherwise it uses the system MessageBox. For the themed window,
 * Show builds a fresh window in the static _messageBox field, hides the buttons the
 * MessageBoxButton choice does not use, reveals one icon, and blocks in ShowDialog. Button_Click
 * writes the answer into the shared static _result and closes the window, after which Show returns
 * that value. Both fields are static, so every call shares one window slot and one result.
 */
using System.Windows;
using static System.Windows.MessageBoxImage;
using static System.Windows.MessageBoxButton;
using static System.Windows.MessageBoxResult;
using static System.Windows.Visibility;

namespace TalveTor.Windows
{
    public partial class SiCMessageBoxWindow
    {
        /// <summary>
        /// Shared by every call; each themed call starts it as No, so closing the themed dialog any
        /// way other than a button answers No.
        /// </summary>
        private static MessageBoxResult _result = No;
        /// <summary>
        /// Holds the window of the call in progress so the static helpers and Button_Click can
        /// reach its parts; Button_Click sets it back to null after closing.
        /// </summary>
        private static SiCMessageBoxWindow _messageBox;

        private SiCMessageBoxWindow()
        {
            InitializeComponent();
        }

        public static MessageBoxResult Show(string text, string caption = "", MessageBoxButton button = MessageBoxButton.OK, MessageBoxImage image = MessageBoxImage.None)
        {
            if (SiCGlobals.IsFaceliftActive)
            {
                _messageBox = new SiCMessageBoxWindow {
                    PART_WindowMainText = { Text = text },
                    PART_WindowHeadline = { Text = caption }
                };

                SetButtonsVisibility(button);
                SetMessageBoxImage(image);
                _result = No;
                // ShowDialog blocks until the window closes, so _result holds the clicked answer,
                // or the No set above, by the time it is returned.
                _messageBox.ShowDialog();
            }
            else
            {
                // The system box returns its own result, which is stored in the same field so one
                // return serves both paths.
                _result = MessageBox.Show(text, caption, button, image);
            }

            return _result;

        }

        private static void SetButtonsVisibility(MessageBoxButton button)
        {
            // Each case collapses the buttons its set does not use, makes the affirmative button
            // the default so Enter picks it, and focuses the cautious one. For example, YesNo
            // leaves Yes and No, with Enter on Yes and focus on No. Any other value changes
            // nothing.
            switch (button)
            {
                case MessageBoxButton.OK:
                    _messageBox.PART_ButtonCancel.Visibility = Collapsed;
                    _messageBox.PART_ButtonNo.Visibility = Collapsed;
                    _messageBox.PART_ButtonYes.Visibility = Collapsed;
                    _messageBox.PART_ButtonOk.Focus();
                    break;
                case OKCancel:
                    _messageBox.PART_ButtonOk.IsDefault = true;
                    _messageBox.PART_ButtonNo.Visibility = Collapsed;
                    _messageBox.PART_ButtonYes.Visibility = Collapsed;
                    _messageBox.PART_ButtonCancel.Focus();
                    break;
                case YesNo:
                    _messageBox.PART_ButtonYes.IsDefault = true;
                    _messageBox.PART_ButtonOk.Visibility = Collapsed;
                    _messageBox.PART_ButtonCancel.Visibility = Collapsed;
                    _messageBox.PART_ButtonNo.Focus();
                    break;
                case YesNoCancel:
                    _messageBox.PART_ButtonYes.IsDefault = true;
                    _messageBox.PART_ButtonOk.Visibility = Collapsed;
                    _messageBox.PART_ButtonCancel.Focus();
                    break;                
            }
        }

        private static void SetMessageBoxImage(MessageBoxImage image)
        {
            // Only one icon is made visible. Enum aliases fall into these cases, so Stop and Hand
            // show the error icon. None and any unlisted value show the information icon.
            switch (image)
            {
                case Warning:
                    _messageBox.PART_Warning.Visibility = Visible;
                    break;
                case Question:
                    _messageBox.PART_Question.Visibility = Visible;
                    break;
                case Information:
                    _messageBox.PART_Information.Visibility = Visible;
                    break;
                case Error:
                    _messageBox.PART_ErrorIcon.Visibility = Visible;
                    break;
                default:
                    _messageBox.PART_Information.Visibility = Visible;
                    break;
            }
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            // Matches the clicked button by reference; a sender that is none of the four gives
            // None.
            if (sender == PART_ButtonOk)
            {
                _result = MessageBoxResult.OK;
            }
            else if (sender == PART_ButtonYes)
            {
                _result = Yes;
            }
            else if (sender == PART_ButtonNo)
            {
                _result = No;
            }
            else if (sender == PART_ButtonCancel)
            {
                _result = Cancel;
            }
            else
            {
                _result = MessageBoxResult.None;
            }

            // Closing ends ShowDialog in Show, so _result must already be set, as it is above.
            _messageBox.Close();
            _messageBox = null;
        }
    }
}
