using System;

namespace AgentStandIn
{
    static partial class Program
    {
        // Issue 3 writes this job.
        static int Hotkey(string[] a_Args)
        {
            Console.Error.WriteLine("not written yet");
            return 2;
        }
    }
}
