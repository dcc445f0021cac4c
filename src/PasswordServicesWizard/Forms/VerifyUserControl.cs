/*
 * Wizard step that asks the user to answer security questions and, when enabled, a captcha, then
 * passes an authenticate command to the manager. The host calls Init with the manager and
 * SetStringsData with the step object. When the control loads, it reads that object to set the
 * reading direction and the description, and BuildQuestionsTable and BuildCaptcha append controls
 * to the top-down panel. GenerateCaptcha fills the image and stores the expected text in
 * m_CaptchaString, at build time and on each refresh click. RunNextStep checks the answers against
 * those fields, writes them into the passed step object and pushes it.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using FenbeRex.SessionUtilities.PasswordServicesWizard.Translations;
using FenbeRex.SAInfrastructure.PasswordServicesWizard.Communication;
using FenbeRex.SAInfrastructure.UnmanagedInterface;
using System.Runtime.InteropServices;

namespace FenbeRex.SessionUtilities.PasswordServicesWizard.Forms
{
    internal partial class VerifyUserControl : UserControl, IPasswordServicesForm
    {
        /// <summary>
        /// Receives the authenticate command built by RunNextStep.
        /// </summary>
        protected PasswordServicesWizardManager m_pPasswordServicesWizardManager;

        /// <summary>
        /// Step object stored by SetStringsData and read when the control loads to build the texts,
        /// the questions and the captcha.
        /// </summary>
        protected StepFreamFromTranslation m_pStepFreamFromTranslation;

        //
        // The string for the Captcha
        //
        protected string m_CaptchaString;

        //
        // The captcha answers text box
        //
        protected TextBox m_CaptchaAnswer;

        //
        // The Captcha Image
        //
        protected PictureBox m_pCaptchaImage;

        //
        // Captcha refresh button
        //
        protected PictureBox m_CaptchaRefreshButton;

        //
        // The captcha class
        //
        protected CaptchaEngine m_pCaptchaEngine;

        //
        // The size for the text bxes
        //
        protected Size m_TextBoxSize;

        //
        // The Anwsers array 
        //
        protected TextBox[] m_AnswersArray;

        //
        // Maximum values width and height for each of the string languages
        //
        protected SizeF m_iMaxStringLeangs = SizeF.Empty;

        public VerifyUserControl()
        {
            InitializeComponent();
            m_pCaptchaEngine = new CaptchaEngine();
            // This is the same 316 by 26 size as the designer's user name box on the
            // identification step; it sizes the answer boxes and the captcha answer box, and sets
            // the captcha image width.
            m_TextBoxSize = new Size(316, 26);
        }

        public void Init(PasswordServicesWizardManager a_pPasswordServicesWizardManager)
        {
            m_pPasswordServicesWizardManager = a_pPasswordServicesWizardManager;
        }

        public void SetStringsData(object a_pStringData)
        {
            // The object is only stored here and nothing is built until the Load event, so this
            // must be called before the control is first shown for the data to take effect.
            m_pStepFreamFromTranslation = (StepFreamFromTranslation)a_pStringData;
        }

        public void SetErrorMode(object a_pStringData, bool a_FatalError)
        {
        }

        public bool RunNextStep(object a_pStringData)
        {
            bool eRetVal = true;
            // Validation and the pushed command use the object passed in, not the one given to
            // SetStringsData.
            StepFreamFromTranslation pStepFreamFromTranslation = null;
            try
            {
                pStepFreamFromTranslation = (StepFreamFromTranslation)a_pStringData;

                //
                // Verify All the fields are not empty
                //
                if (m_CaptchaAnswer != null)
                {
                    // m_CaptchaAnswer is set only when BuildCaptcha created the captcha, so with
                    // the captcha disabled both captcha checks are skipped; an empty answer
                    // returns at once with the captcha-empty error.
                    if (String.IsNullOrEmpty(m_CaptchaAnswer.Text))
                    {
                        pStepFreamFromTranslation.ErrorTranslation = pStepFreamFromTranslation.UserVerifyFromTranslation.CaptchaEmptyTranslation;
                        eRetVal = false;
                        return eRetVal;
                    }

                    //
                    // Verify the answer to question is correct
                    //
                    if (m_CaptchaAnswer.Text.ToLower() != m_CaptchaString.ToLower())
                    {
                        // Both sides are lower-cased, so the comparison ignores case: an answer
                        // ab3xy matches an expected AB3Xy. The captcha is not regenerated on a
                        // mismatch.
                        pStepFreamFromTranslation.ErrorTranslation = pStepFreamFromTranslation.UserVerifyFromTranslation.CaptchaErrorTranslation;
                        eRetVal = false;
                        return eRetVal;
                    }
                }

                // Answers are copied by index into the passed object's Questions, whose order
                // matches the text boxes built from the stored object. The loop stops at the first
                // empty box, so with two questions and only the first answered,
                // Questions[0].answer is already written when false is returned.
                for (int iIndex = 0; iIndex < m_AnswersArray.Length; ++iIndex)
                {
                    if (String.IsNullOrEmpty(m_AnswersArray[iIndex].Text))
                    {
                        pStepFreamFromTranslation.ErrorTranslation = pStepFreamFromTranslation.UserVerifyFromTranslation.QuestionsEmptyTranslation;
                        eRetVal = false;
                        break;
                    }
                    pStepFreamFromTranslation.UserVerifyFromTranslation.Questions[iIndex].answer = m_AnswersArray[iIndex].Text;
                }                

                //
                // Check if the all the data is valid, if yes run on the server the auth and verify command
                //
                if (eRetVal)
                {
                    // Reached only when the captcha and every answer passed, so no command is
                    // pushed after a failed check.
                    pStepFreamFromTranslation.CommandType = eFormsCommands.eAuthenticateUser;
                    m_pPasswordServicesWizardManager.PushNewFormCommand(pStepFreamFromTranslation);
                }
            }
            catch (Exception e)
            {
                // Any exception, such as an object of the wrong type passed in, is logged and
                // makes the step fail instead of propagating to the caller.
                Log4cplus.ERROR_LogMessage(String.Format("Error:  Exception Occurred, System error {0}, System Description {1}", Marshal.GetLastWin32Error(), e.Message));
                eRetVal = false;
            }

            return eRetVal;
        }

        private void VerifyUserControl_Load(object sender, EventArgs e)
        {
            Log4cplus.DEBUG_LogMessage("Enter");

            try
            {
                //
                // Data standard check
                //
                if (m_pStepFreamFromTranslation == null)
                {
                    // Without step data, placeholder data with two questions and the captcha
                    // enabled is created, but no questions or captcha are built, so the panel
                    // shows only the designer controls. m_AnswersArray stays null, so RunNextStep
                    // ends in its catch block and returns false.
                    m_pStepFreamFromTranslation = new StepFreamFromTranslation();
                    m_pStepFreamFromTranslation.UserVerifyFromTranslation = new UserVerifyFromTranslation();
                    m_pStepFreamFromTranslation.UserVerifyFromTranslation.Questions = new SecurityQuestion[2];

                    m_pStepFreamFromTranslation.UserVerifyFromTranslation.Questions[0].question = "This is question 1";
                    m_pStepFreamFromTranslation.UserVerifyFromTranslation.Questions[1].question = "This is question 2";
                    m_pStepFreamFromTranslation.UserVerifyFromTranslation.IsCaptchaEnabled = true;
                    Log4cplus.ERROR_LogMessage(String.Format("Error: The Translation object is null"));
                }
                else
                {
                    // Right-to-left is applied before the dynamic controls are created, so the
                    // controls added to m_FlowLayoutPanel afterwards inherit it.
                    if (m_pStepFreamFromTranslation.ProgressFromTranslation.RTL == true)
                    {
                        this.RightToLeft = RightToLeft.Yes;
                        m_FlowLayoutPanel.RightToLeft = RightToLeft.Yes;
                    }

                    //
                    // Build the Description Label
                    //
                    m_DescriptionLabel.Text = m_pStepFreamFromTranslation.UserVerifyFromTranslation.DescriptionTranslation;

                    //
                    // Build the Answers for the questions table 
                    //
                    BuildQuestionsTable();

                    //
                    // Build the Captcha
                    //
                    BuildCaptcha();
                }
            }
            catch (Exception ex)
            {
                // Exceptions from the branch above are logged and not rethrown, so loading
                // continues with whatever controls were already added.
                Log4cplus.ERROR_LogMessage(String.Format("Error:  Exception Occurred, System error {0}, System Description {1}", Marshal.GetLastWin32Error(), ex.Message));
            }

            Log4cplus.DEBUG_LogMessage("Leave");
        }

        /// <summary>
        /// Build a labels flow layout and Answers Text boxes flow layouts in a flow layout column format for each of the questions
        /// </summary>
        protected void BuildQuestionsTable()
        {
            Log4cplus.DEBUG_LogMessage("Enter");

            SecurityQuestion[] Qus = null;
            Font pFont = null;

            try
            {
                Qus = m_pStepFreamFromTranslation.UserVerifyFromTranslation.Questions;

                // The text box array has one entry per question, so index i of m_AnswersArray
                // answers Questions[i] in RunNextStep.
                m_AnswersArray = new TextBox[Qus.Length];

                // One bold font object is shared by every question label.
                pFont = new Font("Arial", 11.25f, FontStyle.Bold);

                for (int iIndex = 0; iIndex < Qus.Length; ++iIndex)
                {
                    //
                    // Build the label object for the current Question
                    //
                    Label pQuestion = new Label();
                    pQuestion.Text = String.Format("{0}", Qus[iIndex].question);
                    pQuestion.AutoSize = true;
                    pQuestion.BorderStyle = BorderStyle.None;
                    pQuestion.Anchor = AnchorStyles.Left;
                    pQuestion.Dock = DockStyle.Fill;
                    pQuestion.Font = pFont;
                    pQuestion.ForeColor = System.Drawing.Color.FromArgb(0x4A, 0x4A, 0x4A);
                    pQuestion.Margin = new Padding(0, 10, 0, 0);

                    //
                    // Build the TextBox object for the curent Answer
                    //
                    m_AnswersArray[iIndex] = new TextBox();
                    m_AnswersArray[iIndex].BorderStyle = BorderStyle.FixedSingle;
                    m_AnswersArray[iIndex].Anchor = AnchorStyles.Left;
                    m_AnswersArray[iIndex].Size = m_TextBoxSize;
                    m_AnswersArray[iIndex].MaximumSize = m_TextBoxSize;
                    m_AnswersArray[iIndex].Margin = new Padding(0, 0, 0, 0);
                    m_AnswersArray[iIndex].Font = new Font("Arial", 11.25f, FontStyle.Regular);
                    m_AnswersArray[iIndex].ForeColor = System.Drawing.Color.FromArgb(0x4A, 0x4A, 0x4A);
                    // Answers are masked with asterisks as they are typed.
                    m_AnswersArray[iIndex].PasswordChar = '*';

                    // Each label is followed by its answer box in the top-down panel. The pairs
                    // come after the description and before the captcha rows that BuildCaptcha
                    // appends next.
                    m_FlowLayoutPanel.Controls.Add(pQuestion);
                    m_FlowLayoutPanel.Controls.Add(m_AnswersArray[iIndex]);
                }
            }
            catch (Exception ex)
            {
                // A failure midway leaves the questions built so far on the panel, and the later
                // entries of m_AnswersArray stay null.
                Log4cplus.ERROR_LogMessage(String.Format("Error:  Exception Occurred, System error {0}, System Description {1}", Marshal.GetLastWin32Error(), ex.Message));
            }

            Log4cplus.DEBUG_LogMessage("Leave");
        }

        /// <summary>
        /// Build the captcha image and answer textbox
        /// </summary>
        protected void BuildCaptcha()
        {
            Log4cplus.DEBUG_LogMessage("Enter");

            Label pCaptchaLabel = null;
            FlowLayoutPanel pCaptchaFlowLayout = null;

            try
            {
                // With the captcha disabled, m_CaptchaAnswer and m_pCaptchaImage stay null, which
                // is how RunNextStep knows to skip the captcha checks.
                if (!m_pStepFreamFromTranslation.UserVerifyFromTranslation.IsCaptchaEnabled)
                {
                    Log4cplus.INFO_LogMessage(String.Format("Info: The Captcha is not enable"));
                }
                else
                {
                    pCaptchaFlowLayout = new FlowLayoutPanel();
                    pCaptchaFlowLayout.FlowDirection = FlowDirection.LeftToRight;
                    pCaptchaFlowLayout.WrapContents = false;
                    pCaptchaFlowLayout.AutoSize = true;
                    pCaptchaFlowLayout.Margin = new Padding(0, 10, 0, 0);
                    pCaptchaFlowLayout.Dock = DockStyle.Fill;
                    pCaptchaFlowLayout.BorderStyle = BorderStyle.None;

                    pCaptchaLabel = new Label();
                    pCaptchaLabel.Text = m_pStepFreamFromTranslation.UserVerifyFromTranslation.CaptchaTranslation;
                    pCaptchaLabel.AutoSize = true;
                    pCaptchaLabel.Font = new Font("Arial", 11.25f, FontStyle.Bold);
                    pCaptchaLabel.ForeColor = System.Drawing.Color.FromArgb(0x4A, 0x4A, 0x4A);
                    pCaptchaLabel.Dock = DockStyle.Left;
                    pCaptchaLabel.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
                    pCaptchaLabel.Padding = new Padding(0, 30, 0, 0);
                    pCaptchaLabel.Margin = new Padding(0);

                    /**
                     * Create the TextBox and Label Objects
                     */
                    m_pCaptchaImage = new PictureBox();
                    // The image is as wide as the text boxes and 100 pixels high; GenerateCaptcha
                    // renders to this size.
                    m_pCaptchaImage.Size = new System.Drawing.Size(m_TextBoxSize.Width, 100);
                    m_pCaptchaImage.MaximumSize = new System.Drawing.Size(m_TextBoxSize.Width, 100);
                    m_pCaptchaImage.BorderStyle = BorderStyle.FixedSingle;
                    m_pCaptchaImage.Margin = new Padding(0, 0, 0, 0);

                    m_CaptchaAnswer = new TextBox();
                    m_CaptchaAnswer.BorderStyle = BorderStyle.FixedSingle;
                    m_CaptchaAnswer.Anchor = AnchorStyles.Left;
                    m_CaptchaAnswer.Dock = DockStyle.Bottom;
                    m_CaptchaAnswer.Margin = new Padding(0, 0, 0, 0);
                    m_CaptchaAnswer.Padding = new Padding(0, 0, 0, 0);
                    m_CaptchaAnswer.Font = new Font("Arial", 11.25f, FontStyle.Regular);
                    m_CaptchaAnswer.ForeColor = System.Drawing.Color.FromArgb(0x4A, 0x4A, 0x4A);
                    // Captcha input stays left to right even when the page is set right to left.
                    m_CaptchaAnswer.RightToLeft = RightToLeft.No;
                    m_CaptchaAnswer.Size = m_TextBoxSize;
                    m_CaptchaAnswer.MaximumSize = m_TextBoxSize;

                    /**
                     * Add the refresh button
                     */
                    m_CaptchaRefreshButton = new PictureBox();
                    m_CaptchaRefreshButton.Size = new System.Drawing.Size(15, 15);
                    m_CaptchaRefreshButton.Image = global::FenbeRex.SessionUtilities.Properties.Resources.refresh_icon;
                    m_CaptchaRefreshButton.AutoSize = true;
                    m_CaptchaRefreshButton.BorderStyle = BorderStyle.None;
                    // Each click on the refresh icon calls GenerateCaptcha, which replaces the
                    // image and the expected text.
                    m_CaptchaRefreshButton.Click += new EventHandler(GenerateCaptcha);
                    m_CaptchaRefreshButton.Dock = DockStyle.Bottom;

                    //
                    // Add the label, image, answer to the verify controls object
                    //
                    m_FlowLayoutPanel.Controls.Add(pCaptchaLabel);
                    m_FlowLayoutPanel.Controls.Add(m_pCaptchaImage);
                    // The answer box and the refresh icon sit side by side in their own
                    // left-to-right row beneath the image.
                    pCaptchaFlowLayout.Controls.Add(m_CaptchaAnswer);
                    pCaptchaFlowLayout.Controls.Add(m_CaptchaRefreshButton);
                    m_FlowLayoutPanel.Controls.Add(pCaptchaFlowLayout);

                    // Produces the first captcha. It needs m_pCaptchaImage and m_CaptchaAnswer to
                    // exist, so it must come after they are created.
                    GenerateCaptcha(null, null);
                }
            }
            catch (Exception ex)
            {
                Log4cplus.ERROR_LogMessage(String.Format("Error:  Exception Occurred, System error {0}, System Description {1}", Marshal.GetLastWin32Error(), ex.Message));
            }

            Log4cplus.DEBUG_LogMessage("Leave");
        }

        /// <summary>
        /// Geenrate a Captcha and answer
        /// </summary>
        protected void GenerateCaptcha(object sender, EventArgs e)
        {
            Log4cplus.DEBUG_LogMessage("Enter");

            Bitmap pBitmap = null;

            try
            {
                //
                // Genrate a captcha  for the current picture box
                //
                if (!m_pCaptchaEngine.GenerateCaptcha(7, m_pCaptchaImage.Size.Height, m_pCaptchaImage.Size.Width, ref m_CaptchaString, ref pBitmap))
                {
                    // The engine is given 7 and the image's height and width, 100 and 316, and
                    // fills the expected text and the bitmap through its ref arguments. On failure
                    // the old image stays on screen.
                    Log4cplus.ERROR_LogMessage(String.Format("Error: Failed to generate captcha"));
                }
                else
                {
                    // The old image is disposed only after the new one is assigned, so the picture
                    // box never shows a disposed bitmap.
                    Image pPreviousImage = m_pCaptchaImage.Image;
                    m_pCaptchaImage.Image = pBitmap;
                    if (pPreviousImage != null)
                    {
                        pPreviousImage.Dispose();
                    }
                    // Clearing the answer makes the user type against the new image.
                    m_CaptchaAnswer.Text = String.Empty;
                }
            }
            catch (Exception ex)
            {
                Log4cplus.ERROR_LogMessage(String.Format("Error:  Exception Occurred, System error {0}, System Description {1}", Marshal.GetLastWin32Error(), ex.Message));
            }

            Log4cplus.DEBUG_LogMessage("Leave");
        }

        private void m_DescriptionLabel_Resize(object sender, EventArgs e)
        {
            // A maximum height of 0 means no height limit, so the auto-sized description wraps at
            // the control's width.
            m_DescriptionLabel.MaximumSize = new Size(this.Width, 0);
        }
    }
}
