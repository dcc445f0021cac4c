// Stand-in for the endpoint agent, which starts GalleNia.exe in the user's session and owns the
// other end of each pipe. One subcommand a job: it runs GalleNia (beside this program), plays the
// agent's side of its pipe, and prints what came back and GalleNia's exit code.
using System;
using System.Diagnostics;
using System.IO;

namespace AgentStandIn
{
    static partial class Program
    {
        static int Main(string[] a_Args)
        {
            string l_szJob = a_Args.Length > 0 ? a_Args[0] : "";
            string[] l_Rest = new string[Math.Max(a_Args.Length - 1, 0)];
            Array.Copy(a_Args, Math.Min(1, a_Args.Length), l_Rest, 0, l_Rest.Length);

            switch (l_szJob)
            {
                case "hotkey": return Hotkey(l_Rest);
                case "display": return Display(l_Rest);
                case "lock": return Lock(l_Rest);
                case "patch": return Patch(l_Rest);
                case "notify": return Notify(l_Rest);
                default:
                    Console.Error.WriteLine("usage: AgentStandIn hotkey | display | lock | patch <request.json> | notify <notification.json>...");
                    return 2;
            }
        }

        /// <summary>A pipe name of its own for each run.</summary>
        static string NewPipeName(string a_szJob)
        {
            return string.Format("AgentStandIn_{0}_{1}", a_szJob, Guid.NewGuid().ToString("N"));
        }

        /// <summary>Starts GalleNia.exe from this program's folder under the same runtime.</summary>
        static Process StartGalleNia(params string[] a_Args)
        {
            string l_szExe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "GalleNia.exe");
            ProcessStartInfo l_Info = new ProcessStartInfo("mono", "\"" + l_szExe + "\" " + string.Join(" ", Array.ConvertAll(a_Args, a => "\"" + a + "\"")));
            l_Info.UseShellExecute = false;
            return Process.Start(l_Info);
        }

        static void PrintExitCode(Process a_GalleNia)
        {
            a_GalleNia.WaitForExit();
            // Mono reports the exit code as a byte; GalleNia's codes are signed.
            Console.WriteLine("GalleNia exit code: {0}", (sbyte)a_GalleNia.ExitCode);
        }
    }
}
