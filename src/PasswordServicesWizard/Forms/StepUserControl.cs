/*
 * A white user control that draws one step of a wizard's progress strip: a step image, an optional
 * caption above it, and a connector image to its right. Init must be called before the control
 * loads. The Load handler reads the stored step number, current-step flag, caption and last-step
 * flag to choose the images and text.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace FenbeRex.SessionUtilities.PasswordServicesWizard.Forms
{
    internal class StepUserControl : UserControl
    {
        int m_iStep;

        bool m_bCrrentStep;

        string m_StepTranslation;

        bool m_IsLastStep;

        private IContainer components;

        private FlowLayoutPanel m_StepFlowLayoutPanel;

        private Label m_StepLabel;

        private PictureBox m_StepPictureBox;

        private FlowLayoutPanel m_FlowLayoutPanel;

        private PictureBox m_DotsPictureBox;

        #region Constructor

        public StepUserControl()
        {
            InitializeComponent();
        }

        #endregion

        #region Init

        /// <summary>
        /// Only stores the values and draws nothing, so calling Init after the control has loaded
        /// changes nothing on screen.
        /// </summary>
        public void Init(int a_Step, bool a_bCrrentStep, string a_StepTranslation, bool a_IsLastStep)
        {
            m_iStep = a_Step;
            m_bCrrentStep = a_bCrrentStep;
            m_StepTranslation = a_StepTranslation;
            m_IsLastStep = a_IsLastStep;
        }

        #endregion

        #region StepUserControl_Load

        private void StepUserControl_Load(object sender, EventArgs e)
        {
            string s_ResourceName = null;

            // The resource name comes from the step number. For example, step 3 gives "_3_green"
            // when it is the current step and "_3_gray" otherwise. Only the current step shows its
            // caption.
            if (m_bCrrentStep)
            {
                s_ResourceName = string.Format("_{0}_green", m_iStep);
                m_StepLabel.Text = m_StepTranslation;
            }
            else
            {
                s_ResourceName = string.Format("_{0}_gray", m_iStep);
                m_StepLabel.Text = string.Empty;
            }

            // A step number with no matching resource makes GetObject return null, which leaves
            // the picture empty.
            m_StepPictureBox.Image = (Image)Properties.Resources.ResourceManager.GetObject(s_ResourceName);
            if (!m_IsLastStep)
            {
                m_DotsPictureBox.Image = Properties.Resources.wisard_line;
            }
            else
            {
                // The last step hides the connector so that no line trails past the final step.
                m_DotsPictureBox.Visible = false;
            }
        }

        #endregion

        #region Dispose

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region InitializeComponent

        private void InitializeComponent()
        {
            this.m_StepFlowLayoutPanel = new FlowLayoutPanel();
            this.m_StepLabel = new Label();
            this.m_StepPictureBox = new PictureBox();
            this.m_FlowLayoutPanel = new FlowLayoutPanel();
            this.m_DotsPictureBox = new PictureBox();
            this.m_StepFlowLayoutPanel.SuspendLayout();
            ((ISupportInitialize)(this.m_StepPictureBox)).BeginInit();
            this.m_FlowLayoutPanel.SuspendLayout();
            ((ISupportInitialize)(this.m_DotsPictureBox)).BeginInit();
            this.SuspendLayout();
            // 
            // m_StepFlowLayoutPanel
            // 
            this.m_StepFlowLayoutPanel.AutoSize = true;
            this.m_StepFlowLayoutPanel.Controls.Add(this.m_StepLabel);
            this.m_StepFlowLayoutPanel.Controls.Add(this.m_StepPictureBox);
            this.m_StepFlowLayoutPanel.FlowDirection = FlowDirection.TopDown;
            this.m_StepFlowLayoutPanel.Location = new Point(3, 3);
            this.m_StepFlowLayoutPanel.Name = "m_StepFlowLayoutPanel";
            this.m_StepFlowLayoutPanel.Size = new Size(44, 73);
            this.m_StepFlowLayoutPanel.TabIndex = 0;
            // 
            // m_StepLabel
            // 
            this.m_StepLabel.Anchor = AnchorStyles.None;
            this.m_StepLabel.AutoSize = true;
            this.m_StepLabel.BackColor = Color.White;
            this.m_StepLabel.Font = new Font("Arial", 9F);
            this.m_StepLabel.ForeColor = Color.FromArgb(59, 176, 0);
            this.m_StepLabel.Location = new Point(0, 0);
            this.m_StepLabel.Margin = new Padding(0, 0, 3, 0);
            this.m_StepLabel.Name = "m_StepLabel";
            this.m_StepLabel.Size = new Size(41, 15);
            this.m_StepLabel.TabIndex = 0;
            this.m_StepLabel.Text = "label1";
            // 
            // m_StepPictureBox
            // 
            this.m_StepPictureBox.Anchor = AnchorStyles.None;
            this.m_StepPictureBox.Location = new Point(0, 15);
            this.m_StepPictureBox.Margin = new Padding(0);
            this.m_StepPictureBox.Name = "m_StepPictureBox";
            this.m_StepPictureBox.Size = new Size(44, 58);
            this.m_StepPictureBox.SizeMode = PictureBoxSizeMode.AutoSize;
            this.m_StepPictureBox.TabIndex = 1;
            this.m_StepPictureBox.TabStop = false;
            // 
            // m_FlowLayoutPanel
            // 
            this.m_FlowLayoutPanel.AutoSize = true;
            this.m_FlowLayoutPanel.Controls.Add(this.m_StepFlowLayoutPanel);
            this.m_FlowLayoutPanel.Controls.Add(this.m_DotsPictureBox);
            this.m_FlowLayoutPanel.Dock = DockStyle.Fill;
            this.m_FlowLayoutPanel.Location = new Point(0, 0);
            this.m_FlowLayoutPanel.Margin = new Padding(0);
            this.m_FlowLayoutPanel.Name = "m_FlowLayoutPanel";
            this.m_FlowLayoutPanel.Size = new Size(195, 88);
            this.m_FlowLayoutPanel.TabIndex = 1;
            // 
            // m_DotsPictureBox
            // 
            this.m_DotsPictureBox.Anchor = AnchorStyles.Left;
            this.m_DotsPictureBox.Location = new Point(53, 28);
            this.m_DotsPictureBox.Margin = new Padding(3, 28, 3, 3);
            this.m_DotsPictureBox.Name = "m_DotsPictureBox";
            this.m_DotsPictureBox.Size = new Size(100, 50);
            this.m_DotsPictureBox.SizeMode = PictureBoxSizeMode.AutoSize;
            this.m_DotsPictureBox.TabIndex = 1;
            this.m_DotsPictureBox.TabStop = false;
            // 
            // StepUserControl
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.AutoSize = true;
            this.BackColor = Color.White;
            this.Controls.Add(this.m_FlowLayoutPanel);
            this.DoubleBuffered = true;
            this.Name = "StepUserControl";
            this.Size = new Size(195, 88);
            this.Load += new EventHandler(this.StepUserControl_Load);
            this.m_StepFlowLayoutPanel.ResumeLayout(false);
            this.m_StepFlowLayoutPanel.PerformLayout();
            ((ISupportInitialize)(this.m_StepPictureBox)).EndInit();
            this.m_FlowLayoutPanel.ResumeLayout(false);
            this.m_FlowLayoutPanel.PerformLayout();
            ((ISupportInitialize)(this.m_DotsPictureBox)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
