/*
 * Builds a clickable menu tile from an icon placed beside a top-down column that holds a header
 * label and an explanation label. SetStringData supplies the manager and the item, and until it
 * has run a click does nothing. A click turns the item into a user-identification step command and
 * pushes it to the manager. The error flag set by SetErrorMode blocks that command for good.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using FenbeRex.SessionUtilities.PasswordServicesWizard.Communication;
using FenbeRex.SessionUtilities.PasswordServicesWizard.Translations;
using FenbeRex.SessionUtilities.Properties;

namespace FenbeRex.SessionUtilities.PasswordServicesWizard.Forms
{
    /// <summary>
    /// One tile of the main menu (unlock account or reset password): its icon, header and
    /// explanation. A click anywhere on it starts that service's identification step; after
    /// SetErrorMode the tile is greyed and ignores clicks.
    /// </summary>
    internal class PasswordServiceItemUserControl : UserControl
    {
        /// <summary>
        /// Lets SetErrorMode pass itself to Invoke when it is called off the UI thread.
        /// </summary>
        private delegate void SetErrorModeDelegate();

        private PasswordServicesWizardManager m_pPasswordServicesWizardManager;
        private PasswordServiceItem m_pPasswordServiceItem;
        /// <summary>
        /// Nothing in this class resets the flag, so once it is set, clicks stay ignored for the
        /// tile's lifetime.
        /// </summary>
        private bool m_bErrorMode;

        private readonly PictureBox m_IconPictureBox = new PictureBox();
        private readonly Label m_HeaderLabel = new Label();
        private readonly Label m_InformationLabel = new Label();

        public PasswordServiceItemUserControl()
        {
            // With a margin of zero, the text column adds no spacing of its own beside the icon in
            // the outer flow panel.
            FlowLayoutPanel l_TextPanel = new FlowLayoutPanel { AutoSize = true, FlowDirection = FlowDirection.TopDown, Margin = new Padding(0) };
            FlowLayoutPanel l_MainPanel = new FlowLayoutPanel { AutoSize = true, Dock = DockStyle.Fill };

            m_IconPictureBox.SizeMode = PictureBoxSizeMode.AutoSize;
            m_HeaderLabel.AutoSize = true;
            m_HeaderLabel.Font = new Font("Arial", 14F, FontStyle.Bold);
            m_HeaderLabel.ForeColor = Color.FromArgb(59, 176, 0);
            m_InformationLabel.AutoSize = true;
            m_InformationLabel.Font = new Font("Arial", 10F);
            m_InformationLabel.ForeColor = Color.DimGray;
            // The width is capped at 400 pixels, and a height of 0 means no limit, so a long
            // explanation wraps onto more lines instead of widening the tile.
            m_InformationLabel.MaximumSize = new Size(400, 0);

            l_TextPanel.Controls.Add(m_HeaderLabel);
            l_TextPanel.Controls.Add(m_InformationLabel);
            l_MainPanel.Controls.Add(m_IconPictureBox);
            l_MainPanel.Controls.Add(l_TextPanel);
            Controls.Add(l_MainPanel);

            Cursor = Cursors.Hand;
            // A child control takes the clicks on its own area, so the same handler goes on the
            // tile and on every child, and a click anywhere on the tile reaches it.
            foreach (Control l_Control in new Control[] { this, l_MainPanel, l_TextPanel, m_IconPictureBox, m_HeaderLabel, m_InformationLabel })
            {
                l_Control.Click += PasswordServiceItemUserControl_Click;
            }
        }

        public void SetStringData(PasswordServicesWizardManager a_pPasswordServicesWizardManager, PasswordServiceItem a_pPasswordServiceItem, bool a_RTL)
        {
            m_pPasswordServicesWizardManager = a_pPasswordServicesWizardManager;
            m_pPasswordServiceItem = a_pPasswordServiceItem;

            m_HeaderLabel.Text = a_pPasswordServiceItem.Header;
            m_InformationLabel.Text = a_pPasswordServiceItem.Information;
            // The tile shows the large icon, while a click builds the medium one for the next
            // step. Any type other than unlock gets the reset icon.
            m_IconPictureBox.Image = a_pPasswordServiceItem.PasswordServiceItemType == ePasswordServiceItemType.unlock ? Resources.lock_icon_L : Resources.reset_icon_L;
            // Only this control's RightToLeft is set. The children take it up as an ambient
            // property, so the flow panels lay out from the right.
            RightToLeft = a_RTL ? RightToLeft.Yes : RightToLeft.No;
        }

        /// <summary>
        /// May come from the manager's worker thread, so it moves itself to the UI thread.
        /// </summary>
        public void SetErrorMode()
        {
            if (InvokeRequired)
            {
                // Invoke blocks the calling thread until the UI thread has applied the change.
                Invoke(new SetErrorModeDelegate(SetErrorMode));
                return;
            }

            m_bErrorMode = true;
            Cursor = Cursors.Default;
            m_HeaderLabel.ForeColor = Color.Gray;
            m_IconPictureBox.Enabled = false;
        }

        private void PasswordServiceItemUserControl_Click(object sender, EventArgs e)
        {
            // m_pPasswordServiceItem is null until SetStringData runs, so clicks that come earlier
            // are dropped as well.
            if (m_bErrorMode || m_pPasswordServiceItem == null)
            {
                return;
            }

            // The command copies this tile's type, header and information, and adds an empty error
            // text and a new identification part.
            StepFreamFromTranslation l_StepFreamFromTranslation = new StepFreamFromTranslation();
            l_StepFreamFromTranslation.CommandType = eFormsCommands.eUserIdentification;
            l_StepFreamFromTranslation.ErrorTranslation = string.Empty;
            l_StepFreamFromTranslation.ProgressFromTranslation = new ProgressFromTranslation();
            l_StepFreamFromTranslation.ProgressFromTranslation.PasswordServiceItemType = m_pPasswordServiceItem.PasswordServiceItemType;
            l_StepFreamFromTranslation.ProgressFromTranslation.TranslationHeader = m_pPasswordServiceItem.Header;
            l_StepFreamFromTranslation.ProgressFromTranslation.TranslationHeaderInformation = m_pPasswordServiceItem.Information;
            l_StepFreamFromTranslation.ProgressFromTranslation.Icone =
                m_pPasswordServiceItem.PasswordServiceItemType == ePasswordServiceItemType.unlock ? Resources.unlock_icon_M : Resources.reset_icon_M;
            l_StepFreamFromTranslation.IdentificationFromTranslation = new UserIdentificationFromTranslation();

            // Pushing the command is the tile's only way to move the wizard on; the tile keeps no
            // reference to the command afterwards.
            m_pPasswordServicesWizardManager.PushNewFormCommand(l_StepFreamFromTranslation);
        }
    }
}
