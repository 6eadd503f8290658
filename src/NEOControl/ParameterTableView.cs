using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using NEO2G_programmer.NEO;
using NEO2G_programmer.NEOControl.List;
using NEO2G_programmer.NEOProgrammerConfiguration;
using NEO2G_programmer.Utilities;
using DataType = NEO2G_programmer.NEOProgrammerConfiguration.ProgrammerDataParameters.ParameterDataType;

namespace NEO2G_programmer.NEOControl
{
    /// <summary>
    /// All tables of one tab, one below the other in two columns: a heading per table, then a
    /// label and an editor per list parameter, or one ParameterDataGridView per grid table.
    /// </summary>
    class ParameterTableView : TableLayoutPanel
    {
        #region Public constructors

        public ParameterTableView()
        {
            Dock = DockStyle.Fill;
            AutoScroll = true;
            ForeColor = Color.White;
            ColumnCount = 2;
            ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
            // The last row stays empty and takes the spare height.
            RowCount = 1;
        }

        #endregion Public constructors

        #region Public methods

        /// <summary>
        /// Adds the table's heading and a row for each parameter the current access level may see.
        /// The editors bind to the parameter's source themselves.
        /// </summary>
        public void SetListInformation(ProgrammerDataTables table, ref List<ProgrammerDataTab.ListBoxType> listBoxes)
        {
            if (!AddHeading(table))
            {
                return;
            }
            for (int i = 0; i < table.myListParameters.Count; i++)
            {
                ProgrammerDataParameters p = table.myListParameters[i];
                if (!PassWord.CanAccess(p.AccessLevel))
                {
                    continue;
                }
                if (p.dataType == DataType.H1 || p.dataType == DataType.H2)
                {
                    AddRow(NewLabel(p.text, FontStyle.Bold), null);
                    continue;
                }
                ProgrammerDataTab.ListBoxType lb = FindListBox(listBoxes, p.ListBoxID);
                Control editor = null;
                if (lb != null)
                {
                    editor = p.dataType == DataType.MACROLIST ? (Control)new ParameterMacroBox(ref p, lb, Font) : new ParameterComboBox(ref p, lb, Font);
                }
                else
                {
                    switch (p.dataType)
                    {
                        case DataType.BOOL:
                            ConfigDataBool src = (ConfigDataBool)p.GetSource();
                            editor = new ParameterCheckBox(p.accessType, ref src, Font);
                            // Mono's binding, unlike .NET's, does not turn the bool into a CheckState and back.
                            editor.DataBindings[0].Format += (sender, e) => { if (e.Value is bool) e.Value = (bool)e.Value ? CheckState.Checked : CheckState.Unchecked; };
                            editor.DataBindings[0].Parse += (sender, e) => { if (e.Value is CheckState) e.Value = (CheckState)e.Value == CheckState.Checked; };
                            break;
                        case DataType.TEXT:
                            editor = new ParameterTEXTTextbox(ref p, Font);
                            break;
                        case DataType.SINT:
                            editor = new ParameterSINT32TextBox(ref p, Font);
                            break;
                        case DataType.UINT:
                            editor = new ParameterUNIT32TextBox(ref p, Font);
                            break;
                        case DataType.FLOAT:
                            editor = new ParameterFloatTextBox(ref p, Font);
                            break;
                        case DataType.RTC:
                            editor = new ParameterRTCTextBox(ref p, Font);
                            break;
                        case DataType.HEX:
                            editor = new ParameterHEX32TextBox(ref p, Font);
                            break;
                        case DataType.TIME:
                            editor = new ParameterTIMETextBox(ref p, Font);
                            break;
                        case DataType.TIMEINTERVAL:
                            editor = new ParameterTIMEINTERVALTextBox(ref p, Font);
                            break;
                    }
                }
                AddRow(NewLabel(p.text, FontStyle.Regular), editor);
            }
        }

