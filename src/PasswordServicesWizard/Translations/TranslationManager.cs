using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Runtime.InteropServices;
using FenbeRex.SessionUtilities.PasswordServicesWizard.Communication;


namespace FenbeRex.SessionUtilities.PasswordServicesWizard.Translations
{
    /// <summary>
    /// Holds the texts and layout direction for the first wizard screen, where the user picks reset
    /// password or unlock account. Every member starts null or false until
    /// TranslationManager.GetMenuFromTranslation fills it.
    /// </summary>
    class MenuFromTranslation
    {
     
        #region Fields
        //Will be determined by the selected language of the customer in the administrator area under the
        //RTL - a boolean field in true if the language is right-to-left representation, otherwise false
        protected bool m_bRTL;
        // This text will appear in the title top of the menu
        protected String m_MainMenuHeader;
        /// <summary>
        /// Body text shown under the menu header, read from the key "endUserPortal.uss.header".
        /// </summary>
        protected String m_MainMenuInformation;
        // This option is only available if the unlock account.
        private PasswordServiceItem m_UnlockAccountItem;
        // This option is only available if the password reset is enabled.
        private PasswordServiceItem m_ResetPasswordItem;
        #endregion Fields

        #region Properties
        //Will be determined by the selected language of the customer in the administrator area under the
        //RTL - a boolean field in true if the language is right-to-left representation, otherwise false
        public bool RTL
        {
            get { return m_bRTL; }
            set { m_bRTL = value; }
        }

        // This text will appear in the title top of the menu
        public String MainMenuHeader
        {
            get { return m_MainMenuHeader; }
            set { m_MainMenuHeader = value; }
        }
        public String MainMenuInformation
        {
            get { return m_MainMenuInformation; }
            set { m_MainMenuInformation = value; }
        }
        // This option is only available if the unlock account.
        public PasswordServiceItem UnlockAccountItem
        {
            get { return m_UnlockAccountItem; }
            set {m_UnlockAccountItem = value;}
        }
        // This option is only available if the password reset is enabled.
        public PasswordServiceItem ResetPasswordItem
        {
            get { return m_ResetPasswordItem; }
            set { m_ResetPasswordItem = value; }
        }
        #endregion Properties
    }


    /// <summary>
    /// The purpose of this class will get the values of the resource file translate the
    /// wizard to the desired language.
    /// </summary>
    class TranslationManager
    {

        #region Fields
        // This dictionary has all of the values to translate from the resource and from the customer
        protected Dictionary<String, String> m_TranslationDictionary;
        #endregion Fields

        #region Properties
        /// <summary>
        /// Set only by PrepareTranslations, so it stays false until that has run.
        /// </summary>
        private Boolean m_bRTL;

        // True if the translation language is right-to-left, otherwise false.
        public Boolean RTL
        {
            get { return m_bRTL; }
            set { m_bRTL = value; }
        }
        #endregion Properties

        #region Functions

