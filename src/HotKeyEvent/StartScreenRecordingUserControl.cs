/*
 * Shows the prompt that starts a screen recording: a description label, a round red button and a
 * caption below it, with texts and write direction taken from the notification data. Clicking the
 * button only raises onStartScreenRecordin; starting the recording is left to the subscriber. On
 * Load the labels are capped at the initial width and the button is forced square, and hovering
 * swaps its red shade.
 */
#region

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using FenbeRex.SAInfrastructure.NotificationData;
using FenbeRex.SAInfrastructure.UnmanagedInterface;
using MetroFramework.Controls;

#endregion

namespace FenbeRex.SessionUtilities.HotKeyEvent
{
	public class StartScreenRecordingUserControl : MetroUserControl, IUserControl
	{
		#region Protected Members

		#region Constants

		#endregion

		#region Properties

		protected HotKeyEventNotificationData m_HotKeyEventNotificationData;
		protected Size m_InitialSize;

		#endregion

		#endregion

		#region Private Members

		#endregion

		#region Public Members

		public delegate void StartScreenRecordinDelegate();

		public event StartScreenRecordinDelegate onStartScreenRecordin;

		#endregion

		#region C'Tor

		public StartScreenRecordingUserControl(HotKeyEventNotificationData a_HotKeyEventNotificationData, Size a_InitialSize)
		{
			Log4cplus.DEBUG_LogMessage("Enter");

			// Init runs before the designer code and the RTL check, which reads the notification
			// data, so a null argument throws here.
			Init(a_HotKeyEventNotificationData, a_InitialSize);

			InitializeComponent();

			var l_ControlsList = new List<Control> { this, m_StartRecordDescriptionLabel, m_MainFlowLayoutPanel, m_StartRecodeCircleButton, m_RecordingLabel };

			if (m_HotKeyEventNotificationData.StringsToDisply.RTL == "RTL")
				UIHelper.SetControlWriteDirection(RightToLeft.Yes, l_ControlsList);
			else
				UIHelper.SetControlWriteDirection(RightToLeft.No, l_ControlsList);

			Log4cplus.DEBUG_LogMessage("Leave");
		}

		public void Init(HotKeyEventNotificationData a_HotKeyEventNotificationData, Size a_InitialSize)
		{
			Log4cplus.DEBUG_LogMessage("Enter");

			m_HotKeyEventNotificationData = a_HotKeyEventNotificationData;
			m_InitialSize = a_InitialSize;

			Log4cplus.DEBUG_LogMessage("Leave");
		}

		#endregion

		private void StartScreenRecordingUserControl_Load(object sender, EventArgs e)
		{
			Log4cplus.DEBUG_LogMessage("Enter");

			// A zero height means no height limit, so long texts wrap at the initial width.
			m_StartRecordDescriptionLabel.MaximumSize = new Size(m_InitialSize.Width, 0);
			m_RecordingLabel.MaximumSize = new Size(m_InitialSize.Width, 0);
			
			m_RecordingLabel.Text = m_HotKeyEventNotificationData.StringsToDisply.StartRecordin;
			m_StartRecordDescriptionLabel.Text = m_HotKeyEventNotificationData.StringsToDisply.RecordingDescription;

			// Clamps the button to a square of its smaller side; the designer's 84x84 size is left
			// unchanged.
			UIHelper.QuadrupleControl(m_StartRecodeCircleButton);

			Log4cplus.DEBUG_LogMessage("Leave");
		}

		private void m_StartRecordButton_Click(object sender, EventArgs e)
		{
			Log4cplus.DEBUG_LogMessage("Enter");

			// With no subscriber, the click does nothing.
			if (onStartScreenRecordin != null)
			{
				onStartScreenRecordin();
			}
				

			Log4cplus.DEBUG_LogMessage("Leave");
		}

		/// <summary>
		/// There is nothing to stop, because this control starts no timer or recording itself.
		/// </summary>
		public void Cancel()
		{
		}


		private void m_StartRecodeCircleButton_MouseEnter(object sender, EventArgs e)
		{
			// Uses a darker red while hovered; MouseLeave restores the designer's 212,38,65.
			m_StartRecodeCircleButton.BackColor = Color.FromArgb(168, 27, 61);
		}

