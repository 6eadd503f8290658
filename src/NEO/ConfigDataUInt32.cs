using System.Globalization;

namespace NEO2G_programmer.NEO
{
    /// <summary>
    /// One unsigned parameter, sent as big-endian hex of its length (four bytes unless the
    /// parameter file says otherwise). HEX, TIME and TIMEINTERVAL parameters are held here too.
    /// </summary>
    internal class ConfigDataUInt32 : ConfigDataLev
    {
        #region Private fields

        private uint _val;

        #endregion Private fields

        #region Public fields

        // MainForm divides the value by this after a load, so CreateData multiplies it back.
        public uint scalingFactor = 1;

        #endregion Public fields

        #region Public constructors

        public ConfigDataUInt32()
        {
            lenght = 4;
            valid = false;
            dataType = ConfigItemType.UINT;
            ValueType = typeof(uint);
        }

        #endregion Public constructors

        #region Public properties

        public uint val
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
                uint v;
                if (uint.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out v))
                {
                    val = v;
                }
            }
        }

        public string valStringHex
        {
            get { return val.ToString("X"); }
            set
            {
                uint v;
                if (uint.TryParse(value, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out v))
                {
                    val = v;
                }
            }
        }

        #endregion Public properties

        #region Public methods

        public bool ReadData(ref ConfigData myConfigData, ref string line, int rowcnt, int bc, bool bd, ref int st)
        {
            val = (uint)FromHex(ReadField(ref myConfigData, ref line, rowcnt, bc, bd, ref st));
            return true;
        }

        public bool SetUpData(ushort newlevel1, ushort newlevel2, short newlevel3, bool newBlockData,
                            ushort newParameterGroup, uint newValue)
        {
            SetAddress(newlevel1, newlevel2, newlevel3, newBlockData, newParameterGroup);
            // The value is stored without marking the item valid, like an unset ConfigDataBool.
            _val = newValue;
            return true;
        }

        public bool CreateHeaderData(ref ConfigData myConfigData, ref string line)
        {
            WriteHeader(ref myConfigData, ref line, "03");
            return true;
        }

        public bool CreateData(ref ConfigData myConfigData, ref string line)
        {
            WriteRow(ref myConfigData, ref line, "03", ToHex((ulong)val * scalingFactor));
            return true;
        }

        #endregion Public methods
    }
}
