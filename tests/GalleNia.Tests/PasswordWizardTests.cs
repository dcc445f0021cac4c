/*
 * Drives the password services wizard end to end. Start writes an edited copy of the help-desk
 * data and, if asked, serves it on a free loopback port. It then points the agent configuration at
 * that address and runs the wizard on an STA thread of its own. Form access goes through Ui, which
 * marshals onto that thread with m_Form.Invoke, so WaitForMenu must set m_Form first. The helpers
 * poll with Until instead of sleeping fixed times, and results are read from the forms and from
 * the data file the server rewrites; Dispose closes the form, joins the thread and stops the
 * server.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Drawing;
using FenbeRex.SAAgentCommon;
using FenbeRex.SAInfrastructure.AgentConfiguration;
using FenbeRex.SessionUtilities.PasswordServicesWizard;
using FenbeRex.SessionUtilities.PasswordServicesWizard.Command;
using FenbeRex.SessionUtilities.PasswordServicesWizard.Forms;
using HelpDeskStandIn;
using Newtonsoft.Json.Linq;
using Xunit;

namespace FenbeRex.SessionUtilities.Tests
{
    /// <summary>
    /// The password services wizard (reset password, unlock account): CommandLineParse
    /// runs it on its own thread against the help-desk stand-in on a free port; the test clicks and
    /// types through its forms and reads what they show and what the server wrote.
    /// </summary>
    public class PasswordWizardTests : IDisposable
    {
        /// <summary>
        /// Reflection flags that reach the wizard's private fields and Control's protected On
        /// methods.
        /// </summary>
        private const BindingFlags Any = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        private string m_szData;
        private HelpDeskServer m_Server;
        private Thread m_UiThread;
        /// <summary>
        /// Stays int.MinValue until ParseCommandLine returns on the UI thread, so a finished run
        /// can be told from one still going.
        /// </summary>
        private int m_iExit = int.MinValue;
        /// <summary>
        /// The visible main wizard form, set by WaitForMenu and used by every Ui call; it stays
        /// null in a test that never reaches the menu.
        /// </summary>
        private Form m_Form;

        /// <summary>Starts the server on a copy of the shipped data, changed by a_Edit, and the wizard.</summary>
        private void Start(Action<JObject> a_Edit = null, bool a_bServer = true)
        {
            // Binding to port 0 lets the system choose a free port; the listener is stopped at
            // once so the server can bind the same number.
            TcpListener l_Free = new TcpListener(IPAddress.Loopback, 0);
            l_Free.Start();
            int l_iPort = ((IPEndPoint)l_Free.LocalEndpoint).Port;
            l_Free.Stop();

            JObject l_Data = JObject.Parse(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "HelpDeskData.json")));
            if (a_Edit != null) a_Edit(l_Data);
            // The edited copy goes to a temporary file, so the shipped data is never changed and
            // each test starts from the same state.
            m_szData = Jobs.TempPath("HelpDeskData.json");
            File.WriteAllText(m_szData, l_Data.ToString());
            // With a_bServer false nothing listens on the chosen port, which is how the
            // unreachable-server case is produced.
            if (a_bServer)
            {
                m_Server = new HelpDeskServer(l_iPort, m_szData);
                m_Server.Start();
            }

            AgentConfig l_Config = CSingleton<AgentConfig>.CreateInstance();
            l_Config.LoadConf();
            // Single throws unless there is exactly one such handler with exactly one property;
            // its value becomes the address the wizard calls.
            l_Config.Handlers.Single(h => h.Name == "PasswordServicesHandler").HandlerPropertyList.Single().value = "http://127.0.0.1:" + l_iPort;

            m_UiThread = new Thread(() => m_iExit = (int)new CommandLineParse(new[] { "PasswordServicesWizard" }).ParseCommandLine());
            // WinForms forms need a single-threaded apartment, and the apartment must be set
            // before the thread starts.
            m_UiThread.SetApartmentState(ApartmentState.STA);
            m_UiThread.Start();
        }

        private void WaitForMenu()
        {
            // Polls the open forms until a visible PasswordServicesMainForm appears, then waits
            // for its menu.
            Until(() => (m_Form = Jobs.OpenForms().OfType<PasswordServicesMainForm>().FirstOrDefault(f => f.Visible)) != null);
            Find<MainMenuForm>();
        }

        public void Dispose()
        {
            // Runs only when a form was found and its thread still runs: sets the private
            // m_bIsBeenClose to true and closes the form on its own thread; the thread then gets
            // up to ten seconds to end before the server stops.
            if (m_Form != null && m_UiThread.IsAlive) Ui(() => { m_Form.GetType().GetField("m_bIsBeenClose", Any).SetValue(m_Form, true); m_Form.Close(); });
            m_UiThread?.Join(10000);
            m_Server?.Stop();
        }

        private static void Until(Func<bool> a_Condition)
        {
            // Up to 200 tries 100 ms apart, about 20 seconds; the condition is evaluated once more
            // for the assertion, so a timeout fails the test.
            for (int i = 0; i < 200 && !a_Condition(); i++) Thread.Sleep(100);
            Assert.True(a_Condition());
        }

        private T Ui<T>(Func<T> a_Func) { return (T)m_Form.Invoke(a_Func); }

        private void Ui(Action a_Action) { m_Form.Invoke(a_Action); }

        /// <summary>Waits for a visible control of type T (with the name, if given) and returns it.</summary>
        private T Find<T>(string a_szName = null) where T : Control
        {
            T l_Found = null;
            // The lookup runs on the UI thread on each try; the assignment inside the lambda keeps
            // the match so it can be returned once Until succeeds.
            Until(() => (l_Found = Ui(() => All(m_Form).OfType<T>().FirstOrDefault(c => c.Visible && (a_szName == null || c.Name == a_szName)))) != null);
            return l_Found;
        }

        private static System.Collections.Generic.IEnumerable<Control> All(Control a_Parent)
        {
            // Depth-first: each child is yielded before its own descendants, so FirstOrDefault
            // picks the outermost match.
            foreach (Control l_Child in a_Parent.Controls)
            {
                yield return l_Child;
                foreach (Control l_Grand in All(l_Child)) yield return l_Grand;
            }
        }

        private void Raise(Control a_Control, string a_szOn, EventArgs a_Args)
        {
            // OnClick and OnKeyUp are protected on Control, so they are found by name and invoked
            // on the UI thread to raise the event as user input would.
            Ui(() => typeof(Control).GetMethod(a_szOn, Any).Invoke(a_Control, new object[] { a_Args }));
        }

        private void Click(Control a_Control) { Raise(a_Control, "OnClick", EventArgs.Empty); }

        /// <summary>
        /// Setting Text raises no key events, which is why NewPassword raises OnKeyUp afterwards.
        /// </summary>
        private void Type(Control a_Box, string a_szText) { Ui(() => a_Box.Text = a_szText); }

        private void Continue() { Click(Find<Button>("m_ContinueButton")); }

        /// <summary>The message of the visible error panel, or null.</summary>
        private string Error()
        {
            // Takes the first Label under any visible ErrorUserControl; with no visible panel the
            // result is null.
            return Ui(() => All(m_Form).OfType<ErrorUserControl>().Where(c => c.Visible).SelectMany(c => All(c).OfType<Label>()).Select(l => l.Text).FirstOrDefault());
        }

        private void ExpectError(string a_szMessage)
        {
            Until(() => Error() == a_szMessage);
        }

        private void Menu(string a_szTile)
        {
            WaitForMenu();
            Click(Find<PasswordServiceItemUserControl>(a_szTile));
        }

        private void Identify(string a_szUser)
        {
            Type(Find<TextBox>("m_UserNameValue"), a_szUser);
            Continue();
        }

        /// <summary>Answers the questions of step 2 and, when shown, the captcha (right unless a_szCaptcha is given).</summary>
        private void Answer(string a_szCaptcha, params string[] a_Answers)
        {
            VerifyUserControl l_Verify = Find<VerifyUserControl>();
            Ui(() =>
            {
                // m_AnswersArray holds one box per question, so a_Answers needs at least that many
                // entries or the loop throws.
                TextBox[] l_Boxes = (TextBox[])typeof(VerifyUserControl).GetField("m_AnswersArray", Any).GetValue(l_Verify);
                for (int i = 0; i < l_Boxes.Length; i++) l_Boxes[i].Text = a_Answers[i];
                TextBox l_Captcha = (TextBox)typeof(VerifyUserControl).GetField("m_CaptchaAnswer", Any).GetValue(l_Verify);
                // m_CaptchaAnswer is null when no captcha is shown; otherwise a null a_szCaptcha
                // copies m_CaptchaString, the expected text, so the captcha is answered correctly.
                if (l_Captcha != null) l_Captcha.Text = a_szCaptcha ?? (string)typeof(VerifyUserControl).GetField("m_CaptchaString", Any).GetValue(l_Verify);
            });
            Continue();
        }

        /// <summary>Types the new password twice as the keyboard does; returns whether Continue became usable.</summary>
        private bool NewPassword(string a_szPassword, string a_szConfirm = null)
        {
            TextBox l_Password = Find<TextBox>("m_PasswordTextBox"), l_Confirm = Find<TextBox>("m_ConfirmPasswordTextBox");
            Type(l_Password, a_szPassword);
            // A null a_szConfirm repeats the password, so only the mismatch case passes two
            // values.
            Type(l_Confirm, a_szConfirm ?? a_szPassword);
            // The key-up on the confirmation box imitates typing; Continue's Enabled state is read
            // only after it.
            Raise(l_Confirm, "OnKeyUp", new KeyEventArgs(Keys.A));
            Button l_Continue = Find<Button>("m_ContinueButton");
            return Ui(() => l_Continue.Enabled);
        }

        /// <summary>
        /// Counts step indicators anywhere on the form; the tests expect four for reset and three
        /// for unlock.
        /// </summary>
        private int StepsShown() { return Ui(() => All(m_Form).OfType<StepUserControl>().Count()); }

        private string Success()
        {
            SuccessUserControl l_Success = Find<SuccessUserControl>();
            // Single throws unless the success panel holds exactly one Label.
            return Ui(() => l_Success.Controls.OfType<Label>().Single().Text);
        }

        private JToken User(string a_szName)
        {
            // Reads the file the server rewrites; First throws when no user has that exact
            // userName.
            return JObject.Parse(File.ReadAllText(m_szData))["users"].First(u => (string)u["userName"] == a_szName);
        }

        [Fact]
        public void ResetPasswordReachesTheSuccessPageAndTheServerKeepsTheNewPassword()
        {
            Start();
            Menu("m_ResetItemForm");
            Identify("bob");
            // Answers are lower case here and "Oak Park" in another test, and both are expected to
            // pass verification.
            Answer(null, "oak park", "Green");
            Find<RestPasswordUserControl>();
            Assert.Equal(4, StepsShown());
            Assert.True(NewPassword("Sunrise!2025"));
            Continue();

            Assert.Equal("Your password has been changed." + Environment.NewLine + "Sign in with your new password.", Success());
            Assert.Equal("Sunrise!2025", (string)User("bob")["password"]);
            // After the change the previous password is expected at the head of history.
            Assert.Equal(new[] { "Harbour#77", "Harbour#76" }, User("bob")["history"].Values<string>());
        }

        [Fact]
        public void UnlockAccountReachesTheSuccessPageAndTheCloseIconEndsTheWizard()
        {
            Start(d => d["enableCaptcha"] = false);
            Menu("m_pUnlockItemForm");
            // The user is identified as Alice but the record read below is alice, so
            // identification is expected to ignore case.
            Identify("Alice");
            Find<VerifyUserControl>();
            Assert.Equal(3, StepsShown());
            Answer(null, "rex", "Lisbon");

            Assert.Equal("Your account is unlocked." + Environment.NewLine + "You can sign in again.", Success());
            Assert.False((bool)User("alice")["locked"]);

            // Clicking the close icon must end ParseCommandLine with no error within the join
            // timeout.
            Click(Find<PictureBox>("m_Closebutton"));
            Assert.True(m_UiThread.Join(10000));
            Assert.Equal((int)eExitCodes.eNoError, m_iExit);
        }

        [Fact]
        public void IdentificationRefusesAnEmptyOrUnknownUserAndCancelReturnsToTheMenu()
        {
            Start(d => ((JObject)d["translations"]).Remove("user.selfService.action.continue"));
            Menu("m_pUnlockItemForm");
            // A text the server does not translate comes from the shipped bundle.
            Button l_Continue = Find<Button>("m_ContinueButton");
            Assert.Equal("Continue", Ui(() => l_Continue.Text));
            // An empty name and an unknown one are refused with different messages, and the
            // identification page stays up for the retry.
            Identify("");
            ExpectError("Please enter your user name.");
            Identify("zed");
            ExpectError("No such user in this domain.");

            Click(Find<Button>("m_CancelButton"));
            Find<PasswordServiceItemUserControl>("m_ResetItemForm");
            Assert.Empty(Ui(() => All(m_Form).OfType<PasswordServicesStepFram>().ToList()));

            // A tile's command and a Cancel queued before the worker wakes both run.
            PasswordServiceItemUserControl l_Tile = Find<PasswordServiceItemUserControl>("m_pUnlockItemForm");
            PasswordServicesWizardManager l_Manager = (PasswordServicesWizardManager)typeof(PasswordServiceItemUserControl).GetField("m_pPasswordServicesWizardManager", Any).GetValue(l_Tile);
            object l_Queue = typeof(PasswordServicesWizardManager).GetField("m_pFormsCommandsQueue", Any).GetValue(l_Manager);
            // On the UI thread and inside one lock on the manager's queue, the tile click and a
            // CancelCommand are both queued; the test then waits for the queue to drain and
            // expects the menu back with no step frame.
            Ui(() => { lock (l_Queue) { typeof(Control).GetMethod("OnClick", Any).Invoke(l_Tile, new object[] { EventArgs.Empty }); l_Manager.PushNewFormCommand(new CancelCommand()); } });
            Until(() => { lock (l_Queue) return ((System.Collections.ICollection)l_Queue).Count == 0; });
            Find<PasswordServiceItemUserControl>("m_ResetItemForm");
            Assert.Empty(Ui(() => All(m_Form).OfType<PasswordServicesStepFram>().ToList()));
        }

        [Fact]
        public void VerificationRefusesAWrongCaptchaAndWrongAnswers()
        {
            Start();
            Menu("m_pUnlockItemForm");
            Identify("alice");
            // The answers are right, so only the captcha can cause the error.
            Answer("wrong!!", "Rex", "Lisbon");
            ExpectError("The characters you typed do not match the picture.");
            // On a screen too short for the page with its error line, the page scrolls as far as Continue.
            Control l_Buttons = Find<Button>("m_ContinueButton").Parent;
            ScrollableControl l_Page = (ScrollableControl)l_Buttons.Parent;
            // DisplayRectangle.Y turns negative as the page scrolls, so subtracting it gives the
            // buttons' bottom within the scrollable content whatever the scroll position.
            Func<int> l_ButtonsBottom = () => Ui(() => l_Buttons.Bottom - l_Page.DisplayRectangle.Y);
            Ui(() => { m_Form.WindowState = FormWindowState.Normal; m_Form.Size = m_Form.MinimumSize; });
            // Waits for the layout to overflow, that is, for the page's client height to drop
            // below the buttons' bottom.
            Until(() => Ui(() => l_Page.ClientSize.Height) < l_ButtonsBottom());
            // The buttons' bottom must fall inside the scrollable area, so scrolling can bring
            // Continue into view.
            Assert.InRange(l_ButtonsBottom(), 0, Ui(() => l_Page.DisplayRectangle.Height));
            Answer(null, "Rex", "Paris");
            ExpectError("One or more answers are not correct.");
            // A wrong answer leaves the account locked in the server's data.
            Assert.True((bool)User("alice")["locked"]);
        }

        [Fact]
        public void NewPasswordMustMeetThePolicyHereAndOnTheServer()
        {
            Start(d => d["enableCaptcha"] = false);
            Menu("m_ResetItemForm");
            Identify("bob");
            Answer(null, "Oak Park", "Green");
            Find<RestPasswordUserControl>();

            Assert.False(NewPassword("Ab#1"));                      // shorter than 8
            Assert.False(NewPassword("Sunrise!2025", "Sunrise!2026")); // confirmation differs
            Assert.False(NewPassword("sunrise2025"));               // two kinds of character
            Assert.False(NewPassword("Sunbob!2025"));               // three letters of the user name
            // Passes every client-side rule, but the server refuses it as recent and keeps the old
            // password.
            Assert.True(NewPassword("Harbour#76"));
            Continue();
            ExpectError("This password was used recently. Choose another one.");
            Assert.Equal("Harbour#77", (string)User("bob")["password"]);
        }

        [Fact]
        public void AServiceSwitchedOffIsRefusedOnTheMenu()
        {
            // Only the unlock service is switched off in the served data.
            Start(d => d["services"]["enableUnlockAccount"] = false);
            Menu("m_pUnlockItemForm");
            ExpectError("Account unlock is turned off by your administrator.");
            Assert.Empty(Ui(() => All(m_Form).OfType<PasswordServicesStepFram>().ToList()));
        }

        [Fact]
        public void ServerDownShowsTheErrorBoxAndEndsWithThePasswordWizardError()
        {
            Start(null, false);
            Form l_Box = null;
            // m_Form is never set here, so the error box is found among the open forms by its
            // caption and closed through its own Invoke.
            Until(() => (l_Box = Jobs.OpenForms().FirstOrDefault(f => f.Visible && f.Text == "Error")) != null);
            l_Box.Invoke(new Action(l_Box.Close));

            // Closing the box ends the run with the wizard's error code, and the log records both
            // the failed request and the missing translations.
            Assert.True(m_UiThread.Join(10000));
            Assert.Equal((int)eExitCodes.eErrorInPasswordServicesWizard, m_iExit);
            Assert.Contains("GET translations: The help-desk server cannot be reached", Jobs.LogText());
            Assert.Contains("Error: Failed to get translations strings", Jobs.LogText());
        }
    }
}
