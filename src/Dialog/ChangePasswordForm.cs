/*
 * Lets the user set a new password for a chosen access level. The constructor lists the levels
 * from 2 up to the caller's level and masks both text boxes. The two TextChanged handlers keep OK
 * enabled only while both entries have the same non-zero length. okButton_Click then compares the
 * texts, passes a match to PassWord.SetPassword and clears both boxes on a mismatch.
 */
using System;
using System.Windows.Forms;
using NEO2G_programmer.Utilities;

namespace NEO2G_programmer.Dialog
{
    public partial class ChangePasswordForm : Form
    {
        public ChangePasswordForm(Control myParent, Int32 accessLevel)
        {
            InitializeComponent();

            accessLevelLabel.Text = Language.Language.TR("Access level", "Access level");
            passwordLabel.Text = Language.Language.TR("Enter new password", "Enter new password");
            retypePasswordlabel.Text = Language.Language.TR("Retype new password", "Retype new password");
            okButton.Text = Language.Language.TR("MOk", "OK");
            cancelButton.Text = Language.Language.TR("MCancel", "Cancel");
            
            this.Text = Language.Language.TR("MChange password", "Change password");
            this.AcceptButton = okButton;
            this.cancelButton.Focus();

            // With accessLevel 4 the list holds 2, 3 and 4, and index 0 selects 2; accessLevel
            // must be at least 2, because setting SelectedIndex to 0 on an empty list throws.
            for (Int32 i = 2; i <= accessLevel; i++)
            {
                this.accessLevelComboBox.Items.Add(i);
            }

            this.accessLevelComboBox.SelectedIndex = 0;
            this.accessLevelComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.passwordTextBox.UseSystemPasswordChar = true;
            this.retypeTextBox.UseSystemPasswordChar = true;
            this.okButton.Enabled = false;
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            // Equal lengths only enable the button, so the real comparison happens here: "abc" and
            // "abd" pass the length test but take the mismatch branch.
            if (passwordTextBox.Text.Equals(retypeTextBox.Text) == true)
            {
                if (PassWord.SetPassword(passwordTextBox.Text,
                                          Convert.ToInt32(accessLevelComboBox.SelectedItem),
                                          true,
                                          true,
                                          true,
                                          null,
                                          true) == true) // was able to make changes
                {
                    SimpleMessageBox.myShow(this, Language.Language.TR("The password has been changed.", "The password has been changed."),
                        "", SimpleMessageBox.SMessType.OK);
                }

                // The dialog closes with DialogResult.OK even when SetPassword returns false; only
                // the confirmation message depends on its result.
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
            else
            {
                SimpleMessageBox.myShow(this, Language.Language.TR("The entered passwords did not match, please try again.", "The entered passwords did not match, please try again."),
                                               "", SimpleMessageBox.SMessType.OK);
                // Clearing both boxes fires the TextChanged handlers, which disable OK again
                // because the length is now zero.
                this.passwordTextBox.Text = "";
                this.retypeTextBox.Text = "";
            }
        }

        private void cancelButton_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private void passwordTextBox_TextChanged(object sender, EventArgs e)
        {
            this.okButton.Enabled = (passwordTextBox.Text.Length == retypeTextBox.Text.Length) && (passwordTextBox.Text.Length != 0);
        }

        private void retypeTextBox_TextChanged(object sender, EventArgs e)
        {
            this.okButton.Enabled = (passwordTextBox.Text.Length == retypeTextBox.Text.Length) && (passwordTextBox.Text.Length != 0);
        }
    }
}