        /// <summary>
        /// The Init will initiate the translation from the resource bundle file.
        /// </summary>
        /// <param name="a_TranslationDictionary">Return the dictionary of the translation from the resource bundle file.</param>
        /// <returns>Return true for success, otherwise false.</returns>
        public Boolean Init(ref Dictionary<String, String> a_TranslationDictionary)
        {
            // Init fills the dictionary from the resource's key=value lines; a line without "="
            // is a key with an empty value. The caller may replace the values before
            // PrepareTranslations runs.
            SAInfrastructure.UnmanagedInterface.Log4cplus.DEBUG_LogMessage("Enter");

            Boolean bReturnValue = true;

            StringReader pStringReader = null;
            String szLineToReadFromResourcePropertiesFile = null;

            // A repeated key takes the value of its last line.
            try
            {
                // Set the resource, add all of the parameters values from the resource
                // and prepare it for the locals translation.
                a_TranslationDictionary = new Dictionary<String, String>();

                // The using block disposes the reader on both success and failure.
                using (pStringReader = new StringReader(Properties.Resources.ResourceBundle))
                {
                    do
                    {
                        // ReadLine returns null at the end of the text, which ends the loop. An
                        // empty line is still added as the key String.Empty.
                        szLineToReadFromResourcePropertiesFile = pStringReader.ReadLine();

                        if (szLineToReadFromResourcePropertiesFile != null)
                        {
                            // A line such as "cancel=Cancel" gives the key "cancel" and the
                            // value "Cancel"; the value may itself hold "=".
                            String[] arrKeyAndValue = szLineToReadFromResourcePropertiesFile.Split(new Char[] { '=' }, 2);
                            a_TranslationDictionary[arrKeyAndValue[0].Trim()] = (arrKeyAndValue.Length > 1) ? arrKeyAndValue[1].Trim() : String.Empty;
                        }
                    } while (szLineToReadFromResourcePropertiesFile != null);
                }
            }
            catch (Exception pException)
            {
                // Marshal.GetLastWin32Error reports the last native error code, which may have
                // nothing to do with this managed exception.
                SAInfrastructure.UnmanagedInterface.Log4cplus.ERROR_LogMessage(String.Format("Error:  Exception Occurred, System error {0}, System Description {1}", Marshal.GetLastWin32Error(), pException.Message));
                bReturnValue = false;
            }

            SAInfrastructure.UnmanagedInterface.Log4cplus.DEBUG_LogMessage("Leave");
            return bReturnValue;
        }

        /// <summary>
        /// The PrepareTranslations will rewrite the translation resource to match the
        /// locals language and replace the resource with the translation resource 
        /// for prepare to the client to use.
        /// </summary>
        /// <param name="a_TranslationDictionary">The local Translations dictionary.</param>
        /// <returns>Return true for success, otherwise false.</returns>
        public Boolean PrepareTranslations(Dictionary<String, String> a_TranslationDictionary)
        {
            // The dictionary is used by reference, not copied, so the line breaking below also
            // changes the caller's dictionary.
            SAInfrastructure.UnmanagedInterface.Log4cplus.DEBUG_LogMessage("Enter");

            Boolean bReturnValue = true;

            // A null argument throws inside the try, and the method returns false with m_bRTL
            // unchanged.
            try
            {
                // Copying the Parameter for usage
                m_TranslationDictionary = a_TranslationDictionary;
                
                // Check if RTL or not.
                if (a_TranslationDictionary.ContainsKey("dir") && (a_TranslationDictionary["dir"] == "RTL"))
                {
                    // The check is case-sensitive, so only the exact value "RTL" turns on
                    // right-to-left. A missing "dir" key means left-to-right.
                    m_bRTL = true;
                }
                else
                {
                    m_bRTL = false;
                }

                // Copy the string keys into an array
                String[] szKeysArray = new String[m_TranslationDictionary.Keys.Count];
                // The keys are copied to an array first because setting a value while enumerating
                // Keys would invalidate the enumerator.
                m_TranslationDictionary.Keys.CopyTo(szKeysArray, 0);

                for (int nIndex = 0; nIndex < szKeysArray.Length; nIndex++)
                {
                    String szTranslationToBreakLines = m_TranslationDictionary[szKeysArray[nIndex]];
                    String szTranslationOutputString = null;

                    // This will break the lines of the translation
                    SAAgentCommon.ManagedToolLib.BreakLinesInString(szTranslationToBreakLines, ref szTranslationOutputString);

                    // The value is replaced with the output of BreakLinesInString. If that call
                    // throws partway through, earlier entries stay converted and later ones do
                    // not.
                    m_TranslationDictionary[szKeysArray[nIndex]] = szTranslationOutputString;
                }
            }
            catch (Exception pException)
            {
                SAInfrastructure.UnmanagedInterface.Log4cplus.ERROR_LogMessage(String.Format("Error:  Exception Occurred, System error {0}, System Description {1}", Marshal.GetLastWin32Error(), pException.Message));
                bReturnValue = false;
            }

            SAInfrastructure.UnmanagedInterface.Log4cplus.DEBUG_LogMessage("Leave");
            return bReturnValue;
        }

