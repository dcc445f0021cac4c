using System.Drawing;
using System.Windows.Forms;
using FenbeRex.SessionUtilities.PasswordServicesWizard.Translations;

namespace FenbeRex.SessionUtilities.PasswordServicesWizard.Forms
{
    /// <summary>
    /// The step indicator above each step: one StepUserControl a step, the current one green with
    /// its caption, the others grey, joined by lines.
    /// </summary>
    internal class PasswordServiceProgressUserControl : UserControl
    {
        // Room for one step and its line; the last step needs less.
        private const int STEP_WIDTH = 130;

        private PasswordServicesWizardManager m_pPasswordServicesWizardManager;
        private ProgressFromTranslation m_pProgressFromTranslation;
        private readonly FlowLayoutPanel m_StepsFlowLayoutPanel = new FlowLayoutPanel();

        public PasswordServiceProgressUserControl()
        {
            m_StepsFlowLayoutPanel.AutoSize = true;
            m_StepsFlowLayoutPanel.WrapContents = false;
            m_StepsFlowLayoutPanel.Margin = new Padding(0);
            m_StepsFlowLayoutPanel.BackColor = Color.White;
            Controls.Add(m_StepsFlowLayoutPanel);
        }

        /// <summary>
        /// Called on the manager's thread before the frame shows; the steps are built here and
        /// rebuilt by BuildSetpProgress from the same progress object. The frame's column takes its
        /// width from its widest control that does not fill it (Mono's flow layout), and the
        /// step pages fill it, so the indicator stops filling and gives the column its width.
        /// </summary>
        public void Init(PasswordServicesWizardManager a_pPasswordServicesWizardManager, ProgressFromTranslation a_pProgressFromTranslation)
        {
            m_pPasswordServicesWizardManager = a_pPasswordServicesWizardManager;
            m_pProgressFromTranslation = a_pProgressFromTranslation;
            Dock = DockStyle.None;
            MinimumSize = new Size(STEP_WIDTH * a_pProgressFromTranslation.MaxSetep, 0);
            BuildSetpProgress();
        }

        public void BuildSetpProgress()
        {
            m_StepsFlowLayoutPanel.Controls.Clear();
            if (m_pProgressFromTranslation == null)
            {
                return;
            }

            for (int i = 1; i <= m_pProgressFromTranslation.MaxSetep; i++)
            {
                StepUserControl l_StepUserControl = new StepUserControl();
                l_StepUserControl.Init(i, i == m_pProgressFromTranslation.CurrentSetp, m_pProgressFromTranslation.StepTranslation, i == m_pProgressFromTranslation.MaxSetep);
                l_StepUserControl.Margin = new Padding(0);
                m_StepsFlowLayoutPanel.Controls.Add(l_StepUserControl);
            }
        }

        /// <summary>The step line is never wider than a_Width.</summary>
        public void ReSizeLine(int a_Width)
        {
            m_StepsFlowLayoutPanel.MaximumSize = new Size(a_Width, 0);
        }
    }
}
