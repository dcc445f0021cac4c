/*
 * Groups the texts the step-frame wizard needs: shared button and progress texts plus one
 * translation object per step. TranslationManager's Fill methods take this object by ref and write
 * into its parts. FillUserVerifyFrom creates UserVerifyFromTranslation when it is null, but
 * FillUserIdentificationFrom and FillRestPasswordFrom expect ProgressFromTranslation,
 * IdentificationFromTranslation and ResetPasswordFromTranslation to be set beforehand, or they
 * return false. FillUserVerifyFrom also reads the user name entered in the identification step.
 */
using System;
using FenbeRex.SessionUtilities.PasswordServicesWizard.Forms;

namespace FenbeRex.SessionUtilities.PasswordServicesWizard.Translations
{
    class StepFreamFromTranslation : BaseFormsCommands
    {
        #region Fields
        // The progress from translation
        protected ProgressFromTranslation m_pProgressFromTranslation;
        // Cancel
        protected String m_CancelTranslation;
        // Continue
        protected String m_ContinueTranslation;
        // Error 
        protected String m_ErrorTranslation;

        // The information for the UserIdentificationFrom
        protected UserIdentificationFromTranslation m_pUserIdentificationFromTranslation;

        // The information for the UserVerifyFromTranslation
        protected UserVerifyFromTranslation m_pUserVerifyFromTranslation;

        // The resetPasswordDataForm fields.
        protected ResetPasswordFromTranslation m_pResetPasswordFromTranslation;

        // The information for the successFrom
        protected SuccessFromTranslation m_pSuccessFromTranslation;
        #endregion Fields

        #region Properties

        // The progress from translation
        public ProgressFromTranslation ProgressFromTranslation
        {
            // Its PasswordServiceItemType chooses the unlock or reset titles in the Fill methods,
            // so it has to be set before they are called.
            get { return m_pProgressFromTranslation; }
            set { m_pProgressFromTranslation = value; }
        }

        // Cancel
        public String CancelTranslation
        {
            // Filled by FillUserIdentificationFrom from the key "cancel".
            get { return m_CancelTranslation; }
            set { m_CancelTranslation = value; }
        }

        // Continue
        public String ContinueTranslation
        {
            get { return m_ContinueTranslation; }
            set { m_ContinueTranslation = value; }
        }

        // Error 
        public String ErrorTranslation
        {
            // No TranslationManager method fills this text.
            get { return m_ErrorTranslation; }
            set { m_ErrorTranslation = value; }
        }

        // The information for the UserIdentificationFrom
        public UserIdentificationFromTranslation IdentificationFromTranslation
        {
            // Also carries the entered UserNameValue, which FillUserVerifyFrom puts in front of
            // the step 2 title.
            get { return m_pUserIdentificationFromTranslation; }
            set { m_pUserIdentificationFromTranslation = value; }
        }

        // The information for the UserVerifyFromTranslation
        public UserVerifyFromTranslation UserVerifyFromTranslation
        {
            get { return m_pUserVerifyFromTranslation; }
            set { m_pUserVerifyFromTranslation = value; }
        }

        // The resetPasswordDataForm fields.
        public ResetPasswordFromTranslation ResetPasswordFromTranslation
        {
            get { return m_pResetPasswordFromTranslation; }
            set { m_pResetPasswordFromTranslation = value; }
        }

        // The information for the successFrom
        public SuccessFromTranslation SuccessFromTranslation
        {
            get { return m_pSuccessFromTranslation; }
            set { m_pSuccessFromTranslation = value; }
        }

        #endregion Properties

    }
}
