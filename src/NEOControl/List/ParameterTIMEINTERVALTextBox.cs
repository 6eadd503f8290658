/*
 * A borderless text box that shows an unsigned number of seconds as "minutes:seconds" and writes
 * edits back to the parameter's ConfigDataUInt32 source. The binding goes through UintValString,
 * which turns the source's valString into text and the text back into a seconds string. OnKeyPress
 * and the paste handler in WndProc let through only input that keeps the minutes:seconds shape.
 * TimeIntervalTryParse offers the same parse as a static helper.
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
    class ParameterTIMEINTERVALTextBox : TextBox
    {
        private BindingSource configDataUInt32BindingSource;
        private IContainer components;
        ProgrammerDataParameters myParameter;        // Parameter

        /// <summary>
        /// Seconds as a decimal string; this is the property the data binding reads and writes.
        /// </summary>
        public string UintValString
        {
            get
            {
                string[] timeText = Text.Split(':');
                uint timeMinute = 0;
                uint timeSecond = 0;

                // Exactly one colon with two unsigned parts is required, and seconds are not
                // limited to 59. So "12:34" gives 754 and "1:75" gives 135, while "12", "1:2:3" or
                // an empty part all read as "0".
                bool ok = timeText.Length == 2;
                if (ok)
                {
                    ok = ok && uint.TryParse(timeText[0], out timeMinute);
                    ok = ok && uint.TryParse(timeText[1], out timeSecond);
                }

                if (ok)
                {
                    return (timeMinute * 60 + timeSecond).ToString();
                }

                return "0";
            }


            set
            {
                uint timeValue;
                // A value that does not parse leaves the text unchanged; otherwise 754 becomes
                // "12:34" and 6000 becomes "100:00", with each part padded to at least two digits.
                if (uint.TryParse(value, out timeValue))
                {

                    uint timeSec = timeValue % 60;
                    uint timeMin = timeValue / 60;

                    Text = timeMin.ToString("D2") + ":" + timeSec.ToString("D2");
                }
            }

        }


        /// <summary>
        /// Constructor for textbox used to displaying and updating parameters
        /// </summary>
        /// <param name="newParameter">Parameter formed as an array</param>
        /// <param name="newFont">Font used for displaying</param>
        public ParameterTIMEINTERVALTextBox(ref ProgrammerDataParameters newParameter, Font newFont)
        {
            int w;
            ConfigDataUInt32 cds = null;


            SuspendLayout();
            Margin = new Padding(0, 0, 0, 0);

            myParameter = newParameter;


            Font = newFont;
            // patch, to get the width of the box to insert proper
            w = TextRenderer.MeasureText("WWWW:WW", newFont).Width;

            Anchor = AnchorStyles.Left;

            Width = w;

            BorderStyle = BorderStyle.None;
            // Seven characters allow four minute digits, a colon and two second digits.
            MaxLength = "0000:00".Length;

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
            // Binding UintValString to valString with formatting enabled means the source sees
            // seconds while the user sees minutes:seconds.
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

            // With text selected, a digit or colon is accepted without the checks below, as it
            // replaces the selection.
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

                // A colon is accepted only if there is none yet and at most four characters
                // precede it in the result, for example "1234" then ":".
                if (keyInput == ":")
                {
                    if (!Text.Contains(":") && insertedString.Length<=5)
                    {
                        return;

                    }

                }
                else
                {

                    // Before a colon exists, up to four digits are accepted.
                    if (!Text.Contains(":") && insertedString.Length < 5)
                    {
                        return;
                    }
                    
                    // Once a colon exists, a digit is accepted while the colon is within the first
                    // five characters and at most four characters follow it; "12:3" plus "4" gives
                    // "12:34", where 5 - 2 = 3, so it passes.
                    if( insertedString.Contains(":") &&
                        insertedString.IndexOf(':') < 5 &&
                        Char.IsDigit(keyInput,0) &&
                        insertedString.Length-(insertedString.IndexOf(':')) <= 5
                        )
                    {
                        return;
                    }

                }
            }

            // Every key not accepted above is dropped.
            e.Handled = true;
        }

        /// <summary>
        /// Applies the same rule as the UintValString getter but reports success: "12:30" gives
        /// true and 750, while "12:30:44" has three parts and gives false with value 0. Both parts
        /// are parsed even when one fails, and the out value is set on every path.
        /// </summary>
        public static bool TimeIntervalTryParse(string s, out UInt32 value)
        {
            string[] timeText = s.Split(':');
            Boolean ok = true;

            //false if"HH:" "4:30" "04:" " 12:30:44" "", 1200005:30
            if (timeText.Length != 2)
            {
                ok= false;
            }

            if (ok)
            {
                UInt32 timeMinute=0;
                UInt32 timeSecond=0;

                if (!UInt32.TryParse(timeText[1], out timeSecond))
                {
                    ok = false;
                }
                if (!UInt32.TryParse(timeText[0], out timeMinute))
                {
                    ok = false;
                }

                if (ok)
                {
                    value = timeMinute * 60 + timeSecond;
                }
                else
                {
                    value = 0;
                }

            }
            else
            {
                ok = false;
                value = 0;
            }

            return ok;
        }

        protected override void WndProc(ref Message m)
        {
            if (m.Msg == 0x0302)  // Paste
            {
                string text = Clipboard.GetText();
                // An empty clipboard returns without calling the base handler, so nothing is
                // pasted.
                if (string.IsNullOrEmpty(text))
                    return;
                // A plus sign is refused unless the paste goes in at the start.
                if (text.IndexOf('+') >= 0 && SelectionStart != 0)
                {
                    return;
                }

                // A paste is allowed only when the text it leaves, with the clipboard text in place
                // of the selection, is a valid "minutes:seconds".
                string[] timeText = Text.Remove(SelectionStart, SelectionLength).Insert(SelectionStart, text).Split(':');
                uint timeMinute = 0;
                uint timeSecond = 0;

                bool ok = timeText.Length == 2;
                if (ok)
                {
                    ok = ok && uint.TryParse(timeText[0], out timeMinute);
                    ok = ok && uint.TryParse(timeText[1], out timeSecond);
                }

                // Returning here skips base.WndProc, which drops the paste.
                if (!ok)
                {
                    return;
                }
            }
            base.WndProc(ref m);
        }
   
     } }
