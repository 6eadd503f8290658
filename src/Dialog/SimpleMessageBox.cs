using System;
using System.Drawing;
using System.Windows.Forms;

namespace NEO2G_programmer.Dialog
{
    /// <summary>
    /// Modal message window: the caption is the title, the text is shown under it with an OK button.
    /// </summary>
    public partial class SimpleMessageBox : Form
    {
        public enum SMessType { OK }

        private SimpleMessageBox()
        {
            InitializeComponent();
        }

        public static void myShow(Control owner, string text, string caption, SMessType type)
        {
            SimpleMessageBox box = new SimpleMessageBox();
            box.Text = caption;
            box.messageLabel.Text = text;
            box.messageLabel.Size = TextRenderer.MeasureText(text, box.messageLabel.Font, new Size(460, 0), TextFormatFlags.WordBreak);
            box.okButton.Text = Language.Language.TR("MOk", "OK");
            box.ClientSize = new Size(Math.Max(box.messageLabel.Width, 200) + 24, box.messageLabel.Bottom + 47);
            box.okButton.Location = new Point((box.ClientSize.Width - box.okButton.Width) / 2, box.messageLabel.Bottom + 12);
            Place(box, owner);
            box.ShowDialog();
            box.Dispose();
        }

        /// <summary>
        /// Centres a form over its owner (the owner is null while the main window is being built).
        /// </summary>
        internal static void Place(Form form, Control owner)
        {
            if (owner != null)
            {
                form.StartPosition = FormStartPosition.Manual;
                form.Location = new Point(owner.Left + (owner.Width - form.Width) / 2, owner.Top + (owner.Height - form.Height) / 2);
            }
        }
    }
}
