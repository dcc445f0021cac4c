namespace FenbeRex.SessionUtilities
{
    partial class AgentRebootForm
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
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AgentRebootForm));
            this.m_CloseBut = new System.Windows.Forms.Button();
            this.m_MessageBody = new System.Windows.Forms.RichTextBox();
            this.m_RebotNow = new System.Windows.Forms.RadioButton();
            this.m_Remind = new System.Windows.Forms.RadioButton();
            this.m_RestartAt = new System.Windows.Forms.RadioButton();
            this.m_DontBother = new System.Windows.Forms.RadioButton();
            this.m_RemindValues = new System.Windows.Forms.ComboBox();
            this.m_RebootDateTimePicker = new System.Windows.Forms.DateTimePicker();
            this.m_tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.m_tableLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_CloseBut
            // 
            this.m_CloseBut.Location = new System.Drawing.Point(165, 202);
            this.m_CloseBut.Name = "m_CloseBut";
            this.m_CloseBut.Size = new System.Drawing.Size(137, 26);
            this.m_CloseBut.TabIndex = 0;
            this.m_CloseBut.Text = "Close";
            this.m_CloseBut.UseVisualStyleBackColor = true;
            this.m_CloseBut.Click += new System.EventHandler(this.m_CloseBut_Click);
            // 
            // m_MessageBody
            // 
            this.m_MessageBody.BackColor = System.Drawing.SystemColors.ControlLight;
            this.m_MessageBody.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.m_MessageBody.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.m_MessageBody.Location = new System.Drawing.Point(18, 12);
            this.m_MessageBody.Name = "m_MessageBody";
            this.m_MessageBody.ReadOnly = true;
            this.m_MessageBody.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.Vertical;
            this.m_MessageBody.Size = new System.Drawing.Size(436, 48);
            this.m_MessageBody.TabIndex = 6;
            this.m_MessageBody.Text = "";
            // 
            // m_RebotNow
            // 
            this.m_RebotNow.AutoSize = true;
            this.m_RebotNow.Location = new System.Drawing.Point(3, 3);
            this.m_RebotNow.Name = "m_RebotNow";
            this.m_RebotNow.Size = new System.Drawing.Size(93, 18);
            this.m_RebotNow.TabIndex = 7;
            this.m_RebotNow.TabStop = true;
            this.m_RebotNow.Text = "Reboot now";
            this.m_RebotNow.UseVisualStyleBackColor = true;
            this.m_RebotNow.CheckedChanged += new System.EventHandler(this.OnRadioButtonsChanged);
            // 
            // m_Remind
            // 
            this.m_Remind.Location = new System.Drawing.Point(3, 31);
            this.m_Remind.Name = "m_Remind";
            this.m_Remind.Size = new System.Drawing.Size(209, 21);
            this.m_Remind.TabIndex = 8;
            this.m_Remind.TabStop = true;
            this.m_Remind.Text = "Remind me in";
            this.m_Remind.UseVisualStyleBackColor = true;
            this.m_Remind.CheckedChanged += new System.EventHandler(this.OnRadioButtonsChanged);
            // 
            // m_RestartAt
            // 
            this.m_RestartAt.AutoSize = true;
            this.m_RestartAt.Location = new System.Drawing.Point(3, 60);
            this.m_RestartAt.Name = "m_RestartAt";
            this.m_RestartAt.Size = new System.Drawing.Size(79, 18);
            this.m_RestartAt.TabIndex = 9;
            this.m_RestartAt.TabStop = true;
            this.m_RestartAt.Text = "Restart at";
            this.m_RestartAt.UseVisualStyleBackColor = true;
            this.m_RestartAt.CheckedChanged += new System.EventHandler(this.OnRadioButtonsChanged);
            // 
            // m_DontBother
            // 
            this.m_DontBother.AutoSize = true;
            this.m_DontBother.Location = new System.Drawing.Point(3, 88);
            this.m_DontBother.Name = "m_DontBother";
            this.m_DontBother.Size = new System.Drawing.Size(149, 18);
            this.m_DontBother.TabIndex = 10;
            this.m_DontBother.TabStop = true;
            this.m_DontBother.Text = "Don't bother me again";
            this.m_DontBother.UseVisualStyleBackColor = true;
            this.m_DontBother.CheckedChanged += new System.EventHandler(this.OnRadioButtonsChanged);
            // 
            // m_RemindValues
            // 
            this.m_RemindValues.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.m_RemindValues.BackColor = System.Drawing.SystemColors.ControlLight;
            this.m_RemindValues.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_RemindValues.FormattingEnabled = true;
            this.m_RemindValues.Location = new System.Drawing.Point(293, 32);
            this.m_RemindValues.Name = "m_RemindValues";
            this.m_RemindValues.Size = new System.Drawing.Size(140, 22);
            this.m_RemindValues.TabIndex = 11;
            // 
            // m_RebootDateTimePicker
            // 
            this.m_RebootDateTimePicker.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.m_RebootDateTimePicker.CalendarMonthBackground = System.Drawing.SystemColors.ControlLight;
            this.m_RebootDateTimePicker.CalendarTitleBackColor = System.Drawing.SystemColors.ControlLight;
            this.m_RebootDateTimePicker.CalendarTitleForeColor = System.Drawing.SystemColors.ControlLight;
            this.m_RebootDateTimePicker.Format = System.Windows.Forms.DateTimePickerFormat.Time;
            this.m_RebootDateTimePicker.Location = new System.Drawing.Point(293, 60);
            this.m_RebootDateTimePicker.Name = "m_RebootDateTimePicker";
            this.m_RebootDateTimePicker.ShowUpDown = true;
            this.m_RebootDateTimePicker.Size = new System.Drawing.Size(140, 22);
            this.m_RebootDateTimePicker.TabIndex = 12;
            // 
            // m_tableLayoutPanel
            // 
            this.m_tableLayoutPanel.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.m_tableLayoutPanel.ColumnCount = 2;
            this.m_tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.m_tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tableLayoutPanel.Controls.Add(this.m_DontBother, 0, 3);
            this.m_tableLayoutPanel.Controls.Add(this.m_RebotNow, 0, 0);
            this.m_tableLayoutPanel.Controls.Add(this.m_RestartAt, 0, 2);
            this.m_tableLayoutPanel.Controls.Add(this.m_Remind, 0, 1);
            this.m_tableLayoutPanel.Controls.Add(this.m_RemindValues, 1, 1);
            this.m_tableLayoutPanel.Controls.Add(this.m_RebootDateTimePicker, 1, 2);
            this.m_tableLayoutPanel.GrowStyle = System.Windows.Forms.TableLayoutPanelGrowStyle.FixedSize;
            this.m_tableLayoutPanel.Location = new System.Drawing.Point(18, 66);
            this.m_tableLayoutPanel.Name = "m_tableLayoutPanel";
            this.m_tableLayoutPanel.RowCount = 4;
            this.m_tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 48.4375F));
            this.m_tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 51.5625F));
            this.m_tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.m_tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 33F));
            this.m_tableLayoutPanel.Size = new System.Drawing.Size(436, 119);
            this.m_tableLayoutPanel.TabIndex = 13;
            // 
            // AgentRebootForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.ControlLight;
            this.ClientSize = new System.Drawing.Size(472, 246);
            this.ControlBox = false;
            this.Controls.Add(this.m_tableLayoutPanel);
            this.Controls.Add(this.m_MessageBody);
            this.Controls.Add(this.m_CloseBut);
            this.Font = new System.Drawing.Font("Tahoma", 9F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "AgentRebootForm";
            this.Text = "Information";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.AgentRebootForm_Load);
            this.m_tableLayoutPanel.ResumeLayout(false);
            this.m_tableLayoutPanel.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button m_CloseBut;
        private System.Windows.Forms.RichTextBox m_MessageBody;
        private System.Windows.Forms.RadioButton m_RebotNow;
        private System.Windows.Forms.RadioButton m_Remind;
        private System.Windows.Forms.RadioButton m_RestartAt;
        private System.Windows.Forms.RadioButton m_DontBother;
        private System.Windows.Forms.ComboBox m_RemindValues;
        private System.Windows.Forms.DateTimePicker m_RebootDateTimePicker;
        private System.Windows.Forms.TableLayoutPanel m_tableLayoutPanel;
    }
}
