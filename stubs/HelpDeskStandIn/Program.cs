// Stand-in for the help-desk server that the password services wizard (GalleNia.exe
// PasswordServicesWizard) talks to: HTTP + JSON on 127.0.0.1, served from a data file
// (HelpDeskData.json beside it): translations, domains, service switches, the captcha switch,
// the password policy, and users with their security questions and answers, password, password
// history and lock state. It checks the user, the answers and a new password against the policy
// and the history, unlocks the account or resets the password, and writes the data file back.
// Usage: HelpDeskStandIn.exe <port> [data file]; Ctrl+C ends it.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace HelpDeskStandIn
{
    static class Program
    {
        static int Main(string[] a_Args)
        {
            int l_iPort;
            if (a_Args.Length < 1 || !int.TryParse(a_Args[0], out l_iPort))
            {
                Console.Error.WriteLine("Usage: HelpDeskStandIn.exe <port> [data file]");
                return 2;
            }
            string l_szData = a_Args.Length > 1 ? a_Args[1] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "HelpDeskData.json");

            new HelpDeskServer(l_iPort, l_szData).Start();
            Console.WriteLine("Help-desk stand-in on http://127.0.0.1:{0}/ with {1}", l_iPort, l_szData);
            new ManualResetEvent(false).WaitOne();
            return 0;
        }
    }

    /// <summary>The server; the tests run it inside the test process.</summary>
    public class HelpDeskServer
    {
        private class Session { public JObject User; public string Service; public bool Authenticated; }

        private readonly HttpListener m_Listener = new HttpListener();
        private readonly string m_szDataFile;
        private readonly JObject m_Data;
        private readonly Dictionary<string, Session> m_Sessions = new Dictionary<string, Session>();

        public HelpDeskServer(int a_iPort, string a_szDataFile)
        {
            m_szDataFile = a_szDataFile;
            m_Data = JObject.Parse(File.ReadAllText(a_szDataFile));
            m_Listener.Prefixes.Add(string.Format("http://127.0.0.1:{0}/", a_iPort));
        }

        public void Start()
        {
            m_Listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        public void Stop()
        {
            m_Listener.Close();
        }

        private void Serve()
        {
            while (true)
            {
                HttpListenerContext l_Context;
                try { l_Context = m_Listener.GetContext(); }
                catch (Exception) { return; }

                int l_iStatus = 200;
                JToken l_Reply;
                try
                {
                    string l_szRequest = l_Context.Request.HttpMethod + " " + l_Context.Request.Url.AbsolutePath.Trim('/');
                    JObject l_Body = null;
                    if (l_Context.Request.HttpMethod == "POST")
                    {
                        using (StreamReader l_Reader = new StreamReader(l_Context.Request.InputStream, Encoding.UTF8))
                            l_Body = JObject.Parse(l_Reader.ReadToEnd());
                    }
                    lock (m_Data) l_Reply = Route(l_szRequest, l_Body, ref l_iStatus);
                    Console.WriteLine("{0} -> {1}", l_szRequest, l_iStatus);
                }
                catch (Exception ex)
                {
                    l_iStatus = 500;
                    l_Reply = new JObject { ["message"] = ex.Message };
                }

                try
                {
                    byte[] l_Bytes = Encoding.UTF8.GetBytes(l_Reply.ToString(Formatting.None));
                    l_Context.Response.StatusCode = l_iStatus;
                    l_Context.Response.ContentType = "application/json; charset=utf-8";
                    l_Context.Response.ContentLength64 = l_Bytes.Length;
                    l_Context.Response.OutputStream.Write(l_Bytes, 0, l_Bytes.Length);
                    l_Context.Response.Close();
                }
                catch (Exception ex)
                {
                    Console.Error.WriteLine("Reply failed: {0}", ex.Message);
                }
            }
        }

        private JToken Route(string a_szRequest, JObject a_Body, ref int a_iStatus)
        {
            switch (a_szRequest)
            {
                case "GET translations":
                    return new JArray(((JObject)m_Data["translations"]).Properties().Select(p => new JObject { ["key"] = p.Name, ["value"] = p.Value }));
                case "GET domains":
                    return m_Data["domains"];
                case "GET services":
                    return m_Data["services"];
                case "POST unlock/identify":
                case "POST reset/identify":
                    return Identify(a_szRequest.Split(' ', '/')[1], a_Body, ref a_iStatus);
                case "POST unlock/authenticate":
                case "POST reset/authenticate":
                    return Authenticate(a_szRequest.Split(' ', '/')[1], a_Body, ref a_iStatus);
                case "POST reset/password":
                    return ResetPassword(a_Body, ref a_iStatus);
            }
            a_iStatus = 404;
            return new JObject { ["message"] = "No such endpoint: " + a_szRequest };
        }

        private JToken Refuse(ref int a_iStatus, int a_iCode, string a_szMessage)
        {
            a_iStatus = a_iCode;
            return new JObject { ["message"] = (string)m_Data["messages"][a_szMessage] ?? a_szMessage };
        }

        private static bool Same(JToken a_A, JToken a_B)
        {
            return string.Equals(((string)a_A ?? "").Trim(), ((string)a_B ?? "").Trim(), StringComparison.OrdinalIgnoreCase);
        }

        private JToken Identify(string a_szService, JObject a_Body, ref int a_iStatus)
        {
            if (!(bool)m_Data["services"][a_szService == "unlock" ? "enableUnlockAccount" : "enableResetPassword"])
            {
                a_iStatus = 403;
                return new JObject { ["message"] = m_Data["translations"]["user.selfService." + a_szService + ".disabled"] };
            }

            JObject l_User = m_Data["users"].Children<JObject>().FirstOrDefault(u => Same(u["userName"], a_Body["userName"]) && Same(u["domainName"], a_Body["domainName"]));
            if (l_User == null)
            {
                return Refuse(ref a_iStatus, 404, "unknownUser");
            }

            string l_szToken = Guid.NewGuid().ToString("N");
            m_Sessions[l_szToken] = new Session { User = l_User, Service = a_szService };
            return new JObject
            {
                ["userName"] = l_User["userName"],
                ["domainName"] = l_User["domainName"],
                ["userId"] = l_User["domainName"] + "\\" + l_User["userName"],
                ["token"] = l_szToken,
                ["enableCaptcha"] = m_Data["enableCaptcha"],
                ["userSecurityQuestionsList"] = new JArray(l_User["questions"].Select(q => new JObject { ["id"] = q["id"], ["question"] = q["question"] }))
            };
        }

        private Session FindSession(JObject a_Body, string a_szService)
        {
            Session l_Session;
            m_Sessions.TryGetValue((string)a_Body["token"] ?? "", out l_Session);
            return l_Session != null && l_Session.Service == a_szService ? l_Session : null;
        }

        private JToken Authenticate(string a_szService, JObject a_Body, ref int a_iStatus)
        {
            Session l_Session = FindSession(a_Body, a_szService);
            if (l_Session == null)
            {
                return Refuse(ref a_iStatus, 401, "noSession");
            }

            JToken l_Answers = a_Body["userSecurityQuestionsList"] ?? new JArray();
            foreach (JToken l_Question in l_Session.User["questions"])
            {
                JToken l_Answer = l_Answers.FirstOrDefault(a => (int)a["id"] == (int)l_Question["id"]);
                if (l_Answer == null || !Same(l_Answer["answer"], l_Question["answer"]))
                {
                    return Refuse(ref a_iStatus, 403, "wrongAnswers");
                }
            }

            l_Session.Authenticated = true;
            if (a_szService == "unlock")
            {
                l_Session.User["locked"] = false;
                Save();
                m_Sessions.Remove((string)a_Body["token"]);
                return new JObject { ["actionMessage"] = m_Data["messages"]["unlocked"] };
            }
            return new JObject { ["token"] = a_Body["token"], ["policy"] = m_Data["policy"] };
        }

        private JToken ResetPassword(JObject a_Body, ref int a_iStatus)
        {
            Session l_Session = FindSession(a_Body, "reset");
            if (l_Session == null || !l_Session.Authenticated)
            {
                return Refuse(ref a_iStatus, 401, "noSession");
            }

            JObject l_User = l_Session.User;
            JToken l_Policy = m_Data["policy"];
            string l_szPassword = (string)a_Body["newPassword"] ?? "";
            JArray l_History = (JArray)l_User["history"];

            if (l_szPassword.Length < (int)l_Policy["minLength"])
            {
                return Refuse(ref a_iStatus, 400, "tooShort");
            }
            if ((bool)l_Policy["complexity"] && !IsComplex(l_szPassword, (string)l_User["userName"]))
            {
                return Refuse(ref a_iStatus, 400, "notComplex");
            }
            if (l_szPassword == (string)l_User["password"] || l_History.Any(h => (string)h == l_szPassword))
            {
                return Refuse(ref a_iStatus, 400, "inHistory");
            }

            l_History.Insert(0, l_User["password"]);
            while (l_History.Count > (int)l_Policy["historyLength"])
            {
                l_History.RemoveAt(l_History.Count - 1);
            }
            l_User["password"] = l_szPassword;
            l_User["passwordChanged"] = DateTime.Now.ToString("s");
            Save();
            m_Sessions.Remove((string)a_Body["token"]);
            return new JObject { ["actionMessage"] = m_Data["messages"]["passwordReset"] };
        }

        /// <summary>Three of lower case, upper case, digits and others, and no three characters of the user name.</summary>
        private static bool IsComplex(string a_szPassword, string a_szUserName)
        {
            int l_iClasses = (a_szPassword.Any(char.IsLower) ? 1 : 0) + (a_szPassword.Any(char.IsUpper) ? 1 : 0)
                           + (a_szPassword.Any(char.IsDigit) ? 1 : 0) + (a_szPassword.Any(c => !char.IsLetterOrDigit(c)) ? 1 : 0);
            for (int i = 0; i + 3 <= a_szUserName.Length; i++)
            {
                string l_szPiece = a_szUserName.Substring(i, 3);
                if (l_szPiece.IndexOfAny(",.-_ #".ToCharArray()) < 0 && a_szPassword.IndexOf(l_szPiece, StringComparison.OrdinalIgnoreCase) >= 0)
                {
                    return false;
                }
            }
            return l_iClasses >= 3;
        }

        private void Save()
        {
            File.WriteAllText(m_szDataFile, m_Data.ToString(Formatting.Indented));
        }
    }
}
