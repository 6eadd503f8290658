using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Windows.Forms;
using NEO2G_programmer.Dialog;
using NEO2G_programmer.NEO;
using NEO2G_programmer.NEOControl;
using NEO2G_programmer.NEOControl.List;
using NEO2G_programmer.NEOProgrammerConfiguration;
using NEO2G_programmer.Utilities;
using Xunit;

namespace NEO2G_programmer.Tests
{
    // Sets PassWord's access right: shared state with the other settings tests.
    [Collection("Settings")]
    public class ParameterTableViewTests
    {
        // A tab from parameter file lines, read by the parsers Programmer.Load uses: a one-digit
        // access level, list box texts and values in quotes.
        static ProgrammerDataTab Tab(string[] tables, string[] parameters)
        {
            int st = 0;
            string line = "1:Main,1";
            ProgrammerDataTab tab = new ProgrammerDataTab();
            Assert.True(tab.ReadData(ref line, 1, ref st));
            foreach (string t in tables)
            {
                ProgrammerDataTables table = new ProgrammerDataTables();
                line = t;
                Assert.True(table.ReadData(ref line, 1, ref st));
                tab.AddTable(table);
            }
            foreach (string r in new[] { "1.1:Slow,0", "1.2:\"Fast\",\"1\"" })
            {
                ProgrammerDataListBoxRow row = new ProgrammerDataListBoxRow();
                line = r;
                Assert.True(row.ReadData(ref line, 1, ref st));
                tab.AddListBoxRow(ref row);
            }
            foreach (string p in parameters)
            {
                ProgrammerDataParameters parameter = new ProgrammerDataParameters();
                line = p;
                Assert.Equal(ProgrammerDataParameters.UseReadData.USE, parameter.ReadData(ref line, 1, ref st));
                tab.myTables.Single(x => x.ID == parameter.TableID).AddParameter(ref parameter);
            }
            return tab;
        }

        // Lines the parsers refuse with an error rather than an exception: a quoted text with
        // nothing after it, a tab without its access field, a parameter label never closed.
        [Theory]
        [InlineData("LISTBOXES", "1.1: \"English\"")]
        [InlineData("TABS", "1: \"General\"")]
        [InlineData("TABS", "1: General")]
        [InlineData("PARAMETERS", "10.1: \"Unit name, 10, RW, UINT")]
        public void MalformedLineIsAnError(string section, string line)
        {
            int st = 0;
            if (section == "LISTBOXES")
                Assert.False(new ProgrammerDataListBoxRow().ReadData(ref line, 1, ref st));
            else if (section == "TABS")
                Assert.False(new ProgrammerDataTab().ReadData(ref line, 1, ref st));
            else
                Assert.Equal(ProgrammerDataParameters.UseReadData.ERROR, new ProgrammerDataParameters().ReadData(ref line, 1, ref st));
        }

        // A MACROLIST parameter without its macros column sets no other parameter.
        [Fact]
        public void MacroListWithoutMacrosUsesNoLevels()
        {
            ProgrammerDataTab tab = Tab(new[] { "1:Presets,1,LIST" }, new[] { "22.1:Preset,1,RW,MACROLIST" });
            Assert.Empty(tab.myTables[0].myListParameters[0].GetMacroListParameterLevels());
        }

