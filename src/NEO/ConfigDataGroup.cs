using System.Globalization;

namespace NEO2G_programmer.NEO
{
    /// <summary>
    /// An item that belongs to a parameter group, the first four hex digits of its address.
    /// </summary>
    public class ConfigDataGroup : ConfigDataTop
    {
        #region Public fields

        public ushort parameterGroup;

        #endregion Public fields

        #region Public methods

        /// <summary>
        /// Reads the group at offset st and moves st past it; an unparsable group reads as 0.
        /// </summary>
        public void ReadData(string line, int rowcnt, ref int st)
        {
            ushort.TryParse(line.Substring(st, 4), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out parameterGroup);
            st = st + 4;
        }

        #endregion Public methods
    }
}