        /// <summary>
        /// Adds the table's heading and a grid. Column 0 holds the line headers, column n shows
        /// myGridColumnHeader[n - 1] with the cell value types ParameterDataGridView.OnLeave reads
        /// back, so leaving the grid writes the shown values back unchanged.
        /// </summary>
        public void SetGridInformation(ProgrammerDataTables table, ref List<ProgrammerDataTab.ListBoxType> listBoxes)
        {
            if (!AddHeading(table))
            {
                return;
            }
            ParameterDataGridView grid = new ParameterDataGridView(ref table);
            grid.Columns.Add(new DataGridViewTextBoxColumn { HeaderText = table.myGridH1.text, ReadOnly = true });
            foreach (ProgrammerDataParameters h in table.myGridColumnHeader)
            {
                ProgrammerDataTab.ListBoxType lb = FindListBox(listBoxes, h.ListBoxID);
                DataGridViewColumn col;
                if (lb != null)
                {
                    ParameterDataGridViewComboBoxColumn combo = new ParameterDataGridViewComboBoxColumn(lb, h.dataType, Font);
                    combo.CellTemplate = new ListCell { DataSource = combo.DataSource, DisplayMember = combo.DisplayMember, ValueMember = combo.ValueMember };
                    col = combo;
                }
                else if (h.dataType == DataType.BOOL)
                {
                    col = new DataGridViewCheckBoxColumn();
                }
                else
                {
                    // Set on the template, which the cells copy; Mono's cells ignore the column's ValueType.
                    col = new DataGridViewTextBoxColumn { CellTemplate = new TextCell() };
                    col.CellTemplate.ValueType = h.dataType == DataType.FLOAT ? typeof(float) : h.dataType == DataType.SINT ? typeof(int) :
                        h.dataType == DataType.UINT ? typeof(uint) : h.dataType == DataType.TIME ? typeof(DateTime) : typeof(string);
                    if (h.dataType == DataType.TIME)
                    {
                        col.DefaultCellStyle.Format = "HH:mm";
                    }
                }
                col.HeaderText = h.text;
                col.ReadOnly = h.accessType == ProgrammerDataParameters.ParameterAccessType.READ;
                col.Visible = PassWord.CanAccess(h.AccessLevel);
                grid.Columns.Add(col);
            }
            foreach (ProgrammerDataParameters line in table.myGridLineHeader)
            {
                DataGridViewRow row = grid.Rows[grid.Rows.Add()];
                row.Cells[0].Value = line.text;
                for (int n = 1; n < grid.ColumnCount; n++)
                {
                    // A line header standing for every line shows the item of its line number, as OnLeave writes it.
                    row.Cells[n].Value = CellValue(table.myDataBlockSource, line.level2 > 0 ? line.level2 : row.Index + 1, table.myGridColumnHeader[n - 1], grid.Columns[n] is ParameterDataGridViewComboBoxColumn);
                }
            }
            grid.DisableColumnSorting();
            // CalculateSize measures against the main form, which only exists in the running program.
            if (Program.myMainForm != null)
            {
                grid.CalculateSize();
            }
            AddRow(grid, null);
        }

        #endregion Public methods

        #region Protected methods

        /// <summary>
        /// Mono activates the editors' data bindings only when a binding context is set after
        /// they are in place, not when the page joins a form that is already shown.
        /// </summary>
        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            BindingContext = new BindingContext();
        }

        #endregion Protected methods

        #region Private methods

        /// <summary>
        /// Adds the table's heading; false when the current access level may not see the table.
        /// </summary>
        private bool AddHeading(ProgrammerDataTables table)
        {
            if (!PassWord.CanAccess(table.AccessLevel))
            {
                return false;
            }
            AddRow(NewLabel(table.text, FontStyle.Bold | FontStyle.Underline), null);
            return true;
        }

        private Label NewLabel(string text, FontStyle style)
        {
            return new Label { Text = text, AutoSize = true, Anchor = AnchorStyles.Left, Font = new Font(Font, style) };
        }

        /// <summary>
        /// Adds a row; a control without a right-hand editor spans both columns.
        /// </summary>
        private void AddRow(Control left, Control right)
        {
            int row = RowCount - 1;
            RowCount++;
            Controls.Add(left, 0, row);
            if (right == null)
            {
                SetColumnSpan(left, 2);
            }
            else
            {
                Controls.Add(right, 1, row);
            }
        }

        /// <summary>
        /// The tab's list box with this ID (the last one, as ParameterTabView picks), or null.
        /// </summary>
        private static ProgrammerDataTab.ListBoxType FindListBox(List<ProgrammerDataTab.ListBoxType> listBoxes, int id)
        {
            return listBoxes.FindLast(lb => lb.ID == id);
        }

