/*
 * Shows a live countdown while a screen recording runs and lets the user stop it early. On Load it
 * builds a temp .mp4 path, starts the RecordingManager with that path and the encoding settings,
 * sets the end time to now plus MaxLength seconds, and starts a one-second timer. Each tick is
 * marshalled to the UI thread to refresh the remaining seconds. When they reach zero or the stop
 * button is clicked, the elapsed length is written into the notification data, the timer and
 * manager are stopped, and a spinner replaces the button. The manager's stop callback then raises
 * OnScreenRecordingComplete on the UI thread.
 */
#region

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using MetroFramework.Controls;
using FenbeRex.SAInfrastructure.Error;
using FenbeRex.SAInfrastructure.NotificationData;
using FenbeRex.SAInfrastructure.UnmanagedInterface;
using System.Timers;
using Timer = System.Timers.Timer;

#endregion



namespace FenbeRex.SessionUtilities.HotKeyEvent
{
	public class ScreenRecordingCountdownUserControl : MetroUserControl, IUserControl
	{
		#region Protected Members

		#region Constants

		#endregion

		#region Properties

		/// <summary>
		/// VideoFileName is written into this object during Load and VideoLength on stop.
		/// </summary>
		protected HotKeyEventNotificationData m_HotKeyEventNotificationData;
		/// <summary>
		/// No SynchronizingObject is set, so Elapsed runs on a thread-pool thread and must marshal
		/// to the UI thread before touching controls.
		/// </summary>
		protected Timer m_RecorderTimer;
		private RecordingManager m_RecordingManager;
		#endregion

		#endregion

		#region Private Members

		#endregion

		#region Public Members

		public delegate void ScreenRecordingCompleteDelegate();

		public event ScreenRecordingCompleteDelegate OnScreenRecordingComplete;

		/// <summary>
		/// Set in Load to start time plus MaxLength. It stays MinValue if Load skipped its work
		/// because the data was null.
		/// </summary>
		protected DateTime m_EstimatedEndTime = DateTime.MinValue;
		protected Size m_InitialSize = Size.Empty;

		#endregion

		#region C'Tor