        /// <summary>
        /// This method will receive a key and return the translation for this key.
        /// </summary>
        /// <param name="a_Key">The key for the translation</param>
        /// <returns>If exist return the string that match the key, otherwise will
        /// return the key.</returns>
        protected String GetTranslationByKey(String a_Key)
        {
            // A missing key returns the key itself, so an untranslated text shows its key on
            // screen rather than being blank. For example, "cancel" shows "cancel".
            SAInfrastructure.UnmanagedInterface.Log4cplus.DEBUG_LogMessage("Enter");
            String szReturnValue = null;

            try
            {
                // If PrepareTranslations was never called, m_TranslationDictionary is null. The
                // exception is caught and the key is returned.
                if ( m_TranslationDictionary.ContainsKey(a_Key))
                {
                    szReturnValue = m_TranslationDictionary[a_Key];
                }
                else
                {
                    szReturnValue = a_Key;
                }
            }
            catch (Exception pException)
            {
                SAInfrastructure.UnmanagedInterface.Log4cplus.ERROR_LogMessage(String.Format("Error:  Exception Occurred, System error {0}, System Description {1}", Marshal.GetLastWin32Error(), pException.Message));
                szReturnValue = a_Key;
            }

            SAInfrastructure.UnmanagedInterface.Log4cplus.DEBUG_LogMessage("Leave");
            return szReturnValue;
        }

        /// <summary>
        /// This method will fill the parameters for the menu form translation all of the 
        /// parameters that acquired from the dictionary key and return value for the translation.
        /// Note:
        /// Not all of the translation used for the menu translation, only relevant.
        /// </summary>
        /// <param name="a_pMenuFromTranslation">The memu form translation to fill</param>
        /// <returns>Return true for success, otherwise false.</returns>
        public Boolean GetMenuFromTranslation(ref MenuFromTranslation a_pMenuFromTranslation)
        {
            // The ref argument is always replaced with a new object, so any instance the caller
            // passed in is discarded.
            SAInfrastructure.UnmanagedInterface.Log4cplus.DEBUG_LogMessage("Enter");
            Boolean bReturnValue = true;

            try
            {
                // Add the menu form translation
                a_pMenuFromTranslation = new MenuFromTranslation();

                a_pMenuFromTranslation.MainMenuHeader = GetTranslationByKey("endUserPortal.uss.welcome");
                a_pMenuFromTranslation.MainMenuInformation = GetTranslationByKey("endUserPortal.uss.header");
                
                // Reset password
                a_pMenuFromTranslation.ResetPasswordItem = new PasswordServiceItem();
                // Reset password item
                a_pMenuFromTranslation.ResetPasswordItem.PasswordServiceItemType = ePasswordServiceItemType.reset;
                // Header
                a_pMenuFromTranslation.ResetPasswordItem.Header = GetTranslationByKey("endUserPortal.resetPassword");
                // Information
                a_pMenuFromTranslation.ResetPasswordItem.Information = GetTranslationByKey("endUserPortal.resetPasswordexplanation");

                // Unlock Account
                a_pMenuFromTranslation.UnlockAccountItem = new PasswordServiceItem();
                // Unlock Account item
                a_pMenuFromTranslation.UnlockAccountItem.PasswordServiceItemType = ePasswordServiceItemType.unlock;
                // Header
                a_pMenuFromTranslation.UnlockAccountItem.Header = GetTranslationByKey("endUserPortal.unlockAccount");
                // Information
                a_pMenuFromTranslation.UnlockAccountItem.Information = GetTranslationByKey("endUserPortal.unlockAccountexplanation");


                // This is for the language selection
                a_pMenuFromTranslation.RTL = m_bRTL;
            }
            catch (Exception pException)
            {
                SAInfrastructure.UnmanagedInterface.Log4cplus.ERROR_LogMessage(String.Format("Error:  Exception Occurred, System error {0}, System Description {1}", Marshal.GetLastWin32Error(), pException.Message));
                bReturnValue = false;
            }

            SAInfrastructure.UnmanagedInterface.Log4cplus.DEBUG_LogMessage("Leave");
            return bReturnValue;
        }

