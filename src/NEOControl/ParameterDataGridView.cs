/*
 * A DataGridView that edits one table of configuration data. Grid column 0 holds a row label, each
 * later column maps to a column header carrying a level3 index and display type, and each row maps
 * to a line header carrying a level2 index. Edits stay in the grid until the control loses focus.
 * OnLeave then converts every data cell by its value type and stores it in the table's data block,
 * marks empty cells invalid, and drops trailing block rows for deleted lines. The row count is
 * held between MinGridSize and MaxGridSize by switching AllowUserToAddRows on and off, while
 * paste, delete and the HEX check validate input before it reaches a cell.
 */
using System;
using NEO2G_programmer.Dialog;
using NEO2G_programmer.Language;
using NEO2G_programmer.NEO;
using NEO2G_programmer.NEOProgrammerConfiguration;
using NEO2G_programmer.NEOControl.List;
using System.Windows.Forms;
using System.Collections.Generic;

using System.Drawing;
using System.Data;
using System.Globalization;

namespace NEO2G_programmer.NEOControl
{
	class ParameterDataGridView : DataGridView
	{
		/// <summary>
		/// Row indices removed by PerformDeleteRowsCommand. They are kept until OnLeave applies
		/// them to the data block and then clears the list.
		/// </summary>
		private List<int> DeletedRowsIndices = new List<int>();
		/// <summary>
		/// Table definition supplying the line and column headers, the size limits and the data
		/// block the grid writes to.
		/// </summary>
		public ProgrammerDataTables mySrc;

