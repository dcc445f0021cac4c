namespace FenbeRex.SessionUtilities.PasswordServicesWizard.Forms
{
    partial class SuccessUserControl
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
            this.m_SuccessLabel = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // m_SuccessLabel
            // 
            this.m_SuccessLabel.AutoSize = true;
            this.m_SuccessLabel.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_SuccessLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(74)))), ((int)(((byte)(74)))), ((int)(((byte)(74)))));
            this.m_SuccessLabel.Location = new System.Drawing.Point(3, 0);
            this.m_SuccessLabel.Name = "m_SuccessLabel";
            this.m_SuccessLabel.Size = new System.Drawing.Size(50, 18);
            this.m_SuccessLabel.TabIndex = 0;
            this.m_SuccessLabel.Text = "label1";
            // 
            // SuccessUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.m_SuccessLabel);
            this.Name = "SuccessUserControl";
            this.Size = new System.Drawing.Size(702, 115);
            this.Load += new System.EventHandler(this.SuccessUserControl_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label m_SuccessLabel;
    }
}
