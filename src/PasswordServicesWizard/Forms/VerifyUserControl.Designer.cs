namespace FenbeRex.SessionUtilities.PasswordServicesWizard.Forms
{
    partial class VerifyUserControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_FlowLayoutPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.m_DescriptionLabel = new System.Windows.Forms.Label();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.m_FlowLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_FlowLayoutPanel
            // 
            this.m_FlowLayoutPanel.AutoSize = true;
            this.m_FlowLayoutPanel.BackColor = System.Drawing.Color.White;
            this.m_FlowLayoutPanel.Controls.Add(this.m_DescriptionLabel);
            this.m_FlowLayoutPanel.Controls.Add(this.flowLayoutPanel1);
            this.m_FlowLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_FlowLayoutPanel.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.m_FlowLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.m_FlowLayoutPanel.Name = "m_FlowLayoutPanel";
            this.m_FlowLayoutPanel.Size = new System.Drawing.Size(909, 374);
            this.m_FlowLayoutPanel.TabIndex = 0;
            this.m_FlowLayoutPanel.WrapContents = false;
            // 
            // m_DescriptionLabel
            // 
            this.m_DescriptionLabel.AutoSize = true;
            this.m_DescriptionLabel.BackColor = System.Drawing.Color.White;
            this.m_DescriptionLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_DescriptionLabel.Font = new System.Drawing.Font("Arial", 12F);
            this.m_DescriptionLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(74)))), ((int)(((byte)(74)))), ((int)(((byte)(74)))));
            this.m_DescriptionLabel.Location = new System.Drawing.Point(0, 0);
            this.m_DescriptionLabel.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.m_DescriptionLabel.Name = "m_DescriptionLabel";
            this.m_DescriptionLabel.Padding = new System.Windows.Forms.Padding(0, 0, 0, 30);
            this.m_DescriptionLabel.Size = new System.Drawing.Size(50, 48);
            this.m_DescriptionLabel.TabIndex = 0;
            this.m_DescriptionLabel.Text = "label1";
            this.m_DescriptionLabel.Resize += new System.EventHandler(this.m_DescriptionLabel_Resize);
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.AutoSize = true;
            this.flowLayoutPanel1.BackColor = System.Drawing.Color.OrangeRed;
            this.flowLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanel1.Location = new System.Drawing.Point(0, 48);
            this.flowLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(53, 0);
            this.flowLayoutPanel1.TabIndex = 1;
            // 
            // VerifyUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoSize = true;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.m_FlowLayoutPanel);
            this.Name = "VerifyUserControl";
            this.Size = new System.Drawing.Size(909, 374);
            this.Load += new System.EventHandler(this.VerifyUserControl_Load);
            this.m_FlowLayoutPanel.ResumeLayout(false);
            this.m_FlowLayoutPanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.FlowLayoutPanel m_FlowLayoutPanel;
        private System.Windows.Forms.Label m_DescriptionLabel;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;

    }
}