		public ParameterDataGridView(ref ProgrammerDataTables newSrc)
		{
			this.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
			this.Dock = System.Windows.Forms.DockStyle.Fill;
			// Doubles the default header height; GetGridHeight counts this doubled value and half
			// of it again.
			this.ColumnHeadersHeight *= 2;
			this.ColumnHeadersDefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			this.Margin = new Padding(0, 0, 0, 0);

			BackColor = Color.Gray;
			this.BackgroundColor = Color.Gray;

			// No columns are created from a data source, so each column must be added explicitly.
			AutoGenerateColumns = false;

			// Built-in row removal is off. Rows are deleted only through OnKeyDown and
			// PerformDeleteRowsCommand, so every deletion is recorded in DeletedRowsIndices.
			this.AllowUserToDeleteRows = false;

			this.AutoSize = false;

            ScrollBars = System.Windows.Forms.ScrollBars.Both;

			EditMode = DataGridViewEditMode.EditOnKeystrokeOrF2;

			DataError += new DataGridViewDataErrorEventHandler(this.ParameterDataGridView_DataError);
			RowsAdded += new DataGridViewRowsAddedEventHandler(this.ParameterDataGridView_RowsAdded);
			ColumnAdded += new DataGridViewColumnEventHandler(ParameterDataGridView_ColumnAdded);
			CellClick += new DataGridViewCellEventHandler(this.ParameterDataGridView_CellClick);
			CellEndEdit += new DataGridViewCellEventHandler(this.ParameterDataGridView_CellEndEdit);
			UserAddedRow += new DataGridViewRowEventHandler(ParameterDataGridView_RowCountChanged);
			EditingControlShowing += new DataGridViewEditingControlShowingEventHandler(ParameterDataGridView_EditingControlShowing);
			ClipboardCopyMode = DataGridViewClipboardCopyMode.EnableWithoutHeaderText;

			mySrc = newSrc;
			// More than one line header, or a single header with a level2 above 0, means fixed
			// named rows, so the user may not add lines. A single header with level2 of 0 or less
			// leaves adding on.
			if (mySrc.myGridLineHeader.Count > 1)
			{
				this.AllowUserToAddRows = false;
			}
			if (mySrc.myGridLineHeader.Count == 1)
			{
				if (mySrc.myGridLineHeader[0].level2 > 0)
				{
					this.AllowUserToAddRows = false;
				}
			}
		}
		public void DisableColumnSorting()
		{
			foreach (DataGridViewColumn col in Columns)
			{
				col.SortMode = DataGridViewColumnSortMode.NotSortable;
			}
		}
		/// <summary>
		/// A click on a combo box cell, but not on the header row (index -1), starts editing and
		/// opens the drop-down at once, so a single click is enough to pick a value.
		/// </summary>
		void ParameterDataGridView_CellClick(object sender, DataGridViewCellEventArgs e)
		{
			bool ValidRow = (e.RowIndex != -1);

			var dataGridView = sender as DataGridView;
			if ( e.ColumnIndex >= 0 && dataGridView.Columns[e.ColumnIndex] is DataGridViewComboBoxColumn && ValidRow == true)
			{
				dataGridView.BeginEdit(true);
				((ComboBox)dataGridView.EditingControl).DroppedDown = true;
			}
		}
		/// <summary>
		/// Normalises text typed into a HEX column. Text that parses as a hexadecimal Int16 is
		/// rewritten as four uppercase digits, so "ff" becomes "00FF". Empty text leaves the cell
		/// null. Text that fails to parse, or that parses to zero, clears the cell and is reported
		/// through ParameterDataGridView_DataError.
		/// </summary>
		void ParameterDataGridView_CellEndEdit(object sender, DataGridViewCellEventArgs e)
		{
			int Rcnt = e.RowIndex;
			ParameterDataGridView grid = sender as ParameterDataGridView;
			if (e.ColumnIndex >= 0)
			{
				if (grid.CurrentCell.ValueType == typeof(string))
				{
					if (e.ColumnIndex <= grid.mySrc.myGridColumnHeader.Count)
					{
						// Column headers are offset by one because grid column 0 holds the row
						// label.
						if (grid.mySrc.myGridColumnHeader[e.ColumnIndex - 1].dataType == ProgrammerDataParameters.ParameterDataType.HEX)
						{
							string val = (string)grid.CurrentCell.Value;
							short val_int = 0;
							bool error = false;
							if (System.Int16.TryParse(val, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out val_int))
							{
								// Zero is refused, in line with the 0001 -> FFFF range the error
								// message shows.
								error = (val_int == 0);
								grid.CurrentCell.Value = String.Format("{0:X4}", val_int);
							}
							else if(val == null || val.Length == 0 )
							{
								grid.CurrentCell.Value = null;
							}
							else
							{
								error = true;
							}
							if (error == true)
							{
								grid.CurrentCell.Value = null;
								// Invalid HEX number, for XML ini edited file.
								DataGridViewDataErrorEventArgs anError = new DataGridViewDataErrorEventArgs(new Exception("Invalid HEX number"), grid.CurrentCell.ColumnIndex, grid.CurrentCell.RowIndex, default(DataGridViewDataErrorContexts));
								// Calling the handler directly shows the same message as a grid
								// data error. Because the cell's value type is string, its string
								// case applies and the cell value is not replaced.
								ParameterDataGridView_DataError(grid, anError);
							}
						}
					}
				}
			}				
		}
		void ParameterDataGridView_ColumnAdded(object sender, DataGridViewColumnEventArgs e)
		{
			return;
		}
		/// <summary>
		/// Labels rows past the line headers with originalGridLineHeader followed by the 1-based
		/// row number, so index 4 gets the header text plus " 5", on a light grey background. This
		/// happens only for a resizable table, that is MinGridSize not negative and below
		/// MaxGridSize.
		/// </summary>
		void ParameterDataGridView_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
		{
			if(Rows.Count < 1)
			{
				return;
			}
			if (mySrc.MinGridSize >= 0 && mySrc.MinGridSize < mySrc.MaxGridSize && e.RowIndex >= mySrc.myGridLineHeader.Count)
			{
                Rows[e.RowIndex].Cells[0].Value = mySrc.originalGridLineHeader + " " + (e.RowIndex + 1);
                Rows[e.RowIndex].Cells[0].Style.BackColor = Color.LightGray;
			}
		}
		/// <summary>
		/// Adding stops once the row count, including the new-row placeholder, goes past
		/// MaxGridSize. Mono raises no RowsAdded for the row the user adds, so it is labelled here,
		/// and raises this as the new row is entered, so the new row is removed once that is done.
		/// Its adding is cancelled first: Mono would otherwise keep it as being added and add no new
		/// row when adding is allowed again.
		/// </summary>
		void ParameterDataGridView_RowCountChanged(object sender, EventArgs e)
		{
			// The user's new row is the last one, so Rows.Count - 1 is passed as its index.
			ParameterDataGridView_RowsAdded(sender, new DataGridViewRowsAddedEventArgs(Rows.Count - 1, 1));
			if (Rows != null && Rows.Count > mySrc.MaxGridSize)
			{
				// Queued with BeginInvoke, so it runs after the grid has finished handling the row
				// add rather than inside this handler.
				BeginInvoke((MethodInvoker)delegate { if (CurrentRow != null && CurrentRow.IsNewRow) CancelEdit(); this.AllowUserToAddRows = false; });
			}

		}
		/// <summary>
		/// Writes the whole grid back to the data block, because cell edits are not pushed one by
		/// one. Each data cell is read from EditedFormattedValue while it is still in edit mode and
		/// from Value otherwise. It is converted by the cell's value type and stored at (Level2,
		/// Level3) with SetData. Text that fails to parse is skipped, and the block keeps its
		/// previous value.
		/// </summary>
		protected override void OnLeave(EventArgs e)
		{
			base.OnLeave(e);
			int Level2, Level3, colid;
			for (int Rcnt = 0; Rcnt < Rows.Count; Rcnt++)
			{
				for (int Ccnt = 0; Ccnt < mySrc.myGridColumnHeader.Count; Ccnt++)
				{
					// Column header Ccnt belongs to grid column Ccnt + 1.
					colid = Ccnt + 1;
					// Rows whose header names an item use its level2 as the data index. Added rows,
					// and a row whose header stands for every line, use the 1-based row number.
					if (Rcnt >= 0 && Rcnt < mySrc.myGridLineHeader.Count && mySrc.myGridLineHeader[Rcnt].level2 > 0)
					{
						Level2 = mySrc.myGridLineHeader[Rcnt].level2;
					}
					else
					{
						Level2 = Rcnt + 1;
					}
					Level3 = mySrc.myGridColumnHeader[Ccnt].level3;
					// A cell with no text counts as unset: the else branch below clears it and
					// marks its block item invalid.
					if (Rows[Rcnt].Cells[colid].EditedFormattedValue.ToString().Length > 0)
					{
						// Value types are told apart by the name of their type, for example
						// "Boolean" or "Single".
						if (Rows[Rcnt].Cells[colid].ValueType.Name.Equals("Boolean"))
						{
							if (Rows[Rcnt].Cells[colid].IsInEditMode)
							{
								mySrc.myDataBlockSource.SetData(Level2, Level3, (bool) Rows[Rcnt].Cells[colid].EditedFormattedValue);
							}
							else if (Rows[Rcnt].Cells[colid].Value != null)
							{
								mySrc.myDataBlockSource.SetData(Level2, Level3, (bool)Rows[Rcnt].Cells[colid].Value);
							}
						}
						else if (Rows[Rcnt].Cells[colid].ValueType.Name.Equals("Single"))
						{
							float fval = 0;
							if (Rows[Rcnt].Cells[colid].IsInEditMode)
							{
								if (float.TryParse((string)Rows[Rcnt].Cells[colid].EditedFormattedValue, out fval))
								{
									mySrc.myDataBlockSource.SetData(Level2, Level3, fval);
								}
							}
							else if (Rows[Rcnt].Cells[colid].Value != null)
							{
								mySrc.myDataBlockSource.SetData(Level2, Level3, (float)Rows[Rcnt].Cells[colid].Value);
							}
						}
						else if (Rows[Rcnt].Cells[colid].ValueType.Name.Equals("String"))
						{
							string val = "";
							if (Rows[Rcnt].Cells[colid].IsInEditMode)
							{
								val = (string)Rows[Rcnt].Cells[colid].EditedFormattedValue;
							}
							else if(Rows[Rcnt].Cells[colid].Value != null)
							{
								val = (string)Rows[Rcnt].Cells[colid].Value;
							}
							// How string cells are stored depends on the block's item type and,
							// for unsigned data, on the column's display type. For BLOCK data the
							// item type comes from row 0 of blockItem at the column's Level3.
							if (mySrc.myDataBlockSource.dataType == ConfigDataTop.ConfigItemType.STRING)
							{
								mySrc.myDataBlockSource.SetData(Level2, Level3, val);
							}
							else if (mySrc.myDataBlockSource.dataType == ConfigDataTop.ConfigItemType.UINT)
							{
								if (mySrc.myGridColumnHeader[Ccnt].dataType == ProgrammerDataParameters.ParameterDataType.HEX)
								{
									uint uintval;
									// Hex text is parsed as unsigned, so "00FF" is stored as 255.
									// Text that does not parse stores nothing.
									if (uint.TryParse(val, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out uintval))
									{
										mySrc.myDataBlockSource.SetData(Level2, Level3, uintval);
									}
								}
								else if (mySrc.myGridColumnHeader[Ccnt].dataType == ProgrammerDataParameters.ParameterDataType.TIMEINTERVAL)
								{
									uint uintval = 0;
									// Time-interval text is converted by
									// ParameterTIMEINTERVALTextBox.TimeIntervalTryParse. A false
									// result stores nothing.
									if (ParameterTIMEINTERVALTextBox.TimeIntervalTryParse(val, out uintval))
									{
										mySrc.myDataBlockSource.SetData(Level2, Level3, uintval);
									}
								}
							}
							else if (mySrc.myDataBlockSource.dataType == ConfigDataTop.ConfigItemType.BLOCK)
							{
								if (mySrc.myDataBlockSource.blockItem[0, Level3].dataType == ConfigDataTop.ConfigItemType.STRING)
								{
									mySrc.myDataBlockSource.SetData(Level2, Level3, val);
								}
								else if (mySrc.myDataBlockSource.blockItem[0, Level3].dataType == ConfigDataTop.ConfigItemType.UINT)
								{
									if (mySrc.myGridColumnHeader[Ccnt].dataType == ProgrammerDataParameters.ParameterDataType.HEX)
									{
										uint uintval;
										if (uint.TryParse(val, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out uintval))
										{
											mySrc.myDataBlockSource.SetData(Level2, Level3, uintval);
										}
									}
									else if (mySrc.myGridColumnHeader[Ccnt].dataType == ProgrammerDataParameters.ParameterDataType.TIMEINTERVAL)
									{
										uint uintval = 0;
										if (ParameterTIMEINTERVALTextBox.TimeIntervalTryParse(val, out uintval))
										{
											mySrc.myDataBlockSource.SetData(Level2, Level3, uintval);
										}
									}
								}
							}
						}
						else if (Rows[Rcnt].Cells[colid].ValueType.Name.Equals("Int32"))
						{
							if (Rows[Rcnt].Cells[colid].IsInEditMode)
							{
								int intval;
								if (int.TryParse((string)Rows[Rcnt].Cells[colid].EditedFormattedValue, out intval))
								{
									mySrc.myDataBlockSource.SetData(Level2, Level3, intval);
								}
							}
							else if (Rows[Rcnt].Cells[colid].Value != null)
							{
								mySrc.myDataBlockSource.SetData(Level2, Level3, (int)Rows[Rcnt].Cells[colid].Value);
							}
						}
						else if (Rows[Rcnt].Cells[colid].ValueType.Name.Equals("UInt32"))
						{
							if (Rows[Rcnt].Cells[colid].IsInEditMode)
							{
								uint uintval;
								if (uint.TryParse((string)Rows[Rcnt].Cells[colid].EditedFormattedValue, out uintval))
								{
									mySrc.myDataBlockSource.SetData(Level2, Level3, uintval);
								}
							}
							else if (Rows[Rcnt].Cells[colid].Value != null)
							{
								mySrc.myDataBlockSource.SetData(Level2, Level3, (uint)Rows[Rcnt].Cells[colid].Value);
							}
						}
						else if (Rows[Rcnt].Cells[colid].ValueType.Name.Equals("DateTime"))
						{
							long minuteval;
							DateTime val = DateTime.Now;
							if (Rows[Rcnt].Cells[colid].IsInEditMode)
							{
								try
								{
									// If the time cannot be parsed, the cell is cleared and its
									// item is marked invalid when Level2 and Level3 lie inside
									// blockItem. The continue then moves on to the next column
									// without storing anything.
									val = Convert.ToDateTime((string)Rows[Rcnt].Cells[colid].EditedFormattedValue);
								}
								catch (System.FormatException)
								{
									Rows[Rcnt].Cells[colid].Value = null;
									if (Level2 < mySrc.myDataBlockSource.blockItem.GetLength(0) && Level3 < mySrc.myDataBlockSource.blockItem.GetLength(1))
									{
										mySrc.myDataBlockSource.blockItem[Level2, Level3].valid = false;
									}
									continue;
								}
							}
							else if (Rows[Rcnt].Cells[colid].Value != null)
							{
								val = (DateTime)Rows[Rcnt].Cells[colid].Value;
							}
							// Clock time is stored as minutes since midnight, for example 13:45
							// gives 825.
							minuteval = val.Hour * 60 + val.Minute;
							mySrc.myDataBlockSource.SetData(Level2, Level3, (uint)minuteval);

						}

					}
					else
					{
						Rows[Rcnt].Cells[colid].Value = null;
						// The bounds check keeps an index past blockItem from being touched, for
						// example on an added row the block does not hold yet.
						if (Level2 < mySrc.myDataBlockSource.blockItem.GetLength(0) && Level3 < mySrc.myDataBlockSource.blockItem.GetLength(1))
						{
							mySrc.myDataBlockSource.blockItem[Level2, Level3].valid = false;
						}
					}

				}
			}

			// Deleted rows are invalidated and then one trailing row is dropped from the block for
			// each deleted row that it holds, unless a line has been added again in its place. This
			// relies on deletes only ever removing the last rows.
			if(DeletedRowsIndices != null)
            {
                foreach(int DeleteRow in DeletedRowsIndices)
                {
					if (DeleteRow < Rows.Count && Rows[DeleteRow].IsNewRow == false)
					{
						continue;
					}
					for (int Ccnt = 0; Ccnt < mySrc.myGridColumnHeader.Count; Ccnt++)
					{
						colid = Ccnt + 1;
						// This is the same row mapping as above, except that a named line header's
						// level2 is used even when it is 0 or less.
						if (DeleteRow >= 0 && DeleteRow < mySrc.myGridLineHeader.Count)
						{
							Level2 = mySrc.myGridLineHeader[DeleteRow].level2;
						}
						else
						{
							Level2 = DeleteRow + 1;
						}
						Level3 = mySrc.myGridColumnHeader[Ccnt].level3;
						// An index outside blockItem throws, and the exception is ignored, so a
						// row with no block item is just passed over.
						try
						{
							mySrc.myDataBlockSource.blockItem[Level2, Level3].valid = false;
						}
						catch (Exception) { }
					}
					// RemoveLastRow runs only while the deleted index is below nrOfItem. With
					// nrOfItem 5, deleting index 4 removes one block row, while deleting index 6
					// removes none.
					if (DeleteRow < mySrc.myDataBlockSource.nrOfItem)
						mySrc.myDataBlockSource.RemoveLastRow();
				}
				// Clearing the list keeps the same deletions from being applied again on the next
				// OnLeave.
				DeletedRowsIndices.Clear();
            }
		}
		/// <summary>
		/// Shows a translated message for a value the grid could not take. A combo box value
		/// missing from its list is treated as fatal: the message is shown and the application
		/// exits. Otherwise the message names the expected range for the cell's value type, and a
		/// ConstraintException is marked on the row and cell and is not rethrown.
		/// </summary>
		void ParameterDataGridView_DataError(object sender, DataGridViewDataErrorEventArgs anError)
		{
			ParameterDataGridView grid = (ParameterDataGridView) sender;
			string errmsg = "";
			// The exception text is matched on its first 24 characters, and shorter messages skip
			// this branch.
			if (anError.Exception.Message.Length >= 24 && anError.Exception.Message.Substring(0, 24).Equals("DataGridViewComboBoxCell"))
			{
				errmsg = Language.Language.TR("Combobox in column '" + this.Columns[anError.ColumnIndex].HeaderText.ToString() + "' does not contain value '" + grid.Rows[anError.RowIndex].Cells[anError.ColumnIndex].Value + "'");
				errmsg += System.Environment.NewLine;
				SimpleMessageBox.myShow(Program.myMainForm, errmsg, "", SimpleMessageBox.SMessType.OK);
				Application.Exit();
				return;
			}

			int anErrorVal = 0;
			errmsg = Language.Language.TR("Input value was not in a correct format '" + anErrorVal + "'");
			errmsg += System.Environment.NewLine;
			Type ftype = grid.Rows[anError.RowIndex].Cells[anError.ColumnIndex].ValueType;
			string name = ftype.FullName;
			if (name != "System.String")
			{
				// For non-string cells the bad value is replaced with its type's zero (00:00 for
				// a time), so the cell holds a value of its type again.
				grid.Rows[anError.RowIndex].Cells[anError.ColumnIndex].Value = Activator.CreateInstance(ftype);
			}
			switch (name)
			{
				case "System.UInt32":
				errmsg += Language.Language.TR("It should be between ");
				errmsg += UInt32.MinValue.ToString() + " -> " + UInt32.MaxValue.ToString();
				break;
				case "System.Int32":
				errmsg += Language.Language.TR("It should be between ");
				errmsg += Int32.MinValue.ToString() + " -> " + Int32.MaxValue.ToString();
				break;
				case "System.Single":
				errmsg += Language.Language.TR("It should be between ");
				errmsg += Single.MinValue.ToString() + " -> " + Single.MaxValue.ToString();
				break;
				case "System.DateTime":
				errmsg += Language.Language.TR("It should be HH:mm ");
				break;
				// The string case shows the HEX range, because the string error raised by
				// ParameterDataGridView_CellEndEdit comes from a HEX column.
				case "System.String":
				errmsg += Language.Language.TR("It should be between ");
				errmsg += "0001 -> FFFF";
				break;
			}
			SimpleMessageBox.myShow(Program.myMainForm, errmsg, "", SimpleMessageBox.SMessType.OK);
			if (anError.Exception is System.Data.ConstraintException)
			{
				grid.Rows[anError.RowIndex].ErrorText = "an error";
				grid.Rows[anError.RowIndex].Cells[anError.ColumnIndex].ErrorText = "an error";
				anError.ThrowException = false;
			}
		}
		/// <summary>
		/// Sums the row heights, adds 200 when there are fewer than 4 rows, then adds one and a
		/// half header heights. With 3 rows of 22 and a header of 46 this gives 66 + 200 + 46 + 23
		/// = 335.
		/// </summary>
		int GetGridHeight()
		{
			int height = 0;
			foreach (DataGridViewRow row in Rows)
			{
				height += row.Height;
			}
			if(Rows.Count < 4)
			{
				height += 200;
			}
			height += ColumnHeadersHeight;
			height += ColumnHeadersHeight / 2;

			return height;
		}
		/// <summary>
		/// Shrinks the grid to its content height only when that is less than the main form's
		/// height; otherwise the height is left as it is.
		/// </summary>
		public void CalculateSize()
		{
			if (Program.myMainForm.Height > GetGridHeight())
				this.Height = GetGridHeight();
		}
		
