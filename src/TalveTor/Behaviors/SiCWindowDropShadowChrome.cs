using System;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Interactivity;
using System.Windows.Interop;

namespace TalveTor.Behaviors
{
    /// <summary>
    /// Gives a borderless window the system drop shadow: the desktop window manager draws the
    /// non-client area, and a one pixel frame extended into the client area makes it cast a shadow.
    /// </summary>
    public class SiCWindowDropShadowChrome : Behavior<Window>
    {
        private const int DWMWA_NCRENDERING_POLICY = 2;
        private const int DWMNCRP_ENABLED = 2;

        [StructLayout(LayoutKind.Sequential)]
        private struct Margins
        {
            public int Left, Right, Top, Bottom;
        }

        [DllImport("dwmapi.dll")]
        private static extern int DwmSetWindowAttribute(IntPtr hwnd, int attribute, ref int value, int size);

        [DllImport("dwmapi.dll")]
        private static extern int DwmExtendFrameIntoClientArea(IntPtr hwnd, ref Margins margins);

        protected override void OnAttached()
        {
            base.OnAttached();
            AssociatedObject.SourceInitialized += OnSourceInitialized;
        }

        protected override void OnDetaching()
        {
            AssociatedObject.SourceInitialized -= OnSourceInitialized;
            base.OnDetaching();
        }

        private void OnSourceInitialized(object sender, EventArgs e)
        {
            IntPtr handle = new WindowInteropHelper(AssociatedObject).Handle;
            int policy = DWMNCRP_ENABLED;
            Margins margins = new Margins { Left = 1, Right = 1, Top = 1, Bottom = 1 };
            DwmSetWindowAttribute(handle, DWMWA_NCRENDERING_POLICY, ref policy, sizeof(int));
            DwmExtendFrameIntoClientArea(handle, ref margins);
        }
    }
}
