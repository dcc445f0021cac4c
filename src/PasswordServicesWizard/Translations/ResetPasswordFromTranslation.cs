/*
 * Holds the texts for the new-password step and the password value typed there.
 * TranslationManager.FillRestPasswordFrom fills nine of the text properties, each through
 * GetTranslationByKey, so a key missing from the dictionary shows up as the key text itself. That
 * method writes into an instance that must already be set on StepFreamFromTranslation; if it is
 * not, the fill stops and returns false. RestPasswordScheme and NewPassWordValue are not filled by
 * TranslationManager.
 */
using System;
using FenbeRex.SAInfrastructure.PasswordServicesWizard.Communication;

namespace FenbeRex.SessionUtilities.PasswordServicesWizard.Translations
{
    class ResetPasswordFromTranslation
    {
        #region Fields
        // The Rest password scheme.
        protected RestPasswordScheme m_pRestPasswordScheme;

        // Description
        protected String m_DescriptionTranslation;

        // New Password.
        protected String m_NewPasswordTranslation;

        // Confirm New Password.
        protected String m_ConfirmNewPasswordTranslation;

        // Scheme Header
        protected String m_SchemeHeaderTranslation;

        // Scheme Description
        protected String m_SchemeDescriptionTranslation;

        // Old Passwords Cannot Reused
        protected String m_OldPasswordsCannotReusedTranslation;

        // Password complexity
        protected String m_PasswordComplexityTranslation;

        // Password Minimum Length
        protected String m_PasswordMinimumLengthTranslation;

        // Password Matches Confirm
        protected String m_PasswordMatchesConfirmTranslation;

        // New Password Value
        protected String m_NewPassWordValue;
        #endregion Fields

        #region Properties

        // The Rest password scheme.
        public RestPasswordScheme RestPasswordScheme
        {
            // TranslationManager does not fill the scheme, so it stays null until other code sets
            // it.
            get { return m_pRestPasswordScheme; }
            set { m_pRestPasswordScheme = value; }
        }

        // Description
        public String DescriptionTranslation
        {
            // Filled from the key "endUserPortal.new.password.enter", after PrepareTranslations
            // has passed every dictionary value through BreakLinesInString.
            get { return m_DescriptionTranslation; }
            set { m_DescriptionTranslation = value; }
        }

        // New Password.
        public String NewPasswordTranslation
        {
            get { return m_NewPasswordTranslation; }
            set { m_NewPasswordTranslation = value; }
        }

        // Confirm New Password.
        public String ConfirmNewPasswordTranslation
        {
            get { return m_ConfirmNewPasswordTranslation; }
            set { m_ConfirmNewPasswordTranslation = value; }
        }

        // Scheme Header
        public String SchemeHeaderTranslation
        {
            // Header shown over the policy lines below, filled from the key
            // "endUserPortal.domain.requirements".
            get { return m_SchemeHeaderTranslation; }
            set { m_SchemeHeaderTranslation = value; }
        }

        // Scheme Description
        public String SchemeDescriptionTranslation
        {
            get { return m_SchemeDescriptionTranslation; }
            set { m_SchemeDescriptionTranslation = value; }
        }

        // Old Passwords Cannot Reused
        public String OldPasswordsCannotReusedTranslation
        {
            // Filled from the key "endUserPortal.password.history".
            get { return m_OldPasswordsCannotReusedTranslation; }
            set { m_OldPasswordsCannotReusedTranslation = value; }
        }

        // Password complexity
        public String PasswordComplexityTranslation
        {
            get { return m_PasswordComplexityTranslation; }
            set { m_PasswordComplexityTranslation = value; }
        }

        // Password Minimum Length
        public String PasswordMinimumLengthTranslation
        {
            // Filled from the key "endUserPortal.password.min.length"; TranslationManager copies
            // the text as is and inserts no length number into it.
            get { return m_PasswordMinimumLengthTranslation; }
            set { m_PasswordMinimumLengthTranslation = value; }
        }

        // Password Matches Confirm
        public String PasswordMatchesConfirmTranslation
        {
            // Filled from the key "endUserPortal.password.match".
            get { return m_PasswordMatchesConfirmTranslation; }
            set { m_PasswordMatchesConfirmTranslation = value; }
        }

        // New Password Value
        public String NewPassWordValue
        {
            // Holds user input, not a translation; no TranslationManager method writes it, so it
            // starts as null.
            get { return m_NewPassWordValue; }
            set { m_NewPassWordValue = value; }
        }
        #endregion Properties
    }
}
