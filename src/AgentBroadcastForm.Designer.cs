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
            this.button1 = new System.Windows.Forms.Button();
            this.m_TypeIcon = new System.Windows.Forms.PictureBox();
            this.m_MessageBody = new System.Windows.Forms.RichTextBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.m_TypeIcon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(182, 222);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(87, 27);
            this.button1.TabIndex = 1;
            this.button1.Text = "Close";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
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
            // pictureBox1
            // 
            this.pictureBox1.Image = global::FenbeRex.SessionUtilities.Properties.Resources.broadcast_message;
            this.pictureBox1.Location = new System.Drawing.Point(0, 1);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(471, 57);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox1.TabIndex = 4;
            this.pictureBox1.TabStop = false;
            // 
            // AgentBroadcastForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.ControlLight;
            this.ClientSize = new System.Drawing.Size(471, 261);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.m_MessageBody);
            this.Controls.Add(this.m_TypeIcon);
            this.Controls.Add(this.button1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AgentBroadcastForm";
            this.Text = "AgentBroadcastForm";
            this.Load += new System.EventHandler(this.AgentBroadcastForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.m_TypeIcon)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.PictureBox m_TypeIcon;
        private System.Windows.Forms.RichTextBox m_MessageBody;
        private System.Windows.Forms.PictureBox pictureBox1;
    }
}
