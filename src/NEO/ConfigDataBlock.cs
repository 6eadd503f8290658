/*
 * Holds a table of configuration cells for one numbered block, indexed by item row and parameter
 * column. Row 0 holds a template cell for each column, and data cells start at row 1, column 1.
 * ReadData builds the table and its column types from a hex text line. AddData and the SetData
 * overloads then fill cells, and CreateData writes the block header back as hex text. The counts
 * live both in nrOfItem/nrOfParameter and in the array bounds: SetDataExpandrow and RemoveLastRow
 * change nrOfItem along with the row count, while ExpandParameter widens the array without
 * touching nrOfParameter. CRC input goes to the shared ConfigData object in the same order the
 * fields are read or written.
 */
using System;
using System.Globalization;
using NEO2G_programmer.Language;
using NEO2G_programmer.Utilities;

namespace NEO2G_programmer.NEO
{
    /// <summary>
    /// The parameterGroup, valid and dataType fields used here are not declared in this class and
    /// come from ConfigDataGroup.
    /// </summary>
    internal class ConfigDataBlock : ConfigDataGroup
    {
        #region Public fields

        public ushort blockNumber;
        public ushort nrOfItem;
        public ushort nrOfParameter;
        /// <summary>
        /// Indexed [row, column] and one larger than nrOfItem and nrOfParameter in each dimension,
        /// because index 0 is reserved. Row 0 keeps each column's type and length definition, which
        /// AddData checks new lengths against.
        /// </summary>
        public ConfigDataLev[,] blockItem;

        #endregion Public fields

        #region Public constructors

        /// <summary>
        /// Leaves blockItem null, so ReadData or the sized constructor must run before any method
        /// that indexes the table.
        /// </summary>
        public ConfigDataBlock()
        {
            DefaultSet();
        }

        // Create block data given number of user's items (rows)
        public ConfigDataBlock(short newNrOfItem, short newNrOfParameter)
        {
            DefaultSet();

            // There shall always be one item (row)
            if (newNrOfItem < 1)
            {
                newNrOfItem = 1;
            }

            // Cells stay null here until DefineParameter fills a column with typed cells. Example:
            // (0, 3) raises the item count to 1 and allocates a 2 by 4 array, so the counts below
            // become 1 and 3.
            blockItem = new ConfigDataLev[newNrOfItem + 1, newNrOfParameter + 1];

            // The counts are taken back from the array bounds so they match the allocation.
            nrOfItem = (ushort)(blockItem.GetLongLength(0) - 1);
            nrOfParameter = (ushort)(blockItem.GetLongLength(1) - 1);
        }
        #endregion Public constructors

        #region Public methods

        private void DefaultSet()
        {
            blockNumber = 0;
            nrOfItem = 0;
            nrOfParameter = 0;
            dataType = ConfigItemType.BLOCK;
            blockItem = null;
        }

