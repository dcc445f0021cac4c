/*
 * Hosts a password-reset wizard inside one frame: a progress bar, an icon, the current step's
 * control, an error area, Cancel and Continue buttons, and a loading overlay. The owner calls
 * Init, then SetStringsData. On Load the frame shows the identification step. Continue asks the
 * hosted step to validate and then covers the frame with the overlay. LoadNextStep swaps in the
 * control for the step number in the new translation data, and SetErrorMode shows or hides the
 * error text. Both calls reach the UI thread through Invoke when the frame is visible, and both
 * close the overlay and re-enable the frame.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using FenbeRex.SessionUtilities.PasswordServicesWizard.Command;
using FenbeRex.SessionUtilities.PasswordServicesWizard.Translations;
using FenbeRex.SessionUtilities.Properties;

namespace FenbeRex.SessionUtilities.PasswordServicesWizard.Forms
{
    /// <summary>
    /// Hosts one step control at a time inside m_UserControlPanel, plus the progress
    /// bar, error panel and a loading overlay that covers the frame while a step runs.
    /// </summary>
    internal partial class PasswordServicesStepFram : UserControl, IPasswordServicesForm
    {
        /// <summary>
        /// Shared with the progress control and with each step control through their Init calls, so
        /// Init must run before SetStringsData.
        /// </summary>
        private PasswordServicesWizardManager m_pPasswordServicesWizardManager;
        private StepFreamFromTranslation m_pStepFreamFromTranslation;
        /// <summary>
        /// The step control now shown; its RunNextStep decides whether Continue moves on.
        /// </summary>
        private IPasswordServicesForm m_pIPasswordServicesForm;
        /// <summary>
        /// Rebuilt in the Continue handler whenever a previous Close has disposed it.
        /// </summary>
        private LoadingForm m_pLoadingUserControl;

        public PasswordServicesStepFram()
        {
            InitializeComponent();
            m_pLoadingUserControl = new LoadingForm();
        }

        #region Public Methods

        public void Init(PasswordServicesWizardManager a_pPasswordServicesWizardManager)
        {
            m_pPasswordServicesWizardManager = a_pPasswordServicesWizardManager;
        }

        public void SetStringsData(object a_pStringData)
        {
            m_pStepFreamFromTranslation = (StepFreamFromTranslation)a_pStringData;
            // Uses the manager stored by Init, so calling this before Init passes null to the
            // progress control.
            m_PasswordServiceProgressUserControl.Init(m_pPasswordServicesWizardManager,
                                                    m_pStepFreamFromTranslation.ProgressFromTranslation);
        }

        public void SetErrorMode(object a_pStringData, bool a_FatalError)
        {
            // When the frame is visible, this call may come from a thread other than the UI
            // thread, so it blocks on Invoke; otherwise the callback runs directly.
            if(Visible)
            {
                SetErrorModeDelegate o_SetErrorModeDelegate = SetErrorModeCallBack;
                Invoke(o_SetErrorModeDelegate, new object[] { a_pStringData, a_FatalError });
            }
            else
            {
                SetErrorModeCallBack(a_pStringData, a_FatalError);
            }
        }

        protected void SetErrorModeCallBack(object a_pStringData, bool a_FatalError)
        {
            m_pStepFreamFromTranslation = (StepFreamFromTranslation)a_pStringData;

            // An empty ErrorTranslation means no error, so the error panel and control are hidden.
            if(m_pStepFreamFromTranslation.ErrorTranslation != string.Empty)
            {
                m_ErrorTableLayoutPanel.Visible = true;
                m_ErrorUserControl.Init(m_pStepFreamFromTranslation.ErrorTranslation, m_pStepFreamFromTranslation.ProgressFromTranslation.RTL);
                m_ErrorUserControl.Visible = true;
            }
            else
            {
                m_ErrorTableLayoutPanel.Visible = false;
                m_ErrorUserControl.Visible = false;
            }

            // Any reply from the step, error or not, ends the wait, so the overlay is closed and
            // input is allowed again.
            if(m_pLoadingUserControl.Visible)
            {
                m_pLoadingUserControl.Close();
            }

            Enabled = true;
        }

        #endregion

        #region Private Methods

        #region On StepFram Form Events Implementation

        protected void PasswordServicesStepFram_Load(object sender, EventArgs e)
        {
            // If no translation data arrived before Load, a default is built: step 1 of 3, reset
            // icon, left-to-right, with no button captions set.
            if (m_pStepFreamFromTranslation == null)
            {
                m_pStepFreamFromTranslation = new StepFreamFromTranslation();
                m_pStepFreamFromTranslation.ProgressFromTranslation = new ProgressFromTranslation();
                m_pStepFreamFromTranslation.ProgressFromTranslation.Icone = Resources.reset_icon_M;
                m_pStepFreamFromTranslation.ProgressFromTranslation.CurrentSetp = 1;
                m_pStepFreamFromTranslation.ProgressFromTranslation.MaxSetep = 3;
                m_pStepFreamFromTranslation.ProgressFromTranslation.RTL = false;
            }

            if(m_pStepFreamFromTranslation.ProgressFromTranslation.RTL)
            {
                RightToLeft = RightToLeft.Yes;
            }

            m_PictureBox.Image = m_pStepFreamFromTranslation.ProgressFromTranslation.Icone;
            m_CancelButton.Text = m_pStepFreamFromTranslation.CancelTranslation;
            m_ContinueButton.Text = m_pStepFreamFromTranslation.ContinueTranslation;
            // The first hosted step is always the identification control, whatever the current
            // step number says.
            m_pIPasswordServicesForm = new UserIdentificationUserControl();
            m_pIPasswordServicesForm.Init(m_pPasswordServicesWizardManager);
            m_pIPasswordServicesForm.SetStringsData(m_pStepFreamFromTranslation);
            m_UserControlPanel.AutoSize = true;
            LoadStepUserControl(m_pIPasswordServicesForm);
        }

        #endregion

        #region On StepFram Form Events Implementation

        protected void LoadStepUserControl(IPasswordServicesForm a_pIPasswordServicesForm)
        {
            // Removes and disposes the previous step so only the new step control is hosted.
            while (m_UserControlPanel.Controls.Count > 0)
            {
                // Disposing a control also removes it from its parent's collection, so index 0
                // moves to the next child until the panel is empty.
                m_UserControlPanel.Controls[0].Dispose();
            }
            UserControl o_UserControl = (UserControl)a_pIPasswordServicesForm;
            o_UserControl.AutoSize = true;
            o_UserControl.Dock = DockStyle.Fill;
            o_UserControl.Show();
            m_UserControlPanel.Controls.Add(o_UserControl);
            // Re-runs the padding and progress-line sizing for the new content.
            PasswordServicesStepFram_Resize(null, null);

            // Reaching a new step ends any wait started by Continue.
            if (m_pLoadingUserControl.Visible)
            {
                m_pLoadingUserControl.Close();
            }

            Enabled = true;
        }

        private void m_CancelButton_Click(object sender, EventArgs e)
        {
            // Cancelling is handed to the wizard manager as a command; the frame does not close
            // itself.
            m_pPasswordServicesWizardManager.PushNewFormCommand(new CancelCommand());
        }

        #endregion

        #region IPasswordServicesForm Members


        public bool RunNextStep(object a_pStringData)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        #endregion

        private void m_ContinueButton_Click(object sender, EventArgs e)
        {
            //now we check if som steeps dont need to be run on the client.
            if (!m_pIPasswordServicesForm.RunNextStep(m_pStepFreamFromTranslation))
            {
                SetErrorMode(m_pStepFreamFromTranslation, false);
                return;
            }

            // Clears any earlier error before the step is sent on.
            m_pStepFreamFromTranslation.ErrorTranslation = string.Empty;
            SetErrorMode(m_pStepFreamFromTranslation, false);
            //pump the loading from user contorol

            if (m_pLoadingUserControl.IsDisposed)
            {
                m_pLoadingUserControl = new LoadingForm();
            }

            // A non-top-level form can be parented to this control, so the overlay fills the frame
            // and covers its contents until the next step or an error closes it.
            m_pLoadingUserControl.TopLevel = false;

            m_pLoadingUserControl.Location = Location;
            m_pLoadingUserControl.Size = Size;
            m_pLoadingUserControl.Anchor = AnchorStyles.None;
            m_pLoadingUserControl.Enabled = true;

            m_pLoadingUserControl.Dock = DockStyle.Fill;
            m_pLoadingUserControl.Parent = this;
            m_pLoadingUserControl.Show();
            m_pLoadingUserControl.BringToFront();
        }

        public bool LoadNextStep(object a_pStringData)
        {
            bool o_Return = true;

            if (Visible)
            {
                LoadNextStepDelegate o_LoadNextStepDelegate = LoadNextStepCallBack;
                // Invoke returns the callback's result as an object, so it is unboxed to bool
                // here.
                o_Return = (bool)Invoke(o_LoadNextStepDelegate, new[] { a_pStringData });
            }
            else
            {
                o_Return = LoadNextStepCallBack(a_pStringData);
            }

            return o_Return;
        }

        protected bool LoadNextStepCallBack(object a_pStringData)
        {
            m_pStepFreamFromTranslation = (StepFreamFromTranslation)a_pStringData;
            // The progress bar is rebuilt before the step control changes.
            m_PasswordServiceProgressUserControl.BuildSetpProgress();

            //verify code step
            if (m_pStepFreamFromTranslation.ProgressFromTranslation.CurrentSetp == 2)
            {
                m_pIPasswordServicesForm = new VerifyUserControl();
                m_pIPasswordServicesForm.Init(m_pPasswordServicesWizardManager);
                m_pIPasswordServicesForm.SetStringsData(m_pStepFreamFromTranslation);
                LoadStepUserControl(m_pIPasswordServicesForm);
            }

            //restPassword step
            if(m_pStepFreamFromTranslation.ProgressFromTranslation.CurrentSetp == 3 && m_pStepFreamFromTranslation.ResetPasswordFromTranslation != null)
            {
                m_pIPasswordServicesForm = new RestPasswordUserControl();
                m_pIPasswordServicesForm.Init(m_pPasswordServicesWizardManager);
                m_pIPasswordServicesForm.SetStringsData(m_pStepFreamFromTranslation);
                ((RestPasswordUserControl)m_pIPasswordServicesForm).SetContinueButton(m_ContinueButton);
                LoadStepUserControl(m_pIPasswordServicesForm);
            }

            //success user control
            if (m_pStepFreamFromTranslation.ProgressFromTranslation.CurrentSetp == 3 && m_pStepFreamFromTranslation.SuccessFromTranslation != null)
            {
                m_pIPasswordServicesForm = new SuccessUserControl();
                m_pIPasswordServicesForm.Init(m_pPasswordServicesWizardManager);
                m_pIPasswordServicesForm.SetStringsData(m_pStepFreamFromTranslation);
                // The final screens hide Cancel and Continue and switch to the success icon.
                m_ButtonsFlowLayoutPanel.Visible = false;
                m_PictureBox.Image = Resources.succeeded_icon_L;
                LoadStepUserControl(m_pIPasswordServicesForm);
            }

            // Step 4 always shows the success screen, even when SuccessFromTranslation is null.
            if(m_pStepFreamFromTranslation.ProgressFromTranslation.CurrentSetp == 4)
            {
                m_pIPasswordServicesForm = new SuccessUserControl();
                m_pIPasswordServicesForm.Init(m_pPasswordServicesWizardManager);
                m_pIPasswordServicesForm.SetStringsData(m_pStepFreamFromTranslation);
                m_ButtonsFlowLayoutPanel.Visible = false;
                m_PictureBox.Image = Resources.succeeded_icon_L;
                LoadStepUserControl(m_pIPasswordServicesForm);
                
            }

            // Always true; step numbers that match no branch leave the current control in place.
            return true;
        }

        private void PasswordServicesStepFram_Resize(object sender, EventArgs e)
        {
            Rectangle o_Bounds = Bounds;



            // The left margin is a fifth of the width and the top margin an eighth of the height.
            // For the default 912×501 frame this gives 182 and 62, using integer division.
            int o_LeftMargin = o_Bounds.Width/5;
            int o_TopMargin = o_Bounds.Height/8;

            // In right-to-left layout the horizontal margin moves to the right side, so the
            // content stays offset from the icon edge.
            if(RightToLeft == RightToLeft.No)
            {
                m_MainTbleLayoutPanel.Padding = new Padding(o_LeftMargin, o_TopMargin, 0, 0);
            }
            else
            {
                m_MainTbleLayoutPanel.Padding = new Padding(0, o_TopMargin, o_LeftMargin, 0);
            }

            // Keeps the progress line the same width as the underline image.
            m_PasswordServiceProgressUserControl.ReSizeLine(m_UnderlinePictureBox.Size.Width);
        }

    	#endregion

        private void m_FlowLayoutPanel_Resize(object sender, EventArgs e)
        {
            // The error control is sized to the step panel's width, not to the flow panel's width.
            m_ErrorUserControl.ErrorUserControl_Resize(m_UserControlPanel.Width);
        }
    }
}
