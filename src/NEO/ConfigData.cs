using System;
using System.Collections.Generic;
using System.Globalization;

namespace NEO2G_programmer.NEO
{
    /// <summary>
    /// The items of one unit configuration file, its reset, restart and end flags, its version,
    /// and the CRC-32 and length of the data bytes that the checksum row covers.
    /// </summary>
    public class ConfigData
    {
        #region Private fields

        private uint crc;
        private int dataLength;

        private bool versionExist;
        private int versionMajor;
        private int versionMinor;

        #endregion Private fields

        #region Public fields

        public List<ConfigDataTop> myData = new List<ConfigDataTop>();

        public bool IsEOFFlag;
        public bool IsReSetFlag;
        public bool IsReStartFlag;

        #endregion Public fields

        #region Public constructors

        public ConfigData()
        {
            ClearCRCCalculation();
        }

        #endregion Public constructors

        #region Public methods

        public void ClearCRCCalculation()
        {
            crc = 0xFFFFFFFF;
            dataLength = 0;
        }

        /// <summary>
        /// Adds the bytes of a text of hex pairs, such as "0501".
        /// </summary>
        public void AddCRCData(string hexPairs)
        {
            byte b;
            for (int i = 0; i + 1 < hexPairs.Length; i += 2)
            {
                byte.TryParse(hexPairs.Substring(i, 2), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out b);
                AddCRCData(b);
            }
        }

        /// <summary>
        /// Adds one byte to the standard (IEEE 802.3) CRC-32 and to the data length.
        /// </summary>
        public void AddCRCData(byte data)
        {
            crc ^= data;
            for (int i = 0; i < 8; i++)
            {
                crc = ((crc & 1) != 0) ? ((crc >> 1) ^ 0xEDB88320) : (crc >> 1);
            }
            dataLength++;
        }

        public uint CalculateCRC32()
        {
            return ~crc;
        }

        public int CalculateDataLength()
        {
            return dataLength;
        }

        /// <summary>
        /// Adds an item read from a file. A block member goes into the slot of its block, which
        /// has to be declared before it.
        /// </summary>
        public void Add(ConfigDataTop newItem, ref string line, int rowcnt = 0, bool blockData = false)
        {
            if (blockData)
            {
                ConfigDataLev member = (ConfigDataLev)newItem;
                foreach (ConfigDataTop t in myData)
                {
                    if ((t.dataType == ConfigDataTop.ConfigItemType.BLOCK) && (((ConfigDataBlock)t).blockNumber == member.level1))
                    {
                        ((ConfigDataBlock)t).AddData(ref member, ref line, rowcnt);
                        return;
                    }
                }
                throw new Exception(Language.Language.TR("Block data without block definition") + " " +
                    Language.Language.TR("on row ") + rowcnt + ", " + Language.Language.TR("line '") + line + "'");
            }

            myData.Add(newItem);
        }

        /// <summary>
        /// Finds the item at an address, block members included. A level 3 of -2 or -3 stands for
        /// the 0000 written in the file.
        /// </summary>
        public bool FindData(ushort level1, ushort level2, short level3, ref ConfigDataTop myResult)
        {
            int index = 0;
            myResult = null;

            if (FindNonBlockData(level1, level2, level3, ref index))
            {
                myResult = myData[index];
                return true;
            }

            foreach (ConfigDataTop t in myData)
            {
                if (t.dataType == ConfigDataTop.ConfigItemType.BLOCK)
                {
                    ConfigDataBlock b = (ConfigDataBlock)t;
                    if ((b.blockNumber == level1) && (b.blockItem != null) && (level3 >= 0)
                        && (level2 < b.blockItem.GetLength(0)) && (level3 < b.blockItem.GetLength(1))
                        && (b.blockItem[level2, level3] != null))
                    {
                        myResult = b.blockItem[level2, level3];
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Finds the index in myData of the item at an address, leaving blocks aside.
        /// </summary>
        public bool FindNonBlockData(ushort level1, ushort level2, short level3, ref int index)
        {
            for (int i = 0; i < myData.Count; i++)
            {
                ConfigDataLev item = myData[i] as ConfigDataLev;
                if ((item != null) && (item.level1 == level1) && (item.level2 == level2)
                    && (NoThirdLevel(item.level3) == NoThirdLevel(level3)))
                {
                    index = i;
                    return true;
                }
            }

            return false;
        }

        public bool VersionExist()
        {
            return versionExist;
        }

        public void GetVersion(out int major, out int minor)
        {
            major = versionMajor;
            minor = versionMinor;
        }

        public void SetVersion(int major, int minor)
        {
            versionMajor = major;
            versionMinor = minor;
            versionExist = true;
        }

        #endregion Public methods

        #region Private methods

        private static short NoThirdLevel(short level3)
        {
            return ((level3 == -2) || (level3 == -3)) ? (short)0 : level3;
        }

        #endregion Private methods
    }
}