        public void ReadData(ref ConfigData myConfigData, ref string line, int rowcnt, int bc, bool bd, ref int st)
        {
            ushort typeCode = 0;
            ushort length = 0;

            // The three-argument overload runs first and receives st by reference, so the block
            // fields below are read from wherever it leaves the position.
            ReadData(line, rowcnt, ref st);

            // Each field is four hex characters, and a failed parse leaves the target at 0 through
            // the out argument. The block number is not added to the CRC data, while both counts
            // are.
            ushort.TryParse(line.Substring(st, 4), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out blockNumber);
            st = st + 4;

            ushort.TryParse(line.Substring(st, 4), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out nrOfItem);
            myConfigData.AddCRCData(line.Substring(st, 4));
            st = st + 4;

            ushort.TryParse(line.Substring(st, 4), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out nrOfParameter);
            myConfigData.AddCRCData(line.Substring(st, 4));
            st = st + 4;

            // If either count is zero, no table is built and valid is left unchanged. Example:
            // counts '0002' and '0003' give 2 items and 3 parameters and a 3 by 4 array, and 3
            // type and length pairs, 12 more hex characters, follow.
            if ((nrOfItem > 0) && (nrOfParameter > 0))
            {
                blockItem = new ConfigDataLev[nrOfItem + 1, nrOfParameter + 1];

                for (ushort j = 1; j <= nrOfParameter; j++)
                {
                    // Each column is described by a one-byte type code and a one-byte length, two
                    // hex characters each, and both go to the CRC.
                    ushort.TryParse(line.Substring(st, 2), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out typeCode);
                    myConfigData.AddCRCData(line.Substring(st, 2));
                    st = st + 2;

                    ushort.TryParse(line.Substring(st, 2), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out length);
                    myConfigData.AddCRCData(line.Substring(st, 2));
                    st = st + 2;

                    // Every row of the column gets a fresh cell of the column's type. The row 0
                    // template is made once, on the first row, and gets only the length, not the
                    // address fields set below.
                    for (ushort i = 1; i <= nrOfItem; i++)
                    {
                        // Any unlisted code throws, leaving the table partly built.
                        switch (typeCode) // DataType
                        {
                            case 0x03: // UINT
                                blockItem[i, j] = new ConfigDataUInt32();
                                blockItem[i, j].lenght = length;

                                if (i == 1)
                                {
                                    blockItem[0, j] = new ConfigDataUInt32();
                                    blockItem[0, j].lenght = length;
                                }
                                break;

                            case 0x04: // SINT
                                blockItem[i, j] = new ConfigDataSInt32();
                                blockItem[i, j].lenght = length;

                                if (i == 1)
                                {
                                    blockItem[0, j] = new ConfigDataSInt32();
                                    blockItem[0, j].lenght = length;
                                }
                                break;

                            case 0x05: // BOOL
                                blockItem[i, j] = new ConfigDataBool();
                                blockItem[i, j].lenght = length;

                                if (i == 1)
                                {
                                    blockItem[0, j] = new ConfigDataBool();
                                    blockItem[0, j].lenght = length;
                                }
                                break;

                            case 0x06: // STRING
                                blockItem[i, j] = new ConfigDataString();
                                blockItem[i, j].lenght = length;

                                if (i == 1)
                                {
                                    blockItem[0, j] = new ConfigDataString();
                                    blockItem[0, j].lenght = length;
                                }
                                break;

                            case 0x07: // DATA/TIME
                                blockItem[i, j] = new ConfigDataRTC();
                                blockItem[i, j].lenght = length;

                                if (i == 1)
                                {
                                    blockItem[0, j] = new ConfigDataRTC();
                                    blockItem[0, j].lenght = length;
                                }
                                break;

                            case 0x08: // FLOAT
                                blockItem[i, j] = new ConfigDataFloat();
                                blockItem[i, j].lenght = length;
                                if (i == 1)
                                {
                                    blockItem[0, j] = new ConfigDataFloat();
                                    blockItem[0, j].lenght = length;
                                }
                                break;

                            default:
                                // Not valid
                                throw new Exception("Wrong type in block definition, '" + typeCode + "' on row " + rowcnt + ", line '" + line);
                        }

                        // The address tags are level1 for the block number, level2 for the row and
                        // level3 for the column, which AddData later compares against the incoming
                        // item.
                        blockItem[i, j].parameterGroup = parameterGroup;
                        blockItem[i, j].level1 = blockNumber;
                        blockItem[i, j].level2 = i;
                        blockItem[i, j].level3 = (short)j;
                        blockItem[i, j].blockData = true;
                    }
                }

                // OK
                valid = true;
            }
        }

