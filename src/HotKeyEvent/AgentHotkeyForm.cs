/*
 * Takes a hot-key form through a chain of screens, each built from the notification data stored by
 * init and the fixed screen size, with the next step hooked to that screen's completion event.
 * ShowScreen swaps one screen for the next and disposes the old one. m_CurrentScreen is the shared
 * state: it becomes null once the form is closing or an upload has finished, and a late completion
 * event then opens nothing. init stores the data and shows the start screen, so screens are only
 * built after it has run.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using FenbeRex.SAInfrastructure.NotificationData;
using FenbeRex.SAInfrastructure.UnmanagedInterface;
using FenbeRex.SessionUtilities.Properties;

namespace FenbeRex.SessionUtilities.HotKeyEvent
{
    /// <summary>
    /// The screen-recording window opened by the hot key: the start screen, then the countdown
    /// while recording, then the upload screen. An upload closes it, a retake goes back to the
    /// start screen, and closing it cancels the screen on show.
    /// </summary>
    public class AgentHotkeyForm : Form
    {
        protected HotKeyEventNotificationData m_HotKeyEventNotificationData;
        protected Control m_CurrentScreen;
        /// <summary>
        /// Serves as the form's client size and as the size given to every screen.
        /// </summary>
        protected readonly Size m_ScreenSize = new Size(300, 260);

        public AgentHotkeyForm()
        {
            BackColor = Color.White;
            ClientSize = m_ScreenSize;
            Icon = Resources.fenberex;
            Text = "Report an issue";
            FormClosing += AgentHotkeyForm_FormClosing;
            Load += (sender, e) => UIHelper.RelocateForm(this);
        }

        public void init(HotKeyEventNotificationData a_HotKeyEventNotificationData)
        {
            Log4cplus.DEBUG_LogMessage("Enter");

            m_HotKeyEventNotificationData = a_HotKeyEventNotificationData;
            ShowStartScreen();

            Log4cplus.DEBUG_LogMessage("Leave");
        }

        protected void ShowStartScreen()
        {
            StartScreenRecordingUserControl l_StartScreen = new StartScreenRecordingUserControl(m_HotKeyEventNotificationData, m_ScreenSize);
            // The screens do not know each other; the form wires each step to the next through
            // these events.
            l_StartScreen.onStartScreenRecordin += ShowCountdownScreen;
            ShowScreen(l_StartScreen);
        }

        protected void ShowCountdownScreen()
        {
            ScreenRecordingCountdownUserControl l_CountdownScreen = new ScreenRecordingCountdownUserControl(m_HotKeyEventNotificationData, m_ScreenSize);
            l_CountdownScreen.OnScreenRecordingComplete += ShowUploadScreen;
            ShowScreen(l_CountdownScreen);
        }

        protected void ShowUploadScreen()
        {
            // A recording stopped by closing the form still reports its end; nothing follows then.
            if (m_CurrentScreen == null) return;

            UploaVideoUserControl l_UploadScreen = new UploaVideoUserControl(m_HotKeyEventNotificationData, m_ScreenSize);
            l_UploadScreen.OnTaskResult += UploadScreen_OnTaskResult;
            ShowScreen(l_UploadScreen);
        }

        protected void UploadScreen_OnTaskResult(UploaVideoUserControl.eUploadResult a_eUploadResult)
        {
            Log4cplus.INFO_LogMessage(string.Format("Info: upload screen result {0}", a_eUploadResult));

            if (a_eUploadResult == UploaVideoUserControl.eUploadResult.eRetake)
            {
                ShowStartScreen();
            }
            else
            {
                // Cleared before Close, so FormClosing finds no current screen and does not cancel
                // the upload screen that has just finished.
                m_CurrentScreen = null;
                Close();
            }
        }

        protected void ShowScreen(Control a_Screen)
        {
            Control l_PreviousScreen = m_CurrentScreen;
            m_CurrentScreen = a_Screen;
            a_Screen.Dock = DockStyle.Fill;
            // The new screen is added before the old one is removed, so the form always holds a
            // screen, and Dock Fill makes it fill the whole client area.
            Controls.Add(a_Screen);
            if (l_PreviousScreen != null)
            {
                Controls.Remove(l_PreviousScreen);
                // Screens are single-use: a retake builds a fresh start screen rather than showing
                // a disposed one again.
                l_PreviousScreen.Dispose();
            }
        }

        private void AgentHotkeyForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            IUserControl l_Screen = m_CurrentScreen as IUserControl;
            if (l_Screen != null)
            {
                // Only a screen that implements IUserControl can be cancelled; any other screen is
                // left as it is.
                l_Screen.Cancel();
            }
            m_CurrentScreen = null;
        }
    }
}
