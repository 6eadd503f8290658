/*
 * Shows the "val" property of the RTC configuration object behind a parameter in a borderless text
 * box, through a binding set up once in the constructor. The box is sized to fit inputLength
 * characters, MaxLength caps typing at that same count, and it becomes read-only when the
 * parameter's access type is READ.
 */
using NEO2G_programmer.NEO;
using NEO2G_programmer.NEOProgrammerConfiguration;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace NEO2G_programmer.NEOControl
{
    class ParameterRTCTextBox : TextBox
    {
        private ProgrammerDataParameters myParameter;
        private BindingSource configDataRTCBindingSource;
        private IContainer components;

        public ParameterRTCTextBox(ref ProgrammerDataParameters newParameter, Font newFont)
        {
            String m = "";
            this.SuspendLayout();

            this.Margin = new Padding(0, 0, 0, 0);
            myParameter = newParameter;
            this.Font = newFont;
            // Width comes from inputLength copies of 'W', a wide glyph; for example, inputLength 8
            // measures "WWWWWWWW" in this font.
            int width = TextRenderer.MeasureText(m.PadRight(myParameter.inputLength, 'W'), this.Font).Width;
            this.MaxLength = myParameter.inputLength;
            this.Width = width;
            this.BorderStyle = BorderStyle.None;
            this.Anchor = AnchorStyles.Top | AnchorStyles.Left;
            this.AutoSize = true;
            if (myParameter.accessType == ProgrammerDataParameters.ParameterAccessType.READ)
            {
                this.ReadOnly = true;
            }

            // The cast throws InvalidCastException if the source is some other non-null type.
            ConfigDataRTC c = (ConfigDataRTC)myParameter.GetSource();

            this.DataBindings.Clear();
            // The container owns the binding source created next.
            components = new System.ComponentModel.Container();
            this.configDataRTCBindingSource = new System.Windows.Forms.BindingSource(this.components);
            ((ISupportInitialize)(this.configDataRTCBindingSource)).BeginInit();
            this.configDataRTCBindingSource.DataSource = c;
            // With formatting enabled, the binding converts "val" to text for display and parses
            // edits back.
            DataBindings.Add(new Binding("Text", configDataRTCBindingSource, "val", true));
            ((ISupportInitialize)(this.configDataRTCBindingSource)).EndInit();

            this.ResumeLayout(false);
        }
    }
}
