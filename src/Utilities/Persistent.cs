/*
 * Stores string settings as child elements of a Data root in configdata.xml, inside a per-product
 * folder under the common application data directory. GetValue answers DATA_DIR with that folder;
 * otherwise it reads the element named by the tag, then falls back to the built-in ReadOnlyVal
 * table and finally to the caller's default. SetValue updates the element or appends a new one and
 * saves the whole file. Both reload the file on every call and create it with an empty root when
 * it is missing, and Uninstall deletes it.
 */
using System;
using System.IO;
using System.Text;
using System.Xml;
using System.Windows.Forms;

namespace NEO2G_programmer.Utilities
{
    static class Persistent
    {
        /// <summary>
        /// Only configdata.xml is removed; the folder and anything else in it, such as the default
        /// log folder, stay.
        /// </summary>
        public static void Uninstall()
        {
            string appDirectoryPath = GetAppDataPath();
            string myConfigFile = appDirectoryPath + Path.DirectorySeparatorChar + "configdata.xml";

            if (File.Exists(myConfigFile))
            {
                File.Delete(myConfigFile);
            }
        }


        /// <summary>
        /// Methode GetAppDataPath
        /// Returns full common app data path for the product.
        /// </summary>
        /// <returns>app data path</returns>
        public static string GetAppDataPath()
        {
            // Common application data, then a fixed folder name, then the product name from the
            // assembly; nothing here creates the folder.
            string appDirectoryPath =
                   Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) +
                   Path.DirectorySeparatorChar +
                   "JALRALIA NOVO" +
                   Path.DirectorySeparatorChar +
                   System.Windows.Forms.Application.ProductName;

            return appDirectoryPath;
        }

        /// <summary>
        /// Tag and value pairs used only when the file has no element for the tag, so an element
        /// written by SetValue overrides any entry here.
        /// </summary>
        static string[,] ReadOnlyVal=
        {
            { "LANG_FILE_NAME_WILDCARD", "*." },
            { "LANG_FILE_EXTENSION", "lang" },
            { "PARAMETER_FILE_NAME_WILDCARD", "*." },
            { "PARAMETER_FILE_EXTENSION", "def" },
            { "LOG_FILE_NAME", "" },
            { "LOG_FILE_EXTENSION", "*.txt" },
            { "LANG_FILE_COMMENT_CODE", "%" },
            { "LANG_FILE_TAG_KEY_VALUE_SEPARATOR", ":" },
            { "LANG_FILE_NEW_LINE_CHAR", "~" },
            { "CONFIGURATION_FILE", "" },
            { "NEW_SOFTWARE_FILE", "" },
            { "NEO_2G_VOLUME_LABEL", "NOVO" },
            { "NEO_2G_CONFIG_FILE_NAME", "config.novo" },
            { "NEO_2G_CONFIG_COMMENT_LINE", "#" },
            { "NEO_2G_CONFIG_CODE_LINE", ":" },
            { "NEO_2G_CONFIG_START_LINE", "NEO2G_CONFIG" },
            { "NEO_2G_CONFIG_END_LINE", "0000FF01" },
            { "NEO_2G_CONFIG_RESET_LINE", "0000F010" },
            { "NEO_2G_CONFIG_RESTART_LINE", "0000F20E" },
            { "PROGRAMMER_CONFIG_COMMENT_LINE", "#" },
            { "PROGRAMMER_CONFIG_CHECKSUM_LINE", "CHECKSUM" },
            { "PROGRAMMER_CONFIG_TABS_LINE", "TABS" },
            { "PROGRAMMER_CONFIG_TABLES_LINE", "TABLES" },
            { "PROGRAMMER_CONFIG_LISTBOXES_LINE", "LISTBOXES" },
            { "PROGRAMMER_CONFIG_PARAMETERS_LINE", "PARAMETERS" },
            { "PROGRAMMER_CONFIG_DATA_SPLIT", ":" },
            { "PROGRAMMER_CONFIG_ERASE_LINE", "ERASE" },
            { "PROGRAMMER_CONFIG_PRESERVE_LINE", "PRESERVE" }
        };
        /// <summary>
        /// The lookup order is DATA_DIR, then the file, then the table, then def. The def value is
        /// returned only for tags absent from both the file and the table; for example,
        /// GetValue("LOG_FILE_EXTENSION", "x") gives "*.txt" unless the file holds that element.
        /// </summary>
        public static string GetValue(string tag, string def="")
        {
            bool doneReadOut=false;
            string retVal=def;

            // Answered before the file is read, so a DATA_DIR element stored by SetValue is never
            // returned.
            if (tag.Equals("DATA_DIR"))
            {
                return (GetAppDataPath());
            }


            try
            {
                string myConfigFile;
                XmlNode myNode=null;
                //Open the configuration file using a document object
                XmlDocument doc = new XmlDocument();
                // With no resolver, external references in the file are not fetched while loading.
                doc.XmlResolver = null;
                //Build configuration file correctly
                myConfigFile = GetAppDataPath() + Path.DirectorySeparatorChar + @"configdata.xml";
                // If the folder itself is missing, the writer constructor throws; the catch below
                // swallows this and the lookup falls through to the table and def.
                if (!File.Exists(myConfigFile))
                {
                    // Create a new, empty configuration file
                    XmlTextWriter textWriter = new XmlTextWriter(myConfigFile, Encoding.UTF8);
                    textWriter.Formatting = Formatting.Indented;
                    
                    textWriter.WriteStartDocument();
                    textWriter.WriteStartElement("Data");
                    textWriter.WriteEndElement();
                    textWriter.WriteEndDocument();
                    textWriter.Flush();
                    textWriter.Close();
                }
                // Load the configuration file
                doc.Load(myConfigFile);
                // The tag is used as an XPath relative to the root and the first match wins. An
                // element with empty text counts as found and yields "" instead of the default.
                myNode = doc.DocumentElement.SelectSingleNode(tag);
                if (myNode != null)
                {
                    retVal = myNode.InnerText;
                    doneReadOut = true;
                }
            }
            catch (Exception e1)
            {
            }

            if (doneReadOut == false)
            {
                int count = ReadOnlyVal.GetLength(0);
                //Check if in static array
                for (int i = 0; i < count; i++)
                {
                    if(tag.Equals(ReadOnlyVal[i,0]))
                    {
                        return(ReadOnlyVal[i, 1]);
                    }
                }
            }

            return (retVal);
        }