        /// <summary>
        /// This method will fill all of the available service errors translation from
        /// the locals.
        /// </summary>
        /// <param name="a_pAvailableServicesDat">The class that need fill with the errors translation.</param>
        /// <returns>Return true for success, otherwise false.</returns>
        public Boolean FillAvailableServicesErrors(ref AvailableServicesData a_pAvailableServicesDat)
        {
            // The ref argument lets a null input come back as a new AvailableServicesData. Any
            // existing errors translation is always replaced.
            SAInfrastructure.UnmanagedInterface.Log4cplus.DEBUG_LogMessage("Enter");
            Boolean bReturnValue = true;

            try
            {
                // This is not supposed to happen, but the function will work if this class isn't allocated.
                if (a_pAvailableServicesDat == null)
                {
                    a_pAvailableServicesDat = new AvailableServicesData();
                }

                // Create the errors translation.
                a_pAvailableServicesDat.AvailableServicesErrorsTranslation = new AvailableServicesErrorsTranslation();

                // Add the translation of the errors.
                a_pAvailableServicesDat.AvailableServicesErrorsTranslation.LDAPIntegrationEnableErrorDescription = GetTranslationByKey("user.selfService.no.ldap.kiosk");
                // The key names do not match the property names one to one. This property takes
                // "userNoPermission".
                a_pAvailableServicesDat.AvailableServicesErrorsTranslation.PasswordServicesEnableErrorDescription = GetTranslationByKey("user.selfService.userNoPermission");
                a_pAvailableServicesDat.AvailableServicesErrorsTranslation.ResetPasswordEnableErrorDescription = GetTranslationByKey("user.selfService.reset.disabled");
                a_pAvailableServicesDat.AvailableServicesErrorsTranslation.UnlockAccountErrorDescription = GetTranslationByKey("user.selfService.unlock.disabled");
            }
            catch (Exception pException)
            {
                SAInfrastructure.UnmanagedInterface.Log4cplus.ERROR_LogMessage(String.Format("Error:  Exception Occurred, System error {0}, System Description {1}", Marshal.GetLastWin32Error(), pException.Message));
                bReturnValue = false;
            }

            SAInfrastructure.UnmanagedInterface.Log4cplus.DEBUG_LogMessage("Leave");
            return bReturnValue;
        }

        /// <summary>
        /// This method will fill the UserIdentificationFromTranslation data member of the class
        /// StepFreamFromTranslation, the progress translation and the buttons translation.
        /// </summary>
        /// <param name="a_pStepFreamFromTranslation">The StepFreamFromTranslation the end data member that
        /// has to be fill will used UserIdentificationFromTranslation.</param>
        /// <returns>Return true for success, otherwise false.</returns>
        public Boolean FillUserIdentificationFrom(ref StepFreamFromTranslation a_pStepFreamFromTranslation)
        {
            // Preconditions are that ProgressFromTranslation and IdentificationFromTranslation are
            // not null. If either is null, the exception is caught and the method returns false.
            SAInfrastructure.UnmanagedInterface.Log4cplus.DEBUG_LogMessage("Enter");
            Boolean bReturnValue = true;

            try
            {
                // The translation Information has different locals depend of the
                // PasswordServiceItemType, from the step 1
                ePasswordServiceItemType eItemType = a_pStepFreamFromTranslation.ProgressFromTranslation.PasswordServiceItemType;
                // If the item type is neither unlock nor reset, the step 1 title is left
                // unchanged.
                switch (eItemType)
                {
                    case ePasswordServiceItemType.unlock:
                        // Header information for step 1
                        a_pStepFreamFromTranslation.IdentificationFromTranslation.IdentificationdentInformationTranslation = GetTranslationByKey("endUserPortal.step.1.title.3");
                        break;
                    case ePasswordServiceItemType.reset:
                        // Header information for step 1
                        a_pStepFreamFromTranslation.IdentificationFromTranslation.IdentificationdentInformationTranslation = GetTranslationByKey("endUserPortal.step.1.title.1");
                        break;

                }

                // In any case the ProgressFromTranslation will be RTL from the TranslationDictionary.
                a_pStepFreamFromTranslation.ProgressFromTranslation.RTL = m_bRTL;
                // Keep this after the RTL copy. An exception in the switch above skips both, and
                // nothing writes the progress RTL flag first.
                a_pStepFreamFromTranslation.ProgressFromTranslation.StepTranslation = GetTranslationByKey("endUserPortal.step");

                // The locals information
                a_pStepFreamFromTranslation.IdentificationFromTranslation.TranslationHeaderInformation = GetTranslationByKey("endUserPortal.step.1.name.and.domain");

                // Text's
                // User Name Text 
                a_pStepFreamFromTranslation.IdentificationFromTranslation.UserNameTranslation = GetTranslationByKey("user.selfService.action.step.1.username");
                // Domain Text
                a_pStepFreamFromTranslation.IdentificationFromTranslation.DomainTranslation = GetTranslationByKey("user.selfService.action.step.1.domain");

                // Error Messages
                a_pStepFreamFromTranslation.IdentificationFromTranslation.UserNameEmptyTranslation = GetTranslationByKey("user.selfService.action.insertUsername");

                // Cancel Button
                a_pStepFreamFromTranslation.CancelTranslation = GetTranslationByKey("cancel");

                // Continue Button
                a_pStepFreamFromTranslation.ContinueTranslation = GetTranslationByKey("user.selfService.action.continue");
            }
            catch (Exception pException)
            {
                SAInfrastructure.UnmanagedInterface.Log4cplus.ERROR_LogMessage(String.Format("Error:  Exception Occurred, System error {0}, System Description {1}", Marshal.GetLastWin32Error(), pException.Message));
                bReturnValue = false;
            }

            SAInfrastructure.UnmanagedInterface.Log4cplus.DEBUG_LogMessage("Leave");
            return bReturnValue;
        }

