namespace FenbeRex.SessionUtilities.PasswordServicesWizard.Forms
{
    partial class MainMenuForm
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
            this.m_HeaderLabel = new System.Windows.Forms.Label();
            this.m_InformationLabel = new System.Windows.Forms.Label();
            this.m_ServicesFlowLayoutPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.m_HeaderflowLayoutPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.m_MainFlowLayoutPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.m_pUnlockItemForm = new FenbeRex.SessionUtilities.PasswordServicesWizard.Forms.PasswordServiceItemUserControl();
            this.m_ResetItemForm = new FenbeRex.SessionUtilities.PasswordServicesWizard.Forms.PasswordServiceItemUserControl();
            this.m_ErrorUserControl = new FenbeRex.SessionUtilities.PasswordServicesWizard.Forms.ErrorUserControl();
            this.m_FlowLayoutPanel.SuspendLayout();
            this.m_ServicesFlowLayoutPanel.SuspendLayout();
            this.m_MainFlowLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_FlowLayoutPanel
            // 
            this.m_FlowLayoutPanel.AutoSize = true;
            this.m_FlowLayoutPanel.BackColor = System.Drawing.Color.White;
            this.m_FlowLayoutPanel.Controls.Add(this.m_HeaderLabel);
            this.m_FlowLayoutPanel.Controls.Add(this.m_InformationLabel);
            this.m_FlowLayoutPanel.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.m_FlowLayoutPanel.Location = new System.Drawing.Point(3, 9);
            this.m_FlowLayoutPanel.Name = "m_FlowLayoutPanel";
            this.m_FlowLayoutPanel.Size = new System.Drawing.Size(98, 60);
            this.m_FlowLayoutPanel.TabIndex = 2;
            // 
            // m_HeaderLabel
            // 
            this.m_HeaderLabel.AutoSize = true;
            this.m_HeaderLabel.Font = new System.Drawing.Font("Arial", 24F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_HeaderLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(59)))), ((int)(((byte)(176)))), ((int)(((byte)(0)))));
            this.m_HeaderLabel.Location = new System.Drawing.Point(0, 0);
            this.m_HeaderLabel.Margin = new System.Windows.Forms.Padding(0);
            this.m_HeaderLabel.Name = "m_HeaderLabel";
            this.m_HeaderLabel.Size = new System.Drawing.Size(98, 36);
            this.m_HeaderLabel.TabIndex = 0;
            this.m_HeaderLabel.Text = "label1";
            // 
            // m_InformationLabel
            // 
            this.m_InformationLabel.AutoSize = true;
            this.m_InformationLabel.Font = new System.Drawing.Font("Arial", 12F);
            this.m_InformationLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(74)))), ((int)(((byte)(74)))), ((int)(((byte)(74)))));
            this.m_InformationLabel.Location = new System.Drawing.Point(3, 39);
            this.m_InformationLabel.Margin = new System.Windows.Forms.Padding(3);
            this.m_InformationLabel.MaximumSize = new System.Drawing.Size(900, 0);
            this.m_InformationLabel.Name = "m_InformationLabel";
            this.m_InformationLabel.Size = new System.Drawing.Size(50, 18);
            this.m_InformationLabel.TabIndex = 1;
            this.m_InformationLabel.Text = "label1";
            // 
            // m_ServicesFlowLayoutPanel
            // 
            this.m_ServicesFlowLayoutPanel.AutoScroll = true;
            this.m_ServicesFlowLayoutPanel.AutoSize = true;
            this.m_ServicesFlowLayoutPanel.BackColor = System.Drawing.Color.White;
            this.m_ServicesFlowLayoutPanel.Controls.Add(this.m_pUnlockItemForm);
            this.m_ServicesFlowLayoutPanel.Controls.Add(this.m_ResetItemForm);
            this.m_ServicesFlowLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_ServicesFlowLayoutPanel.Location = new System.Drawing.Point(3, 75);
            this.m_ServicesFlowLayoutPanel.Name = "m_ServicesFlowLayoutPanel";
            this.m_ServicesFlowLayoutPanel.Size = new System.Drawing.Size(438, 118);
            this.m_ServicesFlowLayoutPanel.TabIndex = 3;
            // 
            // m_HeaderflowLayoutPanel
            // 
            this.m_HeaderflowLayoutPanel.AutoSize = true;
            this.m_HeaderflowLayoutPanel.BackColor = System.Drawing.Color.Black;
            this.m_HeaderflowLayoutPanel.Location = new System.Drawing.Point(3, 3);
            this.m_HeaderflowLayoutPanel.Name = "m_HeaderflowLayoutPanel";
            this.m_HeaderflowLayoutPanel.Size = new System.Drawing.Size(0, 0);
            this.m_HeaderflowLayoutPanel.TabIndex = 4;
            // 
            // m_MainFlowLayoutPanel
            // 
            this.m_MainFlowLayoutPanel.AutoSize = true;
            this.m_MainFlowLayoutPanel.BackColor = System.Drawing.Color.White;
            this.m_MainFlowLayoutPanel.Controls.Add(this.m_HeaderflowLayoutPanel);
            this.m_MainFlowLayoutPanel.Controls.Add(this.m_FlowLayoutPanel);
            this.m_MainFlowLayoutPanel.Controls.Add(this.m_ServicesFlowLayoutPanel);
            this.m_MainFlowLayoutPanel.Controls.Add(this.m_ErrorUserControl);
            this.m_MainFlowLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_MainFlowLayoutPanel.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.m_MainFlowLayoutPanel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(59)))), ((int)(((byte)(175)))), ((int)(((byte)(0)))));
            this.m_MainFlowLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.m_MainFlowLayoutPanel.Margin = new System.Windows.Forms.Padding(0);
            this.m_MainFlowLayoutPanel.Name = "m_MainFlowLayoutPanel";
            this.m_MainFlowLayoutPanel.Size = new System.Drawing.Size(1473, 504);
            this.m_MainFlowLayoutPanel.TabIndex = 1;
            // 
            // m_pUnlockItemForm
            // 
            this.m_pUnlockItemForm.AutoScroll = true;
            this.m_pUnlockItemForm.AutoSize = true;
            this.m_pUnlockItemForm.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.m_pUnlockItemForm.BackColor = System.Drawing.Color.White;
            this.m_pUnlockItemForm.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_pUnlockItemForm.Location = new System.Drawing.Point(0, 40);
            this.m_pUnlockItemForm.Margin = new System.Windows.Forms.Padding(0, 40, 0, 0);
            this.m_pUnlockItemForm.Name = "m_pUnlockItemForm";
            this.m_pUnlockItemForm.Padding = new System.Windows.Forms.Padding(0, 0, 20, 0);
            this.m_pUnlockItemForm.Size = new System.Drawing.Size(219, 78);
            this.m_pUnlockItemForm.TabIndex = 0;
            // 
            // m_ResetItemForm
            // 
            this.m_ResetItemForm.AutoScroll = true;
            this.m_ResetItemForm.AutoSize = true;
            this.m_ResetItemForm.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.m_ResetItemForm.BackColor = System.Drawing.Color.White;
            this.m_ResetItemForm.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_ResetItemForm.Location = new System.Drawing.Point(219, 40);
            this.m_ResetItemForm.Margin = new System.Windows.Forms.Padding(0, 40, 0, 0);
            this.m_ResetItemForm.Name = "m_ResetItemForm";
            this.m_ResetItemForm.Padding = new System.Windows.Forms.Padding(0, 0, 20, 0);
            this.m_ResetItemForm.Size = new System.Drawing.Size(219, 78);
            this.m_ResetItemForm.TabIndex = 1;
            // 
            // m_ErrorUserControl
            // 
            this.m_ErrorUserControl.AutoSize = true;
            this.m_ErrorUserControl.BackColor = System.Drawing.Color.White;
            this.m_ErrorUserControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_ErrorUserControl.ForeColor = System.Drawing.Color.White;
            this.m_ErrorUserControl.Location = new System.Drawing.Point(6, 202);
            this.m_ErrorUserControl.Margin = new System.Windows.Forms.Padding(6);
            this.m_ErrorUserControl.Name = "m_ErrorUserControl";
            this.m_ErrorUserControl.Padding = new System.Windows.Forms.Padding(5);
            this.m_ErrorUserControl.Size = new System.Drawing.Size(432, 37);
            this.m_ErrorUserControl.TabIndex = 6;
            this.m_ErrorUserControl.Visible = false;
            // 
            // MainMenuForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(12F, 25F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.AutoScrollMargin = new System.Drawing.Size(10, 10);
            this.AutoSize = true;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.m_MainFlowLayoutPanel);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 20F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.ForeColor = System.Drawing.Color.LightGreen;
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "MainMenuForm";
            this.Size = new System.Drawing.Size(1473, 504);
            this.Load += new System.EventHandler(this.MainMenuForm_Load);
            this.Resize += new System.EventHandler(this.MainMenuForm_Resize);
            this.m_FlowLayoutPanel.ResumeLayout(false);
            this.m_FlowLayoutPanel.PerformLayout();
            this.m_ServicesFlowLayoutPanel.ResumeLayout(false);
            this.m_ServicesFlowLayoutPanel.PerformLayout();
            this.m_MainFlowLayoutPanel.ResumeLayout(false);
            this.m_MainFlowLayoutPanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label m_InformationLabel;
        private System.Windows.Forms.Label m_HeaderLabel;
        private System.Windows.Forms.FlowLayoutPanel m_FlowLayoutPanel;
        private System.Windows.Forms.FlowLayoutPanel m_ServicesFlowLayoutPanel;
        private PasswordServiceItemUserControl m_pUnlockItemForm;
        private PasswordServiceItemUserControl m_ResetItemForm;
        private System.Windows.Forms.FlowLayoutPanel m_HeaderflowLayoutPanel;
        private System.Windows.Forms.FlowLayoutPanel m_MainFlowLayoutPanel;
        private ErrorUserControl m_ErrorUserControl;
    }
}
