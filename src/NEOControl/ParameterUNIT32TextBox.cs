using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using NEO2G_programmer.NEO;

using NEO2G_programmer.NEOProgrammerConfiguration;
using System.Globalization;

namespace NEO2G_programmer.NEOControl
{
    /// <summary>
    /// Textbox defined for accessing NEO parameters and updating parameter
    /// </summary>
    class ParameterUNIT32TextBox : TextBox
    {
        private BindingSource configDataUInt32BindingSource;
        private IContainer components;
        ProgrammerDataParameters myParameter;        // Parameter

        /// <summary>
        /// Constructor for textbox used to displaying and updating parameters
        /// </summary>
        /// <param name="newParameter">Parameter that should be used for display and updating</param>
        /// <param name="newFont">Font used for displaying</param>
        public ParameterUNIT32TextBox(ref ProgrammerDataParameters newParameter, Font newFont)
        {
            int w;
            ConfigDataUInt32 cds = null;


            SuspendLayout();
            Margin = new Padding(0, 0, 0, 0);

            myParameter = newParameter;


            Font = newFont;

            // Width is sized to the text of int.MinValue, which has more characters than the
            // largest UInt32 value, so any accepted number fits.
            w = TextRenderer.MeasureText(int.MinValue.ToString(), newFont).Width;

            Anchor = AnchorStyles.Left;
            Width = w;
            BorderStyle = BorderStyle.None;
            AutoSize = true;

            if (myParameter.accessType == ProgrammerDataParameters.ParameterAccessType.READ)
            {
                ReadOnly = true;
            }

            // Text box

            cds = (ConfigDataUInt32)myParameter.GetSource();


            DataBindings.Clear();

            components = new System.ComponentModel.Container();
            configDataUInt32BindingSource = new System.Windows.Forms.BindingSource(components);
            ((System.ComponentModel.ISupportInitialize)(this.configDataUInt32BindingSource)).BeginInit();
            configDataUInt32BindingSource.DataSource = cds;
            DataBindings.Add(new Binding("Text", this.configDataUInt32BindingSource, "valString", true));
            ((System.ComponentModel.ISupportInitialize)(this.configDataUInt32BindingSource)).EndInit();
            ResumeLayout(false);
        }

        /// <summary>
        /// Accept only numbers
        /// </summary>
        /// <param name="e"></param>
        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            base.OnKeyPress(e);

            NumberFormatInfo numberFormatInfo = System.Globalization.CultureInfo.CurrentCulture.NumberFormat;

            string keyInput = e.KeyChar.ToString();

            // Ctrl+V (22) and Ctrl+C (3) go through here; a paste is checked later in WndProc.
            if ((e.KeyChar == 22 || e.KeyChar == 3) &&
                (Control.ModifierKeys & Keys.Control) == Keys.Control)
            {
                return;
            }

            if (e.KeyChar == (char)Keys.Back)
                return;

            // A digit is accepted only if the text with it in place of the selection still fits in
            // a UInt32. For example "4294967295" is accepted, but adding a further digit gives a
            // value above UInt32.MaxValue and the key is dropped.
            if (Char.IsDigit(keyInput, 0))
            {
                UInt64 testIfValid;
                UInt64.TryParse(Text.Remove(SelectionStart, SelectionLength).Insert(SelectionStart, keyInput), out testIfValid);

                if (testIfValid >= 0 && testIfValid <= UInt32.MaxValue)
                {
                    return;
                }
            }

            // Every key not accepted above, including letters and signs, is swallowed.
            e.Handled = true;
        }

        /// <summary>
        /// Messages
        /// </summary>
        /// <param name="m">Message</param>
        protected override void WndProc(ref Message m)
        {
            // A WM_PASTE that would leave text that does not parse as a UInt32 returns without
            // calling base, so nothing is pasted.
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
                if (!UInt32.TryParse(Text.Remove(SelectionStart, SelectionLength).Insert(SelectionStart, text), out testIfValid))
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
