// Part of the agent stand-in (Program.cs): the agent's side of `GalleNia.exe lockworkstation <pipe>`.
using System;
using System.Diagnostics;
using System.IO;
using System.IO.Pipes;
using System.Text;

namespace AgentStandIn
{
    static partial class Program
    {
        /// <summary>
        /// Starts GalleNia.exe lockworkstation with a new pipe, which GalleNia creates; connects to it and
        /// prints the lock state GalleNia wrote (UTF-16 "Lock" or "UnLock").
        /// </summary>
        static int Lock(string[] a_Args)
        {
            string l_szPipe = NewPipeName("lock");
            Process l_GalleNia = StartGalleNia("lockworkstation", l_szPipe);
            using (NamedPipeClientStream l_Pipe = new NamedPipeClientStream(".", l_szPipe, PipeDirection.In))
            {
                try
                {
                    l_Pipe.Connect(10000);
                    MemoryStream l_Message = new MemoryStream();
                    l_Pipe.CopyTo(l_Message);
                    Console.WriteLine("Lock state: {0}", Encoding.Unicode.GetString(l_Message.ToArray()));
                }
                catch (TimeoutException)
                {
                    Console.WriteLine("GalleNia opened no pipe");
                }
            }
            PrintExitCode(l_GalleNia);
            return 0;
        }
    }
}
