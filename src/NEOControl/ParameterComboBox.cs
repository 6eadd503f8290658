/*
 * Shows one configuration parameter as a drop-down list whose entries come from a list-box
 * definition, with a blank entry placed first. The constructor fills the items, sizes the box with
 * FixWidth, then looks for the item whose value text equals the parameter source's current value
 * and selects it; it throws when a valid value has no matching item. The SelectedIndexChanged
 * handler is attached before that selection, so selecting also runs the handler, which writes the
 * chosen item back into the same source object that GetSource returns. UpdateListBox rebuilds the
 * items only when the definition's rows have changed. Choosing the blank entry marks the source
 * invalid instead of storing a value.
 */
using System;
using System.Windows.Forms;
using NEO2G_programmer.NEO;
using NEO2G_programmer.NEOProgrammerConfiguration;
using System.Drawing;

namespace NEO2G_programmer.NEOControl
{
    class ParameterComboBox : ComboBox
    {
        /// <summary>
        /// The parameter whose source object is read during construction and written on every
        /// selection change.
        /// </summary>
        private ProgrammerDataParameters myParameter;
        /// <summary>
        /// ID of the list-box definition that filled the items, copied from it at construction.
        /// </summary>
        public int ListBoxID;
        /// <summary>
        /// Name and value of the leading blank item. Choosing an item whose name equals this text
        /// marks the source invalid and stores no value.
        /// </summary>
        private static string NoListBoxValueString = "";
        /// <summary>
        /// One drop-down entry. Name is the shown text, since ToString returns it, and Value is the
        /// text that is compared against the source and parsed into it.
        /// </summary>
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

