/*
 * Tests the notification channel from the agent's side. Each test builds one Agent, which starts
 * the channel on a thread with a fresh pipe name, connects, and runs a background reader that
 * turns every framed JSON answer into a queued NotificationImp. Tests send notifications by ID and
 * type, with a fill action for the type's data. They wait for the matching form, press its
 * controls on the form's thread, then take the answer for that ID and check its response fields
 * and the log written since the Agent began. Close drops the pipe and returns the channel's exit
 * code, which every test expects to be eNoError.
 */
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.IO;
using System.IO.Pipes;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using FenbeRex.SAInfrastructure;
using FenbeRex.SAInfrastructure.NotificationData;
using FenbeRex.SAInfrastructure.UnmanagedInterface;
using Newtonsoft.Json;
using Xunit;

namespace FenbeRex.SessionUtilities.Tests
{
    public class NotificationsTests
    {
        /// <summary>The agent's end: GalleNia's channel runs through Program.Main on a thread of its own.</summary>
        sealed class Agent
        {
            private readonly NamedPipeClientStream m_Pipe;
            private readonly Thread m_GalleNia;
            /// <summary>
            /// Filled by the reader thread and emptied by Answer; BlockingCollection lets the two
            /// threads share it.
            /// </summary>
            private readonly BlockingCollection<NotificationImp> m_Answers = new BlockingCollection<NotificationImp>();
            /// <summary>
            /// The log length at the start; NewLog returns only what was written after it.
            /// </summary>
            private readonly int m_iLogStart = Jobs.LogText().Length;
            /// <summary>
            /// Forms that were open before this Agent; Form&lt;T&gt; never returns one of them.
            /// </summary>
            private readonly Form[] m_Before;
            private int m_iExitCode = int.MinValue;

            public Agent()
            {
                // A window a failed test left open would hold the others (Mono's dialogs are modal to all).
                m_Before = Jobs.OpenForms();
                // Only a form with a handle can take BeginInvoke. The close is posted, not waited
                // for.
                foreach (Form l_Left in m_Before.Where(f => f.IsHandleCreated))
                    l_Left.BeginInvoke(new Action(l_Left.Close));
                string l_szPipe = "NotificationsTests_" + Guid.NewGuid().ToString("N");
                m_GalleNia = new Thread(() => m_iExitCode = Jobs.Run("OpenNotificationsChannel", l_szPipe));
                m_GalleNia.Start();
                m_Pipe = new NamedPipeClientStream(".", l_szPipe, PipeDirection.InOut);
                m_Pipe.Connect(10000);
                // Reads frames until Read returns null. The thread is a background one, so it
                // cannot keep the process alive.
                new Thread(() =>
                {
                    try
                    {
                        byte[] l_Frame;
                        while ((l_Frame = PipeFrames.Read(m_Pipe)) != null)
                            m_Answers.Add(JsonConvert.DeserializeObject<NotificationImp>(Encoding.UTF8.GetString(l_Frame)));
                    }
                    catch (IOException) { }   // closed by Close
                    catch (ObjectDisposedException) { }
                }) { IsBackground = true }.Start();
            }

            public void Send(int a_iId, eNotificationTypes a_eType, Action<NotificationImp> a_Fill = null)
            {
                NotificationImp l_Notification = new NotificationImp { NotificationID = a_iId, NotificationType = a_eType };
                // The fill runs inside Send, before serializing, so a lambda that uses a loop
                // variable sees its current value.
                if (a_Fill != null) a_Fill(l_Notification);
                PipeFrames.Write(m_Pipe, Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(l_Notification)));
            }

            /// <summary>The next answer to this notification (answers to others are passed over).</summary>
            public NotificationImp Answer(int a_iId)
            {
                NotificationImp l_Answer;
                // Each wait lasts up to 15 s. Answers for other IDs are taken off the queue and
                // dropped, so they cannot be asked for later.
                while (m_Answers.TryTake(out l_Answer, 15000))
                    if (l_Answer.NotificationID == a_iId) return l_Answer;
                throw new TimeoutException("no answer to " + a_iId);
            }

