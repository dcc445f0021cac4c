// Stand-in for the agent's side of the notifications channel (README): starts GalleNia.exe
// OpenNotificationsChannel with a new pipe, sends each notification file as one frame, prints every
// answer that comes back, and closes the pipe when each notification sent has been answered or the
// wait has run out, so that GalleNia ends.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.IO.Pipes;
using System.Text;
using System.Threading;
using FenbeRex.SAInfrastructure;
using FenbeRex.SAInfrastructure.NotificationData;
using FenbeRex.SAInfrastructure.UnmanagedInterface;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace AgentStandIn
{
    static partial class Program
    {
        /// <summary>
        /// notify [--gap S] [--wait S] file.json...: the next file goes out once all sent so far are
        /// answered or after S seconds (default 5); after the last, the pipe closes once all are
        /// answered or after S seconds (default 60).
        /// </summary>
        static int Notify(string[] a_Args)
        {
            int l_iGap = 5, l_iWait = 60;
            List<string> l_Files = new List<string>();
            for (int i = 0; i < a_Args.Length; i++)
            {
                if (a_Args[i] == "--gap" && i + 1 < a_Args.Length) l_iGap = int.Parse(a_Args[++i]);
                else if (a_Args[i] == "--wait" && i + 1 < a_Args.Length) l_iWait = int.Parse(a_Args[++i]);
                else l_Files.Add(a_Args[i]);
            }
            if (l_Files.Count == 0)
            {
                Console.Error.WriteLine("usage: AgentStandIn notify [--gap seconds] [--wait seconds] <notification.json>...");
                return 2;
            }

            string l_szPipe = NewPipeName("notify");
            Process l_GalleNia = StartGalleNia("OpenNotificationsChannel", l_szPipe);
            HashSet<int> l_Unanswered = new HashSet<int>();
            List<string> l_Scripts = new List<string>();
            bool l_bOpen = true;

            using (NamedPipeClientStream l_Pipe = new NamedPipeClientStream(".", l_szPipe, PipeDirection.InOut))
            {
                l_Pipe.Connect(30000);
                Thread l_Reader = new Thread(() =>
                {
                    byte[] l_Frame;
                    while ((l_Frame = ReadFrame(l_Pipe)) != null)
                    {
                        NotificationImp l_Answer = JsonConvert.DeserializeObject<NotificationImp>(Encoding.UTF8.GetString(l_Frame));
                        Console.WriteLine("answer: {0} {1} {2}", l_Answer.NotificationID, l_Answer.NotificationType, DataPart(l_Answer));
                        lock (l_Unanswered) { l_Unanswered.Remove(l_Answer.NotificationID); Monitor.PulseAll(l_Unanswered); }
                    }
                    lock (l_Unanswered) { l_bOpen = false; Monitor.PulseAll(l_Unanswered); }
                });
                l_Reader.IsBackground = true;
                l_Reader.Start();

                for (int i = 0; i < l_Files.Count; i++)
                {
                    JObject l_Notification = JObject.Parse(File.ReadAllText(l_Files[i]));
                    NotificationImp l_Parsed = l_Notification.ToObject<NotificationImp>();
                    if (l_Parsed.NotificationType == eNotificationTypes.eNotificationType_RunAttendedSession)
                    {
                        l_Scripts.Add(PrepareAttendedSession((JObject)l_Notification["AttendedSessionData"]));
                    }
                    lock (l_Unanswered)
                    {
                        if (l_Parsed.NotificationType != eNotificationTypes.CLOSE_NOTIFICATIONS) l_Unanswered.Add(l_Parsed.NotificationID);
                    }
                    Console.WriteLine("sent: {0} {1} ({2})", l_Parsed.NotificationID, l_Parsed.NotificationType, Path.GetFileName(l_Files[i]));
                    PipeFrames.Write(l_Pipe, Encoding.UTF8.GetBytes(l_Notification.ToString(Formatting.None)));

                    DateTime l_Until = DateTime.Now.AddSeconds(i + 1 < l_Files.Count ? l_iGap : l_iWait);
                    lock (l_Unanswered)
                    {
                        while (l_bOpen && l_Unanswered.Count > 0 && DateTime.Now < l_Until)
                        {
                            Monitor.Wait(l_Unanswered, l_Until - DateTime.Now);
                        }
                    }
                }
                if (l_Unanswered.Count > 0) Console.WriteLine("no answer to: {0}", string.Join(", ", l_Unanswered));
                foreach (string l_szScript in l_Scripts)
                {
                    Console.WriteLine("quick-support script {0}: {1}", l_szScript, File.Exists(l_szScript) ? "still there" : "deleted");
                }
                Console.WriteLine("closing the pipe");
            }
            PrintExitCode(l_GalleNia);
            return 0;
        }

        static byte[] ReadFrame(Stream a_Pipe)
        {
            try
            {
                return PipeFrames.Read(a_Pipe);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>The answer's part of its own type, without the members left empty.</summary>
        static string DataPart(NotificationImp a_Answer)
        {
            object l_Part = a_Answer.BroadcastNotification ?? a_Answer.ChatNotification ?? a_Answer.RemoteControlNotification ??
                a_Answer.RebootSettingNotification ?? a_Answer.AttendedSessionData ?? (object)a_Answer.HotKeyEventData ?? a_Answer.ShowLoadingNotificationData;
            return JsonConvert.SerializeObject(l_Part, new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore });
        }

        /// <summary>
        /// Supplies the quick-support program: a small script that prints a line and ends with the
        /// file's "ScriptExitCode" (0 if none; that member is the stand-in's own and is not sent).
        /// A plain AdminPassword is encrypted as the agent does.
        /// </summary>
        static string PrepareAttendedSession(JObject a_Data)
        {
            int l_iExitCode = a_Data.Value<int?>("ScriptExitCode") ?? 0;
            a_Data.Remove("ScriptExitCode");
            string l_szScript = Path.Combine(Path.GetTempPath(), "quicksupport-" + Guid.NewGuid().ToString("N") + ".sh");
            File.WriteAllText(l_szScript, "#!/bin/sh\necho \"quick support: session of $(id -un) running, ending with " + l_iExitCode + "\"\nexit " + l_iExitCode + "\n");
            Process.Start("chmod", "+x " + l_szScript).WaitForExit();
            a_Data["TeamViewerQSPath"] = l_szScript;

            string l_szPassword = a_Data.Value<string>("AdminPassword");
            string l_szEncrypted = null;
            if (!string.IsNullOrEmpty(l_szPassword) && new EncryptionUtilities().EncryptString(l_szPassword, ref l_szEncrypted))
            {
                a_Data["AdminPassword"] = l_szEncrypted;
            }
            return l_szScript;
        }
    }
}
