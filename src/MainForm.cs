using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Drawing;
using System.Data;
using System.IO;
using System.Diagnostics;
using System.Security.Principal;
using System.Security.Permissions;
using System.Reflection.Emit;

namespace NEO2G_programmer
{

    
    public partial class MainForm : Form
    {
        #region Native code
        [DllImport("Kernel32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        public static extern int DeviceIoControl(IntPtr hDevice, uint dwIoControlCode,
            IntPtr InBuffer, int nInBufferSize,
            IntPtr OutBuffer, int nOutBufferSize,
            ref int pBytesReturned, IntPtr Overlapped);

        public struct DISK_CACHE_INFORMATION
        {
            public Byte ParametersSavable;
            public Byte ReadCacheEnabled;
            public Byte WriteCacheEnabled;
            public Int32 ReadRetentionPriority;
            public Int32 WriteRetentionPriority;
            public Int16 DisablePrefetchTransferLength;
            public Byte PrefetchScalar;
        }

        [DllImport("kernel32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        public static extern IntPtr CreateFile(
          [MarshalAs(UnmanagedType.LPTStr)] string filename,
          [MarshalAs(UnmanagedType.U4)] FileAccess access,
          [MarshalAs(UnmanagedType.U4)] FileShare share,
          IntPtr securityAttributes,
          [MarshalAs(UnmanagedType.U4)] FileMode creationDisposition,
          [MarshalAs(UnmanagedType.U4)] FileAttributes flagsAndAttributes,
          IntPtr templateFile);

        [DllImport("kernel32.dll", SetLastError = true)]
        public static extern int CloseHandle(IntPtr hObject);
        #endregion Native code

        string UnitName(int unitmask)
        {
            int i = 0;
            char[] unit = new char[] { 'A', 'B', 'C', 'D', 'E', 'F', 'G', 'H', 'I', 'J', 'K', 'L', 'M', 'N', 'O', 'P', 'Q', 'R', 'S', 'T', 'U', 'V', 'W', 'X', 'Y', 'Z' };
            foreach (bool b in new BitArray(BitConverter.GetBytes(unitmask)))
            {
                if (b)
                    break;
                else
                    i++;
            }

            return unit[i].ToString();
        }

        private struct DEV_BROADCAST_VOLUME
        {
            public int dbcv_size;
            public int dbcv_devicetype;
            public int dbcv_reserved;
            public int dbcv_unitmask;
        }

        private NEO.NEO myNEO = new NEO.NEO(NEO.NEO.NEOType.NEO2G);
        private NEO.NEO myExtraNEO = new NEO.NEO(NEO.NEO.NEOType.NEO2G);
        private NEOProgrammerConfiguration.Programmer myProgrammer = new NEOProgrammerConfiguration.Programmer();
        const int ADMIN_TAB_ID = 99999;
        private string lastOpenedConfigFileName = null;
        public bool LaunchUserConfigAtStartup = false;
        public string StartConfigFileName = "";

        TabControl InvisibleTabControl = new TabControl();

        public MainForm()
        {
            try
            {
                this.Font = new Font("Tahoma", 9);
                InitializeComponent();
                LogDefaultInformation();
                NEO2G_programmer.Language.LanguageFile.CopyDefaultLanguageFiles();
                CheckProgrammerLanguage();
                NEO2G_programmer.Language.Language.SetLanguage();
                TranslateMainWindow();
                CheckReadWriteCaching();
                this.Show();
            }
            catch (Exception e)
            {
                if(e.ToString().Length < 0)
                {
                    MessageBox.Show("Unkown severe fault, closing", "Sever fault");
                    Utilities.LogFile.AddToLogFile("ERROR: Unkown severe fault");
                }
                else
                {
                    MessageBox.Show(e.ToString() + Environment.NewLine + "Closing", "Sever fault");
                    Utilities.LogFile.AddToLogFile("ERROR: " + e.ToString());
                }
                Utilities.LogFile.Close();
                this.Close();
            }
        }

        private void MainForm_Load(object sender, EventArgs e)
        {

        }
        
        private void PositionMainwindow()
        {
            Point WindowLoaction = new Point();
            Size  WindowSize = new Size();
            
            try
            {
                WindowLoaction.X = Int32.Parse(Utilities.Persistent.GetValue("MainWindowX", "-1"));
                WindowLoaction.Y = Int32.Parse(Utilities.Persistent.GetValue("MainWindowY", "-1"));
            }
            catch (Exception)
            {
            }
            
            if (WindowLoaction.X >= 0 && WindowLoaction.Y >= 0)
            {
                if ((WindowLoaction.X + this.Width) > SystemInformation.VirtualScreen.Width)
                {
                    WindowLoaction.X = SystemInformation.VirtualScreen.Width - this.Width;
                    if(WindowLoaction.X < 10)
                    {
                        WindowLoaction.X = 10;
                    }
                }
                if ((WindowLoaction.Y + this.Height) > SystemInformation.VirtualScreen.Height)
                {
                    WindowLoaction.Y = SystemInformation.VirtualScreen.Height - this.Height;
                    if (WindowLoaction.Y < 10)
                    {
                        WindowLoaction.Y = 10;
                    }
                }
                
                Location = WindowLoaction;
            }
            else
            {
                CenterToScreen();
            }
            
            try
            {
                WindowSize.Width = Int32.Parse(Utilities.Persistent.GetValue("MainWindowW", "-1"));
                WindowSize.Height = Int32.Parse(Utilities.Persistent.GetValue("MainWindowH", "-1"));
            }
            catch (Exception)
            {

            }
            
            if (WindowSize.Width >= 0 && WindowSize.Height >= 0)
            {
                Size = WindowSize;
            }
           
            Utilities.Persistent.SetValue("MainWindowX", this.Location.X.ToString());
            Utilities.Persistent.SetValue("MainWindowY", this.Location.Y.ToString());
            Utilities.Persistent.SetValue("MainWindowW", this.Size.Width.ToString());
            Utilities.Persistent.SetValue("MainWindowH", this.Size.Height.ToString());
        }

        private void CheckProgrammerLanguage()
        {
            String appDataPath = Utilities.Persistent.GetValue("DATA_DIR", "");
            String dataDir = appDataPath + Path.DirectorySeparatorChar;
            String languageDir = dataDir + "Resource";

            if (System.IO.Directory.Exists(dataDir))
            {
                String[] files = System.IO.Directory.GetFiles(dataDir);

                if(NEO2G_programmer.Utilities.Persistent.GetValue("PROGRAM_STARTED_ONCE", "").Equals(""))
                {
                    NEO2G_programmer.Utilities.Persistent.SetValue("PROGRAM_STARTED_ONCE", "true");
                    foreach (String file in files)
                    {
                        int pos = file.IndexOf("install_");
                        String language = file.Substring(pos + "install_".Length);
                        String existingLanguageFileName = NEO2G_programmer.Language.LanguageFile.LanguageDirectory() + Path.DirectorySeparatorChar + language + "." + NEO2G_programmer.Utilities.Persistent.GetValue("LANG_FILE_EXTENSION", "");
                        String defaultParameterFileName = languageDir + Path.DirectorySeparatorChar + "Default " + language + ".def";

                        if (file.Contains("install_"))
                        {
                            if (System.IO.File.Exists(defaultParameterFileName))
                            {
                                NEO2G_programmer.Utilities.Persistent.SetValue("PROGRAMMER_CONFIGURATION_FILE", defaultParameterFileName);
                            }
                            if (System.IO.File.Exists(existingLanguageFileName))
                            {
                                NEO2G_programmer.Utilities.Persistent.SetValue("SELECT_LANGUAGE", language);
                                NEO2G_programmer.Language.Language.SetLanguage();
                            }
                        }
                        if (Path.GetFileName(file).StartsWith("region_"))
                        {
                            String[] regionParts = Path.GetFileName(file).Split(new char[] { '_' });
                            if (regionParts.Length == 2)
                            {
                                String defaultRegionConfig = regionParts[1] + "_" + "NOVO std config.novo";
                                NEO2G_programmer.Utilities.Persistent.SetValue("DefaultConfig", defaultRegionConfig);
                            }
                        }
                    }
                }
            }
        }

        private void LogDefaultInformation()
        {
            NEO2G_programmer.Utilities.LogFile.AddToLogFile("-----------------------------------");
            NEO2G_programmer.Utilities.LogFile.AddToLogFile("Started");
            NEO2G_programmer.Utilities.LogFile.AddToLogFile("User: " + WindowsIdentity.GetCurrent().Name.ToString());
            NEO2G_programmer.Utilities.LogFile.AddToLogFile("IsAnonymous: " + WindowsIdentity.GetCurrent().IsAnonymous.ToString());
            NEO2G_programmer.Utilities.LogFile.AddToLogFile("IsAuthenticated: " + WindowsIdentity.GetCurrent().IsAuthenticated.ToString());
            NEO2G_programmer.Utilities.LogFile.AddToLogFile("IsGuest: " + WindowsIdentity.GetCurrent().IsGuest.ToString());
        }

        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Utilities.Persistent.SetValue("MainWindowX", this.Location.X.ToString());
            Utilities.Persistent.SetValue("MainWindowY", this.Location.Y.ToString());
            Utilities.Persistent.SetValue("MainWindowW", this.Size.Width.ToString());
            Utilities.Persistent.SetValue("MainWindowH", this.Size.Height.ToString());
            Utilities.Persistent.SetValue("SELECT_LANGUAGE", Language.Language.GetCurrentLanguage());
            NEO2G_programmer.Utilities.LogFile.Close();     
            this.Close();
        }

        private void CheckReadWriteCaching()
        {
            NEO.NEO dummyNEO = new NEO.NEO(NEO.NEO.NEOType.NONE);
            String drivename;
            NEO.NEO.NEOType neoType;

            if (dummyNEO.CheckDrives(out drivename, out neoType))
            {
                if (neoType == NEO.NEO.NEOType.NEO2G)
                {
                    InfoTextBox.Text = NEO2G_programmer.Language.Language.TR("New device connected, checking");
                    DisableDriveCache(drivename.Substring(0, drivename.IndexOf(':') + 1));
                }
            }
        }

        private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            NEO2G_programmer.Dialog.AboutForm aboutForm = new NEO2G_programmer.Dialog.AboutForm(NEO2G_programmer.Program.myMainForm);

            try
            {
                aboutForm.ShowDialog();
            }
            catch (Exception)
            {
                throw new Exception("No language was selected");
            }
        }
        
        private void TranslateMainWindow()
        {
            this.Text                         = NEO2G_programmer.Utilities.ApplicationInfo.ProductName;
            newToolStripMenuItem.Text         = NEO2G_programmer.Language.Language.TR("MNew", "New");
            fileToolStripMenuItem.Text        = NEO2G_programmer.Language.Language.TR("MFile", "File");
            communicationToolStripMenuItem.Text = NEO2G_programmer.Language.Language.TR("MCommunication", "Communication");
            exitToolStripMenuItem.Text        = NEO2G_programmer.Language.Language.TR("MExit", "Exit");
            helpToolStripMenuItem.Text        = NEO2G_programmer.Language.Language.TR("MHelp","Help");
            aboutToolStripMenuItem.Text       = NEO2G_programmer.Language.Language.TR("MAbout", "About");
            showCurrentLogFileToolStripMenuItem.Text = NEO2G_programmer.Language.Language.TR("MShow current log file", "Show current log file");
            GroupName.HeaderText              = NEO2G_programmer.Language.Language.TR("Group name", "Group name");
            ParamName.HeaderText              = NEO2G_programmer.Language.Language.TR("Parameter", "Parameter");
            Type.HeaderText                   = NEO2G_programmer.Language.Language.TR("Type", "Type");
            DisplayValue.HeaderText           = NEO2G_programmer.Language.Language.TR("Value", "Value");
            Value.HeaderText                  = NEO2G_programmer.Language.Language.TR("Value in config", "Value in config");
            Index.HeaderText                  = NEO2G_programmer.Language.Language.TR("Index", "Index");
            openToolStripMenuItem.Text        = NEO2G_programmer.Language.Language.TR("MOpen");
            saveToolStripMenuItem.Text        = NEO2G_programmer.Language.Language.TR("MSave");
            saveAsToolStripMenuItem.Text      = NEO2G_programmer.Language.Language.TR("MSaveAs");
            optionsToolStripMenuItem.Text     = NEO2G_programmer.Language.Language.TR("MOption");
            propertiesToolStripMenuItem1.Text = NEO2G_programmer.Language.Language.TR("MProperties");
            signParameterFileToolStripMenuItem.Text = NEO2G_programmer.Language.Language.TR("MSign parameter file");
            encryptdecryptFileToolStripMenuItem.Text = NEO2G_programmer.Language.Language.TR("MToggle file encryption");
            passwordToolStripMenuItem.Text    = NEO2G_programmer.Language.Language.TR("MPassword");
            setConfigurationPathToolStripMenuItem.Text = NEO2G_programmer.Language.Language.TR("MSet configuration path");
            changePasswordToolStripMenuItem.Text = NEO2G_programmer.Language.Language.TR("MChange password");
            ReadFromNEOToolStripMenuItem.Text = NEO2G_programmer.Language.Language.TR("MReadFromUnit");
            WriteToNEOToolStripMenuItem.Text = NEO2G_programmer.Language.Language.TR("MWriteToUnit");
            selectLanguageToolStripMenuItem.Text = NEO2G_programmer.Language.Language.TR("MSelectLanguage");
            selectRegionToolStripMenuItem.Text = NEO2G_programmer.Language.Language.TR("MSelectRegion");
        }
        
        private void MainForm_Shown(object sender, EventArgs e)
        {
            NEO.NEO dummyNEO = new NEO.NEO(NEO.NEO.NEOType.NONE);
            NEO.NEO.NEOType neoType;
            String drivename = "";
            PositionMainwindow();
            SetCorrectAccess();

            ReadFromNEOToolStripMenuItem.Enabled = false;
            WriteToNEOToolStripMenuItem.Enabled  = false;
            InfoTextBox.Focus();

            if (dummyNEO.CheckDrives(out drivename, out neoType))
            {
                if (neoType == NEO.NEO.NEOType.NEO2G)
                {
                    InfoTextBox.Text = NEO2G_programmer.Language.Language.TR("New device connected, checking");
                    if (dummyNEO.LoadNEO2G(drivename) == true)
                    {
                        InfoTextBox.Text = NEO2G_programmer.Language.Language.TR("New device found");
                        ReadFromNEOToolStripMenuItem.Enabled = true;
                        WriteToNEOToolStripMenuItem.Enabled = true;
                    }
                    else
                    {
                        InfoTextBox.Text = NEO2G_programmer.Language.Language.TR("No valid unit device");
                    }
                }
            }

            bool passwordSelected = NEO2G_programmer.Utilities.PassWord.ChooseAccessRight(NEO2G_programmer.Program.myMainForm);
            if (passwordSelected == false)
            {
                Application.Exit();
                return;
            }
            SetCorrectAccess();

            NEO2G_programmer.Dialog.NeoUIProgressBar.MyShow(NEO2G_programmer.Program.myMainForm, NEO2G_programmer.Language.Language.TR("Setup"));
            if (LoadProgrammerFile() == true)
            { 
                SyncSetupProgress();
            }

            myNEO = new NEO.NEO(NEO.NEO.NEOType.NONE);
            NEO2G_programmer.Dialog.NeoUIProgressBar.AutoProgress(50, 3000);
            SetUpMyNeoInfoLabel(ref myExtraNEO);
            String appDataPath = NEO2G_programmer.Utilities.Persistent.GetValue("DATA_DIR", "");
            String configFileName = appDataPath + Path.DirectorySeparatorChar + "Resource" + Path.DirectorySeparatorChar;
            configFileName += NEO2G_programmer.Utilities.Persistent.GetValue("DefaultConfig", "NOVO std config.novo");

            if (LaunchUserConfigAtStartup == true)
            {
                lastOpenedConfigFileName = StartConfigFileName;
                NEO2G_programmer.Program.myMainForm.Text = NEO2G_programmer.Utilities.ApplicationInfo.ProductName + " - " + StartConfigFileName;
                myNEO.LoadNEO2G(StartConfigFileName);
            }
            else
            {
                myNEO.LoadNEO2G(configFileName);
            }

            SyncSetupProgress();
            NEO2G_programmer.Dialog.NeoUIProgressBar.RemoveProgress();
        }

