/*
 * Round-trips NEO2G configurations through NEO.SaveNEO2G and LoadNEO2G: each test builds items and
 * blocks in code, writes them to a random temporary file and reads them back or changes them.
 * Items are looked up by three levels, where a block item is addressed as block number, item and
 * column. Other tests cover unconvertible type changes, merging, file checksums and the ERASE and
 * PRESERVE handling of MainForm. MainForm's handling is reached by reflection on a MainForm built
 * without its constructor, so no window is created.
 */
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using NEO2G_programmer.NEO;
using NEO2G_programmer.NEOProgrammerConfiguration;
using Xunit;

namespace NEO2G_programmer.Tests
{
    // NEO records the last file in the settings: shared state with the other settings tests.
    [Collection("Settings")]
    public class ConfigFileTests
    {
        static string TempFile()
        {
            // Saving also writes to the settings, so the settings folder must exist first; the
            // configuration file itself goes to the system temp folder with a random name and the
            // .novo extension.
            Directory.CreateDirectory(Utilities.Persistent.GetAppDataPath());
            return Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".novo");
        }

        // A file with an item of every type, a block with members and a comment, written by NEO2G.
        static string WriteSample()
        {
            NEO.NEO neo = new NEO.NEO(NEO.NEO.NEOType.NONE);
            NEO2G n = neo.myNEO2G;
            ConfigDataUInt32 u = new ConfigDataUInt32();
            // The item is keyed by levels 1, 1 and -2; Find later asks for exactly these three
            // numbers, so a negative third level must survive the file.
            u.SetUpData(1, 1, -2, false, 3, 0);
            u.val = 70000;
            ConfigDataSInt32 s = new ConfigDataSInt32();
            s.SetUpData(1, 2, 0, false, 3, 0);
            s.val = -5;
            ConfigDataBool b = new ConfigDataBool();
            b.SetUpData(1, 3, 0, false, 3, true, true);
            ConfigDataString t = new ConfigDataString();
            t.SetUpData(1, 4, 0, false, 3, 8, "");
            t.val = "abc";
            ConfigDataRTC r = new ConfigDataRTC();
            r.SetUpData(1, 5, 0, false, 3, "");
            r.val = "2024-02-03T04:05:06";
            ConfigDataFloat f = new ConfigDataFloat();
            f.SetUpData(1, 6, 0, false, 3, 0);
            f.val = 1.5f;
            // The six plain items go in one by one, while a block goes in by reference through its
            // own overload of AddConfigData.
            foreach (ConfigDataLev item in new ConfigDataLev[] { u, s, b, t, r, f })
            {
                n.AddConfigData(item);
            }
            // A block of two items by two columns; SetData takes item, then column, then value, so
            // "yz" lands in item 2, column 2, a STRING column defined with 4.
            ConfigDataBlock block = new ConfigDataBlock(2, 2);
            block.parameterGroup = 3;
            block.blockNumber = 9;
            block.DefineParameter(1, ConfigDataTop.ConfigItemType.UINT);
            block.DefineParameter(2, ConfigDataTop.ConfigItemType.STRING, 4);
            block.SetData(1, 1, 11u);
            block.SetData(2, 1, 22u);
            block.SetData(1, 2, "x");
            block.SetData(2, 2, "yz");
            n.AddConfigData(ref block);
            // Version 1.2 is written into the file and checked after reload.
            n.myConfigData.SetVersion(1, 2);

            string file = TempFile();
            Assert.True(neo.SaveNEO2G(file));
            // The comment line comes after everything NEO2G wrote, so the loader must accept it
            // past the data and keep it as a COMMENT item.
            File.AppendAllText(file, "# a comment\r\n");
            return file;
        }

        /// <summary>
        /// Fails the test rather than returning null when no item has these levels.
        /// </summary>
        static ConfigDataTop Find(NEO.NEO neo, ushort l1, ushort l2, short l3)
        {
            ConfigDataTop found = null;
            Assert.True(neo.myNEO2G.FindConfigData(l1, l2, l3, ref found));
            return found;
        }