        // Add data to a block
        public bool AddData(ref ConfigDataLev newItem, ref string line, int rowcnt)
        {
            // Places an already parsed cell into the slot named by its level2 (row) and level3
            // (column). The checks run in this order: block number, row and column bounds, length
            // against the row 0 template, slot not yet valid, and type. The slot must already hold
            // a cell, which ReadData or DefineParameter provides. Returns true when stored, and
            // false only for a super-admin type mismatch, which is logged instead of thrown.
            string s;
            bool isSuperAdmin = false;

            // Super-admin access turns the type mismatch below from an exception into a logged
            // skip.
            if (PassWord.GetAccessRight() == PassWord.AccessRightType.SUPERADMIN)
            {
                isSuperAdmin = true;
            }

            //
            // Find and update correct address
            //

            // Check if it's the correct group
            if (newItem.level1 != blockNumber)
            {
                s = Language.Language.TR("Trying to add data that does not match the correct block number");
                s = s + Language.Language.TR("on row ") + rowcnt + ", ";
                s = s + Language.Language.TR("line '") + line + "' ";
                throw new Exception(s);
            }

            // Check if the column is inside block definition
            if (newItem.level2 >= blockItem.GetLength(0))
            {
                // The bounds come from the array lengths. For 2 items (3 rows), a level2 of 3 is
                // rejected, while 0, the template row, passes.
                s = Language.Language.TR("Trying to add data which level 2 is greater than the block's number of items");
                s = s + Language.Language.TR("on row ") + rowcnt + ", ";
                s = s + Language.Language.TR("line '") + line + "' ";
                throw new Exception(s);
            }

            if (newItem.level3 >= blockItem.GetLength(1))
            {
                s = Language.Language.TR("Trying to add data which level 3 is greater than the block's number of item parameters");
                s = s + Language.Language.TR("on row ") + rowcnt + ", ";
                s = s + Language.Language.TR("line '") + line + "' ";
                throw new Exception(s);
            }

            // Check if the length is the same as defined in block data
            if (newItem.lenght > blockItem[0, newItem.level3].lenght)
            {
                // Shorter data is accepted. A template length of 10 lets a value of length 6
                // through, while 11 is rejected.
                s = Language.Language.TR("Data length is different from the block definition");
                s = s + Language.Language.TR("on row ") + rowcnt + ", ";
                s = s + Language.Language.TR("line '") + line + "' ";
                s = s + (Language.Language.TR("Parameter length is") + " " + newItem.lenght + " while block definition is " + blockItem[newItem.level2, newItem.level3].lenght);
                throw new Exception(s);
            }

            // Check if the location is empty
            if (blockItem[newItem.level2, newItem.level3].valid)
            {
                // A slot counts as taken once its cell is valid. RemoveData clears that flag so
                // the slot can be filled again.
                s = Language.Language.TR("Multiple data definitions");
                s = s + Language.Language.TR("on row ") + rowcnt + ", ";
                s = s + Language.Language.TR("line '") + line + "' ";
                throw new Exception(s);
            }

            // The new item's type must match the cell already in the slot.
            if (blockItem[newItem.level2, newItem.level3].dataType != newItem.dataType)
            {
                if (!isSuperAdmin)
                {
                    throw new Exception("The parameter is a different type than the type defined in block data");
                }
                else
                {
                    // The line is logged and the item is dropped, leaving the slot's existing cell
                    // in place.
                    LogFile.AddToLogFile(" ");
                    LogFile.AddToLogFile("Invalid line '" + line + "' at line " + rowcnt);
                    LogFile.AddToLogFile("The parameter is a different type than the type defined in block data");
                    LogFile.AddToLogFile(" ");

                    return false;
                }
            }

            // Update array with new data
            blockItem[newItem.level2, newItem.level3] = newItem;

            // The caller's object now sits in the table itself, replacing the placeholder cell
            // that was there.
            return true;
        }

        // Remove already cached data (blockItem)
        public bool RemoveData(ushort newlevel2, short newlevel3)
        {
            // Marks the cell invalid instead of removing it, so its type and length stay for a
            // later AddData. Returns false for an out-of-range address or an empty slot; row 0 and
            // column 0 count as in range.
            if (newlevel2 < blockItem.GetLength(0) && newlevel3 >= 0 && newlevel3 < blockItem.GetLength(1)
                && blockItem[newlevel2, newlevel3] != null)
            {
                blockItem[newlevel2, newlevel3].valid = false;
                return true;
            }
            else
            {
                // Ignore
                return false;
            }
        }

