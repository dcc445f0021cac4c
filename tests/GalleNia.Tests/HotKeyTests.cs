/*
 * Acts as the agent for the hot-key recording screen. Each test starts the notification channel on
 * its own thread with a fresh pipe name, connects to it, and sends one HotKeyEvent notification:
 * ID 6, display strings, recording limits and a unique server session ID. The tests press controls
 * on the recording form by raising their Click on the form's thread, read the single framed JSON
 * answer from the pipe, and check the upload folder under the base directory. Dispose closes any
 * windows still open and drops the pipe, which ends the channel. It then requires the channel
 * thread to finish with eNoError.
 */
using System;
using System.IO;
using System.IO.Pipes;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using FenbeRex.SAInfrastructure.NotificationData;
using FenbeRex.SAInfrastructure.UnmanagedInterface;
using FenbeRex.SessionUtilities.HotKeyEvent;
using Newtonsoft.Json;
using Xunit;

namespace FenbeRex.SessionUtilities.Tests
{
    /// <summary>The agent sends a HotKeyEvent notification; the user records, stops and uploads.</summary>
    public class HotKeyTests : IDisposable
    {
        private readonly NamedPipeClientStream m_Agent;
        private readonly Thread m_Channel;
        /// <summary>
        /// Starts at int.MinValue, so a channel thread that never returned fails the exit-code
        /// check in Dispose.
        /// </summary>
        private int m_iExitCode = int.MinValue;
        /// <summary>
        /// Unique per test, so the Uploads/&lt;session&gt; folder checked below belongs to this
        /// test alone.
        /// </summary>
        private readonly string m_szSession = "session-" + Guid.NewGuid().ToString("N");

        public HotKeyTests()
        {
            // A fresh pipe name keeps the channels of two tests from meeting on one pipe.
            string l_szPipe = "HotKeyTests_" + Guid.NewGuid().ToString("N");
            m_Channel = new Thread(() => m_iExitCode = Jobs.Run("OpenNotificationsChannel", l_szPipe));
            m_Channel.Start();
            m_Agent = new NamedPipeClientStream(".", l_szPipe, PipeDirection.InOut);
            // Waits up to 10 s for the channel to open its end; Connect throws TimeoutException if
            // it never does.
            m_Agent.Connect(10000);

            NotificationImp l_Notification = new NotificationImp
            {
                NotificationID = 6,
                NotificationType = eNotificationTypes.eNotificationType_HotKeyEvent,
                HotKeyEventData = new HotKeyEventNotificationData
                {
                    StringsToDisply = new HotKeyEventStrings { RTL = "LTR", StartRecordin = "Start", StopRecording = "Stop", Upload = "Upload", Retake = "Retake", FileCorruptedError = "Corrupted" },
                    MaxLength = 30,
                    EncodedName = "mjpeg",
                    Bitrate = 1000000,
                    ServerSessionID = m_szSession,
                },
            };
            // Sent as one frame of UTF-8 JSON, the framing that Answer reads back.
            PipeFrames.Write(m_Agent, Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(l_Notification)));
        }

        public void Dispose()
        {
            // A failed test leaves its windows open; a modal one would keep the runner from ending.
            foreach (Form l_Left in Jobs.OpenForms().Reverse().ToList())
                l_Left.Invoke((Action)l_Left.Close);
            // Closing the agent's end is what lets the channel return; the join then allows it 10
            // s.
            m_Agent.Dispose();
            Assert.True(m_Channel.Join(10000));
            Assert.Equal((int)eExitCodes.eNoError, m_iExitCode);
        }

        [Fact]
        public void RecordingIsUploadedAndAnsweredWithItsNameLengthAndChecksum()
        {
            Click("m_StartRecodeCircleButton");
            // About 1.5 s of recording, so the reported length falls in the 1 to 3 range checked
            // below.
            Thread.Sleep(1500);
            Click("m_StopButton");
            Click("m_UpLoadPictureBox");

            HotKeyEventNotificationData l_Answer = Answer().HotKeyEventData;
            // The uploaded copy keeps the recorded file's name, inside a folder named after the
            // session.
            string l_szUploaded = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Uploads", m_szSession, Path.GetFileName(l_Answer.VideoFileName));
            Assert.True(File.Exists(l_szUploaded));
            // Md5 gives lower-case hex without dashes, so the answer's checksum must be written
            // the same way to match.
            Assert.Equal(Md5(l_Answer.VideoFileName), l_Answer.MD5Sgnature);
            Assert.Equal(Md5(l_szUploaded), l_Answer.MD5Sgnature);
            Assert.InRange(l_Answer.VideoLength, 1, 3);
        }