		private void m_StartRecodeCircleButton_MouseLeave(object sender, EventArgs e)
		{
			m_StartRecodeCircleButton.BackColor = Color.FromArgb(212, 38, 65);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		private IContainer components;
		private CircleButton m_StartRecodeCircleButton;
		private Label m_StartRecordDescriptionLabel;
		private FlowLayoutPanel m_MainFlowLayoutPanel;
		private Label m_RecordingLabel;

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.m_StartRecordDescriptionLabel = new System.Windows.Forms.Label();
			this.m_MainFlowLayoutPanel = new System.Windows.Forms.FlowLayoutPanel();
			this.m_RecordingLabel = new System.Windows.Forms.Label();
			this.m_StartRecodeCircleButton = new FenbeRex.SessionUtilities.HotKeyEvent.CircleButton();
			this.m_MainFlowLayoutPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// m_StartRecordDescriptionLabel
			// 
			this.m_StartRecordDescriptionLabel.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.m_StartRecordDescriptionLabel.AutoSize = true;
			this.m_StartRecordDescriptionLabel.BackColor = System.Drawing.Color.Transparent;
			this.m_StartRecordDescriptionLabel.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.m_StartRecordDescriptionLabel.Font = new System.Drawing.Font("Arial", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.m_StartRecordDescriptionLabel.ForeColor = System.Drawing.Color.Black;
			this.m_StartRecordDescriptionLabel.Location = new System.Drawing.Point(16, 3);
			this.m_StartRecordDescriptionLabel.Margin = new System.Windows.Forms.Padding(3);
			this.m_StartRecordDescriptionLabel.Name = "m_StartRecordDescriptionLabel";
			this.m_StartRecordDescriptionLabel.Size = new System.Drawing.Size(58, 21);
			this.m_StartRecordDescriptionLabel.TabIndex = 0;
			this.m_StartRecordDescriptionLabel.Text = "label1";
			this.m_StartRecordDescriptionLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// m_MainFlowLayoutPanel
			// 
			this.m_MainFlowLayoutPanel.AutoSize = true;
			this.m_MainFlowLayoutPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.m_MainFlowLayoutPanel.BackColor = System.Drawing.Color.Transparent;
			this.m_MainFlowLayoutPanel.Controls.Add(this.m_StartRecordDescriptionLabel);
			this.m_MainFlowLayoutPanel.Controls.Add(this.m_StartRecodeCircleButton);
			this.m_MainFlowLayoutPanel.Controls.Add(this.m_RecordingLabel);
			this.m_MainFlowLayoutPanel.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
			this.m_MainFlowLayoutPanel.Location = new System.Drawing.Point(0, 16);
			this.m_MainFlowLayoutPanel.Name = "m_MainFlowLayoutPanel";
			this.m_MainFlowLayoutPanel.Size = new System.Drawing.Size(90, 137);
			this.m_MainFlowLayoutPanel.TabIndex = 3;
			// 
			// m_RecordingLabel
			// 
			this.m_RecordingLabel.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.m_RecordingLabel.AutoSize = true;
			this.m_RecordingLabel.Font = new System.Drawing.Font("Arial", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.m_RecordingLabel.ForeColor = System.Drawing.Color.Black;
			this.m_RecordingLabel.Location = new System.Drawing.Point(16, 116);
			this.m_RecordingLabel.Name = "m_RecordingLabel";
			this.m_RecordingLabel.Size = new System.Drawing.Size(58, 21);
			this.m_RecordingLabel.TabIndex = 2;
			this.m_RecordingLabel.Text = "label1";
			this.m_RecordingLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// m_StartRecodeCircleButton
			// 
			this.m_StartRecodeCircleButton.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.m_StartRecodeCircleButton.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.m_StartRecodeCircleButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(212)))), ((int)(((byte)(38)))), ((int)(((byte)(65)))));
			this.m_StartRecodeCircleButton.ForeColor = System.Drawing.Color.Transparent;
			this.m_StartRecodeCircleButton.Location = new System.Drawing.Point(3, 32);
			this.m_StartRecodeCircleButton.Margin = new System.Windows.Forms.Padding(3, 5, 3, 0);
			this.m_StartRecodeCircleButton.MinimumSize = new System.Drawing.Size(84, 84);
			this.m_StartRecodeCircleButton.Name = "m_StartRecodeCircleButton";
			this.m_StartRecodeCircleButton.Size = new System.Drawing.Size(84, 84);
			this.m_StartRecodeCircleButton.TabIndex = 1;
			this.m_StartRecodeCircleButton.TabStop = false;
			this.m_StartRecodeCircleButton.UseVisualStyleBackColor = false;
			this.m_StartRecodeCircleButton.Click += new System.EventHandler(this.m_StartRecordButton_Click);
			this.m_StartRecodeCircleButton.MouseEnter += new System.EventHandler(this.m_StartRecodeCircleButton_MouseEnter);
			this.m_StartRecodeCircleButton.MouseLeave += new System.EventHandler(this.m_StartRecodeCircleButton_MouseLeave);
			// 
			// StartScreenRecordingUserControl
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.AutoSize = true;
			this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.BackColor = System.Drawing.Color.Transparent;
			this.Controls.Add(this.m_MainFlowLayoutPanel);
			this.Name = "StartScreenRecordingUserControl";
			this.Size = new System.Drawing.Size(93, 156);
			this.Load += new System.EventHandler(this.StartScreenRecordingUserControl_Load);
			this.m_MainFlowLayoutPanel.ResumeLayout(false);
			this.m_MainFlowLayoutPanel.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion
	}
}
