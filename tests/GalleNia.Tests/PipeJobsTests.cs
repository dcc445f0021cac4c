/*
 * Tests run three pipe jobs through Jobs.Run while the test holds the other end of a named pipe.
 * For hotkeyevent and displayinformation the test listens as the pipe server; for lockworkstation
 * it connects as a client. Each test makes a fresh pipe name and sets any environment variable the
 * job reads. It then checks the returned exit code and everything written to the pipe. The finally
 * blocks reset those variables so later tests start without them.
 */
using System;
using System.IO;
using System.IO.Pipes;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Xunit;

namespace FenbeRex.SessionUtilities.Tests
{
    /// <summary>hotkeyevent, displayinformation and lockworkstation, the test playing the agent's end of the pipe.</summary>
    public class PipeJobsTests
    {
        private static string NewPipeName(string a_szJob)
        {
            // The "N" format gives 32 hex digits with no hyphens, so every call yields a new pipe
            // name and tests cannot meet each other's pipes.
            return string.Format("GalleNiaTest_{0}_{1}", a_szJob, Guid.NewGuid().ToString("N"));
        }

        /// <summary>What the native library wrote to the listening pipe before the job ended.</summary>
        private static string Received(NamedPipeServerStream a_Pipe)
        {
            // Fails if the job has not connected within 5000 ms. ReadToEnd returns only once the
            // writer closes its end.
            Assert.True(a_Pipe.WaitForConnectionAsync().Wait(5000));
            return new StreamReader(a_Pipe).ReadToEnd();
        }

        [Fact]
        public void HotKeyEventSignalsTheWorker()
        {
            string l_szPipe = NewPipeName("Hotkey");
            using (NamedPipeServerStream l_Worker = new NamedPipeServerStream(l_szPipe, PipeDirection.In))
            {
                try
                {
                    Environment.SetEnvironmentVariable("FENBEREX_WORKER_PIPE", l_szPipe);
                    // The job takes no pipe argument here; it finds the worker pipe only through
                    // the environment variable set above.
                    Assert.Equal((int)eExitCodes.eNoError, Jobs.Run("hotkeyevent"));
                    Assert.Equal("HotKeyEvent", Received(l_Worker));

                    // Nobody listening: the library's false is a failed talk with the worker.
                    Environment.SetEnvironmentVariable("FENBEREX_WORKER_PIPE", NewPipeName("NoWorker"));
                    Assert.Equal((int)eExitCodes.eErrorInCommunicateWithAgentUsingPipe, Jobs.Run("hotkeyevent"));
                }
                finally
                {
                    Environment.SetEnvironmentVariable("FENBEREX_WORKER_PIPE", null);
                }
            }
        }

        [Fact]
        public void DisplayInformationWritesTheScreensToThePipe()
        {
            string l_szPipe = NewPipeName("Display");
            using (NamedPipeServerStream l_Agent = new NamedPipeServerStream(l_szPipe, PipeDirection.In))
            {
                Assert.Equal((int)eExitCodes.eNoError, Jobs.Run("displayinformation", l_szPipe));
                // The text must name the DISPLAY value, escaped so it matches literally, and
                // report one screen whose width and height are both positive.
                Assert.Matches(@"^Display " + Regex.Escape(Environment.GetEnvironmentVariable("DISPLAY")) +
                    @": 1 screen\(s\)\nScreen 0: [1-9]\d*x[1-9]\d* pixels", Received(l_Agent));
            }
        }

        [Fact]
        public void PipeJobsWithoutAPipeFail()
        {
            // Without a pipe argument, both jobs return this code.
            Assert.Equal((int)eExitCodes.eNamePipeNotSupplied, Jobs.Run("displayinformation"));
            Assert.Equal((int)eExitCodes.eNamePipeNotSupplied, Jobs.Run("lockworkstation"));
            // A pipe nobody listens on: the native call fails.
            Assert.Equal((int)eExitCodes.eErrorInExtractDisplayInformation, Jobs.Run("displayinformation", NewPipeName("NoAgent")));
        }

        /// <summary>
        /// A null setting leaves the variable unset and expects UnLock; "1" expects Lock, and each
        /// case has its own exit code.
        /// </summary>
        [Theory]
        [InlineData(null, "UnLock", (int)eExitCodes.eDesktopIsNotLock)]
        [InlineData("1", "Lock", (int)eExitCodes.eDesktopIsLock)]
        public async Task LockWorkStationWritesTheLockState(string a_szLockedSetting, string a_szState, int a_iExitCode)
        {
            string l_szPipe = NewPipeName("Lock");
            // The client runs on its own task, so it can wait up to 10000 ms for the pipe the job
            // creates while Jobs.Run is in progress.
            Task<string> l_Agent = Task.Run(() =>
            {
                using (NamedPipeClientStream l_Pipe = new NamedPipeClientStream(".", l_szPipe, PipeDirection.In))
                {
                    l_Pipe.Connect(10000);
                    MemoryStream l_Message = new MemoryStream();
                    l_Pipe.CopyTo(l_Message);
                    // The lock state is decoded as UTF-16 (Encoding.Unicode), not with the
                    // StreamReader default used for the other jobs.
                    return Encoding.Unicode.GetString(l_Message.ToArray());
                }
            });
            try
            {
                Environment.SetEnvironmentVariable("FENBEREX_SCREEN_LOCKED", a_szLockedSetting);
                Assert.Equal(a_iExitCode, Jobs.Run("lockworkstation", l_szPipe));
                Assert.Equal(a_szState, await l_Agent);
            }
            finally
            {
                Environment.SetEnvironmentVariable("FENBEREX_SCREEN_LOCKED", null);
            }
        }
    }
}
