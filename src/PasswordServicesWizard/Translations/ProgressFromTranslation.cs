using System;
using System.Linq;
using System.Drawing;
using FenbeRex.SessionUtilities.PasswordServicesWizard.Communication;

namespace FenbeRex.SessionUtilities.PasswordServicesWizard.Translations
{
    /// <summary>
    /// Holds the wizard progress header state for one service run: the item type, the current step,
    /// the step count, and the layout direction.
    /// </summary>
    class ProgressFromTranslation
    {
        #region Fields
        // This member will determine the header picture in the title area,
        // there are two option unlock and reset password
        protected ePasswordServiceItemType m_ePasswordServiceItemType;
        // This member will determine string that will be the title header of the
        // step
        protected String m_szTranslationHeader;
        // This member willdetermine string that will be the translation information
        // of the step.
        protected String m_szTranslationHeaderInformation;
        // This member will determin the Header Icon of the step.
        protected Image m_Icone;
        // This data member will set which step need to display.
        protected int m_CurrentSetp;
        // This data member will determen how many steps there are to this service
        // selection.
        protected int m_MaxSetep;
        // The m_RTL defined if the framework will draw the from as RTL 
        // (Right To Left Language as Hebrew,  Arabic etc.).
        protected Boolean m_RTL;

        /// <summary>
        /// Label text for the step indicator. TranslationManager fills it from the key
        /// "endUserPortal.step".
        /// </summary>
        protected String m_SetpTranslation;



        #endregion Fields


        #region Functions

        /// <summary>
        /// This function calculate the max setps from security questions and user
        /// identification.
        /// </summary>
        /// <param name="a_pAvailableServicesData">The return AvailableServices</param>
        /// <returns> bool - true for success, otherwise false. The max steps will be:
        ///                  Unlock account: 3
        ///                  Reset password: 3 if the user self services are disabled, otherwise 4</returns>
        public Boolean CalculateMaxSetps(AvailableServicesData a_pAvailableServicesData)
        {
            // PasswordServiceItemType must be set before this is called. The step count depends on
            // it.
            SAInfrastructure.UnmanagedInterface.Log4cplus.DEBUG_LogMessage("Enter");
            bool bReturnValue = true;

            try
            {
                
                // Calling this always restarts progress at step 1.
                m_CurrentSetp = 1;
                // Unlock from the server.
                if (m_ePasswordServiceItemType == ePasswordServiceItemType.unlock)
                {
                    m_MaxSetep = 3;
                }
                // In case of reset password.
                else if (
                    m_ePasswordServiceItemType == ePasswordServiceItemType.reset &&
                    !(a_pAvailableServicesData.AvailableServices.enableUserSelfServices))
                {
                    m_MaxSetep = 3;
                }
                // The other two steps.
                else
                {
                    // This path is reached for reset with self services enabled, or for any type
                    // other than unlock or reset.
                    m_MaxSetep = 4;
                }
            }
            catch (Exception pException)
            {
                SAInfrastructure.UnmanagedInterface.Log4cplus.ERROR_LogMessage(String.Format("Error:  Exception Occurred, System error {0}, System Description {1}", System.Runtime.InteropServices.Marshal.GetLastWin32Error(), pException.Message));
                bReturnValue = false;
            }

            SAInfrastructure.UnmanagedInterface.Log4cplus.DEBUG_LogMessage("Leave");
            return bReturnValue;
        }


        #endregion Functions

        #region Properties

        // This member will determine the header picture in the title area,
        // there are two option unlock and reset password
        public ePasswordServiceItemType PasswordServiceItemType
        {
            get { return m_ePasswordServiceItemType; }
            set { m_ePasswordServiceItemType = value; }
        }
        // This member will determine string that will be the title header of the
        // step
        public String  TranslationHeader
        {
                get { return m_szTranslationHeader; }
                set { m_szTranslationHeader = value; }       
        }
        // This member willdetermine string that will be the translation information
        // of the step.
        public String TranslationHeaderInformation
        {
            get { return m_szTranslationHeaderInformation; }
            set { m_szTranslationHeaderInformation = value; }       
        }
        // This member will determin the Header Icon of the step.
        public Image Icone
        {
            get { return m_Icone; }
            set { m_Icone = value; }       
        }
        // This data member will set which step need to display.
        public int CurrentSetp
        {
            get { return m_CurrentSetp; }
            set { m_CurrentSetp = value; }
        }
        // This data member will determen how many steps there are to this service
        // selection.
        public int MaxSetep
        {
            get { return m_MaxSetep; }
            set { m_MaxSetep = value; }
        }
        // The m_RTL defined if the framework will draw the from as RTL 
        // (Right To Left Language as Hebrew,  Arabic etc.).
        public Boolean RTL
        {
            get { return m_RTL; }
            set { m_RTL = value; }
        }

        public String StepTranslation
        {
            get { return m_SetpTranslation; }
            set { m_SetpTranslation = value; }
        }

        #endregion  Properties
    }
}
