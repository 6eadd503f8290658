/*
 * Builds a fixed dialog with the translated disclaimer in a label and an OK button that closes it
 * with DialogResult.OK; the constructor does not show it.
 */
using System.Windows.Forms;

namespace NEO2G_programmer.Dialog
{
    /// <summary>
    /// Shows the disclaimer text with an OK button.
    /// </summary>
    public partial class DisclaimerForm : Form
    {
        public DisclaimerForm(Control myParent)
        {
            InitializeComponent();
            disclaimerLabel.Text = Language.Language.TR("Disclaimer text",
                "This program is provided as is, without warranty of any kind. " +
                "You are responsible for checking every setting before it is written to a unit. " +
                "The supplier is not liable for any damage or loss that comes from using this program.");
            okButton.Text = Language.Language.TR("MOk", "OK");
            this.Text = Language.Language.TR("MDisclaimer", "Disclaimer");
            // Placement happens in the constructor, so a null parent keeps CenterScreen.
            SimpleMessageBox.Place(this, myParent);
        }
    }
}
