/*
 * Runs the PatchManagementOperation job on a background thread and plays its caller over a named
 * pipe. Serve creates the close event, connects, sends the request and then polls with Ask. The
 * first reply must say ProcessOnLine, and once the event is set the next must say ProcessExit and
 * carry the result. Every message is a JSON object encoded as UTF-8 and framed by PipeFrames. The
 * tests check the result flags, the scan file and the job's exit code.
 */
using System;
using System.IO;
using System.IO.Pipes;
using System.Text;
using System.Threading;
using FenbeRex.SAInfrastructure.UnmanagedInterface;
using FenbeRex.SAInfrastructure.UnmanagedInterface.NamePipeDataObject;
using Newtonsoft.Json;
using Xunit;

namespace FenbeRex.SessionUtilities.Tests
{
    public class PatchManagementTests
    {
        /// <summary>
        /// Plays the agent: creates the close event GalleNia opens, starts the job and sends the
        /// request. Asked at once, GalleNia is still at work; once it sets the event, the answer is
        /// ProcessExit with the result.
        /// </summary>
        static PatchManagementNamePipeResultData Serve(PatchManagementNamePipeDataObject a_Request, out int a_iExitCode)
        {
            // A fresh GUID per call keeps the pipes of separate runs apart.
            string l_szPipe = "PatchTest_" + Guid.NewGuid().ToString("N");
            // Stays int.MinValue unless Jobs.Run returns.
            int l_iExitCode = int.MinValue;
            PatchManagementNamePipeDataObject l_Reply;
            // Created before the job starts, so the name exists when the job looks for it; manual
            // reset keeps it set once signalled.
            using (EventWaitHandle l_Close = new EventWaitHandle(false, EventResetMode.ManualReset, "Global\\EventForSessionUtilitiesClose"))
            {
                // A background thread, so a job that hangs cannot keep the test process alive.
                Thread l_Job = new Thread(() => l_iExitCode = Jobs.Run("PatchManagementOperation", l_szPipe)) { IsBackground = true };
                l_Job.Start();
                using (NamedPipeClientStream l_Pipe = new NamedPipeClientStream(".", l_szPipe, PipeDirection.InOut))
                {
                    // Waits up to 30 seconds for the job to create the pipe's server end.
                    l_Pipe.Connect(30000);
                    Send(l_Pipe, a_Request);
                    Assert.Equal("ProcessOnLine", Ask(l_Pipe).CurrentStatus);
                    // The event marks the end of the work, and only then is the final status asked
                    // for.
                    Assert.True(l_Close.WaitOne(30000));
                    l_Reply = Ask(l_Pipe);
                    Assert.Equal("ProcessExit", l_Reply.CurrentStatus);
                }
                // The join also makes the exit code written on the job thread visible here.
                Assert.True(l_Job.Join(30000));
            }
            a_iExitCode = l_iExitCode;
            return l_Reply.ResultData;
        }

        static PatchManagementNamePipeDataObject Ask(Stream a_Pipe)
        {
            // Each status query is a message whose CurrentStatus is RequestStatus, and the reply
            // is read as one frame.
            Send(a_Pipe, new PatchManagementNamePipeDataObject { CurrentStatus = "RequestStatus" });
            return JsonConvert.DeserializeObject<PatchManagementNamePipeDataObject>(Encoding.UTF8.GetString(PipeFrames.Read(a_Pipe)));
        }

        static void Send(Stream a_Pipe, PatchManagementNamePipeDataObject a_Message)
        {
            PipeFrames.Write(a_Pipe, Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(a_Message)));
        }

        static PatchManagementNamePipeDataObject Request(string a_szScanPath)
        {
            // Both operations are requested, and the relay address and port are expected back in
            // the scan file.
            return new PatchManagementNamePipeDataObject
            {
                PatchManagementRelayServerAddress = "127.0.0.1",
                PatchManagementRelayServerPort = 8080,
                RunPatchManagementUpdateDefinitions = true,
                RunPatchManagementScanMissingPatches = true,
                TargetScanResultPath = a_szScanPath
            };
        }

        [Fact]
        public void RequestIsServedAndTheResultReturned()
        {
            string l_szScan = Jobs.TempPath("scan.json");
            int l_iExitCode;

            PatchManagementNamePipeResultData l_Result = Serve(Request(l_szScan), out l_iExitCode);

            Assert.Equal((int)eExitCodes.eNoError, l_iExitCode);
            Assert.True(l_Result.IsPatchManagementUpdateDefinitionsSucceeded);
            Assert.True(l_Result.IsPatchManagementScanMissingPatchesSucceeded);
            Assert.True(l_Result.IsGfiAgentSetToProxy);
            Assert.Null(l_Result.ErrorDescription);
            Assert.Contains("relay 127.0.0.1:8080", File.ReadAllText(l_szScan));
        }

        [Fact]
        public void ScanThatCannotWriteIsReportedFailedWithItsError()
        {
            string l_szFile = Jobs.TempPath("a-file");
            // An ordinary file at this path makes the directory part of the scan path a file, so
            // writing scan.json fails.
            File.WriteAllText(l_szFile, "");
            int l_iExitCode;

            PatchManagementNamePipeResultData l_Result = Serve(Request(Path.Combine(l_szFile, "scan.json")), out l_iExitCode);

            // The failed scan is reported in the result, not in the exit code, and updating
            // definitions still succeeds.
            Assert.Equal((int)eExitCodes.eNoError, l_iExitCode);
            Assert.True(l_Result.IsPatchManagementUpdateDefinitionsSucceeded);
            Assert.False(l_Result.IsPatchManagementScanMissingPatchesSucceeded);
            Assert.Contains("scan.json", l_Result.ErrorDescription);
        }

        [Fact]
        public void WithoutAPipeTheJobIsRefused()
        {
            // Given only the job name and no pipe name, the job returns the invalid-arguments
            // code.
            Assert.Equal((int)eExitCodes.eInvalidCommandArguments, Jobs.Run("PatchManagementOperation"));
        }
    }
}
