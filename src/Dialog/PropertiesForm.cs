/*
 * Holds three paths in public text boxes that other code fills before showing the form and reads
 * afterwards. The log and language boxes are read-only; only the parameter file can be typed or
 * browsed. OK and Cancel just close with their DialogResult, so nothing is saved here.
 */
using System;
using System.Windows.Forms;

namespace NEO2G_programmer.Dialog
{
    /// <summary>
    /// Shows the log folder, the language folder and the parameter file; the parameter file can be
    /// typed or picked with the browse button.
    /// </summary>
    public partial class PropertiesForm : Form
    {
        public PropertiesForm(Control myParent)
        {
            InitializeComponent();
            logFileLabel.Text = Language.Language.TR("Log folder", "Log folder");
            languageFileLabel.Text = Language.Language.TR("Language folder", "Language folder");
            programmerFileLabel.Text = Language.Language.TR("Parameter file", "Parameter file");
            okButton.Text = Language.Language.TR("MOk", "OK");
            cancelButton.Text = Language.Language.TR("MCancel", "Cancel");
            this.Text = Language.Language.TR("MProperties", "Properties");
            SimpleMessageBox.Place(this, myParent);
        }

        private void browseButton_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog fileDialog = new OpenFileDialog())
            {
                // The filter lists only .def files.
                fileDialog.Filter = Language.Language.TR("Parameter files", "Parameter files") + " (*.def)|*.def";
                // The file dialog opens on the current path, so an existing choice is preselected.
                fileDialog.FileName = ProgrammerFileTextBox.Text;
                // On cancel the typed path is left unchanged.
                if (fileDialog.ShowDialog() == DialogResult.OK)
                {
                    ProgrammerFileTextBox.Text = fileDialog.FileName;
                }
            }
        }
    }
}
