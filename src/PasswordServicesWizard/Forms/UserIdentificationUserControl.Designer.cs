namespace FenbeRex.SessionUtilities.PasswordServicesWizard.Forms
{
    partial class UserIdentificationUserControl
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
            this.m_Information = new System.Windows.Forms.Label();
            this.m_Description = new System.Windows.Forms.Label();
            this.m_UserName = new System.Windows.Forms.Label();
            this.m_UserNameValue = new System.Windows.Forms.TextBox();
            this.m_Domain = new System.Windows.Forms.Label();
            this.m_DomainValue = new FenbeRex.SessionUtilities.ComboBoxWithBorders();
            this.m_FlowLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_FlowLayoutPanel
            // 
            this.m_FlowLayoutPanel.AutoSize = true;
            this.m_FlowLayoutPanel.BackColor = System.Drawing.Color.White;
            this.m_FlowLayoutPanel.Controls.Add(this.m_Information);
            this.m_FlowLayoutPanel.Controls.Add(this.m_Description);
            this.m_FlowLayoutPanel.Controls.Add(this.m_UserName);
            this.m_FlowLayoutPanel.Controls.Add(this.m_UserNameValue);
            this.m_FlowLayoutPanel.Controls.Add(this.m_Domain);
            this.m_FlowLayoutPanel.Controls.Add(this.m_DomainValue);
            this.m_FlowLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_FlowLayoutPanel.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.m_FlowLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.m_FlowLayoutPanel.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
            this.m_FlowLayoutPanel.Name = "m_FlowLayoutPanel";
            this.m_FlowLayoutPanel.Size = new System.Drawing.Size(631, 189);
            this.m_FlowLayoutPanel.TabIndex = 0;
            this.m_FlowLayoutPanel.WrapContents = false;
            // 
            // m_Information
            // 
            this.m_Information.AutoSize = true;
            this.m_Information.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_Information.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(74)))), ((int)(((byte)(74)))), ((int)(((byte)(74)))));
            this.m_Information.Location = new System.Drawing.Point(0, 0);
            this.m_Information.Margin = new System.Windows.Forms.Padding(0);
            this.m_Information.Name = "m_Information";
            this.m_Information.Size = new System.Drawing.Size(50, 18);
            this.m_Information.TabIndex = 7;
            this.m_Information.Text = "label2";
            // 
            // m_Description
            // 
            this.m_Description.AutoSize = true;
            this.m_Description.Font = new System.Drawing.Font("Arial", 12F);
            this.m_Description.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(74)))), ((int)(((byte)(74)))), ((int)(((byte)(74)))));
            this.m_Description.Location = new System.Drawing.Point(0, 18);
            this.m_Description.Margin = new System.Windows.Forms.Padding(0);
            this.m_Description.Name = "m_Description";
            this.m_Description.Size = new System.Drawing.Size(50, 18);
            this.m_Description.TabIndex = 5;
            this.m_Description.Text = "label1";
            // 
            // m_UserName
            // 
            this.m_UserName.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.m_UserName.AutoSize = true;
            this.m_UserName.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_UserName.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(74)))), ((int)(((byte)(74)))), ((int)(((byte)(74)))));
            this.m_UserName.Location = new System.Drawing.Point(0, 61);
            this.m_UserName.Margin = new System.Windows.Forms.Padding(0, 25, 0, 0);
            this.m_UserName.Name = "m_UserName";
            this.m_UserName.Size = new System.Drawing.Size(50, 18);
            this.m_UserName.TabIndex = 0;
            this.m_UserName.Text = "label1";
            // 
            // m_UserNameValue
            // 
            this.m_UserNameValue.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.m_UserNameValue.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.m_UserNameValue.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_UserNameValue.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(74)))), ((int)(((byte)(74)))), ((int)(((byte)(74)))));
            this.m_UserNameValue.Location = new System.Drawing.Point(0, 82);
            this.m_UserNameValue.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
            this.m_UserNameValue.Name = "m_UserNameValue";
            this.m_UserNameValue.Size = new System.Drawing.Size(316, 26);
            this.m_UserNameValue.TabIndex = 1;
            // 
            // m_Domain
            // 
            this.m_Domain.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.m_Domain.AutoSize = true;
            this.m_Domain.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_Domain.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(74)))), ((int)(((byte)(74)))), ((int)(((byte)(74)))));
            this.m_Domain.Location = new System.Drawing.Point(0, 121);
            this.m_Domain.Margin = new System.Windows.Forms.Padding(0, 10, 0, 0);
            this.m_Domain.Name = "m_Domain";
            this.m_Domain.Size = new System.Drawing.Size(50, 18);
            this.m_Domain.TabIndex = 2;
            this.m_Domain.Text = "label1";
            // 
            // m_DomainValue
            // 
            this.m_DomainValue.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.m_DomainValue.BorderColor = System.Drawing.Color.Black;
            this.m_DomainValue.BorderStyle = System.Windows.Forms.ButtonBorderStyle.Solid;
            this.m_DomainValue.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_DomainValue.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.m_DomainValue.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_DomainValue.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(74)))), ((int)(((byte)(74)))), ((int)(((byte)(74)))));
            this.m_DomainValue.Location = new System.Drawing.Point(0, 142);
            this.m_DomainValue.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
            this.m_DomainValue.Name = "m_DomainValue";
            this.m_DomainValue.Size = new System.Drawing.Size(316, 26);
            this.m_DomainValue.TabIndex = 3;
            // 
            // UserIdentificationUserControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.AutoSize = true;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.m_FlowLayoutPanel);
            this.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
            this.Name = "UserIdentificationUserControl";
            this.Size = new System.Drawing.Size(631, 189);
            this.Resize += new System.EventHandler(this.UserIdentificationUserControl_Resize);
            this.m_FlowLayoutPanel.ResumeLayout(false);
            this.m_FlowLayoutPanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.FlowLayoutPanel m_FlowLayoutPanel;
        private System.Windows.Forms.Label m_Information;
        private System.Windows.Forms.Label m_Description;
        private ComboBoxWithBorders m_DomainValue;
        private System.Windows.Forms.Label m_UserName;
        private System.Windows.Forms.TextBox m_UserNameValue;
        private System.Windows.Forms.Label m_Domain;

    }
}
