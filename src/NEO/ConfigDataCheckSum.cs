using System.Globalization;

namespace NEO2G_programmer.NEO
{
    /// <summary>
    /// The checksum row: the CRC-32 and the byte count of all data that the file's rows put into
    /// the checksum, eight hex digits each.
    /// </summary>
    internal class ConfigDataCheckSum : ConfigDataTop
    {
        #region Public constructors

        public ConfigDataCheckSum()
        {
            dataType = ConfigItemType.CHECKSUM;
        }

        #endregion Public constructors

        #region Public methods

        public void ReadData(ref string line, int rowcnt, ref int st, out uint crc, out int length)
        {
            OriginalLine = string.Copy(line);

            uint.TryParse(line.Substring(st, 8), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out crc);
            st = st + 8;
            int.TryParse(line.Substring(st, 8), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out length);
            st = st + 8;

            valid = true;
        }

        /// <summary>
        /// Builds the row from what the data rows already put into the checksum.
        /// </summary>
        public static void CreateData(ref ConfigData myConfigData, ref string line)
        {
            line = line + "080001" + string.Format("{0:X08}{1:X08}", myConfigData.CalculateCRC32(), myConfigData.CalculateDataLength());
        }

        #endregion Public methods
    }
}
