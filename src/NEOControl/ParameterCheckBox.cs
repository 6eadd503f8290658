/*
 * A check box bound to the val member of a ConfigDataBool through a BindingSource, so each change
 * of its check state is written straight back to that object. When built with READ access it
 * ignores clicks, so the user cannot change the shown value.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

using NEO2G_programmer.NEO;
using NEO2G_programmer.NEOProgrammerConfiguration;
using System.ComponentModel;

namespace NEO2G_programmer.NEOControl
{
	class ParameterCheckBox : CheckBox
	{
		/// <summary>
		/// Set only in the constructor from the access type and read by OnClick.
		/// </summary>
		private bool readOnly = false;
		private BindingSource configDataBoolBindingSource;
		private System.ComponentModel.IContainer components;
		public ParameterCheckBox(ProgrammerDataParameters.ParameterAccessType newAccessType, ref ConfigDataBool newSrc, Font newFont)
		{
			SuspendLayout();
			this.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
			this.Font = newFont;
			this.Anchor = AnchorStyles.Left;
			this.AutoSize = false;
			CheckAlign = ContentAlignment.MiddleLeft;
			this.CheckedChanged += new EventHandler(checkBox_CheckedChanged);
			if (newAccessType == ProgrammerDataParameters.ParameterAccessType.READ)
			{
				readOnly = true;
			}
			DataBindings.Clear();

			components = new System.ComponentModel.Container();
			this.configDataBoolBindingSource = new System.Windows.Forms.BindingSource(this.components);
			((System.ComponentModel.ISupportInitialize)(this.configDataBoolBindingSource)).BeginInit();
			configDataBoolBindingSource.DataSource = newSrc;
            // Binding CheckState with formatting on and OnPropertyChanged pushes every toggle to
            // val at once rather than when the control is validated.
            this.DataBindings.Add(new System.Windows.Forms.Binding("CheckState", this.configDataBoolBindingSource, "val", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			((System.ComponentModel.ISupportInitialize)(this.configDataBoolBindingSource)).EndInit();
			
			ResumeLayout(false);
		}
		private void checkBox_CheckedChanged(Object sender, EventArgs e)
		{
			
		}
		/// <summary>
		/// Skipping base.OnClick drops the toggle a click would cause, which is how read-only is
		/// kept while the control stays enabled.
		/// </summary>
		protected override void OnClick(EventArgs e)
		{
			if (readOnly == false)
			{
				base.OnClick(e);
			}
		}
	}
}
