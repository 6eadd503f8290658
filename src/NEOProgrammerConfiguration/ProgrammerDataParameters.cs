/*
 * Parses one parameter definition line from the configuration text into the public fields of this
 * object. It keeps what the programmer needs later: the dotted level address, label, owning table
 * ID, access type, data type with its maximum input length, and optional translate, list box,
 * access level, scaling or macro list settings. ReadData fills these fields and logs an error and
 * returns ERROR when a required column is missing or out of range. Configuration objects are
 * attached afterwards through SetSource and SetMacroSources. For macro list parameters,
 * GetMacroListParameterLevels turns the parsed macro commands into level triples through
 * ParseParameterLevel, and GetParameterLevel writes the address back as text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NEO2G_programmer;
using System.Globalization;
using System.Windows.Forms;
using NEO2G_programmer.Utilities;

namespace NEO2G_programmer.NEOProgrammerConfiguration
{
    public class ProgrammerDataParameters : ProgrammerTop
    {
        /// <summary>
        /// Dotted address of the parameter, filled by ReadData from the text left of the colon.
        /// Each numeric part must be 0 to 655355, a "*" part stores the
        /// Programmer.PC_ParameterTable grid value, and a missing third part stores the vertical
        /// value.
        /// </summary>
        public int level1;
        public int level2;
        public int level3;
        public string text;
        /// <summary>
        /// Table this parameter belongs to; -1 until ReadData succeeds, then 1 to 999999.
        /// </summary>
        public int TableID;
        /// <summary>
        /// Maximum number of input characters, set from the data type in ReadData; for example UINT
        /// gets 10, the digit count of UInt32.MaxValue, and "TEXT 20" gets 20.
        /// </summary>
        public int inputLength;

        public enum ParameterAccessType { NONE, READ, READWRITE, WRITE }
        /// <summary>
        /// Set from the third column after the colon. R becomes READWRITE instead of READ when the
        /// current password right is SUPERADMIN, and H1 or H2 rows leave it at NONE.
        /// </summary>
        public ParameterAccessType accessType;
        
        public enum ParameterDataType { NONE, TEXT, SINT, UINT, BOOL, FLOAT, RTC, HEX, TIME, TIMEINTERVAL, MACROLIST, H1, H2}
        public ParameterDataType dataType;
        
        //Saved items for parsing writing formating etc.
        private bool _IsListBox;
        /// <summary>
        /// -1 means no list box. ListBoxID and OriginalListBoxID both report -1 whenever _IsListBox
        /// is false, whatever is stored here.
        /// </summary>
        private int _ListBoxID = -1;
        private int _OriginalListBoxID = -1;
        
        private bool _IsTranslate;
        private string _TranslatID = "";

        public bool IsListBox
        {
            get
            {
                return _IsListBox;
            }
            set
            {
                _IsListBox = value;
            }
        }
        /// <summary>
        /// Assigning an ID also marks the parameter as a list box, so reading it back returns the
        /// stored value.
        /// </summary>
        public int ListBoxID
        {
            get
            {
                if (_IsListBox)
                    return _ListBoxID;
                else
                    return -1;
            }
            set
            {
                _ListBoxID = value;
                _IsListBox = true;
            }
        }
        /// <summary>
        /// Unlike ListBoxID, assigning here does not set the list box flag; ReadData sets both from
        /// the same column, so the two start equal.
        /// </summary>
        public int OriginalListBoxID
        {
            get
            {
                if (_IsListBox)
                    return _OriginalListBoxID;
                else
                    return -1;
            }
            set
            {
                _OriginalListBoxID = value;
            }
        }
        public bool IsTranslate
        {
            get
            {
                return _IsTranslate;
            }
            set
            {
                _IsTranslate = value;
            }
        }
        /// <summary>
        /// Returns an empty string while IsTranslate is false; assigning an ID turns IsTranslate
        /// on.
        /// </summary>
        public string TranslatID
        {
            get
            {
                if (_IsTranslate)
                {
                    return _TranslatID;
                }
                else
                {
                    return "";
                }
            }
            set
            {
                _TranslatID = value;
                _IsTranslate = true;
            }
        }
        /// <summary>
        /// Stays 1 unless a line of a numeric type gives a ninth column that parses as an unsigned
        /// integer.
        /// </summary>
        public UInt32 scalingFactor = 1;
        private NEO.ConfigDataTop mySource;
        private List<Tuple<NEO.ConfigDataTop, List<int>>> macroSources;

        /// <summary>
        /// One inner list per bracketed group of a MACROLIST definition, each holding (parameter
        /// level text, value) pairs in the order written.
        /// </summary>
        private List<List<Tuple<string, string>>> macroListCommands = new List<List<Tuple<string, string>>>();
        /// <summary>
        /// Runs parallel to macroListCommands: entry i is the text inside the brackets that opened
        /// group i.
        /// </summary>
        private List<string> macroListIndexValues = new List<string>();

        //Read data from C# string.
        public enum UseReadData { USE, DONT_USE, ERROR }
        /// <summary>
        /// Levels start at 0 and TableID at -1 until ReadData parses a line.
        /// </summary>
        public ProgrammerDataParameters()
            : base()
        {
            this.parameterType = ParameterItemType.PARAMETER;
            level1 = 0;
            level2 = 0;
            level3 = 0;
            TableID = -1;
            AccessLevel = NEO2G_programmer.Utilities.PassWord.AccessRightType.NONE;
        }
        /// <summary>
        /// Copies the base fields and the parsed definition from orig. Translate settings,
        /// OriginalListBoxID, scalingFactor and the macro data keep whatever values this object
        /// already had.
        /// </summary>
        public void Clone(ProgrammerDataParameters orig)
        {
            base.Clone(orig);
            level1 = orig.level1;
            level2 = orig.level2;
            level3 = orig.level3;
            text = orig.text;
            TableID = orig.TableID;
            inputLength = orig.inputLength;
            accessType = orig.accessType;
            dataType = orig.dataType;

            _IsListBox = orig._IsListBox;
            _ListBoxID = orig._ListBoxID;
            mySource = orig.mySource;
        }
        /// <summary>
        /// Parses a line of the form level1.level2[.level3]: text, tableId, access, dataType,
        /// followed by optional columns for translate, list box keyword and ID, access level, and a
        /// scaling factor or macro commands. Returns USE on success; on any error it logs the line
        /// and returns ERROR.
        /// </summary>
        public UseReadData ReadData(ref string line, int rowcnt, ref int st)
        {
            UseReadData useLine = UseReadData.USE;
            //Split the main argumnts (left and right side of the colon)
            string[] itemsSplitted = line.Split(new Char[] { ':' }, 2, StringSplitOptions.RemoveEmptyEntries);
            // The split stops at the first colon, so the right side may itself contain colons. A
            // line with nothing on one side of the colon leaves a single piece and is rejected.
            if (itemsSplitted.Length != 2)
            {
                LogFile.AddToLogFile("ERROR: Wrong format on parameter line '" + line + "'"); return UseReadData.ERROR;
            }

            //First parse the argument (left side):
            string[] levelSplitted = itemsSplitted[0].Split(new char[] { '.' }, StringSplitOptions.RemoveEmptyEntries);
            // At least level1 and level2 are required, as in "12.3: ...".
            if (levelSplitted.Length < 2)
            {
                LogFile.AddToLogFile("ERROR: Wrong format on parameter line '" + line + "'"); return UseReadData.ERROR;
            }
            if (levelSplitted[0].Equals("*"))
            {
                level1 = (int)Programmer.PC_ParameterTable.grid;
            }
            else
            {
                // A non-numeric level fails like one outside the range.
                if (!Int32.TryParse(levelSplitted[0], NumberStyles.Integer, CultureInfo.InvariantCulture, out level1) || level1 < 0 || level1 > 655355)
                {
                    LogFile.AddToLogFile("ERROR: parameter level 1 outside limit '" + line + "'"); return UseReadData.ERROR;
                }
            }
            if (levelSplitted[1].Trim().Equals("*"))
            {
                level2 = (int)Programmer.PC_ParameterTable.grid;
            }
            else
            {
                if (!Int32.TryParse(levelSplitted[1], NumberStyles.Integer, CultureInfo.InvariantCulture, out level2) || level2 < 0 || level2 > 655355)
                {
                    LogFile.AddToLogFile("ERROR: parameter level 2 outside limit '" + line + "'"); return UseReadData.ERROR;
                }
            }
            // With only two parts the third level takes the vertical marker, so "12.3" and
            // "12.3.*" store different level3 values.
            if (levelSplitted.Length < 3)
            {
                level3 = (int)Programmer.PC_ParameterTable.vertical;
            }
            else if (levelSplitted[2].Trim().Equals("*"))
            {
                level3 = (int)Programmer.PC_ParameterTable.grid;
            }
            else
            {
                if (!Int32.TryParse(levelSplitted[2], NumberStyles.Integer, CultureInfo.InvariantCulture, out level3) || level3 < 0 || level3 > 655355)
                {
                    LogFile.AddToLogFile("ERROR: parameter level 3 outside limit '" + line + "'"); return UseReadData.ERROR;
                }
            }

            //Now parse the right side of the colon.
            text = "";
            itemsSplitted[1] = itemsSplitted[1].Trim();
            if (itemsSplitted[1].StartsWith("\""))
            {      //First text is placed in quotation marks.
                // Empty pieces are removed, so for "\"Label\", 5, RW, UINT" newText[0] is the
                // label and newText[1] the rest; an empty label or an unclosed quote leaves only
                // one piece, which is an error.
                string[] newText = itemsSplitted[1].Split(new Char[] { '\"' }, StringSplitOptions.RemoveEmptyEntries);
                if (newText.Length < 2)
                {
                    LogFile.AddToLogFile("ERROR: Wrong format on parameter line '" + line + "'"); return UseReadData.ERROR;
                }
                text = newText[0].Trim();
                String trimArgs = newText[1].Trim();
                // For "\"Label\", 5, RW, UINT", trimArgs is ", 5, RW, UINT". The comma split below
                // then gives an empty first item, which keeps the table ID at index 1, just as in
                // the unquoted form where index 0 is the label.
                if (trimArgs.StartsWith("\""))
                {
                    trimArgs = trimArgs.Substring(1).Trim();
                }
                itemsSplitted = trimArgs.Split(new Char[] { ',' });
            }
            else
            {       //if not tere is not text 
                // Unquoted form: the label is everything up to the first comma, so it cannot
                // itself contain a comma.
                itemsSplitted = itemsSplitted[1].Split(new Char[] { ',' });
                text = itemsSplitted[0].Trim();
            }
            if (itemsSplitted.Length < 3)
            {
                LogFile.AddToLogFile("ERROR: Wrong format on parameter line '" + line + "', to little items after the :"); return UseReadData.ERROR;
            }
            int tableId;
            // A non-numeric ID leaves tableId at 0, which the range check rejects.
            Int32.TryParse(itemsSplitted[1], NumberStyles.Integer, CultureInfo.InvariantCulture, out tableId);
            if (tableId < 1 || tableId > 999999)
            {
                LogFile.AddToLogFile("ERROR: Wrong format on table id, '" + itemsSplitted[1] + "' on line '" + line + "'"); return UseReadData.ERROR;
            }
            TableID = tableId;
            accessType = ParameterAccessType.NONE;
            String paraType = itemsSplitted[2].Trim().ToUpper();
            switch (paraType)
            {
                case "R":
                    if (PassWord.GetAccessRight() == NEO2G_programmer.Utilities.PassWord.AccessRightType.SUPERADMIN)
                    {
                        accessType = ParameterAccessType.READWRITE;
                    }
                    else
                    {
                        accessType = ParameterAccessType.READ;
                    }
                    break;
                case "RW":
                    accessType = ParameterAccessType.READWRITE;
                    break;
                // H1 and H2 mark grid header rows. They set the data type here, and for them
                // column 3 is read as an access level instead of a data type.
                case "H1":
                    dataType = ParameterDataType.H1;
                    break;
                case "H2":
                    dataType = ParameterDataType.H2;
                    break;
                case "W":
                    accessType = ParameterAccessType.WRITE;
                    break;
                default:
                    LogFile.AddToLogFile("ERROR: Wrong format on parameter type line '" + line + "'");
                    return UseReadData.ERROR;
            }
            if (itemsSplitted.Length < 4)
            {
                LogFile.AddToLogFile("ERROR: Wrong format on parameter line '" + line + "', to little items after the :"); return UseReadData.ERROR;
            }
            if (dataType == ParameterDataType.H1 || dataType == ParameterDataType.H2)
            {
                try
                {
                    int hAccess = 0;
                    // A non-numeric access column gives 0, which is still passed to
                    // TranslateAccessLevel.
                    int.TryParse(itemsSplitted[3].Trim().ToUpper(), out hAccess);
                    AccessLevel = NEO2G_programmer.Utilities.PassWord.TranslateAccessLevel(hAccess);
                }
                catch (Exception)
                {
                    LogFile.AddToLogFile("ERROR: Wrong format on parameter line '" + line + "', to little or wrong items after the :"); return UseReadData.ERROR;
                }
            }
            else
            {
                try
                {
                    string paraItem = itemsSplitted[3].Trim().ToUpper();
                    // A TEXT type carries its length after a space, as in "TEXT 20", so only the
                    // keyword is matched by the switch.
                    if (paraItem.StartsWith("TEXT "))
                    {
                        paraItem = "TEXT";
                    }
                    else
                    {
                        paraItem = itemsSplitted[3].Trim().ToUpper();
                    }
                    switch (paraItem)
                    {
                        case "RTC":
                            dataType = ParameterDataType.RTC;
                            inputLength = 8;
                            break;
                        case "MACROLIST":
                            dataType = ParameterDataType.MACROLIST;
                            // UInt32.MaxValue is 4294967295, so these types allow 10 characters;
                            // SINT also gets 10, from 2147483647.
                            inputLength = UInt32.MaxValue.ToString().Length;
                            break;
                        case "TIME":
                            dataType = ParameterDataType.TIME;
                            inputLength = UInt32.MaxValue.ToString().Length;
                            break;
                        case "TIMEINTERVAL":
                            dataType = ParameterDataType.TIMEINTERVAL;
                            inputLength = UInt32.MaxValue.ToString().Length;
                            break;
                        case "BOOL":
                            dataType = ParameterDataType.BOOL;
                            inputLength = 1;
                            break;
                        case "SINT":
                            dataType = ParameterDataType.SINT;
                            inputLength = Int32.MaxValue.ToString().Length;
                            break;
                        case "HEX":
                            dataType = ParameterDataType.HEX;
                            inputLength = UInt32.MaxValue.ToString().Length;
                            break;
                        case "UINT":
                            dataType = ParameterDataType.UINT;
                            inputLength = UInt32.MaxValue.ToString().Length;
                            break;
                        case "FLOAT":
                            dataType = ParameterDataType.FLOAT;
                            // The result depends on how the runtime formats float.MaxValue under
                            // the current culture.
                            inputLength = float.MaxValue.ToString().Length;
                            break;
                        case "TEXT":
                            // The column is split on spaces with empty entries removed, and only
                            // the keyword plus one length is accepted, so "TEXT" alone or "TEXT 20
                            // X" is an error. A non-numeric length leaves inputLength at 0.
                            string[] dataItems = itemsSplitted[3].Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                            if (dataItems.Count() != 2)
                            {
                                LogFile.AddToLogFile("ERROR: Wrong format on data type TEXT, no length is given, on line '" + line + "'");
                                return UseReadData.ERROR;
                            }
                            dataType = ParameterDataType.TEXT;
                            Int32.TryParse(dataItems[1], NumberStyles.Integer, CultureInfo.InvariantCulture, out inputLength);
                            break;
                        default:
                            LogFile.AddToLogFile("ERROR: Wrong format on data type: '" + paraItem + "' is unknown type, on line '" + line + "'");
                            return UseReadData.ERROR;
                    }
                    //TRANSLATE argument.
                    if (itemsSplitted.Length > 4)
                    {
                        // A fifth column that does not start with TRANSLATE is ignored. One that
                        // does needs exactly one ID after the keyword; for example "translate abc"
                        // stores "ABC".
                        if (itemsSplitted[4].Trim().ToUpper().StartsWith("TRANSLATE"))
                        { //check if there is a translate ID
                            string[] TransIDItems = itemsSplitted[4].Trim().ToUpper().Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                            if (TransIDItems.Length == 2)
                            {
                                this.TranslatID = TransIDItems[1].Trim().ToUpper();
                            }
                            else
                            {
                                LogFile.AddToLogFile("ERROR: Wrong format on translate argument, it is missing, value on line '" + line + "'");
                                return UseReadData.ERROR;
                            }
                        }
                    }
                    //LISTBOX argument.
                    if (itemsSplitted.Length > 6)
                    {
                        if (dataType == ParameterDataType.BOOL || dataType == ParameterDataType.FLOAT || dataType == ParameterDataType.RTC ||
                            dataType == ParameterDataType.SINT || dataType == ParameterDataType.TEXT || dataType == ParameterDataType.HEX ||
                            dataType == ParameterDataType.TIME || dataType == ParameterDataType.TIMEINTERVAL || dataType == ParameterDataType.UINT || dataType == ParameterDataType.MACROLIST)
                        {
                            // Column 5 must read LISTBOX for column 6 to be taken as the list box
                            // ID; any other word leaves the parameter without a list box.
                            if (itemsSplitted[5].Trim().ToUpper().Equals("LISTBOX"))
                            {
                                int listBoxId;
                                // A non-numeric ID becomes 0. Both the current and the original ID
                                // receive it, and the ListBoxID setter turns IsListBox on.
                                Int32.TryParse(itemsSplitted[6], NumberStyles.Integer, CultureInfo.InvariantCulture, out listBoxId);
                                this.ListBoxID = listBoxId;
                                this.OriginalListBoxID = listBoxId;
                            }
                        }
                        else
                        {
                            LogFile.AddToLogFile("ERROR: Wrong format on parameter line '" + line + "', expected a listbox definition");
                            return UseReadData.ERROR;
                        }
                    }
                    //Access level argument.
                    if (itemsSplitted.Length > 7)
                    {
                        if (dataType == ParameterDataType.BOOL || dataType == ParameterDataType.FLOAT || dataType == ParameterDataType.RTC ||
                            dataType == ParameterDataType.SINT || dataType == ParameterDataType.TEXT || dataType == ParameterDataType.HEX ||
                            dataType == ParameterDataType.TIME || dataType == ParameterDataType.TIMEINTERVAL || dataType == ParameterDataType.UINT || dataType == ParameterDataType.MACROLIST)
                        {
                            int accLevel = 0;
                            Int32.TryParse(itemsSplitted[7].Trim().ToUpper(), out accLevel);
                            // Column 7 is the access level, 0 when not numeric, mapped through
                            // TranslateAccessLevel.
                            AccessLevel = NEO2G_programmer.Utilities.PassWord.TranslateAccessLevel(accLevel);
                        }
                        else
                        {
                            LogFile.AddToLogFile("ERROR: Wrong format on parameter line '" + line + "', expected a listbox definition");
                            return UseReadData.ERROR;
                        }
                    }
                    // Column 8 is a scaling factor for the numeric types and the macro command
                    // text for MACROLIST; for TEXT, BOOL and RTC it is ignored.
                    if (itemsSplitted.Length > 8)
                    {
                        if (dataType == ParameterDataType.TIME || dataType == ParameterDataType.TIMEINTERVAL ||
                                dataType == ParameterDataType.UINT || dataType == ParameterDataType.SINT || dataType == ParameterDataType.HEX ||
                                dataType == ParameterDataType.FLOAT)
                        {
                            UInt32 parameterScalingFactor;
                            // A factor that does not parse keeps the previous value.
                            if (UInt32.TryParse(itemsSplitted[8].Trim().ToUpper(), out parameterScalingFactor))
                            {
                                scalingFactor = parameterScalingFactor;
                            }
                        }
                        else if (dataType == ParameterDataType.MACROLIST)
                        {
                            // Cleared first so that only this line's macro commands remain.
                            macroListCommands = new List<List<Tuple<string, string>>>();
                            macroListIndexValues = new List<string>();
                            //Multiple commands are separated by a semi colon.
                            string[] arrayMacroCommands = itemsSplitted[8].Trim().Split(new char[] { ';' });
                            // deviceIndex points at the group that unbracketed commands are
                            // appended to. It starts at -1, so macro text that does not open with
                            // a bracket throws on the first append, and the catch below returns
                            // ERROR.
                            int deviceIndex = -1;
                            for (int index = 0; index != arrayMacroCommands.Length; index++)
                            {
                                // For "[1] 10.2=5; 10.3=7; [2] 10.2=6" the first piece opens group
                                // 0 with index value "1" and pair ("10.2","5"). The second appends
                                // ("10.3","7") to that group, and the third opens group 1 with "2"
                                // and ("10.2","6").
                                if (arrayMacroCommands[index].Contains("["))
                                {
                                    string[] arrayMacroChainString = arrayMacroCommands[index].Split(new char[] { ']' });
                                    string macroChainIndexValue = arrayMacroChainString[0].Substring(arrayMacroChainString[0].IndexOf("[") + 1);
                                    arrayMacroChainString[1] = arrayMacroChainString[1].Trim();
                                    // A pair without '=' makes arrayCommandItems[1] throw, which
                                    // the catch turns into ERROR.
                                    string[] arrayCommandItems = arrayMacroChainString[1].Split(new char[] { '=' });
                                    macroListIndexValues.Add(macroChainIndexValue);
                                    macroListCommands.Add(new List<Tuple<string, string>>());
                                    deviceIndex++;
                                    Tuple<string, string> macro = new Tuple<string, string>(arrayCommandItems[0].Trim(), arrayCommandItems[1].Trim());
                                    macroListCommands[deviceIndex].Add(macro);
                                }
                                else
                                {
                                    //Commands for each device are separated by comma.
                                    string[] arrayCommandItems = arrayMacroCommands[index].Trim().Split(new char[] { '=' });
                                    Tuple<string, string> macro = new Tuple<string, string>(arrayCommandItems[0].Trim(), arrayCommandItems[1].Trim());
                                    macroListCommands[deviceIndex].Add(macro);
                                }
                            }
                        }
                    }
                    return useLine;
                }
                catch (Exception)
                {
                    // Any index or parse exception from the optional columns ends here.
                    LogFile.AddToLogFile("ERROR: Wrong format on parameter line '" + line + "', to little or wrong items after the :"); return UseReadData.ERROR;
                }
            }
            // Reached only by H1 and H2 rows, since the other branch returns inside its try or
            // catch.
            return UseReadData.USE;
        }

        /// <summary>
        /// Stores the configuration object this parameter is bound to; GetSource returns it and
        /// Clone passes it on.
        /// </summary>
        public void SetSource(ref NEO.ConfigDataTop newSource)
        {
            mySource = newSource;
        }
        public NEO.ConfigDataTop GetSource()
        {
            return mySource;
        }
        //Gets all the relevant parameter levels for this macro list parameter.
        public List<List<int>> GetMacroListParameterLevels()
        {
            // Stays null for any data type other than MACROLIST, so callers have to check for
            // null.
            List<List<int>> parametersUsedInMacroList = null;
            if (this.dataType == ParameterDataType.MACROLIST)
            {
                parametersUsedInMacroList = new List<List<int>>();
                //Use HashSet to avoid duplicates.
                HashSet<string> parameterLevelsUsedInMacro = new HashSet<string>();
                // Names are deduplicated by their text, so "10.2" used in several groups yields
                // one entry; the HashSet gives no guaranteed order for the result.
                foreach (List<Tuple<string, string>> commands in macroListCommands)
                {
                    foreach (Tuple<string, string> assignment in commands)
                    {
                        parameterLevelsUsedInMacro.Add(assignment.Item1);
                    }
                }
                foreach (string parameterLevel in parameterLevelsUsedInMacro)
                {
                    parametersUsedInMacroList.Add(ParseParameterLevel(parameterLevel));
                }
            }
            return parametersUsedInMacroList;
        }
        /// <summary>
        /// Converts a level string the way ReadData does, so "10.2" gives [10, 2, vertical] and
        /// "*.3.4" gives [grid, 3, 4]. There is no range check or logging: a non-numeric part
        /// becomes 0, and a string with fewer than two dot-separated parts throws
        /// IndexOutOfRangeException.
        /// </summary>
        public static List<int> ParseParameterLevel(string parameterLevel)
        {
            string[] levelSplitted = parameterLevel.Trim().Split(new char[] { '.' }, StringSplitOptions.RemoveEmptyEntries);
            int level1;
            if (levelSplitted[0].Equals("*"))
            {
                level1 = (int)Programmer.PC_ParameterTable.grid;
            }
            else
            {
                Int32.TryParse(levelSplitted[0], NumberStyles.Integer, CultureInfo.InvariantCulture, out level1);
            }
            int level2;
            if (levelSplitted[1].Trim().Equals("*"))
            {
                level2 = (int)Programmer.PC_ParameterTable.grid;
            }
            else
            {
                Int32.TryParse(levelSplitted[1], NumberStyles.Integer, CultureInfo.InvariantCulture, out level2);
            }
            int level3;
            if (levelSplitted.Length < 3)
            {
                level3 = (int)Programmer.PC_ParameterTable.vertical;
            }
            else if (levelSplitted[2].Trim().Equals("*"))
            {
                level3 = (int)Programmer.PC_ParameterTable.grid;
            }
            else
            {
                Int32.TryParse(levelSplitted[2], NumberStyles.Integer, CultureInfo.InvariantCulture, out level3);
            }
            return new List<int>() { level1, level2, level3 }; ;
        }
        public void SetMacroSources(ref List<Tuple<NEO.ConfigDataTop, List<int>>> src)
        {
            // Keeps a reference to the caller's list, so later changes to that list are seen
            // through getMacroSources.
            macroSources = src;
        }
        public List<Tuple<NEO.ConfigDataTop, List<int>>> getMacroSources()
        {
            return macroSources;
        }
        /// <summary>
        /// Both getters return the internal lists rather than copies, so a caller that modifies
        /// them changes this parameter's macro data.
        /// </summary>
        public List<List<Tuple<string, string>>> GetMacroListCommands()
        {
            return macroListCommands;
        }
        public List<string> GetMacroListIndexValues()
        {
            return macroListIndexValues;
        }
        /// <summary>
        /// Writes the levels back as text. level1 and level2 are written as numbers; a numeric
        /// level3 is appended, the vertical marker is written as ".*", and the grid marker adds
        /// nothing. So 12, 3, vertical gives "12.3.*" and 12, 3, 5 gives "12.3.5".
        /// </summary>
        public string GetParameterLevel()
        {
            string retString = "";
            retString = level1 + "." + level2;
            if (level3 != (int)Programmer.PC_ParameterTable.vertical && level3 != (int)Programmer.PC_ParameterTable.grid)
            {
                retString = retString + "." + level3;
            }
            else if (level3 != (int)Programmer.PC_ParameterTable.grid)
            {
                retString = retString + ".*";
            }
            return retString;
        }
    }
}
