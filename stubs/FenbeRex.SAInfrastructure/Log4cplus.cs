// Part of the stand-in for the agent's infrastructure assemblies (README, "Stand-ins").
using System;
using System.IO;
using System.Runtime.CompilerServices;
using System.Threading;

namespace FenbeRex.SAInfrastructure.UnmanagedInterface
{
    /// <summary>
    /// Levelled log file SessionUtilities.log beside the running program. Messages below the level
    /// set by SetLogLevel (DEBUG, INFO, WARN, ERROR) are dropped; Persistent ones are always kept.
    /// </summary>
    public static class Log4cplus
    {
        private static readonly string[] s_Levels = { "DEBUG", "INFO", "WARN", "ERROR" };
        private static readonly object s_Lock = new object();
        private static int s_iLevel;

        public static string LogFilePath
        {
            get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SessionUtilities.log"); }
        }

        public static void InitLogger()
        {
            Write("INFO", "Logger started", "InitLogger");
        }

        public static void SetLogLevel(string a_szLevel)
        {
            int l_iLevel = Array.IndexOf(s_Levels, (a_szLevel ?? "").ToUpperInvariant());
            s_iLevel = l_iLevel < 0 ? 0 : l_iLevel;
        }

        public static void DEBUG_LogMessage(string a_szMessage, [CallerMemberName] string a_szCaller = "") { Log(0, a_szMessage, a_szCaller); }

        public static void INFO_LogMessage(string a_szMessage, [CallerMemberName] string a_szCaller = "") { Log(1, a_szMessage, a_szCaller); }

        public static void WARN_LogMessage(string a_szMessage, [CallerMemberName] string a_szCaller = "") { Log(2, a_szMessage, a_szCaller); }

        public static void ERROR_LogMessage(string a_szMessage, [CallerMemberName] string a_szCaller = "") { Log(3, a_szMessage, a_szCaller); }

        public static void Persistent_LogMessage(string a_szMessage, [CallerMemberName] string a_szCaller = "")
        {
            Write("PERSISTENT", a_szMessage, a_szCaller);
        }

        private static void Log(int a_iLevel, string a_szMessage, string a_szCaller)
        {
            if (a_iLevel >= s_iLevel)
            {
                Write(s_Levels[a_iLevel], a_szMessage, a_szCaller);
            }
        }

        private static void Write(string a_szLevel, string a_szMessage, string a_szCaller)
        {
            try
            {
                lock (s_Lock)
                {
                    File.AppendAllText(LogFilePath, string.Format("{0:yyyy-MM-dd HH:mm:ss.fff} [{1}] {2} {3}: {4}{5}",
                        DateTime.Now, Thread.CurrentThread.ManagedThreadId, a_szLevel, a_szCaller, a_szMessage, Environment.NewLine));
                }
            }
            catch (IOException)
            {
                // A log that cannot be written never stops the caller.
            }
        }
    }
}
