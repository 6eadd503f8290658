using System.Globalization;

namespace NEO2G_programmer.NEO
{
    /// <summary>
    /// One signed parameter, sent in two's complement as big-endian hex of its length (four bytes
    /// unless the parameter file says otherwise).
    /// </summary>
    internal class ConfigDataSInt32 : ConfigDataLev
    {
        #region Private fields

        private int _val;

        #endregion Private fields

        #region Public fields

        // MainForm divides the value by this after a load, so CreateData multiplies it back.
        public uint scalingFactor = 1;

        #endregion Public fields

        #region Public constructors

        public ConfigDataSInt32()
        {
            lenght = 4;
            valid = false;
            dataType = ConfigItemType.SINT;
            ValueType = typeof(int);
        }

        #endregion Public constructors

        #region Public properties

        public int val
        {
            get { return _val; }
            set
            {
                _val = value;
                valid = true;
            }
        }

        public string valString
        {
            get { return val.ToString(CultureInfo.InvariantCulture); }
            set
            {
                int v;
                if (int.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out v))
                {
                    val = v;
                }
            }
        }

        #endregion Public properties

        #region Public methods

        public bool ReadData(ref ConfigData myConfigData, ref string line, int rowcnt, int bc, bool bd, ref int st)
        {
            // The top bit of the field is the sign, so FF in one byte reads -1.
            int shift = 64 - (lenght * 8);
            val = (int)(((long)FromHex(ReadField(ref myConfigData, ref line, rowcnt, bc, bd, ref st)) << shift) >> shift);
            return true;
        }

        public bool SetUpData(ushort newlevel1, ushort newlevel2, short newlevel3, bool newBlockData,
                            ushort newParameterGroup, int newValue)
        {
            SetAddress(newlevel1, newlevel2, newlevel3, newBlockData, newParameterGroup);
            // The value is stored without marking the item valid, like an unset ConfigDataBool.
            _val = newValue;
            return true;
        }

        public bool CreateHeaderData(ref ConfigData myConfigData, ref string line)
        {
            WriteHeader(ref myConfigData, ref line, "04");
            return true;
        }

        public bool CreateData(ref ConfigData myConfigData, ref string line)
        {
            WriteRow(ref myConfigData, ref line, "04", ToHex((ulong)((long)val * scalingFactor)));
            return true;
        }

        #endregion Public methods
    }
}
