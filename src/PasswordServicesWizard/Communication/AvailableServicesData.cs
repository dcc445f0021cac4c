using System.Linq;

namespace FenbeRex.SessionUtilities.PasswordServicesWizard.Communication
{
    /// <summary>
    /// This class will encompass all the available services data.
    /// </summary>
    public class AvailableServicesData
    {
        #region Data Members

        // This class encompass all of the data that send from the server.
        private AvailableServices m_pAvailableServices;

        // This class encompass all the translation error of the available services data.
        private AvailableServicesErrorsTranslation m_pAvailableServicesErrorsTranslation;
        #endregion Data Members

        #region Properties

        /// <summary>
        /// In this class will return all of the available services to the agent wizard.
        /// </summary>
        public AvailableServices AvailableServices
        {
            // CalculateMaxSetps requires this to be non-null for reset.
            get { return m_pAvailableServices; }
            set {m_pAvailableServices = value;}
        }

        /// <summary>
        /// Return all available translation to the available services data.
        /// </summary>
        public AvailableServicesErrorsTranslation AvailableServicesErrorsTranslation
        {
            // TranslationManager.FillAvailableServicesErrors always replaces this with a new
            // instance.
            get { return m_pAvailableServicesErrorsTranslation; }
            set { m_pAvailableServicesErrorsTranslation = value; }
        }

        #endregion Properties
    }
}
