/*
 * Supplies a DataGridView combo-box column whose choices come from a list-box definition and are
 * typed to match a parameter's data type. SetInformation builds a two-column DataTable: ID holds
 * each row's value converted to that type, and Name holds the shown text. It puts a blank entry
 * first, binds the column to the table and sets a minimum width from the longest name. The
 * constructor and UpdateComboBox both run it, so an update replaces the whole table with one built
 * from the new definition, using the data type and font saved at construction.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Drawing;

namespace NEO2G_programmer.NEOControl
{
    class ParameterDataGridViewComboBoxColumn : DataGridViewComboBoxColumn
    {
        /// <summary>
        /// ID of the definition applied last; every SetInformation call refreshes it.
        /// </summary>
        public int listBoxID;
        /// <summary>
        /// Saved so that UpdateComboBox can rebuild the table with the same type.
        /// </summary>
        public NEOProgrammerConfiguration.ProgrammerDataParameters.ParameterDataType dataType;
        /// <summary>
        /// Shown text of the blank first row in every table.
        /// </summary>
        public static string NoListBoxValueString = "";
        private Font font;

        public ParameterDataGridViewComboBoxColumn(NEOProgrammerConfiguration.ProgrammerDataTab.ListBoxType myLB, NEOProgrammerConfiguration.ProgrammerDataParameters.ParameterDataType dataType, Font font)
        {
            this.font = font;
            this.dataType = dataType;
            // SetInformation replaces these member names with Name and ID, the table's column
            // names.
            this.DisplayMember = "Item";
            this.ValueMember = "Value";
            SetInformation(myLB, dataType, font);
        }

        public void UpdateComboBox(NEOProgrammerConfiguration.ProgrammerDataTab.ListBoxType myLB)
        {
            SetInformation(myLB, dataType, font);
        }

        /// <summary>
        /// The dataType argument picks the type of the ID column. A data type with no case below
        /// leaves the table with no columns and no rows, and the column is then bound to that empty
        /// table.
        /// </summary>
        private void SetInformation(NEOProgrammerConfiguration.ProgrammerDataTab.ListBoxType myLB, NEOProgrammerConfiguration.ProgrammerDataParameters.ParameterDataType dataType, Font font)
        {
            String longestString = "";
            int width;
            DataTable table = new DataTable();
            listBoxID = myLB.ID;

            switch (dataType)
            {
                case NEOProgrammerConfiguration.ProgrammerDataParameters.ParameterDataType.BOOL:
                    {
                        table.Columns.Add("ID", typeof(Boolean));
                        table.Columns.Add("Name", typeof(String));

                        // The blank row comes first, as in every case below, so the definition's
                        // rows follow it. Here its ID is false, the same ID as the false row.
                        table.Rows.Add(new object[] {
						false,NoListBoxValueString});
                        //Force 0 = false, 1 = true
                        if (myLB.myRows[0].myTextValue.Equals("0"))
                        {
                            // Only the first two rows are read, so a boolean definition needs at
                            // least two rows; any further rows are ignored.
                            table.Rows.Add(new object[] {
                            false, myLB.myRows[0].myText});
                            table.Rows.Add(new object[] {
                            true, myLB.myRows[1].myText});
                        }
                        else
                        {
                            // When the first row's value is anything but "0", the first row is
                            // taken as true and the second as false. For example, "1"/"On"
                            // followed by "0"/"Off" gives On = true and Off = false.
                            table.Rows.Add(new object[] {
                            true, myLB.myRows[0].myText});
                            table.Rows.Add(new Object[] {
                            false,myLB.myRows[1].myText});
                        }
                        break;
                    }
                case NEOProgrammerConfiguration.ProgrammerDataParameters.ParameterDataType.FLOAT:
                    {
                        table.Columns.Add("ID", typeof(float));
                        table.Columns.Add("Name", typeof(String));

                        table.Rows.Add(new object[] {
						0f,NoListBoxValueString});

                        for (int i = 0; i < myLB.myRows.Count; i++)
                        {
                            float val = 0;
                            // Text that fails to parse gives ID 0, the same ID as the blank row.
                            float.TryParse(myLB.myRows[i].myTextValue, out val);
                            table.Rows.Add(new object[] {
                            val,myLB.myRows[i].myText});
                        }
                        break;
                    }
                case NEOProgrammerConfiguration.ProgrammerDataParameters.ParameterDataType.RTC:
                    {

                        // RTC and TEXT keep their values as strings, so the blank row's ID is an
                        // empty string.
                        table.Columns.Add("ID", typeof(String));
                        table.Columns.Add("Name", typeof(String));

                        table.Rows.Add(new object[] {
						"",NoListBoxValueString});

                        for (int i = 0; i < myLB.myRows.Count; i++)
                        {
                            table.Rows.Add(new object[] {
                            myLB.myRows[i].myTextValue,myLB.myRows[i].myText});
                        }
                        break;
                    }
                case NEOProgrammerConfiguration.ProgrammerDataParameters.ParameterDataType.SINT:
                    {
                        table.Columns.Add("ID", typeof(int));
                        table.Columns.Add("Name", typeof(String));

                        table.Rows.Add(new object[] {
						0,NoListBoxValueString});
                        for (int i = 0; i < myLB.myRows.Count; i++)
                        {
                            int val = 0;
                            int.TryParse(myLB.myRows[i].myTextValue, out val);
                            table.Rows.Add(new object[] {
                            val,myLB.myRows[i].myText});
                        }
                        break;
                    }
                case NEOProgrammerConfiguration.ProgrammerDataParameters.ParameterDataType.TEXT:
                    {
                        table.Columns.Add("ID", typeof(String));
                        table.Columns.Add("Name", typeof(String));

                        table.Rows.Add(new object[] {
						"",NoListBoxValueString});

                        for (int i = 0; i < myLB.myRows.Count; i++)
                        {
                            table.Rows.Add(new object[] {
                            myLB.myRows[i].myTextValue,myLB.myRows[i].myText});
                        }
                        break;
                    }
                case NEOProgrammerConfiguration.ProgrammerDataParameters.ParameterDataType.UINT:
                    {
                        // ValueType is set to uint only for UINT, HEX, TIME and TIMEINTERVAL; the
                        // other cases leave it as it was.
                        this.ValueType = typeof(uint);
                        table.Columns.Add("ID", typeof(uint));
                        table.Columns.Add("Name", typeof(String));

                        // Here the blank row's ID is not 0, unlike in the HEX, TIME and
                        // TIMEINTERVAL cases below, so a row that parses to 0 does not share the
                        // blank row's ID.
                        table.Rows.Add(new object[] {4294960000,NoListBoxValueString});

                        for (int i = 0; i < myLB.myRows.Count; i++)
                        {
                            uint val = 0;
                            // Negative or non-numeric values fail to parse and become 0.
                            uint.TryParse(myLB.myRows[i].myTextValue, out val);
                            table.Rows.Add(new object[] {
                            val,myLB.myRows[i].myText});
                        }
                        break;
                    }
                case NEOProgrammerConfiguration.ProgrammerDataParameters.ParameterDataType.HEX:
                    {
                        this.ValueType = typeof(uint);
                        table.Columns.Add("ID", typeof(uint));
                        table.Columns.Add("Name", typeof(String));

                        table.Rows.Add(new object[] {0,NoListBoxValueString});

                        for (int i = 0; i < myLB.myRows.Count; i++)
                        {
                            uint val = 0;
                            // uint.TryParse reads plain decimal digits, so a value containing hex
                            // letters fails to parse and becomes 0.
                            uint.TryParse(myLB.myRows[i].myTextValue,out val);
                            table.Rows.Add(new object[] {
                            val,myLB.myRows[i].myText});
                        }
                        break;
                    }
                case NEOProgrammerConfiguration.ProgrammerDataParameters.ParameterDataType.TIME:
                    {
                        this.ValueType = typeof(uint);
                        table.Columns.Add("ID", typeof(uint));
                        table.Columns.Add("Name", typeof(String));

                        table.Rows.Add(new object[] {0,NoListBoxValueString});

                        for (int i = 0; i < myLB.myRows.Count; i++)
                        {
                            uint val = 0;
                            uint.TryParse(myLB.myRows[i].myTextValue,out val);
                            table.Rows.Add(new object[] {
                            val,myLB.myRows[i].myText});
                        }
                        break;
                    }
                case NEOProgrammerConfiguration.ProgrammerDataParameters.ParameterDataType.TIMEINTERVAL:
                    {
                        this.ValueType = typeof(uint);
                        table.Columns.Add("ID", typeof(uint));
                        table.Columns.Add("Name", typeof(String));

                        table.Rows.Add(new object[] {0,NoListBoxValueString});

                        for (int i = 0; i < myLB.myRows.Count; i++)
                        {
                            uint val = 0;
                            uint.TryParse(myLB.myRows[i].myTextValue,out val);
                            table.Rows.Add(new object[] {
                            val,myLB.myRows[i].myText});
                        }
                        break;
                    }
            }

            // Starting from "HELLO" sets a floor: the width never falls below that word's measured
            // width plus 40, even when every name is shorter.
            longestString = "HELLO";
            for (int i = 0; i < table.Rows.Count; i++)
            {
                // Column 1 is Name in every case, and names are compared by character count.
                if (longestString.Length < table.Rows[i].ItemArray[1].ToString().Length)
                {
                    longestString = table.Rows[i].ItemArray[1].ToString();
                }
            }
            // The table replaces any earlier data source. DisplayMember and ValueMember are then
            // set to the table's column names.
            this.DataSource = table;
            this.DisplayMember = "Name";
            this.ValueMember = "ID";

            // Example: if the longest name measures 80 pixels in this font, MinimumWidth becomes
            // 120.
            width = TextRenderer.MeasureText(longestString, font).Width + 40;
            this.MinimumWidth = width;
        }
    }
}
