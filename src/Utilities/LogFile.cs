/*
 * Writes timestamped lines to one of a rotating set of files named 1.txt to 5.txt, in a log folder
 * whose path comes from Persistent. CreateLogfile picks a file through FindFreeLogfile and opens
 * it for appending. AddToLogFile writes and flushes one line per call, opening the file on first
 * use, and Close flushes and releases it. All state is static and shared, and a file is chosen at
 * most once per process.
 */
using System;
using System.IO;

namespace NEO2G_programmer.Utilities
{
    class LogFile
    {
        public const int MAX_NR_LOG_FILE = 5;
        /// <summary>
        /// Cleared after the first CreateLogfile attempt whatever its outcome, so a failed open is
        /// never retried and later AddToLogFile calls return false.
        /// </summary>
        private static bool HaveNotTried = true;
        private static string logFileName = "";
        private static StreamWriter myStreamWriter = null;

        public static string GetCurrentLogFileName()
        {
            if (logFileName != null)
                return (logFileName);
            else
                return ("");
        }

        /// <summary>
        /// Returns false only when the folder is still missing after CreateDirectory. Other
        /// failures are swallowed and still return true, possibly with logFileName left empty,
        /// which CreateLogfile checks.
        /// </summary>
        private static bool FindFreeLogfile()
        {
            string myLogFilePath="";
            string defaultLogFilePath = "";
            DateTime myFileDate = DateTime.Now;

            try
            {
                defaultLogFilePath = Persistent.GetValue("DATA_DIR", "") + Path.DirectorySeparatorChar + "logfile";
                // A stored LOG_FILE_PATH is used for this run, but the default path is then
                // written back over it, so the next start uses the default folder again.
                myLogFilePath = Persistent.GetValue("LOG_FILE_PATH", defaultLogFilePath);
                Persistent.SetValue("LOG_FILE_PATH", defaultLogFilePath);

                // Persistent returns "" rather than the default for an element stored with empty
                // text, so this guard is needed.
                if (myLogFilePath.Length < 1)
                    myLogFilePath = defaultLogFilePath;

                if (!Directory.Exists(myLogFilePath))
                {
                    Directory.CreateDirectory(myLogFilePath);
                }

                if (!Directory.Exists(myLogFilePath))
                    return (false);

                if (Directory.Exists(myLogFilePath))
                {
                    // Create a boolean as large as MAX_NR_LOG_FILE
                    // and set all values to FALSE
                    bool[] FileExists = new bool[MAX_NR_LOG_FILE];

                    for (int i = 0; i < MAX_NR_LOG_FILE; i++)
                        FileExists[i] = false;

                    DirectoryInfo dir = new DirectoryInfo(myLogFilePath);

                    // Set true in the boolean list for each file that exists
                    foreach (FileInfo f in dir.GetFiles(Persistent.GetValue("LOG_FILE_EXTENSION", "*.txt")))
                    {
                        try
                        {
                            int i;
                            string s = Path.GetFileNameWithoutExtension(f.Name);


                            // Only names that round-trip through int parsing count: "3.txt" marks
                            // index 2, while "03.txt", "+3.txt", "0.txt" or "7.txt" are ignored.
                            if ((int.TryParse(s, out i)) && (i.ToString().Equals(s)))
                            {
                                if ((i <= MAX_NR_LOG_FILE)                                    )                                    
                                {
                                    if (i > 0)
                                        FileExists[i - 1] = true;
                                }
                            }
                        }
                        catch (Exception e)
                        {
                        }
                    }

                    // Check if there is a free log file index
                    for (int i = 0; i < MAX_NR_LOG_FILE; i++)
                    {
                        // The lowest missing number is taken; for example, with 1.txt and 2.txt
                        // present the log goes to 3.txt. File.Delete does not throw for a missing
                        // file.
                        if (!FileExists[i])
                        {
                            logFileName = myLogFilePath + Path.DirectorySeparatorChar + (i + 1) + ".txt";
                            File.Delete(logFileName);
                            return (true);
                        }
                    }

                    // No free file available
                    // Check for oldest file
                    for (int i = 0; i < MAX_NR_LOG_FILE; i++)
                    {
                        // With all five present, the file whose last write time is earliest and
                        // strictly before now is reused, and ties keep the lower number. For
                        // example, if 4.txt is oldest it becomes the log.
                        string myLogFile=myLogFilePath + Path.DirectorySeparatorChar + (i + 1) + ".txt";

                        try
                        {
                            if (File.GetLastWriteTime(myLogFile).CompareTo(myFileDate)<0)
                            {
                                myFileDate = File.GetLastWriteTime(myLogFile);
                                logFileName = myLogFile;
                            }
                        }
                        catch (Exception e)
                        {
                        }
                    }

                    // Emptied so that the reused file holds only this run's lines.
                    File.Delete(logFileName);
                }

            }
            catch(Exception e)
            {
            }

            return (true);
        }

        /// <summary>
        /// Returns true only on the call that actually opens the writer; every later call returns
        /// false without touching the open file.
        /// </summary>
        public static bool CreateLogfile()
        {
            bool retVal = false;
            //only try once
            if (HaveNotTried)
            {
                if (FindFreeLogfile())
                {
                    if (logFileName.Length > 0)
                    {
                        //try to create logfile
                        try
                        {
                            myStreamWriter = File.AppendText(logFileName);
                            retVal = true;
                        }
                        catch (Exception e)
                        {
                            myStreamWriter = null;
                        }
                    }
                }
                HaveNotTried = false;
            }
            return (retVal);
        }

        /// <summary>
        /// After Close the writer is null and no new open is attempted, so further AddToLogFile
        /// calls return false.
        /// </summary>
        public static bool Close()
        {
            if(myStreamWriter!=null)
            {
                myStreamWriter.Flush();
                myStreamWriter.Close();
                myStreamWriter = null;
            }
            return (true);
        }

        public static bool AddToLogFile(string msg)
        {
            bool retVal = false;

            if (myStreamWriter == null)
            {
                //try to create logfile
                if (!CreateLogfile())
                    return (false);
            }
            try
            {
                if (myStreamWriter != null)
                {
                    // Each line is the local time as yyyy-MM-dd HH:mm:ss, a space, then the
                    // message.
                    myStreamWriter.WriteLine("{0} {1}", 
                        DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                        msg);
                    // Flushed per line so that entries already written survive a crash before
                    // Close.
                    myStreamWriter.Flush();
                    retVal = true;
                }
            }
            catch (Exception e)
            { 
            }
           
            return (retVal);
        }

    }
}