        /// <summary>
        /// Appends the block header to line as hex text. The CRC gets only the item and parameter
        /// counts plus whatever each column header writer adds. Example: 3 parameters give a
        /// leading length byte '06', then '01', '20', and the four-digit group, block number, item
        /// count and parameter count. Returns false when row 1 lacks a cell for some column, and
        /// the text appended before that point stays in line.
        /// </summary>
        public bool CreateData(ref ConfigData myConfigData, ref string line)
        {
            // Data length
            line = line + string.Format("{0:X02}", nrOfParameter * 2);

            line = line + "01";
            line = line + "20";

            // Group number
            line = line + string.Format("{0:X04}", parameterGroup);

            // Block number
            line = line + string.Format("{0:X04}", blockNumber);

            // Block size for next read, first number of rows
            line = line + string.Format("{0:X04}", nrOfItem);

            // Num parameters in block
            line = line + string.Format("{0:X04}", nrOfParameter);

            myConfigData.AddCRCData(string.Format("{0:X04}", nrOfItem));
            myConfigData.AddCRCData(string.Format("{0:X04}", nrOfParameter));

            // Add block data
            // Create and check for all table columns (parameters)
            ConfigDataLev item;
            for (long j = 1; j <= nrOfParameter; j++)
            {
                // Each column header is written from its row 1 cell, in column order.
                item = blockItem[1, j];
                if (item == null)
                {
                    // Missing block definition data
                    return false;
                }

                switch (item.dataType)
                {
                    // A BOOL column adds '0501', the type code 0x05 and length 1 that ReadData
                    // decodes.
                    case ConfigItemType.BOOL:
                        ((ConfigDataBool)item).CreateHeaderData(ref myConfigData, ref line);
                        break;

                    case ConfigItemType.FLOAT:
                        ((ConfigDataFloat)item).CreateHeaderData(ref myConfigData, ref line);
                        break;

                    case ConfigItemType.RTC:
                        ((ConfigDataRTC)item).CreateHeaderData(ref myConfigData, ref line);
                        break;

                    case ConfigItemType.SINT:
                        ((ConfigDataSInt32)item).CreateHeaderData(ref myConfigData, ref line);
                        break;

                    case ConfigItemType.STRING:
                        // Find longest string.
                        for (int i = 1; i != blockItem.GetLength(0); i++)
                        {
                            // String lengths can differ per row, so the header comes from the cell
                            // with the greatest length from row 1 on. For lengths 8, 12 and 5, the
                            // row with 12 writes the header.
                            if (blockItem[i, j].lenght > item.lenght)
                            {
                                item = blockItem[i, j];
                            }
                        }

                        ((ConfigDataString)item).CreateHeaderData(ref myConfigData, ref line);
                        break;

                    case ConfigItemType.UINT:
                        ((ConfigDataUInt32)item).CreateHeaderData(ref myConfigData, ref line);
                        break;

                    default:
                        // Missing type in block data
                        continue;
                }
            }

            // A true result means every column had a row 1 cell, even if some of them wrote no
            // header.
            return true;
        }

