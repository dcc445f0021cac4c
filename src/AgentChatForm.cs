/*
 * Shows a two-button modal prompt for a chat or remote-control invitation and hands back the label
 * of the button the user clicked. Each Show overload clears the previous answer, sets the banner
 * image, message and button labels, mirrors the button order for right-to-left text, centers the
 * form and blocks in ShowDialog. Both click handlers copy the clicked button's text into the field
 * behind ClientReplay and close, so a caller reads ClientReplay after Show returns and compares it
 * with the accept or deny string it supplied.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using FenbeRex.SAInfrastructure.NotificationData;
using System.Runtime.InteropServices;
using FenbeRex.SAInfrastructure.UnmanagedInterface;

namespace FenbeRex.SessionUtilities
{
    public partial class AgentChatForm : Form
    {
        #region - Private members -
        /// <summary>
        /// This is the text of the button that was clicked in the current Show. It is null if the
        /// form closes any other way.
        /// </summary>
        protected string m_ClientReplay;
        #endregion

        public AgentChatForm()
        {
            Log4cplus.DEBUG_LogMessage("Enter");
            InitializeComponent();
            // Replaces the designer's FixedDialog border and title; a non-empty MessageHeader
            // later overrides this title.
            FormBorderStyle = FormBorderStyle.FixedSingle;
            StartPosition = FormStartPosition.CenterScreen;
            this.Text = "FenbeRex Message";

            Log4cplus.DEBUG_LogMessage("Exit");
        }

        public void Show(ChatNotificationData a_ChatNotificationData)
        {
            Log4cplus.DEBUG_LogMessage("Enter");
            // Cleared first so a reused form cannot report the answer from an earlier Show.
            m_ClientReplay = null;
            m_pictureBox.Image = global::FenbeRex.SessionUtilities.Properties.Resources.chat_invitation;

            if (!a_ChatNotificationData.RTL)
            {
                this.m_Messge.RightToLeft = RightToLeft.No;
                // Each CRLF is doubled to leave a blank line between lines: "A\r\nB" becomes
                // "A\r\n\r\nB". A null MessageBody throws here.
                this.m_Messge.Text = a_ChatNotificationData.MessageBody.Replace("\r\n", "\r\n\r\n");

                // Left-to-right puts accept on m_But2 at x 37 on the left and deny on m_But1 at x
                // 307 on the right; the right-to-left branch swaps them so accept stays on the
                // side where reading starts.
                SetTextInButten(this.m_But2, a_ChatNotificationData.AcceptString);
                SetTextInButten(this.m_But1, a_ChatNotificationData.DenyString);
            }
            else
            {
                this.m_Messge.RightToLeft = RightToLeft.Yes;
                this.m_Messge.Text = a_ChatNotificationData.MessageBody.Replace("\r\n", "\r\n\r\n");

                SetTextInButten(this.m_But1, a_ChatNotificationData.AcceptString);
                SetTextInButten(this.m_But2, a_ChatNotificationData.DenyString);

            }

            if (!String.IsNullOrEmpty(a_ChatNotificationData.MessageHeader))
            {
                this.Text = a_ChatNotificationData.MessageHeader;
            }

            var screenVar = System.Windows.Forms.Screen.PrimaryScreen.WorkingArea;

            this.Top = screenVar.Height / 2 - this.Height / 2;
            this.Left = screenVar.Width / 2 - this.Width / 2;

            this.BringToFront();
            this.Focus();
            this.TopMost = true;
            this.ShowDialog();
            Log4cplus.DEBUG_LogMessage("Exit");
        }

        public void Show(RemoteControlNotificationData a_RemoteControlNotificationData)
        {
            Log4cplus.DEBUG_LogMessage("Enter");
            m_ClientReplay = null;
            // Same flow as the chat overload; only the banner image and the data type read differ.
            m_pictureBox.Image = global::FenbeRex.SessionUtilities.Properties.Resources.remote_control_message;

            if (!a_RemoteControlNotificationData.RTL)
            {
                this.m_Messge.RightToLeft = RightToLeft.No;
                this.m_Messge.Text = a_RemoteControlNotificationData.MessageBody.Replace("\r\n", "\r\n\r\n");

                SetTextInButten(this.m_But2, a_RemoteControlNotificationData.AcceptString);
                SetTextInButten(this.m_But1, a_RemoteControlNotificationData.DenyString);
            }
            else
            {
                this.m_Messge.RightToLeft = RightToLeft.Yes;
                this.m_Messge.Text = a_RemoteControlNotificationData.MessageBody.Replace("\r\n", "\r\n\r\n");

                SetTextInButten(this.m_But1, a_RemoteControlNotificationData.AcceptString);
                SetTextInButten(this.m_But2, a_RemoteControlNotificationData.DenyString);

            }

            if (!String.IsNullOrEmpty(a_RemoteControlNotificationData.MessageHeader))
            {
                this.Text = a_RemoteControlNotificationData.MessageHeader;
            }

            var screenVar = System.Windows.Forms.Screen.PrimaryScreen.WorkingArea;

            this.Top = screenVar.Height / 2 - this.Height / 2;
            this.Left = screenVar.Width / 2 - this.Width / 2;

            this.BringToFront();
            this.Focus();
            this.TopMost = true;
            this.ShowDialog();
            Log4cplus.DEBUG_LogMessage("Exit");
        }

        /// <summary>
        /// Grows the button only when the measured text is larger, adding 2 pixels, and never
        /// shrinks it: a 128x23 button with text measuring 150x14 becomes 152x23. X and Y are kept,
        /// so the button widens to the right, and on a reused form it keeps the largest size
        /// reached so far.
        /// </summary>
        protected void SetTextInButten(Button a_oButten, string a_string)
        {
            Log4cplus.DEBUG_LogMessage("Enter");
            Size textSize = TextRenderer.MeasureText(a_string, a_oButten.Font);
            int newHeight = a_oButten.Bounds.Height;
            int newWidth = a_oButten.Bounds.Width;
            if (newWidth < textSize.Width)
            {
                newWidth = textSize.Width + 2;
            }

            if (newHeight < textSize.Height)
            {
                newHeight = textSize.Height + 2;
            }

            a_oButten.SetBounds(a_oButten.Bounds.X, a_oButten.Bounds.Y, newWidth, newHeight);
            a_oButten.Text = a_string;
            Log4cplus.DEBUG_LogMessage("Exit");
        }

        /// <summary>
        /// Puts m_But2 30 pixels in from the form's left bound and m_But1's right edge 30 pixels in
        /// from the form's right bound; with form X 0 and width 489, a 128-wide m_But1 lands at 489
        /// - 158 = 331.
        /// </summary>
        protected void SetButtenPosition()
        {
            Rectangle formBounds = this.Bounds;
            Rectangle buttonBounds = m_But2.Bounds;
            int newX = 0;
            int gap = 30;
            newX = formBounds.X + gap;
            m_But2.SetBounds(newX, buttonBounds.Y, buttonBounds.Width, buttonBounds.Height);
            buttonBounds = m_But1.Bounds;
            newX = formBounds.Width + formBounds.X - (buttonBounds.Width + gap);
            m_But1.SetBounds(newX, buttonBounds.Y, buttonBounds.Width, buttonBounds.Height);

        }

        /// <summary>
        /// Holds button text rather than which button, so compare it with the AcceptString or
        /// DenyString passed to Show.
        /// </summary>
        public string ClientReplay
        {
            get
            {
                return m_ClientReplay;
            }
        }

        /// <summary>
        /// Empty handlers are wired in InitializeComponent; removing one also means removing its
        /// subscription there.
        /// </summary>
        private void AgentChatForm_Load(object sender, EventArgs e)
        {

        }

        private void m_But1_Click(object sender, EventArgs e)
        {
            Log4cplus.DEBUG_LogMessage("Enter");
            try
            {
                // Only the label matters, not which physical button was clicked; Close runs even
                // if this fails, leaving the answer null.
                m_ClientReplay = ((Button)sender).Text;
            }
            catch (Exception ex)
            {
                Log4cplus.ERROR_LogMessage(String.Format("Exception: Occurred error Code {0}, System Description {1}", Marshal.GetLastWin32Error(), ex.Message));
            }

            Close();
            Log4cplus.DEBUG_LogMessage("Exit");
        }

        private void m_But2_Click(object sender, EventArgs e)
        {
            Log4cplus.DEBUG_LogMessage("Enter");
            try
            {
                m_ClientReplay = ((Button)sender).Text;
            }
            catch (Exception ex)
            {
                Log4cplus.ERROR_LogMessage(String.Format("Exception: Occurred error Code {0}, System Description {1}", Marshal.GetLastWin32Error(), ex.Message));
            }
            Close();
            Log4cplus.DEBUG_LogMessage("Exit");
        }

        private void m_Messge_Click(object sender, EventArgs e)
        {

        }
    }
}