        /// <summary>
        /// Returns true whenever the outer block completes, and the inner catches swallow load and
        /// save errors, so true does not show that the file was written.
        /// </summary>
        public static bool SetValue(string tag, string val)
        {
            bool retVal = false;

            try
            {
                bool TAG_FOUND = false;

                //Build configuration file correctly
                string myConfigFile = GetAppDataPath() + Path.DirectorySeparatorChar + @"configdata.xml";

                // Open the configuration file using a document object
                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;

                try
                {
                    try
                    {
                        XmlNode myNode=null;
                        if (!File.Exists(myConfigFile))
                        {
                            // Create a new, empty configuration file
                            XmlTextWriter textWriter = new System.Xml.XmlTextWriter(myConfigFile, System.Text.Encoding.UTF8);
                            textWriter.Formatting = System.Xml.Formatting.Indented;
                            textWriter.WriteStartDocument();
                            textWriter.WriteStartElement("Data");
                            textWriter.WriteEndElement();
                            textWriter.WriteEndDocument();
                            textWriter.Flush();
                            textWriter.Close();
                        }
                        
                        // If loading fails, for example on a malformed file, doc has no root
                        // element. Appending below then throws, the save is skipped and nothing
                        // changes on disk.
                        doc.Load(myConfigFile);

                   
                        myNode = doc.DocumentElement.SelectSingleNode(tag);
                        if (myNode != null)
                        {
                            myNode.InnerText = val;
                            TAG_FOUND = true;
                        } 
                    }
                    catch (Exception e1)
                    {
                    }

                    // A new element goes at the end of the root, while an existing one is changed
                    // in place, keeping element order.
                    if (!TAG_FOUND)    //Create if not exist
                    {
                        XmlElement newElement = doc.CreateElement(tag);
                        newElement.InnerText = val;
                        doc.DocumentElement.AppendChild(newElement);
                    }
                    // The whole document is rewritten on each call.
                    doc.Save(myConfigFile);//Save to file
                }
                catch (Exception e2)
                {
                }
                
                retVal = true;
            }
            catch (Exception e12)
            {
            }
            return (retVal);
        }
    }
}
