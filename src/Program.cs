/*
 * Starts the application in one of two modes chosen by the arguments. With "-uninstall" and a
 * second argument, it deletes the stored configuration and launches msiexec /x with that argument.
 * Otherwise it opens the log, builds MainForm, optionally hands it a startup config file and runs
 * the message loop. Any exception is logged, shown in a message box and turned into exit code 1,
 * and the log is closed on both paths.
 */
using NEO2G_programmer.Utilities;
using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;

namespace NEO2G_programmer
{
    static class Program
    {
        /// <summary>
        /// Set only in the GUI branch, just before Application.Run; it stays null when
        /// uninstalling.
        /// </summary>
        public static MainForm myMainForm;

        /// <summary>
        /// Main entry point
        /// </summary>
        [STAThread]
        private static int Main(string[] args)
        {
            int returnVal = 0;
            try
            {
                // -uninstall with second parameter = Product GUID for uninstall program 
                if (args.Length > 1 && args[0] == "-uninstall")
                {
                    string systemDirectory = "";
                    Process process = new Process();

                    //Find the system directory holding the uninstall program
                    systemDirectory = Environment.GetFolderPath(Environment.SpecialFolder.System);
                    // Falls back to the SystemX86 folder when the System folder path comes back
                    // empty.
                    if (systemDirectory.Length < 1)
                        systemDirectory = Environment.GetFolderPath(Environment.SpecialFolder.SystemX86);

                    // If neither folder is found, nothing is deleted or launched and Main still
                    // returns 0.
                    if (systemDirectory.Length > 0)
                    {
                        Persistent.Uninstall();

                        process.StartInfo.FileName = systemDirectory + Path.DirectorySeparatorChar + "msiexec";
                        process.StartInfo.Arguments = "/x " + args[1];
                        // Start does not wait for msiexec, so Main returns right after launching
                        // it.
                        process.Start();
                    }
                }
                else
                {
                    // Opened before MainForm is built so that exceptions from its constructor or
                    // from Run can be written by the catch below.
                    LogFile.CreateLogfile();

                    Application.EnableVisualStyles();
                    Application.SetCompatibleTextRenderingDefault(false);

                    myMainForm = new MainForm();

                    // Exactly one argument naming an existing file marks it as the config to load
                    // at startup; a path that does not exist is ignored.
                    if (args.Length == 1)
                    {
                        if (File.Exists(args[0]))
                        {
                            myMainForm.StartConfigFileName = args[0];
                            myMainForm.LaunchUserConfigAtStartup = true;
                        }
                    }

                    Application.Run(myMainForm);
                }


            }
            catch (Exception ex)
            {
                LogFile.AddToLogFile(ex.ToString());
                MessageBox.Show(ex.ToString() + Environment.NewLine + "Closing", "Sever fault");
                returnVal = 1; //Fatal error
            }
            LogFile.Close();

            return (returnVal);
        }
    }
}
