/*
 * Shows a message beside an icon and keeps it wrapped: Init sets the text and reading direction
 * from any thread, and the parent must call ErrorUserControl_Resize with its width, or the
 * auto-sized label grows on one line.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using FenbeRex.SessionUtilities.Properties;

namespace FenbeRex.SessionUtilities.PasswordServicesWizard.Forms
{
    /// <summary>
    /// The error icon and a wrapping message in red, on its own white background so that it shows
    /// whatever colours its parent sets.
    /// </summary>
    public class ErrorUserControl : UserControl
    {
        private delegate void InitDelegate(string a_Error, bool a_RTL);

        private readonly PictureBox m_ErrorPictureBox = new PictureBox();
        private readonly Label m_ErrorLabel = new Label();

        public ErrorUserControl()
        {
            FlowLayoutPanel l_FlowLayoutPanel = new FlowLayoutPanel { AutoSize = true, Dock = DockStyle.Fill, BackColor = Color.White };

            m_ErrorPictureBox.SizeMode = PictureBoxSizeMode.AutoSize;
            m_ErrorPictureBox.Image = Resources.error_icon;
            m_ErrorLabel.AutoSize = true;
            m_ErrorLabel.Font = new Font("Arial", 10F);
            m_ErrorLabel.ForeColor = Color.FromArgb(220, 0, 0);
            m_ErrorLabel.BackColor = Color.White;

            l_FlowLayoutPanel.Controls.Add(m_ErrorPictureBox);
            l_FlowLayoutPanel.Controls.Add(m_ErrorLabel);
            Controls.Add(l_FlowLayoutPanel);
        }

        public void Init(string a_Error, bool a_RTL)
        {
            // From another thread, Invoke runs Init again on the control's thread and waits for
            // it.
            if (InvokeRequired)
            {
                Invoke(new InitDelegate(Init), new object[] { a_Error, a_RTL });
                return;
            }

            // A null message leaves the label empty.
            m_ErrorLabel.Text = a_Error ?? string.Empty;
            RightToLeft = a_RTL ? RightToLeft.Yes : RightToLeft.No;
        }

        /// <summary>
        /// Wraps the message within a_Width, less the icon and the margins.
        /// </summary>
        public void ErrorUserControl_Resize(int a_Width)
        {
            // With a 400-pixel width, a 32-pixel icon and default 3-pixel margins on each side:
            // 400 - 32 - 6 - 6 - 0 = 356.
            int l_Width = a_Width - m_ErrorPictureBox.Width - m_ErrorPictureBox.Margin.Horizontal - m_ErrorLabel.Margin.Horizontal - Padding.Horizontal;
            // A height of 0 sets no height limit, so the label wraps onto more lines; a negative
            // width becomes 0.
            m_ErrorLabel.MaximumSize = new Size(Math.Max(l_Width, 0), 0);
        }
    }
}
