/*
 * Filters typing and pasting in an attached TextBox so it holds only letters, digits and hyphens.
 * While typing, it inserts a hyphen before the next character once the text reaches 5, 11, 17 or
 * 23 characters, giving groups of five; other element types are ignored.
 */
using System;
using System . Globalization;
using System . Windows;
using System . Windows . Controls;
using System . Windows . Input;

using System . Windows . Interactivity;

namespace TalveTor . Behaviors
{
    public class SiCCheckTextInputTextBoxBehavior
        : Behavior<UIElement>
    {
        private        TextBox _textBox;

        protected override void OnAttached ()
        {
            base . OnAttached ();

            _textBox = AssociatedObject as TextBox;

            if ( _textBox != null )
            {
                DataObject . AddPastingHandler ( _textBox, OnPasteLicense );
                _textBox . PreviewTextInput += OnTextPreviewTextInput;
                _textBox . Focus ();
            }
        }

        protected override void OnDetaching ()
        {
            if ( _textBox != null )
            {
                _textBox . PreviewTextInput -= OnTextPreviewTextInput;
            }

            base . OnDetaching ();
        }

        private void OnTextPreviewTextInput ( object sender, TextCompositionEventArgs e )
        {
            // Setting Handled here blocks a rejected character before the grouping step below can
            // run.
            e . Handled = !TextBoxTextAllowed ( e . Text );

            int length = _textBox . Text . Length;
            // Example: with "ABCDE" typed, entering "f" yields "ABCDE-F"; a typed hyphen skips the
            // insertion so none is doubled.
            if ( !e . Handled && length >= 5 && e.Text != "-" )
            {
                switch ( length )
                {
                    case 5:
                    case 11:
                    case 17:
                    case 23:

                        _textBox . Text = _textBox . Text + "-" + e . Text . ToUpper ( );

                        _textBox . CaretIndex = _textBox . Text . Length + 1;

                        // Marking the event handled stops WPF from inserting the character again,
                        // since it was already appended above.
                        e . Handled = true;
                        break;
                }
            }
        }

        private void OnPasteLicense ( object sender, DataObjectPastingEventArgs e )
        {
            if(e.DataObject.GetDataPresent(typeof(string)) )
            {
                string text = (string)e . DataObject . GetData ( typeof ( string ) );
                // One disallowed character rejects the whole paste; non-text data is rejected in
                // the else branch.
                if ( !TextBoxTextAllowed ( text ) )
                {
                    e . CancelCommand ( );
                    return;
                }
            }
            else
            {
                e.CancelCommand();
            }
        }

        private bool TextBoxTextAllowed ( string text )
        {

            return Array.TrueForAll ( text . ToCharArray ( ), c => c == '-' || Char.IsLetterOrDigit ( c ) );
        }
    }
}
