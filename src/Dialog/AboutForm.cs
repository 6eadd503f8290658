/*
 * Shows the about dialog. The constructor fills every label and caption from ApplicationInfo,
 * Application.ProductVersion and Language.TR lookups with built-in fallbacks, then centres the
 * form over the control that opened it. The click handlers read those label texts back: the
 * website button opens whatever the web label shows, and both email buttons build mailto URIs from
 * the email label and the other labels. The log email button adds file paths stored in Persistent,
 * and the disclaimer button opens a separate modal dialog.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using NEO2G_programmer.Utilities;
using NEO2G_programmer.Language;
using System.Diagnostics;

namespace NEO2G_programmer.Dialog
{
    public partial class AboutForm : Form
    {
        /// <summary>
        /// myParent is used only for positioning and must not be null, because SetMyPosition reads
        /// its Location and Size.
        /// </summary>
        public AboutForm(Control myParent)
        {
            InitializeComponent();

            ApplicationNameLabel.Text = ApplicationInfo.ProductName;
            VersionLabel.Text = Application.ProductVersion;
            CopyrightLabel.Text = ApplicationInfo.CopyrightHolder;

            CompanyNameLabel.Text       = ApplicationInfo.CompanyName;
            CompanyAdress1Label.Text    = Language.Language.TR("aboutAddress1", "Example Street 1");
            CompanyAdress2Label.Text    = Language.Language.TR("aboutAddress2", "SE-000 00 Sampletown");
            CompanyAdress3Label.Text    = Language.Language.TR("aboutAddress3", "Sweden");
            // CompanyHTTPGoToButton_Click passes this text straight to Process.Start, so it has to
            // stay a complete URL.
            CompanyHTTPLabel.Text       = "http://" + Language.Language.TR("aboutWebSite", "www.vendor.example/se/en"); // don't translate http:// bit			
            CompanyEmailLabel.Text      = Language.Language.TR("aboutEmail", "info@vendor.example");

            CompanyHTTPGoToButton.Text  = Language.Language.TR("MGoTo", "GoTo");
            CompanyEmailButton.Text     = Language.Language.TR("MEmail", "Email");
            EmailLogButton.Text         = Language.Language.TR("MSendLogEmail", "Send log email");
            OKButton.Text               = Language.Language.TR("MOk", "OK");
            DisclamerButton.Text        = Language.Language.TR("MDisclaimer", "Disclaimer");


            this.Text = Language.Language.TR("MAbout", "About");
            this.AcceptButton = OKButton;
            // Runs after InitializeComponent so that this.Width and this.Height already reflect
            // the designer's client size.
            SetMyPosition(ref myParent);
        }

        private void CompanyNameLabel_Click(object sender, EventArgs e)
        {

        }

        private void CompanyHTTPGoToButton_Click(object sender, EventArgs e)
        {
            System.Diagnostics.Process.Start(CompanyHTTPLabel.Text);
        }

        private void CompanyEmailButton_Click(object sender, EventArgs e)
        {
            // Each piece is escaped with Uri.EscapeDataString and joined by %0D%0A, the escaped CR
            // LF pair, so each label lands on its own line of the body; the address itself is
            // taken unescaped from the label.
            System.Diagnostics.Process.Start("mailto:" + CompanyEmailLabel.Text + "?subject="+Uri.EscapeDataString(ApplicationNameLabel.Text) + "&body=%0D%0A" + 
                                                Uri.EscapeDataString(ApplicationInfo.CompanyName) + " %0D%0A" + 
                                                Uri.EscapeDataString(CompanyAdress1Label.Text) + " %0D%0A" +
                                                Uri.EscapeDataString(CompanyAdress2Label.Text) + " %0D%0A" +
                                                Uri.EscapeDataString(CompanyAdress3Label.Text) + " %0D%0A%0D%0A" +
                                                Uri.EscapeDataString(ApplicationInfo.CopyrightHolder) + " %0D%0A");

            LogFile.AddToLogFile("Trying to send an email");
        }

        private void EmailLogButton_Click(object sender, EventArgs e)
        {
            String mailtoUri;

            // The whole mailto URI, including a body that lists the paths the user should attach.
            mailtoUri = "mailto:" + CompanyEmailLabel.Text + "?subject=Logs from "+Uri.EscapeDataString(ApplicationNameLabel.Text)+ "&body=%0D%0A" +
                Uri.EscapeDataString(Language.Language.TR("Add all the files in the this directory", "")) + " %0D%0A" +
                Uri.EscapeDataString(Persistent.GetValue("LOG_FILE_PATH", "")) + "%0D%0A%0D%0A" +
                Uri.EscapeDataString(Language.Language.TR("Add the following file to the email as well", "")) + " %0D%0A" +
                Uri.EscapeDataString(Persistent.GetValue("PROGRAMMER_CONFIGURATION_FILE", "")) + "%0D%0A%0D%0A";

            // The last configuration file is mentioned only when its stored path is non-empty;
            // otherwise the body ends after the programmer configuration path.
            if (Persistent.GetValue("NEO_2G_LAST_CONFIG_FILE", "").Length > 0)
            {
                mailtoUri = mailtoUri + Uri.EscapeDataString(Language.Language.TR("If possible, add the following file to the email as well", "")) + " %0D%0A" +
                                            Uri.EscapeDataString(Persistent.GetValue("NEO_2G_LAST_CONFIG_FILE", ""));
            }

            System.Diagnostics.Process.Start(mailtoUri);

            LogFile.AddToLogFile("Trying to send an email with log files attached");
            LogFile.AddToLogFile(mailtoUri);
        }

        private void OKButton_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void DisclamerButton_Click(object sender, EventArgs e)
        {
            // The disclaimer is owned by the main form rather than this dialog; any exception from
            // ShowDialog is ignored, and the form is disposed afterwards either way.
            DisclaimerForm d = new DisclaimerForm(Program.myMainForm);
            try
            {
                d.ShowDialog();
            }
            catch (Exception) { /* don't care */}
            d.Dispose();
        }

        private void SetMyPosition(ref Control myParent)
        {
            Int32 posX;
            Int32 posY;

            // Centres on the parent with integer division: a parent at (100, 50) sized 800 by 600
            // and a 400 by 380 form give (100 + 400 - 200, 50 + 300 - 190) = (300, 160).
            posX = myParent.Location.X + myParent.Size.Width / 2 - this.Width / 2;
            posY = myParent.Location.Y + myParent.Size.Height / 2 - this.Height / 2;

            this.Location = new Point(posX, posY);
        }
    }
}
