/*
 * Hosts the wizard window: a header row with a logo and a close icon sits above a panel whose
 * single content control is swapped as the wizard moves between screens. ReplaceSubFrom and
 * SetErrorMode can be called from any thread. While the window is visible they go through Invoke
 * to the UI thread; otherwise they run directly. Errors are forwarded to whichever content control
 * implements IPasswordServicesForm, and a user close is refused unless it was started from the
 * close icon.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using FenbeRex.SessionUtilities.PasswordServicesWizard.Translations;

namespace FenbeRex.SessionUtilities.PasswordServicesWizard.Forms
{
    internal partial class PasswordServicesMainForm : Form
    {
        // delegate to Handle control in other thread 
        private delegate void ReplaceSubFromDelegate(Control a_NewForm);
        /// <summary>
        /// Matches SetErrorModeCallBack, so that method can be marshalled through Invoke.
        /// </summary>
        private delegate void SetErrorModeDelegate(String a_Error , bool a_FatalError , bool a_RTL);

        /// <summary>
        /// Set only by the close icon; FormClosing reads it to tell that close apart from other
        /// user closes.
        /// </summary>
        protected bool m_bIsBeenClose;

        public PasswordServicesMainForm()
        {
            InitializeComponent();
        }

        private void PasswordServicesMainForm_Load(object sender, EventArgs e)
        {
           
        }

        /// <summary>
        /// Close the form when the user clicks the close icon
        /// </summary>
        private void m_Closebutton_Click(object sender, EventArgs e)
        {
            // The flag must be set before Close, because Close raises FormClosing synchronously
            // and the handler would otherwise cancel the close.
            this.m_bIsBeenClose = true;
            Close();
        }

        /// <summary>
        /// We run the validation to prevent user from closing the main form
        /// </summary>
        private void PasswordServicesMainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Only CloseReason.UserClosing is cancelled, so title-bar or keyboard closes are
            // refused while closes for other reasons, such as Windows shutting down, still go
            // ahead.
            if (e.CloseReason.Equals(CloseReason.UserClosing) && !m_bIsBeenClose)
            {
                e.Cancel = true;
            }
        }

        public void SetErrorMode(string a_Error, bool a_FatalError, bool a_RTL)
        {
            // Same thread rule as ReplaceSubFrom: a direct call while hidden, Invoke while
            // visible.
            if (!this.Visible)
            {
                SetErrorModeCallBack(a_Error, a_FatalError, a_RTL);
            }
            else
            {
                SetErrorModeDelegate l_SetErrorModeDelegate = new SetErrorModeDelegate(SetErrorModeCallBack);
                this.Invoke(l_SetErrorModeDelegate, new object[] {a_Error, a_FatalError, a_RTL });
            }
        }

        protected void SetErrorModeCallBack(String a_Error, bool a_FatalError, bool a_RTL)
        {
            // we set the error message on the current visual form
            foreach (Control l_pCurControl in m_ReplaceControl.Controls)
            {
                // Controls that do not implement IPasswordServicesForm are skipped, so a screen
                // without that interface shows no error.
                if (l_pCurControl is IPasswordServicesForm)
                {
                    ((IPasswordServicesForm)l_pCurControl).SetErrorMode(a_Error, a_FatalError);
                }
            }
        }

        public void ReplaceSubFrom(Control a_pNewForm)
        {
            if (this.Visible)
            {
                ReplaceSubFromDelegate l_ReplaceSubFromDelegate = new ReplaceSubFromDelegate(ReplaceSubFromCallBack);
                this.Invoke(l_ReplaceSubFromDelegate, new object[] { a_pNewForm });
            }
            else
            {
                ReplaceSubFromCallBack(a_pNewForm);
            }
        }

        protected void ReplaceSubFromCallBack(Control a_pNewForm)
        {
            // Clearing first keeps the panel at one content control, starting with the designer's
            // step frame, so SetErrorModeCallBack reaches only the current screen.
            this.m_ReplaceControl.Controls.Clear();
            this.m_ReplaceControl.Controls.Add(a_pNewForm);
            // Filling the panel lets the new screen follow the window's size.
            a_pNewForm.Dock = System.Windows.Forms.DockStyle.Fill;
            a_pNewForm.Show();
        }

        private void m_PasswordServicesStepFram_Load(object sender, EventArgs e)
        {

        }
    }
}
