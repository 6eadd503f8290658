/*
 * Asks one yes-or-no question about a signal and returns it as an MReturn. myShow builds the form,
 * writes the signal's level string and the dataType of the configuration item and of the parameter
 * into the message, centres the form over the owner and maps the modal result.
 */
using System;
using System.Windows.Forms;
using NEO2G_programmer.NEO;
using NEO2G_programmer.NEOProgrammerConfiguration;

namespace NEO2G_programmer.Dialog
{
    /// <summary>
    /// Asks whether a signal whose type differs between the configuration file and the parameter
    /// file should be converted to the parameter file's type.
    /// </summary>
    public partial class ChangeType : Form
    {
        public enum MReturn { CHANGE, KEEP }

        public ChangeType()
        {
            InitializeComponent();
            changeButton.Text = Language.Language.TR("MChange", "Change");
            keepButton.Text = Language.Language.TR("MCancel", "Cancel");
        }

        /// <summary>
        /// Only OK becomes CHANGE. Cancel, Escape through CancelButton, or closing the window gives
        /// KEEP.
        /// </summary>
        public static MReturn myShow(Control owner, string title, string levelString, ConfigDataTop configData, ProgrammerDataParameters parameter)
        {
            // Forms shown with ShowDialog are not disposed when they close, so the using block
            // disposes this one.
            using (ChangeType form = new ChangeType())
            {
                form.Text = title;
                form.messageLabel.Text = Language.Language.TR("Signal", "Signal") + " " + levelString + Environment.NewLine +
                    Language.Language.TR("Type in configuration file", "Type in configuration file") + ": " + configData.dataType + Environment.NewLine +
                    Language.Language.TR("Type in parameter file", "Type in parameter file") + ": " + parameter.dataType + Environment.NewLine + Environment.NewLine +
                    Language.Language.TR("Change the signal to the type of the parameter file?", "Change the signal to the type of the parameter file?");
                // Place has to run before ShowDialog. With a null owner it does nothing and the
                // designer's CenterScreen stays.
                SimpleMessageBox.Place(form, owner);
                return form.ShowDialog() == DialogResult.OK ? MReturn.CHANGE : MReturn.KEEP;
            }
        }
    }
}