            /// <summary>The shown form of this type, once it is on screen.</summary>
            public T Form<T>(Func<T, bool> a_Which = null) where T : Form
            {
                // Up to 150 checks 100 ms apart, 15 s in all. A handle is required so the caller
                // can Invoke on the form.
                for (int i = 0; i < 150; i++, Thread.Sleep(100))
                {
                    T l_Form = Jobs.OpenForms().OfType<T>().FirstOrDefault(f => !m_Before.Contains(f) && f.Visible && f.IsHandleCreated && (a_Which == null || a_Which(f)));
                    if (l_Form != null) return l_Form;
                }
                throw new TimeoutException("no " + typeof(T).Name + " shown");
            }

            public static void Click(Form a_Form, string a_szControl, Action<Control> a_Before = null)
            {
                // Runs on the form's thread. When a_Before is given, it is applied to the control
                // and no click happens; otherwise the control must be a Button. A name that is not
                // found throws at [0].
                a_Form.Invoke(new Action(() =>
                {
                    if (a_Before != null) a_Before(a_Form.Controls.Find(a_szControl, true)[0]);
                    else ((Button)a_Form.Controls.Find(a_szControl, true)[0]).PerformClick();
                }));
            }

            public static void Click(Form a_Form, string a_szRadio, string a_szButton)
            {
                // Checking the radio button and pressing the button are two separate Invoke calls,
                // made in that order.
                Click(a_Form, a_szRadio, c => ((RadioButton)c).Checked = true);
                Click(a_Form, a_szButton);
            }

            public string NewLog()
            {
                return Jobs.LogText().Substring(m_iLogStart);
            }

            /// <summary>Closes the pipe as the agent does when it is done; GalleNia's exit code.</summary>
            public int Close()
            {
                // Disposing the pipe is how the agent ends the channel; the join allows 15 s.
                m_Pipe.Dispose();
                Assert.True(m_GalleNia.Join(15000));
                return m_iExitCode;
            }
        }

        static Action<NotificationImp> Broadcast(string a_szHeader)
        {
            return n => n.BroadcastNotification = new BroadcastNotificationData { MessageHeader = a_szHeader, MessageBody = "Body of " + a_szHeader, ButtonValue = "OK" };
        }

        static Action<NotificationImp> Chat(string a_szUrl)
        {
            return n => n.ChatNotification = new ChatNotificationData { MessageHeader = "Chat", MessageBody = "Join?", AcceptString = "Accept", DenyString = "Deny", ChatURL = a_szUrl };
        }

        static Action<NotificationImp> Reboot(RebootFormLayout.RebootLayout a_eLayout, string a_szHeader = "Restart needed")
        {
            // Every string the reboot layouts can show is filled in, so answers can be compared
            // with them, for example "DontBother".
            return n => n.RebootSettingNotification = new RebootSettingNotificationData
            {
                RebootFormVaues = new RebootFormLayout
                {
                    RebootLayoutType = a_eLayout, MessageHeaderStr = a_szHeader, MessageString = "Updates need a restart.", CloseString = "OK",
                    DontBotherString = "DontBother", RebootNowString = "Now", RemindInString = "Remind in", RemindeMinutesString = "Minutes",
                    RestartAtString = "Restart at", RemindeHourString = "Hour", RemindeHoursString = "Hours"
                }
            };
        }

        [Fact]
        public void BroadcastIsShownAndItsButtonAnswersUserResponded()
        {
            Agent l_Agent = new Agent();
            l_Agent.Send(1, eNotificationTypes.eNotificationType_Broadcast, Broadcast("Maintenance tonight"));

            AgentBroadcastForm l_Form = l_Agent.Form<AgentBroadcastForm>();
            // The header becomes the window title, and ButtonValue becomes the close button's
            // text.
            Assert.Equal("Maintenance tonight", l_Form.Text);
            Assert.Equal("OK", l_Form.Controls.Find("m_CloseButton", true)[0].Text);
            Agent.Click(l_Form, "m_CloseButton");

            // Pressing the button sets UserResponded to true.
            Assert.True(l_Agent.Answer(1).BroadcastNotification.UserResponded);
            Assert.Equal((int)eExitCodes.eNoError, l_Agent.Close());
        }

