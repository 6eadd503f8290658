/*
 * A text box that shows a number of minutes as a 24-hour "hours:minutes" time and writes edits
 * back to the parameter's ConfigDataUInt32 source. UintValString converts between the source's
 * valString, bound with formatting enabled, and the displayed text. Key presses are limited to two
 * digits on each side of one colon. A paste is taken only when the clipboard text on its own is a
 * two-digit "HH:mm" time.
 */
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
    class ParameterTIMETextBox : TextBox
    {
        private BindingSource configDataUInt32BindingSource;
        private IContainer components;
        ProgrammerDataParameters myParameter;        // Parameter

        /// <summary>
        /// Minutes since midnight as a decimal string; this is the property the binding reads and
        /// writes.
        /// </summary>
        public string UintValString
                {
            get
            {
                DateTime timeValue;
                // "H:m" in the range 0:0 to 23:59 parses, with one or two digits in each part as
                // the key filter lets them be typed. Anything else reads as "0".
                if (DateTime.TryParseExact(Text, "H:m", CultureInfo.InvariantCulture, DateTimeStyles.None, out timeValue))
                {
                    return (timeValue.Hour * 60 + timeValue.Minute).ToString();
                }
                return "0";
            }
            set
            {
                uint timeValue;
                if (UInt32.TryParse(value, out timeValue))
                {

                    // The split is hours and minutes:
                    // for example 135 becomes "02:15". Values of 1440 or more give an hour of 24
                    // or more, which the getter then reads back as "0".
                    uint timeMin = timeValue % 60;
                    uint timeHour = timeValue / 60;

                    Text = timeHour.ToString("D2") + ":" + timeMin.ToString("D2");
                }
            }

        }


        /// <summary>
        /// Constructor for textbox used to displaying and updating parameters
        /// </summary>
        /// <param name="newParameter">Parameter formed as an array</param>
        /// <param name="newFont">Font used for displaying</param>
        public ParameterTIMETextBox(ref ProgrammerDataParameters newParameter, Font newFont)
        {
            int w;
            ConfigDataUInt32 cds = null;


            SuspendLayout();
            Margin = new Padding(0, 0, 0, 0);

            myParameter = newParameter;


            Font = newFont;
            // patch, to get the width of the box to insert proper
            w = TextRenderer.MeasureText("WW:WW", newFont).Width;

            Anchor = AnchorStyles.Left;

            Width = w;

            BorderStyle = BorderStyle.None;
            // Five characters hold two hour digits, a colon and two minute digits.
            MaxLength = "00:00".Length;

            // Starts the box at "00:00" before the binding supplies the source value.
            UintValString = "0";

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
            DataBindings.Add(new Binding("UintValString", this.configDataUInt32BindingSource, "valString", true));
            ((System.ComponentModel.ISupportInitialize)(this.configDataUInt32BindingSource)).EndInit();

            ResumeLayout(false);
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            base.OnKeyPress(e);

            NumberFormatInfo numberFormatInfo = System.Globalization.CultureInfo.CurrentCulture.NumberFormat;

            string keyInput = e.KeyChar.ToString();

            if ((e.KeyChar == 22 || e.KeyChar == 3) &&
                (Control.ModifierKeys & Keys.Control) == Keys.Control)
            {
                return;
            }

            if (e.KeyChar == (char)Keys.Back)
                return;

            // With text selected, a digit or colon is accepted without the length checks below, as
            // it replaces the selection.
            if (SelectedText.Length != 0)
            {
                if (Char.IsDigit(keyInput, 0) || (":" == keyInput))
                {
                    return;

                }
            }

            // Test about valid format

            if (Char.IsDigit(keyInput, 0) || (":" == keyInput))
            {
                var MousePos = Cursor.Position.X;
            
                string insertedString = Text.Insert(SelectionStart, keyInput);

                // A colon is accepted only if none exists yet and at most two characters precede
                // it in the result, for example "12" then ":".
                if (keyInput == ":")
                {
                    if (!Text.Contains(":") && insertedString.Length<=3)
                    {
                        return;

                    }

                }
                else
                {

                    // Before a colon exists, at most two digits are accepted.
                    if (!Text.Contains(":") && insertedString.Length < 3)
                    {
                        return;
                    }
                    
                    // Once a colon exists, a digit is accepted while the colon is within the first
                    // three characters and at most two characters follow it. So "12:3" plus "4"
                    // gives "12:34", where 5 - 2 = 3, and passes, while a further digit gives 6 -
                    // 2 = 4 and is dropped.
                    if( insertedString.Contains(":") &&
                        insertedString.IndexOf(':') < 3 &&
                        Char.IsDigit(keyInput,0) &&
                        insertedString.Length-(insertedString.IndexOf(':')) <= 3
                        )
                    {
                        return;
                    }

                }
            }

            // Any other key is dropped.
            e.Handled = true;
        }

        protected override void WndProc(ref Message m)
        {
            if (m.Msg == 0x0302)  // Paste
            {
                string text = Clipboard.GetText();
                // An empty clipboard returns without the base call, so the paste does nothing.
                if (string.IsNullOrEmpty(text))
                    return;
                if (text.IndexOf('+') >= 0 && SelectionStart != 0)
                {
                    return;
                }

                DateTime t;
                
                // Only the clipboard text itself is checked, with exactly two digits in each part:
                // "07:45" passes, while "7:45" or "24:00" is rejected and the paste is dropped.
                if (!DateTime.TryParseExact(text, "HH:mm", CultureInfo.InvariantCulture, DateTimeStyles.None,out t))
                {
                    return;

                }
            }
            base.WndProc(ref m);
        }


    }
}
