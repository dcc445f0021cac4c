// Part of the agent stand-in (Program.cs): the agent's side of `GalleNia.exe displayinformation <pipe>`.
using System;
using System.Diagnostics;
using System.IO;
using System.IO.Pipes;

namespace AgentStandIn
{
    static partial class Program
    {
        /// <summary>
        /// Listens on a new pipe, starts GalleNia.exe displayinformation with it and prints the display
        /// details that GalleNia's native library wrote there.
        /// </summary>
        static int Display(string[] a_Args)
        {
            string l_szPipe = NewPipeName("display");
            using (NamedPipeServerStream l_Pipe = new NamedPipeServerStream(l_szPipe, PipeDirection.In))
            {
                Process l_GalleNia = StartGalleNia("displayinformation", l_szPipe);
                l_GalleNia.WaitForExit();
                if (l_Pipe.WaitForConnectionAsync().Wait(2000))
                {
                    Console.Write(new StreamReader(l_Pipe).ReadToEnd());
                }
                else
                {
                    Console.WriteLine("No display information arrived");
                }
                PrintExitCode(l_GalleNia);
            }
            return 0;
        }
    }
}
