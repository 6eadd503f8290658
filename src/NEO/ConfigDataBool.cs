/*
 * Represents one boolean configuration value that can stand alone or sit in a block table. It
 * reads itself from a hex line, writes its header and data back as hex text, and feeds the same
 * hex characters to the ConfigData CRC. The value reads as false until the cell is marked valid.
 */
using System.Globalization;

namespace NEO2G_programmer.NEO
{
    internal class ConfigDataBool : ConfigDataLev
    {
        #region Private fields

        private bool _val;

        #endregion Private fields

        #region Public constructors

        public ConfigDataBool()
        {
            // Fix length
            lenght = 1;

            // Mark invalid
            valid = false;

            // Set type
            dataType = ConfigItemType.BOOL;
            ValueType = typeof(bool);
        }

        #endregion Public constructors

        #region Public properties

        /// <summary>
        /// Reading an invalid cell gives false whatever was stored, and assigning a value marks the
        /// cell valid.
        /// </summary>
        public bool val
        {
            get
            {
                return valid && _val;
            }

            set
            {
                _val = value;
                valid = true;
            }
        }
        #endregion Public properties

        #region Public methods
        /// <summary>
        /// Reads bc bytes, two hex characters each, starting at st, so the caller's count replaces
        /// the length of 1 set by the constructor. Any nonzero value, such as '01' or 'FF', becomes
        /// true, while '00' or an unparsable field gives false. st ends just past the field.
        /// </summary>
        public bool ReadData(ref ConfigData myConfigData, ref string line, int rowcnt, int bc, bool bd, ref int st)
        {

            OriginalLine = string.Copy(line);

            ReadData(line, rowcnt, ref st);

            blockData = bd;
            lenght = bc;

            int value;
            int.TryParse(line.Substring(st, (lenght * 2)), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out value);
            myConfigData.AddCRCData(line.Substring(st, (lenght * 2)));

            st = st + (lenght * 2);

            if (value== 0)
            {
                val = false;
            }
            else
            {
                val = true;
            }

            return true;
        }

        /// <summary>
        /// The valid parameter hides the field of that name. True stores through val and marks the
        /// cell valid; false writes only the backing field, so a fresh cell still reads false.
        /// </summary>
        public bool SetUpData(ushort newlevel1, ushort newlevel2, short newlevel3, bool newBlockData,
                            ushort newParameterGroup, bool newValue, bool valid = false)
        {
            level1 = newlevel1;
            level2 = newlevel2;
            level3 = newlevel3;
            blockData = newBlockData;
            parameterGroup = newParameterGroup;

            if (valid)
            {
                val = newValue;
            }
            else
            {
                _val = newValue;
            }

            return true;
        }

        public bool CreateHeaderData(ref ConfigData myConfigData, ref string line)
        {
            line = line + "0501";
            myConfigData.AddCRCData("05");
            myConfigData.AddCRCData("01");
            return true;
        }

        // Create data packet to unit
        public bool CreateData(ref ConfigData myConfigData, ref string line)
        {
            // The record is '01', the block flag, type '05', then group, L1, L2 and L3 as four hex
            // digits each, then one data byte. Only the data byte goes to the CRC.
            line = line + "01";

            // Item is part of block, use 0x01 next
            if (blockData)
            {
                line = line + "01";
            }
            else
            {
                line = line + "00";
            }

            line = line + "05";

            // Group level needed
            line = line + string.Format("{0:X04}", parameterGroup);

            // L1
            line = line + string.Format("{0:X04}", level1);

            // L2
            line = line + string.Format("{0:X04}", level2);

            // No L3
            if ((level3 == -2) || (level3 == -3))
            {
                line = line + "0000";
            }
            else
            {
                // L3
                line = line + string.Format("{0:X04}", level3);
            }

            // Data
            int dataStart;
            dataStart = line.Length;
            // An invalid cell reads false and is therefore sent as '00'.
            if (val == true)
            {
                line = line + "01";
            }
            else
            {
                line = line + "00";
            }
            myConfigData.AddCRCData(line.Substring(dataStart, 2));


            return true;
        }

        #endregion Public methods
    }
}
