/*
 * Loads, saves, merges and edits the configuration held in myConfigData. Its text form is a list
 * of lines: code lines start with a configurable prefix and carry hex bytes that end in a row
 * checksum, and comment lines start with another prefix. LoadConfigFile copies the file to a
 * temporary path, with a double unbuffered read when the file sits on a matching removable drive.
 * It then walks the copy with a START/DATA state machine, turns each row into an item by its row
 * type, and finally compares the stated CRC32 and length with values recomputed by myConfigData.
 * SaveConfigFile builds block rows, block member rows and standalone rows in that order, then
 * writes the start, checksum and version rows ahead of them. The other public methods search, add,
 * remove, merge, retype or resize entries in myConfigData.myData, matching scalar items by level1,
 * level2 and level3 and blocks by blockNumber.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Runtime.CompilerServices;
using Microsoft.Win32.SafeHandles;
using System.Runtime.InteropServices;

using System.Text;

using NEO2G_programmer.Utilities;

namespace NEO2G_programmer.NEO
{
    /// <summary>
    /// Instances keep state between calls. myConfigData is replaced by every LoadConfigFile, and
    /// fileChecksum and fileLenght hold what the last checksum row read said, so CheckFileComplete
    /// only makes sense after a load has parsed that row.
    /// </summary>
    class NEO2G
    {

        /// <summary>
        /// Parser state for LoadConfigFile. Reading begins in START and switches to DATA when the
        /// start line is found. In START, a code line that is not the start line ends the load with
        /// false. EMPTY runs the file-level check and moves to END, where any further code line is
        /// rejected.
        /// </summary>
        private enum ReadFileState
        {
            START = 0,
            DATA,
            EMPTY,
            END
        }

        /// <summary>
        /// Filled from the checksum row (row type 1) during LoadConfigFile and compared with
        /// myConfigData.CalculateCRC32 in CheckFileComplete. It is reset to 0 at the start of each
        /// load, so a file without a checksum row is checked against 0.
        /// </summary>
        private Int64 fileChecksum = 0;
        /// <summary>
        /// Filled together with fileChecksum from the checksum row and compared with
        /// myConfigData.CalculateDataLength. It is reset to 0 at the start of each load.
        /// </summary>
        private int fileLenght = 0;

        /// <summary>
        /// The Win32 FILE_FLAG_NO_BUFFERING value, cast into FileOptions because that enum has no
        /// named member for it. readConfigFromDevice passes it so its reads bypass the system file
        /// cache.
        /// </summary>
        private const FileOptions FileFlagNoBuffering = (FileOptions)0x20000000;


        /// <summary>
        /// These values are the Win32 FILE_BEGIN, FILE_CURRENT and FILE_END codes, passed as
        /// dwMoveMethod to SetFilePointer.
        /// </summary>
        public enum EMoveMethod : uint
        {
            Begin = 0,
            Current = 1,
            End = 2
        }

        [DllImport("kernel32.dll", EntryPoint = "CreateFile", CharSet = CharSet.Auto, SetLastError = true)]
        public static extern IntPtr CreateFile([MarshalAs(UnmanagedType.LPTStr)] string filename, [MarshalAs(UnmanagedType.U4)] FileAccess access, [MarshalAs(UnmanagedType.U4)] FileShare share, IntPtr securityAttributes, [MarshalAs(UnmanagedType.U4)] FileMode creationDisposition, [MarshalAs(UnmanagedType.U4)] uint flagsAndAttributes, IntPtr templateFile);
        /// <summary>
        /// The target offset is split into a low 32-bit argument and a high part passed by
        /// reference. RefreshConfigFileLenght passes a high part of 0, so the offset is simply the
        /// low value.
        /// </summary>
        [DllImport("Kernel32.dll", EntryPoint = "SetFilePointer", CharSet = CharSet.Auto, SetLastError = true)]
        private static extern UInt32 SetFilePointer([In] SafeFileHandle hFile, [In] Int32 lDistanceToMove, [In, Out] ref Int32 lpDistanceToMoveHigh, [In] EMoveMethod dwMoveMethod);
        /// <summary>
        /// Win32 ReadFile: returns nonzero on success and reports the count actually read in
        /// numBytesRead. A zero overlapped pointer makes the read synchronous.
        /// </summary>
        [DllImport("kernel32", EntryPoint = "ReadFile", SetLastError = true)]
        internal static extern int ReadFile(SafeFileHandle handle, byte[] bytes, int numBytesToRead, out int numBytesRead, IntPtr overlapped_MustBeZero);

        /// <summary>
        /// This overload takes raw uint access, share and flag values and returns a SafeFileHandle.
        /// RefreshConfigFileLenght uses it to open the volume device path with no buffering.
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint = "CreateFile", CharSet = CharSet.Unicode, SetLastError = true)]
        static extern SafeFileHandle CreateFile(
           string lpFileName,
           uint dwDesiredAccess,
           uint dwShareMode,
           IntPtr lpSecurityAttributes,
           uint dwCreationDisposition,
           uint dwFlagsAndAttributes,
           IntPtr hTemplateFile
        );


        /// <summary>
        /// Returns false for a null or empty name, for a block whose member slot is null, and for
        /// any exception. It returns true once the file is written. Output order is: start line,
        /// checksum row, optional version row, then the collected rows. Those are the reset line,
        /// block rows, block member rows, standalone rows, an optional restart line and the end
        /// line, each prefixed with codePrefix.
        /// </summary>
        public bool SaveConfigFile(string fileName = null)
        {
            string codePrefix;
            string line;

            StreamWriter sw = null;

            List<string> rows = new List<string>();

            if (fileName == null)
            {
                return false;
            }

            if (fileName.Length < 1)
            {
                return false;
            }

            // Called before any CreateData call, because every CreateData below receives
            // myConfigData by reference and the checksum row is built only after all of them.
            myConfigData.ClearCRCCalculation();
            // The reset row is always the first collected row, whatever IsReSetFlag says. The
            // default is already a complete row: bytes 00, 00 and F0 sum to 0xF0, whose two's
            // complement 0x10 is the final byte, so it passes CheckRowCC unchanged and gets no
            // AddRowCC.
            rows.Add(Utilities.Persistent.GetValue("NEO_2G_CONFIG_RESET_LINE", "0000F010"));

            try
            {
                // The same settings key is read by LoadConfigFile, so a file only reloads if both
                // sides see the same prefix.
                codePrefix = Utilities.Persistent.GetValue("NEO_2G_CONFIG_CODE_LINE", ":");

                // handle block data first.

                foreach (ConfigDataTop t in myConfigData.myData)
                {
                    // All three passes emit only items that are valid and not erased. This first
                    // pass writes one declaration row per block, so every block row comes before
                    // any block member row.
                    if (t.valid)
                    {
                        if (!t.erase)
                        {
                            switch (t.dataType)
                            {
                                case ConfigDataTop.ConfigItemType.BLOCK:
                                    ConfigDataBlock blockD = (ConfigDataBlock)t;
                                    line = "";
                                    // CreateData fills line with the row body, and AddRowCC then
                                    // appends the checksum byte computed over whatever CreateData
                                    // produced.
                                    blockD.CreateData(ref myConfigData, ref line);
                                    AddRowCC(ref line);
                                    rows.Add(line);
                                    break;

                                default:

                                    break;
                            }
                        }
                    }
                }

                // since we have changed the data structure  to be aligned to the logical structure we need to create the block files here.
                // the order of data is saved in the block here

                foreach (ConfigDataTop t in myConfigData.myData)
                {
                    line = "";
                    if (t.valid)
                    {
                        if (!t.erase)
                        {
                            switch (t.dataType)
                            {
                                case ConfigDataTop.ConfigItemType.BLOCK:
                                    ConfigDataBlock blockD = (ConfigDataBlock) t;
                                    // The second pass writes the member slots of each block, but
                                    // only for blocks with at least one item and one parameter.
                                    if (blockD.nrOfItem > 0)
                                    {
                                        if (blockD.nrOfParameter > 0)
                                        {
                                            // Both indices start at 1 and run up to the counts
                                            // inclusive, so row 0 and column 0 of blockItem are
                                            // never visited here.
                                            for (int item = 1; item <= blockD.nrOfItem; item++)
                                            {
                                                for (int parameter = 1; parameter <= blockD.nrOfParameter; parameter++)
                                                {

                                                    if (blockD.blockItem[item, parameter] != null)
                                                    {
                                                        if (blockD.blockItem[item, parameter].valid)
                                                        {
                                                            if (!blockD.blockItem[item, parameter].erase)
                                                            {
                                                                // Only slots flagged as blockData are written in
                                                                // this pass. Slots without the flag are neither
                                                                // written here nor by the third pass, which walks
                                                                // only top-level entries.
                                                                if (blockD.blockItem[item, parameter].blockData)
                                                                {
                                                                    line = "";
                                                                    // A slot whose dataType has no case here leaves line
                                                                    // empty, and the length check below then drops it
                                                                    // without error.
                                                                    switch (blockD.blockItem[item, parameter].dataType)
                                                                    {
                                                                        case ConfigDataTop.ConfigItemType.BOOL:
                                                                            ((ConfigDataBool)blockD.blockItem[item, parameter]).CreateData(ref myConfigData, ref line);
                                                                            break;
                                                                        case ConfigDataTop.ConfigItemType.FLOAT:
                                                                            ((ConfigDataFloat)blockD.blockItem[item, parameter]).CreateData(ref myConfigData, ref line);
                                                                            break;
                                                                        case ConfigDataTop.ConfigItemType.RTC:
                                                                            ((ConfigDataRTC)blockD.blockItem[item, parameter]).CreateData(ref myConfigData, ref line);
                                                                            break;
                                                                        case ConfigDataTop.ConfigItemType.SINT:
                                                                            ((ConfigDataSInt32)blockD.blockItem[item, parameter]).CreateData(ref myConfigData, ref line);
                                                                            break;
                                                                        case ConfigDataTop.ConfigItemType.STRING:
                                                                            ((ConfigDataString)blockD.blockItem[item, parameter]).CreateData(ref myConfigData, ref line);
                                                                            break;
                                                                        case ConfigDataTop.ConfigItemType.UINT:
                                                                            ((ConfigDataUInt32)blockD.blockItem[item, parameter]).CreateData(ref myConfigData, ref line);
                                                                            break;


                                                                    }
                                                                    if (line.Length > 0)
                                                                    {
                                                                        AddRowCC(ref line);
                                                                        rows.Add(line);
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                    else
                                                    {
                                                        // A null slot inside the declared item and parameter
                                                        // range aborts the save. The writer is not created
                                                        // until all rows are built, so returning here leaves
                                                        // any existing file as it was.
                                                        Utilities.LogFile.AddToLogFile("---------- ERROR ------------" + Environment.NewLine);
                                                        Utilities.LogFile.AddToLogFile("Block definition missing type definition" + Environment.NewLine);
                                                        Utilities.LogFile.AddToLogFile("Probably missing parameter to a block definition in the parameter file" + Environment.NewLine);
                                                        Utilities.LogFile.AddToLogFile("Block number =    " + blockD.blockNumber + Environment.NewLine);
                                                        Utilities.LogFile.AddToLogFile("Parameter group = " + blockD.parameterGroup + Environment.NewLine);
                                                        Utilities.LogFile.AddToLogFile("item =            " + item + Environment.NewLine);
                                                        Utilities.LogFile.AddToLogFile("parameter =       " + parameter + Environment.NewLine);
                                                        return false;

                                                    }

                                                }

                                            }
                                        }
                                    }
                                    break;
                                default:

                                    break;
                            }

                        }
                    }
                }


                // handle normal data last.

                foreach (ConfigDataTop t in myConfigData.myData)
                {
                    line = "";

                    if (t.valid)
                    {
                        if (!t.erase)
                        {
                            switch (t.dataType)
                            {
                                case ConfigDataTop.ConfigItemType.BOOL:
                                    // The third pass writes standalone items. Entries flagged
                                    // blockData are skipped because their rows come from the block
                                    // pass above.
                                    if (((ConfigDataBool)t).blockData == false)
                                    {
                                        ((ConfigDataBool)t).CreateData(ref myConfigData, ref line);
                                    }
                                    break;
                                case ConfigDataTop.ConfigItemType.FLOAT:
                                    if (((ConfigDataFloat)t).blockData == false)
                                    {
                                        ((ConfigDataFloat)t).CreateData(ref myConfigData, ref line);
                                    }
                                    break;
                                case ConfigDataTop.ConfigItemType.RTC:
                                    if (((ConfigDataRTC)t).blockData == false)
                                    {
                                        ((ConfigDataRTC)t).CreateData(ref myConfigData, ref line);
                                    }
                                    break;
                                case ConfigDataTop.ConfigItemType.SINT:
                                    if (((ConfigDataSInt32)t).blockData == false)
                                    {
                                        ((ConfigDataSInt32)t).CreateData(ref myConfigData, ref line);
                                    }
                                    break;
                                case ConfigDataTop.ConfigItemType.STRING:
                                    if (((ConfigDataString)t).blockData == false)
                                    {
                                        ((ConfigDataString)t).CreateData(ref myConfigData, ref line);
                                    }
                                    break;
                                case ConfigDataTop.ConfigItemType.UINT:
                                    if (((ConfigDataUInt32)t).blockData == false)
                                    {
                                        ((ConfigDataUInt32)t).CreateData(ref myConfigData, ref line);
                                    }
                                    break;
                                default:

                                    break;
                            }

                        }
                    }

                    // An empty line means no row. This covers skipped blockData items and entry
                    // types without a case, such as checksum, version or comment entries.
                    if (line.Length > 0)
                    {
                        AddRowCC(ref line);
                        rows.Add(line);
                    }

                }

                // The restart row is added only when the loaded or merged data set IsReStartFlag.
                // The default F20E checks out the same way as the reset row: 0xF2 gives two's
                // complement 0x0E.
                if (myConfigData.IsReStartFlag)
                {
                    rows.Add(Utilities.Persistent.GetValue("NEO_2G_CONFIG_RESTART_LINE", "0000F20E"));
                }
                // The end row is always last. Its default FF01 is also complete, because 0xFF
                // gives two's complement 0x01.
                rows.Add(Utilities.Persistent.GetValue("NEO_2G_CONFIG_END_LINE", "0000FF01"));

                // Opened with append false, so an existing file is truncated only at this point,
                // after every row has been built. ASCII matches the encoding LoadConfigFile reads
                // with.
                sw = new StreamWriter(fileName, false, Encoding.ASCII);

                // The start line is plain text with no checksum byte. LoadConfigFile matches it
                // with StartsWith while still in the START state.
                sw.WriteLine(codePrefix + Utilities.Persistent.GetValue("NEO_2G_CONFIG_START_LINE", "NEO2G_CONFIG"));

                line = "";
                // The checksum row is created only after every data row has gone through
                // CreateData, yet it is written as the second line of the file.
                ConfigDataCheckSum.CreateData(ref myConfigData, ref line);
                AddRowCC(ref line);
                sw.WriteLine(codePrefix + line);

                line = "";
                // The version row is written only when ConfigDataVersion.CreateData returns true.
                // Otherwise no version line appears at all.
                if (ConfigDataVersion.CreateData(ref myConfigData, ref line))
                {
                    AddRowCC(ref line);
                    sw.WriteLine(codePrefix + line);
                }

                foreach (string s in rows)
                {
                    sw.WriteLine(codePrefix + s);
                }

            }
            catch (Exception e)
            {
                // An exception after the writer was opened leaves a truncated or partly written
                // file behind. An exception before that point leaves the old file untouched.
                LogFile.AddToLogFile("When writing to the NEO 2G file " + fileName + Environment.NewLine + "The follwing error occured " + Environment.NewLine + e.ToString() + Environment.NewLine);
                if (sw != null)
                {
                    sw.Close();
                }
                sw = null;
                return false;
            }
            // Close flushes the writer. Rows still buffered would not reach the disk without it.
            if (sw != null)
            {
                sw.Close();
            }
            sw = null;

            LogFile.AddToLogFile("Writing config file OK" + Environment.NewLine);
            return true;
        }

        /// <summary>
        /// LoadConfigFile replaces this with a new instance, so a reference to the old ConfigData
        /// taken before a load no longer follows this object's data.
        /// </summary>
        public ConfigData myConfigData = new ConfigData();


        /// <summary>
        /// Returns true only when the first code line is the start line, every code row passes its
        /// checksum and has a known row type, every other non-empty line is a comment or consists
        /// only of NUL characters, and the file-level CRC32 and length match. On any failure it
        /// returns false but keeps whatever was parsed so far in the new myConfigData.
        /// </summary>
        public bool LoadConfigFile(
        string fileName)
        {
            bool eof;
            ReadFileState state;

            int rowcnt = 0;
            string line;
            int position;
            int byteCount;
            int blockType;
            int rowType;

            StreamReader sr = null;
            List<string> rows = new List<string>();
            string tempFile = "";

            // Replaced before the try, so even a load that fails at once leaves an empty
            // configuration in place of the previous one.
            myConfigData = new ConfigData();

            try
            {
                // Cleared so that a file without a checksum row is compared against 0 and never
                // against a value left by an earlier load.
                fileChecksum = 0;
                fileLenght = 0;
                // rowcnt is the 1-based physical line number used in every log message. It counts
                // comments, blank lines and NUL-only lines too.
                rowcnt = 1;
                line = "";
                position = 0;
                eof = false;

                state = ReadFileState.START;

                string codePrefix;

                // Both prefixes come from the same settings keys SaveConfigFile uses, with ":" and
                // "#" as defaults.
                codePrefix = Utilities.Persistent.GetValue("NEO_2G_CONFIG_CODE_LINE", ":");
                string cPrefix;
                cPrefix = Utilities.Persistent.GetValue("NEO_2G_CONFIG_COMMENT_LINE", "#");
                string endLine;
                endLine = Utilities.Persistent.GetValue("NEO_2G_CONFIG_END_LINE", "0000FF01");
                string resetLine;
                resetLine = Utilities.Persistent.GetValue("NEO_2G_CONFIG_RESET_LINE", "0000F010");
                string restartLine;
                restartLine = Utilities.Persistent.GetValue("NEO_2G_CONFIG_RESTART_LINE", "0000F20E");

                LogFile.AddToLogFile("Loading logfile: '" + fileName + "'");
                
                LogFile.AddToLogFile("Reading configuration file '" + fileName + "'");



                // Parsing runs on a temporary copy, so the source file or device is not held open
                // while rows are processed.
                tempFile = this.CopyConfigFile(fileName);


                sr = new StreamReader(tempFile, Encoding.ASCII);



                while (!sr.EndOfStream)
                {

                    try
                    {
                        // ReadLine cannot return null here because EndOfStream was checked first.
                        // Trim strips whitespace but not NUL characters, which the last branch
                        // below deals with.
                        line = sr.ReadLine().Trim();
                        LogFile.AddToLogFile(line);

                        // The code prefix is tested before the comment prefix, so a line matching
                        // both is treated as code.
                        if (line.StartsWith(codePrefix))
                        {
                            // position is a cursor into the current line and restarts at 0 for
                            // every row.
                            position = 0;
                            line = line.Substring(codePrefix.Length);

                            switch (state)
                            {

                                case ReadFileState.START:
                                    // StartsWith lets text follow the start token on the same
                                    // line.
                                    if (line.StartsWith(Utilities.Persistent.GetValue("NEO_2G_CONFIG_START_LINE", "NEO2G_CONFIG")))
                                    {
                                        state = ReadFileState.DATA;
                                    }
                                    else
                                    {
                                        Utilities.LogFile.AddToLogFile("Error: Invalid first starter line '" + line + "' at row " + rowcnt + Environment.NewLine);
                                        sr.Close();
                                        return false;
                                    }
                                    break;



                                case ReadFileState.DATA:
                                    {
                                        bool blockData;


                                        position = 0;

                                        // CheckRowCC checks the row checksum and then reads the
                                        // first three bytes, leaving position at 6 so each
                                        // ReadData call continues right after the header. A
                                        // checksum mismatch ends the load.
                                        if (!CheckRowCC(ref line, rowcnt, ref position, out byteCount, out blockType, out rowType))
                                        {
                                            sr.Close();
                                            return false;
                                        }

                                        blockData = false;
                                        // Only a blockType of exactly 1 marks the row as a block
                                        // member. Every other value is treated as standalone.
                                        if (blockType == 1)
                                        {
                                            blockData = true;
                                        }

                                        switch (rowType)
                                        {

                                            // The checksum row supplies the CRC32 and length that
                                            // CheckFileComplete later compares with values
                                            // recomputed from myConfigData. It is also added to
                                            // myConfigData like any other row.
                                            case 1:
                                                {
                                                    ConfigDataCheckSum checkSum = new ConfigDataCheckSum();

                                                    UInt32 checkSumValue;
                                                    int checkSumLenght;

                                                    checkSum.ReadData(ref line, rowcnt, ref position, out checkSumValue, out checkSumLenght);


                                                    myConfigData.Add(checkSum, ref line, rowcnt);
                                                    fileChecksum = checkSumValue;
                                                    fileLenght = checkSumLenght;
                                                }
                                                break;
                                            case 2:
                                                {
                                                    ConfigDataVersion version = new ConfigDataVersion();
                                                    version.ReadData(ref myConfigData, ref line, rowcnt, ref position);

                                                    myConfigData.Add(version, ref line, rowcnt);

                                                }
                                                break;
                                            // In rows 3 to 8 the same blockData flag goes to both
                                            // ReadData and Add, and byteCount from the header
                                            // tells ReadData how much data the row carries.
                                            case 3: // unsigned integer
                                                {
                                                    ConfigDataUInt32 ci = new ConfigDataUInt32();
                                                    ci.ReadData(ref myConfigData, ref line, rowcnt, byteCount, blockData, ref position);
                                                    myConfigData.Add(ci, ref line, rowcnt, blockData);


                                                }
                                                break;
                                            case 4: // signed integer
                                                {
                                                    ConfigDataSInt32 ci = new ConfigDataSInt32();
                                                    ci.ReadData(ref myConfigData, ref line, rowcnt, byteCount, blockData, ref position);
                                                    myConfigData.Add(ci, ref line, rowcnt, blockData);
                                                }
                                                break;
                                            case 5: // bool
                                                {
                                                    ConfigDataBool ci = new ConfigDataBool();
                                                    ci.ReadData(ref myConfigData, ref line, rowcnt, byteCount, blockData, ref position);
                                                    myConfigData.Add(ci, ref line, rowcnt, blockData);
                                                }
                                                break;
                                            case 6: // string
                                                {
                                                    ConfigDataString ci = new ConfigDataString();
                                                    ci.ReadData(ref myConfigData, ref line, rowcnt, byteCount, blockData, ref position);
                                                    myConfigData.Add(ci, ref line, rowcnt, blockData);
                                                }
                                                break;
                                            case 7:  // RTC
                                                {
                                                    ConfigDataRTC ci = new ConfigDataRTC();
                                                    ci.ReadData(ref myConfigData, ref line, rowcnt, byteCount, blockData, ref position);
                                                    myConfigData.Add(ci, ref line, rowcnt, blockData);
                                                }
                                                break;
                                            case 8:  // float
                                                {
                                                    ConfigDataFloat ci = new ConfigDataFloat();
                                                    ci.ReadData(ref myConfigData, ref line, rowcnt, byteCount, blockData, ref position);
                                                    myConfigData.Add(ci, ref line, rowcnt, blockData);
                                                }
                                                break;

                                            // A block declaration row is added without the
                                            // blockData argument, unlike the member rows above.
                                            case 0x20:  // block data

                                                {
                                                    ConfigDataBlock cd = new ConfigDataBlock();
                                                    cd.ReadData(ref myConfigData, ref line, rowcnt, byteCount, blockData, ref position);
                                                    myConfigData.Add(cd, ref line, rowcnt);
                                                }
                                                break;
                                            // Reset, restart and end rows only set flags and add
                                            // no item. SaveConfigFile re-creates the restart row
                                            // from IsReStartFlag and always writes reset and end
                                            // rows.
                                            case 0xF0:  // reset
                                                myConfigData.IsReSetFlag = true;
                                                break;
                                            case 0xF2:  // restart
                                                myConfigData.IsReStartFlag = true;
                                                break;

                                            case 0xFF:  // end of data
                                                myConfigData.IsEOFFlag = true;
                                                break;


                                            // Any row type not listed aborts the load, including
                                            // types that pass the row checksum.
                                            default:
                                                Utilities.LogFile.AddToLogFile("Error: Unknown recordtype, line '" + line + "' at row " + rowcnt + Environment.NewLine);
                                                sr.Close();
                                                return false;

                                        } // eo inner switch

                                        break;
                                    }
                                // Setting eof here keeps the check after the loop from running a
                                // second time.
                                case ReadFileState.EMPTY:
                                    eof = true;
                                    if (!CheckFileComplete(line, rowcnt, fileChecksum, fileLenght))
                                    {
                                        sr.Close();
                                        return false;
                                    }
                                    state = ReadFileState.END;
                                    break;

                                // Any code line after the END state is reached is rejected as
                                // extra data.
                                case ReadFileState.END:
                                    Utilities.LogFile.AddToLogFile("Error: File is longer than expected, invalid line '" + line + "' at row " + rowcnt + Environment.NewLine);
                                    sr.Close();
                                    return false;

                                default:
                                    Utilities.LogFile.AddToLogFile("Error: wrong switch case state, Internal error" + Environment.NewLine);
                                    sr.Close();
                                    return false;

                            } // eo outer switch
                        }
                        else if (line.StartsWith(cPrefix))
                        {
                            // The text after the comment prefix is kept as a ConfigDataComment
                            // item, so comments survive in myConfigData alongside the data rows.
                            ConfigDataComment cdc = new ConfigDataComment();
                            line = line.Substring(cPrefix.Length);
                            cdc.ReadData(line, ref position);

                            myConfigData.Add(cdc, ref line, rowcnt);
                        }
                        else if (line.Length > 0)
                        {
                            // Lines made only of NUL characters are tolerated, for example the
                            // zero bytes a sector-wise copy of a device file can end with. Any
                            // other text is an error.
                            bool foundOnlyZero = true;
                            foreach (char ch in line)
                            {
                                if (ch != '\0')
                                {
                                    foundOnlyZero = false;
                                }
                            }

                            if (foundOnlyZero == false)
                            {

                                Utilities.LogFile.AddToLogFile("Error: Invalid line, not data or comment '" + line + "' at line " + rowcnt + Environment.NewLine);
                                sr.Close();
                                return false;
                            }
                        }

                        // Reached for every line that did not end the load. An early return skips
                        // it, which is why error messages report the current rowcnt.
                        rowcnt++;
                    }
                    catch (Exception e)
                    {
                        // Any exception while handling one line, such as a Substring past the end
                        // of a short row, is reported with that line and its row number.
                        LogFile.AddToLogFile("Error: Invalid line '" + line + "' at line " + rowcnt + Environment.NewLine +
                            "The follwing error occured " + Environment.NewLine + e.ToString() + Environment.NewLine);

                        if (sr != null)
                        {
                            sr.Close();
                        }
                        return false;
                    }

                }
            }
            catch (Exception e)
            {
                // Catches failures before or outside the per-line handling, such as the temporary
                // copy or opening the reader. sr may still be null at that point.
                LogFile.AddToLogFile("When reading the NEO 2G file " + fileName + Environment.NewLine + "The follwing error occured " + Environment.NewLine + e.ToString() + Environment.NewLine);

                if (sr != null)
                {
                    sr.Close();
                }
                return false;

            }

            // eof becomes true only after the EMPTY state has run the check. Otherwise the CRC32
            // and length are checked here once the whole file has been read.
            if (false == eof)
            {
                if (!CheckFileComplete(line, rowcnt, fileChecksum, fileLenght))
                {
                    sr.Close();
                    return false;
                }
            }

            Utilities.LogFile.AddToLogFile("Config file read" + Environment.NewLine);
            sr.Close();


            // The temporary copy is deleted only on the successful path. Only IOException is
            // caught, so an access error of another type would still propagate.
            if (File.Exists(tempFile))
            {
                try
                {
                    File.Delete(tempFile);
                }
                catch (IOException ioe)
                {
                    LogFile.AddToLogFile(ioe.Message);
                    LogFile.AddToLogFile(ioe.StackTrace);
                    // ignore any errors.
                }
            }
            return true;

        }

        /// <summary>
        /// Validates one code row and decodes its header. Every hex pair except the last is summed,
        /// the low byte of the two's complement of that sum must equal the last pair, and then the
        /// first three pairs are returned in bc, bt and rt. The caller receives these as byteCount,
        /// blockType and rowType. On return st points just past the header, at 6.
        /// </summary>
        private bool CheckRowCC(ref string line, int rowcnt, ref int st, out int bc, out int bt, out int rt)
        {
            bc = 0;
            bt = 0;
            rt = 0;

            Int32 val;
            Int32 lenght;
            Int32 sum = 0;


            // Integer division means an odd trailing character is ignored, and the last full pair
            // is excluded from the sum because it is the checksum itself.
            lenght = line.Length / 2 - 1;
            for (int i = 0; i < lenght; i++)
            {
                // A pair that is not hex makes TryParse yield 0, so it counts as zero instead of
                // throwing. A line shorter than two characters still throws from Substring, and
                // LoadConfigFile's per-line catch reports it.
                Int32.TryParse(line.Substring(st, 2), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out val);
                sum += val;
                st += 2;
            }

            Int32.TryParse(line.Substring(st, 2), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out val);
            val &= 0xFF;

            // Worked example: for the row 020301FA the bytes 02, 03 and 01 sum to 6, ~6 & 0xFF is
            // 0xF9, and adding 1 gives 0xFA, which matches the last pair.
            sum = ((~sum & 0xFF) + 1) & 0xFF;

            if (sum != val)
            {
                LogFile.AddToLogFile("Error: Invalid row end checksum on row '" + line + "' at row " +
                    rowcnt + Environment.NewLine);
                return false;
            }

            // verify ok start to read the content of the parameter data

            st = 0;
            // The header is read from position 0 regardless of where st started. Every call shown
            // passes st as 0, so the checksum pass and the header read cover the same row.
            Int32.TryParse(line.Substring(st, 2), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out bc);
            st += 2;
            Int32.TryParse(line.Substring(st, 2), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out bt);
            st += 2;
            Int32.TryParse(line.Substring(st, 2), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out rt);
            st += 2;

            return true;
        }

        /// <summary>
        /// Counterpart of CheckRowCC for writing. It sums every hex pair in the line and appends
        /// the two's complement low byte as two uppercase hex digits, so "020301" becomes
        /// "020301FA". It always returns true.
        /// </summary>
        private bool AddRowCC(ref string line)
        {
            Int32 val;
            Int32 lenght;
            Int32 st;
            Int32 sum = 0;

            st = 0;

            lenght = line.Length / 2;
            for (int i = 0; i < lenght; i++)
            {
                Int32.TryParse(line.Substring(st, 2), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out val);
                sum += val;
                st += 2;
            }

            sum = ((~sum & 0xFF) + 1) & 0xFF;

            line = line + string.Format(@"{0:X02}", sum);

            return true;
        }



        /// <summary>
        /// Returns the path of a fresh temporary copy with a ".novo" extension. LoadConfigFile
        /// reads that copy and deletes it after a successful load.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.NoOptimization)]
        private string CopyConfigFile(string fileName)
        {
            string tempPath;
            tempPath = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".novo");

            // A plain file is copied directly. Only the configured file on a matching removable
            // drive goes through the double device read.
            if (!this.pathIsInNovoDevice(fileName))
            {
                File.Copy(fileName, tempPath);
            }
            else
            {
                // copyConfigFromDevice writes its merged result to a second temporary file. That
                // file is copied to tempPath and then deleted, with IOException logged and
                // ignored.
                string copiedFrom = copyConfigFromDevice(fileName);
                File.Copy(copiedFrom, tempPath);
                try
                {
                    File.Delete(copiedFrom);
                }
                catch (IOException ioe)
                {
                    LogFile.AddToLogFile(ioe.Message);
                    LogFile.AddToLogFile(ioe.StackTrace);
                    // ignore any errors.
                }
            }
            return tempPath;

        }

        /// <summary>
        /// Reads the whole file into a byte array in chunks of at most 512 bytes through an
        /// unbuffered, exclusive FileStream. It first triggers a raw sector read via
        /// RefreshConfigFileLenght.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.NoOptimization)]
        private byte[] readConfigFromDevice(string fileName)
        {
            // Must come before the FileStream is opened. It reads a sector straight from the
            // volume and does nothing unless fileName is the configured file in the directory it
            // names.
            this.RefreshConfigFileLenght(fileName);

            FileInfo fi = new FileInfo(fileName);
            fi.Refresh();

            // Unbuffered sequential reads force I/O directly to the storage device.
            int bufferSize = 512;
            byte[] configFile = new byte[1];
            // FileShare.None makes the open fail while another handle has the file open
            // incompatibly, and blocks other opens while this one is active.
            using (FileStream readFile = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.None, bufferSize, FileFlagNoBuffering | FileOptions.SequentialScan))
            {
                long length = readFile.Length;
                // Larger files cannot fit one byte array indexed by int. The IOException reaches
                // LoadConfigFile's outer catch through CopyConfigFile.
                if (length > Int32.MaxValue)
                {
                    throw new IOException("File too long over 2GB");
                }

                int readloc = 0;
                int remainder = (int)length;
                // The array is sized from the length reported at open time. If Read returns 0
                // before that many bytes arrive, the loop stops and the rest of the array stays
                // zero.
                configFile = new byte[remainder];
                while (remainder > 0)
                {
                    int NumBytesToRead = bufferSize;
                    if (remainder < NumBytesToRead)
                    {
                        NumBytesToRead = remainder;
                    }

                    int DataSizeRead = readFile.Read(configFile, readloc, NumBytesToRead);
                    if (0 == DataSizeRead)
                    {
                        break;
                    }
                    readloc += DataSizeRead;
                    remainder -= DataSizeRead;
                }

            }
            return configFile;
        }

        /// <summary>
        /// Returns the path of a temporary file holding the merged image. Both reads go through
        /// readConfigFromDevice, and the merge walks them sector by sector in 512-byte units.
        /// </summary>
        private string copyConfigFromDevice(string fileName)
        {
            // This method reads all sectors from the device twice, re-reading while
            // the two reads differ in length. It then constructs a valid copy out of
            // the two sets, skipping sectors that only one of the reads contains.
            string tempPath;
            tempPath = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".novo");

            // Two independent reads of the same file are compared below. A sector that differs
            // between them is resolved by the look-ahead search.
            byte[] file1 = this.readConfigFromDevice(fileName);
            byte[] file2 = this.readConfigFromDevice(fileName);
            int maxIterations = 2;
            // maxIterations-- > 0 lets this loop run at most twice, re-reading both copies (file2
            // first) each time. The lengths may still differ afterwards, and from then on file2's
            // length rules.
            while (file2.Length != file1.Length && maxIterations-- > 0)
            {
                
                file2 = this.readConfigFromDevice(fileName);
                file1 = this.readConfigFromDevice(fileName);
            }

            int sectorSize = 512;
            // Integer division: a 1100-byte file gives 2, and sector index 2 then holds the last
            // 76 bytes. That is why later loops run up to nrOfSectors inclusive.
            int nrOfSectors = file2.Length / sectorSize;

            int nrOfEmptySectors1 = 0;
            int nrOfEmptySectors2 = 0;
            int sectorToCheck = nrOfSectors;
            // Counts trailing all-zero sectors from index nrOfSectors downward, stopping at the
            // first non-empty one. Since sectorIsNull treats bytes past the end as zero, a length
            // of exactly 1024 makes index 2 count as empty. A file whose sector 1 is all zero and
            // sector 0 is not therefore yields 2.
            while (this.sectorIsNull(file2, sectorToCheck--) && sectorToCheck >= 0)
            {
                nrOfEmptySectors1++;
            }
            sectorToCheck = nrOfSectors;
            // The same count for file1 is taken with nrOfSectors from file2's length, so both
            // counts start from the same index.
            while (this.sectorIsNull(file1, sectorToCheck--) && sectorToCheck >= 0)
            {
                nrOfEmptySectors2++;
            }
            // The larger of the two trailing-empty counts bounds how far the look-ahead below
            // searches. With a count of 0, a mismatch falls straight through to taking file2's
            // sector.
            int nrOfEmptySectors = nrOfEmptySectors1;
            if (nrOfEmptySectors2 > nrOfEmptySectors)
            {
                nrOfEmptySectors = nrOfEmptySectors2;
            }
            int sector1 = 0;
            int sector2 = 0;
            // If no realignment is found, the sector is taken from file2 and both cursors advance.
            byte[] destination = new byte[file2.Length];
            // Iterating to nrOfSectors inclusive covers a partial last sector. copySector ignores
            // bytes past the end of destination, so a final index beyond the data writes nothing.
            for(int dstSector = 0; dstSector <= nrOfSectors; dstSector++)
            {
                // When both cursors hold identical sectors, file2's copy is taken and both cursors
                // advance together.
                if (this.sectorsMatch(file2, sector1, file1, sector2))
                {
                    this.copySector(file2, sector1++, destination, dstSector);
                    sector2++;
                }
                else
                {
                    // First look-ahead: if a later file2 sector matches file1's current one, file2
                    // holds an extra sector here. That extra sector is copied and only sector1
                    // advances. Example with a count of at least 1: file2 A X B and file1 A B
                    // produce A X B.
                    int jumpSeachSector = 1;
                    bool done = false;
                    while (!done && jumpSeachSector <= nrOfEmptySectors)
                    {
                        if (this.sectorsMatch(file2, sector1 + jumpSeachSector, file1, sector2))
                        {
                            this.copySector(file2, sector1, destination, dstSector);
                            sector1++;
                            done = true;
                        }
                        else
                        {
                            jumpSeachSector++;
                        }
                    }
                    jumpSeachSector = 1;
                    while (!done && jumpSeachSector <= nrOfEmptySectors)
                    {
                        // Second look-ahead, the mirror case. If a later file1 sector matches
                        // file2's current one, file1's current sector is copied and only sector2
                        // advances, so file2 catches up on the next step.
                        if (this.sectorsMatch(file2, sector1, file1, sector2 + jumpSeachSector))
                        {
                            this.copySector(file1, sector2, destination, dstSector);
                            sector2++;
                            done = true;
                        }
                        else
                        {
                            jumpSeachSector++;
                        }
                    }
                    if (!done)
                    {
                        this.copySector(file2, sector1++, destination, dstSector);
                        sector2++;
                    }
                }

            }
            // The merged image always has file2's length. The caller copies this file and then
            // deletes it.
            File.WriteAllBytes(tempPath, destination);
            return tempPath;
        }

        /// <summary>
        /// Compares only the bytes that exist in both arrays. A sector lying wholly past the end of
        /// either array therefore matches anything, and copySector then writes nothing for it.
        /// </summary>
        private bool sectorsMatch(byte[] a, int aSector, byte[] b, int bSector)
        {
            bool result = true;
            int sectorSize = 512;
            int offsetA = sectorSize * aSector;
            int offsetB = sectorSize * bSector;
            for (int index = 0; index != sectorSize; index++)
            {
                int offsetOnA = offsetA + index;
                int offsetOnB = offsetB + index;
                if (offsetOnA < a.Length && offsetOnB < b.Length)
                {
                    if (a[offsetOnA] != b[offsetOnB])
                    {
                        result = false;
                    }
                }
            }
            return result;
        }
        /// <summary>
        /// Copies up to 512 bytes, skipping any byte whose source or destination index is out of
        /// range, so a short final sector is copied in part.
        /// </summary>
        private void copySector(byte[] src, int srcSector, byte[] dst, int dstSector)
        {
            int sectorSize = 512;
            int srcOffset = sectorSize * srcSector;
            int dstOffset = sectorSize * dstSector;
            for (int index = 0; index != sectorSize; index++)
            {
                int dstIndex = dstOffset + index;
                int srcIndex = srcOffset + index;
                if (dstIndex < dst.Length && srcIndex < src.Length)
                {
                    dst[dstIndex] = src[srcIndex];
                }
            }
        }
        /// <summary>
        /// Bytes past the end of the array count as zero, so a sector lying wholly beyond the data
        /// is reported as empty.
        /// </summary>
        private bool sectorIsNull(byte[] a, int sector)
        {
            int sectorSize = 512;
            int offset = sectorSize * sector;
            for(int index = 0; index != sectorSize; index++)
            {
                if (offset + index < a.Length)
                {
                    if (a[offset + index] != 0)
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// True only for a drive that is ready and removable, whose volume label equals the
        /// NEO_2G_VOLUME_LABEL setting, and where the drive root name such as "E:\" followed by the
        /// NEO_2G_CONFIG_FILE_NAME setting equals fileName. string.Equals is ordinal and
        /// case-sensitive, so "e:\" does not match "E:\".
        /// </summary>
        private bool pathIsInNovoDevice(string fileName)
        {
            foreach(DriveInfo drive in System.IO.DriveInfo.GetDrives())
            {
                if (drive.IsReady
                        && DriveType.Removable == drive.DriveType
                        && drive.VolumeLabel.Equals(Utilities.Persistent.GetValue("NEO_2G_VOLUME_LABEL", ""))
                        && (drive.Name + Utilities.Persistent.GetValue("NEO_2G_CONFIG_FILE_NAME", "")).Equals(fileName)
                        )
                {
                    return true;
                }

            }
            return false;

        }


        /// <summary>
        /// If fileName is the configured file name appended to its own directory's full path, it
        /// opens that volume as a raw device and reads one 512-byte sector. Only the byte count is
        /// logged. Any other fileName makes the method do nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.NoOptimization)]
        private void RefreshConfigFileLenght(string fileName)
        {
            const uint FILE_FLAG_NO_BUFFERING = 0x20000000;
            const uint GENERIC_READ = 0x80000000;
            const uint FILE_SHARE_READ = 0x00000001;
            const uint OPEN_EXISTING = 3;

            FileInfo fileInfo = new FileInfo(fileName);

            // For a file in a drive root the directory FullName is like "E:\", already ending in a
            // separator, so appending the configured name forms the full file path.
            DirectoryInfo di = new DirectoryInfo(fileInfo.Directory.FullName);
            di.Refresh();

            String deviceFilePath = di.FullName + Utilities.Persistent.GetValue("NEO_2G_CONFIG_FILE_NAME", "");
            if (fileName.Equals(deviceFilePath))
            {
                // Worked example: "E:\" becomes "\\.\E:\", and dropping the last character gives
                // "\\.\E:", the Win32 path for opening the volume itself.
                String XRoot = @"\\.\" + di.FullName;
                XRoot = XRoot.Substring(0, XRoot.Length - 1);
                SafeFileHandle XHandle;
                XHandle = CreateFile(XRoot, GENERIC_READ, FILE_SHARE_READ, IntPtr.Zero, OPEN_EXISTING, FILE_FLAG_NO_BUFFERING, IntPtr.Zero);

                if (!XHandle.IsInvalid)
                {

                    // The read starts at sector 49, offset 49 * 512 = 25088 bytes from the start
                    // of the volume.
                    int skipSectors = 49;
                    Int32 sectorSize = 512;
                    double startPosition = skipSectors * sectorSize;
                    Int32 bytesToRead = sectorSize;
                    Int32 distanceToMoveHigh = 0;
                    byte[] XBuffer = new byte[bytesToRead];
                    Int32 XBytesRead = 0;

                    // The double is turned into an Int32 through its text: 25088.0 prints as
                    // "25088", which parses back to 25088. The high part stays 0.
                    SetFilePointer(XHandle, Int32.Parse(startPosition.ToString()), ref distanceToMoveHigh, EMoveMethod.Begin);
                    ReadFile(XHandle, XBuffer, bytesToRead, out XBytesRead, IntPtr.Zero);
                    LogFile.AddToLogFile("Read " + XBytesRead + "bytes from device root directory sector.");
                }

                // Close runs whether or not the handle was valid.
                XHandle.Close();
            }

        }


        /// <summary>
        /// Both comparisons always run, so a file with a wrong CRC32 and a wrong length logs both
        /// mismatches before false is returned. The parameters shadow the fields of the same names,
        /// and values are logged as eight hex digits.
        /// </summary>
        private bool CheckFileComplete(string line, int rowcnt, Int64 fileChecksum, int fileLenght)
        {
            bool result = true;

            Int64 calcCRC32;
            Int64 calcFileLenght;

            calcCRC32 = myConfigData.CalculateCRC32();
            calcFileLenght = myConfigData.CalculateDataLength();

            if (fileChecksum != calcCRC32)
            {
                LogFile.AddToLogFile("Error: Calculated checksum did not match the actual checksum" + Environment.NewLine);
                LogFile.AddToLogFile("File checksum is '" + string.Format(@"{0:X08}", fileChecksum) + "'");
                LogFile.AddToLogFile("Calculated checksum is '" + string.Format(@"{0:X08}", calcCRC32) + "'" + Environment.NewLine);
                result = false;
            }

            if (fileLenght != calcFileLenght)
            {
                LogFile.AddToLogFile("Error: Calculated file lenght did not match the actual filelenght");
                LogFile.AddToLogFile("File lenght is '" + string.Format(@"{0:X08}", fileLenght) + "'");
                LogFile.AddToLogFile("Calculated file length is '" + string.Format(@"{0:X08}", calcFileLenght) + "'" + Environment.NewLine);
                result = false;

            }

            return result;

        }


        /// <summary>
        /// Reports whether myConfigData.myData already has an entry of the same dataType at the
        /// same position. For scalar types that means the same level1, level2 and level3; for
        /// blocks, the same parameterGroup and blockNumber. Nothing is changed. Types with no case,
        /// such as comments, never match.
        /// </summary>
        public bool MergeFileHelp(ref ConfigDataTop newW)
        {
            ConfigDataTop w = null;

            for (int index = 0; index < myConfigData.myData.Count; index++)
            {
                w = myConfigData.myData[index];

                if (w.dataType == newW.dataType)
                {
                    switch (w.dataType)
                    {
                        case ConfigDataTop.ConfigItemType.UINT:
                        case ConfigDataTop.ConfigItemType.SINT:
                        case ConfigDataTop.ConfigItemType.BOOL:
                        case ConfigDataTop.ConfigItemType.STRING:
                        case ConfigDataTop.ConfigItemType.RTC:
                        case ConfigDataTop.ConfigItemType.FLOAT:
                            if (((ConfigDataLev)newW).level1 == ((ConfigDataLev)w).level1 &&
                                ((ConfigDataLev)newW).level2 == ((ConfigDataLev)w).level2 &&
                                ((ConfigDataLev)newW).level3 == ((ConfigDataLev)w).level3)
                            {
                                return true;
                            }
                            break;
                        case ConfigDataTop.ConfigItemType.BLOCK:
                            if (((ConfigDataBlock)newW).parameterGroup == ((ConfigDataBlock)w).parameterGroup &&
                                ((ConfigDataBlock)newW).blockNumber == ((ConfigDataBlock)w).blockNumber)
                            {
                                return true;
                            }

                            break;

                    }
                }
            }

            return false;
        }


        /// <summary>
        /// Same matching as MergeFileHelp, but the first match is replaced by newW at the same
        /// index, so list order is kept and the old entry is dropped.
        /// </summary>
        public bool MergeFileHelpReplaceUseOrginator(ref ConfigDataTop newW)
        {
            ConfigDataTop w = null;

            for (int index = 0; index < myConfigData.myData.Count; index++)
            {
                w = myConfigData.myData[index];

                if (w.dataType == newW.dataType)
                {
                    switch (w.dataType)
                    {
                        case ConfigDataTop.ConfigItemType.UINT:
                        case ConfigDataTop.ConfigItemType.SINT:
                        case ConfigDataTop.ConfigItemType.BOOL:
                        case ConfigDataTop.ConfigItemType.STRING:
                        case ConfigDataTop.ConfigItemType.RTC:
                        case ConfigDataTop.ConfigItemType.FLOAT:
                            if (((ConfigDataLev)newW).level1 == ((ConfigDataLev)w).level1 &&
                                ((ConfigDataLev)newW).level2 == ((ConfigDataLev)w).level2 &&
                                ((ConfigDataLev)newW).level3 == ((ConfigDataLev)w).level3)
                            {
                                myConfigData.myData[index] = newW;
                                return true;
                            }
                            break;
                        case ConfigDataTop.ConfigItemType.BLOCK:
                            if (newW.dataType == ConfigDataTop.ConfigItemType.BLOCK)
                            {
                                ConfigDataBlock newBlockD;
                                ConfigDataBlock blockD;

                                newBlockD = (ConfigDataBlock)newW;
                                blockD = (ConfigDataBlock)myConfigData.myData[index];

                                if (newBlockD.parameterGroup == blockD.parameterGroup &&
                                    newBlockD.blockNumber == blockD.blockNumber)
                                {
                                    myConfigData.myData[index] = newW;
                                    return true;

                                }

                            }
                            break;

                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Folds newConfigData into myConfigData. A null configuration or list on either side
        /// returns true with nothing changed. Matched entries are replaced when useOrginator is
        /// true and kept otherwise. Unmatched entries are appended at the end in incoming order.
        /// Appended objects are the same instances newConfigData holds, so both configurations then
        /// share them.
        /// </summary>
        public bool MergeFile(ref ConfigData newConfigData, bool useOrginator = true)
        {
            if (myConfigData == null || newConfigData == null)
            {
                return true;
            }
            if (myConfigData.myData == null || newConfigData.myData == null)
            {
                return true;
            }

            if (useOrginator)
            {
                ConfigDataTop newItem = null;

                for (int parameterIndex = 0; parameterIndex < newConfigData.myData.Count; parameterIndex++)
                {

                    newItem = newConfigData.myData[parameterIndex];

                    if (!MergeFileHelpReplaceUseOrginator(ref newItem))
                    {
                        myConfigData.myData.Add(newItem);
                    }
                }

                // Flags are only ever set, never cleared: true on either side ends up true, so the
                // result is the OR of both.
                if (newConfigData.IsEOFFlag)
                {
                    myConfigData.IsEOFFlag = newConfigData.IsEOFFlag;
                }
                if (newConfigData.IsReSetFlag)
                {
                    myConfigData.IsReSetFlag = newConfigData.IsReSetFlag;
                }
                if (newConfigData.IsReStartFlag)
                {
                    myConfigData.IsReStartFlag = newConfigData.IsReStartFlag;
                }
                // With useOrginator the incoming version overwrites the existing one whenever the
                // incoming data has a version.
                if (newConfigData.VersionExist())
                {
                    int major;
                    int minor;

                    newConfigData.GetVersion(out major, out minor);
                    myConfigData.SetVersion(major, minor);
                }
            }
            else
            {
                ConfigDataTop newItem = null;

                for (int parameterIndex = 0; parameterIndex < newConfigData.myData.Count; parameterIndex++)
                {

                    newItem = newConfigData.myData[parameterIndex];

                    if (!MergeFileHelp(ref newItem))
                    {
                        myConfigData.myData.Add(newItem);
                    }
                }

                // This also amounts to OR: a flag already set is kept, otherwise the incoming
                // value is taken.
                if (false == myConfigData.IsEOFFlag)
                {
                    myConfigData.IsEOFFlag = newConfigData.IsEOFFlag;
                }
                if (false == myConfigData.IsReSetFlag)
                {
                    myConfigData.IsReSetFlag = newConfigData.IsReSetFlag;
                }
                if (false == myConfigData.IsReStartFlag)
                {
                   myConfigData.IsReStartFlag = newConfigData.IsReStartFlag;
                }
                // Without useOrginator the existing version wins, and the incoming one is used
                // only when none exists yet.
                if (false == myConfigData.VersionExist() && newConfigData.VersionExist())
                {
                    int major;
                    int minor;

                    newConfigData.GetVersion(out major, out minor);
                    myConfigData.SetVersion(major, minor);
                }
            }

            return true;
        }


        /// <summary>
        /// Returns false when newD is not valid or no entry shares its dataType. For scalar types a
        /// match also needs equal blockData and levels. The value is copied onto the existing
        /// object rather than replacing it in the list. Strings are duplicated with string.Copy,
        /// while a block takes over the incoming blockItem array itself, so both blocks then share
        /// it.
        /// </summary>
        private bool MergeCheckMyData(ref ConfigDataTop newD)
        {
            foreach (ConfigDataTop a in myConfigData.myData)
            {
                if (newD.valid)
                {
                    if (newD.dataType == a.dataType)
                    {
                        switch (a.dataType)
                        {
                            case ConfigDataTop.ConfigItemType.UINT:
                                ConfigDataUInt32 ar = (ConfigDataUInt32)a;
                                ConfigDataUInt32 rdr = (ConfigDataUInt32)newD;
                                if (ar.blockData == rdr.blockData &&
                                    ar.level1 == rdr.level1 &&
                                    ar.level2 == rdr.level2 &&
                                    ar.level3 == rdr.level3)
                                {
                                    ar.val = rdr.val;
                                }
                                return true;
                            case ConfigDataTop.ConfigItemType.SINT:
                                ConfigDataSInt32 sr = (ConfigDataSInt32)a;
                                ConfigDataSInt32 rds = (ConfigDataSInt32)newD;
                                if (sr.blockData == rds.blockData &&
                                    sr.level1 == rds.level1 &&
                                    sr.level2 == rds.level2 &&
                                    sr.level3 == rds.level3)
                                {
                                    sr.val = rds.val;
                                }
                                return true;
                            case ConfigDataTop.ConfigItemType.BOOL:
                                ConfigDataBool ba = (ConfigDataBool)a;
                                ConfigDataBool rdb = (ConfigDataBool)newD;
                                if (ba.blockData == rdb.blockData &&
                                    ba.level1 == rdb.level1 &&
                                    ba.level2 == rdb.level2 &&
                                    ba.level3 == rdb.level3)
                                {
                                    ba.val = rdb.val;
                                }
                                return true;

                            case ConfigDataTop.ConfigItemType.STRING:
                                ConfigDataString st = (ConfigDataString)a;
                                ConfigDataString rdst = (ConfigDataString)newD;
                                if (st.blockData == rdst.blockData &&
                                    st.level1 == rdst.level1 &&
                                    st.level2 == rdst.level2 &&
                                    st.level3 == rdst.level3)
                                {
                                    st.val = string.Copy(rdst.val);
                                }
                                return true;

                            case ConfigDataTop.ConfigItemType.FLOAT:
                                ConfigDataFloat fl = (ConfigDataFloat)a;
                                ConfigDataFloat flr = (ConfigDataFloat)newD;
                                if (fl.blockData == flr.blockData &&
                                    fl.level1 == flr.level1 &&
                                    fl.level2 == flr.level2 &&
                                    fl.level3 == flr.level3)
                                {
                                    fl.val = flr.val;
                                }
                                return true;
                            case ConfigDataTop.ConfigItemType.RTC:
                                ConfigDataRTC rtc = (ConfigDataRTC)a;
                                ConfigDataRTC rdrtc = (ConfigDataRTC)newD;
                                if (rtc.blockData == rdrtc.blockData &&
                                    rtc.level1 == rdrtc.level1 &&
                                    rtc.level2 == rdrtc.level2 &&
                                    rtc.level3 == rdrtc.level3)
                                {
                                    rtc.val = rdrtc.val;
                                }
                                return true;
                            case ConfigDataTop.ConfigItemType.BLOCK:
                                ConfigDataBlock blk = (ConfigDataBlock)a;
                                ConfigDataBlock rdblk = (ConfigDataBlock)newD;
                                if (blk.blockNumber == rdblk.blockNumber)
                                {
                                    blk.blockItem = rdblk.blockItem;
                                }
                                return true;

                            default:
                                break;

                        }
                    }
                }

            }
            return false;

        }

        /// <summary>
        /// Adds newD to myConfigData through ConfigData.Add with row number 0. Checksum, comment
        /// and version entries are accepted but not added, because SaveConfigFile and loading
        /// create those separately. Scalar items keep their own blockData flag, and blocks are
        /// always added with false.
        /// </summary>
        private bool MergeAddMyData(ref ConfigDataTop newD)
        {
            string newLine = "";

            switch (newD.dataType)
            {
                case ConfigDataTop.ConfigItemType.CHECKSUM:
                    return true;
                case ConfigDataTop.ConfigItemType.COMMENT:
                    return true;
                case ConfigDataTop.ConfigItemType.VERSION:
                    return true;
                case ConfigDataTop.ConfigItemType.UINT:
                    ConfigDataUInt32 i = (ConfigDataUInt32)newD;
                    myConfigData.Add(i, ref newLine, 0, i.blockData);
                    break;
                case ConfigDataTop.ConfigItemType.SINT:
                    ConfigDataSInt32 s = (ConfigDataSInt32)newD;
                    myConfigData.Add(s, ref newLine, 0, s.blockData);
                    break;
                case ConfigDataTop.ConfigItemType.BOOL:
                    ConfigDataBool b = (ConfigDataBool)newD;
                    myConfigData.Add(b, ref newLine, 0, b.blockData);
                    break;

                case ConfigDataTop.ConfigItemType.STRING:
                    ConfigDataString st = (ConfigDataString)newD;
                    myConfigData.Add(st, ref newLine, 0, st.blockData);
                    break;

                case ConfigDataTop.ConfigItemType.FLOAT:
                    ConfigDataFloat fl = (ConfigDataFloat)newD;
                    myConfigData.Add(fl, ref newLine, 0, fl.blockData);
                    break;
                case ConfigDataTop.ConfigItemType.RTC:
                    ConfigDataRTC rtc = (ConfigDataRTC)newD;
                    myConfigData.Add(rtc, ref newLine, 0, rtc.blockData);
                    break;
                case ConfigDataTop.ConfigItemType.BLOCK:
                    ConfigDataBlock blk = (ConfigDataBlock)newD;
                    myConfigData.Add(blk, ref newLine, 0, false);
                    break;


                default:
                    // The message shows the enum value as hexadecimal through ToString("X").
                    throw new Exception("Unknown data type in new file: '" + newD.dataType.ToString("X") + "'");
            }
            return true;

        }

        /// <summary>
        /// Delegates to ConfigData.FindData. myResult is filled only as far as FindData fills it.
        /// </summary>
        public bool FindConfigData(UInt16 newlevel1, UInt16 newlevel2, Int16 newlevel3, ref ConfigDataTop myResult)
        {

            if (myConfigData.FindData(newlevel1, newlevel2, newlevel3, ref myResult))
            {

                return true;
            }

            return false;

        }

        /// <summary>
        /// Returns the first block whose blockNumber equals level1, or null. Every non-block type
        /// is passed over.
        /// </summary>
        public ConfigDataBlock FindConfigBlockData(UInt16 level1)
        {

            foreach (ConfigDataTop td in myConfigData.myData)
            {
                switch (td.dataType)
                {
                    case ConfigDataTop.ConfigItemType.UINT:
                        break;
                    case ConfigDataTop.ConfigItemType.SINT:
                        break;
                    case ConfigDataTop.ConfigItemType.BOOL:
                        break;
                    case ConfigDataTop.ConfigItemType.STRING:
                        break;
                    case ConfigDataTop.ConfigItemType.RTC:
                        break;
                    case ConfigDataTop.ConfigItemType.FLOAT:
                        break;

                    case ConfigDataTop.ConfigItemType.BLOCK:
                        ConfigDataBlock b = (ConfigDataBlock)td;
                        if (level1 == b.blockNumber)
                        {
                            return b;
                        }
                        break;


                    default:
                        break;

                }
            }
            return null;

        }

        /// <summary>
        /// Removes only the first block with that number. Returning right after RemoveAt keeps the
        /// shifted indices from mattering.
        /// </summary>
        public bool RemoveConfigBlockData(UInt16 level1)
        {

            for (int index = 0; index < myConfigData.myData.Count; index++)
            {
                ConfigDataTop b = myConfigData.myData[index];
                switch (b.dataType)
                {
                    case ConfigDataTop.ConfigItemType.UINT:
                        break;
                    case ConfigDataTop.ConfigItemType.SINT:
                        break;
                    case ConfigDataTop.ConfigItemType.BOOL:
                        break;
                    case ConfigDataTop.ConfigItemType.STRING:
                        break;
                    case ConfigDataTop.ConfigItemType.RTC:
                        break;
                    case ConfigDataTop.ConfigItemType.FLOAT:
                        break;

                    case ConfigDataTop.ConfigItemType.BLOCK:
                        ConfigDataBlock c = (ConfigDataBlock)b;
                        if (level1 == c.blockNumber)
                        {
                            myConfigData.myData.RemoveAt(index);
                            return true;
                        }
                        break;


                    default:
                        break;

                }
            }
            return false;

        }
        /// <summary>
        /// The first entry in list order that matches wins. A scalar item with all three levels
        /// equal is removed from the list. A negative newlevel3 skips blocks entirely, so only
        /// top-level items can match then.
        /// </summary>
        public bool RemoveConfigData(UInt16 newlevel1, UInt16 newlevel2, Int16 newlevel3)
        {

            for (int index = 0; index < myConfigData.myData.Count; index++)
            {
                ConfigDataTop b = myConfigData.myData[index];
                switch (b.dataType)
                {
                    case ConfigDataTop.ConfigItemType.UINT:
                    case ConfigDataTop.ConfigItemType.SINT:
                    case ConfigDataTop.ConfigItemType.BOOL:
                    case ConfigDataTop.ConfigItemType.STRING:
                    case ConfigDataTop.ConfigItemType.RTC:
                    case ConfigDataTop.ConfigItemType.FLOAT:
                        ConfigDataLev a = (ConfigDataLev)b;
                        if (a.level1 == newlevel1 && a.level2 == newlevel2 && a.level3 == newlevel3)
                        {
                            myConfigData.myData.RemoveAt(index);
                            return true;
                        }
                        break;

                    case ConfigDataTop.ConfigItemType.BLOCK:
                        ConfigDataBlock c = (ConfigDataBlock)b;
                        // Level3 == -1 then all parameters in a group are removed. eg a paramter group of signals.
                        if (newlevel1 == c.blockNumber && newlevel3 >= 0)
                        {
                            // Returns true as soon as RemoveData has run on the first block with
                            // this number, whatever that slot held.
                            c.RemoveData(newlevel2, newlevel3);
                            return true;
                        }
                        break;


                    default:
                        break;

                }
            }
            return false;

        }

        /// <summary>
        /// If a block exists with blockNumber equal to level1 and the levels index inside its
        /// blockItem array, the item overwrites that slot and nothing is appended. Otherwise it is
        /// appended to myData with no duplicate check. The same instance is returned in both cases.
        /// </summary>
        public ConfigDataTop AddConfigData(ConfigDataLev newItem)
        {

            foreach (ConfigDataTop b in myConfigData.myData)
            {
                switch (b.dataType)
                {


                    case ConfigDataTop.ConfigItemType.BLOCK:
                        ConfigDataBlock c = (ConfigDataBlock)b;
                        // level2 is unsigned, so only its upper bound needs checking. level3 is
                        // signed and must also be 0 or more. The block's blockItem array must not
                        // be null here.
                        if (newItem.level3 >= 0 && newItem.level1 == c.blockNumber && newItem.level2 < c.blockItem.GetLength(0) && newItem.level3 < c.blockItem.GetLength(1))
                        {
                            c.blockItem[newItem.level2, newItem.level3] = newItem;
                            return newItem;
                        }
                        break;


                    default:
                        break;

                }
            }
            myConfigData.myData.Add(newItem);
            return newItem;

        }


        /// <summary>
        /// Appends the block with no check for an existing block of the same number. The ref
        /// parameter is never reassigned.
        /// </summary>
        public ConfigDataTop AddConfigData(ref ConfigDataBlock newItem)
        {
            myConfigData.myData.Add(newItem);
            return newItem;

        }

        /// <summary>
        /// Parses line from position st into a new item typed by parameterItem.dataType. HEX, TIME,
        /// TIMEINTERVAL and UINT all give ConfigDataUInt32, and TEXT gives ConfigDataString. It
        /// returns null when ReadData returns false or the type has no case.
        /// </summary>
        private ConfigDataLev ChangeConfigDataHelp(
            NEOProgrammerConfiguration.ProgrammerDataParameters parameterItem,
             ref string line, ref int rowcnt, ref int bc, ref bool isBlockData, ref int st)
        {

            switch (parameterItem.dataType)
            {

                case NEOProgrammerConfiguration.ProgrammerDataParameters.ParameterDataType.BOOL:
                    {
                        ConfigDataBool writeFormatted = new ConfigDataBool();
                        if (writeFormatted.ReadData(ref myConfigData, ref line, rowcnt, bc, isBlockData, ref st))
                        {
                            return writeFormatted;
                        }
                        return null;
                    }
                case NEOProgrammerConfiguration.ProgrammerDataParameters.ParameterDataType.FLOAT:
                    {
                        ConfigDataFloat writeFormatted = new ConfigDataFloat();
                        if (writeFormatted.ReadData(ref myConfigData, ref line, rowcnt, bc, isBlockData, ref st))
                        {
                            return writeFormatted;
                        }
                        return null;
                    }
                case NEOProgrammerConfiguration.ProgrammerDataParameters.ParameterDataType.HEX:
                    {
                        ConfigDataUInt32 writeFormatted = new ConfigDataUInt32();
                        if (writeFormatted.ReadData(ref myConfigData, ref line, rowcnt, bc, isBlockData, ref st))
                        {
                            return writeFormatted;
                        }
                        return null;
                    }
                case NEOProgrammerConfiguration.ProgrammerDataParameters.ParameterDataType.RTC:
                    {
                        ConfigDataRTC writeFormatted = new ConfigDataRTC();
                        if (writeFormatted.ReadData(ref myConfigData, ref line, rowcnt, bc, isBlockData, ref st))
                        {
                            return writeFormatted;
                        }
                        return null;
                    }
                case NEOProgrammerConfiguration.ProgrammerDataParameters.ParameterDataType.SINT:
                    {
                        ConfigDataSInt32 writeFormatted = new ConfigDataSInt32();
                        if (writeFormatted.ReadData(ref myConfigData, ref line, rowcnt, bc, isBlockData, ref st))
                        {
                            return writeFormatted;
                        }
                        return null;
                    }
                case NEOProgrammerConfiguration.ProgrammerDataParameters.ParameterDataType.TEXT:
                    {
                        ConfigDataString writeFormatted = new ConfigDataString();
                        if (writeFormatted.ReadData(ref myConfigData, ref line, rowcnt, bc, isBlockData, ref st))
                        {
                            return writeFormatted;
                        }
                        return null;
                    }
                case NEOProgrammerConfiguration.ProgrammerDataParameters.ParameterDataType.TIME:
                    {
                        ConfigDataUInt32 writeFormatted = new ConfigDataUInt32();
                        if (writeFormatted.ReadData(ref myConfigData, ref line, rowcnt, bc, isBlockData, ref st))
                        {
                            return writeFormatted;
                        }
                        return null;
                    }
                case NEOProgrammerConfiguration.ProgrammerDataParameters.ParameterDataType.TIMEINTERVAL:
                    {
                        ConfigDataUInt32 writeFormatted = new ConfigDataUInt32();
                        if (writeFormatted.ReadData(ref myConfigData, ref line, rowcnt, bc, isBlockData, ref st))
                        {
                            return writeFormatted;
                        }
                        return null;
                    }
                case NEOProgrammerConfiguration.ProgrammerDataParameters.ParameterDataType.UINT:
                    {
                        ConfigDataUInt32 writeFormatted = new ConfigDataUInt32();
                        if (writeFormatted.ReadData(ref myConfigData, ref line, rowcnt, bc, isBlockData, ref st))
                        {
                            return writeFormatted;
                        }
                        return null;
                    }
                default:

                    break;

            }
            return null;

        }



        /// <summary>
        /// Converts one item to the type named by parameterItem and returns the new item, or null
        /// when nothing matched or the type cannot be converted. On success the list entry or block
        /// slot is replaced and configItem is redirected to the new item.
        /// </summary>
        public ConfigDataTop ChangeConfigData(ref ConfigDataTop configItem, NEOProgrammerConfiguration.ProgrammerDataParameters parameterItem)
        {
            int position = 0;
            int rowcnt = 0;
            string line = "";
            position = 0;
            // string.Copy throws ArgumentNullException when OriginalLine is null, so the item must
            // come from a parsed row.
            line = string.Copy(configItem.OriginalLine);

            int bc;
            int bt;
            int rt;

            // Only bt from the row header is used, and a value of 1 selects the block path below.
            CheckRowCC(ref line, rowcnt, ref position, out bc, out bt, out rt);

            bool isBlockData = false;
            if (bt == 1)
            {
                isBlockData = true;
            }


            if (false == isBlockData)
            {
                ConfigDataLev writeFormatted = null;
                ConfigDataTop v = null;

                Utilities.LogFile.AddToLogFile("INFO " +  Language.Language.TR("Changing the type of the signal") + " " + parameterItem.GetParameterLevel() + " " + Language.Language.TR("to") + " " + parameterItem.parameterType);

                UInt16 level1 = ((ConfigDataLev)configItem).level1;
                UInt16 level2 = ((ConfigDataLev)configItem).level2;
                Int16 level3 = ((ConfigDataLev)configItem).level3;
                // The reset requests -2 and -3 map to level3 0, matching ChangeConfigDataLength.
                if (level3 == -2 || level3 == -3)
                {
                    level3 = 0;
                }

                for (int index = 0; index < myConfigData.myData.Count; index++)
                {
                    v = myConfigData.myData[index];

                    switch (v.dataType)
                    {
                        case ConfigDataTop.ConfigItemType.UINT:
                        case ConfigDataTop.ConfigItemType.SINT:
                        case ConfigDataTop.ConfigItemType.BOOL:
                        case ConfigDataTop.ConfigItemType.STRING:
                        case ConfigDataTop.ConfigItemType.RTC:
                        case ConfigDataTop.ConfigItemType.FLOAT:
                            ConfigDataLev b = (ConfigDataLev)v;
                            if (b.level1 == level1 && b.level2 == level2 && b.level3 == level3)
                            {
                                // Only the first scalar entry with matching levels is handled. If
                                // CastConfigDataParameter cannot convert (null), the list and
                                // configItem stay unchanged and null is returned.
                                writeFormatted = this.CastConfigDataParameter(((ConfigDataLev)myConfigData.myData[index]), parameterItem);
                                if (writeFormatted != null)
                                {
                                    myConfigData.myData[index] = writeFormatted;
                                    configItem = writeFormatted;
                                }
                                return writeFormatted;
                            }
                            break;
                    }

                }
            }
            else
            {
                int blockIndex = -1;
                // find the block
                for (int index = 0; index < myConfigData.myData.Count; index++)
                {
                    ConfigDataTop v = myConfigData.myData[index];
                    switch (v.dataType)
                    {
                        case ConfigDataTop.ConfigItemType.BLOCK:
                            ConfigDataBlock cb = (ConfigDataBlock)v;
                            if (parameterItem.level1 == cb.blockNumber)
                            {
                                Utilities.LogFile.AddToLogFile("INFO " +  Language.Language.TR("Changing the type of the signal") + " " + parameterItem.GetParameterLevel() +
                                " " + Language.Language.TR("to") + " " + parameterItem.parameterType);
                                // Levels come from parameterItem, not configItem, and index
                                // blockItem directly. Values outside the array bounds throw
                                // IndexOutOfRangeException.
                                if (cb.blockItem[parameterItem.level2, parameterItem.level3] != null)
                                {
                                    position = 0;

                                    line = string.Copy(cb.blockItem[parameterItem.level2, parameterItem.level3].OriginalLine);
                                    CheckRowCC(ref line, rowcnt, ref position, out bc, out bt, out rt);

                                    ConfigDataLev newParameter = CastConfigDataParameter(cb.blockItem[parameterItem.level2, parameterItem.level3], parameterItem);
                                    if (newParameter != null)
                                    {
                                        // Every slot of the block matching the old item's level2
                                        // and level3 is replaced first, then the addressed slot is
                                        // set directly. Both end up holding newParameter.
                                        this.ChangeConfigDataBlockDeclaration(cb.blockItem[parameterItem.level2, parameterItem.level3], newParameter);
                                        blockIndex = index;
                                        cb.blockItem[parameterItem.level2, parameterItem.level3] = newParameter;
                                        configItem = cb.blockItem[parameterItem.level2, parameterItem.level3];
                                    }
                                }

                            }

                            break;

                        default:
                            break;
                    }
                }
                // blockIndex is the last block whose number matched and whose slot was converted,
                // and that block's slot is returned.
                if (blockIndex > -1)
                {
                    return ((ConfigDataBlock)myConfigData.myData[blockIndex]).blockItem[parameterItem.level2, parameterItem.level3];
                }

            }
            return null;

        }

        /// <summary>
        /// The loop does not stop at the first hit, so the last block in the list with blockNumber
        /// equal to oldParameter.level1 is used. Within it, every non-null slot whose level2 and
        /// level3 equal the old item's is replaced by newParameter.
        /// </summary>
        private void ChangeConfigDataBlockDeclaration(ConfigDataLev oldParameter, ConfigDataLev newParameter)
        {
            ConfigDataBlock block = null;
            foreach (ConfigDataTop x in this.myConfigData.myData)
            {
                if (x != null)
                {
                    if (ConfigDataTop.ConfigItemType.BLOCK == x.dataType)
                    {
                        if (((ConfigDataBlock)x).blockNumber == oldParameter.level1)
                        {
                            block = (ConfigDataBlock)x;
                        }
                    }
                }
            }

            if (block != null)
            {
                for (int i = 0; i != block.blockItem.GetLength(0); i++)
                {
                    for (int j = 0; j != block.blockItem.GetLength(1); j++)
                    {

                        if (block.blockItem[i, j] != null)
                        {
                            if (oldParameter.level2 == block.blockItem[i, j].level2 && oldParameter.level3 == block.blockItem[i, j].level3)
                            {
                                block.blockItem[i, j] = newParameter;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Only BOOL, FLOAT, UINT, SINT and TEXT targets are supported; any other target type
        /// returns null. The new item takes the levels, blockData, valid flag and a copy of
        /// OriginalLine from parameter. Fields not copied here, such as lenght, are left as the new
        /// object has them.
        /// </summary>
        private ConfigDataLev CastConfigDataParameter(ConfigDataLev parameter, NEOProgrammerConfiguration.ProgrammerDataParameters parameterItem)
        {
            ConfigDataLev writeFormatted;
            bool cast = true;
            switch (parameterItem.dataType)
            {
                case NEOProgrammerConfiguration.ProgrammerDataParameters.ParameterDataType.BOOL:
                    writeFormatted = new ConfigDataBool();
                    break;
                case NEOProgrammerConfiguration.ProgrammerDataParameters.ParameterDataType.FLOAT:
                    writeFormatted = new ConfigDataFloat();
                    break;
                case NEOProgrammerConfiguration.ProgrammerDataParameters.ParameterDataType.UINT:
                    writeFormatted = new ConfigDataUInt32();
                    break;

                case NEOProgrammerConfiguration.ProgrammerDataParameters.ParameterDataType.SINT:
                    writeFormatted = new ConfigDataSInt32();
                    break;
                case NEOProgrammerConfiguration.ProgrammerDataParameters.ParameterDataType.TEXT:
                    writeFormatted = new ConfigDataString();
                    break;
                default:
                    writeFormatted = null;
                    cast = false;
                    break;
            }
            if (cast)
            {
                writeFormatted.level1 = parameter.level1;
                writeFormatted.level2 = parameter.level2;
                writeFormatted.level3 = parameter.level3;
                writeFormatted.blockData = parameter.blockData;
                writeFormatted.valid = parameter.valid;
                // parameterGroup is set to 0x03 for every converted item, whatever the original
                // held.
                writeFormatted.parameterGroup = 0x03;
                if (parameter.OriginalLine != null)
                {
                    writeFormatted.OriginalLine = string.Copy(parameter.OriginalLine);
                }
                // The switch uses the new object's own dataType, so each type is filled by the
                // matching CastParameterValueTo helper.
                switch (writeFormatted.dataType)
                {
                    case ConfigDataTop.ConfigItemType.BOOL:
                        ((ConfigDataBool)writeFormatted).val = this.CastParameterValueToBool(parameter);
                        break;
                    case ConfigDataTop.ConfigItemType.FLOAT:
                        ((ConfigDataFloat)writeFormatted).val = this.CastParameterValueToFloat(parameter);
                        break;
                    case ConfigDataTop.ConfigItemType.UINT:
                        ((ConfigDataUInt32)writeFormatted).val = this.CastParameterValueToUInt32(parameter);
                        break;
                    case ConfigDataTop.ConfigItemType.SINT:
                        ((ConfigDataSInt32)writeFormatted).val = this.CastParameterValueToInt32(parameter);
                        break;
                    case ConfigDataTop.ConfigItemType.STRING:
                        ((ConfigDataString)writeFormatted).val = this.CastParameterValueToString(parameter);
                        break;
                    default:
                        break;
                }

            }

            return writeFormatted;
        }

        /// <summary>
        /// Zero of any numeric type gives false, and any other value gives true; NaN counts as true
        /// because it never equals 0.0. Strings try bool.TryParse first, so "True" or "false" work,
        /// then an unsigned number, so "0" gives false and "5" gives true. Anything else, and RTC
        /// items, gives false.
        /// </summary>
        private bool CastParameterValueToBool(ConfigDataLev parameter)
        {
            bool result = false;
            switch (parameter.dataType)
            {
                case ConfigDataTop.ConfigItemType.BOOL:
                    result = ((ConfigDataBool)parameter).val;
                    break;
                case ConfigDataTop.ConfigItemType.FLOAT:
                    result = (float)0.0 == ((ConfigDataFloat)parameter).val ? false : true;
                    break;
                case ConfigDataTop.ConfigItemType.UINT:
                    result = 0 == ((ConfigDataUInt32)parameter).val ? false : true;
                    break;
                case ConfigDataTop.ConfigItemType.SINT:
                    result = 0 == ((ConfigDataSInt32)parameter).val ? false : true;
                    break;
                case ConfigDataTop.ConfigItemType.STRING:
                    if (!bool.TryParse(((ConfigDataString)parameter).val, out result))
                    {
                        uint converted;
                        if (uint.TryParse(((ConfigDataString)parameter).val, out converted))
                        {
                            result = converted == 0 ? false : true;
                        }
                        else
                        {
                            result = false;
                        }
                    }
                    break;

            }

            return result;
        }

        /// <summary>
        /// Float values are truncated toward zero, so 3.9 becomes 3. With the default unchecked
        /// arithmetic a signed -1 becomes 4294967295. Strings try an unsigned integer first and
        /// then a float, so "12.7" gives 12, and text that parses as neither gives 0. Parsing uses
        /// the current culture.
        /// </summary>
        private UInt32 CastParameterValueToUInt32(ConfigDataLev parameter)
        {
            UInt32 result = 0;
            switch (parameter.dataType)
            {
                case ConfigDataTop.ConfigItemType.BOOL:
                    if (((ConfigDataBool)parameter).val)
                    {
                        result = 1;
                    }
                    else
                    {
                        result = 0;
                    }
                    break;
                case ConfigDataTop.ConfigItemType.FLOAT:
                    result = (UInt32)((ConfigDataFloat)parameter).val;
                    break;
                case ConfigDataTop.ConfigItemType.UINT:
                    result = ((ConfigDataUInt32)parameter).val;
                    break;
                case ConfigDataTop.ConfigItemType.SINT:
                    result = (UInt32)((ConfigDataSInt32)parameter).val;
                    break;
                case ConfigDataTop.ConfigItemType.STRING:
                    if (!UInt32.TryParse(((ConfigDataString)parameter).val, out result))
                    {
                        float shouldBeFloat;
                        if (float.TryParse(((ConfigDataString)parameter).val, out shouldBeFloat))
                        {
                            result = (UInt32)shouldBeFloat;
                        }
                    }
                    break;
            }

            return result;
        }

        /// <summary>
        /// Mirror of the unsigned conversion: floats are truncated toward zero, and with unchecked
        /// arithmetic an unsigned 4294967295 becomes -1. Strings try int and then float under the
        /// current culture, with 0 when both fail. RTC items give 0.
        /// </summary>
        private int CastParameterValueToInt32(ConfigDataLev parameter)
        {
            int result = 0;
            switch (parameter.dataType)
            {
                case ConfigDataTop.ConfigItemType.BOOL:
                    if (((ConfigDataBool)parameter).val)
                    {
                        result = 1;
                    }
                    else
                    {
                        result = 0;
                    }
                    break;
                case ConfigDataTop.ConfigItemType.FLOAT:
                    result = (int)((ConfigDataFloat)parameter).val;
                    break;
                case ConfigDataTop.ConfigItemType.UINT:
                    result = (int)((ConfigDataUInt32)parameter).val;
                    break;
                case ConfigDataTop.ConfigItemType.SINT:
                    result = ((ConfigDataSInt32)parameter).val;
                    break;
                case ConfigDataTop.ConfigItemType.STRING:
                    if (!int.TryParse(((ConfigDataString)parameter).val, out result))
                    {
                        float shouldBeFloat;
                        if (float.TryParse(((ConfigDataString)parameter).val, out shouldBeFloat))
                        {
                            result = (int)shouldBeFloat;
                        }
                    }
                    break;
            }

            return result;
        }
        /// <summary>
        /// Integers are converted to float and lose precision above 2^24; 16777217 becomes
        /// 16777216. A string that float.TryParse rejects, and any RTC item, gives 0.
        /// </summary>
        private float CastParameterValueToFloat(ConfigDataLev parameter)
        {
            float result = 0;
            switch (parameter.dataType)
            {
                case ConfigDataTop.ConfigItemType.BOOL:
                    if (((ConfigDataBool)parameter).val)
                    {
                        result = 1;
                    }
                    else
                    {
                        result = 0;
                    }
                    break;
                case ConfigDataTop.ConfigItemType.FLOAT:
                    result = ((ConfigDataFloat)parameter).val;
                    break;
                case ConfigDataTop.ConfigItemType.UINT:
                    result = (float)((ConfigDataUInt32)parameter).val;
                    break;
                case ConfigDataTop.ConfigItemType.SINT:
                    result = (float)((ConfigDataSInt32)parameter).val;
                    break;
                case ConfigDataTop.ConfigItemType.STRING:
                    float.TryParse(((ConfigDataString)parameter).val, out result);
                    break;
            }

            return result;
        }

        /// <summary>
        /// Uses each value's ToString, so bools give "True" or "False", which
        /// CastParameterValueToBool parses back, and floats use the current culture's format. RTC
        /// items give an empty string.
        /// </summary>
        private string CastParameterValueToString(ConfigDataLev parameter)
        {
            string result = "";
            switch (parameter.dataType)
            {
                case ConfigDataTop.ConfigItemType.BOOL:
                    result = ((ConfigDataBool)parameter).val.ToString();
                    break;
                case ConfigDataTop.ConfigItemType.FLOAT:
                    result = ((ConfigDataFloat)parameter).val.ToString();
                    break;
                case ConfigDataTop.ConfigItemType.UINT:
                    result = ((ConfigDataUInt32)parameter).val.ToString();
                    break;
                case ConfigDataTop.ConfigItemType.SINT:
                    result = ((ConfigDataSInt32)parameter).val.ToString();
                    break;
                case ConfigDataTop.ConfigItemType.STRING:
                    result = ((ConfigDataString)parameter).val.ToString();
                    break;
            }

            return result;
        }

        /// <summary>
        /// Sets a new input length on the first matching item and returns true only when the length
        /// actually changed. For a block, the length is read from row 0 of the column and written
        /// to every row, row 0 included.
        /// </summary>
        public bool ChangeConfigDataLength(UInt16 newlevel1, UInt16 newlevel2, Int16 newlevel3, NEOProgrammerConfiguration.ProgrammerDataParameters myParameter)
        {

            // Level3 == -2 or 3 is reset data request and setting data to zero.

            // If we have a reset request, then go ahead and find the first of the data and set it to zero. The defaultsetting function with go through all the data later.
            if (newlevel3 == -2 || newlevel3 == -3)
            {
                newlevel3 = 0;
            }


            {

                // Entries are scanned in list order. A scalar match whose length already equals
                // inputLength does not stop the scan, so a later entry with the same levels can
                // still be changed.
                foreach (ConfigDataTop myD in myConfigData.myData)
                {
                    switch (myD.dataType)
                    {
                        case ConfigDataTop.ConfigItemType.UINT:
                        case ConfigDataTop.ConfigItemType.SINT:
                        case ConfigDataTop.ConfigItemType.BOOL:
                        case ConfigDataTop.ConfigItemType.STRING:
                        case ConfigDataTop.ConfigItemType.RTC:
                        case ConfigDataTop.ConfigItemType.FLOAT:
                            ConfigDataLev myConfigItem = (ConfigDataLev)myD;
                            if (myConfigItem.level1 == newlevel1 && myConfigItem.level2 == newlevel2 && myConfigItem.level3 == newlevel3)
                            {
                                if (myConfigItem.lenght != myParameter.inputLength)
                                {
                                    myConfigItem.lenght = myParameter.inputLength;
                                    Utilities.LogFile.AddToLogFile("INFO " + Language.Language.TR("Changing lenght of signal") + " " + myParameter.GetParameterLevel() + " " + Language.Language.TR("to") + " " + myParameter.inputLength);
                                    return true;
                                }
                            }
                            break;

                        case ConfigDataTop.ConfigItemType.BLOCK:
                            ConfigDataBlock myB = (ConfigDataBlock)myD;
                            // newlevel2 only takes part in the bounds check; the length is read
                            // and written per column newlevel3. Row 0 of that column and every row
                            // below it must be non-null, otherwise a NullReferenceException is
                            // thrown.
                            if (newlevel3 >= 0 && newlevel1 == myB.blockNumber && newlevel2 < myB.blockItem.GetLength(0) && newlevel3 < myB.blockItem.GetLength(1))
                            {
                                if (myB.blockItem[0, (int)newlevel3].lenght != myParameter.inputLength)
                                {
                                    Utilities.LogFile.AddToLogFile("INFO " + Language.Language.TR("Changing lenght of signal") + " " + myParameter.GetParameterLevel() + " " + Language.Language.TR("to") + " " + myParameter.inputLength);
                                    for (UInt16 subItem = 0; subItem < myB.blockItem.GetLength(0); subItem++)
                                    {
                                        myB.blockItem[subItem, (int)newlevel3].lenght = myParameter.inputLength;
                                    }
                                    return true;
                                }
                            }
                            break;


                        default:
                            break;

                    }

                }
            }
            return false;
        }
    }
}
