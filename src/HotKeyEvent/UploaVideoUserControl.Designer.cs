namespace FenbeRex.SessionUtilities.HotKeyEvent
{
    partial class UploaVideoUserControl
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
            this.m_CompletedLebel = new System.Windows.Forms.Label();
            this.m_UploadflowLayoutPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.m_UpLoadPictureBox = new System.Windows.Forms.PictureBox();
            this.m_UploadLabel = new System.Windows.Forms.Label();
            this.m_MainFlowLayoutPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.m_ProgressBar = new MetroFramework.Controls.MetroProgressSpinner();
            this.m_RetakeFlowLayoutPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.m_RetakeLabel = new System.Windows.Forms.Label();
            this.m_RetakePictureBox = new System.Windows.Forms.PictureBox();
            this.m_UploadflowLayoutPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_UpLoadPictureBox)).BeginInit();
            this.m_MainFlowLayoutPanel.SuspendLayout();
            this.m_RetakeFlowLayoutPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_RetakePictureBox)).BeginInit();
            this.SuspendLayout();
            // 
            // m_CompletedLebel
            // 
            this.m_CompletedLebel.AutoSize = true;
            this.m_CompletedLebel.Font = new System.Drawing.Font("Arial", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.m_CompletedLebel.Location = new System.Drawing.Point(3, 0);
            this.m_CompletedLebel.Name = "m_CompletedLebel";
            this.m_CompletedLebel.Padding = new System.Windows.Forms.Padding(0, 0, 0, 10);
            this.m_CompletedLebel.Size = new System.Drawing.Size(58, 31);
            this.m_CompletedLebel.TabIndex = 0;
            this.m_CompletedLebel.Text = "label1";
            this.m_CompletedLebel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_UploadflowLayoutPanel
            // 
            this.m_UploadflowLayoutPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)));
            this.m_UploadflowLayoutPanel.AutoSize = true;
            this.m_UploadflowLayoutPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.m_UploadflowLayoutPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(59)))), ((int)(((byte)(176)))), ((int)(((byte)(0)))));
            this.m_UploadflowLayoutPanel.Controls.Add(this.m_UpLoadPictureBox);
            this.m_UploadflowLayoutPanel.Controls.Add(this.m_UploadLabel);
            this.m_UploadflowLayoutPanel.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.m_UploadflowLayoutPanel.Location = new System.Drawing.Point(3, 34);
            this.m_UploadflowLayoutPanel.Name = "m_UploadflowLayoutPanel";
            this.m_UploadflowLayoutPanel.Size = new System.Drawing.Size(96, 88);
            this.m_UploadflowLayoutPanel.TabIndex = 1;
            // 
            // m_UpLoadPictureBox
            // 
            this.m_UpLoadPictureBox.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.m_UpLoadPictureBox.Image = global::FenbeRex.SessionUtilities.Properties.Resources.upload_icon;
            this.m_UpLoadPictureBox.Location = new System.Drawing.Point(3, 3);
            this.m_UpLoadPictureBox.Name = "m_UpLoadPictureBox";
            this.m_UpLoadPictureBox.Padding = new System.Windows.Forms.Padding(20, 10, 20, 5);
            this.m_UpLoadPictureBox.Size = new System.Drawing.Size(90, 55);
            this.m_UpLoadPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.m_UpLoadPictureBox.TabIndex = 0;
            this.m_UpLoadPictureBox.TabStop = false;
            this.m_UpLoadPictureBox.Click += new System.EventHandler(this.m_UpLoadPictureBox_Click);
            // 
            // m_UploadLabel
            // 
            this.m_UploadLabel.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.m_UploadLabel.AutoSize = true;
            this.m_UploadLabel.Font = new System.Drawing.Font("Arial", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.m_UploadLabel.ForeColor = System.Drawing.Color.White;
            this.m_UploadLabel.Location = new System.Drawing.Point(6, 61);
            this.m_UploadLabel.MinimumSize = new System.Drawing.Size(84, 0);
            this.m_UploadLabel.Name = "m_UploadLabel";
            this.m_UploadLabel.Padding = new System.Windows.Forms.Padding(0, 0, 0, 10);
            this.m_UploadLabel.Size = new System.Drawing.Size(84, 27);
            this.m_UploadLabel.TabIndex = 1;
            this.m_UploadLabel.Text = "label1";
            this.m_UploadLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.m_UploadLabel.Click += new System.EventHandler(this.m_UpLoadPictureBox_Click);
            // 
            // m_MainFlowLayoutPanel
            // 
            this.m_MainFlowLayoutPanel.AutoSize = true;
            this.m_MainFlowLayoutPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.m_MainFlowLayoutPanel.BackColor = System.Drawing.Color.Transparent;
            this.m_MainFlowLayoutPanel.Controls.Add(this.m_CompletedLebel);
            this.m_MainFlowLayoutPanel.Controls.Add(this.m_UploadflowLayoutPanel);
            this.m_MainFlowLayoutPanel.Controls.Add(this.m_ProgressBar);
            this.m_MainFlowLayoutPanel.Controls.Add(this.m_RetakeFlowLayoutPanel);
            this.m_MainFlowLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_MainFlowLayoutPanel.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.m_MainFlowLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.m_MainFlowLayoutPanel.Name = "m_MainFlowLayoutPanel";
            this.m_MainFlowLayoutPanel.Size = new System.Drawing.Size(102, 154);
            this.m_MainFlowLayoutPanel.TabIndex = 2;
            // 
            // m_ProgressBar
            // 
            this.m_ProgressBar.Location = new System.Drawing.Point(3, 128);
            this.m_ProgressBar.Maximum = 100;
            this.m_ProgressBar.Name = "m_ProgressBar";
            this.m_ProgressBar.Size = new System.Drawing.Size(0, 0);
            this.m_ProgressBar.Spinning = false;
            this.m_ProgressBar.TabIndex = 2;
            this.m_ProgressBar.UseSelectable = true;
            this.m_ProgressBar.Visible = false;
            // 
            // m_RetakeFlowLayoutPanel
            // 
            this.m_RetakeFlowLayoutPanel.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.m_RetakeFlowLayoutPanel.AutoSize = true;
            this.m_RetakeFlowLayoutPanel.BackColor = System.Drawing.Color.Transparent;
            this.m_RetakeFlowLayoutPanel.Controls.Add(this.m_RetakeLabel);
            this.m_RetakeFlowLayoutPanel.Controls.Add(this.m_RetakePictureBox);
            this.m_RetakeFlowLayoutPanel.Location = new System.Drawing.Point(19, 134);
            this.m_RetakeFlowLayoutPanel.Name = "m_RetakeFlowLayoutPanel";
            this.m_RetakeFlowLayoutPanel.Size = new System.Drawing.Size(63, 17);
            this.m_RetakeFlowLayoutPanel.TabIndex = 3;
            this.m_RetakeFlowLayoutPanel.Click += new System.EventHandler(this.m_RetakeFlowLayoutPanel_Click);
            // 
            // m_RetakeLabel
            // 
            this.m_RetakeLabel.AutoSize = true;
            this.m_RetakeLabel.Font = new System.Drawing.Font("Arial", 15F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Pixel, ((byte)(177)));
            this.m_RetakeLabel.Location = new System.Drawing.Point(3, 0);
            this.m_RetakeLabel.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.m_RetakeLabel.Name = "m_RetakeLabel";
            this.m_RetakeLabel.Size = new System.Drawing.Size(46, 17);
            this.m_RetakeLabel.TabIndex = 0;
            this.m_RetakeLabel.Text = "label1";
            this.m_RetakeLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.m_RetakeLabel.Click += new System.EventHandler(this.m_RetakeFlowLayoutPanel_Click);
            // 
            // m_RetakePictureBox
            // 
            this.m_RetakePictureBox.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.m_RetakePictureBox.Image = global::FenbeRex.SessionUtilities.Properties.Resources.retake;
            this.m_RetakePictureBox.Location = new System.Drawing.Point(49, 3);
            this.m_RetakePictureBox.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
            this.m_RetakePictureBox.Name = "m_RetakePictureBox";
            this.m_RetakePictureBox.Size = new System.Drawing.Size(11, 11);
            this.m_RetakePictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.m_RetakePictureBox.TabIndex = 1;
            this.m_RetakePictureBox.TabStop = false;
            this.m_RetakePictureBox.Click += new System.EventHandler(this.m_RetakeFlowLayoutPanel_Click);
            // 
            // UploaVideoUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.m_MainFlowLayoutPanel);
            this.Name = "UploaVideoUserControl";
            this.Size = new System.Drawing.Size(102, 154);
            this.Load += new System.EventHandler(this.UploaVideoUserControl_Load);
            this.m_UploadflowLayoutPanel.ResumeLayout(false);
            this.m_UploadflowLayoutPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_UpLoadPictureBox)).EndInit();
            this.m_MainFlowLayoutPanel.ResumeLayout(false);
            this.m_MainFlowLayoutPanel.PerformLayout();
            this.m_RetakeFlowLayoutPanel.ResumeLayout(false);
            this.m_RetakeFlowLayoutPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_RetakePictureBox)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label m_CompletedLebel;
        private System.Windows.Forms.FlowLayoutPanel m_UploadflowLayoutPanel;
        private System.Windows.Forms.PictureBox m_UpLoadPictureBox;
        private System.Windows.Forms.Label m_UploadLabel;
        private System.Windows.Forms.FlowLayoutPanel m_MainFlowLayoutPanel;
        private System.Windows.Forms.FlowLayoutPanel m_RetakeFlowLayoutPanel;
        private System.Windows.Forms.Label m_RetakeLabel;
        private System.Windows.Forms.PictureBox m_RetakePictureBox;
        private MetroFramework.Controls.MetroProgressSpinner m_ProgressBar;

    }
}
