using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using NEO2G_programmer.NEO;

using NEO2G_programmer.NEOProgrammerConfiguration;
using System.Globalization;

namespace NEO2G_programmer.NEOControl.List
{
    /// <summary>
    /// Textbox defined for accessing NEO parameters and updating parameter
    /// </summary>
     class ParameterHEX32TextBox : TextBox
    {
        private BindingSource configDataHEX32BindingSource;
        private IContainer components;
        ProgrammerDataParameters myParameter;        // Parameter

        /// <summary>
        /// Constructor for textbox used to displaying and updating parameters
        /// </summary>
        /// <param name="newParameter">Parameter formed as an array</param>
        /// <param name="newFont">Font used for displaying</param>
        public ParameterHEX32TextBox(ref ProgrammerDataParameters newParameter, Font newFont)
        {
            int w;
            ConfigDataUInt32 cds = null;


            SuspendLayout();
            Margin = new Padding(0, 0, 0, 0);

            myParameter = newParameter;


            Font = newFont;
            // Uses the same width as the decimal box; eight hex digits need fewer characters than
            // this.
            w = TextRenderer.MeasureText(int.MinValue.ToString(), newFont).Width;


            BorderStyle = BorderStyle.None;
            Anchor = AnchorStyles.Left;
            Width = w;

            AutoSize = true;

            if (myParameter.accessType == ProgrammerDataParameters.ParameterAccessType.READ)
            {
                ReadOnly = true;
            }

            // Text box

            cds = (ConfigDataUInt32)myParameter.GetSource();

            DataBindings.Clear();

            components = new System.ComponentModel.Container();
            configDataHEX32BindingSource = new System.Windows.Forms.BindingSource(components);
            ((System.ComponentModel.ISupportInitialize)(this.configDataHEX32BindingSource)).BeginInit();
            configDataHEX32BindingSource.DataSource = cds;
            DataBindings.Add(new Binding("Text", this.configDataHEX32BindingSource, "valStringHex", true));
            ((System.ComponentModel.ISupportInitialize)(this.configDataHEX32BindingSource)).EndInit();

            ResumeLayout(false);
        }

        /// <summary>
        /// Accept only hexadecimal values
        /// </summary>
        /// <param name="e"></param>
        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            base.OnKeyPress(e);

            NumberFormatInfo numberFormatInfo = System.Globalization.CultureInfo.CurrentCulture.NumberFormat;

            string keyInput = e.KeyChar.ToString();

            // A negative sign is swallowed at position zero too, as the field is unsigned.
            if (SelectionStart == 0)
            {
                if (keyInput.Equals(numberFormatInfo.NegativeSign))
                {
                    e.Handled = true;
                    return;
                }
            }

            if ((e.KeyChar == 22 || e.KeyChar==3) &&
                (Control.ModifierKeys & Keys.Control) == Keys.Control)
            {
                return;
            }

            if (e.KeyChar == (char)Keys.Back)
                return;

            // Only 0-9, a-f and A-F may start the check below. The text with the key in place of
            // the selection must parse as hex and not exceed 0xFFFFFFFF.
            if (e.KeyChar >= '0' && e.KeyChar <= '9' ||
                e.KeyChar >= 'a' && e.KeyChar <= 'f' ||
                e.KeyChar >= 'A' && e.KeyChar <= 'F')
            {
                UInt64 testIfValid;
                if (UInt64.TryParse(Text.Remove(SelectionStart, SelectionLength).Insert(SelectionStart, keyInput), NumberStyles.HexNumber, null, out testIfValid) &&
                    testIfValid >= 0 && testIfValid <= UInt32.MaxValue)
                {
                    return;
                }
            }

            e.Handled = true;
        }


        /// <summary>
        /// Override standard Windows Messages to check wether clipboard tries to paste a negative into an unsigned value field
        /// </summary>
        /// <param name="m"></param>
        protected override void WndProc(ref Message m)
        {
            // A paste is blocked unless the text with the clipboard text in place of the selection
            // parses as hex into a UInt32, so for example "1G" or a nine-digit value is rejected.
            if (m.Msg == 0x0302)  // Paste
            {
                string text = Clipboard.GetText();
                if (string.IsNullOrEmpty(text))
                    return;
                if (text.IndexOf('+') >= 0 && SelectionStart != 0)
                {
                    return;
                }

                UInt32 testIfValid;
                if (!UInt32.TryParse(Text.Remove(SelectionStart, SelectionLength).Insert(SelectionStart, text), NumberStyles.HexNumber, null,  out testIfValid))
                {
                    return;

                }
                if (testIfValid < 0 && SelectionStart != 0)
                {
                    return;
                }
            }
            base.WndProc(ref m);
        }

    }
}
