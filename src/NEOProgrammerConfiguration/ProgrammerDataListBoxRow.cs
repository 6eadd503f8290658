/*
 * Parses one LISTBOXES line of the programmer configuration into a list box row. The line holds an
 * ID and row number before the colon, and a display text and a value after it; either of the last
 * two may be in double quotes. Programmer.Load creates a fresh instance per line and calls
 * ReadData, which fills the fields only when the whole line is valid.
 */
using System;
using NEO2G_programmer.Utilities;


namespace NEO2G_programmer.NEOProgrammerConfiguration
{
    class ProgrammerDataListBoxRow : ProgrammerTop
    {
        public int myID;
        public int myRow;
        public string myText;
        public string myTextValue; // Value of selected row

        /// <summary>
        /// The defaults mark a row that has not been read yet: myID -1, empty text and no access
        /// level. ReadData overwrites them only on success.
        /// </summary>
        public ProgrammerDataListBoxRow()
        {
            parameterType = ProgrammerTop.ParameterItemType.LISTBOX;
            myID = -1;
            myText = "";
            AccessLevel = PassWord.AccessRightType.NONE;
        }
        /// <summary>
        /// Read all variables
        /// </summary>
        /// <param name="line">Line in programmer configuration file</param>
        /// <param name="rowcnt">Line number in programmer configuration file</param>
        /// <param name="st">Index into variable result</param>
        /// <returns>True if read success</returns>
        public bool ReadData(ref string line, int rowcnt, ref int st)
        {
            int _id, _row;
            string _text, _value;
            int readInteger;
            // The expected form is "id.row: text, value"; for example, "3.2: Low, 5" gives ID 3,
            // row 2, text Low and value 5. Exactly two non-empty parts around the colon are
            // required, so an extra colon, such as one inside the text, fails the line.
            string[] result = line.Split(new char[] { ':' },StringSplitOptions.RemoveEmptyEntries);
            if (result.Length != 2)
                return false;
            string[] idAndRow = result[0].Split(new char[] { '.' }, StringSplitOptions.RemoveEmptyEntries);
            if (idAndRow.Length != 2)
                return false;

            // A failed parse leaves readInteger at 0, which the range check rejects, so both
            // numbers must be 1 to 255.
            Int32.TryParse(idAndRow[0], System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.InvariantCulture, out readInteger);
            if (readInteger < 1 || readInteger > 255)
                return false;
            _id = readInteger;
            
            Int32.TryParse(idAndRow[1], System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.InvariantCulture, out readInteger);
            if (readInteger < 1 || readInteger > 255)
            {
                LogFile.AddToLogFile("ERROR: Wrong format on listbox line '" + line + "'");
                return false;
            }
            _row = readInteger;
            _text = "";

            result[1] = result[1].Trim();
            // Quoted text may contain commas. The line is split at the quote that ends the text,
            // any leftover quote is dropped, and the rest must hold one comma before the value.
            // For example, "3.2: "Low, slow", 7" gives text Low, slow and value 7.
            if (result[1].StartsWith("\""))
            {
                string afterText;
                string[] quoteParts = result[1].Split(new char[] { '"' }, 2, StringSplitOptions.RemoveEmptyEntries);
                if (quoteParts.Length < 2)
                    return false;
                _text = quoteParts[0].Trim();
                afterText = quoteParts[1].Trim();
                if (afterText.StartsWith("\""))
                    afterText = afterText.Substring(1).Trim();
                result = afterText.Split(new char[] { ',' });
            }
            else
            {
                // Unquoted text ends at the first comma, so it cannot contain one.
                result = result[1].Split(new char[] { ',' });
                _text = result[0].Trim();
            }
            
            // Exactly one comma must remain after the text, so a missing value or an extra comma
            // fails the line.
            if (result.Length != 2)
            {
                LogFile.AddToLogFile("ERROR: Listbox id outside limit '" + line + "'");
                return false;
            }
            result[1] = result[1].Trim();
            _value = result[1].Trim();
            // A quoted value keeps only the first non-empty text between quotes, and an empty pair
            // "" gives an empty string.
            if (result[1].StartsWith("\""))
            {
                _value = "";
                string[] quoteParts = result[1].Split(new char[] { '"' }, StringSplitOptions.RemoveEmptyEntries);
                if (quoteParts.Length > 0)
                    _value = quoteParts[0].Trim();
            }

            // The fields are assigned together only after every check passes, so a rejected line
            // leaves the constructor defaults.
            myID = _id;
            myRow = _row;
            myText = _text;
            myTextValue = _value;

            return true;
        }

    }
}
