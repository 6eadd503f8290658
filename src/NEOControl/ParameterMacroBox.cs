/*
 * Shows a drop-down of macro choices; picking one writes a set of configuration values at once.
 * Each item's Value is a command ID. getCommandIndex finds that ID's position in the parameter's
 * macro index list, and the command list at the same position holds pairs of a parameter level
 * text and a target value. getConfigData maps a level text to one of the macro sources fetched at
 * construction, performCommand writes each target into its source, and commandIsFullfilled checks
 * whether every source already holds its target. On construction the item whose command is already
 * fulfilled is selected, and every later selection change performs the selected item's command.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using NEO2G_programmer.NEO;
using NEO2G_programmer.NEOProgrammerConfiguration;
using System.Drawing;

namespace NEO2G_programmer.NEOControl
{
    class ParameterMacroBox : ComboBox
    {
        private ProgrammerDataParameters myParameter;
        public int ListBoxID;
        /// <summary>
        /// Pairs of a source object and its parsed level numbers, fetched once at construction.
        /// getConfigData searches this list for every command entry.
        /// </summary>
        private List<Tuple<ConfigDataTop, List<int>>> sources;
        /// <summary>
        /// Text of the leading blank item, which is also used as that item's command ID.
        /// </summary>
        private static string NoListBoxValueString = "";
        public class Item
        {
            public string Name;
            public string Value;
            public Item(string name, string value)
            {
                Name = name; Value = value;
            }
            public override string ToString()
            {
                return Name;
            }
        }

        public ParameterMacroBox(ref ProgrammerDataParameters newParameter, ProgrammerDataTab.ListBoxType myLB, Font newFont)
        {
            ListBoxID = myLB.ID;
            this.Margin = new Padding(0, 0, 0, 0);
            myParameter = newParameter;
            this.sources = myParameter.getMacroSources();
            this.Font = newFont;
            Anchor = AnchorStyles.Left | AnchorStyles.Top;
            AutoSize = true;

            this.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            // The handler is attached before the selections below, so both SelectedIndex = 0 and a
            // later SelectedItem assignment already run performCommand.
            this.SelectedIndexChanged += new System.EventHandler(this.comboBox_SelectedIndexChanged);

            this.DisplayMember = "Text";
            this.ValueMember = "Value";

            Item item = new Item(NoListBoxValueString, NoListBoxValueString);
            Items.Add(item);
            foreach (ProgrammerDataListBoxRow row in myLB.myRows)
            {
                Item a = new Item(row.myText, row.myTextValue);
                Items.Add(a);
            }
            FixWidth();
            // Starts on the blank entry, so the box shows it when no command matches.
            SelectedIndex = 0;
            // There is no break, so when several commands are fulfilled the last one in the list
            // is selected.
            foreach (Item a in Items)
            {
                if (commandIsFullfilled(a.Value)){
                    SelectedItem = a;
                }
            }
            if (myParameter.accessType == ProgrammerDataParameters.ParameterAccessType.READ)
            {
                this.DropDownStyle = ComboBoxStyle.DropDownList;
                this.Enabled = false;
            }
        }
        /// <summary>
        /// Returns true only when every pair in the command holds. A missing or invalid source
        /// fails the check, while a source of a type with no branch below is passed over without
        /// affecting the result. An unknown command ID is never fulfilled.
        /// </summary>
        private bool commandIsFullfilled(string commandId)
        {
            int index = getCommandIndex(commandId);
            if (-1 == index) return false;
            List<Tuple<string, string>> commandList = myParameter.GetMacroListCommands()[index];
            bool rval = true;
            foreach (Tuple<string, string> tup in commandList)
            {
                ConfigDataTop source = getConfigData(tup.Item1);
                string targetVal = tup.Item2;
                // A command whose level has no source in the configuration is not fulfilled.
                if (source == null || !(source.valid))
                {
                    rval = false;
                    continue;
                }
                // The exact type is compared, so a subclass of these types matches none of the
                // branches.
                if (typeof(ConfigDataUInt32) == source.GetType())
                {
                    ConfigDataUInt32 src = (ConfigDataUInt32)source;
                    // Integers are compared as text through valString, so the target must be
                    // written exactly as valString renders the value.
                    rval = rval && src.valString.Equals(targetVal);

                }
                else if (typeof(ConfigDataSInt32) == source.GetType())
                {
                    ConfigDataSInt32 src = (ConfigDataSInt32)source;
                    rval = rval && src.valString.Equals(targetVal);
                }
                else if (typeof(ConfigDataBool) == source.GetType())
                {
                    ConfigDataBool src = (ConfigDataBool)source;
                    // The stored bool matches only the target text "1" for true and "0" for false.
                    if (src.val)
                    {
                        rval = rval && targetVal.Equals("1");
                    }
                    else
                    {
                        rval = rval && targetVal.Equals("0");
                    }
                }
                else if (typeof(ConfigDataString) == source.GetType())
                {
                    ConfigDataString src = (ConfigDataString)source;
                    rval = rval && src.val.Equals(targetVal);
                }
                else if (typeof(ConfigDataFloat) == source.GetType())
                {
                    ConfigDataFloat src = (ConfigDataFloat)source;
                    float target = 0;
                    float.TryParse(targetVal, out target);
                    // Floats match when their ratio to the target lies within 0.00001 of 1. For
                    // example, a target of 2.5 and a stored 2.50001 give a ratio of about
                    // 1.000004, which matches.
                    double slack = 0.00001;
                    double res = src.val / target;
                    if (res > (1 + slack) || res < (1 - slack))
                    {
                        rval &= false;
                    }
                }
            }
            return rval;
        }
        /// <summary>
        /// Writes every pair's target into its source, parsing it by the source's exact type; the
        /// valid flag is not touched. Text that fails to parse writes 0, and a bool target other
        /// than "0" or "1" leaves the value unchanged.
        /// </summary>
        private void performCommand(string commandId)
        {
            int index = getCommandIndex(commandId);
            if (-1 == index) return;
            List<Tuple<string, string>> commandList = myParameter.GetMacroListCommands()[index];
            foreach (Tuple<string, string> tup in commandList)
            {
                ConfigDataTop source = getConfigData(tup.Item1);
                string targetVal = tup.Item2;
                // A command whose level has no source in the configuration writes nothing.
                if (source == null)
                {
                    continue;
                }
                if (typeof(ConfigDataUInt32) == source.GetType())
                {
                    ConfigDataUInt32 src = (ConfigDataUInt32)source;
                    uint trg = 0;
                    uint.TryParse(targetVal, out trg);
                    src.val = trg;
                    continue;
                }
                else if (typeof(ConfigDataSInt32) == source.GetType())
                {
                    ConfigDataSInt32 src = (ConfigDataSInt32)source;
                    int trg = 0;
                    int.TryParse(targetVal, out trg);
                    src.val = trg;
                    continue;
                }
                else if (typeof(ConfigDataBool) == source.GetType())
                {
                    ConfigDataBool src = (ConfigDataBool)source;
                    if (targetVal.Equals("0"))
                    {
                        src.val = false;
                    }
                    else if (targetVal.Equals("1"))
                    {
                        src.val = true;
                    }
                    continue;
                }
                else if (typeof(ConfigDataString) == source.GetType())
                {
                    ConfigDataString src = (ConfigDataString)source;
                    src.val = targetVal;
                    continue;
                }
                else if (typeof(ConfigDataFloat) == source.GetType())
                {
                    ConfigDataFloat src = (ConfigDataFloat)source;
                    float trg = 0;
                    float.TryParse(targetVal, out trg);
                    src.val = trg;
                    continue;
                }
            }
        }
        /// <summary>
        /// Parses the level text and returns the last source whose level numbers match, or null.
        /// When the parsed second number is -2, only the first two numbers are compared, so the
        /// source's second number must also be -2; otherwise the first three numbers are compared.
        /// </summary>
        private ConfigDataTop getConfigData(string parameterLevel)
        {
            List<int> pL = ProgrammerDataParameters.ParseParameterLevel(parameterLevel);
            ConfigDataTop source = null;
            foreach (Tuple<ConfigDataTop, List<int>> tup in sources)
            {
                List<int> src = tup.Item2;
                if (pL[1] == -2)
                {
                    if (src[0] == pL[0] && src[1] == pL[1])
                    {
                        source = tup.Item1;
                    }
                }
                else
                {
                    if (src[0] == pL[0] && src[1] == pL[1] && src[2] == pL[2])
                    {
                        source = tup.Item1;
                    }
                }
            }
            return source;
        }
        /// <summary>
        /// Returns the position of commandId in the macro index list, or -1 when it is absent; if
        /// the ID appears more than once, the last position is returned. The same position indexes
        /// GetMacroListCommands.
        /// </summary>
        private int getCommandIndex(string commandId)
        {
            List<string> indexList = myParameter.GetMacroListIndexValues();
            int selectedID = -1;
            for (int i = 0; i != indexList.Count; i++)
            {
                if (indexList[i].Equals(commandId))
                {
                    selectedID = i;
                }
            }
            return selectedID;
        }
        /// <summary>
        /// Uses the same sizing as the list box: the item with the most characters is measured and
        /// 20 pixels are added.
        /// </summary>
        public void FixWidth()
        {
            String longestString = "";
            int width;
            foreach (object item in Items)
            {
                if (longestString.Length < item.ToString().Length)
                {
                    longestString = item.ToString();
                }
            }

            width = TextRenderer.MeasureText(longestString, Font).Width + 20;
            this.Width = width;
        }
        /// <summary>
        /// Rebuilds the items only when the count differs, or when any row's name or value differs
        /// from item i + 1. A rebuild does not reselect the item by command.
        /// </summary>
        public void UpdateListBox(ProgrammerDataTab.ListBoxType myLB)
        {
            bool differentSize = Items.Count != myLB.myRows.Count + 1;
            for (int i = 0; !differentSize && i != myLB.myRows.Count; i++)
            {
                if (typeof(Item) == Items[i].GetType())
                {
                    Item item = (Item)Items[i+1];
                    differentSize |= !myLB.myRows[i].myText.Equals(item.Name);
                    differentSize |= !myLB.myRows[i].myTextValue.Equals(item.Value);
                }
            }
            if (differentSize)
            {
                Items.Clear();
                Item item = new Item(NoListBoxValueString, NoListBoxValueString);
                Items.Add(item);
                foreach (ProgrammerDataListBoxRow row in myLB.myRows)
                {
                    Item a = new Item(row.myText, row.myTextValue);
                    Items.Add(a);
                }
                FixWidth();
            }
        }
        private void comboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            //Do exist sources?
            if (sources == null) return;
            // Choosing the blank item passes an empty command ID, which writes nothing unless the
            // index list contains an empty entry.
            Item selectedMenuItem = (Item)Items[SelectedIndex];
            performCommand(selectedMenuItem.Value);
        }
    }
}
