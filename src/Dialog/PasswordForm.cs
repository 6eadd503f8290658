/*
 * The dialog closes with OK only after PassWord.TryPassword accepts the typed text. A wrong entry
 * shows a message, clears the box and leaves the dialog open for another try; Cancel or Escape
 * closes with Cancel.
 */
using System;
using System.Windows.Forms;
using NEO2G_programmer.Utilities;

namespace NEO2G_programmer.Dialog
{
    /// <summary>
    /// Asks for the password of an access level (PassWord.ChooseAccessRight); empty means operator.
    /// </summary>
    public partial class PasswordForm : Form
    {
        public PasswordForm()
        {
            InitializeComponent();

            passwordLabel.Text = Language.Language.TR("Enter password", "Enter password (empty for operator)");
            okButton.Text = Language.Language.TR("MOk", "OK");
            cancelButton.Text = Language.Language.TR("MCancel", "Cancel");
            this.Text = Language.Language.TR("MPassword", "Password");
            // okButton has no DialogResult in the designer, so Enter and clicks both go through
            // okButton_Click, which alone decides whether the dialog closes.
            this.AcceptButton = okButton;
            this.CancelButton = cancelButton;
            this.passwordTextBox.UseSystemPasswordChar = true;
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            if (PassWord.TryPassword(passwordTextBox.Text))
            {
                // Setting DialogResult on a modal form closes it.
                this.DialogResult = DialogResult.OK;
                return;
            }
            SimpleMessageBox.myShow(this, Language.Language.TR("Wrong password", "Wrong password"), "", SimpleMessageBox.SMessType.OK);
            passwordTextBox.Text = "";
            passwordTextBox.Focus();
        }
    }
}
