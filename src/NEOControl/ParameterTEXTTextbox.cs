/*
 * A text box bound to the val property of a parameter's ConfigDataString source, so edits to its
 * text flow back to that source. Its length limit and width come from the parameter's inputLength,
 * and a read-only parameter makes the box read-only.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using NEO2G_programmer.NEO;

using NEO2G_programmer.NEOProgrammerConfiguration;

namespace NEO2G_programmer.NEOControl
{
    /// <summary>
    /// Textbox defined for accessing NEO parameters and updating parameter
    /// </summary>
    class ParameterTEXTTextbox : TextBox
    {
        private BindingSource configDataStringBindingSource;
        private IContainer components;
        ProgrammerDataParameters myParameter;        // Parameter

        /// <summary>
        /// Constructor for textbox used to displaying and updating parameters
        /// </summary>
        /// <param name="newParameter">Parameter that should be used for display and updating</param>
        /// <param name="newFont">Font used for displaying</param>
        public ParameterTEXTTextbox(ref ProgrammerDataParameters newParameter,Font newFont)
        {
            String s = "";
            int w;

            ConfigDataString cds = null;

            SuspendLayout();
            myParameter = newParameter;
            MaxLength = myParameter.inputLength;
            Margin = new Padding(0, 0, 0, 0);
            Font = newFont;

            // Width is measured on inputLength 'W' characters, raised to at least 30, then cut to
            // two thirds; for example, a measured width of 24 becomes 30 and then 20.
            w = TextRenderer.MeasureText(s.PadRight(myParameter.inputLength,'W'), Font).Width;
            if (w < 30)
            {
                w = 30;
            }

            Width = 2*w/3;
            BorderStyle = BorderStyle.FixedSingle;
            Anchor = AnchorStyles.Left;
            AutoSize = true;

            if (myParameter.accessType == ProgrammerDataParameters.ParameterAccessType.READ)
            {
                ReadOnly = true;
            }

            // Text box

            cds = (ConfigDataString)myParameter.GetSource();


            // The cast above requires a ConfigDataString source; any earlier bindings are cleared
            // before the new one is added.
            DataBindings.Clear();


            components = new System.ComponentModel.Container();
            configDataStringBindingSource = new System.Windows.Forms.BindingSource(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.configDataStringBindingSource)).BeginInit();
            configDataStringBindingSource.DataSource = cds;
            DataBindings.Add(new Binding("Text", this.configDataStringBindingSource, "val", true));
            ((System.ComponentModel.ISupportInitialize)(this.configDataStringBindingSource)).EndInit();

            ResumeLayout(false);
        }
    }
}
