using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace FenbeRex.SessionUtilities.PasswordServicesWizard.Translations
{
    /// <summary>
    /// Holds the identification screen. It has the translated labels and the values the user
    /// entered, which later screens read.
    /// </summary>
    class UserIdentificationFromTranslation
    {
        #region Fields
        // This member willdetermine string that will be the translation information
        // of the step.
        protected String m_szTranslationHeaderInformation;

        // The identification information for the username and password step
        protected String m_IdentificationdentInformationTranslation;

        // User Name Text 
        protected String m_UserNameTranslation;

        // Domain Text
        protected String m_DomainTranslation;

        // Domains List
        protected String[] m_DomainsList;

        // Error Messages
        protected String m_UserNameEmptyTranslation;

        // User Name Value
        protected String m_UserNameValue;
        
        // Domain Value
        protected String m_DomainValue;

        #endregion Fields

        #region Properties

        // This member willdetermine string that will be the translation information
        // of the step.
        public String TranslationHeaderInformation
        {
            get { return m_szTranslationHeaderInformation; }
            set { m_szTranslationHeaderInformation = value; }
        }

        // The identification information for the username and password step
        public String IdentificationdentInformationTranslation
        {
            get { return m_IdentificationdentInformationTranslation; }
            set { m_IdentificationdentInformationTranslation = value; }
        }

        // User Name Text 
        public String UserNameTranslation
        {
            get { return m_UserNameTranslation; }
            set { m_UserNameTranslation = value; }
        }

        // Domain Text
        public String DomainTranslation
        {
            get { return m_DomainTranslation; }
            set { m_DomainTranslation = value; }
        }

        // Domains List
        public String[] DomainsList
        {
            // May be null. Nothing here fills it.
            get { return m_DomainsList; }
            set {m_DomainsList = value;}
        }

        // User Name Value
        public String UserNameValue
        {
            // FillUserVerifyFrom reads this value into the step 2 title, so it must be set before
            // that call.
            get { return m_UserNameValue; }
            set { m_UserNameValue = value; }
        }
        
        // Domain Value
        public String DomainValue
        {
            get { return m_DomainValue; }
            set { m_DomainValue = value; }
        }

        // Error Messages
        public String UserNameEmptyTranslation
        {
            get { return m_UserNameEmptyTranslation; }
            set { m_UserNameEmptyTranslation = value; }
        }
        #endregion Properties

    }
}