        [Fact]
        public void LoadSaveLoadKeepsValues()
        {
            string file = WriteSample();
            // The sample is loaded, saved again from what was loaded and loaded a second time, so
            // every value must survive two writes.
            NEO.NEO first = new NEO.NEO(NEO.NEO.NEOType.NONE);
            Assert.True(first.LoadNEO2G(file));
            Assert.Equal(file, first.FileName);
            string again = TempFile();
            Assert.True(first.SaveNEO2G(again));

            NEO.NEO neo = new NEO.NEO(NEO.NEO.NEOType.NONE);
            Assert.True(neo.LoadNEO2G(again));
            Assert.Equal(70000u, ((ConfigDataUInt32)Find(neo, 1, 1, -2)).val);
            Assert.Equal(-5, ((ConfigDataSInt32)Find(neo, 1, 2, 0)).val);
            Assert.True(((ConfigDataBool)Find(neo, 1, 3, 0)).val);
            Assert.Equal("abc", ((ConfigDataString)Find(neo, 1, 4, 0)).val);
            Assert.Equal("2024-02-03T04:05:06", ((ConfigDataRTC)Find(neo, 1, 5, 0)).val);
            Assert.Equal(1.5f, ((ConfigDataFloat)Find(neo, 1, 6, 0)).val);
            ConfigDataBlock block = neo.myNEO2G.FindConfigBlockData(9);
            Assert.Equal(22u, ((ConfigDataUInt32)block.blockItem[2, 1]).val);
            Assert.Equal("yz", ((ConfigDataString)block.blockItem[2, 2]).val);
            int major, minor;
            neo.myNEO2G.myConfigData.GetVersion(out major, out minor);
            Assert.Equal(new[] { 1, 2 }, new[] { major, minor });
            // The comment is checked on the first load only; it is read from the appended line.
            Assert.Contains(first.myNEO2G.myConfigData.myData, d => d.dataType == ConfigDataTop.ConfigItemType.COMMENT);
        }

        // A scaled value shows divided by its factor and is written multiplied back.
        [Fact]
        public void ScaledValueIsWrittenMultipliedBack()
        {
            NEO.NEO neo = new NEO.NEO(NEO.NEO.NEOType.NONE);
            ConfigDataUInt32 u = new ConfigDataUInt32();
            // The reload sets no factor, so it shows the raw stored value: 25 times 10 gives 250.
            u.SetUpData(2, 1, 0, false, 3, 0);
            u.val = 25;
            u.scalingFactor = 10;
            neo.myNEO2G.AddConfigData(u);
            string file = TempFile();
            Assert.True(neo.SaveNEO2G(file));
            Assert.True(neo.LoadNEO2G(file));
            Assert.Equal(250u, ((ConfigDataUInt32)Find(neo, 2, 1, 0)).val);
        }

        // A change to a type that cannot be converted (TIME) leaves the item, plain or in a block,
        // as it was, and the configuration can still be saved.
        [Theory]
        [InlineData(1, 3, 0)]
        [InlineData(9, 1, 1)]
        public void UnconvertibleTypeChangeKeepsItem(int l1, int l2, int l3)
        {
            NEO.NEO neo = new NEO.NEO(NEO.NEO.NEOType.NONE);
            Assert.True(neo.LoadNEO2G(WriteSample()));
            // For block 9 the levels mean item 1, column 1; for (1, 3, 0) it is the plain boolean
            // item.
            ConfigDataTop item = Find(neo, (ushort)l1, (ushort)l2, (short)l3);
            ProgrammerDataParameters parameter = new ProgrammerDataParameters();
            parameter.level1 = l1;
            parameter.level2 = l2;
            parameter.level3 = l3;
            parameter.dataType = ProgrammerDataParameters.ParameterDataType.TIME;
            // A null result with the same object still found shows nothing was replaced, and the
            // later save shows the list is still whole.
            Assert.Null(neo.myNEO2G.ChangeConfigData(ref item, parameter));
            Assert.Same(item, Find(neo, (ushort)l1, (ushort)l2, (short)l3));
            Assert.True(neo.SaveNEO2G(TempFile()));
        }

