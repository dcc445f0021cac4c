namespace FenbeRex.SessionUtilities
{
    partial class AgentChatForm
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
            this.m_But1 = new System.Windows.Forms.Button();
            this.m_But2 = new System.Windows.Forms.Button();
            this.m_Messge = new System.Windows.Forms.Label();
            this.m_pictureBox = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.m_pictureBox)).BeginInit();
            this.SuspendLayout();
            // 
            // m_But1
            // 
            this.m_But1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.m_But1.Location = new System.Drawing.Point(307, 204);
            this.m_But1.Name = "m_But1";
            this.m_But1.Size = new System.Drawing.Size(128, 23);
            this.m_But1.TabIndex = 1;
            this.m_But1.Text = "button1";
            this.m_But1.UseVisualStyleBackColor = true;
            this.m_But1.Click += new System.EventHandler(this.m_But1_Click);
            // 
            // m_But2
            // 
            this.m_But2.Location = new System.Drawing.Point(37, 204);
            this.m_But2.Name = "m_But2";
            this.m_But2.Size = new System.Drawing.Size(128, 23);
            this.m_But2.TabIndex = 2;
            this.m_But2.Text = "button2";
            this.m_But2.UseVisualStyleBackColor = true;
            this.m_But2.Click += new System.EventHandler(this.m_But2_Click);
            // 
            // m_Messge
            // 
            this.m_Messge.AccessibleRole = System.Windows.Forms.AccessibleRole.ScrollBar;
            this.m_Messge.AutoEllipsis = true;
            this.m_Messge.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_Messge.Location = new System.Drawing.Point(2, 65);
            this.m_Messge.Name = "m_Messge";
            this.m_Messge.Size = new System.Drawing.Size(471, 112);
            this.m_Messge.TabIndex = 3;
            this.m_Messge.Text = "label1";
            this.m_Messge.Click += new System.EventHandler(this.m_Messge_Click);
            // 
            // m_pictureBox
            // 
            this.m_pictureBox.Image = global::FenbeRex.SessionUtilities.Properties.Resources.chat_invitation;
            this.m_pictureBox.Location = new System.Drawing.Point(2, 1);
            this.m_pictureBox.Name = "m_pictureBox";
            this.m_pictureBox.Size = new System.Drawing.Size(471, 57);
            this.m_pictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.m_pictureBox.TabIndex = 5;
            this.m_pictureBox.TabStop = false;
            // 
            // AgentChatForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.ControlLight;
            this.ClientSize = new System.Drawing.Size(473, 262);
            this.Controls.Add(this.m_pictureBox);
            this.Controls.Add(this.m_Messge);
            this.Controls.Add(this.m_But2);
            this.Controls.Add(this.m_But1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AgentChatForm";
            this.Text = "AgentChatForm";
            this.Load += new System.EventHandler(this.AgentChatForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.m_pictureBox)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button m_But1;
        private System.Windows.Forms.Button m_But2;
        private System.Windows.Forms.Label m_Messge;
        private System.Windows.Forms.PictureBox m_pictureBox;
    }
}
