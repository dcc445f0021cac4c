using System;

namespace FenbeRex.SessionUtilities.PasswordServicesWizard.Communication
{
    /// <summary>
    /// The available services\control class
    /// </summary>
    public class AvailableServices
    {
        #region Fields

        /// <summary>
        /// The customer decide to active the password services in the customer.
        /// administrator area
        /// </summary>
        protected Boolean m_bPasswordServicesEnable;

        /// <summary>
        /// The agent will check first if the customer is happy to spend more money
        /// and need to be activated by FenbeRex
        /// </summary>
        protected Boolean m_bLDAPIntegrationEnable;

        /// <summary>
        /// Determine if the agent can see the unlock account option in the wizard
        /// </summary>
        protected Boolean m_bUnlockAccountEnable;

        /// <summary>
        /// Determine if the agent can see the reset password option in the wizard
        /// </summary>
        protected Boolean m_bResetPasswordEnable;
        /// <summary>
        /// Determine if the user can see the reset password option in the wizard
        /// </summary>
        protected Boolean m_UserResetPasswordEnable;



        #endregion Fields


        #region Properties
        /// <summary>
        ///  The customer decide to active the password services in the customer.
        ///  administrator area
        /// </summary>
        public Boolean enableUserSelfServices
        {
            // The property names follow the server field names, not the field names behind them.
            // This one reads m_bPasswordServicesEnable.
            get { return m_bPasswordServicesEnable; }
            // CalculateMaxSetps reads this property. A false value cuts the reset flow from 4
            // steps to 3.
            set {m_bPasswordServicesEnable = value;}
        }

        /// <summary>
        /// The agent will check first if the customer is happy to spend more money
        /// and need to be activated by FenbeRex
        /// </summary>
        public Boolean enableLdapSupport
        {
            // Reads m_bLDAPIntegrationEnable.
            get { return m_bLDAPIntegrationEnable; }
            set {m_bLDAPIntegrationEnable = value;}
        }

        /// <summary>
        /// Determine if the agent can see the unlock account option in the wizard
        /// </summary>
        public Boolean enableUnlockAccount
        {
            get { return m_bUnlockAccountEnable; }
            set { m_bUnlockAccountEnable = value;}
        }

        /// <summary>
        /// Determine if the agent can see the reset password option in the wizard
        /// </summary>
        public Boolean enableResetPassword
        {
            get { return m_bResetPasswordEnable; }
            set { m_bResetPasswordEnable = value;}
        }
        /// <summary>
        /// Determine if the user can see the reset password option in the wizard
        /// </summary>
        public Boolean enableUserReset
        {
            // This flag is separate from enableResetPassword. Neither is derived from the other.
            get { return m_UserResetPasswordEnable; }
            set { m_UserResetPasswordEnable = value;}
        }
        #endregion Properties
    }
}
