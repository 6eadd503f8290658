/*
 * Builds a borderless text box that shows and edits a float parameter through data binding rather
 * than event handlers. Its Text is bound, with formatting enabled, to the valString property of
 * the parameter's ConfigDataFloat source through a BindingSource.
 */
using System;
using System.Windows.Forms;
using NEO2G_programmer.NEO;
using NEO2G_programmer.NEOProgrammerConfiguration;
using System.Drawing;

namespace NEO2G_programmer.NEOControl
{
    class ParameterFloatTextBox : TextBox
    {
        private BindingSource configDataFloatBindingSource;
        private System.ComponentModel.IContainer components;
        private ProgrammerDataParameters myParameter;

        public ParameterFloatTextBox(ref ProgrammerDataParameters newParameter, Font newFont)
        {
            this.Margin = new Padding(0, 0, 0, 0);
            myParameter = newParameter;
            this.Font = newFont;
            // The width is fixed to the measured text of float.MinValue, while MaxLength
            // separately limits input to the parameter's inputLength.
            int longest = TextRenderer.MeasureText(System.Single.MinValue.ToString(), Font).Width;
            ConfigDataFloat src = null;
            this.MaxLength = newParameter.inputLength;
            this.Width = longest;
            this.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Top;
            this.AutoSize = true;
            if (myParameter.accessType == ProgrammerDataParameters.ParameterAccessType.READ)
            {
                this.ReadOnly = true;
            }
            // This cast requires the source to be a ConfigDataFloat.
            src = (ConfigDataFloat)myParameter.GetSource();
            this.DataBindings.Clear();
            components = new System.ComponentModel.Container();
            this.configDataFloatBindingSource = new System.Windows.Forms.BindingSource(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.configDataFloatBindingSource)).BeginInit();
            this.SuspendLayout();

            configDataFloatBindingSource.DataSource = src;

            // With formattingEnabled set to true, the binding formats and parses values using the
            // current culture as they move between Text and valString.
            this.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.configDataFloatBindingSource, "valString", true));

            ((System.ComponentModel.ISupportInitialize)(this.configDataFloatBindingSource)).EndInit();
            this.ResumeLayout(false);


        }

    }

}
