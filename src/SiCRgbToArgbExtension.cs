using System;
using System . Windows;
using System . Windows . Markup;
using System . Windows . Media;

namespace TalveTor . Helper . Markup
{

    /// <summary>
    /// Gets a transparent color or brush by setting opacity with a given color
    /// </summary>
    public class SiCRgbToArgbExtension
        : MarkupExtension
    {
        #region Properties

        /// <summary>
        /// Gets or sets the input color.
        /// </summary>
        /// <value>
        /// The input color.
        /// </value>
        [ConstructorArgument ( "inputColor" )]
        public Color? InputColor { get; set; }

        /// <summary>
        /// Gets or sets the input brush.
        /// </summary>
        /// <value>
        /// The input brush.
        /// </value>
        [ConstructorArgument ( "inputBrush" )]
        public SolidColorBrush InputBrush { get; set; }

        /// <summary>
        /// Gets or sets the opacity.
        /// </summary>
        /// <value>
        /// The opacity.
        /// </value>
        public double Opacity { get; set; } = 1.0;

        /// <summary>
        /// use to decide if the result should be a brush or a color
        /// </summary>
        public SiEColorOutputType OutputType { get; set; } = SiEColorOutputType . Color;
        #endregion

        #region Constructors


        /// <summary>
        /// Initializes a new instance of the RgbToArgbExtension class.
        /// </summary>
        public SiCRgbToArgbExtension ()
        {
        }

        /// <summary>
        /// Initializes a new instance of the RgbToArgbExtension class.
        /// </summary>
        /// <param name="inputColor">The RGB color you want to make transparent.</param>
        public SiCRgbToArgbExtension ( Color inputColor )
        {
            InputColor = inputColor;
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="SiCRgbToArgbExtension"/> class.
        /// </summary>
        /// <param name="inputBrush">The input color.</param>
        public SiCRgbToArgbExtension ( SolidColorBrush inputBrush )
        {
            InputBrush = inputBrush;
        }

        #endregion

        #region MarkupExtension Members


        /// <summary>
        /// ProvideValue
        /// </summary>
        /// <param name="serviceProvider"></param>
        /// <returns></returns>
        public override object ProvideValue ( IServiceProvider serviceProvider )
        {
            Color colorToBeComputed = Colors . White;
            // InputColor takes precedence over InputBrush. With neither set, the result is built
            // from white.
            if ( InputColor . HasValue )
            {
                colorToBeComputed = InputColor . Value;
            }
            else if ( InputBrush != null )
            {
                colorToBeComputed = InputBrush . Color;
            }

            // Opacity is clamped to 0..1 before scaling. Convert.ToByte rounds half to even, so
            // 0.5 gives 127.5 and then 128, while 1.0 gives 255.
            Color computedColor = Color . FromArgb ( Convert . ToByte ( Math . Min ( 1, Math . Max ( 0, Opacity ) ) * 255 ), // Alpha
                                                     colorToBeComputed . R,
                                                     colorToBeComputed . G,
                                                     colorToBeComputed . B );

            // Any OutputType other than Color yields a new SolidColorBrush.
            if ( OutputType == SiEColorOutputType . Color )
                return computedColor;

            return new SolidColorBrush ( computedColor );
        }

        #endregion
    }
}
