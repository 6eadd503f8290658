using System.Globalization;
using System.Text;

namespace NEO2G_programmer.NEO
{
    /// <summary>
    /// A value item addressed by group, L1, L2 and L3. Level 3 is -2 when the parameter has no
    /// third level and -3 for "*"; both are written as 0000.
    /// </summary>
    public class ConfigDataLev : ConfigDataGroup
    {
        #region Public fields

        public ushort level1;
        public ushort level2;
        public short level3;
        public int lenght;
        public bool blockData;

        #endregion Public fields

        #region Public methods

        /// <summary>
        /// Reads group, L1, L2 and L3 at offset st and moves st past them.
        /// </summary>
        public new void ReadData(string line, int rowcnt, ref int st)
        {
            base.ReadData(line, rowcnt, ref st);

            ushort.TryParse(line.Substring(st, 4), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out level1);
            st = st + 4;
            ushort.TryParse(line.Substring(st, 4), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out level2);
            st = st + 4;
            short.TryParse(line.Substring(st, 4), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out level3);
            st = st + 4;
        }

        #endregion Public methods

        #region Protected methods

        protected void SetAddress(ushort newlevel1, ushort newlevel2, short newlevel3, bool newBlockData, ushort newParameterGroup)
        {
            level1 = newlevel1;
            level2 = newlevel2;
            level3 = newlevel3;
            blockData = newBlockData;
            parameterGroup = newParameterGroup;
        }

        /// <summary>
        /// Reads the item's data field of lenght bytes at st into the checksum and returns it.
        /// </summary>
        protected string ReadField(ref ConfigData myConfigData, ref string line, int rowcnt, int bc, bool bd, ref int st)
        {
            OriginalLine = string.Copy(line);
            ReadData(line, rowcnt, ref st);
            blockData = bd;
            lenght = bc;

            string field = line.Substring(st, lenght * 2);
            myConfigData.AddCRCData(field);
            st = st + (lenght * 2);
            return field;
        }

        /// <summary>
        /// Builds a whole row but its row checksum: byte count, block flag, row type, address and
        /// the given data field, which alone goes into the checksum.
        /// </summary>
        protected void WriteRow(ref ConfigData myConfigData, ref string line, string rowType, string field)
        {
            line = line + string.Format("{0:X02}", field.Length / 2);
            line = line + (blockData ? "01" : "00");
            line = line + rowType;
            line = line + string.Format("{0:X04}{1:X04}{2:X04}", parameterGroup, level1, level2);
            line = line + (((level3 == -2) || (level3 == -3)) ? "0000" : string.Format("{0:X04}", level3));
            line = line + field;
            myConfigData.AddCRCData(field);
        }

        /// <summary>
        /// Appends the type and length that a block declaration gives for one column.
        /// </summary>
        protected void WriteHeader(ref ConfigData myConfigData, ref string line, string rowType)
        {
            string header = rowType + string.Format("{0:X02}", lenght);
            line = line + header;
            myConfigData.AddCRCData(header);
        }

        /// <summary>
        /// A number as big-endian hex of lenght bytes; higher bytes that do not fit are dropped.
        /// </summary>
        protected string ToHex(ulong value)
        {
            string s = value.ToString("X16");
            return (lenght >= 8) ? s.PadLeft(lenght * 2, '0') : s.Substring(16 - (lenght * 2));
        }

        protected static ulong FromHex(string field)
        {
            ulong value = 0;
            if (field.Length > 16)
            {
                field = field.Substring(field.Length - 16);
            }
            ulong.TryParse(field, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out value);
            return value;
        }

        /// <summary>
        /// Text as ASCII bytes, cut or padded with zero bytes to lenght.
        /// </summary>
        protected string TextToHex(string text)
        {
            byte[] bytes = new byte[lenght];
            byte[] ascii = Encoding.ASCII.GetBytes(text ?? "");
            System.Array.Copy(ascii, bytes, System.Math.Min(ascii.Length, lenght));
            StringBuilder sb = new StringBuilder();
            foreach (byte b in bytes)
            {
                sb.Append(b.ToString("X2"));
            }
            return sb.ToString();
        }

        protected static string HexToText(string field)
        {
            byte[] bytes = new byte[field.Length / 2];
            for (int i = 0; i < bytes.Length; i++)
            {
                byte.TryParse(field.Substring(i * 2, 2), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out bytes[i]);
            }
            return Encoding.ASCII.GetString(bytes).TrimEnd('\0');
        }

        #endregion Protected methods
    }
}
