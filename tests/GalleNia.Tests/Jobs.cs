using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Reflection;
using FenbeRex.SAInfrastructure.UnmanagedInterface;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace FenbeRex.SessionUtilities.Tests
{
    /// <summary>Starts GalleNia as the agent does: its entry point with the command line.</summary>
    public static class Jobs
    {
        public static int Run(params string[] a_Args)
        {
            return (int)typeof(CommandLineParse).Assembly.EntryPoint.Invoke(null, new object[] { a_Args });
        }

        /// <summary>The open forms; GalleNia's threads may open or close one while they are read.</summary>
        public static Form[] OpenForms()
        {
            while (true)
            {
                try
                {
                    return Application.OpenForms.Cast<Form>().ToArray();
                }
                catch (InvalidOperationException)
                {
                }
            }
        }

        public static string TempPath(string a_szName)
        {
            string l_szFolder = Path.Combine(Path.GetTempPath(), "GalleNia.Tests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(l_szFolder);
            return Path.Combine(l_szFolder, a_szName);
        }

        public static string LogText()
        {
            if (!File.Exists(Log4cplus.LogFilePath)) return string.Empty;
            // Shared for writing: Mono refuses the log's appends (and they are lost) while a reader denies it.
            using (StreamReader l_Reader = new StreamReader(new FileStream(Log4cplus.LogFilePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
                return l_Reader.ReadToEnd();
        }
    }
}
