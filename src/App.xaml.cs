/*
 * Picks the colour scheme and bright signature theme from the command-line arguments, falling back
 * to the defaults, and creates the product filter. Then, on startup, it builds the main view model
 * and view, hands the model to the view and shows it.
 */
using System;
using System.Windows;
using TalveTor.CustomControls;
using TalveTor.ViewModels;
using TalveTor.Views;

[assembly: ThemeInfo(ResourceDictionaryLocation.None, ResourceDictionaryLocation.SourceAssembly)]

namespace TalveTor
{
    public partial class App : Application
    {
        /// <summary>
        /// Runs before InitializeComponent, so the colour scheme and theme are chosen before App.xaml
        /// asks for their dictionaries.
        /// </summary>
        public App()
        {
            // The first element is the executable path, not a user argument.
            string[] args = Environment.GetCommandLineArgs();
            SiCControlsColorSchemeSelector.SelectColorScheme(args, SiCControlsColorSchemeSelector.EColorSchemes.Default);
            SiCControlsColorSchemeSelector.SelectBrightSignatureColorTheme(args, SiCControlsColorSchemeSelector.EBrightSignatureColorTheme.Default);
            // Must run before any dongle detection, since that names products through
            // SiCGlobals.ProductMngr.
            SiCGlobals.CreateProductManager();
        }

        private void Application_Startup(object sender, StartupEventArgs e)
        {
            SiCMainViewModel viewModel = new SiCMainViewModel();
            SiCMainView view = new SiCMainView();
            view.Initialize(viewModel);
            view.Show();
        }
    }
}
