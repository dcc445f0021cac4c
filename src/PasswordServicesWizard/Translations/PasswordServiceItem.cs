/*
 * Holds the header text, information text and service type for one password service entry, exposed
 * through get/set properties.
 */
using FenbeRex.SessionUtilities.PasswordServicesWizard.Communication;

namespace FenbeRex.SessionUtilities.PasswordServicesWizard.Translations
{
    class PasswordServiceItem
    {
        #region Members

        /// <summary>
        /// Unlike the two text fields this one is private, so subclasses reach it only through
        /// PasswordServiceItemType.
        /// </summary>
        ePasswordServiceItemType        m_ePasswordServiceItemType;
        protected string                m_Header;
        protected string                m_Information;

        #endregion

        #region Members Access

        public string Header
        {
            get { return m_Header; }
            set{ m_Header = value; }
        }
        public string Information
        {
            get { return m_Information; }
            set { m_Information = value; }
        }
        public ePasswordServiceItemType PasswordServiceItemType
        {
            get { return m_ePasswordServiceItemType; }
            set { m_ePasswordServiceItemType = value; }
        }

        #endregion
    }
}
