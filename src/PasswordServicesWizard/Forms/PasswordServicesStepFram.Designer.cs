using System.Drawing;
using System.Windows.Forms;
using FenbeRex.SessionUtilities.Properties;
using FenbeRex.SessionUtilities.PasswordServicesWizard;

namespace FenbeRex.SessionUtilities.PasswordServicesWizard.Forms
{
    partial class PasswordServicesStepFram
    {
        private delegate bool LoadNextStepDelegate(object a_pStringData);
        private delegate void SetErrorModeDelegate(object a_pStringData, bool a_FatalError);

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
            this.m_UserControlPanel = new System.Windows.Forms.Panel();
            this.m_UnderlinePictureBox = new System.Windows.Forms.PictureBox();
            this.m_ErrorTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.m_ButtonsFlowLayoutPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.m_CancelButton = new System.Windows.Forms.Button();
            this.m_ContinueButton = new System.Windows.Forms.Button();
            this.m_MainTbleLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.m_IconFlowLayoutPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.m_PictureBox = new System.Windows.Forms.PictureBox();
            this.m_PasswordServiceProgressUserControl = new FenbeRex.SessionUtilities.PasswordServicesWizard.Forms.PasswordServiceProgressUserControl();
            this.m_ErrorUserControl = new FenbeRex.SessionUtilities.PasswordServicesWizard.Forms.ErrorUserControl();
            this.m_FlowLayoutPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_UnderlinePictureBox)).BeginInit();
            this.m_ButtonsFlowLayoutPanel.SuspendLayout();
            this.m_MainTbleLayoutPanel.SuspendLayout();
            this.m_IconFlowLayoutPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_PictureBox)).BeginInit();
            this.SuspendLayout();
            // 
            // m_FlowLayoutPanel
            // 
            this.m_FlowLayoutPanel.AutoScroll = true;
            this.m_FlowLayoutPanel.AutoSize = true;
            this.m_FlowLayoutPanel.BackColor = System.Drawing.Color.White;
            this.m_FlowLayoutPanel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.m_FlowLayoutPanel.Controls.Add(this.m_PasswordServiceProgressUserControl);
            this.m_FlowLayoutPanel.Controls.Add(this.m_UserControlPanel);
            this.m_FlowLayoutPanel.Controls.Add(this.m_UnderlinePictureBox);
            this.m_FlowLayoutPanel.Controls.Add(this.m_ErrorTableLayoutPanel);
            this.m_FlowLayoutPanel.Controls.Add(this.m_ErrorUserControl);
            this.m_FlowLayoutPanel.Controls.Add(this.m_ButtonsFlowLayoutPanel);
            this.m_FlowLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_FlowLayoutPanel.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.m_FlowLayoutPanel.Location = new System.Drawing.Point(101, 3);
            this.m_FlowLayoutPanel.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
            this.m_FlowLayoutPanel.Name = "m_FlowLayoutPanel";
            this.m_FlowLayoutPanel.Size = new System.Drawing.Size(808, 495);
            this.m_FlowLayoutPanel.TabIndex = 0;
            this.m_FlowLayoutPanel.WrapContents = false;
            this.m_FlowLayoutPanel.Resize += new System.EventHandler(this.m_FlowLayoutPanel_Resize);
            // 
            // m_UserControlPanel
            // 
            this.m_UserControlPanel.BackColor = System.Drawing.Color.White;
            this.m_UserControlPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_UserControlPanel.Location = new System.Drawing.Point(0, 58);
            this.m_UserControlPanel.Margin = new System.Windows.Forms.Padding(0);
            this.m_UserControlPanel.Name = "m_UserControlPanel";
            this.m_UserControlPanel.Size = new System.Drawing.Size(224, 200);
            this.m_UserControlPanel.TabIndex = 4;
            this.m_UserControlPanel.TabStop = true;
            // 
            // m_UnderlinePictureBox
            // 
            this.m_UnderlinePictureBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_UnderlinePictureBox.Image = global::FenbeRex.SessionUtilities.Properties.Resources.big_line;
            this.m_UnderlinePictureBox.Location = new System.Drawing.Point(0, 278);
            this.m_UnderlinePictureBox.Margin = new System.Windows.Forms.Padding(0, 20, 0, 10);
            this.m_UnderlinePictureBox.Name = "m_UnderlinePictureBox";
            this.m_UnderlinePictureBox.Size = new System.Drawing.Size(224, 2);
            this.m_UnderlinePictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.m_UnderlinePictureBox.TabIndex = 6;
            this.m_UnderlinePictureBox.TabStop = false;
            // 
            // m_ErrorTableLayoutPanel
            // 
            this.m_ErrorTableLayoutPanel.ColumnCount = 1;
            this.m_ErrorTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_ErrorTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.m_ErrorTableLayoutPanel.Location = new System.Drawing.Point(3, 293);
            this.m_ErrorTableLayoutPanel.Name = "m_ErrorTableLayoutPanel";
            this.m_ErrorTableLayoutPanel.RowCount = 1;
            this.m_ErrorTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_ErrorTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 1F));
            this.m_ErrorTableLayoutPanel.Size = new System.Drawing.Size(0, 0);
            this.m_ErrorTableLayoutPanel.TabIndex = 5;
            // 
            // m_ButtonsFlowLayoutPanel
            // 
            this.m_ButtonsFlowLayoutPanel.AutoSize = true;
            this.m_ButtonsFlowLayoutPanel.BackColor = System.Drawing.Color.White;
            this.m_ButtonsFlowLayoutPanel.Controls.Add(this.m_CancelButton);
            this.m_ButtonsFlowLayoutPanel.Controls.Add(this.m_ContinueButton);
            this.m_ButtonsFlowLayoutPanel.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.m_ButtonsFlowLayoutPanel.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            this.m_ButtonsFlowLayoutPanel.Location = new System.Drawing.Point(0, 357);
            this.m_ButtonsFlowLayoutPanel.Margin = new System.Windows.Forms.Padding(0, 10, 0, 0);
            this.m_ButtonsFlowLayoutPanel.Name = "m_ButtonsFlowLayoutPanel";
            this.m_ButtonsFlowLayoutPanel.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.m_ButtonsFlowLayoutPanel.Size = new System.Drawing.Size(224, 30);
            this.m_ButtonsFlowLayoutPanel.TabIndex = 3;
            this.m_ButtonsFlowLayoutPanel.WrapContents = false;
            // 
            // m_CancelButton
            // 
            this.m_CancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.m_CancelButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(237)))), ((int)(((byte)(237)))), ((int)(((byte)(237)))));
            this.m_CancelButton.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(155)))), ((int)(((byte)(155)))), ((int)(((byte)(155)))));
            this.m_CancelButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.m_CancelButton.Font = new System.Drawing.Font("Arial", 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_CancelButton.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(74)))), ((int)(((byte)(74)))), ((int)(((byte)(74)))));
            this.m_CancelButton.Location = new System.Drawing.Point(115, 3);
            this.m_CancelButton.Name = "m_CancelButton";
            this.m_CancelButton.Size = new System.Drawing.Size(106, 24);
            this.m_CancelButton.TabIndex = 5;
            this.m_CancelButton.Text = "button1";
            this.m_CancelButton.UseVisualStyleBackColor = false;
            this.m_CancelButton.Click += new System.EventHandler(this.m_CancelButton_Click);
            // 
            // m_ContinueButton
            // 
            this.m_ContinueButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.m_ContinueButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(59)))), ((int)(((byte)(176)))), ((int)(((byte)(0)))));
            this.m_ContinueButton.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(45)))), ((int)(((byte)(134)))), ((int)(((byte)(0)))));
            this.m_ContinueButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.m_ContinueButton.Font = new System.Drawing.Font("Arial", 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_ContinueButton.ForeColor = System.Drawing.Color.White;
            this.m_ContinueButton.Location = new System.Drawing.Point(3, 3);
            this.m_ContinueButton.Name = "m_ContinueButton";
            this.m_ContinueButton.Size = new System.Drawing.Size(106, 24);
            this.m_ContinueButton.TabIndex = 4;
            this.m_ContinueButton.Text = "button1";
            this.m_ContinueButton.UseVisualStyleBackColor = false;
            this.m_ContinueButton.Click += new System.EventHandler(this.m_ContinueButton_Click);
            // 
            // m_MainTbleLayoutPanel
            // 
            this.m_MainTbleLayoutPanel.AutoSize = true;
            this.m_MainTbleLayoutPanel.BackColor = System.Drawing.Color.White;
            this.m_MainTbleLayoutPanel.ColumnCount = 2;
            this.m_MainTbleLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.m_MainTbleLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.m_MainTbleLayoutPanel.Controls.Add(this.m_FlowLayoutPanel, 0, 0);
            this.m_MainTbleLayoutPanel.Controls.Add(this.m_IconFlowLayoutPanel, 0, 0);
            this.m_MainTbleLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_MainTbleLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.m_MainTbleLayoutPanel.Name = "m_MainTbleLayoutPanel";
            this.m_MainTbleLayoutPanel.RowCount = 1;
            this.m_MainTbleLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_MainTbleLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 757F));
            this.m_MainTbleLayoutPanel.Size = new System.Drawing.Size(912, 501);
            this.m_MainTbleLayoutPanel.TabIndex = 1;
            // 
            // m_IconFlowLayoutPanel
            // 
            this.m_IconFlowLayoutPanel.Controls.Add(this.m_PictureBox);
            this.m_IconFlowLayoutPanel.Location = new System.Drawing.Point(3, 3);
            this.m_IconFlowLayoutPanel.Name = "m_IconFlowLayoutPanel";
            this.m_IconFlowLayoutPanel.Size = new System.Drawing.Size(95, 165);
            this.m_IconFlowLayoutPanel.TabIndex = 1;
            // 
            // m_PictureBox
            // 
            this.m_PictureBox.BackColor = System.Drawing.Color.White;
            this.m_PictureBox.Location = new System.Drawing.Point(3, 3);
            this.m_PictureBox.Name = "m_PictureBox";
            this.m_PictureBox.Size = new System.Drawing.Size(75, 107);
            this.m_PictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.m_PictureBox.TabIndex = 1;
            this.m_PictureBox.TabStop = false;
            // 
            // m_PasswordServiceProgressUserControl
            // 
            this.m_PasswordServiceProgressUserControl.AutoSize = true;
            this.m_PasswordServiceProgressUserControl.BackColor = System.Drawing.Color.White;
            this.m_PasswordServiceProgressUserControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_PasswordServiceProgressUserControl.Location = new System.Drawing.Point(0, 0);
            this.m_PasswordServiceProgressUserControl.Margin = new System.Windows.Forms.Padding(0);
            this.m_PasswordServiceProgressUserControl.Name = "m_PasswordServiceProgressUserControl";
            this.m_PasswordServiceProgressUserControl.Padding = new System.Windows.Forms.Padding(0, 0, 0, 10);
            this.m_PasswordServiceProgressUserControl.Size = new System.Drawing.Size(224, 58);
            this.m_PasswordServiceProgressUserControl.TabIndex = 1;
            // 
            // m_ErrorUserControl
            // 
            this.m_ErrorUserControl.AutoSize = true;
            this.m_ErrorUserControl.BackColor = System.Drawing.Color.White;
            this.m_ErrorUserControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_ErrorUserControl.Location = new System.Drawing.Point(0, 296);
            this.m_ErrorUserControl.Margin = new System.Windows.Forms.Padding(0);
            this.m_ErrorUserControl.Name = "m_ErrorUserControl";
            this.m_ErrorUserControl.Padding = new System.Windows.Forms.Padding(12, 12, 12, 12);
            this.m_ErrorUserControl.Size = new System.Drawing.Size(224, 51);
            this.m_ErrorUserControl.TabIndex = 0;
            this.m_ErrorUserControl.Visible = false;
            // 
            // PasswordServicesStepFram
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.AutoSize = true;
            this.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.m_MainTbleLayoutPanel);
            this.MinimumSize = new System.Drawing.Size(780, 501);
            this.Name = "PasswordServicesStepFram";
            this.Size = new System.Drawing.Size(912, 501);
            this.Load += new System.EventHandler(this.PasswordServicesStepFram_Load);
            this.Resize += new System.EventHandler(this.PasswordServicesStepFram_Resize);
            this.m_FlowLayoutPanel.ResumeLayout(false);
            this.m_FlowLayoutPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_UnderlinePictureBox)).EndInit();
            this.m_ButtonsFlowLayoutPanel.ResumeLayout(false);
            this.m_MainTbleLayoutPanel.ResumeLayout(false);
            this.m_MainTbleLayoutPanel.PerformLayout();
            this.m_IconFlowLayoutPanel.ResumeLayout(false);
            this.m_IconFlowLayoutPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_PictureBox)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.ComponentModel.IContainer components;
        private FlowLayoutPanel m_FlowLayoutPanel;
        private FlowLayoutPanel m_ButtonsFlowLayoutPanel;
        private Button m_ContinueButton;
        private Button m_CancelButton;
        private PasswordServiceProgressUserControl m_PasswordServiceProgressUserControl;
        private TableLayoutPanel m_MainTbleLayoutPanel;
        private PictureBox m_PictureBox;
        private FlowLayoutPanel m_IconFlowLayoutPanel;
        private Panel m_UserControlPanel;
        private TableLayoutPanel m_ErrorTableLayoutPanel;
        private ErrorUserControl m_ErrorUserControl;
        private PictureBox m_UnderlinePictureBox;
    }
}