        /// <summary>
        /// This method will fill the UserVerifyFromTranslation data member of the class
        /// StepFreamFromTranslation.
        /// </summary>
        /// <param name="a_pStepFreamFromTranslation">The StepFreamFromTranslation the end data member that
        /// has to be fill will used UserVerifyFromTranslation.</param>
        /// <returns>Return true for success, otherwise false.</returns>
        public Boolean FillUserVerifyFrom(ref StepFreamFromTranslation a_pStepFreamFromTranslation)
        {
            // Only UserVerifyFromTranslation is created here when it is missing.
            // ProgressFromTranslation and IdentificationFromTranslation must already exist.
            SAInfrastructure.UnmanagedInterface.Log4cplus.DEBUG_LogMessage("Enter");
            Boolean bReturnValue = true;

            try
            {

                // Make sure that the UserVerifyFromTranslation is created
                if (a_pStepFreamFromTranslation.UserVerifyFromTranslation == null)
                {
                    a_pStepFreamFromTranslation.UserVerifyFromTranslation = new UserVerifyFromTranslation();
                }

                // The translation Information has different locals depend of the
                // PasswordServiceItemType, from the step 2
                ePasswordServiceItemType eItemType = a_pStepFreamFromTranslation.ProgressFromTranslation.PasswordServiceItemType;
                // The title puts the entered user name in front. For example, user "jsmith" gives
                // "jsmith, " followed by the translated title. A null user name gives ", "
                // followed by the title.
                switch (eItemType)
                {
                    case ePasswordServiceItemType.unlock:
                        // Header information for step 2, title
                        a_pStepFreamFromTranslation.UserVerifyFromTranslation.DescriptionTranslation = String.Format("{0}, {1}",
                            a_pStepFreamFromTranslation.IdentificationFromTranslation.UserNameValue,
                            GetTranslationByKey("endUserPortal.step.2.title.2"));
                        break;
                    case ePasswordServiceItemType.reset:
                        // Header information for step 2, title
                        a_pStepFreamFromTranslation.UserVerifyFromTranslation.DescriptionTranslation = String.Format("{0}, {1}",
                            a_pStepFreamFromTranslation.IdentificationFromTranslation.UserNameValue,
                            GetTranslationByKey("endUserPortal.step.2.title.1"));
                        break;

                }

                // Add the translation for the captcha missing error
                a_pStepFreamFromTranslation.UserVerifyFromTranslation.CaptchaTranslation = GetTranslationByKey("endUserPortal.capcha.missing");

                // Captcha error translation.
                a_pStepFreamFromTranslation.UserVerifyFromTranslation.CaptchaErrorTranslation = GetTranslationByKey("user.selfService.action.step.2.error.2");


                // Error Messages
                // For the captcha empty text
                a_pStepFreamFromTranslation.UserVerifyFromTranslation.CaptchaEmptyTranslation =
                    GetTranslationByKey("endUserPortal.capcha.missing");

                // For the answers empty text
                a_pStepFreamFromTranslation.UserVerifyFromTranslation.QuestionsEmptyTranslation = 
                    GetTranslationByKey("endUserPortal.type.answer");
            }
            catch (Exception pException)
            {
                SAInfrastructure.UnmanagedInterface.Log4cplus.ERROR_LogMessage(String.Format("Error:  Exception Occurred, System error {0}, System Description {1}", Marshal.GetLastWin32Error(), pException.Message));
                bReturnValue = false;
            }

            SAInfrastructure.UnmanagedInterface.Log4cplus.DEBUG_LogMessage("Leave");
            return bReturnValue;
        }
        