        public bool SynconizeProgrammerAndConfig(bool resetTranslateListboxes = false)
        {
            bool returnValue = false;
            List<NEO.ConfigDataTop> ConfigParameters = new List<NEO.ConfigDataTop>();
            float progressBarIndicator, progressBarIncrement;
            int nrOfTables;
            List<NEOProgrammerConfiguration.ProgrammerDataParameters> macroParameterList = new List<NEOProgrammerConfiguration.ProgrammerDataParameters>();

            if (myProgrammer == null)
            {
                return false;
            }
            if (myProgrammer.valid == false)
            {//Should not be any missing but there is always a risk for a file corruption between save and this test...
                return false;
            }
            progressBarIndicator = 0;
            nrOfTables = 0;
            foreach (NEOProgrammerConfiguration.ProgrammerDataTab myTab in myProgrammer.myData.myTabs)
            {
                foreach (NEOProgrammerConfiguration.ProgrammerDataTables myTable in myTab.myTables)
                {
                    nrOfTables++;
                }
            }
            progressBarIndicator = NEO2G_programmer.Dialog.NeoUIProgressBar.GetProgressValue();
            progressBarIncrement = (60 - progressBarIndicator) / nrOfTables;
            foreach (NEOProgrammerConfiguration.ProgrammerDataTab myTab in myProgrammer.myData.myTabs)
            {
                NEO2G_programmer.Dialog.NeoUIProgressBar.UpdateText(NEO2G_programmer.Language.Language.TR("Synchronize TAB") + ": " + myTab.text);
                foreach (NEOProgrammerConfiguration.ProgrammerDataTables myTable in myTab.myTables)
                {
                    progressBarIndicator += progressBarIncrement;
                    NEO2G_programmer.Dialog.NeoUIProgressBar.UpdateProgress((ushort)progressBarIndicator);
                    if (myTable.tableType == NEOProgrammerConfiguration.ProgrammerDataTables.ParameterTableType.LIST)
                    {
                        String levelString;
                        foreach (NEOProgrammerConfiguration.ProgrammerDataParameters myParameter in myTable.myListParameters)
                        {
                            levelString = "";
                            NEO.ConfigDataTop tmpConfigData = null;
                            levelString = myParameter.GetParameterLevel();
                            myNEO.myNEO2G.FindConfigData((ushort)myParameter.level1, (ushort)myParameter.level2, (short)myParameter.level3, ref tmpConfigData);
                            if (tmpConfigData != null)
                            {
                                if ((myParameter.dataType == NEOProgrammerConfiguration.ProgrammerDataParameters.ParameterDataType.TEXT) && (tmpConfigData.dataType == NEO.ConfigDataTop.ConfigItemType.STRING))
                                {
                                    myParameter.SetSource(ref tmpConfigData);
                                    myNEO.myNEO2G.ChangeConfigDataLength((ushort)myParameter.level1, (ushort)myParameter.level2, (short)myParameter.level3, myParameter);
                                }
                                else if ((myParameter.dataType == NEOProgrammerConfiguration.ProgrammerDataParameters.ParameterDataType.SINT) && (tmpConfigData.dataType == NEO.ConfigDataTop.ConfigItemType.SINT))
                                {
                                    myParameter.SetSource(ref tmpConfigData);
                                }
                                else if ((myParameter.dataType == NEOProgrammerConfiguration.ProgrammerDataParameters.ParameterDataType.UINT) && (tmpConfigData.dataType == NEO.ConfigDataTop.ConfigItemType.UINT))
                                {
                                    myParameter.SetSource(ref tmpConfigData);
                                }
                                else if ((myParameter.dataType == NEOProgrammerConfiguration.ProgrammerDataParameters.ParameterDataType.FLOAT) && (tmpConfigData.dataType == NEO.ConfigDataTop.ConfigItemType.FLOAT))
                                {
                                    myParameter.SetSource(ref tmpConfigData);
                                }
                                else if ((myParameter.dataType == NEOProgrammerConfiguration.ProgrammerDataParameters.ParameterDataType.RTC) && (tmpConfigData.dataType == NEO.ConfigDataTop.ConfigItemType.RTC))
                                {
                                    myParameter.SetSource(ref tmpConfigData);
                                }
                                else if ((myParameter.dataType == NEOProgrammerConfiguration.ProgrammerDataParameters.ParameterDataType.BOOL) && (tmpConfigData.dataType == NEO.ConfigDataTop.ConfigItemType.BOOL))
                                {
                                    myParameter.SetSource(ref tmpConfigData);
                                }
                                else if ((myParameter.dataType == NEOProgrammerConfiguration.ProgrammerDataParameters.ParameterDataType.HEX) && (tmpConfigData.dataType == NEO.ConfigDataTop.ConfigItemType.UINT))
                                {
                                    myParameter.SetSource(ref tmpConfigData);
                                }
                                else if ((myParameter.dataType == NEOProgrammerConfiguration.ProgrammerDataParameters.ParameterDataType.TIME) && (tmpConfigData.dataType == NEO.ConfigDataTop.ConfigItemType.UINT))
                                {
                                    myParameter.SetSource(ref tmpConfigData);
                                }
                                else if ((myParameter.dataType == NEOProgrammerConfiguration.ProgrammerDataParameters.ParameterDataType.TIMEINTERVAL) && (tmpConfigData.dataType == NEO.ConfigDataTop.ConfigItemType.UINT))
                                {
                                    myParameter.SetSource(ref tmpConfigData);
                                }
                                else
                                {
                                    bool invalidConversion = true;
                                    if (Utilities.PassWord.GetAccessRight() == Utilities.PassWord.AccessRightType.SUPERADMIN)
                                    {
                                        NEO2G_programmer.Dialog.ChangeType modifyTypeForm = new NEO2G_programmer.Dialog.ChangeType();
                                        NEO2G_programmer.Dialog.NeoUIProgressBar.PauseProgress(true);
                                        if (NEO2G_programmer.Dialog.ChangeType.myShow(NEO2G_programmer.Program.myMainForm, NEO2G_programmer.Language.Language.TR("Type missmatch"), levelString, tmpConfigData, myParameter) == NEO2G_programmer.Dialog.ChangeType.MReturn.CHANGE)
                                        {
                                            tmpConfigData = myNEO.myNEO2G.ChangeConfigData(ref tmpConfigData, myParameter);
                                            if(tmpConfigData != null)
                                            { 
                                                invalidConversion = false;
                                                myParameter.SetSource(ref tmpConfigData);
                                            }
                                            else
                                            {
                                                throw new Exception(NEO2G_programmer.Language.Language.TR("Could not convert signal") + " " + levelString);
                                            }
                                        }
                                        NEO2G_programmer.Dialog.NeoUIProgressBar.PauseProgress(false);
                                    }
                                    if (invalidConversion == true)
                                    {
                                        returnValue = true;
                                        String invalidMsg = NEO2G_programmer.Language.Language.TR("Type missmatch on signal") + " " + levelString + " defined as " + myParameter.dataType.ToString() + " but configuration file is " + tmpConfigData.dataType.ToString();
                                        Utilities.LogFile.AddToLogFile(invalidMsg);
                                        InfoTextBox.Text = invalidMsg;
                                        myNEO.myNEO2G.RemoveConfigData((ushort)myParameter.level1, (ushort)myParameter.level2, (short)myParameter.level3);
                                        tmpConfigData = null;
                                    }
                                }
                            }
                            if(tmpConfigData == null)
                            {//Create missing parameters
                                switch (myParameter.dataType)
                                {
                                    case NEOProgrammerConfiguration.ProgrammerDataParameters.ParameterDataType.H1:
                                        break;
                                    case NEOProgrammerConfiguration.ProgrammerDataParameters.ParameterDataType.H2:
                                        break;
                                    case NEOProgrammerConfiguration.ProgrammerDataParameters.ParameterDataType.BOOL:
                                        tmpConfigData = new NEO.ConfigDataBool();
                                        ((NEO.ConfigDataBool)tmpConfigData).SetUpData((ushort)myParameter.level1, (ushort)myParameter.level2, (short)myParameter.level3, false, 3, false, false);
                                        tmpConfigData = myNEO.myNEO2G.AddConfigData((NEO.ConfigDataLev)tmpConfigData);
                                        myParameter.SetSource(ref tmpConfigData);
                                        break;
                                    case NEOProgrammerConfiguration.ProgrammerDataParameters.ParameterDataType.FLOAT:
                                        tmpConfigData = new NEO.ConfigDataFloat();
                                        ((NEO.ConfigDataFloat)tmpConfigData).SetUpData((ushort)myParameter.level1, (ushort)myParameter.level2, (short)myParameter.level3, false, 3, 0);
                                        tmpConfigData = myNEO.myNEO2G.AddConfigData((NEO.ConfigDataLev)tmpConfigData);
                                        myParameter.SetSource(ref tmpConfigData);
                                        break;
                                    case NEOProgrammerConfiguration.ProgrammerDataParameters.ParameterDataType.RTC:
                                        tmpConfigData = new NEO.ConfigDataRTC();
                                        ((NEO.ConfigDataRTC)tmpConfigData).SetUpData((ushort)myParameter.level1, (ushort)myParameter.level2, (short)myParameter.level3, false, 3, "2000-01-01T00:00:00");
                                        tmpConfigData = myNEO.myNEO2G.AddConfigData((NEO.ConfigDataLev)tmpConfigData);
                                        myParameter.SetSource(ref tmpConfigData);
                                        break;
                                    case NEOProgrammerConfiguration.ProgrammerDataParameters.ParameterDataType.SINT:
                                        tmpConfigData = new NEO.ConfigDataSInt32();
                                        ((NEO.ConfigDataSInt32)tmpConfigData).SetUpData((ushort)myParameter.level1, (ushort)myParameter.level2, (short)myParameter.level3, false, 3, 0);
                                        tmpConfigData = myNEO.myNEO2G.AddConfigData((NEO.ConfigDataLev)tmpConfigData);
                                        myParameter.SetSource(ref tmpConfigData);
                                        break;
                                    case NEOProgrammerConfiguration.ProgrammerDataParameters.ParameterDataType.UINT:
                                        tmpConfigData = new NEO.ConfigDataUInt32();
                                        ((NEO.ConfigDataUInt32)tmpConfigData).SetUpData((ushort)myParameter.level1, (ushort)myParameter.level2, (short)myParameter.level3, false, 3, 0);
                                        tmpConfigData = myNEO.myNEO2G.AddConfigData((NEO.ConfigDataLev)tmpConfigData);
                                        myParameter.SetSource(ref tmpConfigData);
                                        break;
                                    case NEOProgrammerConfiguration.ProgrammerDataParameters.ParameterDataType.TEXT:
                                        tmpConfigData = new NEO.ConfigDataString();
                                        ((NEO.ConfigDataString)tmpConfigData).SetUpData((ushort)myParameter.level1, (ushort)myParameter.level2, (short)myParameter.level3, false, 3, myParameter.inputLength, "");
                                        tmpConfigData = myNEO.myNEO2G.AddConfigData((NEO.ConfigDataLev)tmpConfigData);
                                        myParameter.SetSource(ref tmpConfigData);
                                        break;
                                    case NEOProgrammerConfiguration.ProgrammerDataParameters.ParameterDataType.HEX:
                                        tmpConfigData = new NEO.ConfigDataUInt32();
                                        ((NEO.ConfigDataUInt32)tmpConfigData).SetUpData((ushort)myParameter.level1, (ushort)myParameter.level2, (short)myParameter.level3, false, 3, 0);
                                        tmpConfigData = myNEO.myNEO2G.AddConfigData((NEO.ConfigDataLev)tmpConfigData);
                                        myParameter.SetSource(ref tmpConfigData);
                                        break;
                                    case NEOProgrammerConfiguration.ProgrammerDataParameters.ParameterDataType.TIME:
                                        tmpConfigData = new NEO.ConfigDataUInt32();
                                        ((NEO.ConfigDataUInt32)tmpConfigData).SetUpData((ushort)myParameter.level1, (ushort)myParameter.level2, (short)myParameter.level3, false, 3, 0);
                                        tmpConfigData = myNEO.myNEO2G.AddConfigData((NEO.ConfigDataLev)tmpConfigData);
                                        myParameter.SetSource(ref tmpConfigData);
                                        break;
                                    case NEOProgrammerConfiguration.ProgrammerDataParameters.ParameterDataType.TIMEINTERVAL:
                                        tmpConfigData = new NEO.ConfigDataUInt32();
                                        ((NEO.ConfigDataUInt32)tmpConfigData).SetUpData((ushort)myParameter.level1, (ushort)myParameter.level2, (short)myParameter.level3, false, 3, 0);
                                        tmpConfigData = myNEO.myNEO2G.AddConfigData((NEO.ConfigDataLev)tmpConfigData);
                                        myParameter.SetSource(ref tmpConfigData);
                                        break;
                                    case NEOProgrammerConfiguration.ProgrammerDataParameters.ParameterDataType.MACROLIST:
                                        macroParameterList.Add(myParameter);
                                        break;
                                    default:
                                        throw new Exception(NEO2G_programmer.Language.Language.TR("Unknown type definition of parameter") + " "  + levelString + " "+ NEO2G_programmer.Language.Language.TR("in parameter file"));
                                }
                            }
                        }
                        //Set macros
                        foreach (NEOProgrammerConfiguration.ProgrammerDataParameters myParameter in macroParameterList)
                        {
                            List<List<int>> macroLevels = myParameter.GetMacroListParameterLevels(); // first index is macro index, second index is level
                            List<Tuple<NEO.ConfigDataTop, List<int>>> sourceList = new List<Tuple<NEO.ConfigDataTop, List<int>>>();
                            foreach (List<int> macroLevel in macroLevels)
                            {
                                NEO.ConfigDataTop tmpConfigData = null;
                                myNEO.myNEO2G.FindConfigData((ushort)macroLevel[0], (ushort)macroLevel[1], (short)macroLevel[2], ref tmpConfigData);
                                if (tmpConfigData != null)
                                {
                                    Tuple<NEO.ConfigDataTop, List<int>> source = new Tuple<NEO.ConfigDataTop, List<int>>(tmpConfigData, macroLevel);
                                    sourceList.Add(source);
                                }
                            }
                            myParameter.SetMacroSources(ref sourceList);
                        }
                    }
                    if ((myTable.tableType == NEOProgrammerConfiguration.ProgrammerDataTables.ParameterTableType.GRID) && (myTable.myGridColumnHeader.Count > 0))
                    {
                        NEO.ConfigDataBlock myCbd = null;
                        NEO.ConfigDataTop tmpConfigData = new NEO.ConfigDataTop();
                        myCbd = myNEO.myNEO2G.FindConfigBlockData((ushort)myTable.myGridH1.level1);
                        if (myCbd == null)
                        {
                            if(myTable.myGridColumnHeader.Count > 0)
                            { 
                                Int16 maxNrP = short.MinValue;
                                Int16 maxNrI = short.MinValue;
                                for (int ix = 0; ix < myTable.myGridColumnHeader.Count; ix++)
                                {
                                    if (myTable.myGridColumnHeader[ix].level3 > maxNrP)
                                        maxNrP = (Int16)myTable.myGridColumnHeader[ix].level3;
                                }
                                for (int ix = 0; ix < myTable.myGridLineHeader.Count; ix++)
                                {
                                    if (myTable.myGridLineHeader[ix].level2 > maxNrI)
                                        maxNrI = (Int16)myTable.myGridLineHeader[ix].level2;
                                }
                                myCbd = new NEO.ConfigDataBlock(maxNrI, maxNrP);
                                myCbd.parameterGroup = myTable.parameterGroup;
                                myCbd.blockNumber = (ushort)myTable.myGridH1.level1;
                                for (int ix = 0; ix < myTable.myGridColumnHeader.Count; ix++)
                                {
                                    switch (myTable.myGridColumnHeader[ix].dataType)
                                    {
                                        case NEOProgrammerConfiguration.ProgrammerDataParameters.ParameterDataType.BOOL:
                                            myCbd.DefineParameter(myTable.myGridColumnHeader[ix].level3, NEO.ConfigDataTop.ConfigItemType.BOOL);
                                            break;
                                        case NEOProgrammerConfiguration.ProgrammerDataParameters.ParameterDataType.FLOAT:
                                            myCbd.DefineParameter(myTable.myGridColumnHeader[ix].level3, NEO.ConfigDataTop.ConfigItemType.FLOAT);
                                            break;
                                        case NEOProgrammerConfiguration.ProgrammerDataParameters.ParameterDataType.RTC:
                                            myCbd.DefineParameter(myTable.myGridColumnHeader[ix].level3, NEO.ConfigDataTop.ConfigItemType.RTC);
                                            break;
                                        case NEOProgrammerConfiguration.ProgrammerDataParameters.ParameterDataType.SINT:
                                            myCbd.DefineParameter(myTable.myGridColumnHeader[ix].level3, NEO.ConfigDataTop.ConfigItemType.SINT);
                                            break;
                                        case NEOProgrammerConfiguration.ProgrammerDataParameters.ParameterDataType.TEXT:
                                            myCbd.DefineParameter(myTable.myGridColumnHeader[ix].level3, NEO.ConfigDataTop.ConfigItemType.STRING, myTable.myGridColumnHeader[ix].inputLength);
                                            break;
                                        case NEOProgrammerConfiguration.ProgrammerDataParameters.ParameterDataType.UINT:
                                            myCbd.DefineParameter(myTable.myGridColumnHeader[ix].level3, NEO.ConfigDataTop.ConfigItemType.UINT);
                                            break;
                                        case NEOProgrammerConfiguration.ProgrammerDataParameters.ParameterDataType.HEX:
                                            myCbd.DefineParameter(myTable.myGridColumnHeader[ix].level3, NEO.ConfigDataTop.ConfigItemType.UINT);
                                            break;
                                        case NEOProgrammerConfiguration.ProgrammerDataParameters.ParameterDataType.TIME:
                                            myCbd.DefineParameter(myTable.myGridColumnHeader[ix].level3, NEO.ConfigDataTop.ConfigItemType.UINT);
                                            break;
                                        case NEOProgrammerConfiguration.ProgrammerDataParameters.ParameterDataType.TIMEINTERVAL:
                                            myCbd.DefineParameter(myTable.myGridColumnHeader[ix].level3, NEO.ConfigDataTop.ConfigItemType.UINT);
                                            break;
                                    }
                                }                                
                                myTable.SetSource(ref myCbd);
                                myNEO.myNEO2G.AddConfigData(ref myCbd);
                            }
                        }
                        else
                        {
                            Int16 maxNrP = short.MinValue;
                            for (int ix = 0; ix < myTable.myGridColumnHeader.Count; ix++)
                            {
                                if (myTable.myGridColumnHeader[ix].level3 > maxNrP)
                                    maxNrP = (Int16)myTable.myGridColumnHeader[ix].level3;
                            }
                            for (int ix = 1; ix < myCbd.blockItem.GetLongLength(1); ix++)
                            {
                                if (myCbd.blockItem[1, ix].level3 > maxNrP)
                                {
                                    String invalidMsg = NEO2G_programmer.Language.Language.TR("The number of columns defined in the parameter file is~less than the number of columns in the config file");
                                    NEO2G_programmer.Dialog.SimpleMessageBox.myShow(NEO2G_programmer.Program.myMainForm, invalidMsg, NEO2G_programmer.Language.Language.TR("Error"), NEO2G_programmer.Dialog.SimpleMessageBox.SMessType.OK);
                                    Utilities.LogFile.AddToLogFile("Error: " + invalidMsg);
                                    Utilities.LogFile.AddToLogFile(" myTable.text = " + myTable.text);
                                    Utilities.LogFile.AddToLogFile("myTable.myGridColumnHeader.Count = " + myTable.myGridColumnHeader.Count);
                                    Utilities.LogFile.AddToLogFile("myCbd.blockItem[1, iii]).level3 = " + myCbd.blockItem[1, ix].level3);
                                    Utilities.LogFile.AddToLogFile("maxNr = " + maxNrP);
                                    return false;
                                }
                            }
                            if (myCbd.nrOfItem < myTable.myGridLineHeader[0].level2)
                            {
                                for (int ix = myCbd.nrOfItem; ix < myTable.myGridLineHeader[0].level2 + myTable.myGridLineHeader.Count() - 1; ix++)
                                {
                                    myCbd.SetDataExpandrow();
                                }
                            }
                            myTable.SetSource(ref myCbd);
                        }
                        for (int ix = 0; ix < myTable.myGridColumnHeader.Count; ix++)
                        {
                            bool reset = false;
                            String invalidMsg = "";
                            int level2 = myTable.myGridColumnHeader[ix].level2;
                            if (level2 < 1)
                                level2 = 1;
                            int level3 = myTable.myGridColumnHeader[ix].level3;
                            if (level3 < 1)
                                level3 = 1;

                            reset = false;
                            invalidMsg = NEO2G_programmer.Language.Language.TR("Type missmatch on signal") + " " + myCbd.blockItem[level2, level3].level1 + "." + level2 + "." + level3;
                            switch (myTable.myGridColumnHeader[ix].dataType)
                            {
                                case NEOProgrammerConfiguration.ProgrammerDataParameters.ParameterDataType.BOOL:
                                    if (myCbd.blockItem[level2, level3].dataType != NEO.ConfigDataTop.ConfigItemType.BOOL)
                                    {
                                        reset = true;
                                        myCbd.DefineParameter(level3, NEO.ConfigDataTop.ConfigItemType.BOOL);
                                    }
                                    break;
                                case NEOProgrammerConfiguration.ProgrammerDataParameters.ParameterDataType.FLOAT:
                                    if (myCbd.blockItem[level2, level3].dataType != NEO.ConfigDataTop.ConfigItemType.FLOAT)
                                    {
                                        reset = true;
                                        myCbd.DefineParameter(level3, NEO.ConfigDataTop.ConfigItemType.FLOAT);
                                    }
                                    break;
                                case NEOProgrammerConfiguration.ProgrammerDataParameters.ParameterDataType.RTC:
                                    if (myCbd.blockItem[level2, level3].dataType != NEO.ConfigDataTop.ConfigItemType.RTC)
                                    {
                                        reset = true;
                                        myCbd.DefineParameter(level3, NEO.ConfigDataTop.ConfigItemType.RTC);
                                    }
                                    break;
                                case NEOProgrammerConfiguration.ProgrammerDataParameters.ParameterDataType.SINT:
                                    if (myCbd.blockItem[level2, level3].dataType != NEO.ConfigDataTop.ConfigItemType.SINT)
                                    {
                                        reset = true;
                                        myCbd.DefineParameter(level3, NEO.ConfigDataTop.ConfigItemType.SINT);
                                    }
                                    break;
                                case NEOProgrammerConfiguration.ProgrammerDataParameters.ParameterDataType.TEXT:
                                    if (myCbd.blockItem[level2, level3].dataType != NEO.ConfigDataTop.ConfigItemType.STRING)
                                    {
                                        reset = true;
                                        myCbd.DefineParameter(level3, NEO.ConfigDataTop.ConfigItemType.STRING, myTable.myGridColumnHeader[ix].inputLength);
                                        invalidMsg = NEO2G_programmer.Language.Language.TR("Lenght missmatch on signal") + " ";
                                        invalidMsg += myCbd.blockItem[level2, level3].level1 + "." + level2 + "." + level3 + " ";
                                        invalidMsg += NEO2G_programmer.Language.Language.TR("changing to length") + " " + myTable.myGridColumnHeader[ix].inputLength;
                                    }
                                    else if (myCbd.blockItem[level2, level3].lenght > myTable.myGridColumnHeader[ix].inputLength)
                                    {
                                        reset = true;
                                        myCbd.DefineParameter(level3, NEO.ConfigDataTop.ConfigItemType.STRING, myTable.myGridColumnHeader[ix].inputLength);
                                        invalidMsg = NEO2G_programmer.Language.Language.TR("Lenght missmatch on signal") + " ";
                                        invalidMsg += myCbd.blockItem[level2, level3].level1 + "." + level2 + "." + level3 + " ";
                                        invalidMsg += NEO2G_programmer.Language.Language.TR("changing to length") + " " + myTable.myGridColumnHeader[ix].inputLength;
                                    }
                                    //Update all rows
                                    for (int iy = 0; iy != myCbd.blockItem.GetLength(0); iy++)
                                    {
                                        if (myCbd.blockItem[iy, level3] != null)
                                        {
                                            if (NEO.ConfigDataTop.ConfigItemType.STRING == myCbd.blockItem[iy, level3].dataType)
                                            {
                                                myCbd.blockItem[iy, level3].lenght = myTable.myGridColumnHeader[ix].inputLength;
                                            }

                                        }
                                    }
                                    break;
                                case NEOProgrammerConfiguration.ProgrammerDataParameters.ParameterDataType.UINT:
                                    if (myCbd.blockItem[level2, level3].dataType != NEO.ConfigDataTop.ConfigItemType.UINT)
                                    { 
                                        reset = true;
                                        myCbd.DefineParameter(level3, NEO.ConfigDataTop.ConfigItemType.UINT);
                                    }
                                    break;
                                case NEOProgrammerConfiguration.ProgrammerDataParameters.ParameterDataType.HEX:
                                    if (myCbd.blockItem[level2, level3].dataType != NEO.ConfigDataTop.ConfigItemType.UINT)
                                    {
                                        reset = true;
                                        myCbd.DefineParameter(level3, NEO.ConfigDataTop.ConfigItemType.UINT);
                                    }
                                    break;
                                case NEOProgrammerConfiguration.ProgrammerDataParameters.ParameterDataType.TIME:
                                    if (myCbd.blockItem[level2, level3].dataType != NEO.ConfigDataTop.ConfigItemType.UINT)
                                    {
                                        reset = true;
                                        myCbd.DefineParameter(level3, NEO.ConfigDataTop.ConfigItemType.UINT);
                                    }
                                    break;
                                case NEOProgrammerConfiguration.ProgrammerDataParameters.ParameterDataType.TIMEINTERVAL:
                                    if (myCbd.blockItem[level2, level3].dataType != NEO.ConfigDataTop.ConfigItemType.UINT)
                                    {
                                        reset = true;
                                        myCbd.DefineParameter(level3, NEO.ConfigDataTop.ConfigItemType.UINT);
                                    }
                                    break;
                            }
                            if (reset == true)
                            {
                                returnValue = true;
                                Utilities.LogFile.AddToLogFile(invalidMsg);
                                InfoTextBox.Text = invalidMsg;
                            }
                        }

                        if (myTable.myGridLineHeader.Count() == 1 && myTable.originalGridLineHeader.Length == 0)
                        {
                            myTable.originalGridLineHeader = myTable.myGridLineHeader[0].text;
                            if (myTable.MinGridSize < myTable.MaxGridSize)
                                myTable.myGridLineHeader[0].text += " 1";
                        }
                        if(myTable.myGridLineHeader.Count() == 1 && myCbd.nrOfItem > 1)
                        {
                            if (myTable.MinGridSize != myTable.MaxGridSize || myTable.MinGridSize != 1)
                            {
                                int firstIndex = 1;
                                NEOProgrammerConfiguration.ProgrammerDataParameters grid = null;
                                if(myTable.myGridLineHeader[0].level2 == 0 || myTable.myGridLineHeader[0].level2 == (int)NEOProgrammerConfiguration.Programmer.PC_ParameterTable.vertical || myTable.myGridLineHeader[0].level2 == (int)NEOProgrammerConfiguration.Programmer.PC_ParameterTable.grid)
                                {
                                    firstIndex = 1;
                                }
                                else
                                {
                                    firstIndex = myTable.myGridLineHeader[0].level2;
                                }

                                for (int ci = 1; ci < myCbd.nrOfItem; ci++)
                                {
                                    grid = new NEOProgrammerConfiguration.ProgrammerDataParameters();
                                    grid.Clone(myTable.myGridLineHeader[0]);
                                    grid.text = myTable.originalGridLineHeader + " " + (ci+1);
                                    grid.level2 = firstIndex + ci;
                                    myTable.myGridLineHeader.Add(grid);
                                }
                                myTable.myGridLineHeader[0].text = myTable.originalGridLineHeader + " 1";
                                myTable.myGridLineHeader[0].level2 = firstIndex;
                            }
                        }
                    }
                }
            }
            NEO2G_programmer.Dialog.NeoUIProgressBar.UpdateProgress(50);
            NEO2G_programmer.Dialog.NeoUIProgressBar.UpdateText("");

            if (resetTranslateListboxes == false && UpdateTranslateListboxes() == false)
            {
                if (Utilities.PassWord.GetAccessRight() != Utilities.PassWord.AccessRightType.SUPERADMIN)
                {
                    NEO2G_programmer.Dialog.SimpleMessageBox.myShow(NEO2G_programmer.Program.myMainForm, NEO2G_programmer.Language.Language.TR("Not a valid programmer file"), "", NEO2G_programmer.Dialog.SimpleMessageBox.SMessType.OK);
                }
                return false;
            }

            //Go trough lists and check that all values are defined in the paramter file
            bool foundOldType = false;
            foreach (NEOProgrammerConfiguration.ProgrammerDataTab myTab in myProgrammer.myData.myTabs)
            {
                foreach (NEOProgrammerConfiguration.ProgrammerDataTables myTable in myTab.myTables)
                {
                    if (myTable.tableType == NEOProgrammerConfiguration.ProgrammerDataTables.ParameterTableType.LIST)
                    {
                        foreach (NEOProgrammerConfiguration.ProgrammerDataParameters myParameter in myTable.myListParameters)
                        {
                            if ((myParameter.IsListBox == true) && (myParameter.dataType != NEOProgrammerConfiguration.ProgrammerDataParameters.ParameterDataType.MACROLIST))
                            {
                                NEO.ConfigDataTop tmpConfigData = myParameter.GetSource();
                                if (true == tmpConfigData.valid)
                                {
                                    SynconizeProgrammerAndConfigCheckList(myTab, myParameter, ref tmpConfigData, ref foundOldType);
                                }
                            }

                        }
                    }
                    else if (myTable.tableType == NEOProgrammerConfiguration.ProgrammerDataTables.ParameterTableType.GRID)
                    {
                        foreach (NEOProgrammerConfiguration.ProgrammerDataParameters myParameter in myTable.myGridColumnHeader)
                        {
                            if(myParameter.IsListBox == true)
                            {
                                List<NEO.ConfigDataTop> rowList = new List<NEO.ConfigDataTop>();

                                for(short iIndex = 0; iIndex < myTable.myDataBlockSource.nrOfItem; iIndex++)
                                {
                                    short arrayIndex = (short)(iIndex + 1);
                                    NEO.ConfigDataTop tmpConfigData = myTable.myDataBlockSource.blockItem[arrayIndex, myParameter.level3];
                                    if ((true == tmpConfigData.valid) && (myParameter.dataType != NEOProgrammerConfiguration.ProgrammerDataParameters.ParameterDataType.MACROLIST))
                                    {
                                        SynconizeProgrammerAndConfigCheckList(myTab, myParameter, ref tmpConfigData, ref foundOldType);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            if (foundOldType == true && (Utilities.PassWord.GetAccessRight() != Utilities.PassWord.AccessRightType.SUPERADMIN))
            {
                NEO2G_programmer.Dialog.SimpleMessageBox.myShow(NEO2G_programmer.Program.myMainForm, NEO2G_programmer.Language.Language.TR("This is an old programmer~Please download and update to a newer version"), "", NEO2G_programmer.Dialog.SimpleMessageBox.SMessType.OK);
            }

            if ((returnValue == true) && (Utilities.PassWord.GetAccessRight() == Utilities.PassWord.AccessRightType.SUPERADMIN))
            {
                String invalidMsg = NEO2G_programmer.Language.Language.TR("Types are missmatching between config file and parameterfile, check log file");
                NEO2G_programmer.Dialog.SimpleMessageBox.myShow(NEO2G_programmer.Program.myMainForm, invalidMsg, "", NEO2G_programmer.Dialog.SimpleMessageBox.SMessType.OK);
                InfoTextBox.Text = invalidMsg;
            }
            SynchronizeProgrammerAndConfigParameterScaling();
            return true;
        }


        /// <summary>
        /// Updates the translation listboxes
        /// </summary>
        /// <returns>true if everything ok, false if a fault was detected</returns>
        public bool UpdateTranslateListboxes()
        {//Go trough lists and make listboxes, do it here so all wanted values etc are created before we try to find them
            bool faultDetcted = false;
            NEOProgrammerConfiguration.ProgrammerDataTab myTab = null;
            int translateID = 12348763; //Just to have a number we have low chance to conflict with other tables etc.
            for (int tabIdx = 0; tabIdx < myProgrammer.myData.myTabs.Count(); tabIdx++)
            {
                myTab = myProgrammer.myData.myTabs[tabIdx];
                foreach (NEOProgrammerConfiguration.ProgrammerDataTables myTable in myTab.myTables)
                {
                    if (myTable.tableType == NEOProgrammerConfiguration.ProgrammerDataTables.ParameterTableType.LIST)
                    {
                        NEOProgrammerConfiguration.ProgrammerDataParameters myParameter = null;
                        for (int parIdx = 0; parIdx < myTable.myListParameters.Count; parIdx++)
                        {
                            myParameter = myTable.myListParameters[parIdx];
                            if (myParameter.IsTranslate == true)
                            {
                                if(SynconizeProgrammerAndConfigAddTranslateListBox(ref translateID, ref myTab, ref myParameter) == false)
                                {
                                    faultDetcted = true;
                                }
                            }
                        }
                    }
                    else if (myTable.tableType == NEOProgrammerConfiguration.ProgrammerDataTables.ParameterTableType.GRID)
                    {
                        NEOProgrammerConfiguration.ProgrammerDataParameters myParameter = null;

                        for(short parIdx = 0; parIdx < myTable.myGridColumnHeader.Count; parIdx++)
                        {
                            myParameter = myTable.myGridColumnHeader[parIdx];
                            if (myParameter.IsTranslate == true)
                            {
                                if (SynconizeProgrammerAndConfigAddTranslateListBox(ref translateID, ref myTab, ref myParameter) == false)
                                {
                                    faultDetcted = true;
                                }
                            }
                        }
                    }
                }
            }
            return !faultDetcted;
        }

        private NEOProgrammerConfiguration.ProgrammerDataTab.ListBoxType SynconizeProgrammerAndConfigFindListBox(ref List<NEOProgrammerConfiguration.ProgrammerDataTab.ListBoxType> myListBoxList, int ListBoxID)
        {
            foreach (NEOProgrammerConfiguration.ProgrammerDataTab.ListBoxType myListBox in myListBoxList)
            {
                if (myListBox.ID == ListBoxID)
                {
                    return myListBox;
                }
            }
            return null;
        }

        private void SynconizeProgrammerAndConfigAddListBoxRow(ref NEOProgrammerConfiguration.ProgrammerDataTab.ListBoxType foundListBox, String newValue, String parameter = "")
        {
            int foundSortParameter = short.MinValue;
            NEOProgrammerConfiguration.ProgrammerDataListBoxRow newRow = new NEOProgrammerConfiguration.ProgrammerDataListBoxRow();

            if (Utilities.PassWord.GetAccessRight() == Utilities.PassWord.AccessRightType.SUPERADMIN)
            {
                if (parameter.Length < 1)
                {
                    NEO2G_programmer.Dialog.SimpleMessageBox.myShow(NEO2G_programmer.Program.myMainForm, NEO2G_programmer.Language.Language.TR("ERROR: Listbox " + foundListBox.ID.ToString() + " is missing value '" + newValue + "', adding it as entry 'UNKNOWN " + newValue + "'"), "", NEO2G_programmer.Dialog.SimpleMessageBox.SMessType.OK);
                }
                else
                {
                    NEO2G_programmer.Dialog.SimpleMessageBox.myShow(NEO2G_programmer.Program.myMainForm, NEO2G_programmer.Language.Language.TR("ERROR: For parameter '" + parameter + "' Listbox " + foundListBox.ID.ToString() + " is missing value '" + newValue + "', adding it as entry 'UNKNOWN " + newValue + "'"), "", NEO2G_programmer.Dialog.SimpleMessageBox.SMessType.OK);
                }
            }
            if (parameter.Length < 1)
            {
                Utilities.LogFile.AddToLogFile("ERROR: Listbox " + foundListBox.ID.ToString() + " is missing value '" + newValue + "', adding it as entry 'UNKNOWN " + newValue + "'");
            }
            else
            {
                Utilities.LogFile.AddToLogFile("ERROR: For parameter '" + parameter + "' Listbox " + foundListBox.ID.ToString() + " is missing value '" + newValue + "', adding it as entry 'UNKNOWN " + newValue + "'");
            }

            foreach (NEOProgrammerConfiguration.ProgrammerDataListBoxRow listBoxRow in foundListBox.myRows)
            {
                if (foundSortParameter < listBoxRow.myRow)
                {
                    foundSortParameter = listBoxRow.myRow;
                }
            }
            foundSortParameter++;

            newRow.myID = foundListBox.ID;
            newRow.myRow = foundSortParameter;
            newRow.myText = NEO2G_programmer.Language.Language.TR("UNKNOWN") + " " + newValue;
            newRow.myTextValue = newValue;

            myProgrammer.myData.AddListBoxRow(ref newRow);
        }

        private struct translateCrossValue
        {
            public UInt16 id;
            public UInt32 value;
        }

        private bool SynconizeProgrammerAndConfigAddTranslateListBox(ref int translateID, ref NEOProgrammerConfiguration.ProgrammerDataTab myTab, ref NEOProgrammerConfiguration.ProgrammerDataParameters myParameter)
        {
            bool returnValue = false;
            List<translateCrossValue> translateValueList = new List<translateCrossValue>();
            int irl1, irl2, irl3;
            NEO.ConfigDataTop tmpConfigData = null;
            irl1 = 0;
            irl2 = -2;
            irl3 = -2;

            String[] sindex = myParameter.TranslatID.Split(new char[] { '.' }, StringSplitOptions.RemoveEmptyEntries);
            if (sindex.Length == 2)
            {
                if (false == sindex[0].Equals("*"))
                {
                    Int32.TryParse(sindex[0], out irl1);
                }
                if (false == sindex[1].Equals("*"))
                {
                    Int32.TryParse(sindex[1], out irl2);
                }
                irl3 = 0;
                if (irl2 == -2) //Has wild card '*'
                {
                    for (UInt16 wild = 1; wild < 256; wild++)
                    {
                        myNEO.myNEO2G.FindConfigData((ushort)irl1, wild, (short)irl3, ref tmpConfigData);
                        //Some parameters such as signals are addressed as "wild.irl3" instead of "irl2.irl3"
                        if (tmpConfigData == null && irl3 == 0)
                        {
                            myNEO.myNEO2G.FindConfigData((ushort)irl1, wild, (short)-2, ref tmpConfigData);
                        }
                        if (tmpConfigData != null && tmpConfigData.valid == true)
                        {
                            translateCrossValue foundTranslateValue = new translateCrossValue();
                            NEO.ConfigDataUInt32 confUInt = (NEO.ConfigDataUInt32)tmpConfigData;
                            foundTranslateValue.id = confUInt.level2;
                            foundTranslateValue.value = confUInt.val;
                            translateValueList.Add(foundTranslateValue);
                        }
                    }
                }
                else
                {
                    myNEO.myNEO2G.FindConfigData((ushort)irl1, (ushort)irl2, (short)irl3, ref tmpConfigData);
                    if (tmpConfigData != null && tmpConfigData.valid == true)
                    {
                        translateCrossValue foundTranslateValue = new translateCrossValue();
                        NEO.ConfigDataUInt32 confUInt = (NEO.ConfigDataUInt32)tmpConfigData;
                        foundTranslateValue.id = confUInt.level2;
                        foundTranslateValue.value = confUInt.val;
                        translateValueList.Add(foundTranslateValue);
                    }
                }
            }
            else if (sindex.Length == 3)
            {
                if (false == sindex[0].Equals("*"))
                {
                    Int32.TryParse(sindex[0], out irl1);
                }
                if (false == sindex[1].Equals("*"))
                {
                    Int32.TryParse(sindex[1], out irl2);
                }
                if (false == sindex[2].Equals("*"))
                {
                    Int32.TryParse(sindex[2], out irl3);
                }

                if (irl2 == -2) //WildCard 
                {
                    for (UInt16 wild = 1; wild < 256; wild++)
                    {
                        myNEO.myNEO2G.FindConfigData((ushort)irl1, wild, (short)irl3, ref tmpConfigData);
                        if (tmpConfigData != null)
                        {
                            {
                                translateCrossValue foundTranslateValue = new translateCrossValue();
                                NEO.ConfigDataUInt32 confUInt = (NEO.ConfigDataUInt32)tmpConfigData;
                                foundTranslateValue.id = wild;
                                foundTranslateValue.value = confUInt.val;
                                translateValueList.Add(foundTranslateValue);
                            }
                        }
                    }
                }

                if (irl3 == -2) //WildCard 
                {
                    for (UInt16 wild = 1; wild < 40; wild++)
                    {//Assume that there is not more than 40 3rd index
                        myNEO.myNEO2G.FindConfigData((ushort)irl1, (ushort)irl2, (short)wild, ref tmpConfigData);
                        if (tmpConfigData != null)
                        {
                            {
                                translateCrossValue foundTranslateValue = new translateCrossValue();
                                NEO.ConfigDataUInt32 confUInt = (NEO.ConfigDataUInt32)tmpConfigData;
                                foundTranslateValue.id = wild;
                                foundTranslateValue.value = confUInt.val;
                                translateValueList.Add(foundTranslateValue);
                            }
                        }
                    }
                }
            }

            NEOProgrammerConfiguration.ProgrammerDataListBoxRow newRow = null;
            for (int ix = 0; ix < myTab.myListBoxList.Count(); ix++)
            {
                if (myTab.myListBoxList[ix].ID == myParameter.OriginalListBoxID)
                {
                    myTab.RemoveListBox(translateID); //Reset any old created listbox to translate
                    newRow = new NEOProgrammerConfiguration.ProgrammerDataListBoxRow();
                    newRow.myID = translateID;
                    newRow.myRow = 0;
                    newRow.myText = NEO2G_programmer.Language.Language.TR("No value"); ;
                    newRow.myTextValue = "0";
                    myTab.AddListBoxRow(ref newRow);

                    for (int i = 0; i < translateValueList.Count; i++)
                    {
                        UInt16 value = (UInt16)translateValueList[i].value;
                        int rowCount = myTab.myListBoxList[ix].myRows.Count;
                        UInt16 listBoxValue;
                        for (int j = 0; j < rowCount; j++)
                        {
                            UInt16.TryParse(myTab.myListBoxList[ix].myRows[j].myTextValue, out listBoxValue);
                            if (listBoxValue == value)
                            {
                                newRow = new NEOProgrammerConfiguration.ProgrammerDataListBoxRow();
                                newRow.myID = translateID;
                                newRow.myRow = i + 1;
                                newRow.myText = myTab.myListBoxList[ix].myRows[j].myText; ;
                                newRow.myTextValue = translateValueList[i].id.ToString();
                                myTab.AddListBoxRow(ref newRow);
                            }
                        }
                    }
                    if (newRow != null) //If we have added any translation
                    {
                        myParameter.ListBoxID = translateID;
                    }
                    else
                    {
                        myParameter.ListBoxID = translateID;
                        myTab.AddEmptyListBox(translateID);
                    }
                    break;
                }
            }
            translateID++;
            
            if ((returnValue == true) && (myNEO.FileName.Length > 0))
            {//We have current unit to check, the after value should be calculated from id

                String invalidMsg = "ERROR: Translate Listbox, the parameter argument to translate is wrong for translate signal ";
                if (myParameter.level2 == (int)NEOProgrammerConfiguration.Programmer.PC_ParameterTable.grid)
                {
                    invalidMsg = invalidMsg + myParameter.level1 + ".*." + myParameter.level3;
                }
                else
                {
                    invalidMsg = invalidMsg + myParameter.level1 + "." + myParameter.level2 + "." + myParameter.level3;
                }
                if (translateValueList.Count == 0)
                {
                    invalidMsg = invalidMsg + Environment.NewLine + NEO2G_programmer.Language.Language.TR("The parameter file did not contain any") + " " + myParameter.TranslatID + " signals";
                }
                if (returnValue == true)
                {
                    invalidMsg = invalidMsg + Environment.NewLine + "The original listbox file did not contain all signal values from the signals" + myParameter.TranslatID;
                }
                Utilities.LogFile.AddToLogFile(invalidMsg);
                myParameter.IsTranslate = false;
                myParameter.IsListBox = false;

                if (Utilities.PassWord.GetAccessRight() == Utilities.PassWord.AccessRightType.SUPERADMIN)
                { 
                    NEO2G_programmer.Dialog.SimpleMessageBox.myShow(NEO2G_programmer.Program.myMainForm, invalidMsg, "", NEO2G_programmer.Dialog.SimpleMessageBox.SMessType.OK);
                }
                else
                {
                    myParameter.AccessLevel = Utilities.PassWord.AccessRightType.SUPERADMIN;
                    return false;
                }
            }
            return true; 
        }

        private void SynconizeProgrammerAndConfigCheckList(NEOProgrammerConfiguration.ProgrammerDataTab myTab, NEOProgrammerConfiguration.ProgrammerDataParameters myParameter, ref NEO.ConfigDataTop conf, ref bool foundMissing)
        {
            bool findMissing = true;
            int listBoxID = myParameter.ListBoxID;
            NEOProgrammerConfiguration.ProgrammerDataTab.ListBoxType tmpListBox = null;

            //Check if we have a higher address than what is in programmer file (only for tables, no action for list...)
            foreach (NEOProgrammerConfiguration.ProgrammerDataTables myTable in myTab.myTables)
            {
                foreach(NEOProgrammerConfiguration.ProgrammerDataParameters gridParameter in myTable.myGridColumnHeader)
                {
                    if((conf.dataType == NEO.ConfigDataTop.ConfigItemType.UINT) && ((NEO.ConfigDataUInt32)conf).level1 == gridParameter.level1 && 
                        myParameter.level2 == (int)NEOProgrammerConfiguration.Programmer.PC_ParameterTable.grid &&
                        ((NEO.ConfigDataUInt32)conf).level3 == gridParameter.level3 &&
                        ((NEO.ConfigDataUInt32)conf).level2 > myTable.myGridLineHeader.Count)
                    {
                        findMissing = false;
                    }
                }
            }



            tmpListBox = SynconizeProgrammerAndConfigFindListBox(ref myTab.myListBoxList, myParameter.ListBoxID);
            switch (conf.dataType)
            {
                case NEO.ConfigDataTop.ConfigItemType.BOOL:
                    foreach (NEOProgrammerConfiguration.ProgrammerDataListBoxRow tmpListBoxRow in tmpListBox.myRows)
                    {
                        if (((NEO.ConfigDataBool)conf).val == true)
                        {
                            if (tmpListBoxRow.myTextValue.Equals("1"))
                            {
                                findMissing = false;
                                break;
                            }
                        }
                        else
                        {
                            if (tmpListBoxRow.myTextValue.Equals("0"))
                            {
                                findMissing = false;
                                break;
                            }
                        }
                    }
                    if (findMissing == true)
                    {
                        foundMissing = true;
                        if (((NEO.ConfigDataBool)conf).val == true)
                        {
                            SynconizeProgrammerAndConfigAddListBoxRow(ref tmpListBox, "1");
                        }
                        else
                        {
                            SynconizeProgrammerAndConfigAddListBoxRow(ref tmpListBox, "0");
                        }
                    }
                    break;
                case NEO.ConfigDataTop.ConfigItemType.FLOAT:
                    foreach (NEOProgrammerConfiguration.ProgrammerDataListBoxRow tmpListBoxRow in tmpListBox.myRows)
                    {
                        if (((NEO.ConfigDataFloat)conf).valString.Equals(tmpListBoxRow.myTextValue))
                        {
                            findMissing = false;
                            break;
                        }
                    }
                    if (findMissing == true)
                    {
                        NEO.ConfigDataFloat tmpVal = new NEO.ConfigDataFloat();
                        foundMissing = true;
                        tmpVal.val = ((NEO.ConfigDataFloat)conf).val;
                        SynconizeProgrammerAndConfigAddListBoxRow(ref tmpListBox, tmpVal.valString);
                    }
                    break;
                case NEO.ConfigDataTop.ConfigItemType.RTC:
                    foreach (NEOProgrammerConfiguration.ProgrammerDataListBoxRow tmpListBoxRow in tmpListBox.myRows)
                    {
                        if (((NEO.ConfigDataRTC)conf).val.Equals(tmpListBoxRow.myTextValue))
                        {
                            findMissing = false;
                            break;
                        }
                    }
                    if (findMissing == true)
                    {
                        foundMissing = true;
                        SynconizeProgrammerAndConfigAddListBoxRow(ref tmpListBox, ((NEO.ConfigDataRTC)conf).val);
                    }
                    break;
                case NEO.ConfigDataTop.ConfigItemType.SINT:
                    foreach (NEOProgrammerConfiguration.ProgrammerDataListBoxRow tmpListBoxRow in tmpListBox.myRows)
                    {
                        if (((NEO.ConfigDataSInt32)conf).valString.Equals(tmpListBoxRow.myTextValue))
                        {
                            findMissing = false;
                            break;
                        }
                    }
                    if (findMissing == true)
                    {
                        NEO.ConfigDataSInt32 tmpVal = new NEO.ConfigDataSInt32();
                        foundMissing = true;
                        tmpVal.val = ((NEO.ConfigDataSInt32)conf).val;
                        SynconizeProgrammerAndConfigAddListBoxRow(ref tmpListBox, tmpVal.valString);
                    }
                    break;
                case NEO.ConfigDataTop.ConfigItemType.STRING:
                    foreach (NEOProgrammerConfiguration.ProgrammerDataListBoxRow tmpListBoxRow in tmpListBox.myRows)
                    {
                        if (((NEO.ConfigDataString)conf).val.Equals(tmpListBoxRow.myTextValue))
                        {
                            findMissing = false;
                            break;
                        }
                    }
                    if (findMissing == true)
                    {
                        foundMissing = true;
                        SynconizeProgrammerAndConfigAddListBoxRow(ref tmpListBox, ((NEO.ConfigDataString)conf).val, myParameter.GetParameterLevel());
                    }
                    break;
                case NEO.ConfigDataTop.ConfigItemType.UINT:
                    foreach (NEOProgrammerConfiguration.ProgrammerDataListBoxRow tmpListBoxRow in tmpListBox.myRows)
                    {
                        if (((NEO.ConfigDataUInt32)conf).valString.Equals(tmpListBoxRow.myTextValue))
                        {
                            findMissing = false;
                            break;
                        }
                    }
                    if (findMissing == true)
                    {
                        foundMissing = true;
                        SynconizeProgrammerAndConfigAddListBoxRow(ref tmpListBox, ((NEO.ConfigDataUInt32)conf).valString, myParameter.GetParameterLevel());
                    }
                    break;
                default:
                    break;
            }
        }
        private void SynchronizeProgrammerAndConfigParameterScaling()
        {
            foreach (NEOProgrammerConfiguration.ProgrammerDataTab myTab in myProgrammer.myData.myTabs)
            {
                foreach (NEOProgrammerConfiguration.ProgrammerDataTables myTable in myTab.myTables)
                {
                    if (myTable.tableType == NEOProgrammerConfiguration.ProgrammerDataTables.ParameterTableType.LIST)
                    {
                        foreach (NEOProgrammerConfiguration.ProgrammerDataParameters myParameter in myTable.myListParameters)
                        {
                            NEO.ConfigDataTop tmpConfigData = null;
                            myNEO.myNEO2G.FindConfigData((ushort)myParameter.level1, (ushort)myParameter.level2, (short)myParameter.level3, ref tmpConfigData);
                            if (tmpConfigData != null)
                            {
                                if (tmpConfigData.dataType == NEO.ConfigDataTop.ConfigItemType.SINT)
                                {
                                    NEO.ConfigDataSInt32 tmpData = (NEO.ConfigDataSInt32)tmpConfigData;
                                    tmpData.scalingFactor = myParameter.scalingFactor;
                                    if ((tmpData.valid == true) && (myParameter.scalingFactor != 1))
                                    {
                                        tmpData.val = tmpData.val / (int)tmpData.scalingFactor;
                                    }
                                }
                                else if (tmpConfigData.dataType == NEO.ConfigDataTop.ConfigItemType.UINT)
                                {
                                    NEO.ConfigDataUInt32 tmpData = (NEO.ConfigDataUInt32)tmpConfigData;
                                    tmpData.scalingFactor = myParameter.scalingFactor;
                                    if ((tmpData.valid == true) && (myParameter.scalingFactor != 1))
                                    {
                                        tmpData.val = tmpData.val / tmpData.scalingFactor;
                                    }
                                }
                                else if (tmpConfigData.dataType == NEO.ConfigDataTop.ConfigItemType.FLOAT)
                                {
                                    NEO.ConfigDataFloat tmpData = (NEO.ConfigDataFloat)tmpConfigData;
                                    tmpData.scalingFactor = myParameter.scalingFactor;
                                    if ((tmpData.valid == true) && (myParameter.scalingFactor != 1))
                                    {
                                        tmpData.val = tmpData.val / tmpData.scalingFactor;
                                    }
                                }
                            }
                        }
                    }
                    else if (myTable.tableType == NEOProgrammerConfiguration.ProgrammerDataTables.ParameterTableType.GRID)
                    {
                        NEO.ConfigDataBlock myCbd = myNEO.myNEO2G.FindConfigBlockData((ushort)myTable.myGridH1.level1);
                        if (myCbd != null)
                        {
                            for (int irow = 1; irow <= myTable.myGridLineHeader.Count; irow++)
                            {
                                for (int icol = 0; icol != myTable.myGridColumnHeader.Count; icol++)
                                {
                                    NEO.ConfigDataLev myConfig = myTable.myDataBlockSource.blockItem[irow, myTable.myGridColumnHeader[icol].level3];
                                    switch (myConfig.dataType)
                                    {
                                        case NEO.ConfigDataTop.ConfigItemType.SINT:
                                            NEO.ConfigDataSInt32 sintData = (NEO.ConfigDataSInt32)myConfig;
                                            sintData.scalingFactor = myTable.myGridColumnHeader[icol].scalingFactor;
                                            if ((sintData.valid == true) && (myTable.myGridColumnHeader[icol].scalingFactor != 1))
                                            {
                                                sintData.val = sintData.val / (int)sintData.scalingFactor;
                                            }
                                            break;
                                        case NEO.ConfigDataTop.ConfigItemType.UINT:
                                            NEO.ConfigDataUInt32 uintData = (NEO.ConfigDataUInt32)myConfig;
                                            uintData.scalingFactor = myTable.myGridColumnHeader[icol].scalingFactor;
                                            if ((uintData.valid == true) && (myTable.myGridColumnHeader[icol].scalingFactor != 1))
                                            {
                                                uintData.val = uintData.val / uintData.scalingFactor;
                                            }
                                            break;
                                        case NEO.ConfigDataTop.ConfigItemType.FLOAT:
                                            NEO.ConfigDataFloat floatData = (NEO.ConfigDataFloat)myConfig;
                                            floatData.scalingFactor = myTable.myGridColumnHeader[icol].scalingFactor;
                                            if ((floatData.valid == true) && (myTable.myGridColumnHeader[icol].scalingFactor != 1))
                                            {
                                                floatData.val = floatData.val / floatData.scalingFactor;
                                            }
                                            break;
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }


        private void eraseParameterValues(NEO.ConfigData config, List<NEOProgrammerConfiguration.Programmer.ParameterLevel> parameters)
        {
            List<NEO.ConfigDataTop> readConfig = config.myData;
            foreach (NEOProgrammerConfiguration.Programmer.ParameterLevel parameter in parameters)
            {
                bool ignoreLevel2 = (parameter.level2 == (int)NEOProgrammerConfiguration.Programmer.PC_ParameterTable.grid) || (parameter.level2 == (int)NEOProgrammerConfiguration.Programmer.PC_ParameterTable.vertical);
                bool ignoreLevel3 = (parameter.level3 == (int)NEOProgrammerConfiguration.Programmer.PC_ParameterTable.grid) || (parameter.level3 == (int)NEOProgrammerConfiguration.Programmer.PC_ParameterTable.vertical);
                for (int i = 0; i != readConfig.Count; i++)
                {
                    switch (readConfig[i].dataType)
                    {
                        case NEO.ConfigDataTop.ConfigItemType.UINT:
                        case NEO.ConfigDataTop.ConfigItemType.SINT:
                        case NEO.ConfigDataTop.ConfigItemType.BOOL:
                        case NEO.ConfigDataTop.ConfigItemType.STRING:
                        case NEO.ConfigDataTop.ConfigItemType.RTC:
                        case NEO.ConfigDataTop.ConfigItemType.FLOAT:
                            NEO.ConfigDataLev parameterObject = (NEO.ConfigDataLev)readConfig[i];
                            if ((parameterObject.level1 == parameter.level1) && (ignoreLevel2 || parameterObject.level2 == parameter.level2) && (ignoreLevel3 || parameterObject.level3 == parameter.level3))
                            {
                                parameterObject.erase = true;
                            }
                            break;
                        case NEO.ConfigDataTop.ConfigItemType.BLOCK:
                            {
                                NEO.ConfigDataBlock parameterBlockObject = (NEO.ConfigDataBlock)readConfig[i];
                                if (parameterBlockObject.blockNumber == parameter.level1)
                                {//level1 is same in block 
                                    if (ignoreLevel2 && ignoreLevel3)
                                    {// Erase all
                                        for (int ii = 0; ii != parameterBlockObject.blockItem.GetLength(0); ii++)
                                        {
                                            for (int jj = 1; jj != parameterBlockObject.blockItem.GetLength(1); jj++)
                                            {
                                                if (parameterBlockObject.blockItem[ii, jj] != null)
                                                {
                                                    parameterBlockObject.blockItem[ii, jj].erase = true;
                                                }
                                            }
                                        }
                                    }
                                    else if (ignoreLevel3)// column data is same, erase all rows with same column
                                    {
                                        if (parameter.level2 < parameterBlockObject.blockItem.GetLength(0))
                                        {
                                            for (int jj = 1; jj != parameterBlockObject.blockItem.GetLength(1); jj++)
                                            {
                                                if (parameterBlockObject.blockItem[parameter.level2, jj] != null)
                                                {
                                                    parameterBlockObject.blockItem[parameter.level2, jj].erase = true;
                                                }
                                            }
                                        }
                                    }
                                    else if (ignoreLevel2) // row data is same, erase all columns with same row
                                    {
                                        if (parameter.level3 < parameterBlockObject.blockItem.GetLength(1))
                                        {
                                            for (int ii = 0; ii != parameterBlockObject.blockItem.GetLength(0); ii++)
                                            {
                                                if (parameterBlockObject.blockItem[ii, parameter.level3] != null)
                                                {
                                                    parameterBlockObject.blockItem[ii, parameter.level3].erase = true;
                                                }
                                            }
                                        }
                                    }
                                    else // all data is same
                                    {
                                        int row = parameter.level2;
                                        int col = parameter.level3;
                                        if (row < parameterBlockObject.blockItem.GetLength(0) && col < parameterBlockObject.blockItem.GetLength(1) && parameterBlockObject.blockItem[row, col] != null)
                                        {// row and column are not out of scope and address have actual data element 
                                            parameterBlockObject.blockItem[row, col].erase = true;
                                        }
                                    }
                                }
                            }
                            break;
                        default:
                            //Nothing to do...
                            break;
                    }

                }
            }
        }

        private void PreserveParameterValues(NEO.ConfigData newConfig, NEO.ConfigData oldConfig, List<NEOProgrammerConfiguration.Programmer.ParameterLevel> parameters)
        {
            List<NEO.ConfigDataTop> readConfig = newConfig.myData;
            List<NEO.ConfigDataTop> writeConfig = oldConfig.myData;
            foreach (NEOProgrammerConfiguration.Programmer.ParameterLevel parameter in parameters)
            {
                bool ignoreLevel2 = (parameter.level2 == (int)NEOProgrammerConfiguration.Programmer.PC_ParameterTable.grid) || (parameter.level2 == (int)NEOProgrammerConfiguration.Programmer.PC_ParameterTable.vertical);
                bool ignoreLevel3 = (parameter.level3 == (int)NEOProgrammerConfiguration.Programmer.PC_ParameterTable.grid) || (parameter.level3 == (int)NEOProgrammerConfiguration.Programmer.PC_ParameterTable.vertical);
                for (int i = 0; i != writeConfig.Count; i++)
                {
                    switch (writeConfig[i].dataType)
                    {
                        case NEO.ConfigDataTop.ConfigItemType.UINT:
                        case NEO.ConfigDataTop.ConfigItemType.SINT:
                        case NEO.ConfigDataTop.ConfigItemType.BOOL:
                        case NEO.ConfigDataTop.ConfigItemType.STRING:
                        case NEO.ConfigDataTop.ConfigItemType.RTC:
                        case NEO.ConfigDataTop.ConfigItemType.FLOAT:
                            NEO.ConfigDataLev writeParameter = (NEO.ConfigDataLev)writeConfig[i];
                            if ((writeParameter.level1 == parameter.level1) && (ignoreLevel2 || writeParameter.level2 == parameter.level2) && (ignoreLevel3 || writeParameter.level3 == parameter.level3))
                            {                                                                                                        
                                NEO.ConfigDataLev readParameter = null;
                                
                                int readIndex = -1;
                                if (newConfig.FindNonBlockData(writeParameter.level1, writeParameter.level2, writeParameter.level3, ref readIndex))
                                {//Element exist
                                    if (writeParameter.dataType != newConfig.myData[readIndex].dataType)
                                    {//Do not copy if type is different
                                        continue;
                                    }
                                    newConfig.myData[readIndex] = CopyConfigDataParameter(writeParameter);
                                    newConfig.myData[readIndex].erase = false;
                                }
                                else
                                { 
                                    String line = "";
                                    readParameter = CopyConfigDataParameter(writeParameter);
                                    readParameter.erase = false;
                                    if (readParameter != null)
                                    {
                                        newConfig.Add(readParameter, ref line);
                                    }
                                }
                                
                            }
                           
                            break;
                        case NEO.ConfigDataTop.ConfigItemType.BLOCK:
                            NEO.ConfigDataBlock tmpWriteParameterBlock;
                            NEO.ConfigDataBlock tmpReadParameterBlock = null;
                            tmpWriteParameterBlock = (NEO.ConfigDataBlock)writeConfig[i];
                            if (parameter.level1 == tmpWriteParameterBlock.blockNumber)
                            {
                                bool rows;
                                bool columns;
                                foreach (NEO.ConfigDataTop configData in readConfig)
                                {
                                    if ((configData != null) && (configData.GetType() == typeof(NEO.ConfigDataBlock)))
                                    {
                                        if (((NEO.ConfigDataBlock)configData).blockNumber == tmpWriteParameterBlock.blockNumber)
                                        {
                                            tmpReadParameterBlock = (NEO.ConfigDataBlock)configData;
                                        }
                                    }
                                }
                                rows = tmpWriteParameterBlock.nrOfItem >= parameter.level2;
                                columns = tmpWriteParameterBlock.nrOfParameter >= parameter.level3;
                                if ((ignoreLevel2 && columns) || (ignoreLevel3 && rows) || (ignoreLevel2 == false && ignoreLevel3 == false && rows == true && columns == true))
                                {
                                    if (tmpReadParameterBlock == null)
                                    {//Create new if it doesn't exist
                                        Int16 nrOfItem = (Int16)parameter.level2;
                                        Int16 nrOfParameter = (Int16)tmpWriteParameterBlock.nrOfParameter;
                                        tmpReadParameterBlock = new NEO.ConfigDataBlock(nrOfItem, nrOfParameter);
                                        tmpReadParameterBlock.blockNumber = tmpWriteParameterBlock.blockNumber;
                                        tmpReadParameterBlock.parameterGroup = tmpWriteParameterBlock.parameterGroup;
                                        tmpReadParameterBlock.valid = true;
                                        for(int i2 = 1; i2 != nrOfParameter + 1; i2++)
                                        {
                                            tmpReadParameterBlock.DefineParameter(i2, tmpWriteParameterBlock.blockItem[1, i2].dataType, tmpWriteParameterBlock.blockItem[1, i2].lenght);
                                        }
                                        readConfig.Add(tmpReadParameterBlock);
                                    }
                                    int rowsToExpand = 0;
                                    if (ignoreLevel2)
                                    {
                                        rowsToExpand = tmpWriteParameterBlock.nrOfItem - tmpReadParameterBlock.nrOfItem;
                                    }
                                    else
                                    {
                                        rowsToExpand = parameter.level2 - tmpReadParameterBlock.nrOfItem;
                                    }
                                    if (rowsToExpand > 0)
                                    {
                                        for (int i2 = 0; i2 != rowsToExpand; i2++)
                                        {
                                            tmpReadParameterBlock.SetDataExpandrow(); // expand with one row
                                        }
                                    }
                                    if (ignoreLevel2)
                                    {//column
                                        if(tmpWriteParameterBlock.nrOfItem <= tmpReadParameterBlock.nrOfItem)
                                        { 
                                            for (int i2 = 1; i2 <= tmpWriteParameterBlock.nrOfItem; i2++)
                                            {
                                                NEO.ConfigDataLev configData = tmpWriteParameterBlock.blockItem[i2, parameter.level3];
                                                if (configData != null)//If element have value
                                                {
                                                    tmpReadParameterBlock.blockItem[i2, parameter.level3] = CopyConfigDataParameter(configData);
                                                    tmpReadParameterBlock.blockItem[i2, parameter.level3].erase = false;
                                                }
                                            }
                                        }
                                    }
                                    else if (ignoreLevel3)
                                    {//Row
                                        if (parameter.level2 <= tmpReadParameterBlock.nrOfItem)
                                        {
                                            for (int i2 = 1; i2 <= tmpWriteParameterBlock.nrOfParameter; i2++)
                                            {
                                                NEO.ConfigDataLev configData = tmpWriteParameterBlock.blockItem[parameter.level2, i2];
                                                if (configData != null)
                                                {
                                                    tmpReadParameterBlock.blockItem[parameter.level2, i2] = CopyConfigDataParameter(configData);
                                                    tmpReadParameterBlock.blockItem[parameter.level2, i2].erase = false;
                                                }
                                            }
                                        }
                                    }
                                    else
                                    {//complete
                                        NEO.ConfigDataLev configData = tmpWriteParameterBlock.blockItem[parameter.level2, parameter.level3];
                                        if (configData != null)
                                        {// element at row/column have value
                                            tmpReadParameterBlock.blockItem[parameter.level2, parameter.level3] = CopyConfigDataParameter(configData);
                                            tmpReadParameterBlock.blockItem[parameter.level2, parameter.level3].erase = false;
                                        }
                                    }
                                }
                            }
                            break;
                        default:
                            //Nothing to do...
                            break;
                    }

                }
            }
        }

        private NEO.ConfigDataLev CopyConfigDataParameter(NEO.ConfigDataLev dataToCopy)
        {
            NEO.ConfigDataLev retVal = null;
            switch (dataToCopy.dataType)
            {
                case NEO.ConfigDataTop.ConfigItemType.BOOL:
                    retVal = new NEO.ConfigDataBool();
                    ((NEO.ConfigDataBool)retVal).val = ((NEO.ConfigDataBool)dataToCopy).val;
                    break;
                case NEO.ConfigDataTop.ConfigItemType.FLOAT:
                    retVal = new NEO.ConfigDataFloat();
                    ((NEO.ConfigDataFloat)retVal).val = ((NEO.ConfigDataFloat)dataToCopy).val;
                    ((NEO.ConfigDataFloat)retVal).scalingFactor = ((NEO.ConfigDataFloat)dataToCopy).scalingFactor;
                    break;
                case NEO.ConfigDataTop.ConfigItemType.RTC:
                    retVal = new NEO.ConfigDataRTC();
                    String rtcValue = (((NEO.ConfigDataRTC)dataToCopy).val);
                    if (rtcValue != null)
                    {
                       ((NEO.ConfigDataRTC)retVal).val = String.Copy(rtcValue);
                    }
                    else
                    {
                        ((NEO.ConfigDataRTC)retVal).val = null;
                    }
                    break;
                case NEO.ConfigDataTop.ConfigItemType.SINT:
                    retVal = new NEO.ConfigDataSInt32();
                    ((NEO.ConfigDataSInt32)retVal).val = ((NEO.ConfigDataSInt32)dataToCopy).val;
                    ((NEO.ConfigDataSInt32)retVal).scalingFactor = ((NEO.ConfigDataSInt32)dataToCopy).scalingFactor;
                    break;
                case NEO.ConfigDataTop.ConfigItemType.UINT:
                    retVal = new NEO.ConfigDataUInt32();
                    ((NEO.ConfigDataUInt32)retVal).val = ((NEO.ConfigDataUInt32)dataToCopy).val;
                    ((NEO.ConfigDataUInt32)retVal).scalingFactor = ((NEO.ConfigDataUInt32)dataToCopy).scalingFactor;
                    break;
                case NEO.ConfigDataTop.ConfigItemType.STRING:
                    retVal = new NEO.ConfigDataString();
                    String stringValue = (((NEO.ConfigDataString)dataToCopy).val);
                    if(stringValue != null)
                    {
                        ((NEO.ConfigDataString)retVal).val = String.Copy(stringValue);
                    }
                    else
                    {
                        ((NEO.ConfigDataString)retVal).val = null;
                    }
                    break;
                default:
                    break;
            }
            if (retVal != null)
            {
                retVal.level1 = dataToCopy.level1;
                retVal.level2 = dataToCopy.level2;
                retVal.level3 = dataToCopy.level3;
                retVal.lenght = dataToCopy.lenght;
                if (dataToCopy.OriginalLine != null)
                {
                    retVal.OriginalLine = String.Copy(dataToCopy.OriginalLine);
                }
                retVal.valid = dataToCopy.valid;
                retVal.ValueType = dataToCopy.ValueType; ;
                retVal.parameterGroup = dataToCopy.parameterGroup;
                retVal.erase = dataToCopy.erase;
                retVal.blockData = dataToCopy.blockData;
            }
            return retVal;
        }

        public void SetupProgrammerUI()
        {
            float progressBarIndicator, progressBarIncrement, nrOfTabs;
            List<NEOControl.ParameterTabView> optionalTabs = new List<NEOControl.ParameterTabView>();

            if (myProgrammer == null)
            {
                return;
            }
            if (myProgrammer.valid == false)
            {//Should not be any missing but there is always a risk for a file corruption between save and this test...
                return;
            }
            this.SuspendLayout();
            
            NEO2G_programmer.Dialog.NeoUIProgressBar.UpdateText(NEO2G_programmer.Language.Language.TR("Removing old UI"));
            NEO2G_programmer.Dialog.NeoUIProgressBar.AutoProgress(30, 3000);

            for (int ii = 0; ii < DataTabControl.TabCount; ii++)
            {
                if (DataTabControl.TabPages[ii].HasChildren == true)
                {
                    foreach (TableLayoutPanel oldTabView in DataTabControl.TabPages[ii].Controls)
                    {
                        oldTabView.Visible = false;
                    }
                }
            }


            while (DataTabControl.TabCount > 0)
            {
                if (DataTabControl.TabPages[0].HasChildren == true)
                {
                    foreach (TableLayoutPanel oldTabView in DataTabControl.TabPages[0].Controls)
                    {
                        oldTabView.Dispose();
                    }
                }
                DataTabControl.TabPages.RemoveAt(0);
            }

            DataTabControl.TabPages.Clear();

            //Remove all invisible parameters...
            while (InvisibleTabControl.TabCount > 0)
            {
                InvisibleTabControl.TabPages.RemoveAt(0);
            }
            InvisibleTabControl = new TabControl();

            NEO2G_programmer.Dialog.NeoUIProgressBar.UpdateText(NEO2G_programmer.Language.Language.TR(""));
            progressBarIndicator = 0;
            nrOfTabs = 0;
            foreach (NEOProgrammerConfiguration.ProgrammerDataTab myTab in myProgrammer.myData.myTabs)
            {
                nrOfTabs++;
            }
            progressBarIndicator = NEO2G_programmer.Dialog.NeoUIProgressBar.GetProgressValue();//Should be 30...
            progressBarIncrement = (100 - progressBarIndicator) / nrOfTabs;
            foreach (NEOProgrammerConfiguration.ProgrammerDataTab myTab in myProgrammer.myData.myTabs)
            {
                NEOControl.ParameterTabView createTab = new NEOControl.ParameterTabView();

                progressBarIndicator += progressBarIncrement;
                NEO2G_programmer.Dialog.NeoUIProgressBar.UpdateProgress((UInt16)progressBarIndicator);
                NEO2G_programmer.Dialog.NeoUIProgressBar.UpdateText(NEO2G_programmer.Language.Language.TR("Layout TAB") + ": " + myTab.text);

                createTab.SetInformation(myTab);
                if (createTab.Visible == true)
                {
                    foreach (TableLayoutPanel tableLayoutPanel in createTab.Controls)
                    {
                        tableLayoutPanel.Visible = false;
                    }
                    optionalTabs.Add(createTab);
                }
                else
                {
                    InvisibleTabControl.Controls.Add(createTab);
                }
            }
            foreach (NEOControl.ParameterTabView tmpTab in optionalTabs)
            {   
                    tmpTab.PerformLayout();
                    DataTabControl.Controls.Add(tmpTab);
            }
            this.PerformLayout();

            for (int ii = 0; ii < DataTabControl.TabCount; ii++)
            {
                if (DataTabControl.TabPages[ii].HasChildren == true)
                {
                    foreach (TableLayoutPanel oldTabView in DataTabControl.TabPages[ii].Controls)
                    {
                        oldTabView.Visible = true;
                    }
                }
            }
            this.ResumeLayout(true);
        }

        public bool LoadProgrammerFile()
        {
            NEO2G_programmer.Dialog.NeoUIProgressBar.UpdateText(NEO2G_programmer.Language.Language.TR("Loading parameter file"));
            NEO2G_programmer.Dialog.NeoUIProgressBar.AutoProgress(30, 3000);

            if (myProgrammer.Load(Utilities.Persistent.GetValue("PROGRAMMER_CONFIGURATION_FILE", "")) == false)
            {
                NEO2G_programmer.Dialog.NeoUIProgressBar.RemoveProgress();
                NEO2G_programmer.Dialog.SimpleMessageBox.myShow(NEO2G_programmer.Program.myMainForm, NEO2G_programmer.Language.Language.TR("There are errors in the parameter file~please select a valid one"), "", NEO2G_programmer.Dialog.SimpleMessageBox.SMessType.OK);
                if (Utilities.PassWord.GetAccessRight() == Utilities.PassWord.AccessRightType.SUPERADMIN)
                {
                    Process.Start("notepad.exe", Utilities.LogFile.GetCurrentLogFileName());
                }
                bool loop = true;
                while (loop == true)
                {
                    OpenFileDialog loadOpenFileDialog = new OpenFileDialog();
                    loadOpenFileDialog.CheckFileExists = true;
                    loadOpenFileDialog.CheckPathExists = true;
                    loadOpenFileDialog.DefaultExt = Path.GetExtension(Utilities.Persistent.GetValue("NEO_2G_CONFIG_FILE_NAME", "")).Substring(1);
                    loadOpenFileDialog.Filter = "All files (*.*)|*.*";
                    loadOpenFileDialog.FilterIndex = 1;
                    loadOpenFileDialog.InitialDirectory = Utilities.Persistent.GetValue("NEO_2G_LAST_CONFIG_DIR", "C:\\");
                    loadOpenFileDialog.Title = NEO2G_programmer.Language.Language.TR("Select a unit configuration file");

                    if (loadOpenFileDialog.ShowDialog() == DialogResult.OK)
                    {
                        myProgrammer = new NEOProgrammerConfiguration.Programmer();
                        NEO2G_programmer.Dialog.NeoUIProgressBar.MyShow(NEO2G_programmer.Program.myMainForm, NEO2G_programmer.Language.Language.TR("Setup"));
                        NEO2G_programmer.Dialog.NeoUIProgressBar.UpdateText(NEO2G_programmer.Language.Language.TR("Loading parameter file"));
                        NEO2G_programmer.Dialog.NeoUIProgressBar.AutoProgress(30, 3000);
                        if (myProgrammer.Load(loadOpenFileDialog.FileName) == true)
                        {
                            Utilities.Persistent.SetValue("PROGRAMMER_CONFIGURATION_FILE", myProgrammer.myfileName); // if filePath contains relative path, absolute path will be used.
                            loop = false;
                        }
                        else
                        {
                            NEO2G_programmer.Dialog.NeoUIProgressBar.RemoveProgress();
                            NEO2G_programmer.Dialog.SimpleMessageBox.myShow(NEO2G_programmer.Program.myMainForm, NEO2G_programmer.Language.Language.TR("Not a valid programmer configuration file"), "", NEO2G_programmer.Dialog.SimpleMessageBox.SMessType.OK);
                            if (Utilities.PassWord.GetAccessRight() == Utilities.PassWord.AccessRightType.SUPERADMIN)
                            {
                                Process.Start("notepad.exe", Utilities.LogFile.GetCurrentLogFileName());
                            }
                        }
                    }
                    else
                    {
                        NEO2G_programmer.Dialog.NeoUIProgressBar.RemoveProgress();
                        loop = false;
                        Application.Exit();
                        return false;
                    }
                }
            }
            return true;
        }

        public void SetCorrectAccess()
        {
            //Not visiable things for operator
            bool operatorViewAccess = (Utilities.PassWord.GetAccessRight() == NEO2G_programmer.Utilities.PassWord.AccessRightType.LOW);

            eraseAllTransmittersToolStripMenuItem.Visible = operatorViewAccess;
            eraseAllTransmittersToolStripMenuItem.ShowShortcutKeys = operatorViewAccess;
            keepTransmitters1And9ToolStripMenuItem.Visible = operatorViewAccess;
            keepTransmitters1And9ToolStripMenuItem.ShowShortcutKeys = operatorViewAccess;
            passwordToolStripMenuItem.Visible = !operatorViewAccess;
            passwordToolStripMenuItem.ShowShortcutKeys = !operatorViewAccess;
            propertiesToolStripMenuItem1.Visible = !operatorViewAccess;
            propertiesToolStripMenuItem1.ShowShortcutKeys = !operatorViewAccess;
            saveToolStripMenuItem.Visible = !operatorViewAccess;
            saveToolStripMenuItem.ShowShortcutKeys = !operatorViewAccess;
            saveAsToolStripMenuItem.Visible = !operatorViewAccess;
            saveAsToolStripMenuItem.ShowShortcutKeys = !operatorViewAccess;
            changePasswordToolStripMenuItem.Visible = !operatorViewAccess;
            changePasswordToolStripMenuItem.ShowShortcutKeys = !operatorViewAccess;

            // Special options
            if (Utilities.PassWord.GetAccessRight() == NEO2G_programmer.Utilities.PassWord.AccessRightType.SUPERADMIN)
            {
                signParameterFileToolStripMenuItem.Visible = true;
                signParameterFileToolStripMenuItem.ShowShortcutKeys = true;
                showCurrentLogFileToolStripMenuItem.Visible = true;
                showCurrentLogFileToolStripMenuItem.ShowShortcutKeys = true;
                encryptdecryptFileToolStripMenuItem.Visible = true;
                encryptdecryptFileToolStripMenuItem.ShowShortcutKeys = true;
            }
            else
            {
                signParameterFileToolStripMenuItem.Visible = false;
                signParameterFileToolStripMenuItem.ShowShortcutKeys = false;
                showCurrentLogFileToolStripMenuItem.Visible = false;
                showCurrentLogFileToolStripMenuItem.ShowShortcutKeys = false;
                encryptdecryptFileToolStripMenuItem.Visible = false;
                encryptdecryptFileToolStripMenuItem.ShowShortcutKeys = false;
            }
        }

        private bool LoadNewDevice()
        {
            String drivename = "";
            NEO.NEO.NEOType neoType = NEO.NEO.NEOType.NONE;
            {
                InfoTextBox.Text = NEO2G_programmer.Language.Language.TR("New device connected, checking");
            }
            myNEO = new NEO.NEO(NEO.NEO.NEOType.NEO2G);

            if (myNEO.CheckDrives(out drivename, out neoType))
            {
                if (neoType == NEO.NEO.NEOType.NEO2G)
                {
                    SetUpMyNeoInfo(drivename);
                    return true;
                }
            }
            InfoTextBox.Text = NEO2G_programmer.Language.Language.TR("No valid unit device");
            return false;
        }

        private bool SetUpMyNeoInfoLabel(ref NEO.NEO PresNEO)
        {
            InfoTextBox.Text = NEO2G_programmer.Language.Language.TR("Configuration loaded");
            return true;
        }

        private bool SetUpMyNeoInfo(String fileName)
        {
            InfoTextBox.Text = NEO2G_programmer.Language.Language.TR("Valid unit device found, loading") + " '" + fileName + "'";
            InfoTextBox.Update();
            if (myNEO.LoadNEO2G(fileName) == true)
            {
                return SetUpMyNeoInfoLabel(ref myNEO);
            }
            InfoTextBox.Text = NEO2G_programmer.Language.Language.TR("Not a valid file");
            return false;
        }

        private void loadNEO2GConfigurationFileToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OpenFileDialog loadNEO2GFileDialog = new OpenFileDialog();
            loadNEO2GFileDialog.CheckFileExists = true;
            loadNEO2GFileDialog.CheckPathExists = true;
            loadNEO2GFileDialog.DefaultExt = Path.GetExtension(Utilities.Persistent.GetValue("NEO_2G_CONFIG_FILE_NAME", "")).Substring(1);
            loadNEO2GFileDialog.Filter = "All files (*.*)|*.*";
            loadNEO2GFileDialog.FilterIndex = 1;
            loadNEO2GFileDialog.InitialDirectory = Utilities.Persistent.GetValue("NEO_2G_LAST_CONFIG_DIR", "C:\\");
            loadNEO2GFileDialog.Title = NEO2G_programmer.Language.Language.TR("Select a unit configuration file");

            if (loadNEO2GFileDialog.ShowDialog() == DialogResult.OK)
            {
                myNEO = new NEO.NEO(NEO.NEO.NEOType.NEO2G);
                SetUpMyNeoInfo(loadNEO2GFileDialog.FileName);
            }
        }

        public void DisableDriveCache(String drive)
        {
            const uint IOCTL_DISK_GET_CACHE_INFORMATION = 0x000740D4;
            const uint IOCTL_DISK_SET_CACHE_INFORMATION = 0x0007C0D8;
            var fileHandle = CreateFile(@"\\.\" + drive, FileAccess.ReadWrite, FileShare.Write, IntPtr.Zero, FileMode.Open, 0, IntPtr.Zero);
            DISK_CACHE_INFORMATION InBuffer    = new DISK_CACHE_INFORMATION();
            IntPtr cachePointer = Marshal.AllocHGlobal(Marshal.SizeOf(InBuffer));
            Marshal.StructureToPtr(InBuffer, cachePointer, true);

            int ret = 0;
            if (DeviceIoControl(fileHandle, IOCTL_DISK_GET_CACHE_INFORMATION,
                            IntPtr.Zero, 0,
                            cachePointer, Marshal.SizeOf(InBuffer),
                            ref ret, IntPtr.Zero) < 0)
            {
                CloseHandle(fileHandle);
            }

            InBuffer = (DISK_CACHE_INFORMATION)Marshal.PtrToStructure(cachePointer, typeof(DISK_CACHE_INFORMATION));
            Marshal.FreeHGlobal(cachePointer);
            InBuffer.ReadCacheEnabled = 0;
            InBuffer.WriteCacheEnabled = 0;
            IntPtr p = Marshal.AllocHGlobal(Marshal.SizeOf(InBuffer));
            Marshal.StructureToPtr(InBuffer, p, true);

            if (DeviceIoControl(fileHandle, IOCTL_DISK_SET_CACHE_INFORMATION,
                            p, Marshal.SizeOf(InBuffer),
                            IntPtr.Zero, 0,
                            ref ret, IntPtr.Zero) < 0)
            {
                CloseHandle(fileHandle);
            }
            Marshal.FreeHGlobal(p);
            CloseHandle(fileHandle);
        }

        protected override void WndProc(ref Message m)
        {
            
            foreach (NEOControl.ParameterTabView tmpTab in DataTabControl.TabPages)
            {
                if (tmpTab.TabOpened == true)
                {
                    tmpTab.TabOpened = false;
                    UpdateTranslateListboxes();
                    for (int ix = 0; ix != myProgrammer.myData.myTabs.Count && ix != DataTabControl.TabCount; ix++)
                    {
                        ((NEOControl.ParameterTabView)DataTabControl.TabPages[ix]).UpdateTranslateListboxes(myProgrammer.myData.myTabs[ix]);
                    }
                }
            }
            
            const int WM_DEVICECHANGE = 0x0219;
            const int DBT_DEVICEARRIVAL = 0x8000;
            const int DBT_DEVICEREMOVECOMPLETE = 0x8004;
            if (m.Msg == WM_DEVICECHANGE)
            {
                int info = m.WParam.ToInt32();
                NEO.NEO dummyNEO;
                {
                    String drivename;
                    NEO.NEO.NEOType neoType;
                    switch (info)
                    {
                        case DBT_DEVICEARRIVAL:
                            if (Marshal.ReadInt32(m.LParam, 4) == 2) // 2 = DBT_DEVTYP_VOLUME
                            {
                                dummyNEO = new NEO.NEO(NEO.NEO.NEOType.NONE);
                                drivename = "";
                                DEV_BROADCAST_VOLUME v;
                                v = (DEV_BROADCAST_VOLUME)Marshal.PtrToStructure(m.LParam, typeof(DEV_BROADCAST_VOLUME));
                                InfoTextBox.Focus();
                                if (dummyNEO.CheckDrives(out drivename, out neoType))
                                {
                                    if (neoType == NEO.NEO.NEOType.NEO2G)
                                    {
                                        String fullStringPath = Path.GetPathRoot(drivename).ToUpper();
                                        String neo2gPath = UnitName(v.dbcv_unitmask) + Path.VolumeSeparatorChar.ToString() + Path.DirectorySeparatorChar.ToString();
                                        neo2gPath = neo2gPath.ToUpper();
                                        bool isNeo2g = fullStringPath.Equals(neo2gPath);
                                        if (isNeo2g == true)
                                        {
                                            InfoTextBox.Text = NEO2G_programmer.Language.Language.TR("New device connected, checking");
                                            DisableDriveCache(drivename.Substring(0, drivename.IndexOf(':') + 1));
                                            if (dummyNEO.LoadNEO2G(drivename) == true)
                                            {
                                                InfoTextBox.Text = NEO2G_programmer.Language.Language.TR("New device found");
                                                ReadFromNEOToolStripMenuItem.Enabled = true;
                                                WriteToNEOToolStripMenuItem.Enabled = true;
                                            }
                                            else
                                            {
                                                InfoTextBox.Text = NEO2G_programmer.Language.Language.TR("No valid unit device");
                                            }
                                        }
                                    }
                                }
                            }
                            break;
                        case DBT_DEVICEREMOVECOMPLETE:
                            {
                                DEV_BROADCAST_VOLUME removedVolume = (DEV_BROADCAST_VOLUME)Marshal.PtrToStructure(m.LParam, typeof(DEV_BROADCAST_VOLUME));

                                if ((myNEO != null) && (myNEO.WhatNEOType == NEO.NEO.NEOType.NEO2G))
                                {
                                    if (myNEO.CheckDrives(out drivename, out neoType) == false)
                                    {
                                        ReadFromNEOToolStripMenuItem.Enabled = false;
                                        WriteToNEOToolStripMenuItem.Enabled = false;
                                        InfoTextBox.Text = NEO2G_programmer.Language.Language.TR("Unit device removed");
                                    }
                                }
                            }
                            break;
                    }
                }
            }
            base.WndProc(ref m);
        }

        private void openToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                InfoTextBox.Focus();
                OpenFileDialog loadNEO2GFileDialog = new OpenFileDialog();
                loadNEO2GFileDialog.CheckFileExists = true;
                loadNEO2GFileDialog.CheckPathExists = true;
                loadNEO2GFileDialog.DefaultExt = Path.GetExtension(Utilities.Persistent.GetValue("NEO_2G_CONFIG_FILE_NAME", "")).Substring(1);
                loadNEO2GFileDialog.Filter = "All files (*.*)|*.*";
                loadNEO2GFileDialog.FilterIndex = 1;
                loadNEO2GFileDialog.InitialDirectory = Utilities.Persistent.GetValue("NEO_2G_LAST_CONFIG_DIR", "C:\\");
                loadNEO2GFileDialog.Title = NEO2G_programmer.Language.Language.TR("Select a unit configuration file");

                if (loadNEO2GFileDialog.ShowDialog() == DialogResult.OK)
                {
                    SetupNewUI(true);

                    myExtraNEO = new NEO.NEO(NEO.NEO.NEOType.NONE);
                    NEO2G_programmer.Dialog.NeoUIProgressBar.MyShow(NEO2G_programmer.Program.myMainForm, NEO2G_programmer.Language.Language.TR("Setup"));
                    NEO2G_programmer.Dialog.NeoUIProgressBar.UpdateText(NEO2G_programmer.Language.Language.TR("Loading parameter file"));
                    NEO2G_programmer.Dialog.NeoUIProgressBar.AutoProgress(30, 3000);

                    if (myExtraNEO.LoadNEO2G(loadNEO2GFileDialog.FileName) == true)
                    {
                        NEO2G_programmer.Program.myMainForm.Text = NEO2G_programmer.Utilities.ApplicationInfo.ProductName + " - " + loadNEO2GFileDialog.FileName;
                        lastOpenedConfigFileName = loadNEO2GFileDialog.FileName;
                        myNEO = new NEO.NEO(NEO.NEO.NEOType.NONE);
                        NEO2G_programmer.Dialog.NeoUIProgressBar.AutoProgress(50, 3000);
                        SetUpMyNeoInfoLabel(ref myExtraNEO);
                        myNEO.LoadNEO2G(loadNEO2GFileDialog.FileName);
                        SyncSetupProgress();
                    }
                    NEO2G_programmer.Dialog.NeoUIProgressBar.RemoveProgress();
                }
            }
            catch (Exception e2)
            {
                NEO2G_programmer.Dialog.NeoUIProgressBar.RemoveProgress();
                if (e2.ToString().Length < 0)
                {
                    MessageBox.Show("Unkown severe fault, closing", "Sever fault");
                    Utilities.LogFile.AddToLogFile("ERROR: Unkown severe fault");
                }
                else
                {
                    MessageBox.Show(e2.ToString() + Environment.NewLine, "Sever fault");
                    Utilities.LogFile.AddToLogFile("ERROR: " + e2.ToString());
                }
            }
        }

        private void saveToolStripMenuItem_Click(object sender, EventArgs e)
        {
            InfoTextBox.Focus();
            if (lastOpenedConfigFileName == null)
            {
                saveAsToolStripMenuItem_Click(null, null);
                return;
            }
            if (myNEO.SaveNEO2G(lastOpenedConfigFileName) == true)
            {
                NEO2G_programmer.Dialog.SimpleMessageBox.myShow(NEO2G_programmer.Program.myMainForm, NEO2G_programmer.Language.Language.TR("Saved in file") + " '" + myNEO.FileName + "'", "", NEO2G_programmer.Dialog.SimpleMessageBox.SMessType.OK);
                SetUpMyNeoInfoLabel(ref myNEO);
            }

        }

        private void passwordToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (NEO2G_programmer.Utilities.PassWord.ChooseAccessRight(NEO2G_programmer.Program.myMainForm) == true)
            {
                SetCorrectAccess();
            }
        }

        private void printToolStripMenuItem_Click(object sender, EventArgs e)
        {
            InfoTextBox.Focus();
        }

        private void saveAsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            InfoTextBox.Focus();
            SaveFileDialog loadOpenFileDialog = new SaveFileDialog();
            loadOpenFileDialog.DefaultExt = Path.GetExtension(Utilities.Persistent.GetValue("NEO_2G_CONFIG_FILE_NAME", "")).Substring(1);
            loadOpenFileDialog.Filter = "All files (*.*)|*.*";
            loadOpenFileDialog.FilterIndex = 1;
            loadOpenFileDialog.InitialDirectory = Utilities.Persistent.GetValue("NEO_2G_LAST_CONFIG_DIR", "C:\\");
            loadOpenFileDialog.Title = NEO2G_programmer.Language.Language.TR("Select a unit configuration file");

            if (loadOpenFileDialog.ShowDialog() == DialogResult.OK)
            {
                if (myNEO.SaveNEO2G(loadOpenFileDialog.FileName))
                {
                    NEO2G_programmer.Dialog.SimpleMessageBox.myShow(NEO2G_programmer.Program.myMainForm, NEO2G_programmer.Language.Language.TR("Saved in file") + " '" + myNEO.FileName + "'", "", NEO2G_programmer.Dialog.SimpleMessageBox.SMessType.OK);
                    SetUpMyNeoInfoLabel(ref myNEO);
                    lastOpenedConfigFileName = loadOpenFileDialog.FileName;
                    NEO2G_programmer.Program.myMainForm.Text = NEO2G_programmer.Program.myMainForm.Text = NEO2G_programmer.Utilities.ApplicationInfo.ProductName + " - " + loadOpenFileDialog.FileName;
                }
                else
                {
                    NEO2G_programmer.Dialog.SimpleMessageBox.myShow(NEO2G_programmer.Program.myMainForm, NEO2G_programmer.Language.Language.TR("Could not save unit into file") + " '" + myNEO.FileName + "'", "", NEO2G_programmer.Dialog.SimpleMessageBox.SMessType.OK);
                }
            }
        }

        private void newToolStripMenuItem_Click(object sender, EventArgs e)
        {
            String appDataPath = Utilities.Persistent.GetValue("DATA_DIR", "");
            String configFileName = appDataPath + Path.DirectorySeparatorChar + "Resource" + Path.DirectorySeparatorChar;
            configFileName += NEO2G_programmer.Utilities.Persistent.GetValue("DefaultConfig", "NOVO std config.novo");

            SetupNewUI(true);

            myExtraNEO = new NEO.NEO(NEO.NEO.NEOType.NONE);
            NEO2G_programmer.Dialog.NeoUIProgressBar.MyShow(NEO2G_programmer.Program.myMainForm, NEO2G_programmer.Language.Language.TR("Setup"));
            NEO2G_programmer.Dialog.NeoUIProgressBar.UpdateText(NEO2G_programmer.Language.Language.TR("Loading parameter file"));
            NEO2G_programmer.Dialog.NeoUIProgressBar.AutoProgress(30, 3000);

            if (myExtraNEO.LoadNEO2G(configFileName) == true)
            {
                NEO2G_programmer.Program.myMainForm.Text = NEO2G_programmer.Utilities.ApplicationInfo.ProductName;
                lastOpenedConfigFileName = null;
                myNEO = new NEO.NEO(NEO.NEO.NEOType.NONE);
                NEO2G_programmer.Dialog.NeoUIProgressBar.AutoProgress(50, 3000);
                SetUpMyNeoInfoLabel(ref myExtraNEO);
                myNEO.LoadNEO2G(configFileName);
                SyncSetupProgress();
            }
            NEO2G_programmer.Dialog.NeoUIProgressBar.RemoveProgress();
        }

        private void readFromNEOToolStripMenuItem_Click(object sender, EventArgs e)
        {
            InfoTextBox.Focus();
            myNEO = new NEO.NEO(NEO.NEO.NEOType.NEO2G);
            String NEODrive;
            NEO.NEO.NEOType neoType;
            if (myNEO.CheckDrives(out NEODrive, out neoType) && neoType == NEO.NEO.NEOType.NEO2G)
            {
                NEO2G_programmer.Dialog.NeoUIProgressBar.MyShow(NEO2G_programmer.Program.myMainForm, NEO2G_programmer.Language.Language.TR("Setup"));
                myProgrammer = new NEOProgrammerConfiguration.Programmer();
                LoadProgrammerFile();

                if (myNEO.LoadNEO2G(NEODrive) == true)
                {
                    {
                        SyncSetupProgress();
                        InfoTextBox.Text = NEO2G_programmer.Language.Language.TR("Read from file") + " '" + myNEO.FileName + "'";
                        NEO2G_programmer.Program.myMainForm.Text = NEO2G_programmer.Utilities.ApplicationInfo.ProductName;
                        lastOpenedConfigFileName = null;
                    }
                }
                NEO2G_programmer.Dialog.NeoUIProgressBar.RemoveProgress();
            }
            else
            {
                NEO2G_programmer.Dialog.SimpleMessageBox.myShow(NEO2G_programmer.Program.myMainForm, NEO2G_programmer.Language.Language.TR("There is no unit connected"), "", NEO2G_programmer.Dialog.SimpleMessageBox.SMessType.OK);
            }
        }

        private void writeToNEOToolStripMenuItem_Click(object sender, EventArgs e)
        {
            NEO.NEO dummyNeo = new NEO.NEO(NEO.NEO.NEOType.NONE);
            NEO.NEO tempNeo = null;

            InfoTextBox.Focus();
            String neoDrive;
            NEO.NEO.NEOType neoType;
            if (dummyNeo.CheckDrives(out neoDrive, out neoType) && neoType == NEO.NEO.NEOType.NEO2G && dummyNeo.LoadNEO2G(neoDrive) == true)
            {
                if (Utilities.PassWord.GetAccessRight() == Utilities.PassWord.AccessRightType.LOW)
                {//Write the default values to the signals defined to be written to NEO
                    String path = System.IO.Path.GetTempPath() + Guid.NewGuid().ToString() + ".txt";
                    Utilities.LogFile.AddToLogFile("Writing to NEO, using temporary interim file '" + path + "'");
                    myNEO.SaveNEO2G(path);

                    tempNeo = new NEO.NEO(NEO.NEO.NEOType.NONE);
                    tempNeo.LoadNEO2G(path);
                    if (System.IO.File.Exists(path)) // safer method, in unlikely event the file was deleted during startup, and possibly a anti-virus thingy on a slow computer...
                    {
                        try
                        {
                            System.IO.File.Delete(path);
                        }
                        catch (IOException ex)
                        {
                            Utilities.LogFile.AddToLogFile(ex.Message);
                            Utilities.LogFile.AddToLogFile(ex.StackTrace);
                        }
                    }

                    if (eraseAllTransmittersToolStripMenuItem.Checked == true)
                    {//Erase all transmittes that we will write to the NEO
                        eraseParameterValues(tempNeo.myNEO2G.myConfigData, myProgrammer.eraseParameters);

                    }
                    else if (keepTransmitters1And9ToolStripMenuItem.Checked == true)
                    {//Keep transmitter 1 and 9
                        eraseParameterValues(tempNeo.myNEO2G.myConfigData, myProgrammer.eraseParameters);//Erase all transmittes that we will write to the NEO
                        if ((neoType == NEO.NEO.NEOType.NEO2G) && (dummyNeo.LoadNEO2G(neoDrive) == true))//Update all data from original NEO
                        {
                            PreserveParameterValues(tempNeo.myNEO2G.myConfigData, dummyNeo.myNEO2G.myConfigData, myProgrammer.preserveParameters);
                        }
                    }

                }
                String path2 = System.IO.Path.GetTempPath() + Guid.NewGuid().ToString() + ".txt";
                Utilities.LogFile.AddToLogFile("Writing to NEO, using temporary interim file '" + path2 + "'");

                //Write to NEO
                if (Utilities.PassWord.GetAccessRight() == Utilities.PassWord.AccessRightType.LOW)
                {
                    tempNeo.SaveNEO2G(path2);
                }
                else
                {
                    myNEO.SaveNEO2G(path2);
                    ;
                }
                myNEO.FileName = dummyNeo.FileName;
                System.IO.File.Copy(path2, myNEO.FileName, true);
                if (System.IO.File.Exists(path2))
                {
                    try
                    {
                        System.IO.File.Delete(path2);
                    }
                    catch (IOException ex)
                    {
                        Utilities.LogFile.AddToLogFile(ex.Message);
                        Utilities.LogFile.AddToLogFile(ex.StackTrace);
                    }
                }
                InfoTextBox.Text = NEO2G_programmer.Language.Language.TR("Saved in file") + " '" + myNEO.FileName + "'";
                NEO2G_programmer.Dialog.SimpleMessageBox.myShow(NEO2G_programmer.Program.myMainForm, NEO2G_programmer.Language.Language.TR("Saved in file") + " '" + myNEO.FileName + "'", "", NEO2G_programmer.Dialog.SimpleMessageBox.SMessType.OK);
            }
            else
            {
                NEO2G_programmer.Dialog.SimpleMessageBox.myShow(NEO2G_programmer.Program.myMainForm, NEO2G_programmer.Language.Language.TR("There is no unit connected"), "", NEO2G_programmer.Dialog.SimpleMessageBox.SMessType.OK);
            }
        }

        private void SetupNewUI(bool resetTranslateListboxes = false)
        {
            NEO2G_programmer.Dialog.NeoUIProgressBar.MyShow(NEO2G_programmer.Program.myMainForm, NEO2G_programmer.Language.Language.TR("Setup"));
            InfoTextBox.Focus();
            myNEO = new NEO.NEO(NEO.NEO.NEOType.NEO2G);
            myProgrammer = new NEOProgrammerConfiguration.Programmer();
            LoadProgrammerFile();
            SyncSetupProgress(resetTranslateListboxes);
            NEO2G_programmer.Dialog.NeoUIProgressBar.RemoveProgress();
        }

        private bool SyncSetupProgress(bool resetTranslateListboxes = false)
        {
            if (SynconizeProgrammerAndConfig(resetTranslateListboxes) == false)
            { 
                this.Close();
                return false;
            }
            SetupProgrammerUI();
            return true;
        }
        
        private void propertiesToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            NEO2G_programmer.Dialog.PropertiesForm propertiesForm = new NEO2G_programmer.Dialog.PropertiesForm(NEO2G_programmer.Program.myMainForm);

            try
            {
                propertiesForm.LogFileTextBox.Text = Utilities.Persistent.GetValue("LOG_FILE_PATH", "");
                propertiesForm.LanguageFileTextBox.Text = Language.LanguageFile.LanguageDirectory();
                propertiesForm.ProgrammerFileTextBox.Text = Utilities.Persistent.GetValue("PROGRAMMER_CONFIGURATION_FILE", "");

                if (propertiesForm.ShowDialog() == DialogResult.OK)
                {
                    if (propertiesForm.ProgrammerFileTextBox.Text.Equals(Utilities.Persistent.GetValue("PROGRAMMER_CONFIGURATION_FILE", "")) == false)
                    {
                        NEO2G_programmer.Dialog.NeoUIProgressBar.MyShow(NEO2G_programmer.Program.myMainForm, NEO2G_programmer.Language.Language.TR("Setup"));
                        myProgrammer = new NEOProgrammerConfiguration.Programmer();
                        myNEO = new NEO.NEO(NEO.NEO.NEOType.NONE);
                        myExtraNEO = new NEO.NEO(NEO.NEO.NEOType.NONE);
                        Utilities.Persistent.SetValue("PROGRAMMER_CONFIGURATION_FILE", propertiesForm.ProgrammerFileTextBox.Text);
                        LoadProgrammerFile();
                        SyncSetupProgress();
                        NEO2G_programmer.Dialog.NeoUIProgressBar.RemoveProgress();
                    }
                }
            }
            catch (Exception)
            {

            }
        }

        private void showCurrentLogFileToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Process.Start("notepad.exe", Utilities.LogFile.GetCurrentLogFileName());
        }

        private void signParameterFileToolStripMenuItem_Click(object sender, EventArgs e)
        {
            UInt32 crc;
            OpenFileDialog loadOpenFileDialog = new OpenFileDialog();
            loadOpenFileDialog.CheckFileExists = true;
            loadOpenFileDialog.CheckPathExists = true;
            loadOpenFileDialog.DefaultExt = Path.GetExtension(Utilities.Persistent.GetValue("NEO_2G_CONFIG_FILE_NAME", "")).Substring(1);
            loadOpenFileDialog.Filter = "All files (*.*)|*.*";
            loadOpenFileDialog.FilterIndex = 1;
            loadOpenFileDialog.InitialDirectory = Utilities.Persistent.GetValue("NEO_2G_LAST_CONFIG_DIR", "C:\\");
            loadOpenFileDialog.Title = NEO2G_programmer.Language.Language.TR("Select a unit configuration file");

            if (loadOpenFileDialog.ShowDialog() == DialogResult.OK)
            {
                if (NEOProgrammerConfiguration.Programmer.SignCheckSum(loadOpenFileDialog.FileName, out crc) == true)
                {
                    NEO2G_programmer.Dialog.SimpleMessageBox.myShow(NEO2G_programmer.Program.myMainForm, NEO2G_programmer.Language.Language.TR("File have been signed"), "", NEO2G_programmer.Dialog.SimpleMessageBox.SMessType.OK);
                }
                else
                {
                    NEO2G_programmer.Dialog.SimpleMessageBox.myShow(NEO2G_programmer.Program.myMainForm, NEO2G_programmer.Language.Language.TR("Could not sign the parameter file, check log for error messages"), "", NEO2G_programmer.Dialog.SimpleMessageBox.SMessType.OK);
                }
            }
        }

        private void selectLanguageToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (Language.Language.SelectLanguage() == true)
            {//If have not allready selected a language, or do not have a language...
                TranslateMainWindow();
                SetupNewUI();
                Utilities.Persistent.SetValue("SELECT_LANGUAGE", Language.Language.GetCurrentLanguage());
            }
            else
            {
                NEO2G_programmer.Dialog.SimpleMessageBox.myShow(NEO2G_programmer.Program.myMainForm, NEO2G_programmer.Language.Language.TR("No language was selected"), "", NEO2G_programmer.Dialog.SimpleMessageBox.SMessType.OK);
            }
        }

        private void encryptdecryptFileToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OpenFileDialog loadOpenFileDialog = new OpenFileDialog();
            loadOpenFileDialog.CheckFileExists = true;
            loadOpenFileDialog.CheckPathExists = true;
            loadOpenFileDialog.DefaultExt = Utilities.Persistent.GetValue("PARAMETER_FILE_EXTENSION", "");
            loadOpenFileDialog.Filter = "All files (*.*)|*.*";
            loadOpenFileDialog.FilterIndex = 1;
            loadOpenFileDialog.InitialDirectory = Utilities.Persistent.GetValue("NEO_2G_LAST_CONFIG_DIR", "C:\\");
            loadOpenFileDialog.Title = NEO2G_programmer.Language.Language.TR("Select a programmer definition file");

            if (loadOpenFileDialog.ShowDialog() == DialogResult.OK)
            {
                NEOProgrammerConfiguration.Programmer dummyProgrammer = new NEOProgrammerConfiguration.Programmer();
                if (NEOProgrammerConfiguration.Programmer.ToggleEncryption(loadOpenFileDialog.FileName) == true)
                {
                    NEO2G_programmer.Dialog.SimpleMessageBox.myShow(NEO2G_programmer.Program.myMainForm, NEO2G_programmer.Language.Language.TR("File encryption has been toggled"), "", NEO2G_programmer.Dialog.SimpleMessageBox.SMessType.OK);
                }
                else
                {
                    NEO2G_programmer.Dialog.SimpleMessageBox.myShow(NEO2G_programmer.Program.myMainForm, NEO2G_programmer.Language.Language.TR("Could not toggle the file encryption, check log for error messages"), "", NEO2G_programmer.Dialog.SimpleMessageBox.SMessType.OK);
                }
            }
        }

        private void eraseAllTransmittersToolStripMenuItem_Click(object sender, EventArgs e)
        {
            eraseAllTransmittersToolStripMenuItem.Checked = true;
            keepTransmitters1And9ToolStripMenuItem.Checked = false;
        }

        private void keepTransmitters1And9ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            eraseAllTransmittersToolStripMenuItem.Checked = false;
            keepTransmitters1And9ToolStripMenuItem.Checked = true;
        }

        private void setConfigurationPathToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog folderDialog = new FolderBrowserDialog();
            if(folderDialog.ShowDialog() == DialogResult.OK)
            {
                NEO2G_programmer.Utilities.Persistent.SetValue("NEO_2G_LAST_CONFIG_DIR", folderDialog.SelectedPath);
                NEO2G_programmer.Dialog.SimpleMessageBox.myShow(NEO2G_programmer.Program.myMainForm, NEO2G_programmer.Language.Language.TR("Default configuration path set to") + ":\r\n" + folderDialog.SelectedPath, "", NEO2G_programmer.Dialog.SimpleMessageBox.SMessType.OK);
            }
        }

        private class RegionComboBoxItem
        {

            public String Text { get; set; }
            public String Value { get; set; }

            public override string ToString()
            {
                return Text;
            }
        }
            private void selectRegionToolStripMenuItem_Click(object sender, EventArgs e)
        {
            String appDataPath = Utilities.Persistent.GetValue("DATA_DIR", "");
            String defaultResourceDirectory = appDataPath + Path.DirectorySeparatorChar + "Resource";
            NEO2G_programmer.Dialog.SelectRegionForm newRegionForm = new NEO2G_programmer.Dialog.SelectRegionForm(NEO2G_programmer.Program.myMainForm);

            if (Directory.Exists(defaultResourceDirectory))
            {
                foreach (String file in Directory.GetFiles(defaultResourceDirectory))
                {
                    String[] regionParts = Path.GetFileName(file).Split(new char[] { '_' });
                    if (regionParts.Length == 2 && regionParts[1].Equals("NOVO std config.novo"))
                    {
                        RegionComboBoxItem comboBoxItem = new RegionComboBoxItem();
                        comboBoxItem.Text = NEO2G_programmer.Language.Language.TR("region " + regionParts[0], regionParts[0]);
                        comboBoxItem.Value = regionParts[0];
                        newRegionForm.regionComboBox.Items.Add(comboBoxItem);
                    }
                }
            }

            String[] configDefaultRegion = Path.GetFileName(Utilities.Persistent.GetValue("DefaultConfig", "")).Split(new char[] { '_' });
            String existingRegion = "";
            if (configDefaultRegion.Length == 2 && configDefaultRegion[1].Equals("NOVO std config.novo"))
            {
                existingRegion = configDefaultRegion[0];
            }

            for (int i = 0; i != newRegionForm.regionComboBox.Items.Count; i++)
            {
                if(((RegionComboBoxItem)newRegionForm.regionComboBox.Items[i]).Value.Equals(existingRegion) == true)
                {
                    newRegionForm.regionComboBox.SelectedIndex = i;
                }
            } 

            if (newRegionForm.ShowDialog() == DialogResult.Cancel)
            {
                return;
            }
            int index = newRegionForm.regionComboBox.SelectedIndex;
            if(-1 != index)
            { 
                String regionShortString = ((RegionComboBoxItem)newRegionForm.regionComboBox.Items[index]).Value;
                regionShortString += "_";
                regionShortString += "NOVO std config.novo";
                Utilities.Persistent.SetValue("DefaultConfig", regionShortString);
            }
        }

        private void changePasswordToolStripMenuItem_Click(object sender, EventArgs e)
        {
            NEO2G_programmer.Dialog.ChangePasswordForm changeForm = new NEO2G_programmer.Dialog.ChangePasswordForm(NEO2G_programmer.Program.myMainForm, (int)Utilities.PassWord.GetAccessRight());

            try
            {
                changeForm.ShowDialog();
            }
            catch (Exception)
            {
                throw new Exception("No language was selected");
            }
        }
    }
}
