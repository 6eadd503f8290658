/*
 * Holds one float parameter. ReadData takes its address and data field through
 * ConfigDataLev.ReadField and reinterprets the field's bits as a single; CreateData writes the
 * value times scalingFactor back as the same bits. Setting val, through ReadData or the property,
 * marks the item valid; SetUpData does not.
 */
using System;
using System.Globalization;

namespace NEO2G_programmer.NEO
{
    /// <summary>
    /// One floating point parameter, sent as the big-endian hex of its IEEE-754 single bits.
    /// </summary>
    internal class ConfigDataFloat : ConfigDataLev
    {
        #region Private fields

        private float _val;

        #endregion Private fields

        #region Public fields

        // MainForm divides the value by this after a load, so CreateData multiplies it back.
        public uint scalingFactor = 1;

        #endregion Public fields

        #region Public constructors

        public ConfigDataFloat()
        {
            // Four bytes is only the default; ReadData replaces it with the row's byte count.
            lenght = 4;
            valid = false;
            dataType = ConfigItemType.FLOAT;
            ValueType = typeof(float);
        }

        #endregion Public constructors

        #region Public properties

        public float val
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
                float v;
                // Text that does not parse as an invariant-culture float leaves both val and valid
                // unchanged.
                if (float.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out v))
                {
                    val = v;
                }
            }
        }

        #endregion Public properties

        #region Public methods

        public bool ReadData(ref ConfigData myConfigData, ref string line, int rowcnt, int bc, bool bd, ref int st)
        {
            // The hex is parsed as a number and its low 32 bits are reinterpreted as a float, so
            // 3F800000 reads as 1.0.
            val = BitConverter.ToSingle(BitConverter.GetBytes((uint)FromHex(ReadField(ref myConfigData, ref line, rowcnt, bc, bd, ref st))), 0);
            return true;
        }

        public bool SetUpData(ushort newlevel1, ushort newlevel2, short newlevel3, bool newBlockData,
                            ushort newParameterGroup, float newValue)
        {
            SetAddress(newlevel1, newlevel2, newlevel3, newBlockData, newParameterGroup);
            // The value is stored without marking the item valid, like an unset ConfigDataBool.
            _val = newValue;
            return true;
        }

        public bool CreateHeaderData(ref ConfigData myConfigData, ref string line)
        {
            WriteHeader(ref myConfigData, ref line, "08");
            return true;
        }

        public bool CreateData(ref ConfigData myConfigData, ref string line)
        {
            // The scaled product is itself a float, and its bits are written, so 2.5 with factor 1
            // writes 40200000 into a four-byte field.
            WriteRow(ref myConfigData, ref line, "08", ToHex(BitConverter.ToUInt32(BitConverter.GetBytes(val * scalingFactor), 0)));
            return true;
        }

        #endregion Public methods
    }
}