        /// <summary>
        /// This method will fill the RestPasswordFrom data member of the class
        /// StepFreamFromTranslation.
        /// </summary>
        /// <param name="a_pStepFreamFromTranslation">The StepFreamFromTranslation the end data member that
        /// has to be fill will used ResetPasswordFromTranslation.</param>
        /// <returns>Return true for success, otherwise false.</returns>
        public Boolean FillRestPasswordFrom(ref StepFreamFromTranslation a_pStepFreamFromTranslation)
        {
            // ResetPasswordFromTranslation must already be set. Nothing creates it here, so a null
            // value makes the method return false.
            SAInfrastructure.UnmanagedInterface.Log4cplus.DEBUG_LogMessage("Enter");
            Boolean bReturnValue = true;

            try
            {
                // These are label texts only. The scheme and NewPassWordValue are not touched.
                a_pStepFreamFromTranslation.ResetPasswordFromTranslation.DescriptionTranslation = GetTranslationByKey("endUserPortal.new.password.enter");

                a_pStepFreamFromTranslation.ResetPasswordFromTranslation.NewPasswordTranslation = GetTranslationByKey("endUserPortal.new.password");

                a_pStepFreamFromTranslation.ResetPasswordFromTranslation.ConfirmNewPasswordTranslation = GetTranslationByKey("endUserPortal.new.password.confirm");

                a_pStepFreamFromTranslation.ResetPasswordFromTranslation.SchemeHeaderTranslation = GetTranslationByKey("endUserPortal.domain.requirements");

                a_pStepFreamFromTranslation.ResetPasswordFromTranslation.SchemeDescriptionTranslation = GetTranslationByKey("endUserPortal.validate.policy");

                a_pStepFreamFromTranslation.ResetPasswordFromTranslation.OldPasswordsCannotReusedTranslation = GetTranslationByKey("endUserPortal.password.history");

                a_pStepFreamFromTranslation.ResetPasswordFromTranslation.PasswordComplexityTranslation = GetTranslationByKey("endUserPortal.password.complexity");

                a_pStepFreamFromTranslation.ResetPasswordFromTranslation.PasswordMinimumLengthTranslation = GetTranslationByKey("endUserPortal.password.min.length");

                a_pStepFreamFromTranslation.ResetPasswordFromTranslation.PasswordMatchesConfirmTranslation = GetTranslationByKey("endUserPortal.password.match");

            }
            catch (Exception pException)
            {
                SAInfrastructure.UnmanagedInterface.Log4cplus.ERROR_LogMessage(String.Format("Error:  Exception Occurred, System error {0}, System Description {1}", Marshal.GetLastWin32Error(), pException.Message));
                bReturnValue = false;
            }

            SAInfrastructure.UnmanagedInterface.Log4cplus.DEBUG_LogMessage("Leave");
            return bReturnValue;
        }
        #endregion Functions


    }
}
