/*
 * Parses a table definition line, then collects the parameters that belong to that table. ReadData
 * reads the table ID, label, tab ID and GRID or LIST layout, plus optional size limits and an
 * access level for grids, and returns false on any malformed part. AddParameter is then called for
 * each parameter and sorts it by layout and data type: list tables keep one flat list, while grid
 * tables separate the H1 header, the H2 line headers and the remaining column parameters.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using System.Globalization;
using NEO2G_programmer.Utilities;
using NEO2G_programmer.NEO;

namespace NEO2G_programmer.NEOProgrammerConfiguration
{
    class ProgrammerDataTables : ProgrammerTop
    {
        public enum ParameterTableType { NONE, GRID, LIST }
        /// <summary>
        /// -1 until ReadData accepts a line, then 1 to 999999.
        /// </summary>
        public int ID;
        public string text;
        public int TabID;
        public ParameterTableType tableType;
        /// <summary>
        /// Filled only for LIST tables, in the order AddParameter is called.
        /// </summary>
        public List<ProgrammerDataParameters> myListParameters = new List<ProgrammerDataParameters>();
        /// <summary>
        /// Starts as an empty parameter. A grid's H1 row replaces it, and a later H1 row replaces
        /// an earlier one.
        /// </summary>
        public ProgrammerDataParameters myGridH1 = new ProgrammerDataParameters();
        public List<ProgrammerDataParameters> myGridColumnHeader = new List<ProgrammerDataParameters>();
        public List<ProgrammerDataParameters> myGridLineHeader = new List<ProgrammerDataParameters>();

        /// <summary>
        /// -1 when the line gives no size; a single size column sets the minimum and maximum to the
        /// same value.
        /// </summary>
        public short MinGridSize { get; set; }
        public short MaxGridSize { get; set; }
        public String originalGridLineHeader = "";

        public ushort parameterGroup { get; set; }
        
        public NEO.ConfigDataBlock myDataBlockSource;
        public ProgrammerDataTables()
            : base()
        {
            this.parameterGroup = 3;
            this.valid = false;
            this.parameterType = ParameterItemType.TABLE;
            ID = -1;
            text = "";
            tableType = ParameterTableType.NONE;
            AccessLevel = NEO2G_programmer.Utilities.PassWord.AccessRightType.NONE;
            this.MinGridSize = -1;
            this.MaxGridSize = -1;
        }
        /// <summary>
        /// Accepts "id: text, tabId, GRID|LIST[, ...]". Unlike the parameter parser it splits on
        /// every colon, so the table label cannot contain one.
        /// </summary>
        public bool ReadData(ref string line, int rowcnt, ref int st)
        {
            string[] itemsSplitted = line.Split(new Char[] { ':' }, StringSplitOptions.RemoveEmptyEntries);
            if (itemsSplitted.Length != 2)
            {
                LogFile.AddToLogFile("ERROR: Wrong format on table line '" + line + "'"); return false;
            }

            int tableId;
            Int32.TryParse(itemsSplitted[0], NumberStyles.Integer, CultureInfo.InvariantCulture, out tableId);

            // A non-numeric ID becomes 0 and fails the range check.
            if (tableId < 1 || tableId > 999999)
            {
                LogFile.AddToLogFile("ERROR: Table id outside limit '" + line + "'"); return false;
            }
            ID = tableId;

            text = "";
            itemsSplitted[1] = itemsSplitted[1].Trim();
            if (itemsSplitted[1].StartsWith("\""))
            {      //First text is placed in quotation marks.
                string[] newText = itemsSplitted[1].Split(new Char[] { '\"' }, StringSplitOptions.RemoveEmptyEntries);
                if (newText.Length < 2)
                {
                    LogFile.AddToLogFile("ERROR: Wrong format on table line '" + line + "'"); return false;
                }
                text = newText[0].Trim();
                String trimArgs = newText[1].Trim();
                if (trimArgs.StartsWith("\""))
                {
                    trimArgs = trimArgs.Substring(1).Trim();
                }
                itemsSplitted = trimArgs.Split(new Char[] { ',' });
            }
            else
            {       //if not tere is not text 
                itemsSplitted = itemsSplitted[1].Split(new Char[] { ',' });
                text = itemsSplitted[0].Trim();
            }
            if (itemsSplitted.Length < 3)
            {
                LogFile.AddToLogFile("ERROR: Wrong format on table line '" + line + "'");
                return false;
            }
            int tabId;
            Int32.TryParse(itemsSplitted[1], NumberStyles.Integer, CultureInfo.InvariantCulture, out tabId);
            // An invalid tab ID or an unknown layout word returns false without a log entry.
            if (tabId < 1 || tabId > 999999)
            {
                return false;
            }
            TabID = tabId;
            string tableTypeString = itemsSplitted[2].Trim();
            if (tableTypeString.ToUpper().Equals("GRID"))
                tableType = ParameterTableType.GRID;
            else if (tableTypeString.ToUpper().Equals("LIST"))
                tableType = ParameterTableType.LIST;
            else
            {
                return false;
            }
            if (this.tableType == ParameterTableType.GRID)
            {
                // The grid extras depend on the column count. "7: \"Alarms\", 2, GRID, 1, 10, 3"
                // gives min 1, max 10 and access level 3; with five columns, column 3 is a fixed
                // size and column 4 the access level; with four columns, column 3 is the access
                // level. LIST tables ignore extra columns.
                if (itemsSplitted.Count() > 5)
                {
                    int accLevel = 0;
                    short minLines = -1;
                    short maxLines = -1;
                    // A size that does not parse keeps -1 from the constructor. So a valid minimum
                    // with an unparsable maximum fails the check below.
                    if (Int16.TryParse(itemsSplitted[3], out minLines))
                    {
                        MinGridSize = minLines;
                    }
                    if (Int16.TryParse(itemsSplitted[4], out maxLines))
                    {
                        MaxGridSize = maxLines;
                    }
                    if (MaxGridSize < MinGridSize)
                    {
                        LogFile.AddToLogFile("ERROR: Table maximum size is less than the minimum size");
                        return false;
                    }
                    Int32.TryParse(itemsSplitted[5], out accLevel);
                    AccessLevel = NEO2G_programmer.Utilities.PassWord.TranslateAccessLevel(accLevel);
                }
                else if (itemsSplitted.Count() > 4)
                {
                    int accLevel = 0;
                    short Lines = -1;
                    if (Int16.TryParse(itemsSplitted[3], out Lines))
                    {
                        MinGridSize = Lines;
                        MaxGridSize = Lines;
                    }
                    Int32.TryParse(itemsSplitted[4], out accLevel);
                    AccessLevel = NEO2G_programmer.Utilities.PassWord.TranslateAccessLevel(accLevel);
                }
                else if (itemsSplitted.Count() > 3)
                {
                    int accLevel = 0;
                    Int32.TryParse(itemsSplitted[3], out accLevel);
                    AccessLevel = NEO2G_programmer.Utilities.PassWord.TranslateAccessLevel(accLevel);
                }
                
            }
            return true;
        }
        /// <summary>
        /// Grid tables sort the parameter by its data type; the method returns true in every case.
        /// </summary>
        public bool AddParameter(ref ProgrammerDataParameters newParameter)
        {
            if (tableType == ParameterTableType.GRID)
            {
                if (newParameter.dataType == ProgrammerDataParameters.ParameterDataType.H1)
                {
                    myGridH1 = newParameter;
                }
                else if (newParameter.dataType == ProgrammerDataParameters.ParameterDataType.H2)
                {
                    myGridLineHeader.Add(newParameter);
                }
                else
                {
                    myGridColumnHeader.Add(newParameter);
                }
            }
            else
            {
                myListParameters.Add(newParameter);
            }
            return true;
        }

        public void SetSource(ref NEO.ConfigDataBlock newSource)
        {
            myDataBlockSource = newSource;
        }
    }
}