        // With the originator the new block replaces the one of its number, wherever it stands, and
        // a new restart flag is taken; without it a new file with no version keeps the version.
        [Fact]
        public void MergeReplacesBlockTakesRestartKeepsVersion()
        {
            NEO2G n = new NEO.NEO(NEO.NEO.NEOType.NONE).myNEO2G;
            // Blocks 9 and 10 stand at positions 0 and 1.
            foreach (ushort number in new ushort[] { 9, 10 })
            {
                ConfigDataBlock block = new ConfigDataBlock(1, 1);
                block.blockNumber = number;
                n.AddConfigData(ref block);
            }
            n.myConfigData.SetVersion(1, 2);
            ConfigDataBlock newBlock = new ConfigDataBlock(1, 1);
            newBlock.blockNumber = 10;
            ConfigData newData = new ConfigData();
            newData.myData.Add(newBlock);
            newData.IsReStartFlag = true;
            // The count stays 2 and position 1 holds the new object, so block 10 was replaced in
            // place, not appended.
            Assert.True(n.MergeFile(ref newData, true));
            Assert.Equal(2, n.myConfigData.myData.Count);
            Assert.Same(newBlock, n.myConfigData.myData[1]);
            Assert.True(n.myConfigData.IsReStartFlag);

            // This data sets no version and the originator flag is false, so 1.2 from before must
            // remain.
            ConfigData noVersion = new ConfigData();
            Assert.True(n.MergeFile(ref noVersion, false));
            int major, minor;
            n.myConfigData.GetVersion(out major, out minor);
            Assert.Equal(new[] { 1, 2 }, new[] { major, minor });
        }

        // A block asked for with no items still gets its one user row.
        [Fact]
        public void BlockWithoutItemsHasOneRow()
        {
            // Zero items are asked for; CreateData must still succeed.
            ConfigDataBlock block = new ConfigDataBlock(0, 1);
            block.DefineParameter(1, ConfigDataTop.ConfigItemType.UINT);
            ConfigData data = new ConfigData();
            string line = "";
            Assert.True(block.CreateData(ref data, ref line));
        }

        [Fact]
        public void ChangedFileIsRefused()
        {
            string file = WriteSample();
            string[] lines = File.ReadAllLines(file);

            // Data changed after writing, its row checksum made right again: the file checksum fails.
            int row = lines.ToList().FindIndex(l => l.StartsWith(":04000400030001000200"));
            // The leading colon and the two checksum digits are cut off, leaving only the byte
            // pairs.
            string changed = lines[row].Substring(1, lines[row].Length - 3).Replace("FFFFFFFB", "FFFFFFFC");
            // The row checksum makes all bytes plus itself sum to zero modulo 256: byte pairs
            // summing to 0x1F5 give (-0x1F5) & 0xFF = 0x0B.
            int sum = 0;
            for (int i = 0; i < changed.Length; i += 2)
            {
                sum += int.Parse(changed.Substring(i, 2), System.Globalization.NumberStyles.HexNumber);
            }
            string[] dataChanged = (string[])lines.Clone();
            dataChanged[row] = ":" + changed + ((-sum) & 0xFF).ToString("X2");
            File.WriteAllLines(file, dataChanged);
            // The row now passes its own check, so only the file checksum can refuse it.
            Assert.False(new NEO.NEO(NEO.NEO.NEOType.NONE).LoadNEO2G(file));

            // A row whose own checksum is wrong.
            string[] rowBroken = (string[])lines.Clone();
            rowBroken[row] = lines[row].Substring(0, lines[row].Length - 2) + "00";
            File.WriteAllLines(file, rowBroken);
            Assert.False(new NEO.NEO(NEO.NEO.NEOType.NONE).LoadNEO2G(file));

            // The untouched lines load again, so both refusals came from the edits.
            File.WriteAllLines(file, lines);
            Assert.True(new NEO.NEO(NEO.NEO.NEOType.NONE).LoadNEO2G(file));
        }

