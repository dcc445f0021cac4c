/*
 * Holds the text for the final success step; TranslationManager has no method that fills it.
 */
using System;

namespace FenbeRex.SessionUtilities.PasswordServicesWizard.Translations
{
    class SuccessFromTranslation
    {
        #region Fields
        protected String m_SuccessTranslation;
        #endregion Fields

        #region Properties

        public String SuccessTranslation
        {
            get { return m_SuccessTranslation; }
            set { m_SuccessTranslation = value; }
        }
        #endregion Properties

    }
}