        [Fact]
        public void ChatAnswersTheClickedStringAndHandsOnlyWebLinksToTheShell()
        {
            Agent l_Agent = new Agent();
            l_Agent.Send(1, eNotificationTypes.eNotificationType_Chat, Chat("https://helpdesk.example/chat/1"));
            // m_But2 is the accept button and m_But1 the deny button, as the answers show.
            Agent.Click(l_Agent.Form<AgentChatForm>(), "m_But2");
            Assert.Equal("Accept", l_Agent.Answer(1).ChatNotification.UserResponded);
            // Handed to the shell (which on Mono here has no program for web links), not refused.
            Assert.Contains("LaunchChatURL: Enter", l_Agent.NewLog());
            Assert.DoesNotContain("not a valid http", l_Agent.NewLog());

            // A file URL is still answered "Accept", but the log records it as refused.
            l_Agent.Send(2, eNotificationTypes.eNotificationType_Chat, Chat("file:///etc/passwd"));
            Agent.Click(l_Agent.Form<AgentChatForm>(), "m_But2");
            Assert.Equal("Accept", l_Agent.Answer(2).ChatNotification.UserResponded);
            Assert.Contains("The chat url is not a valid http or https url: file:///etc/passwd", l_Agent.NewLog());

            l_Agent.Send(3, eNotificationTypes.eNotificationType_Chat, Chat("https://helpdesk.example/chat/3"));
            Agent.Click(l_Agent.Form<AgentChatForm>(), "m_But1");
            Assert.Equal("Deny", l_Agent.Answer(3).ChatNotification.UserResponded);
            Assert.Equal((int)eExitCodes.eNoError, l_Agent.Close());
            // Counted after Close so every log line is in: the two accepts each logged an entry,
            // the deny none.
            Assert.Equal(2, new System.Text.RegularExpressions.Regex("LaunchChatURL: Enter").Matches(l_Agent.NewLog()).Count);
        }

        [Fact]
        public void RemoteControlAnswersTheClickedString()
        {
            Agent l_Agent = new Agent();
            l_Agent.Send(1, eNotificationTypes.eNotificationType_RemoteControl, n => n.RemoteControlNotification =
                new RemoteControlNotificationData { MessageHeader = "Remote control", MessageBody = "May we?", AcceptString = "Allow", DenyString = "Refuse" });

            // Remote control reuses the chat form, picked out by its title.
            Agent.Click(l_Agent.Form<AgentChatForm>(f => f.Text == "Remote control"), "m_But2");

            Assert.Equal("Allow", l_Agent.Answer(1).RemoteControlNotification.UserResponded);
            Assert.Equal((int)eExitCodes.eNoError, l_Agent.Close());
        }

        [Fact]
        public void ClassicRebootPromptUsesTheBroadcastFormAndAnswersDontBother()
        {
            Agent l_Agent = new Agent();
            l_Agent.Send(1, eNotificationTypes.eNotificationType_RebootDialog, Reboot(RebootFormLayout.RebootLayout.RebootLayout));

            AgentBroadcastForm l_Form = l_Agent.Form<AgentBroadcastForm>();
            Assert.Equal("Restart needed", l_Form.Text);
            // In the classic layout, the broadcast form's only button answers "DontBother".
            Agent.Click(l_Form, "m_CloseButton");

            Assert.Equal("DontBother", l_Agent.Answer(1).RebootSettingNotification.ClientResponse);
            Assert.Equal((int)eExitCodes.eNoError, l_Agent.Close());
        }

