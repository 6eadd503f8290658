/*
 * Reads and writes the version row. Major and minor are kept in ConfigData rather than in the
 * item, so CreateData writes whatever version the data holds when it is saved.
 */
using System.Globalization;

namespace NEO2G_programmer.NEO
{
    /// <summary>
    /// The optional version row: major and minor, four hex digits each.
    /// </summary>
    internal class ConfigDataVersion : ConfigDataTop
    {
        #region Public constructors

        public ConfigDataVersion()
        {
            dataType = ConfigItemType.VERSION;
        }

        #endregion Public constructors

        #region Public methods

        public void ReadData(ref ConfigData myConfigData, ref string line, int rowcnt, ref int st)
        {
            int major;
            int minor;

            OriginalLine = string.Copy(line);

            // A field that does not parse as hex gives 0.
            int.TryParse(line.Substring(st, 4), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out major);
            st = st + 4;
            int.TryParse(line.Substring(st, 4), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out minor);
            st = st + 4;

            myConfigData.SetVersion(major, minor);
            valid = true;
        }

        /// <summary>
        /// Builds the row; false, with line unchanged, when the data has no version.
        /// </summary>
        public static bool CreateData(ref ConfigData myConfigData, ref string line)
        {
            int major;
            int minor;

            // Data without a version is saved with no version row.
            if (!myConfigData.VersionExist())
            {
                return false;
            }

            myConfigData.GetVersion(out major, out minor);
            // The prefix follows WriteRow's layout: byte count 04, block flag 00 and row type 02.
            // Major 1 and minor 2 append 00010002. Unlike WriteRow, nothing here goes into the
            // checksum.
            line = line + "040002" + string.Format("{0:X04}{1:X04}", major, minor);
            return true;
        }

        #endregion Public methods
    }
}
