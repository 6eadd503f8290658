/*
 * Loads a programmer configuration file and builds the tab, table, list box and parameter tree in
 * myData from it. The file is stored XOR-encoded and carries a CRC-32 line. Load decodes the file
 * into a temporary copy with ToggleEncryption and checks it with CheckCheckSum unless the user has
 * SUPERADMIN rights. It then runs a line-by-line state machine: a line without a colon picks the
 * section, and each line with a colon is parsed by that section's type. After parsing, grid tables
 * are expanded to their minimum row count, and their column and row numbering is checked for gaps.
 * Both checksum methods hash plain text, so for Load to accept a file, SignCheckSum has to run on
 * the decoded text before ToggleEncryption encodes it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using NEO2G_programmer.NEO;
using NEO2G_programmer.Utilities;

namespace NEO2G_programmer.NEOProgrammerConfiguration
{

    class Programmer
    {
        // The level the parsers give for "*" (grid) and for a left-out level (vertical).
        public enum PC_ParameterTable { grid = -3, vertical = -2 }

        /// <summary>
        /// Name of the last file that loaded without error. Load falls back to it when called
        /// without a name, empties it once parsing starts, and sets it again only on success.
        /// </summary>
        public string myfileName;
        /// <summary>
        /// Load sets this false once the checksum has passed and parsing begins, and true only
        /// after every parse step and block data check has passed.
        /// </summary>
        public bool valid;     // True if file it legal
        /// <summary>
        /// Lines starting with this prefix are skipped by Load. It is read from the persistent
        /// setting PROGRAMMER_CONFIG_COMMENT_LINE, with "#" as the default.
        /// </summary>
        private string commentPrefix;
        /// <summary>
        /// Tree filled by Load. Tables are routed to tabs by tab ID, and parameters are routed to
        /// tables by table ID.
        /// </summary>
        public ProgrammerData myData = new ProgrammerData();
                /// <summary>
                /// Levels listed under the ERASE section. Load replaces this list on each call, and
                /// a line it cannot parse is left out without failing the load.
                /// </summary>
                public List<ParameterLevel> eraseParameters;
        /// <summary>
        /// Levels listed under the PRESERVE section, filled the same way as eraseParameters.
        /// </summary>
        public List<ParameterLevel> preserveParameters;
        //************************************************
        /// <summary>
        /// Check if file contain right checksum
        /// </summary>
        /// <param name="fileName">File to check</param>
        /// <returns>True if right checksum</returns>
        public static bool CheckCheckSum(string fileName, out UInt32 fileCRC, out UInt32 calcCRC)
        {
            int t;
            string line;
            byte[] bytearray = null;
            List<string> linelist = new List<string>();
            StreamReader readFile = null;
            ConfigData configData = new ConfigData();


            // Both outputs start at zero. A file with no CHECKSUM line is therefore compared
            // against 0, and a hex value that fails to parse also leaves fileCRC at 0.
            fileCRC = 0;
            calcCRC = 0;

            try
            {
                readFile = new StreamReader(fileName, System.Text.Encoding.ASCII);

                while (!readFile.EndOfStream)
                {
                    line = readFile.ReadLine().Trim();
                    // The checksum line is found case-insensitively and kept out of the hash.
                    // Every other trimmed line, blank ones included, is collected for hashing.
                    if (line.ToUpper().StartsWith("CHECKSUM"))
                    {
                        string[] values = line.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                        // The line must be exactly the keyword and one hex token, such as
                        // "CHECKSUM 1A2B3C4D"; any other token count fails the check at once.
                        if (values.Length != 2)
                        {
                            readFile.Close();
                            readFile = null;
                            return false;
                        }
                        UInt32.TryParse(values[1], System.Globalization.NumberStyles.HexNumber, System.Globalization.CultureInfo.InvariantCulture, out fileCRC);
                    }
                    else
                    {
                        linelist.Add(line);
                    }
                }
            }
            catch (Exception e)
            {
                // A read failure is logged and counts as a failed check, with both outputs left at
                // 0.
                if (readFile != null)
                    readFile.Close();
                readFile = null;
                LogFile.AddToLogFile("Error: Could not read file '" + fileName + Environment.NewLine + e.ToString() + Environment.NewLine);
                return false;
            }
            if (readFile != null)
                readFile.Close();
            readFile = null;

            // The CRC state is reset before feeding, so this ConfigData instance yields the
            // checksum of just these lines.
            configData.ClearCRCCalculation();


            foreach (string l in linelist)
            {
                // Each line's ASCII bytes are fed once per character of the line: a line "AB"
                // feeds A, B, A, B, and an empty line feeds nothing. Line breaks and trimmed
                // whitespace are never hashed. SignCheckSum uses the same loop, and the two must
                // stay identical for a signed file to pass.
                for (t = 0; t < l.Length; t++)
                {
                    bytearray = System.Text.Encoding.ASCII.GetBytes(l);
                    for (int i = 0; i < bytearray.Length; i++)
                    {
                        configData.AddCRCData(bytearray[i]);
                    }
                }
            }

            // Passes only when the CRC-32 of the collected lines equals the stored value.
            calcCRC = configData.CalculateCRC32();
            return calcCRC == fileCRC;
        }
        //************************************************
        /// <summary>
        /// Sign the file with calculatet checksum
        /// </summary>
        /// <param name="filename">File to write checksum to</param>
        /// <returns>True if we were able to write to the file</returns>
        public static bool SignCheckSum(string fileName, out uint calcCRC)
        {
            int t;
            string line;
            byte[] bytearray = null;
            List<string> linelist = new List<string>();
            StreamReader readFile = null;
            StreamWriter writeFile = null;
            ConfigData configData = new ConfigData();


            calcCRC = 0;

            try
            {
                // The first pass reads the file as ASCII and gathers every trimmed line that does
                // not start with "CHECKSUM". The match is case-sensitive here.
                readFile = new StreamReader(fileName, System.Text.Encoding.ASCII);

                while (!readFile.EndOfStream)
                {
                    line = readFile.ReadLine().Trim();
                    if (!line.StartsWith("CHECKSUM"))
                    {
                        linelist.Add(line);
                    }
                }
            }
            catch (Exception e)
            {
                // A read failure is logged and returns false with calcCRC left at 0; the file is
                // not written.
                if (readFile != null)
                    readFile.Close();
                readFile = null;
                LogFile.AddToLogFile("Error: Could not read file '" + fileName + Environment.NewLine + e.ToString() + Environment.NewLine);
                return false;
            }
            if (readFile != null)
                readFile.Close();
            readFile = null;

            configData.ClearCRCCalculation();


            // Same feeding loop as CheckCheckSum: each line's bytes go in once per character, with
            // line breaks excluded.
            foreach (string l in linelist)
            {
                for (t = 0; t < l.Length; t++)
                {
                    bytearray = System.Text.Encoding.ASCII.GetBytes(l);
                    for (int i = 0; i < bytearray.Length; i++)
                    {
                        configData.AddCRCData(bytearray[i]);
                    }
                }
            }
            calcCRC = configData.CalculateCRC32();
    

            // Read all lines from file and replace the line
            // where the checksum is written
            try
            {
                // The second pass rereads the whole file without trimming, so every line other
                // than a checksum line is written back unchanged.
                string[] allfilelines = File.ReadAllLines(fileName, System.Text.Encoding.UTF8);

                // The value is written as eight upper-case hex digits: a CRC of 0x1A2B becomes
                // "CHECKSUM 00001A2B", which CheckCheckSum parses back as hex.
                string checksumLine = "CHECKSUM " + calcCRC.ToString("X08");
                bool signed = false;
                for (int thelines = 0; thelines != allfilelines.Length; thelines++)
                {
                    // Every line whose trimmed text starts with the keyword is replaced, so if
                    // there are several such lines, all of them get the new value.
                    if (allfilelines[thelines].Trim().StartsWith("CHECKSUM"))
                    {
                        allfilelines[thelines] = checksumLine;
                        signed = true;
                    }
                }
                // A file without a checksum line gets one at its end.
                if (!signed)
                {
                    Array.Resize(ref allfilelines, allfilelines.Length + 1);
                    allfilelines[allfilelines.Length - 1] = checksumLine;
                }
                // The file is rewritten in place as UTF-8. A failure here is logged and gives
                // false, but calcCRC already holds the computed value for the caller.
                File.WriteAllLines(fileName, allfilelines, System.Text.Encoding.UTF8);

            }
            catch (Exception e)
            {
                if (writeFile != null)
                    writeFile.Close();
                writeFile = null;
                LogFile.AddToLogFile("Error: Could not write to file '" + fileName + Environment.NewLine + e.ToString() + Environment.NewLine);
                return false;
            }

            return true;
        }


        //*****************************************************************
        /// <summary>
        /// Load tabs and parameters from programmerIdentifier file
        /// </summary>
        /// <param name="fileName">Name on file to load</param>
        /// <returns>True if OK</returns>
        public bool Load(string fileName = null)
        {
            int readPos;
            int rowCnt;
            string line;
            StreamReader readFile = null;
            readStateType readState = Programmer.readStateType.IDLE;
            // Both level lists are replaced on every call, before any check. A load that fails
            // partway leaves them empty or partly filled.
            eraseParameters = new List<ParameterLevel>();
            preserveParameters = new List<ParameterLevel>();

            // Without an argument the previously loaded file is used. A null or empty name fails
            // without logging.
            if (fileName == null)
                fileName = myfileName;
            if (fileName == null)
                return false;
            if (fileName.Length < 1)
                return false;

            if (!File.Exists(fileName))
            {
                LogFile.AddToLogFile("Programmer file did not exist '" + fileName + "'");
                return false;
            }

            // Create a tempfile to decrypt to
            string tempFilename = Path.GetTempPath() + Guid.NewGuid().ToString() + ".txt";
            // The encoded file is decoded into a uniquely named temporary copy, and each return
            // path below deletes that copy.
            ToggleEncryption(fileName, tempFilename);

            // See if the file is corrupted
            uint fileCRC, calcCRC;
            // For SUPERADMIN users the checksum test is skipped, which lets an unsigned or edited
            // file load.
            if (PassWord.GetAccessRight() != PassWord.AccessRightType.SUPERADMIN && !CheckCheckSum(tempFilename, out fileCRC, out calcCRC))
            {
                LogFile.AddToLogFile("Programmer file had wrong checksum '" + fileName + "'");
                try
                {
                    File.Delete(tempFilename);
                }
                catch (IOException ex)
                {
                    LogFile.AddToLogFile(ex.Message);
                }
                return false;
            }

            // From here until success, valid is false and myfileName is empty, so a failure below
            // leaves the object marked as not loaded. A checksum failure above returns before this
            // point and leaves both as they were.
            valid = false;
            myfileName = "";
            LogFile.AddToLogFile("Reading programmer file '" + fileName + "'");
            try
            {
                bool err = false;
                // rowCnt counts every physical line, comments and blanks included, so logged row
                // numbers match the file.
                rowCnt = 1;     // We start at line 1
                line = "";
                readPos = 0;

                readFile = new StreamReader(tempFilename, System.Text.Encoding.UTF8);
                // Section keywords and the comment prefix come from persistent settings with the
                // defaults shown, so a file has to use whatever keywords are configured.
                commentPrefix = Persistent.GetValue("PROGRAMMER_CONFIG_COMMENT_LINE", "#");

                string checkSumKey;
                string tabsKey = Persistent.GetValue("PROGRAMMER_CONFIG_TABS_LINE", "TABS");
                string tablesKey = Persistent.GetValue("PROGRAMMER_CONFIG_TABLES_LINE", "TABLES");
                string listBoxesKey = Persistent.GetValue("PROGRAMMER_CONFIG_LISTBOXES_LINE", "LISTBOXES");
                string parametersKey = Persistent.GetValue("PROGRAMMER_CONFIG_PARAMETERS_LINE", "PARAMETERS");
                checkSumKey = Persistent.GetValue("PROGRAMMER_CONFIG_CHECKSUM_LINE", "CHECKSUM");
                string eraseKey = Persistent.GetValue("PROGRAMMER_CONFIG_ERASE_LINE", "ERASE");
                string preserveKey = Persistent.GetValue("PROGRAMMER_CONFIG_PRESERVE_LINE", "PRESERVE");
                err = false;
                while (!readFile.EndOfStream)
                {
                    line = readFile.ReadLine().Trim();
                    LogFile.AddToLogFile(line);


                    // Comment and blank lines are skipped before any state change, so they do not
                    // end a section.
                    if (!line.StartsWith(commentPrefix) && line.Length > 0)
                    {
                        // A line with no colon drops back to IDLE and must then be the checksum
                        // line or a section keyword. A line with a colon is handed to the parser
                        // of the current section.
                        if (line.IndexOf(':') < 0)
                            readState = readStateType.IDLE;

                        switch (readState)
                        {
                            // In IDLE, a line that is neither the checksum line nor an exact
                            // section keyword is an error. This also catches a colon line that
                            // appears before any section header.
                            case readStateType.IDLE:
                                if (line.StartsWith(checkSumKey))
                                {
                                    // Only the shape of the checksum line is checked here. Its
                                    // value has already been tested by CheckCheckSum unless that
                                    // test was skipped for SUPERADMIN.
                                    if (line.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries).Length != 2)
                                        err = true;
                                }
                                else if (line.Equals(tabsKey))
                                    readState = readStateType.TABS;
                                else if (line.Equals(tablesKey))
                                    readState = readStateType.TABLES;
                                else if (line.Equals(listBoxesKey))
                                    readState = readStateType.LISTBOXES;
                                else if (line.Equals(parametersKey))
                                    readState = readStateType.PARAMETERS;
                                else if(line.Equals(eraseKey))
                                {
                                    readState = readStateType.ERASE;
                                }
                                else if (line.Equals(preserveKey))
                                {
                                    readState = readStateType.PRESERVE;
                                }
                                else
                                    err = true;
                                break;
                            case readStateType.TABS:
                                // Each section line gets a fresh object, with readPos starting at
                                // 0, and a failed ReadData aborts the whole load.
                                ProgrammerDataTab newTab = new ProgrammerDataTab();
                                readPos = 0;
                                if (!newTab.ReadData(ref line, rowCnt, ref readPos))
                                    err = true;
                                else
                                    myData.myTabs.Add(newTab);
                                break;
                            case readStateType.TABLES:
                                // A table is placed in the tab whose ID matches its TabID, so the
                                // TABS section has to come before TABLES in the file.
                                ProgrammerDataTables newTable = new ProgrammerDataTables();
                                readPos = 0;
                                if (!newTable.ReadData(ref line, rowCnt, ref readPos))
                                    err = true;
                                else
                                    myData.AddTable(newTable);
                                break;
                            case readStateType.LISTBOXES:
                                // List box rows go to every tab already loaded rather than to one
                                // chosen by ID.
                                ProgrammerDataListBoxRow newListBoxRow = new ProgrammerDataListBoxRow();
                                readPos = 0;
                                if (!newListBoxRow.ReadData(ref line, rowCnt, ref readPos))
                                    err = true;
                                else
                                    myData.AddListBoxRow(ref newListBoxRow);
                                break;

                            case readStateType.PARAMETERS:
                                ProgrammerDataParameters newParameter = new ProgrammerDataParameters();
                                readPos = 0;
                                // Only a USE result adds the parameter and only ERROR aborts the
                                // load; any other result skips the line without error.
                                ProgrammerDataParameters.UseReadData resultEnum = newParameter.ReadData(ref line, rowCnt, ref readPos);
                                if (resultEnum == ProgrammerDataParameters.UseReadData.USE)
                                {
                                    // A parameter must name a table that has already been read, so
                                    // TABLES has to precede PARAMETERS. An unknown table ID fails
                                    // the load.
                                    if (!myData.AddParameter(ref newParameter))
                                    {
                                        err = true;
                                        LogFile.AddToLogFile("ERROR: Parameter is not refereing to an existing table" + Environment.NewLine);
                                    }
                                }
                                else if (resultEnum == ProgrammerDataParameters.UseReadData.ERROR)
                                {
                                    err = true;
                                }
                                break;
                            case readStateType.ERASE:
                                {
                                    ParameterLevel parameter;
                                    // An ERASE or PRESERVE line that ParseErasePreserveLine
                                    // rejects is skipped without setting err, so it never fails
                                    // the load.
                                    if (ParseErasePreserveLine(line, out parameter))
                                        eraseParameters.Add(parameter);
                                }
                                break;
                            case readStateType.PRESERVE:
                                {
                                    ParameterLevel parameter;
                                    if (ParseErasePreserveLine(line, out parameter))
                                        preserveParameters.Add(parameter);
                                }
                                break;
                        }
                    }
                    // Any error stops parsing at the offending line. The line's text and row
                    // number are logged, the reader is closed and the temporary copy is deleted.
                    if (err)
                    {
                        LogFile.AddToLogFile("Error in programmer confuguration file '" + fileName + "'");
                        LogFile.AddToLogFile("line " + "'" + line + "'");
                        LogFile.AddToLogFile("row  " + rowCnt + Environment.NewLine);
                        readFile.Close();
                        try
                        {
                            File.Delete(tempFilename);
                        }
                        catch (IOException ex)
                        {
                            LogFile.AddToLogFile(ex.Message);
                        }
                        return false;
                    }
                    rowCnt++;
                }
            } catch (Exception e) {
                // An exception while parsing is logged and cleaned up the same way as a parse
                // error.
                LogFile.AddToLogFile("When reading the programmer configuration " + fileName + Environment.NewLine + "The follwing error occured " + Environment.NewLine + e.ToString() + Environment.NewLine);
                if (readFile != null)
                    readFile.Close();
                try
                {
                    File.Delete(tempFilename);
                }
                catch (IOException ex)
                {
                    LogFile.AddToLogFile(ex.Message);
                }
                return false;
            }
            if (readFile != null)
                readFile.Close();
            readFile = null;

            // The temporary copy is deleted before the block data checks, so their early returns
            // need no cleanup.
            try
            {
                File.Delete(tempFilename);
            }
            catch (IOException ex)
            {
                LogFile.AddToLogFile(ex.Message);
            }

            // After load we need to do som verifications
            // The blockdata is defined with minumum size of tables and 
            // optionally maximum size of tables. In the block data the numbers in data header
            // defines the numbers the way it is send to the device.
            // If the size of the blockdata is altered by the Client Form Designer we need 
            // to change the name of the blockdata spreadsheetlines.
            // The header for the line will be the name of the blockdata with a sequence number
            // that matches the patern in the block data
            // The name with sequence number replace any defining header name from line 1
            // of the blockdata
            try
            {
                // The expansion touches only grid tables with a positive MinGridSize and at least
                // one column header. Each of these has its first row header text saved in
                // originalGridLineHeader before any renaming.
                foreach (ProgrammerDataTab pdt in myData.myTabs) 
                {
                    foreach (ProgrammerDataTables pdtables in pdt.myTables)
                    {
                        if (pdtables.tableType == ProgrammerDataTables.ParameterTableType.GRID)
                        {
                            if (pdtables.MinGridSize > 0 && pdtables.myGridColumnHeader.Count > 0)
                            {
                                // Changes the line header type grid to become a spreadsheet format
                                pdtables.originalGridLineHeader = pdtables.myGridLineHeader[0].text;
                                // A single row header with MaxGridSize above 1 is cloned up to
                                // MinGridSize rows. For example, header "Zone" with level2 -2 and
                                // MinGridSize 3 becomes "Zone 1", "Zone 2", "Zone 3" with level2
                                // 1, 2, 3. With level2 5, the texts are the same and level2
                                // becomes 5, 6, 7.
                                if (pdtables.myGridLineHeader.Count == 1 && pdtables.MaxGridSize > 1)
                                {
                                    int seqNo;
                                    ProgrammerDataParameters newLine = null;
                                    // A level2 of 0, vertical or grid means no start number is
                                    // given, so numbering starts at 1. Any other value is used as
                                    // the first row number.
                                    if (pdtables.myGridLineHeader[0].level2 == 0 || pdtables.myGridLineHeader[0].level2 == (int)PC_ParameterTable.vertical || pdtables.myGridLineHeader[0].level2 == (int)PC_ParameterTable.grid)
                                        seqNo = 1;
                                    else
                                        seqNo = pdtables.myGridLineHeader[0].level2;

                                    // The clones copy row 0 before its text is changed, which is
                                    // why row 0 gets its " 1" suffix only after the loop;
                                    // otherwise every clone would carry it too.
                                    for (int i = 1; i < pdtables.MinGridSize; i++)
                                    {
                                        newLine = new ProgrammerDataParameters();
                                        newLine.Clone(pdtables.myGridLineHeader[0]);
                                        newLine.text += " " + (i + 1);
                                        newLine.level2 = seqNo + i;
                                        pdtables.myGridLineHeader.Add(newLine);
                                    }
                                    // Update line 0
                                    pdtables.myGridLineHeader[0].text = pdtables.myGridLineHeader[0].text + " " + 1;
                                    // Row 0 keeps the start number, so it still fits the numbering
                                    // the later check expects.
                                    pdtables.myGridLineHeader[0].level2 = seqNo;
                                }
                                else if (pdtables.myGridLineHeader.Count != pdtables.MinGridSize)
                                {
                                    // Otherwise the rows written in the file must already number
                                    // exactly MinGridSize. This includes a single row with
                                    // MaxGridSize of 1 or less, and any mismatch fails the load
                                    // with valid false.
                                    LogFile.AddToLogFile("ERROR: Parameter file contain errors");
                                    LogFile.AddToLogFile("ERROR: Table " + pdtables.ID + " is defined to size " + pdtables.MinGridSize + " but have " + pdtables.myGridLineHeader.Count +" lines defined in the block data section");
                                    valid = false;
                                    return false;
                                }
                            }
                        }
                    }
                }
                
                // After parsing of blockdata tables we now have min size and max size blockdata
                // with numbers as level 2 in the header lines of each blockdata table
                // All we need to do is to verify that each headerline in a multiline block data
                // have unique numbers sorted in ascending order
                foreach (ProgrammerDataTab pdt in myData.myTabs)
                {
                    // For every grid table, column numbers (level3) and row numbers (level2) must
                    // each cover 1 up to their largest value without a gap.
                    foreach (ProgrammerDataTables pdtables in pdt.myTables)
                    {
                        if (pdtables.tableType == ProgrammerDataTables.ParameterTableType.GRID)
                        {
                            if (pdtables.myGridColumnHeader.Count > 0)
                            {
                                int lineNo;
                                int maxLevel = int.MinValue;
                                bool[] data;

                                foreach (ProgrammerDataParameters d in pdtables.myGridColumnHeader)
                                {
                                    if (d.level3 > maxLevel)
                                        maxLevel = d.level3;
                                }

                                // data has one slot per column number up to the largest level3.
                                // Slot 0 is never checked, so a level3 of 0 is accepted. For
                                // columns 1, 2 and 4 the array has five slots; slot 3 stays false
                                // and the load fails with missing parameter number 3. A negative
                                // level3 makes the array size or an index invalid, which throws
                                // and is reported by the catch below.
                                data = new bool[maxLevel + 1];
                                lineNo = 0;
                                for (; lineNo < data.Length; lineNo++)
                                {
                                    data[lineNo] = false;
                                }
                                foreach (ProgrammerDataParameters d in pdtables.myGridColumnHeader)
                                {
                                    data[d.level3] = true;
                                }

                                lineNo = 1; // we always need parameter 1 
                                for (; lineNo < data.Length; lineNo++)
                                {
                                    if (!data[lineNo])
                                    {
                                        LogFile.AddToLogFile("ERROR: Parameter file contain errors");
                                        LogFile.AddToLogFile("ERROR: Blockdata " + pdtables.myGridLineHeader[0].level1 + " has missing parameter number " + lineNo);
                                        valid = false;
                                        return false;
                                    }
                                }
                            }
                            // Verify that the block data line headers have unique numbers in the ascending order
                            if (pdtables.myGridLineHeader.Count > 0 && pdtables.myGridLineHeader[0].level2 > 0)
                            {
                                // Row numbering is checked only when the first row header's level2
                                // is positive.
                                int lineNo;
                                int maxLine = int.MinValue;
                                bool[] data;

                                foreach (ProgrammerDataParameters d in pdtables.myGridLineHeader)
                                {
                                    if (d.level2 > maxLine)
                                        maxLine = d.level2;
                                }
                                data = new bool[maxLine + 1];
                                lineNo = 0;
                                for (; lineNo < data.Length; lineNo++)
                                {
                                    data[lineNo] = false;
                                }
                                // Numbers below the first row's level2 are pre-marked, so
                                // numbering may start above 1. Rows 5, 6, 7 pass, while rows 5 and
                                // 7 fail with missing item number 6.
                                if (pdtables.myGridLineHeader[0].level2 > 1)
                                {
                                    lineNo = 1;
                                    for (; lineNo < pdtables.myGridLineHeader[0].level2; lineNo++)
                                    {
                                        data[lineNo] = true;
                                    }
                                }
                                foreach (ProgrammerDataParameters d in pdtables.myGridLineHeader)
                                {
                                    data[d.level2] = true;
                                }

                                lineNo = 1; // we always need parameter 1 
                                for (; lineNo < data.Length; lineNo++)
                                {
                                    if (!data[lineNo])
                                    {
                                        LogFile.AddToLogFile("ERROR: Parameter file contain errors");
                                        LogFile.AddToLogFile("ERROR: Blockdata " + pdtables.myGridLineHeader[0].level1 + " has missing item number " + lineNo);
                                        valid = false;
                                        return false;
                                    }
                                }
                            }
                        }

                    }
                }
            }
            catch (Exception e)
            {
                // An exception in the checks is logged and fails the load, and valid stays false
                // from the start of parsing.
                LogFile.AddToLogFile("When preprocessing block data the following error occured" + Environment.NewLine + Environment.NewLine + e.ToString() + Environment.NewLine);
                return false;
            }




            // Only a fully checked file is marked valid and remembered as the default for the next
            // Load call.
            valid = true;
            myfileName = fileName;
            return true;
        }

        private bool ParseErasePreserveLine(string line, out ParameterLevel parameterLevel)
        {
            bool err = false;
            string[] values = line.Split(new char[] {':'});
            parameterLevel = new ParameterLevel();
            if (values.Length != 2)
            {
                err = true;
                return false;
            }
            string[] levels = values[0].Split(new char[]{'.'});
            int count = levels.Length;
            if (count >= 2 && count <= 3)
            {
                for (int i = 0; i != count; i++)
                {
                    // Parts are trimmed, so spaces around the dots are accepted.
                    levels[i] = levels[i].Trim();
                }
                // level1 must be a number; only level2 and level3 accept "*".
                if (!Int32.TryParse(levels[0], out parameterLevel.level1))
                    err = true;
                if (levels[1].Equals("*"))
                {
                    parameterLevel.level2 = (int)PC_ParameterTable.grid;
                }
                else
                {
                    if (!Int32.TryParse(levels[1], out parameterLevel.level2))
                        err = true;
                }

                if (count == 3)
                {
                    if (levels[2].Equals("*"))
                    {
                        parameterLevel.level3 = (int)PC_ParameterTable.grid;
                    }
                    else
                    {
                        if (!Int32.TryParse(levels[2], out parameterLevel.level3))
                            err = true;
                    }
                }
                else
                {
                    // With only two parts, level3 is set to the vertical value.
                    parameterLevel.level3 = (int)PC_ParameterTable.vertical;
                }
            }
            else
                err = true;
            return !err;
        }
        //*********************************
        /// <summary>
        /// Decrypt(toggle) file encryption. The same algorithm is used for encryption and decryption
        /// </summary>
        /// <param name="filepath">File to be encrypted or decrypted</param>
        /// <returns>True if we were able to encrypt or decrypt the file</returns>
        public static bool ToggleEncryption(string filePath)
        {
            if (!File.Exists(filePath))
                return false;
            byte[] fileBytes;

            fileBytes = File.ReadAllBytes(filePath);
            // Each byte is XORed with the same fixed byte, so running this twice restores the file
            // and one call both encodes and decodes. It returns false only for a missing file;
            // read and write errors throw to the caller.
            for (int i = 0; i != fileBytes.Length; i++)
                fileBytes[i] ^= 0x55; // "U"
            File.WriteAllBytes(filePath, fileBytes);
            return true;
        }
        /// <summary>
        /// Same transform, but the result goes to dst, overwriting any existing file there, and src
        /// is left unchanged. Load uses this to decode into a temporary file.
        /// </summary>
        public static bool ToggleEncryption(string src, string dst)
        {
            if (!File.Exists(src))
                return false;
            byte[] fileBytes;

            fileBytes = File.ReadAllBytes(src);
            for (int i = 0; i != fileBytes.Length; i++)
                fileBytes[i] ^= 0x55; // "U"
            File.WriteAllBytes(dst, fileBytes);
            return true;
        }
        

        /// <summary>
        /// Section the Load parser is in. Every line without a colon resets it to IDLE before
        /// keyword matching.
        /// </summary>
        private enum readStateType
        {
            IDLE = 0,
            TABS = 1,
            TABLES = 2,
            LISTBOXES = 3,
            PARAMETERS = 4,
            ERASE = 5,
            PRESERVE = 6
        }

        /// <summary>
        /// Address of an ERASE or PRESERVE entry. level2 and level3 may hold the grid or vertical
        /// value of PC_ParameterTable instead of a number.
        /// </summary>
        public class ParameterLevel
        {
            public int level1;
            public int level2;
            public int level3;
        }
    }
}
