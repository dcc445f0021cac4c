using System;

namespace AgentStandIn
{
    static partial class Program
    {
        // Issue 4 writes this job.
        static int Patch(string[] a_Args)
        {
            Console.Error.WriteLine("not written yet");
            return 2;
        }
    }
}