        [Fact]
        public void RetakeAndAChangedRecordingGoBackToTheStartScreen()
        {
            Click("m_StartRecodeCircleButton");
            Click("m_StopButton");
            Click("m_RetakeLabel");
            Click("m_StartRecodeCircleButton");
            Click("m_StopButton");
            // Retake led back to the start screen, and a second take has reached the upload screen
            // before the file is altered.
            Find("m_UpLoadPictureBox");

            AgentHotkeyForm l_Form = Form();
            // The recorded file's path is read from the form's private notification data on the
            // form's thread.
            string l_szFile = (string)l_Form.Invoke((Func<string>)(() => Data(l_Form).VideoFileName));
            // Appending text changes the file's checksum; the test expects the upload to show the
            // FileCorruptedError string and go back to the start.
            File.AppendAllText(l_szFile, "changed");
            Click("m_UpLoadPictureBox");
            // The message box is found as another visible form with an empty title.
            Form l_Box = Wait(() => Jobs.OpenForms().FirstOrDefault(f => f != l_Form && f.Visible && f.Text == ""));
            // Its text is looked for among its private string fields. "Corrupted" is the
            // FileCorruptedError string sent in the constructor.
            Assert.Contains("Corrupted", l_Box.GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Instance).Select(f => f.GetValue(l_Box) as string));
            l_Box.Invoke((Action)l_Box.Close);
            Find("m_StartRecodeCircleButton");
            // After the refused upload, no session folder may exist.
            Assert.False(Directory.Exists(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Uploads", m_szSession)));

            // An upload that fails (a file stands where the session's folder goes) goes back there too.
            Directory.CreateDirectory(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Uploads"));
            File.WriteAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Uploads", m_szSession), "");
            Click("m_StartRecodeCircleButton");
            Click("m_StopButton");
            Click("m_UpLoadPictureBox");
            Find("m_StartRecodeCircleButton");

            // Closing the form during a recording still answers the agent.
            Click("m_StartRecodeCircleButton");
            Find("m_StopButton");
            l_Form.Invoke((Action)l_Form.Close);
            Assert.Equal(6, Answer().NotificationID);
            // Recordings begun in the same second share a file name: the next test waits for a new one.
            Thread.Sleep(1000);
        }

        private static HotKeyEventNotificationData Data(AgentHotkeyForm a_Form)
        {
            return (HotKeyEventNotificationData)typeof(AgentHotkeyForm).GetField("m_HotKeyEventNotificationData", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(a_Form);
        }

        private NotificationImp Answer()
        {
            // The read runs on a task, so a missing answer fails after 20 s instead of blocking
            // the test; a null frame fails too.
            System.Threading.Tasks.Task<byte[]> l_Read = System.Threading.Tasks.Task.Run(() => PipeFrames.Read(m_Agent));
            Assert.True(l_Read.Wait(20000));
            Assert.NotNull(l_Read.Result);
            return JsonConvert.DeserializeObject<NotificationImp>(Encoding.UTF8.GetString(l_Read.Result));
        }

        private static string Md5(string a_szFile)
        {
            using (MD5 l_Md5 = MD5.Create())
                return BitConverter.ToString(l_Md5.ComputeHash(File.ReadAllBytes(a_szFile))).Replace("-", "").ToLowerInvariant();
        }

        private static T Wait<T>(Func<T> a_Find) where T : class
        {
            // 200 tries 50 ms apart, about 10 s, before TimeoutException.
            for (int i = 0; i < 200; i++)
            {
                T l_Found = a_Find();
                if (l_Found != null) return l_Found;
                Thread.Sleep(50);
            }
            throw new TimeoutException();
        }

        private static AgentHotkeyForm Form()
        {
            // The first visible recording form; hidden ones are passed over.
            return Wait(() => Jobs.OpenForms().OfType<AgentHotkeyForm>().FirstOrDefault(f => f.Visible));
        }

        /// <summary>Waits until the form shows the named control.</summary>
        private static Control Find(string a_szName)
        {
            AgentHotkeyForm l_Form = Form();
            // The search runs on the form's thread through Invoke and covers nested controls. It
            // skips hidden or disposed controls, so a control from an earlier screen does not
            // count.
            return Wait(() => (Control)l_Form.Invoke((Func<Control>)(() => l_Form.Controls.Find(a_szName, true).FirstOrDefault(c => c.Visible && !c.IsDisposed))));
        }

        private static void Click(string a_szName)
        {
            // Posted, not waited for: a click may open a modal message box.
            Control l_Control = Find(a_szName);
            // Find waits first, so a click queued right after another one waits until its control
            // has appeared.
            l_Control.BeginInvoke((Action)(() => OnClick(l_Control)));
        }

        private static void OnClick(Control a_Control)
        {
            // Control.OnClick is protected, so it is called by reflection. This raises Click on
            // picture boxes and labels too, which have no PerformClick.
            typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(a_Control, new object[] { EventArgs.Empty });
        }
    }
}
