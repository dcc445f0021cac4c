/*
 * Holds the texts and data for the verification step with security questions and a captcha.
 * FillUserVerifyFrom creates this object when it is missing and fills the description and the four
 * captcha and answer texts. Questions and IsCaptchaEnabled are not filled by TranslationManager.
 */
using System;
using FenbeRex.SAInfrastructure.PasswordServicesWizard.Communication;

namespace FenbeRex.SessionUtilities.PasswordServicesWizard.Translations
{
    class UserVerifyFromTranslation
    {

        #region Fields
        // Description
        private String m_DescriptionTranslation;

        // The questions
        private SecurityQuestion[] m_Questions;

        // Captcha Enabled
        private Boolean m_IsCaptchaEnabled;

        // Captcha
        private String m_CaptchaTranslation;

        // Captcha Error
        private String m_CaptchaErrorTranslation;

        // Captcha Empty
        private String m_CaptchaEmptyTranslation;

        // Questions Empty
        private String m_QuestionsEmptyTranslation;
        #endregion Fields

        #region Properties

        // Description
        public String DescriptionTranslation
        {
            // Built as "user name, title": for reset with UserNameValue "user1" the result is
            // "user1, " followed by the text of "endUserPortal.step.2.title.1". Unlock uses
            // "title.2", and any other service type leaves the value unchanged.
            get { return m_DescriptionTranslation; }
            set { m_DescriptionTranslation = value; }
        }

        // The questions
        public SecurityQuestion[] Questions 
        {
            get { return m_Questions; }
            set { m_Questions = value; }
        }

        // Captcha Enabled
        public Boolean IsCaptchaEnabled 
        {
            get { return m_IsCaptchaEnabled; }
            set { m_IsCaptchaEnabled = value; }
        }

        // Captcha
        public String CaptchaTranslation
        {
            // Filled from the same key "endUserPortal.capcha.missing" as CaptchaEmptyTranslation,
            // so both hold the same text.
            get { return m_CaptchaTranslation; }
            set { m_CaptchaTranslation = value; }
        }

        // Captcha Error
        public String CaptchaErrorTranslation
        {
            get { return m_CaptchaErrorTranslation; }
            set { m_CaptchaErrorTranslation = value; }
        }

        // Captcha Empty
        public String CaptchaEmptyTranslation
        {
            get { return m_CaptchaEmptyTranslation; }
            set { m_CaptchaEmptyTranslation = value; }
        }

        // Questions Empty
        public String QuestionsEmptyTranslation
        {
            // Filled from the key "endUserPortal.type.answer".
            get { return m_QuestionsEmptyTranslation; }
            set { m_QuestionsEmptyTranslation = value; }
        }

        #endregion Properties
    }
}
