/*
 * Holds one tab of the programmer configuration. ReadData parses its ID, display text and access
 * level from a definition line of the form id: text, access, where the text may be quoted. The tab
 * also collects the tables and list boxes placed on it, and list box rows are grouped into
 * ListBoxType entries by ID, each created when its ID is first used.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Globalization;
using NEO2G_programmer.Utilities;

namespace NEO2G_programmer.NEOProgrammerConfiguration
{
	class ProgrammerDataTab : ProgrammerTop
	{
		public int ID;
		public string text;
		public List<ProgrammerDataTables> myTables = new List<ProgrammerDataTables>();
		public List<ListBoxType> myListBoxList = new List<ListBoxType>();
		public ProgrammerDataTab()
		{
			valid = false;
			parameterType = ParameterItemType.TAB;
			AccessLevel = PassWord.AccessRightType.NONE;
		}
		/// <summary>
		/// The line is split on ':' and must give exactly two parts, so a colon inside the text is
		/// rejected. The ID must be 1 to 999999, and an ID that does not parse becomes 0 and fails.
		/// For 12: "Outputs", 2 the result is ID 12, text Outputs and access 2. On success st is
		/// set to the line length, marking the whole line as read.
		/// </summary>
		public bool ReadData(ref string line, int rowcnt, ref int st)
		{
			string[] nrspl = line.Split(new char[] { ':' }, StringSplitOptions.RemoveEmptyEntries);
			int newID;
			if (nrspl.Length != 2)
			{
				LogFile.AddToLogFile("ERROR: Wrong format on tab line '" + line + "'");
				return false;
			}
			int.TryParse(nrspl[0], NumberStyles.Integer, CultureInfo.InvariantCulture, out newID);

			if (newID < 1 || newID > 999999)
			{
				LogFile.AddToLogFile("ERROR: Tab id outside limit '" + line + "'");
				return false;
			}
			ID = newID;
			text = "";
			nrspl[1] = nrspl[1].Trim();
			if (nrspl[1].StartsWith("\"") == true)
			{
				string[] txtspl = nrspl[1].Split(new char[] { '\"' }, StringSplitOptions.RemoveEmptyEntries);
				if (txtspl.Length < 2)
				{
					LogFile.AddToLogFile("ERROR: Wrong format on tab line '" + line + "'");
					return false;
				}
				text = txtspl[0].Trim();
				string text_end = txtspl[1].Trim();
				if (text_end.StartsWith("\"") == true) // Multiple quotes with long text in the middle within the tab item
				{
					text_end = text_end.Substring(1).Trim();
				}
				// After the closing quote the rest starts with a comma, so nrspl[0] is empty and
				// nrspl[1] holds the access value.
				nrspl = text_end.Split(',');
			}
			else
			{
				nrspl = nrspl[1].Split(',');
				text = nrspl[0].Trim();
			}
			// A line without the access field is rejected.
			if (nrspl.Length < 2)
			{
				LogFile.AddToLogFile("ERROR: Wrong format on tab line '" + line + "'");
				return false;
			}
			if (nrspl.Count() > 1)
			{
				int tmpaccess;
				// An access value that does not parse becomes 0 before it is translated.
				int.TryParse(nrspl[1], out tmpaccess);
				AccessLevel = PassWord.TranslateAccessLevel(tmpaccess);
			}
			st = line.Length;
			return true;
		}

		public bool AddTable(ProgrammerDataTables newTable)
		{
			myTables.Add(newTable);
			return true;
		}
		/// <summary>
		/// Appends the row to the list box with the same ID, creating that list box when none
		/// exists; the method always returns true.
		/// </summary>
		public bool AddListBoxRow(ref ProgrammerDataListBoxRow newListBoxRow)
		{
			foreach (ListBoxType tmpListBox in myListBoxList)
			{
				if (tmpListBox.ID == newListBoxRow.myID)
				{
					tmpListBox.myRows.Add(newListBoxRow);
					return (true);
				}
			}
			ListBoxType newListBox = new ListBoxType();
			newListBox.ID = newListBoxRow.myID;
			newListBox.myRows.Add(newListBoxRow);
			myListBoxList.Add(newListBox);
			return(true);
		}
		/// <summary>
		/// Returns true only when a new empty list box was created. False means one with that ID
		/// already existed.
		/// </summary>
		public bool AddEmptyListBox(int ID)
		{
			bool found = false;
			foreach (ListBoxType tmpListBox in myListBoxList)
			{
				if (tmpListBox.ID == ID)
				{
					found = true;
				}
			}

			if (found == false)
			{
				ListBoxType newListBox = new ListBoxType();
				newListBox.ID = ID;
				myListBoxList.Add(newListBox);
			}
			return (!found);
		}
		/// <summary>
		/// When several list boxes share the ID, only the last one found is removed. The result
		/// tells whether anything was removed.
		/// </summary>
		public bool RemoveListBox(int ID)
		{
			ListBoxType del_item = null;
			bool found = false;
			foreach (ListBoxType tmpListBox in myListBoxList)
			{
				if (tmpListBox.ID == ID)
				{
					del_item = tmpListBox;
				}
			}
			if (del_item != null)
			{
				myListBoxList.Remove(del_item);
				found = true;
			}
			return found;
		}
		public class ListBoxType
		{
			public int ID;
			public List<ProgrammerDataListBoxRow> myRows = new List<ProgrammerDataListBoxRow>();
		}
	}
}
