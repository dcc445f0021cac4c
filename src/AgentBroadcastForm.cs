/*
 * Shows a one-button modal notice for either a broadcast message or a reboot setting message, and
 * records on the notification object that the user dismissed it. Each Show overload stores its
 * data object in a field, fills the read-only text box, title and button label from it, centers
 * the form and blocks in ShowDialog. The close button handler writes the response back through the
 * stored field before closing, so the caller sees it once Show returns. SetIcion and
 * SetButtonValue adjust the icon and the button label.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using FenbeRex.SAInfrastructure.NotificationData;
using FenbeRex.SAInfrastructure.UnmanagedInterface;


namespace FenbeRex.SessionUtilities
    {
        public partial class AgentBroadcastForm : Form
        {

            /// <summary>
            /// Neither field is ever cleared, so once a Show overload sets one it stays set for the
            /// life of the form instance.
            /// </summary>
            protected BroadcastNotificationData m_NonInteractiveNotificationData;
            protected RebootSettingNotificationData m_RebootSettingNotificationData;

            public AgentBroadcastForm()
            {
                Log4cplus.DEBUG_LogMessage("Enter");
                InitializeComponent();
                // Replaces the designer's FixedDialog border and title; the type icon stays hidden
                // until SetIcion picks one.
                FormBorderStyle = FormBorderStyle.FixedSingle;
                StartPosition = FormStartPosition.CenterScreen;
                this.Text = "FenbeRex Message";
                this.m_TypeIcon.Visible = false;
                Log4cplus.DEBUG_LogMessage("Exit");
            }

            private void m_CloseButton_Click(object sender, EventArgs e)
            {
                Log4cplus.DEBUG_LogMessage("Enter");
                // Only the Close button writes a response; closing the window any other way leaves
                // UserResponded and ClientResponse as they were.
                if (m_NonInteractiveNotificationData != null)
                {
                    m_NonInteractiveNotificationData.UserResponded = true;
                }

                if (m_RebootSettingNotificationData != null)
                {
                    // Answers the reboot prompt with the DontBotherString value carried in the
                    // same data object.
                    m_RebootSettingNotificationData.ClientResponse = m_RebootSettingNotificationData.RebootFormVaues.DontBotherString;
                }

                Close();
                Log4cplus.DEBUG_LogMessage("Exit");
            }

            public void SetIcion(string a_MessageType)
            {
                Log4cplus.DEBUG_LogMessage("Enter");
                // Matching is case-insensitive through ToLower, so "Info" and "ALERT" both match;
                // any other value hides the icon again. A null argument throws at ToLower.
                this.m_TypeIcon.Visible = true;
                if (a_MessageType.ToLower() == "info")
                {
                    this.m_TypeIcon.Image = SystemIcons.Information.ToBitmap();
                }
                else if (a_MessageType.ToLower() == "alert")
                {
                    this.m_TypeIcon.Image = SystemIcons.Warning.ToBitmap();
                }
                else
                {
                    this.m_TypeIcon.Visible = false;
                }
                Log4cplus.DEBUG_LogMessage("Exit");
            }

            public void Show(BroadcastNotificationData a_NonInteractiveNotificationData)
            {
                Log4cplus.DEBUG_LogMessage("Enter");
                m_NonInteractiveNotificationData = a_NonInteractiveNotificationData;
                if (!a_NonInteractiveNotificationData.RTL)
                {
                    this.m_MessageBody.RightToLeft = RightToLeft.No;
                }
                else
                {
                    this.m_MessageBody.RightToLeft = RightToLeft.Yes;
                }
                this.m_MessageBody.Text = a_NonInteractiveNotificationData.MessageBody;

                // Centers using only the working area's size, not its offset: for a 1920x1040 area
                // and a 487x300 form, Top = 520 - 150 = 370 and Left = 960 - 243 = 717, with
                // integer division dropping the half pixel.
                var screenVar = System.Windows.Forms.Screen.PrimaryScreen.WorkingArea;

                this.Top = screenVar.Height / 2 - this.Height / 2;
                this.Left = screenVar.Width / 2 - this.Width / 2;


                // An empty header keeps the default "FenbeRex Message" title.
                if (!String.IsNullOrEmpty(a_NonInteractiveNotificationData.MessageHeader))
                {
                    this.Text = a_NonInteractiveNotificationData.MessageHeader;
                }
                // Any label set earlier through SetButtonValue is overwritten here.
                this.m_CloseButton.Text = a_NonInteractiveNotificationData.ButtonValue;

                this.BringToFront();
                this.Focus();
                this.TopMost = true;
                // Blocks until the form closes, so the response fields are already set when Show
                // returns.
                this.ShowDialog();
                Log4cplus.DEBUG_LogMessage("Exit");
            }

            public void Show(RebootSettingNotificationData a_RebootSettingNotificationData)
            {
                Log4cplus.DEBUG_LogMessage("Enter");
                m_RebootSettingNotificationData = a_RebootSettingNotificationData;
                if (!a_RebootSettingNotificationData.RebootFormVaues.RTL)
                {
                    this.m_MessageBody.RightToLeft = RightToLeft.No;
                }
                else
                {
                    this.m_MessageBody.RightToLeft = RightToLeft.Yes;
                }

                this.m_MessageBody.Text = a_RebootSettingNotificationData.RebootFormVaues.MessageString;

                var screenVar = System.Windows.Forms.Screen.PrimaryScreen.WorkingArea;

                this.Top = screenVar.Height / 2 - this.Height / 2;
                this.Left = screenVar.Width / 2 - this.Width / 2;


                if (!String.IsNullOrEmpty(a_RebootSettingNotificationData.RebootFormVaues.MessageHeaderStr))
                {
                    this.Text = a_RebootSettingNotificationData.RebootFormVaues.MessageHeaderStr;
                }
                this.m_CloseButton.Text = a_RebootSettingNotificationData.RebootFormVaues.CloseString;

                this.BringToFront();
                this.Focus();
                this.TopMost = true;
                this.ShowDialog();
                Log4cplus.DEBUG_LogMessage("Exit");
            }

            /// <summary>
            /// Both Show overloads replace this label before displaying, so a value set beforehand
            /// does not survive a Show call.
            /// </summary>
            public void SetButtonValue(string a_szButtonValue)
            {
                this.m_CloseButton.Text = a_szButtonValue;
            }

            #region - Event handlers -
            /// <summary>
            /// Empty, but subscribed in InitializeComponent, so removing it also means removing
            /// that subscription.
            /// </summary>
            private void AgentBroadcastForm_Load(object sender, EventArgs e)
            {
            }
            #endregion

        }
    }
