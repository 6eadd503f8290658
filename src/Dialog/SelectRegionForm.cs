/*
 * Region picker whose public combo box is filled and read by the caller. The constructor only
 * translates the texts and centres the form over its parent.
 */
using System.Windows.Forms;

namespace NEO2G_programmer.Dialog
{
    /// <summary>
    /// Region choice; MainForm fills regionComboBox and reads the selection.
    /// </summary>
    public partial class SelectRegionForm : Form
    {
        public SelectRegionForm(Control myParent)
        {
            InitializeComponent();
            okButton.Text = Language.Language.TR("MOk", "OK");
            cancelButton.Text = Language.Language.TR("MCancel", "Cancel");
            this.Text = Language.Language.TR("MSelectRegion", "Select region");
            // A null parent keeps CenterScreen.
            SimpleMessageBox.Place(this, myParent);
        }
    }
}
