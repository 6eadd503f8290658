using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Windows.Forms;
using NEO2G_programmer.Utilities;
using Xunit;

namespace NEO2G_programmer.Tests
{
    // The start's rules read and write the settings: shared state with the other settings tests.
    [Collection("Settings")]
    public class StartupTests
    {
        // The data folder as the installer stand-in leaves it, the shipped files in Resource.
        static string DataDir()
        {
            string resource = Path.Combine(Persistent.GetAppDataPath(), "Resource");
            Directory.CreateDirectory(resource);
            foreach (string file in Directory.GetFiles(Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "Resource")))
            {
                File.Copy(file, Path.Combine(resource, Path.GetFileName(file)), true);
            }
            return Persistent.GetValue("DATA_DIR");
        }

        [Fact]
        public void SavedLanguageChoosesLanguageFile()
        {
            DataDir();
            Persistent.SetValue("SELECT_LANGUAGE", "de-DE");
            Assert.True(Language.Language.SetLanguage());
            Assert.Equal("de-DE", Language.Language.GetCurrentLanguage());
            Assert.Equal("Öffnen...", Language.Language.TR("MOpen").Replace("&", ""));

            Persistent.SetValue("SELECT_LANGUAGE", "en-GB");
            Assert.True(Language.Language.SetLanguage());
            Assert.Equal("Open...", Language.Language.TR("MOpen").Replace("&", ""));
        }

        // At the first start no language is loaded yet: OK with no language chosen is answered
        // with the message, not a crash.
        [Fact]
        public void FirstLanguageChoiceWithoutSelectionIsRefused()
        {
            DataDir();
            FieldInfo translation = typeof(Language.Language).GetField("translation", BindingFlags.NonPublic | BindingFlags.Static);
            FieldInfo selected = typeof(Language.Language).GetField("selectedLanguage", BindingFlags.NonPublic | BindingFlags.Static);
            object[] loaded = { translation.GetValue(null), selected.GetValue(null) };
            translation.SetValue(null, null);
            selected.SetValue(null, "");
            using (Timer timer = new Timer { Interval = 200 })
            {
                // The user presses OK in each window: the language choice, then the message.
                timer.Tick += (s, e) =>
                {
                    foreach (Form form in Application.OpenForms.Cast<Form>().ToArray())
                    {
                        form.DialogResult = DialogResult.OK;
                    }
                };
                timer.Start();
                Assert.False(Language.Language.SelectLanguage());
            }
            translation.SetValue(null, loaded[0]);
            selected.SetValue(null, loaded[1]);
        }

        // MainForm.CheckProgrammerLanguage at the first start after the installer left its markers.
        [Fact]
        public void InstallerMarkersChooseParameterFileAndRegion()
        {
            string dir = DataDir();
            string resource = Path.Combine(dir, "Resource");
            File.WriteAllText(Path.Combine(dir, "install_en-GB"), "");
            File.WriteAllText(Path.Combine(dir, "region_EU"), "");
            Persistent.SetValue("PROGRAM_STARTED_ONCE", "");
            Persistent.SetValue("SELECT_LANGUAGE", "de-DE");

            object mainForm = FormatterServices.GetUninitializedObject(typeof(MainForm));
            typeof(MainForm).GetMethod("CheckProgrammerLanguage", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(mainForm, null);

            Assert.Equal(Path.Combine(resource, "Default en-GB.def"), Persistent.GetValue("PROGRAMMER_CONFIGURATION_FILE"));
            Assert.Equal("EU_NOVO std config.novo", Persistent.GetValue("DefaultConfig"));
            Assert.Equal("en-GB", Language.Language.GetCurrentLanguage());
            Assert.Equal("true", Persistent.GetValue("PROGRAM_STARTED_ONCE"));
        }
    }
}
