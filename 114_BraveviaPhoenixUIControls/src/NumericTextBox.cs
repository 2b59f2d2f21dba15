/*
 * A TextBox that accepts only integer text or decimal text, chosen by IsInteger. Each typed or
 * pasted fragment is spliced into the current text at the caret or selection, and the resulting
 * candidate is checked by SetIsInteger or SetIsDecimal. Rejected typing is marked handled, and a
 * rejected paste has its command cancelled. The input method is turned off and Space is swallowed.
 * On losing focus the text is normalized: integers are reparsed, and decimals are formatted to
 * NumberOfVaildDecimal places, with one extra place when IsConvertibleToImperial is set and the
 * unit system is imperial.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;


namespace Bravevia.Phoenix.UI.Controls
{
    public class NumericTextBox : TextBox
    {
        public static readonly System.Windows.DependencyProperty IsIntegerProperty =
            System.Windows.DependencyProperty.Register("IsInteger",
                                                       typeof(bool),
                                                       typeof(NumericTextBox));

        public static readonly System.Windows.DependencyProperty NumberOfVaildDecimalProperty =
            System.Windows.DependencyProperty.Register("NumberOfVaildDecimal",
                                                       typeof(int),
                                                       typeof(NumericTextBox),
                                                       new System.Windows.UIPropertyMetadata(0));

        public NumericTextBox()
            : base()
        {
            InputMethod.SetIsInputMethodEnabled(this, false);
            DataObject.AddPastingHandler(this, NumberTextBox_Pasting);
            PreviewTextInput += NumberTextBox_PreviewTextInput;
            
        }

        public bool IsInteger
        {
            get
            {
                return (bool)GetValue(IsIntegerProperty);
            }
            set
            {
                SetValue(IsIntegerProperty, value);
            }
        }

        public int NumberOfVaildDecimal
        {
            get
            {
                return ((int)(GetValue(NumberOfVaildDecimalProperty)));
            }
            set
            {
                SetValue(NumberOfVaildDecimalProperty, value);
            }
        }

        public bool IsConvertibleToImperial { set; get; }

        /// <summary>
        /// Accepts the candidate only if int.TryParse succeeds or it is a lone sign, and it also
        /// has an optional sign with no leading zero. Examples: "12" with "5" typed at caret 1
        /// gives "152", which is accepted; "0" followed by "5" gives "05", which parses but fails
        /// the pattern; "99999999999" fails TryParse, so the value stays within Int32.
        /// </summary>
        protected bool SetIsInteger(string text)
        {
            int val = 0;
            string newText = string.Empty;
            if (!string.IsNullOrEmpty(SelectedText))//Test if there any substring selected.
            {
                var pretext = Text.Substring(0, CaretIndex);
                var tailtext = Text.Substring(CaretIndex + SelectionLength);
                newText = pretext + text + tailtext;
            }
            else
            {
                newText = Text.Insert(CaretIndex, text);
            }
            if (!int.TryParse(newText, out val) && !((newText == "-") || (newText == "+")))
            {
                return false;
            }
            if (!System.Text.RegularExpressions.Regex.IsMatch(newText, @"^[\+-]?(0|[1-9][0-9]*)$") && !System.Text.RegularExpressions.Regex.IsMatch(newText, @"^[\+-]?$"))
            {
                // Is first character 0?
                return false;
            }
            return true;
        }

        /// <summary>
        /// The patterns allow an optional sign, an integer part without leading zeros, and
        /// optionally a dot followed by digits, with "12." allowed while typing. Examples: "0.5" is
        /// accepted; "00.5" and ".5" fail the patterns; "1e5" parses as a double but fails them
        /// too.
        /// </summary>
        protected bool SetIsDecimal(string text)
        {
            double val = 0;
            int val2 = 0;
            string newText = string.Empty;
            if (!string.IsNullOrEmpty(SelectedText))//Test if there any substring selected.
            {
                var pretext = Text.Substring(0, CaretIndex);
                var tailtext = Text.Substring(CaretIndex + SelectionLength);
                newText = pretext + text + tailtext;
            }
            else
            {
                newText = Text.Insert(CaretIndex, text);
            }
            if (!double.TryParse(newText, out val) && !int.TryParse(newText, out val2) && !((newText == "-") || (newText == "+")))
            {
                return false;
            }
            if (!System.Text.RegularExpressions.Regex.IsMatch(newText, @"^[\+-]?(0|[1-9][0-9]*)\.\d*$") && !System.Text.RegularExpressions.Regex.IsMatch(newText, @"^[\+-]?(0|[1-9][0-9]*)$") && !System.Text.RegularExpressions.Regex.IsMatch(newText, @"^[\+-]?$"))
            {
                // Is first character 0?
                return false;
            }
            return true;
        }

        /// <summary>
        /// Setting Handled to true in the helpers stops the typed text from being inserted.
        /// </summary>
        private void NumberTextBox_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            if (this.IsInteger)
            {
                IntegerInput(e);

            }
            else
            {
                DecimalInput(e);
            }
        }

        private void DecimalInput(TextCompositionEventArgs e)
        {
            if (!SetIsDecimal(e.Text))//Cancel key input.
            {
                e.Handled = true;
            }
            else// Accept key input.
            {
                e.Handled = false;
            }
        }

        private void IntegerInput(TextCompositionEventArgs e)
        {
            if (!SetIsInteger(e.Text))//Cancel key input.
            {
                e.Handled = true;
            }
            else// Accept key input.
            {
                e.Handled = false;
            }
        }

        /// <summary>
        /// Only Space is marked handled, but base.OnPreviewKeyDown is not called for any key.
        /// </summary>
        protected override void OnPreviewKeyDown(KeyEventArgs e)
        {
            if (e.Key == Key.Space)
            {
                e.Handled = true;
                return;
            }
        }

        /// <summary>
        /// For integers, text that parses but is not in canonical form is rewritten, for example
        /// "007" becomes "7". For decimals, NumberOfVaildDecimal 2 turns "3.14159" into "3.14", or
        /// "3.142" with the imperial extra place, and 0 gives the default ToString. Text that does
        /// not parse, such as "" or "-", is left unchanged.
        /// </summary>
        protected override void OnLostFocus(RoutedEventArgs e)
        {
            double val = 0;
            int val2 = 0;

            if (IsInteger)
            {
                if (!System.Text.RegularExpressions.Regex.IsMatch(Text, @"^[\+-]?(0|[1-9][0-9]*)$"))
                {
                    if (int.TryParse(Text, out val2))
                    {
                        Text = val2.ToString().Trim();
                    }
                }
                base.OnLostFocus(e);
                e.Handled = true;
                return;
            }
            if (double.TryParse(Text, out val))
            {
                if (NumberOfVaildDecimal != 0)
                {
                    if (IsConvertibleToImperial && Framework.UnitService.UnitSystem == Framework.UnitType.Imperial)
                    {
                        Text = val.ToString("F" + (NumberOfVaildDecimal + 1).ToString());
                    }
                    else
                    {
                        Text = val.ToString("F" + NumberOfVaildDecimal.ToString());
                    }
                }
                else
                {
                    Text = val.ToString().Trim();
                }
            }
            base.OnLostFocus(e);
            e.Handled = true;
        }

        /// <summary>
        /// Pasted text goes through the same candidate check as typed text, so a paste that would
        /// make the whole text invalid is cancelled entirely rather than trimmed.
        /// </summary>
        public void NumberTextBox_Pasting(object sender, DataObjectPastingEventArgs e)
        {
            var pastedText = (string)e.DataObject.GetData(typeof(string));
            if (!IsInteger)
            {
                if (!SetIsDecimal(pastedText))
                {
                    e.CancelCommand();
                }
            }
            else
            {
                if (!SetIsInteger(pastedText))
                {
                    e.CancelCommand();
                }
            }
        }
    }

}
