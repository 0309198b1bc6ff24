/*
 * Drives the static colour-scheme selection with made-up command lines, then checks the chosen
 * enum values and the resource dictionary paths that the markup extension returns. The selection
 * is static state, so each call overrides the one before, both within a test and across tests.
 */
using TalveTor.CustomControls;
using Xunit;
using static TalveTor.CustomControls.SiCControlsColorSchemeSelector;

namespace TalveTor.Tests
{
    /// <summary>
    /// The test config sets colorscheme to mint and no bscolortheme.
    /// </summary>
    public class ColorSchemeTests
    {
        static ColorSchemeTests()
        {
            // A WPF program has the pack Uri scheme registered from its start on.
            _ = System.IO.Packaging.PackUriHelper.UriSchemePack;
        }

        /// <summary>
        /// ProvideValue gets no service provider here, and its result is turned into a string so
        /// that only the end of the path is compared.
        /// </summary>
        private static string ThemeUri(ReturnMode mode)
        {
            return new SiCControlsColorSchemeSelector { Mode = mode }.ProvideValue(null).ToString();
        }

        [Fact]
        public void CommandLineWinsOverAppSettingsAndPicksTheThemeDictionary()
        {
            // Dark wins even though the app settings say Mint and the first argument is a path
            // rather than an option.
            SelectColorScheme(new[] { @"C:\TalveTor.exe", "-ColorScheme:Dark" }, EColorSchemes.Default);

            Assert.Equal(EColorSchemes.Dark, CurrentColorScheme);
            Assert.EndsWith("/Resources/SiRDarkBaseResources.xaml", ThemeUri(ReturnMode.ColorScheme));
        }

        [Fact]
        public void AppSettingsApplyWhenTheCommandLineHasNoKnownScheme()
        {
            SelectColorScheme(new string[0], EColorSchemes.Default);
            Assert.Equal(EColorSchemes.Mint, CurrentColorScheme);

            // Only the first colorscheme argument counts, even when its value is unknown.
            SelectColorScheme(new[] { "/colorscheme=purple", "-colorscheme:dark" }, EColorSchemes.Default);
            Assert.Equal(EColorSchemes.Mint, CurrentColorScheme);
        }

        [Fact]
        public void SignatureThemeIsChosenOnlyForTheBrightScheme()
        {
            SelectColorScheme(new[] { "-colorscheme:bright" }, EColorSchemes.Default);
            // The signature theme is picked after the scheme, while Bright is already current.
            SelectBrightSignatureColorTheme(new[] { "-bscolortheme:Ora" }, EBrightSignatureColorTheme.Default);
            Assert.Equal(EBrightSignatureColorTheme.Ora, CurrentBrightSignatureColorTheme);
            Assert.EndsWith("/Resources/SiRBrightBaseResources.xaml", ThemeUri(ReturnMode.ColorScheme));
            Assert.EndsWith("/Resources/SiRBrightSignatureColorThemeOra.xaml", ThemeUri(ReturnMode.BrightSignatureColorTheme));

            // With the scheme set to dark and an unknown theme value, the earlier Ora stays
            // selected.
            SelectColorScheme(new[] { "-colorscheme:dark" }, EColorSchemes.Default);
            SelectBrightSignatureColorTheme(new[] { "-bscolortheme:purple" }, EBrightSignatureColorTheme.Default);
            Assert.Equal(EBrightSignatureColorTheme.Ora, CurrentBrightSignatureColorTheme);
        }
    }
}
