using System;

namespace NEO2G_programmer.NEO
{
    /// <summary>
    /// Base of every item of a unit configuration file: its type, whether it holds a value and
    /// whether it is to be left out when the file is written.
    /// </summary>
    public class ConfigDataTop
    {
        #region Public types

        public enum ConfigItemType
        {
            CHECKSUM,
            VERSION,
            COMMENT,
            UINT,
            SINT,
            BOOL,
            STRING,
            RTC,
            FLOAT,
            BLOCK
        }

        #endregion Public types

        #region Public fields

        public bool valid;
        public bool erase;
        public ConfigItemType dataType;

        // The row as it was read, without the code-line prefix; NEO2G decodes it again to change
        // the item's type.
        public string OriginalLine;

        public Type ValueType;

        #endregion Public fields
    }
}
