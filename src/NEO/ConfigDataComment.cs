namespace NEO2G_programmer.NEO
{
    /// <summary>
    /// A comment line of the file, kept as its text after the comment prefix in OriginalLine.
    /// </summary>
    internal class ConfigDataComment : ConfigDataTop
    {
        #region Public constructors

        public ConfigDataComment()
        {
            dataType = ConfigItemType.COMMENT;
        }

        #endregion Public constructors

        #region Public methods

        public void ReadData(string line, ref int st)
        {
            OriginalLine = string.Copy(line);
            st = line.Length;
            valid = true;
        }

        #endregion Public methods
    }
}
