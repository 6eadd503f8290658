/*
 * Holds one clock parameter as text, read from and written to its row as ASCII bytes through the
 * ConfigDataLev helpers. Row type 07 is used both in rows and in block declarations.
 */
namespace NEO2G_programmer.NEO
{
    /// <summary>
    /// One clock parameter, text such as 2000-01-01T00:00:00, sent as its ASCII bytes like a
    /// string parameter.
    /// </summary>
    internal class ConfigDataRTC : ConfigDataLev
    {
        #region Private fields

        private string _val = "";

        #endregion Private fields

        #region Public constructors

        public ConfigDataRTC()
        {
            // Fix length, the length of 2000-01-01T00:00:00
            lenght = 19;
            valid = false;
            dataType = ConfigItemType.RTC;
            ValueType = typeof(string);
        }

        #endregion Public constructors

        #region Public properties

        public string val
        {
            get { return _val; }
            // Any assignment marks the item valid, even an empty or null string.
            set
            {
                _val = value;
                valid = true;
            }
        }

        #endregion Public properties

        #region Public methods

        public bool ReadData(ref ConfigData myConfigData, ref string line, int rowcnt, int bc, bool bd, ref int st)
        {
            // The field's bytes become text with trailing zero bytes dropped, and lenght takes the
            // row's byte count rather than the default 19.
            val = HexToText(ReadField(ref myConfigData, ref line, rowcnt, bc, bd, ref st));
            return true;
        }

        public bool SetUpData(ushort newlevel1, ushort newlevel2, short newlevel3, bool newBlockData,
                            ushort newParameterGroup, string newValue)
        {
            SetAddress(newlevel1, newlevel2, newlevel3, newBlockData, newParameterGroup);
            // The value is stored without marking the item valid, like an unset ConfigDataBool.
            _val = newValue;
            return true;
        }

        public bool CreateHeaderData(ref ConfigData myConfigData, ref string line)
        {
            WriteHeader(ref myConfigData, ref line, "07");
            return true;
        }

        public bool CreateData(ref ConfigData myConfigData, ref string line)
        {
            // TextToHex cuts or pads to lenght. A shorter value is padded with zero bytes, which
            // ReadData trims again; a longer one loses its end.
            WriteRow(ref myConfigData, ref line, "07", TextToHex(val));
            return true;
        }

        #endregion Public methods
    }
}
