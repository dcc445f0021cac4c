using System;

namespace AgentStandIn
{
    static partial class Program
    {
        // Issue 5 writes this job.
        static int Notify(string[] a_Args)
        {
            Console.Error.WriteLine("not written yet");
            return 2;
        }
    }
}
