// Part of the agent stand-in (README, "Stand-ins"): the agent's side of PatchManagementOperation.
// GalleNia opens the agent's named event Global\EventForSessionUtilitiesClose, and Mono's named
// events are visible only inside one process, so this creates the event and runs GalleNia's entry
// point on a thread of its own process. It sends the request from the JSON file, asks with
// RequestStatus until the reply says ProcessExit, and prints the result data and the exit code.
using System;
using System.IO;
using System.IO.Pipes;
using System.Reflection;
using System.Text;
using System.Threading;
using FenbeRex.SAInfrastructure.UnmanagedInterface;
using FenbeRex.SAInfrastructure.UnmanagedInterface.NamePipeDataObject;
using Newtonsoft.Json;

namespace AgentStandIn
{
    static partial class Program
    {
        static int Patch(string[] a_Args)
        {
            if (a_Args.Length < 1)
            {
                Console.Error.WriteLine("usage: AgentStandIn patch <request.json>");
                return 2;
            }
            PatchManagementNamePipeDataObject l_Request = JsonConvert.DeserializeObject<PatchManagementNamePipeDataObject>(File.ReadAllText(a_Args[0]));
            string l_szPipe = NewPipeName("patch");
            int l_iExitCode = 0;

            using (EventWaitHandle l_Close = new EventWaitHandle(false, EventResetMode.ManualReset, "Global\\EventForSessionUtilitiesClose"))
            {
                MethodInfo l_EntryPoint = Assembly.Load("GalleNia").EntryPoint;
                Thread l_GalleNia = new Thread(() =>
                    l_iExitCode = (int)l_EntryPoint.Invoke(null, new object[] { new[] { "PatchManagementOperation", l_szPipe } }));
                l_GalleNia.Start();

                PatchManagementNamePipeResultData l_Result = null;
                using (NamedPipeClientStream l_Pipe = new NamedPipeClientStream(".", l_szPipe, PipeDirection.InOut))
                {
                    l_Pipe.Connect(30000);
                    Send(l_Pipe, l_Request);
                    PatchManagementNamePipeDataObject l_Reply;
                    do
                    {
                        // GalleNia sets the event when its work is done; until then ask now and then.
                        l_Close.WaitOne(500);
                        Send(l_Pipe, new PatchManagementNamePipeDataObject { CurrentStatus = "RequestStatus" });
                        byte[] l_Data = PipeFrames.Read(l_Pipe);
                        l_Reply = l_Data == null ? null : JsonConvert.DeserializeObject<PatchManagementNamePipeDataObject>(Encoding.UTF8.GetString(l_Data));
                    } while (l_Reply != null && l_Reply.CurrentStatus != "ProcessExit");
                    if (l_Reply != null) l_Result = l_Reply.ResultData;
                }
                l_GalleNia.Join();

                if (l_Result == null)
                {
                    Console.WriteLine("The pipe closed without a result");
                }
                else
                {
                    Console.WriteLine("IsPatchManagementUpdateDefinitionsSucceeded: {0}", l_Result.IsPatchManagementUpdateDefinitionsSucceeded);
                    Console.WriteLine("IsPatchManagementScanMissingPatchesSucceeded: {0}", l_Result.IsPatchManagementScanMissingPatchesSucceeded);
                    Console.WriteLine("IsGfiAgentSetToProxy: {0}", l_Result.IsGfiAgentSetToProxy);
                    Console.WriteLine("ErrorDescription: {0}", l_Result.ErrorDescription);
                }
                Console.WriteLine("GalleNia exit code: {0}", l_iExitCode);
                return l_Result == null ? 1 : l_iExitCode;
            }
        }

        static void Send(Stream a_Pipe, PatchManagementNamePipeDataObject a_Message)
        {
            PipeFrames.Write(a_Pipe, Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(a_Message)));
        }
    }
}
