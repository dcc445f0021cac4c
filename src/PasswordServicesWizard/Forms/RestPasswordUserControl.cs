/*
 * Shows a wizard step where the user types a new password twice and sees live checks against a
 * scheme from the translation data: minimum length, matching confirmation and, when the scheme
 * asks for it, complexity. The host must call Init, SetContinueButton and SetStringsData before
 * the control loads, because the Load handler reads the strings object and the Continue button.
 * Each key release in either box runs AnalyzeNewPassword, which updates the check icons and
 * enables the Continue button. RunNextStep runs the same analysis again, and only when the
 * password passes does it write the reset command and new password into the data object and push
 * it to the manager.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using FenbeRex.SAInfrastructure.UnmanagedInterface;
using FenbeRex.SessionUtilities.Properties;
using FenbeRex.SessionUtilities.PasswordServicesWizard.Translations;

namespace FenbeRex.SessionUtilities.PasswordServicesWizard.Forms
{
    /// <summary>
    /// Implements IPasswordServicesForm so the wizard can drive it through the same Init,
    /// SetStringsData and RunNextStep calls it uses for other steps.
    /// </summary>
    internal class RestPasswordUserControl : UserControl, IPasswordServicesForm
    {
        /// <summary>
        /// Receives the finished reset command in RunNextStep and is null until Init is called.
        /// </summary>
        private PasswordServicesWizardManager           m_pPasswordServicesWizardManager = null;
        /// <summary>
        /// Source of every label text, the user name and the password scheme. Load,
        /// AnalyzeNewPassword and IsPasswordComplex all read it, so it must be set before any of
        /// them runs.
        /// </summary>
        private StepFreamFromTranslation                m_pStepFreamFromTranslation = null;
        /// <summary>
        /// The host owns this button; this control only switches its Enabled state.
        /// </summary>
        private Button                                  m_ContinueButton = null;

        private IContainer                              components = null;
        private FlowLayoutPanel                         m_MainFlowLayoutPanel;
        private Label                                   m_DescriptionLabel;
        private Label                                   m_PasswordLabel;
        private TextBox                                 m_PasswordTextBox;
        private Label                                   m_ConfirmPasswordLabel;
        private TextBox                                 m_ConfirmPasswordTextBox;
        private Label                                   m_SchemeHeaderLabel;
        private Label                                   m_SchemeDescriptionLabel;
        private PictureBox                              m_OldPasswordsCannotReusedPictureBox;
        private FlowLayoutPanel                         m_OldPasswordsCannotReusedFlowLayoutPanel;
        private Label                                   m_OldPasswordsCannotReusedLabel;
        private FlowLayoutPanel                         m_PasswordComplexityFlowLayoutPanel;
        private PictureBox                              m_PasswordComplexityPictureBox;
        private Label                                   m_PasswordComplexityLabel;
        private FlowLayoutPanel                         m_MinimumLengthFlowLayoutPanel;
        private PictureBox                              m_MinimumLengthPictureBox;
        private Label                                   m_MinimumLengthLabel;
        private FlowLayoutPanel                         m_PasswordMatchesFlowLayoutPanel;
        private PictureBox                              m_PasswordMatchesPictureBox;
        private Label                                   m_PasswordMatchesLabel;

        public RestPasswordUserControl()
        {
            InitializeComponent();
        }

        public void Init(PasswordServicesWizardManager a_pPasswordServicesWizardManager)
        {
            m_pPasswordServicesWizardManager = a_pPasswordServicesWizardManager;
        }

        public void SetContinueButton(Button a_ContinueButton)
        {
            m_ContinueButton = a_ContinueButton;
        }

        public void SetStringsData(Object a_pStringData)
        {
            // The cast throws InvalidCastException for any other type, so the host must pass a
            // StepFreamFromTranslation.
            m_pStepFreamFromTranslation = (StepFreamFromTranslation)a_pStringData;
        }

        public void SetErrorMode(Object a_pStringData, Boolean a_FatalError)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// The result shows whether the analysis ran, not whether the password is valid. An invalid
        /// password only logs an error and pushes nothing.
        /// </summary>
        public Boolean RunNextStep(Object a_pStringData)
        {
            Log4cplus.DEBUG_LogMessage("Enter");

            Boolean    bReturnValue = true;

            Boolean passwordValid = false;

            try
            {
                bReturnValue = AnalyzeNewPassword(ref passwordValid);
                if (bReturnValue == false)
                {
                    Log4cplus.ERROR_LogMessage(String.Format("Error: Failed to analyze new password"));
                }
                else if (passwordValid == false)
                {
                    Log4cplus.ERROR_LogMessage(String.Format("Error: The password is not valid"));
                }
                else
                {
                    // Uses the object passed in here, not the stored field. It marks it as a
                    // reset-password command, copies the typed password into it, and hands it to
                    // the manager.
                    StepFreamFromTranslation     pStepFreamFromTranslation = (StepFreamFromTranslation)a_pStringData;
                    pStepFreamFromTranslation.CommandType = eFormsCommands.eResetPassword;
                    pStepFreamFromTranslation.ResetPasswordFromTranslation.NewPassWordValue = m_PasswordTextBox.Text;

                    m_pPasswordServicesWizardManager.PushNewFormCommand(pStepFreamFromTranslation);
                }
             }
             catch (Exception e)
             {
                 // An exception is logged with the last Win32 error code, and the method still
                 // returns the value bReturnValue had at that point.
                 Log4cplus.ERROR_LogMessage(String.Format("Error:  Exception Occurred, System error {0}, System Description {1}", Marshal.GetLastWin32Error(), e.Message));
             }

             Log4cplus.DEBUG_LogMessage("Leave");

             return bReturnValue;
        }

        /// <summary>
        /// Replaces the placeholder label texts with translated strings when the control first
        /// loads. It dereferences the strings object and the Continue button, so both setters must
        /// already have run.
        /// </summary>
        private void RestPasswordUserControl_Load(object sender, EventArgs e)
        {
            // Prefixes the translated description with the user's name, giving text such as
            // "user1, <description>".
            m_DescriptionLabel.Text = String.Format("{0}, {1}", m_pStepFreamFromTranslation.IdentificationFromTranslation.UserNameValue, m_pStepFreamFromTranslation.ResetPasswordFromTranslation.DescriptionTranslation);
            m_PasswordLabel.Text = m_pStepFreamFromTranslation.ResetPasswordFromTranslation.NewPasswordTranslation;
            m_ConfirmPasswordLabel.Text = m_pStepFreamFromTranslation.ResetPasswordFromTranslation.ConfirmNewPasswordTranslation;

            m_SchemeHeaderLabel.Text = m_pStepFreamFromTranslation.ResetPasswordFromTranslation.SchemeHeaderTranslation;
            m_SchemeDescriptionLabel.Text = m_pStepFreamFromTranslation.ResetPasswordFromTranslation.SchemeDescriptionTranslation;
            m_OldPasswordsCannotReusedLabel.Text = m_pStepFreamFromTranslation.ResetPasswordFromTranslation.OldPasswordsCannotReusedTranslation;

            // When the scheme does not require complexity, the whole complexity row is hidden, and
            // AnalyzeNewPassword skips that check too.
            if (m_pStepFreamFromTranslation.ResetPasswordFromTranslation.RestPasswordScheme.complexity == true)
            {
                m_PasswordComplexityLabel.Text = m_pStepFreamFromTranslation.ResetPasswordFromTranslation.PasswordComplexityTranslation;
            }
            else
            {
                m_PasswordComplexityFlowLayoutPanel.Visible = false;
            }
            
            // Puts the number after the translated text, so a scheme minimum of 8 reads
            // "<translation> 8".
            m_MinimumLengthLabel.Text = String.Format("{0} {1}", m_pStepFreamFromTranslation.ResetPasswordFromTranslation.PasswordMinimumLengthTranslation, m_pStepFreamFromTranslation.ResetPasswordFromTranslation.RestPasswordScheme.minLength);
            m_PasswordMatchesLabel.Text = m_pStepFreamFromTranslation.ResetPasswordFromTranslation.PasswordMatchesConfirmTranslation;
            // Continue stays disabled until a key release produces a passing analysis.
            m_ContinueButton.Enabled = false;

            // Keeps the password boxes left-to-right even when the form inherits a right-to-left
            // layout.
            m_PasswordTextBox.RightToLeft = RightToLeft.No;
            m_ConfirmPasswordTextBox.RightToLeft = RightToLeft.No;
        }

        /// <summary>
        /// Starts by assuming the password is valid and clears the flag for each failed check.
        /// Every check runs with no early exit, so all icons are refreshed on each call. For
        /// example, with a minimum of 8, typing "abc" with an empty confirmation marks both length
        /// and match as incorrect and disables Continue.
        /// </summary>
        protected Boolean AnalyzeNewPassword(ref Boolean a_bNewPasswordValid)
        {
            Log4cplus.DEBUG_LogMessage("Enter");

            Boolean    bReturnValue = true;
            String     szNewPassword = null;
            String     szConfirmNewPassword = null;

            try
            {
                a_bNewPasswordValid = true;
                //Analyze Inputs
                szNewPassword = m_PasswordTextBox.Text;
                szConfirmNewPassword = m_ConfirmPasswordTextBox.Text;
                // Update m_MinimumLengthPictureBox and m_PasswordComplexityPictureBox o keep user informed.
                if (szNewPassword.Length >=  m_pStepFreamFromTranslation.ResetPasswordFromTranslation.RestPasswordScheme.minLength)
                {
                    m_MinimumLengthPictureBox.Image = Resources.correct_icon;
                }
                else
                {
                    m_MinimumLengthPictureBox.Image = Resources.incorrect_icon;
                    a_bNewPasswordValid = false;
                }

                //Compare the Confirming PW with the newPW
                if (szNewPassword.Length > 0 && szNewPassword == szConfirmNewPassword)
                {
                    // Reached only when both boxes hold the same non-empty text. Two empty boxes
                    // fall through to the incorrect branch.
                    m_PasswordMatchesPictureBox.Image = Resources.correct_icon;
                }
                else
                {
                    m_PasswordMatchesPictureBox.Image = Resources.incorrect_icon;
                    a_bNewPasswordValid = false;
                }

                // With complexity off, the complexity icon is not touched, and Load has already
                // hidden its row.
                if (m_pStepFreamFromTranslation.ResetPasswordFromTranslation.RestPasswordScheme.complexity == true)
                {
                    if (IsPasswordComplex(szNewPassword) == true)
                    {
                        m_PasswordComplexityPictureBox.Image = Resources.correct_icon;
                    }
                    else
                    {
                        m_PasswordComplexityPictureBox.Image = Resources.incorrect_icon;
                        a_bNewPasswordValid = false;
                    }
                }

                // Continue is enabled only when every check that ran has passed.
                if (a_bNewPasswordValid == false)
                {
                    m_ContinueButton.Enabled = false;
                }
                else
                {
                    m_ContinueButton.Enabled = true;
                }
            }
            catch (Exception e)
            {
                Log4cplus.ERROR_LogMessage(String.Format("Error:  Exception Occurred, System error {0}, System Description {1}", Marshal.GetLastWin32Error(), e.Message));
            }

            Log4cplus.DEBUG_LogMessage("Leave");

            return bReturnValue;
        }

        /// <summary>
        /// Sets a 0 or 1 flag for each of four character classes and needs at least three of them.
        /// Char.IsLower and Char.IsUpper follow Unicode, so letters outside a-z also count. A
        /// password that passes the class test is then rejected if it contains any three-character
        /// slice of the user name. For example, "Alex#77" has all four classes, but for the user
        /// name "alex.k" it contains the slice "lex", so the method returns false.
        /// </summary>
        protected Boolean IsPasswordComplex(String a_szNewPassword)
        {
            Log4cplus.DEBUG_LogMessage("Enter");

            Boolean    bReturnValue = true;

            String    szUserName = m_pStepFreamFromTranslation.IdentificationFromTranslation.UserNameValue;
            int    iNumbers = 0;
            int    iLowerCase = 0;
            int    iUpperCase = 0;
            int    iOthers = 0;

            try
            {
                //Analyze New Password Is Group of 3 from the (Latin (a-z) uppercase(A-Z), base 10 (0-9) or not a word(symbols)
                for (int iIndex = 0; iIndex < a_szNewPassword.Length; iIndex++)
                {
                    Char    cLetter = a_szNewPassword[iIndex];

                    if (Char.IsLower(cLetter) == true)
                    {
                        iLowerCase = 1;
                    }
                    else if (Char.IsUpper(cLetter) == true)
                    {
                        iUpperCase = 1;
                    }
                    else if (Char.IsDigit(cLetter) == true)
                    {
                        iNumbers = 1;
                    }
                    else
                    {
                        iOthers = 1;
                    }
                }

                if ((iNumbers + iLowerCase + iUpperCase + iOthers) < 3)
                {
                    bReturnValue = false;
                }
                else
                {
                    //Analyze New Password Sub UserName
                    for (int iIndex = 0; iIndex <= (szUserName.Length - 3); iIndex++)
                    {
                        String    szSubUserName = szUserName.Substring(iIndex, 3);
                        //We Don't Count delimiter's as Sub UserName
                        if (IsHaveDelimiter(szSubUserName) == false)
                        {
                            // IndexOf is case-sensitive here, so "Lex" in the password does not
                            // match "lex" from the user name.
                            if (a_szNewPassword.IndexOf(szSubUserName) >= 0)
                            {
                                bReturnValue = false;
                                break;
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Log4cplus.ERROR_LogMessage(String.Format("Error:  Exception Occurred, System error {0}, System Description {1}", Marshal.GetLastWin32Error(), e.Message));
            }

            Log4cplus.DEBUG_LogMessage("Leave");

            return bReturnValue;
        }

        /// <summary>
        /// Returns true if any character is one of the six listed separators. The loop keeps going
        /// after a match, but the result does not change.
        /// </summary>
        private Boolean IsHaveDelimiter(String a_SubUserName)
        {
            Boolean   bRetVal = false;

            for (int iIndex = 0; iIndex < a_SubUserName.Length; iIndex++)
            {
                char c = a_SubUserName[iIndex];
                if (c == ','
                    || c == '.'
                    || c == '-'
                    || c == '_'
                    || c == ' '
                    || c == '#')
                {
                    bRetVal = true;
                }
            }

            return bRetVal;
        }

        /// <summary>
        /// Runs the analysis again on every key release so the icons and the Continue button follow
        /// the typing. The validity flag is not used here.
        /// </summary>
        private void m_PasswordTextBox_KeyUp(object sender, KeyEventArgs e)
        {
            Log4cplus.DEBUG_LogMessage("Enter");

            Boolean    bValid = false;

            try
            {
                Boolean    bReturnValue = AnalyzeNewPassword(ref bValid);

                if (bReturnValue == false)
                {
                    Log4cplus.ERROR_LogMessage(String.Format("Error: Failed to analyze new password"));
                }
             }
             catch (Exception ex)
             {
                 Log4cplus.ERROR_LogMessage(String.Format("Error:  Exception Occurred, System error {0}, System Description {1}", Marshal.GetLastWin32Error(), ex.Message));
             }

             Log4cplus.DEBUG_LogMessage("Leave");
        }

        /// <summary>
        /// The confirmation box needs the same handler because the match check depends on both
        /// boxes.
        /// </summary>
        private void m_ConfirmPasswordTextBox_KeyUp(object sender, KeyEventArgs e)
        {
            Log4cplus.DEBUG_LogMessage("Enter");

            Boolean    bValid = false;

            try
            {
                Boolean    bReturnValue = AnalyzeNewPassword(ref bValid);

                if (bReturnValue == false)
                {
                    Log4cplus.ERROR_LogMessage(String.Format("Error: Failed to analyze new password"));
                }
             }
             catch (Exception ex)
             {
                 Log4cplus.ERROR_LogMessage(String.Format("Error:  Exception Occurred, System error {0}, System Description {1}", Marshal.GetLastWin32Error(), ex.Message));
             }

             Log4cplus.DEBUG_LogMessage("Leave");
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets the label widths from the control's width. A height of 0 leaves the height
        /// unlimited, so auto-sized text wraps onto more lines instead of widening the layout. The
        /// scheme header gets a minimum width instead, so it spans at least the full width.
        /// </summary>
        private void m_DescriptionLabel_Resize(object sender, EventArgs e)
        {
            Size    pControlSuitableSize = new Size(this.Width, 0);

            m_DescriptionLabel.MaximumSize = pControlSuitableSize;
            m_MinimumLengthLabel.MaximumSize = pControlSuitableSize;
            m_OldPasswordsCannotReusedLabel.MaximumSize = pControlSuitableSize;
            m_PasswordComplexityLabel.MaximumSize = pControlSuitableSize;
            m_PasswordMatchesLabel.MaximumSize = pControlSuitableSize;

            m_SchemeHeaderLabel.MinimumSize = pControlSuitableSize;
            m_SchemeDescriptionLabel.MaximumSize = pControlSuitableSize;
        }

        /// <summary>
        /// Builds the control tree with layout suspended. The "label1" texts are placeholders that
        /// Load replaces. The three check icons start as incorrect until the first analysis. The
        /// reuse row shows only an information icon and is never evaluated. Both password boxes
        /// mask their input with '*'.
        /// </summary>
        private void InitializeComponent()
        {
            Color    textColor = Color.FromArgb(74, 74, 74);

            this.m_MainFlowLayoutPanel = new FlowLayoutPanel();
            this.m_DescriptionLabel = new Label();
            this.m_PasswordLabel = new Label();
            this.m_PasswordTextBox = new TextBox();
            this.m_ConfirmPasswordLabel = new Label();
            this.m_ConfirmPasswordTextBox = new TextBox();
            this.m_SchemeHeaderLabel = new Label();
            this.m_SchemeDescriptionLabel = new Label();
            this.m_OldPasswordsCannotReusedFlowLayoutPanel = new FlowLayoutPanel();
            this.m_OldPasswordsCannotReusedPictureBox = new PictureBox();
            this.m_OldPasswordsCannotReusedLabel = new Label();
            this.m_PasswordComplexityFlowLayoutPanel = new FlowLayoutPanel();
            this.m_PasswordComplexityPictureBox = new PictureBox();
            this.m_PasswordComplexityLabel = new Label();
            this.m_MinimumLengthFlowLayoutPanel = new FlowLayoutPanel();
            this.m_MinimumLengthPictureBox = new PictureBox();
            this.m_MinimumLengthLabel = new Label();
            this.m_PasswordMatchesFlowLayoutPanel = new FlowLayoutPanel();
            this.m_PasswordMatchesPictureBox = new PictureBox();
            this.m_PasswordMatchesLabel = new Label();
            this.m_MainFlowLayoutPanel.SuspendLayout();
            this.m_OldPasswordsCannotReusedFlowLayoutPanel.SuspendLayout();
            ((ISupportInitialize)this.m_OldPasswordsCannotReusedPictureBox).BeginInit();
            this.m_PasswordComplexityFlowLayoutPanel.SuspendLayout();
            ((ISupportInitialize)this.m_PasswordComplexityPictureBox).BeginInit();
            this.m_MinimumLengthFlowLayoutPanel.SuspendLayout();
            ((ISupportInitialize)this.m_MinimumLengthPictureBox).BeginInit();
            this.m_PasswordMatchesFlowLayoutPanel.SuspendLayout();
            ((ISupportInitialize)this.m_PasswordMatchesPictureBox).BeginInit();
            this.SuspendLayout();
            //
            // m_MainFlowLayoutPanel
            //
            this.m_MainFlowLayoutPanel.AutoSize = true;
            this.m_MainFlowLayoutPanel.BackColor = Color.White;
            this.m_MainFlowLayoutPanel.Controls.Add(this.m_DescriptionLabel);
            this.m_MainFlowLayoutPanel.Controls.Add(this.m_PasswordLabel);
            this.m_MainFlowLayoutPanel.Controls.Add(this.m_PasswordTextBox);
            this.m_MainFlowLayoutPanel.Controls.Add(this.m_ConfirmPasswordLabel);
            this.m_MainFlowLayoutPanel.Controls.Add(this.m_ConfirmPasswordTextBox);
            this.m_MainFlowLayoutPanel.Controls.Add(this.m_SchemeHeaderLabel);
            this.m_MainFlowLayoutPanel.Controls.Add(this.m_SchemeDescriptionLabel);
            this.m_MainFlowLayoutPanel.Controls.Add(this.m_OldPasswordsCannotReusedFlowLayoutPanel);
            this.m_MainFlowLayoutPanel.Controls.Add(this.m_PasswordComplexityFlowLayoutPanel);
            this.m_MainFlowLayoutPanel.Controls.Add(this.m_MinimumLengthFlowLayoutPanel);
            this.m_MainFlowLayoutPanel.Controls.Add(this.m_PasswordMatchesFlowLayoutPanel);
            this.m_MainFlowLayoutPanel.Dock = DockStyle.Fill;
            this.m_MainFlowLayoutPanel.FlowDirection = FlowDirection.TopDown;
            this.m_MainFlowLayoutPanel.Location = new Point(0, 0);
            this.m_MainFlowLayoutPanel.Name = "m_MainFlowLayoutPanel";
            this.m_MainFlowLayoutPanel.Size = new Size(586, 522);
            this.m_MainFlowLayoutPanel.TabIndex = 0;
            //
            // m_DescriptionLabel
            //
            this.m_DescriptionLabel.AutoSize = true;
            this.m_DescriptionLabel.Font = new Font("Arial", 12F);
            this.m_DescriptionLabel.ForeColor = textColor;
            this.m_DescriptionLabel.Location = new Point(0, 0);
            this.m_DescriptionLabel.Margin = new Padding(0, 0, 3, 0);
            this.m_DescriptionLabel.Name = "m_DescriptionLabel";
            this.m_DescriptionLabel.Size = new Size(50, 18);
            this.m_DescriptionLabel.TabIndex = 0;
            this.m_DescriptionLabel.Text = "label1";
            this.m_DescriptionLabel.Resize += new EventHandler(this.m_DescriptionLabel_Resize);
            //
            // m_PasswordLabel
            //
            this.m_PasswordLabel.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.m_PasswordLabel.AutoSize = true;
            this.m_PasswordLabel.Font = new Font("Arial", 11F, FontStyle.Bold);
            this.m_PasswordLabel.ForeColor = textColor;
            this.m_PasswordLabel.Location = new Point(0, 58);
            this.m_PasswordLabel.Margin = new Padding(0, 40, 3, 0);
            this.m_PasswordLabel.Name = "m_PasswordLabel";
            this.m_PasswordLabel.Size = new Size(50, 18);
            this.m_PasswordLabel.TabIndex = 0;
            this.m_PasswordLabel.Text = "label1";
            //
            // m_PasswordTextBox
            //
            this.m_PasswordTextBox.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.m_PasswordTextBox.BorderStyle = BorderStyle.FixedSingle;
            this.m_PasswordTextBox.Font = new Font("Arial", 12F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.m_PasswordTextBox.ForeColor = textColor;
            this.m_PasswordTextBox.Location = new Point(0, 79);
            this.m_PasswordTextBox.Margin = new Padding(0, 3, 3, 3);
            this.m_PasswordTextBox.Name = "m_PasswordTextBox";
            this.m_PasswordTextBox.PasswordChar = '*';
            this.m_PasswordTextBox.Size = new Size(316, 26);
            this.m_PasswordTextBox.TabIndex = 1;
            this.m_PasswordTextBox.KeyUp += new KeyEventHandler(this.m_PasswordTextBox_KeyUp);
            //
            // m_ConfirmPasswordLabel
            //
            this.m_ConfirmPasswordLabel.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.m_ConfirmPasswordLabel.AutoSize = true;
            this.m_ConfirmPasswordLabel.Font = new Font("Arial", 11F, FontStyle.Bold);
            this.m_ConfirmPasswordLabel.ForeColor = textColor;
            this.m_ConfirmPasswordLabel.Location = new Point(0, 118);
            this.m_ConfirmPasswordLabel.Margin = new Padding(0, 10, 3, 0);
            this.m_ConfirmPasswordLabel.Name = "m_ConfirmPasswordLabel";
            this.m_ConfirmPasswordLabel.Size = new Size(50, 18);
            this.m_ConfirmPasswordLabel.TabIndex = 2;
            this.m_ConfirmPasswordLabel.Text = "label1";
            //
            // m_ConfirmPasswordTextBox
            //
            this.m_ConfirmPasswordTextBox.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.m_ConfirmPasswordTextBox.BorderStyle = BorderStyle.FixedSingle;
            this.m_ConfirmPasswordTextBox.Font = new Font("Arial", 12F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.m_ConfirmPasswordTextBox.ForeColor = textColor;
            this.m_ConfirmPasswordTextBox.Location = new Point(0, 139);
            this.m_ConfirmPasswordTextBox.Margin = new Padding(0, 3, 3, 3);
            this.m_ConfirmPasswordTextBox.Name = "m_ConfirmPasswordTextBox";
            this.m_ConfirmPasswordTextBox.PasswordChar = '*';
            this.m_ConfirmPasswordTextBox.Size = new Size(316, 26);
            this.m_ConfirmPasswordTextBox.TabIndex = 3;
            this.m_ConfirmPasswordTextBox.KeyUp += new KeyEventHandler(this.m_ConfirmPasswordTextBox_KeyUp);
            //
            // m_SchemeHeaderLabel
            //
            this.m_SchemeHeaderLabel.AutoSize = true;
            this.m_SchemeHeaderLabel.Font = new Font("Arial", 12F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.m_SchemeHeaderLabel.ForeColor = textColor;
            this.m_SchemeHeaderLabel.Location = new Point(0, 188);
            this.m_SchemeHeaderLabel.Margin = new Padding(0, 20, 3, 0);
            this.m_SchemeHeaderLabel.Name = "m_SchemeHeaderLabel";
            this.m_SchemeHeaderLabel.Size = new Size(54, 19);
            this.m_SchemeHeaderLabel.TabIndex = 2;
            this.m_SchemeHeaderLabel.Text = "label1";
            //
            // m_SchemeDescriptionLabel
            //
            this.m_SchemeDescriptionLabel.AutoSize = true;
            this.m_SchemeDescriptionLabel.Font = new Font("Arial", 12F);
            this.m_SchemeDescriptionLabel.ForeColor = textColor;
            this.m_SchemeDescriptionLabel.Location = new Point(0, 207);
            this.m_SchemeDescriptionLabel.Margin = new Padding(0, 0, 3, 0);
            this.m_SchemeDescriptionLabel.Name = "m_SchemeDescriptionLabel";
            this.m_SchemeDescriptionLabel.Size = new Size(50, 18);
            this.m_SchemeDescriptionLabel.TabIndex = 3;
            this.m_SchemeDescriptionLabel.Text = "label1";
            //
            // m_OldPasswordsCannotReusedFlowLayoutPanel
            //
            this.m_OldPasswordsCannotReusedFlowLayoutPanel.AutoSize = true;
            this.m_OldPasswordsCannotReusedFlowLayoutPanel.Controls.Add(this.m_OldPasswordsCannotReusedPictureBox);
            this.m_OldPasswordsCannotReusedFlowLayoutPanel.Controls.Add(this.m_OldPasswordsCannotReusedLabel);
            this.m_OldPasswordsCannotReusedFlowLayoutPanel.Location = new Point(0, 228);
            this.m_OldPasswordsCannotReusedFlowLayoutPanel.Margin = new Padding(0, 3, 3, 3);
            this.m_OldPasswordsCannotReusedFlowLayoutPanel.Name = "m_OldPasswordsCannotReusedFlowLayoutPanel";
            this.m_OldPasswordsCannotReusedFlowLayoutPanel.Size = new Size(78, 22);
            this.m_OldPasswordsCannotReusedFlowLayoutPanel.TabIndex = 5;
            //
            // m_OldPasswordsCannotReusedPictureBox
            //
            this.m_OldPasswordsCannotReusedPictureBox.Image = Resources.information_icon;
            this.m_OldPasswordsCannotReusedPictureBox.Location = new Point(3, 3);
            this.m_OldPasswordsCannotReusedPictureBox.Name = "m_OldPasswordsCannotReusedPictureBox";
            this.m_OldPasswordsCannotReusedPictureBox.Size = new Size(16, 16);
            this.m_OldPasswordsCannotReusedPictureBox.SizeMode = PictureBoxSizeMode.AutoSize;
            this.m_OldPasswordsCannotReusedPictureBox.TabIndex = 4;
            this.m_OldPasswordsCannotReusedPictureBox.TabStop = false;
            //
            // m_OldPasswordsCannotReusedLabel
            //
            this.m_OldPasswordsCannotReusedLabel.AutoSize = true;
            this.m_OldPasswordsCannotReusedLabel.Font = new Font("Arial", 12F);
            this.m_OldPasswordsCannotReusedLabel.ForeColor = textColor;
            this.m_OldPasswordsCannotReusedLabel.Location = new Point(25, 0);
            this.m_OldPasswordsCannotReusedLabel.Name = "m_OldPasswordsCannotReusedLabel";
            this.m_OldPasswordsCannotReusedLabel.Size = new Size(50, 18);
            this.m_OldPasswordsCannotReusedLabel.TabIndex = 5;
            this.m_OldPasswordsCannotReusedLabel.Text = "label1";
            //
            // m_PasswordComplexityFlowLayoutPanel
            //
            this.m_PasswordComplexityFlowLayoutPanel.AutoSize = true;
            this.m_PasswordComplexityFlowLayoutPanel.Controls.Add(this.m_PasswordComplexityPictureBox);
            this.m_PasswordComplexityFlowLayoutPanel.Controls.Add(this.m_PasswordComplexityLabel);
            this.m_PasswordComplexityFlowLayoutPanel.Location = new Point(0, 256);
            this.m_PasswordComplexityFlowLayoutPanel.Margin = new Padding(0, 3, 3, 3);
            this.m_PasswordComplexityFlowLayoutPanel.Name = "m_PasswordComplexityFlowLayoutPanel";
            this.m_PasswordComplexityFlowLayoutPanel.Size = new Size(78, 22);
            this.m_PasswordComplexityFlowLayoutPanel.TabIndex = 6;
            //
            // m_PasswordComplexityPictureBox
            //
            this.m_PasswordComplexityPictureBox.Image = Resources.incorrect_icon;
            this.m_PasswordComplexityPictureBox.Location = new Point(3, 3);
            this.m_PasswordComplexityPictureBox.Name = "m_PasswordComplexityPictureBox";
            this.m_PasswordComplexityPictureBox.Size = new Size(16, 16);
            this.m_PasswordComplexityPictureBox.SizeMode = PictureBoxSizeMode.AutoSize;
            this.m_PasswordComplexityPictureBox.TabIndex = 4;
            this.m_PasswordComplexityPictureBox.TabStop = false;
            //
            // m_PasswordComplexityLabel
            //
            this.m_PasswordComplexityLabel.AutoSize = true;
            this.m_PasswordComplexityLabel.Font = new Font("Arial", 12F);
            this.m_PasswordComplexityLabel.ForeColor = textColor;
            this.m_PasswordComplexityLabel.Location = new Point(25, 0);
            this.m_PasswordComplexityLabel.Name = "m_PasswordComplexityLabel";
            this.m_PasswordComplexityLabel.Size = new Size(50, 18);
            this.m_PasswordComplexityLabel.TabIndex = 5;
            this.m_PasswordComplexityLabel.Text = "label1";
            //
            // m_MinimumLengthFlowLayoutPanel
            //
            this.m_MinimumLengthFlowLayoutPanel.AutoSize = true;
            this.m_MinimumLengthFlowLayoutPanel.Controls.Add(this.m_MinimumLengthPictureBox);
            this.m_MinimumLengthFlowLayoutPanel.Controls.Add(this.m_MinimumLengthLabel);
            this.m_MinimumLengthFlowLayoutPanel.Location = new Point(0, 284);
            this.m_MinimumLengthFlowLayoutPanel.Margin = new Padding(0, 3, 3, 3);
            this.m_MinimumLengthFlowLayoutPanel.Name = "m_MinimumLengthFlowLayoutPanel";
            this.m_MinimumLengthFlowLayoutPanel.Size = new Size(78, 22);
            this.m_MinimumLengthFlowLayoutPanel.TabIndex = 7;
            //
            // m_MinimumLengthPictureBox
            //
            this.m_MinimumLengthPictureBox.Image = Resources.incorrect_icon;
            this.m_MinimumLengthPictureBox.Location = new Point(3, 3);
            this.m_MinimumLengthPictureBox.Name = "m_MinimumLengthPictureBox";
            this.m_MinimumLengthPictureBox.Size = new Size(16, 16);
            this.m_MinimumLengthPictureBox.SizeMode = PictureBoxSizeMode.AutoSize;
            this.m_MinimumLengthPictureBox.TabIndex = 4;
            this.m_MinimumLengthPictureBox.TabStop = false;
            //
            // m_MinimumLengthLabel
            //
            this.m_MinimumLengthLabel.AutoSize = true;
            this.m_MinimumLengthLabel.Font = new Font("Arial", 12F);
            this.m_MinimumLengthLabel.ForeColor = textColor;
            this.m_MinimumLengthLabel.Location = new Point(25, 0);
            this.m_MinimumLengthLabel.Name = "m_MinimumLengthLabel";
            this.m_MinimumLengthLabel.Size = new Size(50, 18);
            this.m_MinimumLengthLabel.TabIndex = 5;
            this.m_MinimumLengthLabel.Text = "label1";
            //
            // m_PasswordMatchesFlowLayoutPanel
            //
            this.m_PasswordMatchesFlowLayoutPanel.AutoSize = true;
            this.m_PasswordMatchesFlowLayoutPanel.Controls.Add(this.m_PasswordMatchesPictureBox);
            this.m_PasswordMatchesFlowLayoutPanel.Controls.Add(this.m_PasswordMatchesLabel);
            this.m_PasswordMatchesFlowLayoutPanel.Location = new Point(0, 312);
            this.m_PasswordMatchesFlowLayoutPanel.Margin = new Padding(0, 3, 3, 3);
            this.m_PasswordMatchesFlowLayoutPanel.Name = "m_PasswordMatchesFlowLayoutPanel";
            this.m_PasswordMatchesFlowLayoutPanel.Size = new Size(78, 22);
            this.m_PasswordMatchesFlowLayoutPanel.TabIndex = 8;
            //
            // m_PasswordMatchesPictureBox
            //
            this.m_PasswordMatchesPictureBox.Image = Resources.incorrect_icon;
            this.m_PasswordMatchesPictureBox.Location = new Point(3, 3);
            this.m_PasswordMatchesPictureBox.Name = "m_PasswordMatchesPictureBox";
            this.m_PasswordMatchesPictureBox.Size = new Size(16, 16);
            this.m_PasswordMatchesPictureBox.SizeMode = PictureBoxSizeMode.AutoSize;
            this.m_PasswordMatchesPictureBox.TabIndex = 4;
            this.m_PasswordMatchesPictureBox.TabStop = false;
            //
            // m_PasswordMatchesLabel
            //
            this.m_PasswordMatchesLabel.AutoSize = true;
            this.m_PasswordMatchesLabel.Font = new Font("Arial", 12F);
            this.m_PasswordMatchesLabel.ForeColor = textColor;
            this.m_PasswordMatchesLabel.Location = new Point(25, 0);
            this.m_PasswordMatchesLabel.Name = "m_PasswordMatchesLabel";
            this.m_PasswordMatchesLabel.Size = new Size(50, 18);
            this.m_PasswordMatchesLabel.TabIndex = 5;
            this.m_PasswordMatchesLabel.Text = "label1";
            //
            // RestPasswordUserControl
            //
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.Yellow;
            this.Controls.Add(this.m_MainFlowLayoutPanel);
            this.Name = "RestPasswordUserControl";
            this.Size = new Size(586, 522);
            this.Load += new EventHandler(this.RestPasswordUserControl_Load);
            this.m_MainFlowLayoutPanel.ResumeLayout(false);
            this.m_MainFlowLayoutPanel.PerformLayout();
            this.m_OldPasswordsCannotReusedFlowLayoutPanel.ResumeLayout(false);
            this.m_OldPasswordsCannotReusedFlowLayoutPanel.PerformLayout();
            ((ISupportInitialize)this.m_OldPasswordsCannotReusedPictureBox).EndInit();
            this.m_PasswordComplexityFlowLayoutPanel.ResumeLayout(false);
            this.m_PasswordComplexityFlowLayoutPanel.PerformLayout();
            ((ISupportInitialize)this.m_PasswordComplexityPictureBox).EndInit();
            this.m_MinimumLengthFlowLayoutPanel.ResumeLayout(false);
            this.m_MinimumLengthFlowLayoutPanel.PerformLayout();
            ((ISupportInitialize)this.m_MinimumLengthPictureBox).EndInit();
            this.m_PasswordMatchesFlowLayoutPanel.ResumeLayout(false);
            this.m_PasswordMatchesFlowLayoutPanel.PerformLayout();
            ((ISupportInitialize)this.m_PasswordMatchesPictureBox).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