		public ScreenRecordingCountdownUserControl(HotKeyEventNotificationData a_HotKeyEventNotificationData, Size a_InitialSize)
		{
			Log4cplus.DEBUG_LogMessage("Enter");

			// Init must run first because the RTL check below reads the notification data. A null
			// argument throws here even though Load tolerates null.
			Init(a_HotKeyEventNotificationData, a_InitialSize);

			InitializeComponent();

			var l_ControlsList = new List<Control> {this, m_MainFlowLayoutPanel, m_CountdownLabel, m_StopButton, m_RenderProgressSpinner};

			if (m_HotKeyEventNotificationData.StringsToDisply.RTL == "RTL")
				UIHelper.SetControlWriteDirection(RightToLeft.Yes, l_ControlsList);
			else
				UIHelper.SetControlWriteDirection(RightToLeft.No, l_ControlsList);

			m_RecorderTimer = new Timer();
			m_RecorderTimer.Elapsed += m_RecorderTimer_Elapsed;
			m_RecorderTimer.Interval = 1000;

			m_RecordingManager = new RecordingManager();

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

		private void ScreenRecordingCountdownUserControl_Load(object sender, EventArgs e)
		{
			Log4cplus.DEBUG_LogMessage("Enter");

			DateTime l_Now = DateTime.Now;
			TimeSpan l_TimeSpan = TimeSpan.MinValue;

			String l_FilePath;

			if (m_HotKeyEventNotificationData != null)
			{
				// Example: MaxLength 60 puts the end time 60 seconds after l_Now.
				l_TimeSpan = TimeSpan.FromSeconds(m_HotKeyEventNotificationData.MaxLength);
				m_EstimatedEndTime = l_Now.AddSeconds(l_TimeSpan.TotalSeconds);

				// The name joins day, month, year, hour, minute and second with underscores and
				// ends with _video.mp4. It is then placed in the user's temp folder.
				l_FilePath = String.Format("{0}_{1}_{2}_{3}_{4}_{5}_{6}.mp4", l_Now.Day, l_Now.Month, l_Now.Year, l_Now.Hour, l_Now.Minute, l_Now.Second, "video");

				m_HotKeyEventNotificationData.VideoFileName = Path.Combine(Path.GetTempPath(), l_FilePath);

				
				// StopRecordingCallback may arrive on any thread; it marshals back to the UI thread
				// itself.
				m_RecordingManager.Start(m_HotKeyEventNotificationData.VideoFileName, m_HotKeyEventNotificationData.EncodedName, m_HotKeyEventNotificationData.Bitrate, StopRecordingCallback);

				m_CountdownLabel.Text = m_HotKeyEventNotificationData.StringsToDisply.StopRecording;
				m_StopRecordingLabel.Text = m_HotKeyEventNotificationData.StringsToDisply.StopRecording;

				// A zero height in MaximumSize means no height limit, so the auto-sized labels
				// wrap at the initial width and grow downward.
				m_StopRecordingLabel.MaximumSize = new Size(m_InitialSize.Width, 0);
				m_CountdownLabel.MaximumSize = new Size(m_InitialSize.Width, 0);

				m_CountdownLabel.Text = m_HotKeyEventNotificationData.StringsToDisply.RecordinCountdownPrefix;

				m_TitleLabel.Text = m_HotKeyEventNotificationData.StringsToDisply.RecordinCountdownPrefix;

				m_TitleLabel.MaximumSize = new Size(m_InitialSize.Width, 0);

				// Draws the first value immediately; otherwise the label would show the prefix
				// until the first tick a second later.
				UpdateCountdown();

				m_RecorderTimer.Start();
			}

			Log4cplus.DEBUG_LogMessage("Leave");
		}

		protected void m_RecorderTimer_Elapsed(object sender, ElapsedEventArgs e)
		{
			Log4cplus.DEBUG_LogMessage("Enter");

			// Invoke blocks the timer thread until UpdateCountdown has run on the UI thread.
			Invoke(new UpdateCountdownDelegate(UpdateCountdown));

			Log4cplus.DEBUG_LogMessage("Leave");
		}

		protected delegate void UpdateCountdownDelegate();

		protected void UpdateCountdown()
		{
			Log4cplus.DEBUG_LogMessage("Enter");

			DateTime l_Now = DateTime.Now;
			TimeSpan l_TimeSpan = TimeSpan.MinValue;

			l_TimeSpan = m_EstimatedEndTime - l_Now;

			// When time is up, this reuses the stop-button path so the length, timer, manager and
			// UI are handled the same way as a manual stop.
			if (l_TimeSpan.TotalSeconds <= 0)
			{
				m_StopButton_Click(null, null);
			}
			else
			{
				// The cast truncates toward zero, so 59.7 s left shows 59.
				m_CountdownLabel.Text = String.Format("{0} {1}", (int) l_TimeSpan.TotalSeconds, m_HotKeyEventNotificationData.StringsToDisply.RecordinCountdownSuffix);
			}

			Log4cplus.DEBUG_LogMessage("Leave");
		}

		private void m_StopButton_Click(object sender, EventArgs e)
		{
			Log4cplus.DEBUG_LogMessage("Enter");

			DateTime l_Now = DateTime.Now;
			TimeSpan l_TimeSpan = TimeSpan.MinValue;

			l_TimeSpan = m_EstimatedEndTime - l_Now;

			// Remaining time below zero, or not below MaxLength, counts as full length. Otherwise
			// the length is MaxLength minus remaining, truncated: MaxLength 60 with 45.3 s left
			// gives (int)14.7 = 14.
			if (l_TimeSpan.TotalSeconds < 0 || l_TimeSpan.TotalSeconds >= m_HotKeyEventNotificationData.MaxLength)
			{
				m_HotKeyEventNotificationData.VideoLength = m_HotKeyEventNotificationData.MaxLength;
			}
			else
			{
				m_HotKeyEventNotificationData.VideoLength = (int)(m_HotKeyEventNotificationData.MaxLength - l_TimeSpan.TotalSeconds);
			}

			// The timer stops before the manager so the countdown stops ticking before the
			// recording is shut down.
			m_RecorderTimer.Stop();
			m_RecordingManager.Stop();

			m_StopButton.Visible = false;
			m_StopButton.Enabled = false;

			// The spinner takes the hidden button's place, size and anchor while the recording
			// finishes.
			m_RenderProgressSpinner.Visible = true;
			m_RenderProgressSpinner.Location = m_StopButton.Location;
			m_RenderProgressSpinner.Size = m_StopButton.Size;
			m_RenderProgressSpinner.Anchor = m_StopButton.Anchor;

			Log4cplus.DEBUG_LogMessage("Leave");
		}

		protected delegate void StopRenderDelegate();

		protected void StopRecordingCallback()
		{
			// Marshals to the UI thread before the completion event is raised.
			Invoke(new StopRenderDelegate(StopRenderAndExit));
		}

        public void StopRenderAndExit()
		{
            OnScreenRecordingComplete();
		}

		/// <summary>
		/// Stops the countdown and the recording without raising OnScreenRecordingComplete here.
		/// Any exception is logged and swallowed.
		/// </summary>
		public void Cancel()
		{
			Log4cplus.DEBUG_LogMessage("Enter");

			var l_Error = new Error();

			try
			{

				Log4cplus.DEBUG_LogMessage("Enter");

                m_RecorderTimer.Stop();
                m_RecordingManager.Stop();

				Log4cplus.DEBUG_LogMessage("Leave");

			}
			catch (Exception l_Exception)
			{
				l_Error.SetError(l_Exception);
				Log4cplus.ERROR_LogMessage(l_Error.BuildErrorReport());
			}


			Log4cplus.DEBUG_LogMessage("Leave");
		}

		private void m_StopButton_MouseEnter(object sender, EventArgs e)
		{
			Focus();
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
		private FlowLayoutPanel m_MainFlowLayoutPanel;
		private Label m_CountdownLabel;
		private Button m_StopButton;
		private MetroProgressSpinner m_RenderProgressSpinner;
		private Label m_TitleLabel;
		private Label m_StopRecordingLabel;

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.m_MainFlowLayoutPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.m_TitleLabel = new System.Windows.Forms.Label();
            this.m_CountdownLabel = new System.Windows.Forms.Label();
            this.m_StopButton = new System.Windows.Forms.Button();
            this.m_StopRecordingLabel = new System.Windows.Forms.Label();
            this.m_RenderProgressSpinner = new MetroFramework.Controls.MetroProgressSpinner();
            this.m_MainFlowLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_MainFlowLayoutPanel
            // 
            this.m_MainFlowLayoutPanel.AutoSize = true;
            this.m_MainFlowLayoutPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.m_MainFlowLayoutPanel.BackColor = System.Drawing.Color.Transparent;
            this.m_MainFlowLayoutPanel.Controls.Add(this.m_TitleLabel);
            this.m_MainFlowLayoutPanel.Controls.Add(this.m_CountdownLabel);
            this.m_MainFlowLayoutPanel.Controls.Add(this.m_StopButton);
            this.m_MainFlowLayoutPanel.Controls.Add(this.m_StopRecordingLabel);
            this.m_MainFlowLayoutPanel.Controls.Add(this.m_RenderProgressSpinner);
            this.m_MainFlowLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_MainFlowLayoutPanel.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.m_MainFlowLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.m_MainFlowLayoutPanel.Name = "m_MainFlowLayoutPanel";
            this.m_MainFlowLayoutPanel.Size = new System.Drawing.Size(90, 158);
            this.m_MainFlowLayoutPanel.TabIndex = 0;
            // 
            // m_TitleLabel
            // 
            this.m_TitleLabel.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.m_TitleLabel.AutoSize = true;
            this.m_TitleLabel.Font = new System.Drawing.Font("Arial", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(177)));
            this.m_TitleLabel.ForeColor = System.Drawing.Color.Black;
            this.m_TitleLabel.Location = new System.Drawing.Point(16, 0);
            this.m_TitleLabel.Name = "m_TitleLabel";
            this.m_TitleLabel.Size = new System.Drawing.Size(58, 21);
            this.m_TitleLabel.TabIndex = 3;
            this.m_TitleLabel.Text = "label1";
            // 
            // m_CountdownLabel
            // 
            this.m_CountdownLabel.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.m_CountdownLabel.AutoSize = true;
            this.m_CountdownLabel.BackColor = System.Drawing.Color.Transparent;
            this.m_CountdownLabel.Font = new System.Drawing.Font("Arial", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(177)));
            this.m_CountdownLabel.ForeColor = System.Drawing.Color.Black;
            this.m_CountdownLabel.Location = new System.Drawing.Point(13, 21);
            this.m_CountdownLabel.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.m_CountdownLabel.Name = "m_CountdownLabel";
            this.m_CountdownLabel.Size = new System.Drawing.Size(64, 21);
            this.m_CountdownLabel.TabIndex = 0;
            this.m_CountdownLabel.Text = "Label1";
            this.m_CountdownLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_StopButton
            // 
            this.m_StopButton.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.m_StopButton.AutoSize = true;
            this.m_StopButton.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.m_StopButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(38)))), ((int)(((byte)(38)))), ((int)(((byte)(38)))));
            this.m_StopButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.m_StopButton.Font = new System.Drawing.Font("Arial", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(177)));
            this.m_StopButton.ForeColor = System.Drawing.Color.White;
            this.m_StopButton.Location = new System.Drawing.Point(3, 48);
            this.m_StopButton.MinimumSize = new System.Drawing.Size(84, 84);
            this.m_StopButton.Name = "m_StopButton";
            this.m_StopButton.Size = new System.Drawing.Size(84, 84);
            this.m_StopButton.TabIndex = 1;
            this.m_StopButton.UseVisualStyleBackColor = false;
            this.m_StopButton.Click += new System.EventHandler(this.m_StopButton_Click);
            this.m_StopButton.MouseEnter += new System.EventHandler(this.m_StopButton_MouseEnter);
            // 
            // m_StopRecordingLabel
            // 
            this.m_StopRecordingLabel.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.m_StopRecordingLabel.AutoSize = true;
            this.m_StopRecordingLabel.Font = new System.Drawing.Font("Arial", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.m_StopRecordingLabel.ForeColor = System.Drawing.Color.Black;
            this.m_StopRecordingLabel.Location = new System.Drawing.Point(22, 135);
            this.m_StopRecordingLabel.Name = "m_StopRecordingLabel";
            this.m_StopRecordingLabel.Size = new System.Drawing.Size(46, 17);
            this.m_StopRecordingLabel.TabIndex = 4;
            this.m_StopRecordingLabel.Text = "label1";
            this.m_StopRecordingLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_RenderProgressSpinner
            // 
            this.m_RenderProgressSpinner.Location = new System.Drawing.Point(3, 155);
            this.m_RenderProgressSpinner.Maximum = 100;
            this.m_RenderProgressSpinner.Name = "m_RenderProgressSpinner";
            this.m_RenderProgressSpinner.Size = new System.Drawing.Size(0, 0);
            this.m_RenderProgressSpinner.TabIndex = 2;
            this.m_RenderProgressSpinner.UseSelectable = true;
            this.m_RenderProgressSpinner.Value = 20;
            this.m_RenderProgressSpinner.Visible = false;
            // 
            // ScreenRecordingCountdownUserControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.m_MainFlowLayoutPanel);
            this.Name = "ScreenRecordingCountdownUserControl";
            this.Size = new System.Drawing.Size(90, 158);
            this.Load += new System.EventHandler(this.ScreenRecordingCountdownUserControl_Load);
            this.m_MainFlowLayoutPanel.ResumeLayout(false);
            this.m_MainFlowLayoutPanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

		}

		#endregion
	}
}
