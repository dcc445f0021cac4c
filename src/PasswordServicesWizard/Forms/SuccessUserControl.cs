/*
 * Shows the final success message in the wizard frame. The frame loads this control and hides its
 * own buttons. RunNextStep always reports success, and SetErrorMode does nothing.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using FenbeRex.SessionUtilities.PasswordServicesWizard.Translations;

namespace FenbeRex.SessionUtilities.PasswordServicesWizard.Forms
{ 
    internal partial class SuccessUserControl : UserControl, IPasswordServicesForm
    {
        private PasswordServicesWizardManager m_pPasswordServicesWizardManager;
        private StepFreamFromTranslation m_pStepFreamFromTranslation;

        public SuccessUserControl()
        {
            InitializeComponent();
        }

        #region IPasswordServicesForm Members

        public void Init(PasswordServicesWizardManager a_pPasswordServicesWizardManager)
        {
            m_pPasswordServicesWizardManager = a_pPasswordServicesWizardManager;
        }

        public void SetStringsData(object a_pStringData)
        {
            // This must be called before the control loads, with SuccessFromTranslation set,
            // because the Load handler reads it.
            m_pStepFreamFromTranslation = (StepFreamFromTranslation)a_pStringData;
        }

        public void SetErrorMode(object a_pStringData, bool a_FatalError)
        {

        }

        public bool RunNextStep(object a_pStringData)
        {
            return true;
        }

        #endregion

        private void SuccessUserControl_Load(object sender, EventArgs e)
        {
            // Replaces the designer's placeholder text, font and colour with the translated
            // message in 14-point grey.
            m_SuccessLabel.Text = m_pStepFreamFromTranslation.SuccessFromTranslation.SuccessTranslation;
            m_SuccessLabel.Font = new Font("Microsoft Sans Serif", 14f, FontStyle.Regular);
            m_SuccessLabel.ForeColor = System.Drawing.Color.FromArgb(74, 74, 74);
        }
    }
}
