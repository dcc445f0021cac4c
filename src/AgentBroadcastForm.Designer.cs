namespace FenbeRex.SessionUtilities
{
    partial class AgentBroadcastForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.m_CloseButton = new System.Windows.Forms.Button();
            this.m_TypeIcon = new System.Windows.Forms.PictureBox();
            this.m_MessageBody = new System.Windows.Forms.RichTextBox();
            this.m_pictureBox = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.m_TypeIcon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_pictureBox)).BeginInit();
            this.SuspendLayout();
            // 
            // m_CloseButton
            // 
            this.m_CloseButton.Location = new System.Drawing.Point(182, 222);
            this.m_CloseButton.Name = "m_CloseButton";
            this.m_CloseButton.Size = new System.Drawing.Size(87, 27);
            this.m_CloseButton.TabIndex = 1;
            this.m_CloseButton.Text = "Close";
            this.m_CloseButton.UseVisualStyleBackColor = true;
            this.m_CloseButton.Click += new System.EventHandler(this.m_CloseButton_Click);
            // 
            // m_TypeIcon
            // 
            this.m_TypeIcon.Location = new System.Drawing.Point(7, 75);
            this.m_TypeIcon.Name = "m_TypeIcon";
            this.m_TypeIcon.Size = new System.Drawing.Size(71, 75);
            this.m_TypeIcon.TabIndex = 2;
            this.m_TypeIcon.TabStop = false;
            // 
            // m_MessageBody
            // 
            this.m_MessageBody.BackColor = System.Drawing.SystemColors.ControlLight;
            this.m_MessageBody.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.m_MessageBody.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.m_MessageBody.Location = new System.Drawing.Point(84, 75);
            this.m_MessageBody.Name = "m_MessageBody";
            this.m_MessageBody.ReadOnly = true;
            this.m_MessageBody.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.Vertical;
            this.m_MessageBody.Size = new System.Drawing.Size(375, 137);
            this.m_MessageBody.TabIndex = 3;
            this.m_MessageBody.Text = "";
            // 
            // m_pictureBox
            // 
            this.m_pictureBox.Image = global::FenbeRex.SessionUtilities.Properties.Resources.broadcast_message;
            this.m_pictureBox.Location = new System.Drawing.Point(0, 1);
            this.m_pictureBox.Name = "m_pictureBox";
            this.m_pictureBox.Size = new System.Drawing.Size(471, 57);
            this.m_pictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.m_pictureBox.TabIndex = 4;
            this.m_pictureBox.TabStop = false;
            // 
            // AgentBroadcastForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.ControlLight;
            this.ClientSize = new System.Drawing.Size(471, 261);
            this.Controls.Add(this.m_pictureBox);
            this.Controls.Add(this.m_MessageBody);
            this.Controls.Add(this.m_TypeIcon);
            this.Controls.Add(this.m_CloseButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AgentBroadcastForm";
            this.Text = "AgentBroadcastForm";
            this.Load += new System.EventHandler(this.AgentBroadcastForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.m_TypeIcon)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_pictureBox)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button m_CloseButton;
        private System.Windows.Forms.PictureBox m_TypeIcon;
        private System.Windows.Forms.RichTextBox m_MessageBody;
        private System.Windows.Forms.PictureBox m_pictureBox;
    }
}
