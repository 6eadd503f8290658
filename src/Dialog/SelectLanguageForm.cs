using System.Windows.Forms;

namespace NEO2G_programmer.Dialog
{
    /// <summary>
    /// Language choice; Language.SelectLanguage fills SLLanguageComboBox and reads the selection.
    /// </summary>
    public partial class SelectLanguageForm : Form
    {
        public SelectLanguageForm(Control myParent)
        {
            InitializeComponent();
            // At first start no language is loaded yet, so the English texts stay.
            if (Language.Language.GetCurrentLanguage().Length > 0)
            {
                okButton.Text = Language.Language.TR("MOk", "OK");
                cancelButton.Text = Language.Language.TR("MCancel", "Cancel");
                this.Text = Language.Language.TR("MSelectLanguage", "Select language");
            }
            SimpleMessageBox.Place(this, myParent);
        }
    }
}