        /// <summary>
        /// Grows the table by one row, fills that row with fresh cells shaped like the row above,
        /// then raises nrOfItem by one. Each column from 1 upward in the row above must hold a
        /// cell, because its type picks the new cell's type. Example: with nrOfItem 2 (rows 0..2),
        /// the new row is 3, its cells get level2 3 and the lengths of row 2, and nrOfItem becomes
        /// 3.
        /// </summary>
        public bool SetDataExpandrow()
        {
            long newRow;
            long columnCount;
            ConfigDataLev[,] newBlockItem = null;

            // Existing cells are carried over by reference; only the row count grows.
            newBlockItem = new ConfigDataLev[blockItem.GetLongLength(0) + 1, blockItem.GetLongLength(1)];

            for (int i = 0; i < blockItem.GetLongLength(0); i++)
            {
                for (int j = 0; j < blockItem.GetLongLength(1); j++)
                {
                    newBlockItem[i, j] = blockItem[i, j];
                    if (newBlockItem[i, j] != null)
                    {
                        newBlockItem[i, j].blockData = true;
                    }
                }
            }

            blockItem = newBlockItem;

            newRow = (blockItem.GetLongLength(0) - 1);
            if (newRow > 0)
            {
                columnCount = blockItem.GetLongLength(1);
                for (int j = 0; j < columnCount; j++)
                {
                    // The row above is copied by reference first so the switch below can read each
                    // column's type. Column 0 keeps that shared reference, while columns 1 onward
                    // are replaced.
                    blockItem[newRow, j] = blockItem[newRow - 1, j];
                }

                for (int j = 1; j < columnCount; j++)
                {
                    switch (blockItem[newRow, j].dataType)
                    {
                        case ConfigItemType.BOOL:
                            blockItem[newRow, j] = new ConfigDataBool();
                            break;

                        case ConfigItemType.FLOAT:
                            blockItem[newRow, j] = new ConfigDataFloat();
                            break;

                        case ConfigItemType.RTC:
                            blockItem[newRow, j] = new ConfigDataRTC();
                            break;

                        case ConfigItemType.SINT:
                            blockItem[newRow, j] = new ConfigDataSInt32();
                            break;

                        case ConfigItemType.STRING:
                            blockItem[newRow, j] = new ConfigDataString();
                            break;

                        case ConfigItemType.UINT:
                            blockItem[newRow, j] = new ConfigDataUInt32();
                            break;

                        default:
                            throw new Exception("Wrong type in block definition, '" + blockItem[nrOfItem - 1, j].dataType + "'");
                    }

                    blockItem[newRow, j].blockData = true;
                    // Length and group come from the row above, not from the row 0 template.
                    blockItem[newRow, j].lenght = blockItem[newRow - 1, j].lenght;
                    blockItem[newRow, j].level1 = blockNumber;
                    blockItem[newRow, j].level2 = (ushort)newRow;
                    blockItem[newRow, j].level3 = (short)j;
                    blockItem[newRow, j].parameterGroup = blockItem[newRow - 1, j].parameterGroup;
                }
            }

            nrOfItem++;

            return true;
        }

        /// <summary>
        /// Drops the highest row by copying the rest into an array one row shorter, then lowers
        /// nrOfItem by one. Example: rows 0..3 with nrOfItem 3 become rows 0..2 with nrOfItem 2,
        /// and the removed cells are no longer referenced by the table.
        /// </summary>
        public bool RemoveLastRow()
        {
            ConfigDataLev[,] newBlockItem = null;

            newBlockItem = new ConfigDataLev[blockItem.GetLongLength(0) - 1, blockItem.GetLongLength(1)];

            for (int i = 0; i < blockItem.GetLongLength(0) - 1; i++)
            {
                for (int j = 0; j < blockItem.GetLongLength(1); j++)
                {
                    newBlockItem[i, j] = blockItem[i, j];
                    if (newBlockItem[i, j] != null)
                    {
                        newBlockItem[i, j].blockData = true;
                    }
                }
            }

            blockItem = newBlockItem;

            nrOfItem--;

            return true;
        }

        /// <summary>
        /// Replaces the table with one that has level3 + 1 columns and copies every existing cell
        /// by reference, so level3 must be at least the current highest column index. New columns
        /// stay null until DefineParameter fills them, and nrOfParameter is not changed here.
        /// </summary>
        public bool ExpandParameter(short level3)
        {
            ConfigDataLev[,] newBlockItem = null;

            newBlockItem = new ConfigDataLev[blockItem.GetLongLength(0), level3 + 1];

            for (int i = 0; i < blockItem.GetLongLength(0); i++)
            {
                for (int j = 0; j < blockItem.GetLongLength(1); j++)
                {
                    newBlockItem[i, j] = blockItem[i, j];
                    if (newBlockItem[i, j] != null)
                    {
                        newBlockItem[i, j].blockData = true;
                    }
                }
            }

            blockItem = newBlockItem;

            return true;
        }