        [Fact]
        public void EnhancedRebootPromptAnswersTheChoiceAndItsMinutes()
        {
            Agent l_Agent = new Agent();
            // Each pair is an action on the enhanced form and the pattern its answer must match.
            // Choosing the second entry of m_RemindValues answers 15 minutes.
            var l_Choices = new[]
            {
                Tuple.Create<Action<Form>, string>(f => Agent.Click(f, "m_CloseBut"), "^RebootNow;0$"),
                Tuple.Create<Action<Form>, string>(f => { Agent.Click(f, "m_RemindValues", c => ((ComboBox)c).SelectedIndex = 1); Agent.Click(f, "m_Remind", "m_CloseBut"); }, "^Remind;15$"),
                Tuple.Create<Action<Form>, string>(f => { Agent.Click(f, "m_RestartAt", c => ((RadioButton)c).Checked = true);
                    // The picker is set 90 minutes ahead. Time passes before the answer is made,
                    // so it may read 89, and a fraction may follow with a dot or a comma depending
                    // on culture.
                    Agent.Click(f, "m_RebootDateTimePicker", c => ((DateTimePicker)c).Value = DateTime.Now.AddMinutes(90)); Agent.Click(f, "m_CloseBut"); }, @"^RestartAt;(89|90)([.,]\d+)?$"),
                Tuple.Create<Action<Form>, string>(f => Agent.Click(f, "m_DontBother", "m_CloseBut"), "^DoNotReboot;-1$"),
            };
            for (int i = 0; i < l_Choices.Length; i++)
            {
                // IDs 1 to 4 in turn, one enhanced prompt at a time.
                l_Agent.Send(i + 1, eNotificationTypes.eNotificationType_RebootDialog, Reboot(RebootFormLayout.RebootLayout.RebootLayout_EnhancedNotification));
                AgentRebootForm l_Form = l_Agent.Form<AgentRebootForm>();
                Assert.Equal("Restart needed", l_Form.Text);
                l_Choices[i].Item1(l_Form);
                Assert.Matches(l_Choices[i].Item2, l_Agent.Answer(i + 1).RebootSettingNotification.ClientResponse);
                // Waiting up to 5 s for the form to hide keeps the next Form<AgentRebootForm> call
                // from returning this one.
                for (int t = 0; t < 50 && l_Form.Visible; t++) Thread.Sleep(100);
            }
            Assert.Equal((int)eExitCodes.eNoError, l_Agent.Close());
        }

        [Fact]
        public void LoadingWindowStaysUntilTheAgentClosesIt()
        {
            Agent l_Agent = new Agent();
            l_Agent.Send(7, eNotificationTypes.eNotificationType_ShowLoading, n => n.ShowLoadingNotificationData = new ShowLoadingData());
            LoadingForm l_Form = l_Agent.Form<LoadingForm>();

            // A CLOSE_NOTIFICATIONS notification under its own ID names the ID of the loading
            // window to close.
            l_Agent.Send(8, eNotificationTypes.CLOSE_NOTIFICATIONS, n => n.CloseNotification = new CloseNotificationData { NotificationIDToClose = 7 });

            // The closed notification is answered under its own ID 7 and type.
            Assert.Equal(eNotificationTypes.eNotificationType_ShowLoading, l_Agent.Answer(7).NotificationType);
            for (int t = 0; t < 50 && l_Form.Visible; t++) Thread.Sleep(100);
            Assert.False(l_Form.Visible);
            Assert.Equal((int)eExitCodes.eNoError, l_Agent.Close());
        }

        static string Script(int a_iExitCode, string a_szMark)
        {
            string l_szScript = Jobs.TempPath("quicksupport.sh");
            // The script writes the mark file and exits with the given code; chmod +x makes it
            // startable.
            File.WriteAllText(l_szScript, "#!/bin/sh\necho ran > '" + a_szMark + "'\nexit " + a_iExitCode + "\n");
            Process.Start("chmod", "+x " + l_szScript).WaitForExit();
            return l_szScript;
        }

        [Fact]
        public void AttendedSessionRunsTheGivenProgramReportsItsExitAndDeletesIt()
        {
            Agent l_Agent = new Agent();
            string l_szMark = Jobs.TempPath("ran.txt"), l_szPassword = null;
            string[] l_Scripts = { Script(0, l_szMark), Script(3, l_szMark), Script(0, l_szMark + ".not") };
            // The program is given the password in encrypted form, made with EncryptionUtilities.
            Assert.True(new EncryptionUtilities().EncryptString("S3cret!", ref l_szPassword));
            // The three cases are: encrypted credentials with a script that exits 0; no
            // credentials with a script that exits 3; and a password that was never encrypted,
            // with a script that would write the .not mark.
            string[][] l_Credentials = { new[] { "support", l_szPassword }, new string[2], new[] { "support", "not encrypted" } };

            for (int i = 0; i < l_Scripts.Length; i++)
            {
                l_Agent.Send(i + 1, eNotificationTypes.eNotificationType_RunAttendedSession, n => n.AttendedSessionData = new AttendedSessionNotificationData
                    { TeamViewerQSPath = l_Scripts[i], AdminUserName = l_Credentials[i][0], AdminPassword = l_Credentials[i][1] });
                AttendedSessionNotificationData l_Answer = l_Agent.Answer(i + 1).AttendedSessionData;
                // Only the first case succeeds with an empty error description. The script file is
                // deleted in all three.
                Assert.Equal(i == 0, l_Answer.TeamViewerQSSucceeded);
                Assert.Equal(i == 0, string.IsNullOrEmpty(l_Answer.ErrorDescription));
                Assert.False(File.Exists(l_Scripts[i]));
            }
            Assert.Equal((int)eExitCodes.eNoError, l_Agent.Close());
            Assert.True(File.Exists(l_szMark));
            Assert.False(File.Exists(l_szMark + ".not"));   // a password that does not decrypt runs nothing
        }

