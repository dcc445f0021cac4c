/*
 * Shows a reboot prompt and turns the user's choice into a "selection;minutes" string.
 * InitFromString sets the texts and unit words; the Load handler then builds the reminder list
 * from those unit words, so texts must be set before the form is shown. When the Close button is
 * clicked, the handler maps the checked radio button to an eEndUserSelection and a minute count,
 * using ExtractReminderValue for Remind and CalculateWhenToReboot for Restart at. If either helper
 * fails, the answer falls back to DoNotReboot and -1. ClientResponse joins both fields, and
 * OnRadioButtonsChanged enables only the input next to the option that raised the event.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using FenbeRex.SAInfrastructure.UnmanagedInterface;
using System.Runtime.InteropServices;
using NotificationData = FenbeRex.SAInfrastructure.NotificationData;

namespace FenbeRex.SessionUtilities
{
    /// <summary>   A reboot form. </summary>

    public partial class AgentRebootForm : Form
    {

        /// <summary>
        /// Minutes until the reboot or reminder: -1 means no reboot, 0 means reboot now, and a
        /// Restart at answer can carry a fraction.
        /// </summary>
        protected float m_fDurationValue = -1;
        /// <summary>
        /// Unit words used by BuildRemindValues. The minute word has a default, but the hour words
        /// stay null until InitFromString runs, and string.Format then prints them as empty text.
        /// </summary>
        protected string m_szRemindeMinutesString;
        protected string m_szRemindeHourString;
        protected string m_szRemindeHoursString;                
        /// <summary>
        /// Stays DoNotReboot unless the Close handler picks another value, so an unanswered form
        /// reports no reboot.
        /// </summary>
        protected NotificationData.RebootFormLayout.eEndUserSelection m_eEndUserSelection = NotificationData.RebootFormLayout.eEndUserSelection.DoNotReboot;
        /// <summary>
        /// Parallel to the combo box items: index i holds the minutes for item i, which is how a
        /// selected index becomes a number.
        /// </summary>
        protected int[] m_RemindeConvertTimeInMinutes;



        // ------------------------------------------------------------------------



        /// <summary>   Constructor. </summary>

        public AgentRebootForm()
        {
            InitializeComponent();
       
            // Default unit word, so the minute items have text even when InitFromString is never
            // called.
            m_szRemindeMinutesString = "Minutes";
            m_fDurationValue = -1;
           
           

        }

        // ------------------------------------------------------------------------



        /// <summary>
        /// Initializes the form texts from the given layout.
        /// <param name="a_pRebootFromLayout"> a class that hold all the string to use </param>
        /// </summary>

        public bool InitFromString(NotificationData.RebootFormLayout a_pRebootFromLayout)
        {
            Log4cplus.DEBUG_LogMessage("Enter");

            bool bRes = true;

            // Only the message box and the option table are mirrored; the Close button and the
            // form keep their layout.
            if (a_pRebootFromLayout.RTL)
            {
                m_MessageBody.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
                this.m_tableLayoutPanel.RightToLeft = System.Windows.Forms.RightToLeft.Yes;

            }
            // Each layout string must be non-null, because Trim is called on all of them.
            m_CloseBut.Text = a_pRebootFromLayout.CloseString.Trim();
            m_DontBother.Text = a_pRebootFromLayout.DontBotherString.Trim();
            m_MessageBody.Text = a_pRebootFromLayout.MessageString.Trim();
            m_RebotNow.Text = a_pRebootFromLayout.RebootNowString.Trim();
            m_Remind.Text = a_pRebootFromLayout.RemindInString.Trim();
            // These three are only stored here; they reach the screen when Load builds the combo
            // items, so calling this after Load does not change the list.
            m_szRemindeMinutesString = a_pRebootFromLayout.RemindeMinutesString.Trim();
            m_RestartAt.Text = a_pRebootFromLayout.RestartAtString.Trim();
            m_szRemindeHourString = a_pRebootFromLayout.RemindeHourString.Trim();
            m_szRemindeHoursString = a_pRebootFromLayout.RemindeHoursString.Trim();

            // The window title keeps its designer text unless a non-empty header is given; the
            // header is not trimmed.
            if (!string.IsNullOrEmpty(a_pRebootFromLayout.MessageHeaderStr))
            {
                this.Text = a_pRebootFromLayout.MessageHeaderStr;
            }


            Log4cplus.DEBUG_LogMessage("Leave");
            // bRes is never set to false here, so the result is always true and failures surface
            // only as exceptions.
            return bRes;
        }


        // ------------------------------------------------------------------------



        /// <summary>   Agent reboot form. </summary>
        ///
        /// <param name="sender">   Source of the event. </param>
        /// <param name="e">        Event information. </param>

        private void AgentRebootForm_Load(object sender, EventArgs e)
        {
            Log4cplus.DEBUG_LogMessage("Enter");
            // Resets the delay to -1 (no reboot) for a new display of the form.
            m_fDurationValue = -1;
            


            // Both steps must succeed before Reboot now is preselected. Otherwise no option is
            // checked, and closing leaves the answer as DoNotReboot with the -1 set above.
            if (!BuildRemindValues())
            {
                Log4cplus.ERROR_LogMessage(string.Format("Error: Failed to build Remind Values combox"));
                
            }
            else if (!AdjustWidthComboBoxSize())
            {
                Log4cplus.ERROR_LogMessage(string.Format("Error: Failed to build Remind Values combox"));                
            }
            else
            {

                // The inputs start disabled because Reboot now is the preselected option; checking
                // it below also raises OnRadioButtonsChanged, which applies the same state.
                m_RemindValues.Enabled = false;
                m_RebootDateTimePicker.Enabled = false;

                this.m_RebotNow.Checked = true;
               
            }
            Log4cplus.DEBUG_LogMessage("Leave");
        }


        // ------------------------------------------------------------------------



        /// <summary>   Builds the remind values. </summary>
        ///
        /// <returns>   True if it succeeds, false if it fails. </returns>

        private bool BuildRemindValues()
        {
            Log4cplus.DEBUG_LogMessage("Enter");

            bool bRes = true;
            // Each Items.Add is paired with the array slot of the same index. "{0,-2}" pads the
            // number to two characters, so 5 gives "5  Minutes" and 1 gives "1  " followed by the
            // hour word.
            this.m_RemindeConvertTimeInMinutes = new int[6];

            m_RemindValues.Items.Add(string.Format("{0,-2} {1}", 5, m_szRemindeMinutesString));
            m_RemindeConvertTimeInMinutes[0] = 5;
            m_RemindValues.Items.Add(string.Format("{0,-2} {1}", 15, m_szRemindeMinutesString));
            m_RemindeConvertTimeInMinutes[1] = 15;
            m_RemindValues.Items.Add(string.Format("{0,-2} {1}", 30, m_szRemindeMinutesString));
            m_RemindeConvertTimeInMinutes[2] = 30;
            m_RemindValues.Items.Add(string.Format("{0,-2} {1}", 1, m_szRemindeHourString));
            m_RemindeConvertTimeInMinutes[3] = 60;
            m_RemindValues.Items.Add(string.Format("{0,-2} {1}", 2, m_szRemindeHoursString));
            m_RemindeConvertTimeInMinutes[4] = 120;
            m_RemindValues.Items.Add(string.Format("{0,-2} {1}", 4, m_szRemindeHoursString));
            m_RemindeConvertTimeInMinutes[5] = 240;
            // Preselects the first item, so a Remind answer without a change in the list resolves
            // to 5 minutes.
            m_RemindValues.SelectedIndex = 0;

            


            Log4cplus.DEBUG_LogMessage("Leave");

            return bRes;

        }


        // ------------------------------------------------------------------------



        /// <summary>   Adjust width combo box size. </summary>
        ///
        /// <returns>   True if it succeeds, false if it fails. </returns>

        private bool AdjustWidthComboBoxSize()
        {            
            Log4cplus.DEBUG_LogMessage("Enter");

            bool bRes = true;

            ComboBox theComboBox = m_RemindValues;
            // Starting from the current DropDownWidth means the drop-down can only widen, never
            // shrink below its designer width.
            int iMaxWidthDefault = 0, iMaxWidthTemp = 0, iVertScrollBarWidth = 0;
            Graphics g = null;
            Font theFont = null;

            try
            {
                theComboBox = m_RemindValues;
                iMaxWidthDefault = theComboBox.DropDownWidth;
                theFont = theComboBox.Font;
                // Room for a vertical scroll bar is added only when there are more items than the
                // drop-down shows at once.
                if (theComboBox.Items.Count > theComboBox.MaxDropDownItems)
                {
                    iVertScrollBarWidth = SystemInformation.VerticalScrollBarWidth;
                }
                else
                {
                    iVertScrollBarWidth = 0;
                }
                using (g = theComboBox.CreateGraphics())
                {
                    foreach (string cbName in theComboBox.Items)
                    {
                        // The measured width is truncated to whole pixels and the scroll bar width
                        // is added; the widest item wins.
                        iMaxWidthTemp = (int)g.MeasureString(cbName, theFont).Width + iVertScrollBarWidth;
                        if (iMaxWidthDefault < iMaxWidthTemp)
                        {
                            iMaxWidthDefault = iMaxWidthTemp;
                        }
                    }
                }
                // Only the opened list is widened; the closed box keeps its designer size.
                theComboBox.DropDownWidth = iMaxWidthDefault;
            }
            catch (Exception e)
            {
                Log4cplus.ERROR_LogMessage(string.Format("Exception Occurred, System Error {0}, System Description {1}", Marshal.GetLastWin32Error(), e.Message));
                bRes = false;
            }
            


           

            return bRes;

        }


        // ------------------------------------------------------------------------



        /// <summary>   Event handler. Called by m_CloseBut for click events. </summary>
        ///
        /// <param name="sender">   Source of the event. </param>
        /// <param name="e">        Event information. </param>

        private void m_CloseBut_Click(object sender, EventArgs e)
        {
          
            Log4cplus.DEBUG_LogMessage("Enter");

            // Tested in order: Reboot now, Don't bother, Remind, Restart at. If none is checked
            // (Load failed before preselecting), no branch runs and the fields keep DoNotReboot
            // and -1.
            if (this.m_RebotNow.Checked)
            {
                m_eEndUserSelection = NotificationData.RebootFormLayout.eEndUserSelection.RebootNow;
                m_fDurationValue = 0;
                Log4cplus.INFO_LogMessage(string.Format("Info: The end user selected to reboot now"));
                      
            }
            else if (this.m_DontBother.Checked)
            {
                m_eEndUserSelection = NotificationData.RebootFormLayout.eEndUserSelection.DoNotReboot;
                m_fDurationValue = -1;
                Log4cplus.INFO_LogMessage(string.Format("Info: The end user selected not  to reboot his machine"));
            }
            else
           
            {
                if (this.m_Remind.Checked)
                {
                    m_eEndUserSelection = NotificationData.RebootFormLayout.eEndUserSelection.Remind;

                    // m_fDurationValue is passed by ref and filled directly; on failure both
                    // fields are reset to the no-reboot answer.
                    if (!ExtractReminderValue(ref m_fDurationValue))
                    {
                        Log4cplus.ERROR_LogMessage(string.Format("Error: Failed to extract reminder value , cancel reboot"));
                        m_fDurationValue = -1;
                        m_eEndUserSelection = NotificationData.RebootFormLayout.eEndUserSelection.DoNotReboot;
                    }
                    else
                    {
                        Log4cplus.INFO_LogMessage(string.Format("Info: The end user selected reminder him again in {0} minutes", m_fDurationValue));

                    }
                }
                else if (this.m_RestartAt.Checked)
                {
                    m_eEndUserSelection = NotificationData.RebootFormLayout.eEndUserSelection.RestartAt;
                    // Like the Remind branch, a failed calculation turns the answer into
                    // DoNotReboot with -1.
                    if (!CalculateWhenToReboot(ref m_fDurationValue))
                    {
                        Log4cplus.ERROR_LogMessage(string.Format("Error: Failed to calculate when to reboot , cancel reboot"));
                        m_fDurationValue = -1;
                        m_eEndUserSelection = NotificationData.RebootFormLayout.eEndUserSelection.DoNotReboot;
                    }
                    else
                    {
                        Log4cplus.INFO_LogMessage(string.Format("Info: The end user selected reboot in {0} minutes", m_fDurationValue));
                    }
                }

            }
           

            Log4cplus.DEBUG_LogMessage("Leave");
            // The fields are set before Close, so a caller can read ClientResponse after the
            // dialog has closed.
            this.Close();
        }


        // ------------------------------------------------------------------------



        /// <summary>   Extract reminder value. </summary>
        ///
        /// <param name="a_iReminderValue"> The reminder value. </param>
        ///
        /// <returns>   True if it succeeds, false if it fails. </returns>

        protected bool ExtractReminderValue(ref float a_iReminderValue)
        {

            Log4cplus.DEBUG_LogMessage("Enter");
            bool bRes = true;
            int iReminderConvertTimeInMinutesIndex = 0;

            try
            {
                // If nothing is selected, SelectedIndex is -1; the array access then throws, the
                // exception is caught, and the method returns false.
                iReminderConvertTimeInMinutesIndex = m_RemindValues.SelectedIndex;
                a_iReminderValue = m_RemindeConvertTimeInMinutes[iReminderConvertTimeInMinutesIndex];
            }
            catch (Exception e)
            {
                Log4cplus.ERROR_LogMessage(string.Format("Exception Occurred, System Error {0}, System Description: {1}", Marshal.GetLastWin32Error(), e.Message));
                bRes = false;
            }

            Log4cplus.DEBUG_LogMessage("Leave");
            return bRes;

        }


        // ------------------------------------------------------------------------



        /// <summary>   Calculates the when to reboot. </summary>
        ///
        /// <param name="a_fRebootSubValue">    The a reboot sub value. </param>
        ///
        /// <returns>   True if it succeeds, false if it fails. </returns>

        protected bool CalculateWhenToReboot(ref float a_fRebootSubValue)
        {
            Log4cplus.DEBUG_LogMessage("Enter");
            bool bRes = true;
            DateTime rebootTime;
            DateTime now = DateTime.Now;

            // This value is replaced by the Parse result; it only gives the variable a value
            // before the try block.
            rebootTime = DateTime.Today;
            try
            {
                // A time-only text parses to that time on today's date. For example, at 22:30 with
                // 06:00 in the picker, the difference is -990 minutes, so one day is added, which
                // gives 06:00 tomorrow and 450 minutes.
                rebootTime = DateTime.Parse(m_RebootDateTimePicker.Text);
                TimeSpan ts = rebootTime - now;

                if (ts.TotalMinutes < 0)
                {
                    rebootTime = rebootTime.AddDays(1);
                    ts = rebootTime - now;
                }

                // TotalMinutes keeps seconds as a fraction, so the result is rarely a whole
                // number.
                a_fRebootSubValue = (float)(ts.TotalMinutes);

            }
            catch (Exception e)
            {
                Log4cplus.ERROR_LogMessage(string.Format("Exception Occurred, System Error {0}, System Description: {1}", Marshal.GetLastWin32Error(), e.Message));
                bRes = false;
            }


            Log4cplus.DEBUG_LogMessage("Leave");
            return bRes;
        }


        // ------------------------------------------------------------------------



        /// <summary>   Gets the client response. </summary>
        ///
        /// <value> The client response. </value>

        public string ClientResponse
        {
            // Gives, for example, "RebootNow;0", "Remind;15" or "DoNotReboot;-1". The float uses
            // the current culture, so a fractional Restart at value may use a comma as decimal
            // separator.
            get { return string.Format("{0};{1}", m_eEndUserSelection, m_fDurationValue); }
        }


        // ------------------------------------------------------------------------



        /// <summary>   Executes the 'radio buttons changed' action. </summary>
        ///
        /// <param name="sender">   Source of the event. </param>
        /// <param name="e">        Event information. </param>

        private void OnRadioButtonsChanged(object sender, EventArgs e)
        {

            Log4cplus.DEBUG_LogMessage("Enter");

            DateTime now = DateTime.Now;
            // Every option's CheckedChanged event comes here, both when it becomes checked and
            // when it becomes unchecked. The enable state follows the sender either way; only the
            // time preset looks at Checked.
            if (sender == m_RebotNow || sender == m_DontBother)
            {
                m_RemindValues.Enabled = false;
                m_RebootDateTimePicker.Enabled = false;
            }
            else if (sender == m_Remind)
            {
                m_RemindValues.Enabled = true;
                m_RebootDateTimePicker.Enabled = false;
            }
            else if (sender == m_RestartAt)
            {
                m_RemindValues.Enabled = false;
                m_RebootDateTimePicker.Enabled = true;

                if (m_RestartAt.Checked)
                {
                    // Each time Restart at is chosen, the picker is reset to five minutes from
                    // now, replacing any earlier time set in the picker.
                    m_RebootDateTimePicker.Value = now.AddMinutes(5); // add 5 minutes   
                }
            }


            Log4cplus.DEBUG_LogMessage("Leave");
        }
    }
}