        /// <summary>
        /// Fills column level3 in the template row 0 and rows 1..nrOfItem with fresh cells of one
        /// type. Only strings take the given length; the other types keep their own default.
        /// </summary>
        public bool DefineParameter(int level3, ConfigItemType itype, int lenght = 0)
        {
            // Here i is the column and j the row, the reverse of the names used in ReadData.
            int i = level3;

            for (ushort j = 0; j <= nrOfItem; j++)
            {
                switch (itype)
                {
                    case ConfigItemType.UINT:
                        blockItem[j, i] = new ConfigDataUInt32();
                        break;

                    case ConfigItemType.SINT:
                        blockItem[j, i] = new ConfigDataSInt32();
                        break;

                    case ConfigItemType.BOOL:
                        blockItem[j, i] = new ConfigDataBool();
                        break;

                    case ConfigItemType.STRING:
                        blockItem[j, i] = new ConfigDataString();
                        blockItem[j, i].lenght = lenght;
                        break;

                    case ConfigItemType.RTC:
                        blockItem[j, i] = new ConfigDataRTC();
                        break;

                    case ConfigItemType.FLOAT:
                        blockItem[j, i] = new ConfigDataFloat();
                        break;

                    default:
                        // Not valid
                        throw new Exception("Wrong type in block definition, '" + itype + "' is wrong");
                }

                // Unlike in ReadData, row 0 cells also get address tags here, with level2 0; any
                // earlier cell or value in the column is replaced.
                blockItem[j, i].parameterGroup = parameterGroup;
                blockItem[j, i].level1 = blockNumber;
                blockItem[j, i].level2 = j;
                blockItem[j, i].level3 = (short)i;
                blockItem[j, i].blockData = true;
            }

            return true;
        }

        /// <summary>
        /// Stores a bool in cell [level2, level3]. Only a column beyond nrOfParameter returns
        /// false. A row past nrOfItem first adds one row through SetDataExpandrow, so level2 may be
        /// at most nrOfItem + 1. The cast throws unless the cell is a ConfigDataBool, whose val
        /// setter also marks the cell valid.
        /// </summary>
        public bool SetData(int level2, int level3, bool newValue)
        {

            if (level3 > nrOfParameter)
            {
                return false;
            }

            // Expand table if needed
            if (level2 > nrOfItem)
            {
                SetDataExpandrow();
            }

            ((ConfigDataBool)blockItem[level2, level3]).val = newValue;

            // OK
            valid = true;
            return true;
        }

        /// <summary>
        /// Same flow as the bool overload, for a ConfigDataFloat cell.
        /// </summary>
        public bool SetData(int level2, int level3, float newValue)
        {

            if (level3 > nrOfParameter)
            {
                return false;
            }

            // Expand table if needed
            if (level2 > nrOfItem)
            {
                SetDataExpandrow();
            }

            ((ConfigDataFloat)blockItem[level2, level3]).val = newValue;

            // OK
            valid = true;
            return true;
        }

        /// <summary>
        /// Writes only to RTC or STRING cells. For any other type nothing is stored and valid is
        /// not set, yet true is still returned.
        /// </summary>
        public bool SetData(int level2, int level3, string newValue)
        {

            if (level3 > nrOfParameter)
            {
                return false;
            }

            // Expand table if needed
            if (level2 > nrOfItem)
            {
                SetDataExpandrow();
            }

            if (blockItem[level2, level3].dataType == ConfigItemType.RTC)
            {
                ((ConfigDataRTC)blockItem[level2, level3]).val = newValue;
                valid = true;
            }
            else if (blockItem[level2, level3].dataType == ConfigItemType.STRING)
            {
                ((ConfigDataString)blockItem[level2, level3]).val = newValue;
                valid = true;
            }

            return true;
        }

        /// <summary>
        /// Same flow for an int stored in a ConfigDataSInt32 cell; the cast throws for any other
        /// cell type.
        /// </summary>
        public bool SetData(int level2, int level3, int newValue)
        {

            if (level3 > nrOfParameter)
            {
                return false;
            }

            // Expand table if needed
            if (level2 > nrOfItem)
            {
                SetDataExpandrow();
            }

            ((ConfigDataSInt32)blockItem[level2, level3]).val = newValue;

            // OK
            valid = true;
            return true;
        }

        /// <summary>
        /// Same flow for a uint stored in a ConfigDataUInt32 cell.
        /// </summary>
        public bool SetData(int level2, int level3, uint newValue)
        {

            if (level3 > nrOfParameter)
            {
                return false;
            }

            // Expand table if needed
            if (level2 > nrOfItem)
            {
                SetDataExpandrow();
            }

            ((ConfigDataUInt32)blockItem[level2, level3]).val = newValue;

            // OK
            valid = true;
            return true;
        }

        #endregion Public methods
    }
}
