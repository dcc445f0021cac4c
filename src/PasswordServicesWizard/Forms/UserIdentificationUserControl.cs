/*
 * Wizard step that collects a user name and a domain and passes them on for verification. Init
 * stores the manager. SetStringsData fills the labels and the domain list from the step object and
 * keeps that object. RunNextStep then writes the entered values into the same object and pushes it
 * to the manager as a user-verify command, so SetStringsData must run before RunNextStep.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using FenbeRex.SessionUtilities.PasswordServicesWizard.Translations;

namespace FenbeRex.SessionUtilities.PasswordServicesWizard.Forms
{
    internal partial class UserIdentificationUserControl : UserControl, IPasswordServicesForm
    {
        private PasswordServicesWizardManager m_pPasswordServicesWizardManager;

        private StepFreamFromTranslation m_pStepFreamFromTranslation;

        public UserIdentificationUserControl()
        {
            InitializeComponent();
        }

        public void Init(PasswordServicesWizardManager a_pPasswordServicesWizardManager)
        {
            m_pPasswordServicesWizardManager = a_pPasswordServicesWizardManager;
        }

        public void SetStringsData(object a_pStringData)
        {
            m_pStepFreamFromTranslation = (StepFreamFromTranslation)a_pStringData;
            // When no identification translations arrive, placeholder text is shown and an empty
            // translation object is created, so RunNextStep still has somewhere to store the user
            // name and domain.
            if (m_pStepFreamFromTranslation.IdentificationFromTranslation == null)
            {
                m_Description.Text = "This Test";
                m_Information.Text = "This Test";
                m_UserName.Text = "This Test";
                m_Domain.Text = "This Test";
                m_pStepFreamFromTranslation.IdentificationFromTranslation = new UserIdentificationFromTranslation();
            }
            else
            {
                m_Description.Text = m_pStepFreamFromTranslation.IdentificationFromTranslation.TranslationHeaderInformation;
                m_Information.Text = m_pStepFreamFromTranslation.IdentificationFromTranslation.IdentificationdentInformationTranslation;
                m_UserName.Text = m_pStepFreamFromTranslation.IdentificationFromTranslation.UserNameTranslation;
                m_Domain.Text = m_pStepFreamFromTranslation.IdentificationFromTranslation.DomainTranslation;
                if (m_pStepFreamFromTranslation.IdentificationFromTranslation.DomainsList != null)
                {
                    m_DomainValue.Items.AddRange(m_pStepFreamFromTranslation.IdentificationFromTranslation.DomainsList);
                    // Preselects the first domain, so the domain box has a value even if the user
                    // never opens it.
                    m_DomainValue.SelectedIndex = 0;
                }
            }
        }

        public void SetErrorMode(object a_pStringData, bool a_FatalError)
        {
        }

        public bool RunNextStep(object a_pStringData)
        {            
            bool eRetVal = true;
            // A name made only of spaces is not empty and passes this check; on failure only the
            // error text is set and nothing is pushed.
            if (String.IsNullOrEmpty(m_UserNameValue.Text))
            {
                m_pStepFreamFromTranslation.ErrorTranslation = m_pStepFreamFromTranslation.IdentificationFromTranslation.UserNameEmptyTranslation;
                eRetVal = false;
            }
            else
            {                
                m_pStepFreamFromTranslation.IdentificationFromTranslation.UserNameValue = m_UserNameValue.Text;
                // The combo box is a drop-down list, so its Text is the selected domain, or empty
                // when nothing is selected.
                m_pStepFreamFromTranslation.IdentificationFromTranslation.DomainValue = m_DomainValue.Text;
                m_pStepFreamFromTranslation.CommandType = eFormsCommands.eUserVerify;
                m_pPasswordServicesWizardManager.PushNewFormCommand(m_pStepFreamFromTranslation);
            }

            return eRetVal;
        }

        private void UserIdentificationUserControl_Resize(object sender, EventArgs e)
        {
            // A maximum height of 0 leaves the height unlimited, so the auto-sized information
            // label wraps at the control's width instead of growing wider.
            m_Information.MaximumSize = new Size(this.Width, 0);
        }
    }
}
