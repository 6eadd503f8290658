using System;
using System.Diagnostics;
using System.Windows.Forms;

namespace NEO2G_programmer.Dialog
{
    /// <summary>
    /// Modeless set-up progress window driven through static calls. Every call does nothing
    /// while no window is shown.
    /// </summary>
    public partial class NeoUIProgressBar : Form
    {
        private static NeoUIProgressBar myForm;
        private readonly Stopwatch autoWatch = new Stopwatch();
        private int autoFrom, autoTo, autoMs;

        private NeoUIProgressBar()
        {
            InitializeComponent();
        }

        public static void MyShow(Control owner, string title)
        {
            RemoveProgress();
            myForm = new NeoUIProgressBar();
            myForm.Text = title;
            SimpleMessageBox.Place(myForm, owner);
            myForm.Show(owner);
            myForm.Refresh();
        }

        /// <summary>
        /// Moves the bar from where it is to percent over ms milliseconds of unpaused time. The
        /// set-up keeps the UI thread busy, so the other calls also bring the bar up to date.
        /// </summary>
        public static void AutoProgress(int percent, int ms)
        {
            if (myForm == null) return;
            myForm.autoFrom = myForm.progressBar.Value;
            myForm.autoTo = percent;
            myForm.autoMs = Math.Max(ms, 1);
            myForm.autoWatch.Restart();
            myForm.autoTimer.Start();
        }

        public static void UpdateProgress(ushort percent)
        {
            if (myForm == null) return;
            myForm.autoTimer.Stop();
            myForm.progressBar.Value = Math.Min((int)percent, 100);
            myForm.Refresh();
        }

        public static float GetProgressValue()
        {
            if (myForm == null) return 0;
            myForm.Step();
            return myForm.progressBar.Value;
        }

        public static void UpdateText(string text)
        {
            if (myForm == null) return;
            myForm.textLabel.Text = text;
            myForm.Step();
            myForm.Refresh();
        }

        public static void PauseProgress(bool pause)
        {
            if (myForm == null) return;
            if (pause) myForm.autoWatch.Stop();
            else myForm.autoWatch.Start();
        }

        public static void RemoveProgress()
        {
            if (myForm == null) return;
            myForm.autoTimer.Stop();
            myForm.Close();
            myForm = null;
        }

        private void Step()
        {
            if (!autoTimer.Enabled) return;
            double done = Math.Min(1.0, autoWatch.ElapsedMilliseconds / (double)autoMs);
            progressBar.Value = autoFrom + (int)((autoTo - autoFrom) * done);
            if (done >= 1.0) autoTimer.Stop();
        }

        private void autoTimer_Tick(object sender, EventArgs e)
        {
            Step();
        }
    }
}
