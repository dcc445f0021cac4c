using System;
using FenbeRex.SAInfrastructure.PasswordServicesWizard.Communication;

namespace FenbeRex.SessionUtilities.PasswordServicesWizard.Communication
{
    /// <summary>
    /// This class encompass all of the data needed to manage the flow, and the service.
    /// </summary>
    public class CommunicationObjectFlow
    {
        #region Fields

        // The password JSON object contain all of the needed data.
        protected PasswordServiceMainJsonObject m_pPasswordServiceMainJsonObject;

        // The type of service the agent has been selected.
        protected ePasswordServiceItemType m_ePasswordServiceItemType;

        // If the user is valid or not.
        protected Boolean m_bIsUserValid;

        // The last error for the wizard flow.
        protected ErrorObject m_LastError;

        // If the user has changed his password.
        protected Boolean m_IsPasswordWasReset;

        #endregion Fields

        #region Properties

        /// <summary>
        /// The class that contain the data to be send to the server.
        /// </summary>
        public PasswordServiceMainJsonObject PasswordServiceJsonObject
        {
            // Holds the data exchanged with the server for this flow.
            get { return m_pPasswordServiceMainJsonObject; }
            set { m_pPasswordServiceMainJsonObject = value; }
        }

        /// <summary>
        /// The type of service the agent has been selected.
        /// </summary>
        public ePasswordServiceItemType PasswordServiceItemType
        {
            // Selects the unlock or reset path for this run.
            get { return m_ePasswordServiceItemType; }
            set { m_ePasswordServiceItemType = value; }
        }

        /// <summary>
        /// If the user is valid or not.
        /// </summary>
        public Boolean IsUserValid
        {
            get { return m_bIsUserValid; }
            set { m_bIsUserValid = value; }
        }

        /// <summary>
        /// The last error for the wizard flow.
        /// </summary>
        public ErrorObject LastError
        {
            // May be null when no error has occurred.
            get { return m_LastError; }
            set {m_LastError = value;}
        }

        // If the user has changed his password.
        public Boolean IsPasswordWasReset
        {
            // Defaults to false until something sets it.
            get { return m_IsPasswordWasReset; }
            set { m_IsPasswordWasReset = value; }
        }
        #endregion Properties
    }
}