        public ParameterComboBox(ref ProgrammerDataParameters newParameter, ProgrammerDataTab.ListBoxType myLB, Font newFont)
        {
            ListBoxID = myLB.ID;
            this.Margin = new Padding(0, 0, 0, 0);
            myParameter = newParameter;
            this.Font = newFont;
            Anchor = AnchorStyles.Left | AnchorStyles.Top;
            AutoSize = true;
            this.DropDownStyle = ComboBoxStyle.DropDownList;
            // The handler is attached before any selection is made, so the SelectedIndex
            // assignment further down already runs it and writes the selected value back into the
            // source.
            this.SelectedIndexChanged += new System.EventHandler(this.comboBox_SelectedIndexChanged);

            this.DisplayMember = "Text";
            this.ValueMember = "Value";

            // The blank entry sits at index 0, so row n of the definition ends up at index n + 1.
            Item item = new Item(NoListBoxValueString, NoListBoxValueString);
            this.Items.Add(item);
            foreach (ProgrammerDataListBoxRow row in myLB.myRows)
            {
                Item a = new Item(row.myText, row.myTextValue);
                this.Items.Add(a);
            }
            this.FixWidth();

            ConfigDataTop source = myParameter.GetSource();
            // With no source, the box keeps its items but has no selection, and the handler
            // returns at once on later changes.
            if (source == null) return;
            // -1 means no item matched. It stays -1 when the source is not valid, and then no
            // selection is made.
            int selectedId = -1;
            string val = "";

            switch (source.dataType)
            {
                case ConfigDataTop.ConfigItemType.BOOL:
                    {
                        ConfigDataBool src = (ConfigDataBool)myParameter.GetSource();

                        // Items includes the blank entry, so a boolean list box with its two rows
                        // has three items.
                        if (Items.Count != 3)
                        {
                            string errorText = myLB.ID + System.Environment.NewLine;
                            errorText += "Error: Listbox definition " + myLB.ID +
                                  " is not boolean" + System.Environment.NewLine + System.Environment.NewLine + System.Environment.NewLine;
                            throw new Exception(errorText);
                        }
                        if (src.valid)
                        {
                            // Index 0 is the blank entry, so the list box's rows are at index
                            // 1 and 2: the first row, or the second row when its value is not
                            // the first row's.
                            selectedId = 1;
                            val = src.val.ToString();
                            // Example: rows with values "0" then "1" select index 1 for false and
                            // index 2 for true. Rows in any other order, say "1" then "0", select
                            // index 1 for true and index 2 for false.
                            if (myLB.myRows[0].myTextValue.Equals("0"))
                            {
                                if (src.val)
                                {
                                    selectedId = 2;
                                }
                            }
                            else if (!src.val)
                            {
                                selectedId = 2;
                            }
                        }
                        break;
                    }
                case ConfigDataTop.ConfigItemType.FLOAT:
                    {
                        ConfigDataFloat src = (ConfigDataFloat)myParameter.GetSource();

                        if (src.valid)
                        {
                            val = src.val.ToString();
                            // There is no break here, so when several items share the value text
                            // the last one is selected. The integer and string cases below stop at
                            // the first match.
                            for (int i = 0; i < Items.Count; i++)
                            {
                                {
                                    if (((Item)Items[i]).Value.Equals(val))
                                    {
                                        selectedId = i;
                                    }
                                }
                            }
                        }
                        break;
                    }
                case ConfigDataTop.ConfigItemType.RTC:
                    {
                        ConfigDataRTC src = (ConfigDataRTC)myParameter.GetSource();

                        if (src.valid)
                        {
                            // The stored text is compared as it stands, without parsing.
                            val = src.val;
                            for (int i = 0; i < Items.Count; i++)
                            {
                                {
                                    if (((Item)Items[i]).Value.Equals(val))
                                    {
                                        selectedId = i;
                                    }
                                }
                            }
                        }
                        break;
                    }
                case ConfigDataTop.ConfigItemType.SINT:
                    {
                        ConfigDataSInt32 src = (ConfigDataSInt32)myParameter.GetSource();

                        if (src.valid)
                        {
                            // The number becomes text through ToString, so an item's Value must be
                            // written the same way to match, for example "5" and not "05".
                            val = src.val.ToString();

                            for (int i = 0; i < Items.Count; i++)
                            {
                                if (((Item)Items[i]).Value.Equals(val))
                                {
                                    selectedId = i;
                                    break;
                                }
                            }
                        }
                        break;
                    }
                case ConfigDataTop.ConfigItemType.STRING:
                    {
                        ConfigDataString src = (ConfigDataString)myParameter.GetSource();

                        if (src.valid)
                        {
                            // A valid empty string matches the blank entry at index 0, and the
                            // check after the switch then marks the source invalid.
                            val = src.val;

                            for (int i = 0; i < Items.Count; i++)
                            {
                                if (((Item)Items[i]).Value.Equals(val))
                                {
                                    selectedId = i;
                                    break;
                                }
                            }
                        }
                        break;
                    }
                case ConfigDataTop.ConfigItemType.UINT:
                    {
                        ConfigDataUInt32 src = (ConfigDataUInt32)myParameter.GetSource();

                        if (src.valid)
                        {
                            val = src.val.ToString();

                            for (int i = 0; i < Items.Count; i++)
                            {
                                if (((Item)Items[i]).Value.Equals(val))
                                {
                                    selectedId = i;
                                    break;
                                }
                            }
                        }
                        break;
                    }
            }

            // Only valid sources are checked and selected. An invalid one leaves the box with no
            // selection.
            if (myParameter.GetSource().valid)
            {
                if (selectedId < 0)
                {
                    string errorText = myLB.ID + System.Environment.NewLine;
                    errorText += "Error: Listbox definition " + myLB.ID +
                              " does not contain value '" + val + "'" + System.Environment.NewLine;
                    // The message names the parameter by the three levels of its source, and this
                    // cast requires the source to be a ConfigDataLev.
                    errorText += "Value of parameter " + ((ConfigDataLev)myParameter.GetSource()).level1 + "." +
                                  ((ConfigDataLev)myParameter.GetSource()).level2 + "." +
                                  ((ConfigDataLev)myParameter.GetSource()).level3 +
                                  "  is invalid according to listbox " + myLB.ID + System.Environment.NewLine + System.Environment.NewLine + System.Environment.NewLine;
                    throw new Exception(errorText);
                }
                // This raises SelectedIndexChanged, so the handler stores the chosen item's value
                // into the source before the blank-entry check below runs.
                this.SelectedIndex = selectedId;
                // The value matched the blank entry, whose name is empty text, so the source is
                // marked invalid.
                if (((Item)Items[SelectedIndex]).Name.Equals(ParameterComboBox.NoListBoxValueString))
                {
                    myParameter.GetSource().valid = false;
                }
            }
            // A read-only parameter keeps its selection, but the user cannot change it.
            if (myParameter.accessType == ProgrammerDataParameters.ParameterAccessType.READ)
            {
                this.DropDownStyle = ComboBoxStyle.DropDownList;
                this.Enabled = false;
            }
        }
        /// <summary>
        /// Picks the item with the most characters, which is not necessarily the widest once drawn.
        /// The width becomes that item's measured pixel width plus 20; for items "", "Off" and
        /// "Enabled", "Enabled" is measured.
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
        /// Rebuilds the items only when they differ from the definition, so an unchanged definition
        /// keeps the current selection. The count is compared first, counting the rows plus the
        /// blank entry; only when the counts match are names and values compared row by row, with
        /// row i checked against item i + 1.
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
                // The items are rebuilt in the constructor's layout: the blank entry at index 0,
                // one item per row, then the width is refit. No new selection is made here.
                Items.Clear();
                Item item = new Item(ParameterComboBox.NoListBoxValueString, ParameterComboBox.NoListBoxValueString);
                this.Items.Add(item);
                foreach (ProgrammerDataListBoxRow row in myLB.myRows)
                {
                    Item a = new Item(row.myText, row.myTextValue);
                    this.Items.Add(a);
                }
                this.FixWidth();
            }
        }
        /// <summary>
        /// Writes the chosen item into the parameter's source according to the source's data type.
        /// Choosing the blank entry only clears the valid flag and leaves the stored value as it
        /// was.
        /// </summary>
        private void comboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (myParameter.GetSource() == null) return;
            Item selectedMenuItem = (Item)Items[SelectedIndex];

            switch (myParameter.GetSource().dataType)
            {
                case ConfigDataTop.ConfigItemType.BOOL:
                    {
                        ConfigDataBool src = (ConfigDataBool)myParameter.GetSource();

                        if (selectedMenuItem.Name.Equals(ParameterComboBox.NoListBoxValueString))
                        {
                            myParameter.GetSource().valid = false;
                            return;
                        }

                        // Only the value text "1" gives true; every other value, such as "0" or
                        // "yes", gives false.
                        if (selectedMenuItem.Value.Equals("1"))
                        {
                            src.val = true;
                        }
                        else
                        {
                            src.val = false;
                        }

                        break;
                    }
                case ConfigDataTop.ConfigItemType.FLOAT:
                    {
                        ConfigDataFloat src = (ConfigDataFloat)myParameter.GetSource();

                        if (selectedMenuItem.Name.Equals(ParameterComboBox.NoListBoxValueString))
                        {
                            myParameter.GetSource().valid = false;
                            return;
                        }
                        float val = 0;
                        // The text is parsed with the current culture. TryParse leaves 0 when the
                        // text does not parse, so "1.5" stores 1.5 but "abc" stores 0.
                        float.TryParse(selectedMenuItem.Value, out val);
                        src.val = val;
                        break;
                    }
                case ConfigDataTop.ConfigItemType.RTC:
                    {
                        ConfigDataRTC src = (ConfigDataRTC)myParameter.GetSource();

                        if (selectedMenuItem.Name.Equals(ParameterComboBox.NoListBoxValueString))
                        {
                            myParameter.GetSource().valid = false;
                            return;
                        }
                        // It is a time date object now
                        src.val = "2000-01-01 10:00:00";

                        break;
                    }
                case ConfigDataTop.ConfigItemType.SINT:
                    {
                        ConfigDataSInt32 src = (ConfigDataSInt32)myParameter.GetSource();

                        if (selectedMenuItem.Name.Equals(ParameterComboBox.NoListBoxValueString))
                        {
                            myParameter.GetSource().valid = false;
                            return;
                        }
                        int val = 0;
                        // As in the float case, text that does not parse as an int, such as "1.5",
                        // stores 0.
                        int.TryParse(selectedMenuItem.Value, out val);
                        src.val = val;

                        break;
                    }
                case ConfigDataTop.ConfigItemType.STRING:
                    {
                        ConfigDataString src = (ConfigDataString)myParameter.GetSource();

                        if (selectedMenuItem.Name.Equals(ParameterComboBox.NoListBoxValueString))
                        {
                            myParameter.GetSource().valid = false;
                            return;
                        }
                        // Strings are stored exactly as the item's value text.
                        src.val = selectedMenuItem.Value;
                        break;
                    }
                case ConfigDataTop.ConfigItemType.UINT:
                    {
                        ConfigDataUInt32 src = (ConfigDataUInt32)myParameter.GetSource();

                        if (selectedMenuItem.Name.Equals(ParameterComboBox.NoListBoxValueString))
                        {
                            myParameter.GetSource().valid = false;
                            return;
                        }
                        uint val = 0;
                        // Negative or non-numeric text fails to parse as uint and stores 0.
                        uint.TryParse(selectedMenuItem.Value, out val);
                        src.val = val;

                        break;
                    }
            }

        }
    }
}