        [Fact]
        public void ASecondNotificationOfATypeClosesAndAnswersTheFirst()
        {
            Agent l_Agent = new Agent();
            l_Agent.Send(1, eNotificationTypes.eNotificationType_Broadcast, Broadcast("First"));
            AgentBroadcastForm l_First = l_Agent.Form<AgentBroadcastForm>();
            l_Agent.Send(2, eNotificationTypes.eNotificationType_Broadcast, Broadcast("Second"));

            // A second broadcast closes the first, which is answered with UserResponded false.
            Assert.False(l_Agent.Answer(1).BroadcastNotification.UserResponded);
            AgentBroadcastForm l_Second = l_Agent.Form<AgentBroadcastForm>(f => f.Text == "Second");
            Assert.False(l_First.Visible);
            Agent.Click(l_Second, "m_CloseButton");
            Assert.True(l_Agent.Answer(2).BroadcastNotification.UserResponded);

            // The same holds for the reboot prompt's own window.
            l_Agent.Send(3, eNotificationTypes.eNotificationType_RebootDialog, Reboot(RebootFormLayout.RebootLayout.RebootLayout_EnhancedNotification));
            AgentRebootForm l_Reboot = l_Agent.Form<AgentRebootForm>();
            l_Agent.Send(4, eNotificationTypes.eNotificationType_RebootDialog, Reboot(RebootFormLayout.RebootLayout.RebootLayout, "Classic"));
            // Replacing an enhanced prompt with a classic one answers the enhanced one with a null
            // ClientResponse. The classic prompt appears in a broadcast form.
            Assert.Null(l_Agent.Answer(3).RebootSettingNotification.ClientResponse);
            Agent.Click(l_Agent.Form<AgentBroadcastForm>(f => f.Text == "Classic"), "m_CloseButton");
            Assert.Equal("DontBother", l_Agent.Answer(4).RebootSettingNotification.ClientResponse);
            Assert.False(l_Reboot.Visible);

            Assert.Equal((int)eExitCodes.eNoError, l_Agent.Close());
        }

        [Fact]
        public void ANotificationWhoseIdIsStillOpenIsNotShown()
        {
            Agent l_Agent = new Agent();
            l_Agent.Send(1, eNotificationTypes.eNotificationType_Broadcast, Broadcast("Only one"));
            AgentBroadcastForm l_Form = l_Agent.Form<AgentBroadcastForm>();
            l_Agent.Send(1, eNotificationTypes.eNotificationType_Chat, Chat("https://helpdesk.example/chat/1"));

            // The log is polled for up to 5 s for the duplicate-key message, since it may be
            // written after Send returns.
            for (int t = 0; t < 50 && !l_Agent.NewLog().Contains("same key"); t++) Thread.Sleep(100);
            Assert.Contains("same key", l_Agent.NewLog());
            // The chat that shares ID 1 never shows, and the broadcast under that ID can still be
            // answered.
            Assert.Empty(Jobs.OpenForms().OfType<AgentChatForm>().Where(f => f.Visible));
            Agent.Click(l_Form, "m_CloseButton");
            Assert.True(l_Agent.Answer(1).BroadcastNotification.UserResponded);
            Assert.Equal((int)eExitCodes.eNoError, l_Agent.Close());
        }

        [Fact]
        public void WithoutAPipeNameTheChannelIsRefused()
        {
            // With no pipe name, the run ends with eNamePipeNotSupplied.
            Assert.Equal((int)eExitCodes.eNamePipeNotSupplied, Jobs.Run("OpenNotificationsChannel"));
        }
    }
}