        /// <summary>
        /// The grid cell value of block item [level2, column's level3], or null when it is missing
        /// or invalid. HEX, TIME and TIMEINTERVAL text columns get the forms OnLeave parses back.
        /// </summary>
        private static object CellValue(ConfigDataBlock block, int level2, ProgrammerDataParameters h, bool comboBox)
        {
            ConfigDataLev c = null;
            if (level2 >= 0 && level2 < block.blockItem.GetLength(0) && h.level3 >= 0 && h.level3 < block.blockItem.GetLength(1))
            {
                c = block.blockItem[level2, h.level3];
            }
            if (c == null || !c.valid)
            {
                return null;
            }
            switch (h.dataType)
            {
                case DataType.BOOL:
                    return ((ConfigDataBool)c).val;
                case DataType.FLOAT:
                    return ((ConfigDataFloat)c).val;
                case DataType.SINT:
                    return ((ConfigDataSInt32)c).val;
                case DataType.TEXT:
                    return ((ConfigDataString)c).val;
                case DataType.RTC:
                    return ((ConfigDataRTC)c).val;
            }
            uint v = ((ConfigDataUInt32)c).val;
            if (comboBox || h.dataType == DataType.UINT)
            {
                return v;
            }
            if (h.dataType == DataType.HEX)
            {
                return v.ToString("X4");
            }
            if (h.dataType == DataType.TIME)
            {
                return new DateTime(2000, 1, 1).AddMinutes(v);
            }
            return (v / 60).ToString("D2") + ":" + (v % 60).ToString("D2");
        }

        #endregion Private methods

        #region Private types

        /// <summary>
        /// A list cell whose value type is that of the list's values, and that shows the Name of
        /// its value's row and commits a chosen Name as that row's ID, as on .NET; Mono's always
        /// says String and neither shows nor commits through the list, and
        /// ParameterDataGridView.OnLeave reads the cell by its value type.
        /// </summary>
        private class ListCell : DataGridViewComboBoxCell
        {
            public override Type ValueType
            {
                get
                {
                    DataTable table = DataSource as DataTable;
                    return (table != null && table.Columns.Contains(ValueMember)) ? table.Columns[ValueMember].DataType : base.ValueType;
                }
            }

            protected override object GetFormattedValue(object value, int rowIndex, ref DataGridViewCellStyle cellStyle, TypeConverter valueTypeConverter, TypeConverter formattedValueTypeConverter, DataGridViewDataErrorContexts context)
            {
                DataRow row = FindRow(ValueMember, value);
                return row != null ? row[DisplayMember] : base.GetFormattedValue(value, rowIndex, ref cellStyle, valueTypeConverter, formattedValueTypeConverter, context);
            }

            public override object ParseFormattedValue(object formattedValue, DataGridViewCellStyle cellStyle, TypeConverter formattedValueTypeConverter, TypeConverter valueTypeConverter)
            {
                DataRow row = FindRow(DisplayMember, formattedValue);
                return row != null ? row[ValueMember] : base.ParseFormattedValue(formattedValue, cellStyle, formattedValueTypeConverter, valueTypeConverter);
            }

            /// <summary>
            /// The first row of the list whose member holds the key, as .NET's cell picks it, or null.
            /// </summary>
            private DataRow FindRow(string member, object key)
            {
                DataTable table = DataSource as DataTable;
                if (table != null && key != null && table.Columns.Contains(member))
                {
                    foreach (DataRow row in table.Rows)
                    {
                        if (key.Equals(row[member]))
                        {
                            return row;
                        }
                    }
                }
                return null;
            }
        }

        /// <summary>
        /// A text cell that does not begin an edit on a key held with Ctrl, as on .NET; Mono's
        /// does, and hands Ctrl+V to the editing box before ParameterDataGridView.OnKeyDown pastes.
        /// </summary>
        private class TextCell : DataGridViewTextBoxCell
        {
            public override bool KeyEntersEditMode(KeyEventArgs e)
            {
                return !e.Control && base.KeyEntersEditMode(e);
            }
        }

        #endregion Private types
    }
}
