/*
 * Picks the user interface language from the language files and keeps its translation table for
 * text lookup. SetLanguage tries the stored choice first, then the platform culture, then British
 * English and then any English. When none of these fits it falls back to the SelectLanguage
 * dialog. SelectLanguage fills a combo box with the file names, loads the chosen file and may
 * store a matching default configuration path. Both store the file name without extension and the
 * parsed table in shared static fields, which TR reads, so TR returns fallback text until one of
 * them has loaded a file.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using NEO2G_programmer.Utilities;

namespace NEO2G_programmer.Language
{
    public class Language
    {
        /// <summary>
        /// File name without extension of the loaded language file, for example "en-GB"; it stays
        /// empty until SetLanguage or SelectLanguage loads a file.
        /// </summary>
        private static string selectedLanguage = "";

        /// <summary>
        /// Tag-to-text table read from the chosen language file; it is null until a file is loaded.
        /// </summary>
        private static Dictionary<string, string> translation;

        /// <summary>
        /// Get current language
        /// </summary>
        /// <returns>language code</returns>
        public static string GetCurrentLanguage()
        {
            return selectedLanguage;
        }



        /// <summary>
        /// Returns true once a language is loaded, and throws when no language file exists or the
        /// user cancels the dialog, so callers never get false from it.
        /// </summary>
        public static bool SetLanguage()
        {
            System.IO.FileInfo selectedLanguageFile = null;
            string preferredLanguage = "";

           string platformCulture;

            // Culture name of the current input language, for example "en-GB", used both as the
            // default preference and for the prefix match below.
            platformCulture = Application.CurrentInputLanguage.Culture.ToString();
        
            preferredLanguage = Persistent.GetValue("SELECT_LANGUAGE", platformCulture);

        
            List<System.IO.FileInfo> fileList = LanguageFile.GetAllLanguageFile();

            LogFile.AddToLogFile("Platform language: '" + platformCulture + "'");
            LogFile.AddToLogFile("Earlier selected language: '" + preferredLanguage + "'");
            LogFile.AddToLogFile("Available language files: " + fileList.Count());
            // List available language files
            foreach (System.IO.FileInfo availableLanguage in fileList)
            {
                LogFile.AddToLogFile(availableLanguage.FullName);
            }

            // With no files the method throws before any selection, so every later branch has at
            // least one file to look at.
            if (fileList.Count() < 1)
            {
                LogFile.AddToLogFile("There are no language files in:" + LanguageFile.LanguageDirectory());
                throw (new Exception("No language file found" + Environment.NewLine + Environment.NewLine +
                  "They should be placed in   " + LanguageFile.LanguageDirectory() + Environment.NewLine + Environment.NewLine));
            }
            // Lookup of the preferred language; a null result starts the fallback chain below,
            // where in each loop the last matching file wins because no loop breaks.
            selectedLanguageFile = LanguageFile.SelectLanguageFile(preferredLanguage);


            if (selectedLanguageFile == null)
            {

                string currentLanguage;
                string compareLanguage;

                // Select language based on culture
                foreach (System.IO.FileInfo languageFile in fileList)
                {
                    // Split separator used in CurrentCulture.Name  US-en or en-GB
                    currentLanguage = platformCulture.Split(new char[] { '-' }, StringSplitOptions.RemoveEmptyEntries)[0];


                    // Split separator used in file name (language file)  no-NOR or NOR-no
                    compareLanguage = System.IO.Path.GetFileNameWithoutExtension(languageFile.Name).Split(new char[] { '-' }, StringSplitOptions.RemoveEmptyEntries)[0];

                    // Compares the parts before the first '-': for culture "nb-NO" the prefix is
                    // "nb", which matches a file named "nb-NO" or "nb" without extension.
                    if (currentLanguage.Equals(compareLanguage))
                    {
                        selectedLanguageFile = languageFile;
                    }
                }


                if (selectedLanguageFile == null)
                {
                    // Default language is British English
                    foreach (System.IO.FileInfo languageFile in fileList)
                    {
                        compareLanguage = System.IO.Path.GetFileNameWithoutExtension(languageFile.Name);

                        if (compareLanguage.Equals("en-GB"))
                        {
                            selectedLanguageFile = languageFile;
                        }
                    }

                    if (selectedLanguageFile == null)
                    {
                        // Look for any English language file
                        foreach (System.IO.FileInfo languageFile in fileList)
                        {
                            compareLanguage = System.IO.Path.GetFileNameWithoutExtension(languageFile.Name).Split(new char[] { '-' }, StringSplitOptions.RemoveEmptyEntries)[0];

                            if (compareLanguage.Equals("en"))
                            {
                                selectedLanguageFile = languageFile;
                            }
                        }
                    }
                }
            }

            // No rule found a file, so the user chooses; SelectLanguage loads the language itself,
            // which is why this path returns without setting the fields here.
            if (selectedLanguageFile == null)
            {
                if (!SelectLanguage())
                {
                    throw (new Exception("No language was selected"));
                }
                return true;
            }

            selectedLanguage  = System.IO.Path.GetFileNameWithoutExtension(selectedLanguageFile.FullName);
            translation=LanguageFile.ReadLanguageFile(selectedLanguageFile);

            return true;
        }

        /// <summary>
        /// Let the user select a language from the available language files
        /// </summary>
        /// <returns>If true , OK or if false then CANCEL</returns>
        public static bool SelectLanguage()
        {


            System.IO.FileInfo selectedLanguageFile = null;
            List<System.IO.FileInfo> fileList;
            NEO2G_programmer.Dialog.SelectLanguageForm languageSelectForm = null;


            fileList = LanguageFile.GetAllLanguageFile();





            LogFile.AddToLogFile("Available language files: " + fileList.Count());
            // List available language files
            foreach (System.IO.FileInfo availableLanguage in fileList)
            {
                LogFile.AddToLogFile(availableLanguage.FullName);
            }



            // The dialog is owned by the main form and is disposed in the finally block on every
            // exit, including the early returns.
            languageSelectForm = new Dialog.SelectLanguageForm(Program.myMainForm);

  
   
            try
            {
                // Fill dropbox in selectlanguageform with content
                foreach (System.IO.FileInfo language in fileList)
                {
                    // Items are the file names without extension, which the lookup after the
                    // dialog compares against; resetting SelectedIndex leaves no entry
                    // preselected.
                    languageSelectForm.SLLanguageComboBox.Items.Add(System.IO.Path.GetFileNameWithoutExtension(language.Name));
                    languageSelectForm.SLLanguageComboBox.SelectedIndex = -1;
                }

                


                if (languageSelectForm.ShowDialog() == DialogResult.Cancel)   // Select
                {
                    return false;
                }

                foreach (System.IO.FileInfo file in fileList)
                {

                    // The first file whose name without extension equals the chosen item is used.
                    if (languageSelectForm.SLLanguageComboBox.SelectedItem.Equals(System.IO.Path.GetFileNameWithoutExtension(file.FullName)))
                    {
                        selectedLanguageFile = file;
                        break;
                    }


                }

                if (selectedLanguageFile==null)  // Not found?
                {
                    return false;
                }

                selectedLanguage = System.IO.Path.GetFileNameWithoutExtension(selectedLanguageFile.FullName);
                translation = LanguageFile.ReadLanguageFile(selectedLanguageFile);

                // Check for default configuration
                {
                    // For a chosen file "en-GB" in folder D the path is "D\Default en-GB.def";
                    // when that file exists, its path is stored as the programmer configuration
                    // file, otherwise the setting is left as it was.
                    string defaultFileName= selectedLanguageFile.Directory + "\\Default " +
                        System.IO.Path.GetFileNameWithoutExtension(selectedLanguageFile.FullName) + ".def";

                    
                    if (System.IO.File.Exists(defaultFileName))
                    {
                        Persistent.SetValue("PROGRAMMER_CONFIGURATION_FILE", defaultFileName);
                    }
                }

                return true;

            }
            catch (Exception e)
            {
                // Any exception while filling, showing or loading is logged and reported to the
                // user, and the method then returns false.
                LogFile.AddToLogFile("Exception during language select " + Environment.NewLine + Environment.NewLine +  e.ToString());
                Dialog.SimpleMessageBox.myShow(Program.myMainForm, TR("The language file is not valid~Please check the log file for more information"), "", Dialog.SimpleMessageBox.SMessType.OK);
            }
            finally
            {
                languageSelectForm.Dispose();
            }

            return false;

        }

        /// <summary>
        /// Returns the translation of tag, or fallback text when no table is loaded or the tag is
        /// absent. The fallback is norm, or, when norm is null or empty, the tag itself with each
        /// new-line marker replaced by Environment.NewLine. For example, "A~B" falls back to "A", a
        /// new line, then "B".
        /// </summary>
        public static string TR(string tag, string norm="")
        {

            if (norm == null)
            {
                norm = "";
            }

            if (tag == null)
            {
                return "";
            }

            if (norm.Length == 0)
            {
                string newLineCharacter = Utilities.Persistent.GetValue("LANG_FILE_NEW_LINE_CHAR", "~");
                norm = tag;
                norm = norm.Replace(newLineCharacter, Environment.NewLine);
            }

            // Lookup uses the raw tag, not the text with new lines replaced. Until a language has
            // been loaded (translation is null) the fallback text is returned.
            if (translation != null && translation.ContainsKey(tag))
            {
                return translation[tag];
            }
            // With an empty norm this is reached only when tag is empty, since norm was set from
            // tag above: TR("") gives " is undefined".
            if (norm.Length < 1)
            {
                return tag + " is undefined";
            }

            return norm;

        }
    }
}