        static void Leave(ParameterDataGridView grid)
        {
            typeof(ParameterDataGridView).GetMethod("OnLeave", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(grid, new object[] { EventArgs.Empty });
        }

        static void PressDelete(ParameterDataGridView grid)
        {
            typeof(ParameterDataGridView).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(grid, new object[] { new KeyEventArgs(Keys.Delete) });
        }

        // As in MainForm.SetupProgrammerUI, the page joins the tab control of a shown window.
        static ParameterTabView ShownPage(Form form, ProgrammerDataTab tab)
        {
            TabControl tabs = new TabControl();
            form.Controls.Add(tabs);
            form.Show();
            ParameterTabView page = new ParameterTabView();
            page.SetInformation(tab);
            tabs.Controls.Add(page);
            Application.DoEvents();
            return page;
        }

        // A configuration built in NEO2G, linked as MainForm links it, shown through
        // ParameterTabView.SetInformation.
        [Fact]
        public void EditorsShowAndWriteConfiguration()
        {
            PassWord.TryPassword("");
            ProgrammerDataTab tab = Tab(new[] { "1:Settings,1,LIST", "2:Zones,1,GRID" },
                new[] { "3.1.1:Speed,1,RW,UINT", "3.1.2:Mode,1,RW,UINT,,LISTBOX,1", "3.1.3:Secret,1,RW,UINT,,,,2", "3.1.4:Alarm,1,RW,BOOL",
                "3.1.5:Siren,1,RW,BOOL,,LISTBOX,1", "3.1.6:Start,1,RW,TIME", "3.1.7:Preset,1,RW,MACROLIST,,LISTBOX,1,0,[1] 3.1.3=5; 3.1.9=1", "10.0:Zone,2,H1,0", "10.1:Zone A,2,H2,0", "10.2:Zone B,2,H2,0",
                "10.0.1:Limit,2,RW,UINT", "10.0.2:Name,2,RW,TEXT 4", "10.0.3:Kind,2,RW,UINT,,LISTBOX,1" });

            // The configuration: built in NEO2G, saved and loaded back as File > Open loads it.
            NEO.NEO neo = new NEO.NEO(NEO.NEO.NEOType.NONE);
            uint[] values = { 42, 1, 9 };
            for (short l3 = 1; l3 <= 3; l3++)
            {
                ConfigDataUInt32 u = new ConfigDataUInt32();
                u.SetUpData(3, 1, l3, false, 3, 0);
                u.val = values[l3 - 1];
                neo.myNEO2G.AddConfigData(u);
            }
            ConfigDataBool alarm = new ConfigDataBool();
            alarm.SetUpData(3, 1, 4, false, 3, true, true);
            neo.myNEO2G.AddConfigData(alarm);
            ConfigDataBool bit = new ConfigDataBool();
            bit.SetUpData(3, 1, 5, false, 3, true, true);
            neo.myNEO2G.AddConfigData(bit);
            ConfigDataUInt32 time = new ConfigDataUInt32();
            time.SetUpData(3, 1, 6, false, 3, 0);
            time.val = 120;
            neo.myNEO2G.AddConfigData(time);
            ConfigDataBlock block = new ConfigDataBlock(2, 3);
            block.parameterGroup = 3;
            block.blockNumber = 10;
            block.DefineParameter(1, ConfigDataTop.ConfigItemType.UINT);
            block.DefineParameter(2, ConfigDataTop.ConfigItemType.STRING, 4);
            block.DefineParameter(3, ConfigDataTop.ConfigItemType.UINT);
            block.SetData(1, 1, 11u);
            block.SetData(2, 1, 22u);
            block.SetData(2, 2, "yz");
            block.SetData(2, 3, 1u);
            neo.myNEO2G.AddConfigData(ref block);
            Directory.CreateDirectory(Persistent.GetAppDataPath());
            string file = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".novo");
            Assert.True(neo.SaveNEO2G(file));
            Assert.True(neo.LoadNEO2G(file));
            NEO2G n = neo.myNEO2G;
            block = n.FindConfigBlockData(10);
            ConfigDataTop secret = null, siren = null, start = null;
            n.FindConfigData(3, 1, 3, ref secret);
            n.FindConfigData(3, 1, 5, ref siren);
            n.FindConfigData(3, 1, 6, ref start);
            tab.myTables[1].SetSource(ref block);
            foreach (ProgrammerDataParameters p in tab.myTables[0].myListParameters)
            {
                ConfigDataTop src = null;
                n.FindConfigData((ushort)p.level1, (ushort)p.level2, (short)p.level3, ref src);
                p.SetSource(ref src);
                if (p.dataType == ProgrammerDataParameters.ParameterDataType.MACROLIST)
                {
                    // As MainForm links a macro list: a source for each level the configuration holds.
                    List<Tuple<ConfigDataTop, List<int>>> sources = new List<Tuple<ConfigDataTop, List<int>>>();
                    foreach (List<int> l in p.GetMacroListParameterLevels())
                    {
                        if (n.FindConfigData((ushort)l[0], (ushort)l[1], (short)l[2], ref src))
                        {
                            sources.Add(Tuple.Create(src, l));
                        }
                    }
                    p.SetMacroSources(ref sources);
                }
            }

            using (Form form = new Form())
            {
                ParameterTabView page = ShownPage(form, tab);

                ParameterTableView view = (ParameterTableView)page.Controls[0];
                TextBox speed = view.Controls.OfType<ParameterUNIT32TextBox>().Single();
                ParameterComboBox[] lists = view.Controls.OfType<ParameterComboBox>().ToArray();
                ParameterComboBox mode = lists[0];
                ParameterDataGridView grid = view.Controls.OfType<ParameterDataGridView>().Single();
                Assert.Equal("42", speed.Text);
                Assert.Equal("Fast", mode.Text);
                // A boolean list box of two rows shows the row of its value: 1 is Fast.
                Assert.Equal("Fast", lists[1].Text);
                Assert.True(siren.valid && ((ConfigDataBool)siren).val);
                Assert.True(view.Controls.OfType<ParameterCheckBox>().Single().Checked);
                Assert.DoesNotContain(view.Controls.OfType<Label>(), l => l.Text == "Secret");
                Assert.Equal(new object[] { "Zone B", 22u, "yz", 1u }, grid.Rows[1].Cells.Cast<DataGridViewCell>().Select(c => c.Value));
                Assert.Null(grid.Rows[0].Cells[2].Value);
                Assert.Equal("Fast", grid.Rows[1].Cells[3].FormattedValue);

                speed.Text = "7";
                speed.DataBindings[0].WriteValue();
                // A time typed with a one-digit hour, as the box lets it be typed.
                TextBox startBox = view.Controls.OfType<ParameterTIMETextBox>().Single();
                Assert.Equal("02:00", startBox.Text);
                startBox.Text = "9:30";
                startBox.DataBindings[0].WriteValue();
                Assert.Equal(570u, ((ConfigDataUInt32)start).val);
                // A macro that also names a level the configuration lacks sets the levels it has.
                view.Controls.OfType<ParameterMacroBox>().Single().SelectedIndex = 2;
                Assert.Equal(5u, ((ConfigDataUInt32)secret).val);
                grid.Rows[0].Cells[1].Value = 5u;
                // A list entry chosen by its name, committed as the grid commits its drop-down's text.
                DataGridViewCell kind = grid.Rows[0].Cells[3];
                kind.Value = kind.ParseFormattedValue("Fast", kind.InheritedStyle, null, null);
                Leave(grid);

                ConfigDataTop data = null;
                n.FindConfigData(3, 1, 1, ref data);
                Assert.Equal(7u, ((ConfigDataUInt32)data).val);
                Assert.Equal(5u, ((ConfigDataUInt32)block.blockItem[1, 1]).val);
                Assert.Equal(22u, ((ConfigDataUInt32)block.blockItem[2, 1]).val);
                Assert.Equal("yz", ((ConfigDataString)block.blockItem[2, 2]).val);
                Assert.Equal(1u, ((ConfigDataUInt32)block.blockItem[2, 3]).val);
                Assert.Equal(1u, ((ConfigDataUInt32)block.blockItem[1, 3]).val);
                Assert.False(block.blockItem[1, 2].valid);

                // A text cell leaves Ctrl+V to the grid's paste and begins an edit on V, as on
                // .NET, and Delete still clears it.
                DataGridViewCell name = grid.Rows[1].Cells[2];
                Assert.False(name.KeyEntersEditMode(new KeyEventArgs(Keys.Control | Keys.V)));
                Assert.True(name.KeyEntersEditMode(new KeyEventArgs(Keys.V)));
                grid.ClearSelection();
                name.Selected = true;
                PressDelete(grid);
                Assert.Null(name.Value);
            }
        }

