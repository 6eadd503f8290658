using NEO2G_programmer.Dialog;
using Xunit;

namespace NEO2G_programmer.Tests
{
    public class DialogTests
    {
        // Set-up code calls the progress facade also when no progress window is shown.
        [Fact]
        public void ProgressCallsAreHarmlessWithoutWindow()
        {
            NeoUIProgressBar.RemoveProgress();
            NeoUIProgressBar.AutoProgress(30, 3000);
            NeoUIProgressBar.UpdateProgress(50);
            NeoUIProgressBar.UpdateText("x");
            NeoUIProgressBar.PauseProgress(true);
            NeoUIProgressBar.PauseProgress(false);
            Assert.Equal(0f, NeoUIProgressBar.GetProgressValue());
        }
    }
}
