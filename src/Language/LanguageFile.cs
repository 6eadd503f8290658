using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using NEO2G_programmer.Utilities;
using System.Windows.Forms;

namespace NEO2G_programmer.Language
{
    /// <summary>
    /// Static helpers that locate, copy and parse the translation files kept under the persistent
    /// data directory.
    /// </summary>
    class LanguageFile
    {
        /// <summary>
        /// Calculate the path to the translation file for the current application
        /// </summary>
        /// <returns>Path to the language file</returns>
        public static String LanguageDirectory()
        {
            return Persistent.GetValue("DATA_DIR", "") + Path.DirectorySeparatorChar + "Resource";
        }

        /// <summary>
        /// Copy the default languague files from the installation directory to the persistent location, if is does not already exist
        /// </summary>
        /// <returns>True if file copy was successful, else false</returns>
        public static Boolean CopyDefaultLanguageFiles()
        {
            String sourceDir = Path.GetDirectoryName(Application.ExecutablePath) + Path.DirectorySeparatorChar + "Resource";
            String destDir = Persistent.GetValue("DATA_DIR", "") + Path.DirectorySeparatorChar + "Resource";

            try
            {
                Directory.CreateDirectory(destDir);
            }
            catch (Exception) { /* don't care */}

            DirectoryInfo sourceDI = new DirectoryInfo(sourceDir);

            // The search pattern is the configured wildcard followed by the configured extension,
            // so only files matching both are copied.
            foreach (FileInfo sourceFile in sourceDI.GetFiles(Persistent.GetValue("LANG_FILE_NAME_WILDCARD", "") + Persistent.GetValue("LANG_FILE_EXTENSION", "")))
            {
                // A failure on one file skips that file only; the remaining files are still tried.
                try
                {
                    String destFileName = destDir + Path.DirectorySeparatorChar + sourceFile.Name;

                    if (!File.Exists(destFileName))
                    {
                        File.Copy(sourceFile.FullName, destFileName);
                    }
                    else
                    {
                        // Overwrites only when the installed file is newer, so a destination copy
                        // with the same or a later write time is kept.
                        if(File.GetLastWriteTime(destFileName).CompareTo(File.GetLastWriteTime(sourceFile.FullName)) < 0 )
                        {
                            File.Copy(sourceFile.FullName, destFileName, true);
                        }
                    }
                }
                catch(Exception)
                {/* don't care*/}
            }

            // Returns true even when the directory could not be created or files failed to copy.
            return true;
        }

        /// <summary>
        /// Get all language the files for this application
        /// </summary>
        /// <returns>A list of FileInfos</returns>
        public static List<FileInfo> GetAllLanguageFile()
        {
            List<FileInfo> langFiles = new List<FileInfo>();
            DirectoryInfo di = new DirectoryInfo(LanguageDirectory());

            foreach (FileInfo fi in di.GetFiles(Persistent.GetValue("LANG_FILE_NAME_WILDCARD", "") + Persistent.GetValue("LANG_FILE_EXTENSION", "")))
            {
                langFiles.Add(fi);
            }

            return langFiles;
        }

        /// <summary>
        /// Select a language file base on its name
        /// </summary>
        /// <param name="newLang">The name of the language, e g. Lang_en</param>
        /// <returns>The FileInfo for the language file, null if no language could be found</returns>
        public static FileInfo SelectLanguageFile(String newLang)
        {
            FileInfo langFile = null;

            foreach (FileInfo fi in GetAllLanguageFile())
            {
                // The comparison is case sensitive and the first match in directory order wins.
                if (Path.GetFileNameWithoutExtension(fi.FullName).Equals(newLang))
                {
                    return fi;
                }
            }

            return langFile;
        }

        /// <summary>
        /// Read a language file and store it as a dictionary (Key,Translation) 
        /// </summary>
        /// <param name="fn">File info to read</param>
        /// <returns>Dictionary containing all keys and values, or empty dictionary on major failure</returns>
        public static Dictionary<String, String> ReadLanguageFile(FileInfo fn)
        {
            Dictionary<String, String> langTable  = new Dictionary<string, string>();
            
            StreamReader reader = null;

            String key;
            String value;
            String commentCode;
            String newLineChar;
            // Only the first character of the configured separator is used; the default is ':'.
            char[] delimiter = Persistent.GetValue("LANG_FILE_TAG_KEY_VALUE_SEPARATOR", ":").Substring(0, 1).ToCharArray();

            try
            {
                reader = new StreamReader(fn.FullName, Encoding.Default);
            }
            catch (FileNotFoundException)
            {
                // Only a missing file is rethrown with this message; other IO errors reach the
                // caller unchanged.
                throw new Exception("Language file not found");
            }

            String sLine = reader.ReadLine();
            commentCode = Persistent.GetValue("LANG_FILE_COMMENT_CODE", "%");
            newLineChar = Persistent.GetValue("LANG_FILE_NEW_LINE_CHAR", "~");

            while (sLine != null)
            {
                sLine = sLine.Trim();

                // Trimming comes first, so indented comment lines are skipped too.
                if ((sLine.Length > 0) && (!sLine.StartsWith(commentCode)))
                {
                    // Split at the first separator only, empty entries dropped, so "title:Hello:World"
                    // gives [title, Hello:World] and a line like ":x" gives only [x], which is
                    // reported as an empty key.
                    String[] translations = sLine.Split(delimiter, 2, StringSplitOptions.RemoveEmptyEntries);

                    if (translations.Count() == 1)
                    {
                        reader.Close();
                        throw new Exception("Language file contain empty key"+ System.Environment.NewLine + System.Environment.NewLine + "Key '" + translations[0] + System.Environment.NewLine +"' is empty in file "+fn.FullName);
                    }
                    else if (translations.Count() > 1)
                    {
                        key = translations[0];
                        // The value is everything after the first separator, so "title:Hello:World"
                        // stores "Hello:World".
                        value = string.Join("", translations, 1, translations.Count()-1);
                        // Placeholders are expanded before the trim below, so a placeholder at
                        // either end of a value is removed along with the whitespace.
                        value = value.Replace(newLineChar, System.Environment.NewLine);

                        // A duplicate key rejects the whole file instead of keeping one of the
                        // values.
                        if (!langTable.ContainsKey(key))
                        {
                            langTable.Add(key, value.Trim());
                        }
                        else
                        {
                            reader.Close();
                            throw new Exception("Language file contain multiple keys" + System.Environment.NewLine + "Key '" + key +"' occure more than once in file "+fn.FullName);
                        }
                    }
                }

                sLine = reader.ReadLine();
            }

            reader.Close();

            return langTable;
        }


    }
}
