using NEO2G_programmer.NEO;
using NEO2G_programmer.NEOProgrammerConfiguration;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace NEO2G_programmer.NEOControl
{
    /// <summary>
    /// Text box for a signed 32-bit setting, bound to "valString", that filters typed keys and
    /// pasted text so the box holds only a value in Int32 range.
    /// </summary>
    class ParameterSINT32TextBox : TextBox
    {
        private ProgrammerDataParameters myParameter;
        private BindingSource configDataSInt32BindingSource;
        private IContainer components;

        public ParameterSINT32TextBox(ref ProgrammerDataParameters newParameter, Font newFont)
        {
            int width;
            ConfigDataSInt32 c = null;

            this.SuspendLayout();

            this.Margin = new Padding(0, 0, 0, 0);
            myParameter = newParameter;
            this.Font = newFont;
            // Int32.MinValue has the most characters of any Int32 value, so it sets a width that
            // fits every value.
            width = TextRenderer.MeasureText(Int32.MinValue.ToString(), newFont).Width;
            this.BorderStyle = BorderStyle.None;
            this.Anchor = AnchorStyles.Left;
            this.Width = width;
            this.AutoSize = true;
            if (myParameter.accessType == ProgrammerDataParameters.ParameterAccessType.READ)
            {
                this.ReadOnly = true;
            }

            // The parameter's source must be a ConfigDataSInt32 or this cast throws.
            c = (ConfigDataSInt32)myParameter.GetSource();

            this.DataBindings.Clear();
            components = new System.ComponentModel.Container();
            this.configDataSInt32BindingSource = new System.Windows.Forms.BindingSource(this.components);
            ((ISupportInitialize)(this.configDataSInt32BindingSource)).BeginInit();
            this.configDataSInt32BindingSource.DataSource = c;
            DataBindings.Add(new Binding("Text", configDataSInt32BindingSource, "valString", true));
            ((ISupportInitialize)(this.configDataSInt32BindingSource)).EndInit();

            this.ResumeLayout(false);
        }

        /// <summary>
        /// This event handler we subscribe to the KeyPress event. It only allows the user to enter the 
        /// correct values that can be converted to Int32
        /// </summary>
        /// <param name="e"></param>
        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            base.OnKeyPress(e);

            NumberFormatInfo numFormatInfo = System.Globalization.CultureInfo.CurrentCulture.NumberFormat;
            String characterEntered = e.KeyChar.ToString();

            // A minus sign passes only when typed at the start, using the current culture's sign,
            // and when the text left after the selection has none.
            if ((this.SelectionStart == 0) && (characterEntered.Equals(numFormatInfo.NegativeSign)) &&
                !this.Text.Substring(this.SelectionLength).StartsWith(numFormatInfo.NegativeSign))
            {
                return;
            }

            // Allow Ctrl-C and Ctrl-V
            if (e.KeyChar == (char)22 || e.KeyChar == (char)3)
            {
                if ((ModifierKeys & Keys.Control) == Keys.Control)
                {
                    return;
                }
            }

            // Allow backspace
            if (e.KeyChar == (char)Keys.Back)
            {
                return;
            }

            // The digit is checked in the text as it would be, in place of the selection.
            bool isNumber = Char.IsDigit(characterEntered, 0);
            if (isNumber == true)
            {
                long theNumber;
                // For example, "214748364" plus "8" gives 2147483648, which is over
                // Int32.MaxValue, so the key is dropped, as it is when the text does not parse.
                if (long.TryParse(this.Text.Remove(this.SelectionStart, this.SelectionLength).Insert(this.SelectionStart, characterEntered), out theNumber) &&
                    (theNumber >= Int32.MinValue) && (theNumber <= Int32.MaxValue))
                {
                    return;
                }
            }
            // Any other key, including letters and out-of-range digits, is swallowed.
            e.Handled = true;
        }

        /// <summary>
        /// We only allow Int32 - this handles pasting from the clipboard. Throws away pasted values that don't convert correctly
        /// </summary>
        /// <param name="m"></param>
        protected override void WndProc(ref Message m)
        {
            // 0x0302 is WM_PASTE
            if (m.Msg == 0x0302)
            {
                String textFromClipboard = Clipboard.GetText();
                if (String.IsNullOrEmpty(textFromClipboard))
                {
                    // Returning without calling the base drops the paste, so empty or invalid
                    // clipboard text never reaches the box.
                    return;
                }
                if ((textFromClipboard.IndexOf('+') >= 0) && (this.SelectionStart != 0))
                {
                    return;
                }
                int textInt;
                int newInt;
                // Both the pasted text and the text it leaves in the box must be Int32 values.
                if (!int.TryParse(textFromClipboard, out textInt) ||
                    !int.TryParse(this.Text.Remove(this.SelectionStart, this.SelectionLength).Insert(this.SelectionStart, textFromClipboard), out newInt))
                {
                    return;
                }
                // A negative value is accepted only when pasted at the start, so the minus sign
                // stays first.
                if ((textInt < 0) && (this.SelectionStart != 0))
                {
                    return;
                }
            }

            base.WndProc(ref m);
        }
    }
}