        // The shipped parameter file with lines replaced (pairs of old and new text), loaded by
        // Programmer.Load, synchronised with a configuration as MainForm does it.
        static Programmer Synchronized(string configuration, params string[] replace)
        {
            PassWord.TryPassword("");
            string resource = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Resource");
            string file = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".def");
            Programmer.ToggleEncryption(Path.Combine(resource, "Default en-GB.def"), file);
            string text = File.ReadAllText(file);
            for (int i = 0; i < replace.Length; i += 2)
            {
                text = text.Replace(replace[i], replace[i + 1]);
            }
            File.WriteAllText(file, text);
            uint crc;
            Assert.True(Programmer.SignCheckSum(file, out crc));
            Programmer.ToggleEncryption(file);
            Programmer programmer = new Programmer();
            Assert.True(programmer.Load(file));
            NEO.NEO neo = new NEO.NEO(NEO.NEO.NEOType.NEO2G);
            if (configuration != null)
            {
                Assert.True(neo.LoadNEO2G(Path.Combine(resource, configuration)));
            }

            MainForm mainForm = (MainForm)FormatterServices.GetUninitializedObject(typeof(MainForm));
            typeof(MainForm).GetField("myNEO", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(mainForm, neo);
            typeof(MainForm).GetField("myProgrammer", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(mainForm, programmer);
            Assert.True(mainForm.SynconizeProgrammerAndConfig());
            return programmer;
        }

        // The transmitter grid with its size and line header changed.
        static ProgrammerDataTab VaryingGrid(string lines, string header, string configuration)
        {
            Programmer programmer = Synchronized(configuration, "30: Transmitters, 3, GRID, 10, 10, 0", "30: Transmitters, 3, GRID, " + lines + ", 0",
                "100.1: Transmitter, 30, H2", header + ": Transmitter, 30, H2");
            return programmer.myData.myTabs.Single(t => t.myTables.Any(x => x.ID == 30));
        }

        // The EU configuration with a change, saved to a temporary file.
        static string EuConfiguration(Action<NEO2G> change)
        {
            NEO.NEO neo = new NEO.NEO(NEO.NEO.NEOType.NEO2G);
            Assert.True(neo.LoadNEO2G(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Resource", "EU_NOVO std config.novo")));
            change(neo.myNEO2G);
            string file = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".novo");
            Assert.True(neo.SaveNEO2G(file));
            return file;
        }

        // A TRANSLATE of a grid column (the entry zone not chosen) lists the ten transmitters by
        // their type.
        [Fact]
        public void TranslateOfGridColumnListsItsLines()
        {
            string configuration = EuConfiguration(n =>
            {
                ConfigDataTop zone = null;
                Assert.True(n.FindConfigData(21, 1, -2, ref zone));
                ((ConfigDataUInt32)zone).val = 0;
            });
            Programmer programmer = Synchronized(configuration, "TRANSLATE 20.*, LISTBOX, 2", "TRANSLATE 100.*.2, LISTBOX, 3");
            ProgrammerDataTab tab = programmer.myData.myTabs.Single(t => t.myTables.Any(x => x.ID == 20));
            ProgrammerDataParameters entry = tab.myTables.Single(t => t.ID == 20).myListParameters.Single(p => p.level1 == 21);
            ProgrammerDataTab.ListBoxType list = tab.myListBoxList.Single(l => l.ID == entry.ListBoxID);
            Assert.Equal(Enumerable.Range(0, 11).Select(i => i.ToString()), list.myRows.Select(r => r.myTextValue));
            Assert.Equal(new[] { "Remote control", "Panic button", "Door contact" }, list.myRows.Skip(1).Take(3).Select(r => r.myText));
        }

        // A scaled grid column shows every line's value divided by its factor, the last line's too.
        [Fact]
        public void ScaledGridColumnIsDividedOnEveryLine()
        {
            string configuration = EuConfiguration(n => ((ConfigDataSInt32)n.FindConfigBlockData(100).blockItem[10, 4]).val = 4);
            Programmer programmer = Synchronized(configuration, "100.*.4: Signal offset, 30, RW, SINT", "100.*.4: Signal offset, 30, RW, SINT, , , , 0, 2");
            ConfigDataBlock block = programmer.myData.myTabs.SelectMany(t => t.myTables).Single(t => t.ID == 30).myDataBlockSource;
            Assert.Equal(new[] { 1, 2 }, new[] { 2, 10 }.Select(row => ((ConfigDataSInt32)block.blockItem[row, 4]).val));
        }

        // MainForm gives each of the EU configuration's ten transmitters a line.
        [Theory]
        [InlineData("0, 12")]
        [InlineData("1, 12")]
        public void VaryingGridHasALinePerBlockItem(string lines)
        {
            ProgrammerDataTables table = VaryingGrid(lines, "100.1", "EU_NOVO std config.novo").myTables.Single(t => t.ID == 30);
            Assert.Equal(Enumerable.Range(1, 10).Select(i => "Transmitter " + i), table.myGridLineHeader.Select(l => l.text));
            Assert.Equal(Enumerable.Range(1, 10), table.myGridLineHeader.Select(l => l.level2));
            Assert.Equal("Service", ((ConfigDataString)table.myDataBlockSource.blockItem[table.myGridLineHeader[8].level2, 1]).val);
        }

        // An empty configuration: MainForm creates a block of one item, and lines added to the
        // grid are written into items 1 to 3 when it is left.
        [Fact]
        public void LinesAddedToVaryingGridAreWrittenBack()
        {
            ProgrammerDataTab tab = VaryingGrid("0, 12", "100.*", null);
            ConfigDataBlock block = tab.myTables.Single(t => t.ID == 30).myDataBlockSource;
            block.SetData(1, 1, "Alpha");
            ParameterTabView page = new ParameterTabView();
            page.SetInformation(tab);
            ParameterDataGridView grid = page.Controls[0].Controls.OfType<ParameterDataGridView>().Single();
            Assert.Equal(new object[] { "Transmitter 1", "Alpha" }, new[] { grid.Rows[0].Cells[0].Value, grid.Rows[0].Cells[1].Value });
            grid.Rows.Add();
            grid.Rows.Add();
            grid.Rows.Add();
            grid.Rows[1].Cells[1].Value = "Beta";
            grid.Rows[2].Cells[1].Value = "Gamma";
            // A line added and deleted before the grid is left takes no item of the block with it.
            grid.Rows[3].Cells[0].Selected = true;
            PressDelete(grid);
            Leave(grid);

            Assert.Equal(3, block.nrOfItem);
            Assert.Equal(new[] { "Alpha", "Beta", "Gamma" }, Enumerable.Range(1, 3).Select(i => ((ConfigDataString)block.blockItem[i, 1]).val));
        }

        // A block that MainForm creates for a grid the file has no block for: its text, float
        // and time columns are written back when the grid is left.
        [Fact]
        public void GridWritesBackIntoCreatedBlock()
        {
            PassWord.TryPassword("");
            ProgrammerDataTab tab = Tab(new[] { "2:Zones,1,GRID" },
                new[] { "10.0:Zone,2,H1,0", "10.1:Zone A,2,H2,0", "10.2:Zone B,2,H2,0", "10.0.1:Name,2,RW,TEXT 4", "10.0.2:Gain,2,RW,FLOAT", "10.0.3:Start,2,RW,TIME" });
            ConfigDataBlock block = new ConfigDataBlock(2, 3);
            block.blockNumber = 10;
            block.DefineParameter(1, ConfigDataTop.ConfigItemType.STRING, 4);
            block.DefineParameter(2, ConfigDataTop.ConfigItemType.FLOAT);
            block.DefineParameter(3, ConfigDataTop.ConfigItemType.UINT);
            block.SetData(2, 3, 480u);
            tab.myTables[0].SetSource(ref block);

            ParameterTabView page = new ParameterTabView();
            page.SetInformation(tab);
            ParameterDataGridView grid = page.Controls[0].Controls.OfType<ParameterDataGridView>().Single();
            grid.Rows[0].Cells[1].Value = "Hall";
            grid.Rows[0].Cells[2].Value = 2.5f;
            // A data error in a time cell: its message is closed as the user closes it.
            Timer close = new Timer { Interval = 100 };
            close.Tick += (sender, e) => { foreach (Form box in Application.OpenForms.OfType<SimpleMessageBox>().ToArray()) box.Close(); };
            close.Start();
            typeof(ParameterDataGridView).GetMethod("ParameterDataGridView_DataError", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(grid,
                new object[] { grid, new DataGridViewDataErrorEventArgs(new FormatException(), 3, 0, DataGridViewDataErrorContexts.Commit) });
            // A time being edited that is not a time leaves its item invalid.
            grid.CurrentCell = grid.Rows[1].Cells[3];
            grid.BeginEdit(false);
            grid.EditingControl.Text = "9h";
            Leave(grid);
            close.Dispose();

            Assert.Equal("Hall", ((ConfigDataString)block.blockItem[1, 1]).val);
            Assert.Equal(2.5f, ((ConfigDataFloat)block.blockItem[1, 2]).val);
            Assert.Equal(0u, ((ConfigDataUInt32)block.blockItem[1, 3]).val);
            Assert.True(block.blockItem[1, 3].valid);
            Assert.False(block.blockItem[2, 3].valid);
        }

        // A grid filled to its maximum, by the file or by lines the user adds through the new
        // line, has no line for adding: its last line can be deleted, the other lines keep their
        // values, and lines can be added again. A line typed where the last was deleted, before
        // the grid is left, takes that item again.
        [Theory]
        [InlineData("0, 10", "100.1", "EU_NOVO std config.novo")]
        [InlineData("0, 3", "100.*", null)]
        public void LastLineOfFullGridIsDeleted(string lines, string header, string configuration)
        {
            ProgrammerDataTab tab = VaryingGrid(lines, header, configuration);
            ConfigDataBlock block = tab.myTables.Single(t => t.ID == 30).myDataBlockSource;
            using (Form form = new Form())
            {
                ParameterTabView page = ShownPage(form, tab);
                ParameterDataGridView grid = page.Controls[0].Controls.OfType<ParameterDataGridView>().Single();
                Action<int, string> type = (row, name) =>
                {
                    grid.CurrentCell = grid.Rows[row].Cells[1];
                    grid.BeginEdit(false);
                    grid.EditingControl.Text = name;
                    grid.EndEdit();
                    Application.DoEvents();
                };
                Action<int> delete = row =>
                {
                    grid.ClearSelection();
                    grid.Rows[row].Cells[0].Selected = true;
                    PressDelete(grid);
                };
                Func<IEnumerable<string>> items = () => Enumerable.Range(1, block.nrOfItem).Select(i => ((ConfigDataString)block.blockItem[i, 1]).val);
                // Names typed one line below the other, into the new line too, until adding stops.
                for (int row = 0; grid.AllowUserToAddRows; row++)
                {
                    type(row, "N" + row);
                }
                string[] names = grid.Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells[1].Value).ToArray();
                delete(names.Length - 1);
                Assert.True(grid.AllowUserToAddRows);
                Leave(grid);
                Assert.Equal(names.Take(names.Length - 1), items());

                delete(names.Length - 2);
                type(names.Length - 2, "Delta");
                Leave(grid);
                Assert.Equal(names.Take(names.Length - 2).Concat(new[] { "Delta" }), items());
            }
        }
    }
}
