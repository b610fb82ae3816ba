/*
 * Appends one line per call (local time, level, module, text) to a log file in the application's
 * base directory. The short overloads log an exception's ToString text as ERROR, or plain text as
 * DETAILED_INFO under module CyreZo.
 */
using System;
using System.IO;

namespace GUIFuncLib
{
    public enum LogInfoLevel
    {
        ERROR,
        DETAILED_INFO
    }

    /// <summary>
    /// Writes the plug-in's log, CyreZo.log beside the program.
    /// </summary>
    public class ActiveBugsHandler
    {
        private static readonly string logFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "CyreZo.log");

        protected ActiveBugsHandler()
        {
        }

        public static void Log(Exception ex, string module)
        {
            Log(LogInfoLevel.ERROR, ex.ToString(), module);
        }

        public static void Log(string text)
        {
            Log(LogInfoLevel.DETAILED_INFO, text, "CyreZo");
        }

        public static void Log(LogInfoLevel level, string text, string module)
        {
            try
            {
                // The lock serializes appends within this process. An IOException is swallowed,
                // but other exceptions reach the caller.
                lock (logFile)
                    File.AppendAllText(logFile, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + level + " [" + module + "] " + text + Environment.NewLine);
            }
            catch (IOException)
            {
            }
        }
    }
}
