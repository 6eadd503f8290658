/*
 * Holds one configuration through its NEO2G object and loads and saves it by file name. The last
 * file and its folder are remembered in persistent settings only after a load or save succeeds.
 * CheckDrives finds a connected unit by a removable drive whose volume label and root file match
 * the names kept in those settings.
 */
using System.IO;
using NEO2G_programmer.Utilities;

namespace NEO2G_programmer.NEO
{
    /// <summary>
    /// One configuration, from a file or from the unit, and the search for a connected unit.
    /// </summary>
    internal class NEO
    {
        #region Public types

        public enum NEOType
        {
            NONE,
            NEO2G
        }

        #endregion Public types

        #region Public fields

        public NEO2G myNEO2G = new NEO2G();

        #endregion Public fields

        #region Public constructors

        public NEO(NEOType newType)
        {
            WhatNEOType = newType;
            FileName = "";
        }

        #endregion Public constructors

        #region Public properties

        public string FileName { get; set; }

        public NEOType WhatNEOType { get; private set; }

        #endregion Public properties

        #region Public methods

        /// <summary>
        /// Looks for the unit: a ready removable drive with the unit's volume label and its
        /// configuration file on the root. drivename is then that file's path.
        /// </summary>
        public bool CheckDrives(out string drivename, out NEOType neoType)
        {
            // Both the file name and the expected volume label are read from persistent settings.
            string fileName = Persistent.GetValue("NEO_2G_CONFIG_FILE_NAME", "");

            foreach (DriveInfo drive in DriveInfo.GetDrives())
            {
                // The checks short-circuit, so the label and the file are checked only on ready
                // removable drives. The first match in drive order wins.
                if (drive.IsReady
                    && (DriveType.Removable == drive.DriveType)
                    && drive.VolumeLabel.Equals(Persistent.GetValue("NEO_2G_VOLUME_LABEL", ""))
                    && File.Exists(drive.Name + fileName))
                {
                    drivename = drive.Name + fileName;
                    neoType = NEOType.NEO2G;
                    return true;
                }
            }

            drivename = "";
            neoType = NEOType.NONE;
            return false;
        }

        public bool LoadNEO2G(string fileName)
        {
            // On failure, FileName and the remembered paths are left as they were.
            if (!myNEO2G.LoadConfigFile(fileName))
            {
                return false;
            }
            KeepFileName(fileName);
            return true;
        }

        public bool SaveNEO2G(string fileName)
        {
            if (!myNEO2G.SaveConfigFile(fileName))
            {
                return false;
            }
            KeepFileName(fileName);
            return true;
        }

        #endregion Public methods

        #region Private methods

        private void KeepFileName(string fileName)
        {
            FileName = fileName;
            Persistent.SetValue("NEO_2G_LAST_CONFIG_FILE", fileName);
            // GetFullPath makes the remembered folder absolute even when fileName is relative to
            // the working folder.
            Persistent.SetValue("NEO_2G_LAST_CONFIG_DIR", Path.GetDirectoryName(Path.GetFullPath(fileName)));
        }

        #endregion Private methods
    }
}