		private void ParameterDataGridView_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
		{
			// React to mouse change on combo-box
			ComboBox combo = e.Control as ComboBox;
			if (combo != null)
			{
				// Remove an existing event-handler, if present, to avoid 
				// adding multiple handlers when the editing control is reused.
				combo.DropDownClosed -= new EventHandler(ComboBoxCell_DropDownClosed);
				// Add the event handler. 
				combo.DropDownClosed += new EventHandler(ComboBoxCell_DropDownClosed);
			}

		}
		/// <summary>
		/// Sending TAB once the drop-down closes moves focus to the next cell, which ends the combo
		/// cell's edit with the chosen value.
		/// </summary>
		private void ComboBoxCell_DropDownClosed(object sender, EventArgs e)
		{
			if (sender is DataGridViewComboBoxEditingControl)
			{
				SendKeys.Send("{TAB}");
			}
		}

		//Implementing the OnKeyDown Method 
		protected override void OnKeyDown(KeyEventArgs e)
		{
			// Ctrl+V runs the custom paste, and the key is still passed on to base.OnKeyDown
			// afterwards.
			if (e.KeyCode == Keys.V && e.Modifiers == Keys.Control)
			{
				PerformPasteCellsCommand(e);
			}

			else if (e.KeyCode == Keys.Delete)
			{
				// Delete removes whole rows only when every selected cell is in label column 0 and
				// the table is resizable; any other selection just clears cells. An empty
				// selection counts as label-only.
				bool onlyLabelColumn = true;
				foreach (DataGridViewCell cell in SelectedCells)
				{
					onlyLabelColumn &= (cell.ColumnIndex == 0);
				}
				if (onlyLabelColumn == true && mySrc.MinGridSize < mySrc.MaxGridSize)
				{
					PerformDeleteRowsCommand();
				}
				else
				{
					PerformDeleteCellsCommand(e);
				}
			}
			base.OnKeyDown(e);
		}
		/// <summary>
		/// Pastes tab-separated clipboard text starting at SelectedCells[0], one line per row and
		/// one field per column, cut off at the grid's last row and column. Empty lines are dropped
		/// by the split. Only text box columns are written, fields longer than MaxInputLength are
		/// skipped, and a field that does not parse for the cell's value type leaves the cell as it
		/// was.
		/// </summary>
		private void PerformPasteCellsCommand(KeyEventArgs e)
		{
			//We split up each row
			char[] lineDelimiters = new char[] { '\r', '\n' };
			char[] cellDelimiters = new char[] { '\t' };

			String clipText = (String)Clipboard.GetDataObject().GetData(DataFormats.Text);
			if (clipText == null)
			{
				return;
			}

			//We parse our data and split it up into lines
			String[] lines = clipText.Split(lineDelimiters, StringSplitOptions.RemoveEmptyEntries);

			//We retrieve our currently selected cell
			int rowIndex = SelectedCells[0].RowIndex;
			int columnIndex = SelectedCells[0].ColumnIndex;

			//We loop through each line, splitting it up into separate cell values. 
			for (int lineIndex = 0; lineIndex < Math.Min(lines.Length, Rows.Count - rowIndex); lineIndex++)
			{
				String[] cells = lines[lineIndex].Split(cellDelimiters);

				//We loop through each cell value and translate it into a .Net object, ready to insert it into our cell. 
				for (int cellIndex = 0; cellIndex < Math.Min(cells.Length, Columns.Count - columnIndex); cellIndex++)
				{
					int colIndex = columnIndex + cellIndex;
					int rIndex = rowIndex + lineIndex;
					string value = cells[cellIndex];
					if (typeof(DataGridViewTextBoxColumn) == this.Columns[colIndex].GetType())
					{
						if (((DataGridViewTextBoxColumn)this.Columns[colIndex]).MaxInputLength >= value.Length)
						{
							Type cellType = this.Rows[rIndex].Cells[colIndex].ValueType;
							ProgrammerDataParameters.ParameterDataType leveldataType = mySrc.myGridColumnHeader[columnIndex + cellIndex-1].dataType;
							if (typeof(uint) == cellType)
							{
								uint v;
								if (uint.TryParse(value, out v))
								{
									this.Rows[rIndex].Cells[colIndex].Value = v;
								}
							}
							else if (typeof(Int32) == cellType)
							{
								int v;
								if (Int32.TryParse(value, out v))
								{
									this.Rows[rIndex].Cells[colIndex].Value = v;
								}
							}

							else if (typeof(float) == cellType)
							{
								float v;
								if (float.TryParse(value, out v))
								{
									this.Rows[rIndex].Cells[colIndex].Value = v;
								}
							}
							else if (typeof(string) == cellType)
							{
								// HEX and time-interval text is checked but stored as typed, so
								// "ff" stays "ff"; OnLeave converts it to a number later.
								if (ProgrammerDataParameters.ParameterDataType.HEX == leveldataType)
								{
									uint v;
									if (uint.TryParse(value, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out v))
									{
										this.Rows[rIndex].Cells[colIndex].Value = value;
									}
								}
								else if (ProgrammerDataParameters.ParameterDataType.TIMEINTERVAL == leveldataType)
								{
									uint v;
									if (ParameterTIMEINTERVALTextBox.TimeIntervalTryParse(value, out v))
									{
										this.Rows[rIndex].Cells[colIndex].Value = value;
									}
								}
								else
								{

									this.Rows[rIndex].Cells[colIndex].Value = value;
								}
							}
							else if (typeof(DateTime) == cellType)
							{
								DateTime v;
								// Only the exact HH:mm pattern is accepted, for example 07:30.
								if (DateTime.TryParseExact(value, "HH:mm", CultureInfo.InvariantCulture, DateTimeStyles.None, out v))
								{
									this.Rows[rIndex].Cells[colIndex].Value = v;
								}
							}
						}
					}
				}
			}
		}
		/// <summary>
		/// Clears every selected text box cell that is not read-only; cells of other types keep
		/// their values.
		/// </summary>
		private void PerformDeleteCellsCommand(KeyEventArgs e)
		{
			for (int i = 0; i != SelectedCells.Count; i++)
			{
				if (SelectedCells[i] is DataGridViewTextBoxCell)
				{
					if (SelectedCells[i].ReadOnly == false)
					{
						SelectedCells[i].Value = null;
					}
				}
			}
		}
		// Only used for last row
		private void PerformDeleteRowsCommand()
		{
			// The new-row placeholder is never put on the delete list.
			List<int> deleteRows = new List<int>();
			for (int i = 0; i != SelectedCells.Count; i++)
			{
				if (this.Rows[(SelectedCells[i].RowIndex)].IsNewRow == false)
				{
					deleteRows.Add(SelectedCells[i].RowIndex);
				}
			}
			// Deletion happens only when the selection includes the last data row, just above the
			// new-row placeholder, or the last row once adding has stopped at the maximum and
			// there is no placeholder. Rows are then removed from the highest index down so that
			// lower indices stay valid.
			int placeholder = AllowUserToAddRows ? 1 : 0;
			deleteRows.Sort();
			if (deleteRows.Contains(this.Rows.Count - 1 - placeholder) == true)
			{
				for (int i = (deleteRows.Count - 1); i >= 0; i--)
				{
					// Keeps at least MinGridSize data rows plus the placeholder, if any.
					if(Rows.Count > (mySrc.MinGridSize + placeholder))
                    {
						Rows.RemoveAt(deleteRows[i]);
						DeletedRowsIndices.Add(deleteRows[i]);
					}
				}
				// Labels are renumbered from 1 after removal, so deleting the last of five data
				// rows leaves labels 1 to 4.
				for (int i = 0; i != Rows.Count; i++)
				{
					Rows[i].Cells[0].Value = mySrc.originalGridLineHeader + " " + (i + 1);
				}
				// Below the maximum again, lines can be added again.
				if (Rows.Count - placeholder < mySrc.MaxGridSize)
				{
					AllowUserToAddRows = true;
				}
			}
		}
	}
}