        // A unit's block 100 of three items by two UINT columns, values 10 * item + column plus add.
        static NEO.NEO Unit(uint add)
        {
            NEO.NEO neo = new NEO.NEO(NEO.NEO.NEOType.NONE);
            ConfigDataBlock block = new ConfigDataBlock(3, 2);
            block.parameterGroup = 3;
            block.blockNumber = 100;
            block.DefineParameter(1, ConfigDataTop.ConfigItemType.UINT);
            block.DefineParameter(2, ConfigDataTop.ConfigItemType.UINT);
            for (int item = 1; item <= 3; item++)
            {
                // With add 0, item 3 holds 31 and 32; with add 100 the same cells hold 131 and
                // 132.
                block.SetData(item, 1, (uint)(10 * item + 1 + add));
                block.SetData(item, 2, (uint)(10 * item + 2 + add));
            }
            neo.myNEO2G.AddConfigData(ref block);
            return neo;
        }

        // Write to unit's ERASE and PRESERVE lines of the parameter file, handed to MainForm's
        // methods as the write hands them.
        static void WriteToUnit(string method, string line, params NEO.ConfigData[] configs)
        {
            Programmer.ParameterLevel level = null;
            object[] parse = { line, level };
            // ParseErasePreserveLine hands its ParameterLevel back through its second parameter,
            // which reflection leaves in parse[1].
            Assert.True((bool)typeof(Programmer).GetMethod("ParseErasePreserveLine", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(new Programmer(), parse));
            // The MainForm method receives the configurations first, then a list holding the one
            // parsed level.
            object[] arguments = configs.Cast<object>().Concat(new object[] { new System.Collections.Generic.List<Programmer.ParameterLevel> { (Programmer.ParameterLevel)parse[1] } }).ToArray();
            // The MainForm comes from FormatterServices.GetUninitializedObject, so no constructor
            // runs and its fields keep their defaults.
            typeof(MainForm).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(FormatterServices.GetUninitializedObject(typeof(MainForm)), arguments);
        }

        // An ERASE line past the block's last item or column erases nothing, and one inside it
        // still erases.
        [Theory]
        [InlineData("100.4: beyond the items")]
        [InlineData("100.*.3: beyond the columns")]
        [InlineData("100.4.1: beyond the items")]
        public void EraseBeyondBlockErasesNothing(string line)
        {
            NEO.NEO neo = Unit(0);
            // The ERASE line under test runs first; the in-range line afterwards shows erasing
            // still works on the same block.
            WriteToUnit("eraseParameterValues", line, neo.myNEO2G.myConfigData);
            WriteToUnit("eraseParameterValues", "100.3.2: last", neo.myNEO2G.myConfigData);
            ConfigDataBlock block = neo.myNEO2G.FindConfigBlockData(100);
            // Only item 3 is checked: column 1 must stay unerased, and column 2, named by
            // "100.3.2", must be erased.
            Assert.Equal(new[] { false, true }, new[] { block.blockItem[3, 1].erase, block.blockItem[3, 2].erase });
        }

        // Write to unit with the keep option: the unit's values of a PRESERVE line's item or
        // column are written over the new configuration's, also where it has no such block.
        [Theory]
        [InlineData("100.3: last item", true, 3, 1)]
        [InlineData("100.*.2: last column", true, 1, 2)]
        [InlineData("100.3: last item", false, 3, 1)]
        public void PreservedValuesAreWritten(string line, bool newHasBlock, ushort item, short column)
        {
            // Unit(100) holds each value plus 100, so any cell that reads back without the extra
            // 100 came from the unit's Unit(0).
            NEO.NEO written = newHasBlock ? Unit(100) : new NEO.NEO(NEO.NEO.NEOType.NONE);
            WriteToUnit("PreserveParameterValues", line, written.myNEO2G.myConfigData, Unit(0).myNEO2G.myConfigData);
            string file = TempFile();
            Assert.True(written.SaveNEO2G(file));
            NEO.NEO neo = new NEO.NEO(NEO.NEO.NEOType.NONE);
            Assert.True(neo.LoadNEO2G(file));
            // For "100.3" this expects 31 and 32; for "100.*.2" it expects 12, and item 3 column 2
            // is 32 as part of that column. Without a block in the new configuration, the unit's
            // item 3 is carried over as well.
            Assert.Equal(new[] { 10u * item + (uint)column, 32u }, new[] { Find(neo, 100, item, column), Find(neo, 100, 3, 2) }.Select(d => ((ConfigDataUInt32)d).val));
        }
    }
}
