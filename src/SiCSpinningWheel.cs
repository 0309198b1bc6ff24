/*
 * A lookless control whose appearance comes entirely from the default style keyed to its own type;
 * it adds no properties or behavior.
 */
using System . Windows;
using System . Windows . Controls;

namespace TalveTor . CustomControls
{
    public class SiCSpinningWheel : Control
    {
        static SiCSpinningWheel ()
        {
            DefaultStyleKeyProperty . OverrideMetadata ( typeof(SiCSpinningWheel),
                                                         new FrameworkPropertyMetadata ( typeof ( SiCSpinningWheel ) ) );
        }
    }
}
