namespace FenbeRex.SessionUtilities.PasswordServicesWizard.Forms
{
    partial class PasswordServicesMainForm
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.m_Closebutton = new System.Windows.Forms.PictureBox();
            this.m_headerFloatingPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.m_pictureBox = new System.Windows.Forms.PictureBox();
            this.m_ReplaceControl = new System.Windows.Forms.Panel();
            this.m_PasswordServicesStepFram = new FenbeRex.SessionUtilities.PasswordServicesWizard.Forms.PasswordServicesStepFram();
            this.m_tableLayoutPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_Closebutton)).BeginInit();
            this.m_headerFloatingPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_pictureBox)).BeginInit();
            this.m_ReplaceControl.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_tableLayoutPanel
            // 
            this.m_tableLayoutPanel.AutoSize = true;
            this.m_tableLayoutPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.m_tableLayoutPanel.BackColor = System.Drawing.Color.White;
            this.m_tableLayoutPanel.ColumnCount = 2;
            this.m_tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 48.46939F));
            this.m_tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 51.53061F));
            this.m_tableLayoutPanel.Controls.Add(this.m_Closebutton, 1, 0);
            this.m_tableLayoutPanel.Controls.Add(this.m_headerFloatingPanel, 0, 0);
            this.m_tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_tableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.m_tableLayoutPanel.Name = "m_tableLayoutPanel";
            this.m_tableLayoutPanel.RowCount = 1;
            this.m_tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.m_tableLayoutPanel.Size = new System.Drawing.Size(784, 57);
            this.m_tableLayoutPanel.TabIndex = 0;
            // 
            // m_Closebutton
            // 
            this.m_Closebutton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.m_Closebutton.Image = global::FenbeRex.SessionUtilities.Properties.Resources.close_icon;
            this.m_Closebutton.Location = new System.Drawing.Point(742, 18);
            this.m_Closebutton.Margin = new System.Windows.Forms.Padding(3, 18, 14, 3);
            this.m_Closebutton.Name = "m_Closebutton";
            this.m_Closebutton.Size = new System.Drawing.Size(28, 28);
            this.m_Closebutton.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.m_Closebutton.TabIndex = 0;
            this.m_Closebutton.TabStop = false;
            this.m_Closebutton.Text = "Close";
            this.m_Closebutton.Click += new System.EventHandler(this.m_Closebutton_Click);
            // 
            // m_headerFloatingPanel
            // 
            this.m_headerFloatingPanel.AutoSize = true;
            this.m_headerFloatingPanel.BackColor = System.Drawing.Color.White;
            this.m_headerFloatingPanel.Controls.Add(this.m_pictureBox);
            this.m_headerFloatingPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_headerFloatingPanel.Location = new System.Drawing.Point(3, 3);
            this.m_headerFloatingPanel.Name = "m_headerFloatingPanel";
            this.m_headerFloatingPanel.Size = new System.Drawing.Size(374, 51);
            this.m_headerFloatingPanel.TabIndex = 6;
            // 
            // m_pictureBox
            // 
            this.m_pictureBox.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.m_pictureBox.Image = global::FenbeRex.SessionUtilities.Properties.Resources.fenberex_logo_regular;
            this.m_pictureBox.Location = new System.Drawing.Point(14, 10);
            this.m_pictureBox.Margin = new System.Windows.Forms.Padding(14, 10, 0, 0);
            this.m_pictureBox.Name = "m_pictureBox";
            this.m_pictureBox.Size = new System.Drawing.Size(120, 41);
            this.m_pictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.m_pictureBox.TabIndex = 4;
            this.m_pictureBox.TabStop = false;
            // 
            // m_ReplaceControl
            // 
            this.m_ReplaceControl.AutoSize = true;
            this.m_ReplaceControl.BackColor = System.Drawing.Color.White;
            this.m_ReplaceControl.Controls.Add(this.m_PasswordServicesStepFram);
            this.m_ReplaceControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_ReplaceControl.Location = new System.Drawing.Point(0, 57);
            this.m_ReplaceControl.Name = "m_ReplaceControl";
            this.m_ReplaceControl.Size = new System.Drawing.Size(784, 505);
            this.m_ReplaceControl.TabIndex = 1;
            // 
            // m_PasswordServicesStepFram
            // 
            this.m_PasswordServicesStepFram.AutoSize = true;
            this.m_PasswordServicesStepFram.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.m_PasswordServicesStepFram.BackColor = System.Drawing.Color.Coral;
            this.m_PasswordServicesStepFram.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_PasswordServicesStepFram.Location = new System.Drawing.Point(0, 0);
            this.m_PasswordServicesStepFram.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
            this.m_PasswordServicesStepFram.MinimumSize = new System.Drawing.Size(780, 501);
            this.m_PasswordServicesStepFram.Name = "m_PasswordServicesStepFram";
            this.m_PasswordServicesStepFram.Size = new System.Drawing.Size(784, 505);
            this.m_PasswordServicesStepFram.TabIndex = 0;
            // 
            // PasswordServicesMainForm
            // 
            this.ClientSize = new System.Drawing.Size(784, 562);
            this.Controls.Add(this.m_ReplaceControl);
            this.Controls.Add(this.m_tableLayoutPanel);
            this.MinimumSize = new System.Drawing.Size(800, 600);
            this.Name = "PasswordServicesMainForm";
            this.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.PasswordServicesMainForm_FormClosing);
            this.Load += new System.EventHandler(this.PasswordServicesMainForm_Load);
            this.m_tableLayoutPanel.ResumeLayout(false);
            this.m_tableLayoutPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_Closebutton)).EndInit();
            this.m_headerFloatingPanel.ResumeLayout(false);
            this.m_headerFloatingPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_pictureBox)).EndInit();
            this.m_ReplaceControl.ResumeLayout(false);
            this.m_ReplaceControl.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel m_tableLayoutPanel;
        private System.Windows.Forms.PictureBox m_Closebutton;
        public System.Windows.Forms.Panel m_ReplaceControl;
        private System.Windows.Forms.FlowLayoutPanel m_headerFloatingPanel;
        private System.Windows.Forms.PictureBox m_pictureBox;
        private PasswordServicesStepFram m_PasswordServicesStepFram;
    }
}
