using System;
using System . Configuration;
using System . Windows . Markup;
using System . Text . RegularExpressions;

namespace TalveTor . CustomControls
{
  
    /// <summary>
    /// Markup extension that returns the pack Uri of the theme dictionary picked by the static
    /// selection below. The selection methods must run before XAML using this is loaded, because
    /// the Uri is chosen when ProvideValue is called.
    /// </summary>
    public class SiCControlsColorSchemeSelector
        : MarkupExtension
    {
        #region Public Members

        /// <summary>
        /// Gets or sets the mode.
        /// </summary>
        /// <value>
        /// The mode.
        /// </value>
        public ReturnMode Mode { get; set; }

        /// <summary>
        /// Different color schemes.
        /// </summary>
        public enum EColorSchemes
        {
            None, 
            Default, 
            Dark,
            Mint,
            Bright
        }

        /// <summary>
        /// Picks which of the two static selections ProvideValue turns into a Uri.
        /// </summary>
        public enum ReturnMode
        {
            ColorScheme,
            BrightSignatureColorTheme
        }

        public enum EBrightSignatureColorTheme
        {
            Default,
            Purple,
            Ora
        }

        /// <summary>
        /// Selected color scheme.
        /// </summary>
        public static EColorSchemes CurrentColorScheme;

        /// <summary>
        /// Selected bright signatur color theme.
        /// </summary>
        public static EBrightSignatureColorTheme CurrentBrightSignatureColorTheme;

        /// <summary>
        /// Selects the color scheme.
        /// </summary>
        /// <param name="args">Command line arguments.</param>
        /// <param name="defaultScheme">Default color scheme, color scheme if not set as command line argument.</param>
        public static void SelectColorScheme (string [ ] args, EColorSchemes defaultScheme)
        {
            // The default is set first so it stays in effect when neither the command line nor
            // appSettings supplies a known value.
            CurrentColorScheme = defaultScheme;
                               
            // Enumerate command line arguments
            string key = _colorSchemeCmdLineArg;

            // A command line value that is not a known scheme returns false here and falls through
            // to appSettings.
            if ( !ExecuteOnMatch ( args, 
                                   key, 
                                   ChooseColorScheme ))
            {

                // Commandline not set - try appSettings
                string value = ConfigurationManager . AppSettings [key];
                // The appSettings key has the same name as the command line switch. Its value is
                // not lowercased, so only lowercase values match the scheme names.
                if ( !string . IsNullOrEmpty ( value ) )
                {
                    // Found in appSettings - use this value
                    ChooseColorScheme ( value );
                }
            }
        }

        /// <summary>
        /// Selects the bright signature color theme.
        /// </summary>
        /// <param name="args">Command line arguments.</param>
        /// <param name="defaultTheme">Default signature color theme.</param>
        public static void SelectBrightSignatureColorTheme (string [ ] args, EBrightSignatureColorTheme defaultTheme)
        {
            // Depends on SelectColorScheme having run first. For any scheme but Bright, the theme
            // keeps its previous value, which is initially Default.
            if (CurrentColorScheme != EColorSchemes.Bright)
            {
                return;
            }

            CurrentBrightSignatureColorTheme = defaultTheme;

            // Enumerate command line arguments
            string key = _brightSignatureColorThemeCmdLineArg;

            if ( !ExecuteOnMatch ( args,
                                   key,
                                   ChooseBrightSignatureColorTheme))
            {
                // Commandline not set - try appSettings
                string value = ConfigurationManager . AppSettings [key];
                if ( !string . IsNullOrEmpty ( value ) )
                {
                    // Found in appSettings - use this value
                    ChooseBrightSignatureColorTheme ( value );
                }
            }
        }
        #endregion Public Members

        #region Private Members

        /// <summary>
        /// Executes the given action with the value of the first argument matching the key.
        /// </summary>
        /// <param name="args">args.</param>
        /// <param name="key">Key.</param>
        /// <param name="execute">Execute.</param>
        /// <returns></returns>
        private static bool ExecuteOnMatch (string [ ] args, string key, Func<string, bool> execute)
        {
            // Loop args
            foreach ( string arg in args )
            {
                // Is it 'key: value'
                Match match = Regex . Match ( arg, _commandLinePattern );
                // Group 1 is the switch name, compared ignoring case, and group 2 is its value.
                // Example: "-colorscheme:Dark" and "/colorscheme=dark" both pass "dark". Only the
                // first argument with a matching name is used, even if its value is unknown.
                if ( match . Groups . Count > 2 && key . Equals ( match . Groups [1] . Value, StringComparison . OrdinalIgnoreCase ) )
                {
                    // Got it - execute with the value
                    return execute . Invoke ( match . Groups [2] . Value. ToLower() );
                }
            }

            return false;
        }

        /// <summary>
        /// Chooses the color scheme.
        /// </summary>
        /// <param name="colorScheme">Color scheme.</param>
        /// <returns></returns>
        private static bool ChooseColorScheme (string colorScheme)
        {
            bool result = false;

            // Values are compared case-sensitively against the lowercase constants. An unknown
            // value leaves the current scheme unchanged and returns false.
            switch (colorScheme)
            {
                case _darkColorSchemeCmdLineArg:
                    CurrentColorScheme = EColorSchemes . Dark;
                    result = true;
                    break;

                case _mintColorSchemeCmdLineArg:
                    CurrentColorScheme = EColorSchemes . Mint;
                    result = true;
                    break;

                case _defaultColorSchemeCmdLineArg:
                    CurrentColorScheme = EColorSchemes . Default;
                    result = true;
                    break;

                case _brightColorSchemeCmdLineArg:
                    CurrentColorScheme = EColorSchemes . Bright;
                    result = true;
                    break;
            }

            return result;
        }

        /// <summary>
        /// Chooses the bright signature color theme.
        /// </summary>
        /// <param name="signatureColorTheme">Bright signature color theme.</param>
        /// <returns></returns>
        private static bool ChooseBrightSignatureColorTheme (string signatureColorTheme)
        {
            bool result = false;

            // An unknown value leaves the current theme unchanged and returns false.
            switch (signatureColorTheme)
            {
                case _brightDefaultSignatureColorThemeCmdLineArgs:
                    CurrentBrightSignatureColorTheme = EBrightSignatureColorTheme . Default;
                    result = true;
                    break;

                case _brightPurpleSignatureColorThemeCmdLineArgs:
                    CurrentBrightSignatureColorTheme = EBrightSignatureColorTheme . Purple;
                    result = true;
                    break;

                case _brightOraSignatureColorThemeCmdLineArgs:
                    CurrentBrightSignatureColorTheme = EBrightSignatureColorTheme . Ora;
                    result = true;
                    break;
            }

            return result;
        }
        #endregion Private Members

        #region Control Overrides


        /// <summary>
        /// When implemented in a derived class, returns an object that is set as the value of
        /// the target property for this markup extension.
        /// </summary>
        /// <param name="serviceProvider">Object that can provide services for the markup extension.</param>
        /// <returns>
        /// The object value to set on the property where the extension is applied.
        /// </returns>
        public override object ProvideValue (IServiceProvider serviceProvider)
        {
            Uri resource;

            // In this mode only the theme selection is read, not the scheme.
            if (Mode == ReturnMode . BrightSignatureColorTheme)
            {
                switch (CurrentBrightSignatureColorTheme)
                {
                    case EBrightSignatureColorTheme . Ora:
                        resource = new Uri ( _brightOraSignatureColorTheme );
                        break;
                    case EBrightSignatureColorTheme . Purple:
                        resource = new Uri ( _brightPurpleSignatureColorTheme );
                        break;

                    default:
                        resource = new Uri ( _brightDefaultSignatureColorTheme );
                        break;
                }
            }
            else
            {
                switch (CurrentColorScheme)
                {
                    case EColorSchemes . Dark:
                        resource = new Uri ( _darkTheme );
                        break;
                    case EColorSchemes . Mint:
                        resource = new Uri ( _mintTheme );
                        break;
                    case EColorSchemes . Bright:                        
                        resource = new Uri ( _brightTheme );
                        break;
               
                    // None and any unlisted scheme fall back to the default theme.
                    default:
                        resource = new Uri ( _defaultTheme );
                        break;
                }
            }
                        
            // This returns a Uri, not a loaded dictionary, so the target property has to accept a
            // Uri, such as ResourceDictionary.Source.
            return resource;
        }
        #endregion Control Overrides

        #region Constants

        /// <summary>
        /// Uri to Dark color scheme.
        /// </summary>
        private const string _darkTheme = "pack://application:,,,/Resources/SiRDarkBaseResources.xaml";

        /// <summary>
        /// Uri to Mint cream color scheme.
        /// </summary>
        private const string _mintTheme = "pack://application:,,,/Resources/SiRMintBaseResources.xaml";

        /// <summary>
        /// Uri to  default  color scheme.
        /// </summary>
        private const string _defaultTheme = "pack://application:,,,/Resources/SiRDefaultBaseResources.xaml";

        private const string _brightTheme = "pack://application:,,,/Resources/SiRBrightBaseResources.xaml";

        private const string _brightDefaultSignatureColorTheme = "pack://application:,,,/Resources/SiRBrightSignatureColorThemeDefault.xaml";

        private const string _brightPurpleSignatureColorTheme = "pack://application:,,,/Resources/SiRBrightSignatureColorThemePurple.xaml";

        private const string _brightOraSignatureColorTheme = "pack://application:,,,/Resources/SiRBrightSignatureColorThemeOra.xaml";

        /// <summary>
        /// Pattern to use for extracting command line arguments in the pattern 'key: value' or 'key=value'.
        /// </summary>
        private const string _commandLinePattern = @"^[-/](?<argname>\w+)[:=]\x22?(?<argvalue>.+)\x22?";

        /// <summary>
        /// Argument for color scheme.
        /// </summary>
        private const string _colorSchemeCmdLineArg = "colorscheme";

        /// <summary>
        /// Argument for color theme during the selection of bright signature colors.
        /// </summary>
        private const string _brightSignatureColorThemeCmdLineArg = "bscolortheme";

        /// <summary>
        /// Argument for dark color scheme.
        /// </summary>
        private const string _darkColorSchemeCmdLineArg = "dark";

        /// <summary>
        /// Argument for mint cream color scheme.
        /// </summary>
        private const string _mintColorSchemeCmdLineArg = "mint";

        /// <summary>
        /// Argument for default color scheme.
        /// </summary>
        private const string _defaultColorSchemeCmdLineArg = "default";

        /// <summary>
        /// Argument for bright color scheme.
        /// </summary>
        private const string _brightColorSchemeCmdLineArg = "bright";

        /// <summary>
        /// Argument for default signature color theme.
        /// </summary>
        private const string _brightDefaultSignatureColorThemeCmdLineArgs = "default";

        /// <summary>
        /// Argument for purple signature color theme.
        /// </summary>
        private const string _brightPurpleSignatureColorThemeCmdLineArgs = "purple";

        /// <summary>
        /// Argument for orange signature color theme.
        /// </summary>
        private const string _brightOraSignatureColorThemeCmdLineArgs = "ora";
        #endregion Constants
    }
}
