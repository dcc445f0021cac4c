using System;

namespace FenbeRex.SessionUtilities.PasswordServicesWizard.Communication
{
    /// <summary>
    /// This is a class the map all translation to the errors, needs to be use carefully
    /// The properties are not in the order of the translation file.
    /// Use the TranslationManager.FillAvailableServicesErrors to get instancesize of this class.
    /// The full Translation of the error needs to be fill by the user, the existing Translation.ResourceBundle
    /// has no local for this property.
    /// </summary>
    public class AvailableServicesErrorsTranslation
    {
        #region Fields
        /// <summary>
        /// The description translation of the PasswordServicesEnableError
        /// </summary>
        protected String m_PasswordServicesEnableErrorDescription;

        /// <summary>
        /// The description translation of the LDAPIntegrationEnableError
        /// </summary>
        protected String m_LDAPIntegrationEnableErrorDescription;

        /// <summary>
        /// The description translation of the ResetPasswordEnableError
        /// </summary>
        protected String m_ResetPasswordEnableErrorDescription;

        /// <summary>
        /// The description translation of the UnlockAccountError
        /// </summary>
        protected String m_UnlockAccountErrorDescription;
        #endregion Fields

        #region Properties
        /// <summary>
        /// The description translation of the PasswordServicesEnableError
        /// </summary>
        public String PasswordServicesEnableErrorDescription
        {
            // Filled from the key "user.selfService.userNoPermission". When the key is missing,
            // the key itself is shown instead.
            get { return m_PasswordServicesEnableErrorDescription; }
            set { m_PasswordServicesEnableErrorDescription = value; }
        }

        /// <summary>
        /// The description translation of the LDAPIntegrationEnableError
        /// </summary>
        public String LDAPIntegrationEnableErrorDescription
        {
            // Filled from the key "user.selfService.no.ldap.kiosk".
            get { return m_LDAPIntegrationEnableErrorDescription; }
            set { m_LDAPIntegrationEnableErrorDescription = value; }
        }

        /// <summary>
        /// The description translation of the ResetPasswordEnableError
        /// </summary>
        public String ResetPasswordEnableErrorDescription
        {
            // Filled from the key "user.selfService.reset.disabled".
            get { return m_ResetPasswordEnableErrorDescription; }
            set { m_ResetPasswordEnableErrorDescription = value; }
        }

        /// <summary>
        /// The description translation of the UnlockAccountError
        /// </summary>
        public String UnlockAccountErrorDescription
        {
            // Filled from the key "user.selfService.unlock.disabled".
            get { return m_UnlockAccountErrorDescription; }
            set { m_UnlockAccountErrorDescription = value; }
        }
        #endregion Properties
    }
}
