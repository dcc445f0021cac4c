// Part of the agent stand-in (Program.cs): the worker's side of `GalleNia.exe hotkeyevent`.
using System;
using System.Diagnostics;
using System.IO;
using System.IO.Pipes;

namespace AgentStandIn
{
    static partial class Program
    {
        /// <summary>
        /// Listens as the worker on a pipe of its own (named to the native library through the setting
        /// FENBEREX_WORKER_PIPE), starts GalleNia.exe hotkeyevent and prints the signal that arrived.
        /// </summary>
        static int Hotkey(string[] a_Args)
        {
            string l_szPipe = NewPipeName("hotkey");
            using (NamedPipeServerStream l_Worker = new NamedPipeServerStream(l_szPipe, PipeDirection.In))
            {
                Environment.SetEnvironmentVariable("FENBEREX_WORKER_PIPE", l_szPipe);
                Process l_GalleNia = StartGalleNia("hotkeyevent");
                l_GalleNia.WaitForExit();
                // The library connected (or not) before GalleNia ended: a waiting connection is taken at once.
                if (l_Worker.WaitForConnectionAsync().Wait(2000))
                {
                    Console.WriteLine("Worker received: {0}", new StreamReader(l_Worker).ReadToEnd());
                }
                else
                {
                    Console.WriteLine("Worker received nothing");
                }
                PrintExitCode(l_GalleNia);
            }
            return 0;
        }
    }
}
