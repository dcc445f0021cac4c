/*
 * Shows the step after a recording ends, where the user either uploads the video file or goes back
 * to record again, and reports the choice through OnTaskResult. On load the control stores an MD5
 * of the video file, and clicking upload checks the file against it before hiding the buttons,
 * showing a spinner and starting a worker thread. The worker uploads through a RecordingManager
 * and passes progress and the final result back to the UI thread with Invoke. Cancel stops the
 * manager and gives the worker one second before aborting it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using FenbeRex.SAInfrastructure;
using FenbeRex.SAInfrastructure.NotificationData;
using FenbeRex.SAInfrastructure.Error;
using FenbeRex.SAInfrastructure.UnmanagedInterface;
using FenbeRex.SAInfrastructure.TransactionFileHelper;

using MetroFramework.Controls;

namespace FenbeRex.SessionUtilities.HotKeyEvent
{
    public partial class UploaVideoUserControl : MetroUserControl, IUserControl
    {
      #region Members
      /// <summary>
      /// Result passed to OnTaskResult: eUploadcompleted after a successful upload, eRetake when
      /// the user picks retake or the checksum or upload fails.
      /// </summary>
      public enum eUploadResult
        {
            eUploadcompleted,
            eRetake,
            eCancel
        }

        /// <summary>
        /// Parameterless delegate used with Invoke so the worker thread can run result callbacks on
        /// the UI thread.
        /// </summary>
        protected delegate void CloseDelegate();

        public delegate void TaskResultDelegate(eUploadResult a_eUploadResult);
        /// <summary>
        /// Raised by the retake controls, the checksum check and both outcomes of the upload
        /// thread; the thread results arrive through Invoke, so they are raised on the UI thread.
        /// </summary>
        public event TaskResultDelegate OnTaskResult;

        /// <summary>
        /// Supplies the file name, server session ID and display strings; Load writes the MD5 into
        /// this same object and the upload click reads it back.
        /// </summary>
        protected HotKeyEventNotificationData m_HotKeyEventNotificationData;
        /// <summary>
        /// Assigned on the upload thread inside Run, so it stays null until an upload has started,
        /// which is why Cancel checks it.
        /// </summary>
        private RecordingManager m_RecordingManager;

        /// <summary>
        /// Set only when an upload starts; Cancel joins or aborts it.
        /// </summary>
        protected System.Threading.Thread m_UploadThread;
        protected Size m_InitialSize;
      #endregion

      #region Methods

      #region Init
        public UploaVideoUserControl(HotKeyEventNotificationData a_HotKeyEventNotificationData, Size a_InitialSize)
        {
          Log4cplus.DEBUG_LogMessage("Enter");

          // Init runs before InitializeComponent, so the notification data is already stored when
          // the direction check below reads it.
          this.Init(a_HotKeyEventNotificationData, a_InitialSize);
          InitializeComponent();

          // Collects the control itself and each designer control, so one call sets the reading
          // direction on all of them.
          List<Control> l_ControlsList = new List<Control>();
          l_ControlsList.Add(this);
          l_ControlsList.Add(m_CompletedLebel);
          l_ControlsList.Add(m_UploadflowLayoutPanel);
          l_ControlsList.Add(m_UpLoadPictureBox);
          l_ControlsList.Add(m_UploadLabel);
          l_ControlsList.Add(m_MainFlowLayoutPanel);
          l_ControlsList.Add(m_RetakeFlowLayoutPanel);
          l_ControlsList.Add(m_RetakeLabel);
          l_ControlsList.Add(m_RetakePictureBox);
          l_ControlsList.Add(m_ProgressBar);

          // Right-to-left is used only when the RTL string equals "RTL" exactly; any other value
          // gives left-to-right.
          if(m_HotKeyEventNotificationData.StringsToDisply.RTL == "RTL")
          {
            UIHelper.SetControlWriteDirection(RightToLeft.Yes, l_ControlsList);
          }
          else
          {
            UIHelper.SetControlWriteDirection(RightToLeft.No, l_ControlsList);
          }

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

      #region Form events

        private void UploaVideoUserControl_Load(object sender, EventArgs e)
        {
          Log4cplus.DEBUG_LogMessage("Enter");

          // The designer leaves placeholder label text, so the real texts are filled in from the
          // notification strings here.
          m_CompletedLebel.Text = m_HotKeyEventNotificationData.StringsToDisply.RecordingCompleted;
          m_UploadLabel.Text = m_HotKeyEventNotificationData.StringsToDisply.Upload;
          m_RetakeLabel.Text = m_HotKeyEventNotificationData.StringsToDisply.Retake;

          // cuculate file checksome to compare after upload
          m_HotKeyEventNotificationData.MD5Sgnature = SystemTools.CalculateMD5FromFile(m_HotKeyEventNotificationData.VideoFileName);
          Log4cplus.DEBUG_LogMessage("Leave");
        }

        private void m_Retake_Click(object sender, EventArgs e)
        {
          Log4cplus.DEBUG_LogMessage("Enter");

          // Also called from the failed checksum and failed upload paths with null sender and
          // args, which this handler never reads.
          OnTaskResult(eUploadResult.eRetake);

          Log4cplus.DEBUG_LogMessage("Leave");
        }

        public void Cancel()
        {
          Log4cplus.DEBUG_LogMessage("Enter");

          Error l_Error = new Error();

          try
          {
            if(m_RecordingManager != null)
            {
              m_RecordingManager.Stop();
            }

            if(m_UploadThread != null)
            {
              // A thread blocked in I/O or in Invoke is alive but not Running.
              if(m_UploadThread.IsAlive)
              {
                // wait total of 1 second for the thread to stop
                if(!m_UploadThread.Join(1000))
                {
                  // When the join times out the worker is aborted; any exception from Stop, Join
                  // or Abort goes to the catch below and is only logged.
                  m_UploadThread.Abort();
                }
              }
            }
          }
          catch(Exception e)
          {
            l_Error.SetError(e);
            Log4cplus.ERROR_LogMessage(l_Error.BuildErrorReport());
          }

          Log4cplus.DEBUG_LogMessage("Leave");
        }
      #endregion

      #region Upload thread
        /// <summary>
        /// Wired to both the upload icon and the upload label. If the file no longer matches the
        /// MD5 taken in Load, the corruption message is shown and the control goes straight to
        /// retake without uploading.
        /// </summary>
        private void m_UpLoadPictureBox_Click(object sender, EventArgs e)
        {
          Log4cplus.DEBUG_LogMessage("Enter");

          if(SystemTools.ValidatedMd5(m_HotKeyEventNotificationData.VideoFileName, m_HotKeyEventNotificationData.MD5Sgnature) == false)
          {
            MessageBox.Show(this, m_HotKeyEventNotificationData.StringsToDisply.FileCorruptedError, "", MessageBoxButtons.OK, MessageBoxIcon.Error);

            m_Retake_Click(null, null);
          }
          else
          {
            // Disabling the retake controls stops the user from choosing retake while the worker
            // runs.
            m_UpLoadPictureBox.Visible = false;
            m_UpLoadPictureBox.Enabled = false;
            m_RetakeLabel.Enabled = false;
            m_RetakePictureBox.Enabled = false;

            m_UploadflowLayoutPanel.Visible = false;
            m_UploadLabel.Visible = false;
            m_UpLoadPictureBox.Visible = false;
            m_RetakeFlowLayoutPanel.Visible = false;
            // The designer leaves the spinner hidden at 0 by 0, so here it is shown and given a
            // square UIHelper.ProgressSpinnerSize.
            m_ProgressBar.Visible = true;
            m_ProgressBar.Location = m_UpLoadPictureBox.Location;
            m_ProgressBar.Size = new Size(UIHelper.ProgressSpinnerSize, UIHelper.ProgressSpinnerSize);
            m_ProgressBar.Anchor = System.Windows.Forms.AnchorStyles.Top;

            // The upload runs off the UI thread so the window keeps responding, and the reference
            // is kept so Cancel can wait on it.
            m_UploadThread = new System.Threading.Thread(Run);
            m_UploadThread.Start();
          }

          Log4cplus.DEBUG_LogMessage("Leave");
        }

        /// <summary>
        /// Runs on the worker thread. Both outcomes go back through Invoke, which waits until the
        /// UI thread has run the callback.
        /// </summary>
        protected void Run()
        {
          Log4cplus.DEBUG_LogMessage("Enter");

          m_RecordingManager = new RecordingManager();
          // A failed upload sends the user back to record again, as a changed file does.
          if(m_RecordingManager.UploadFile(m_HotKeyEventNotificationData.VideoFileName, m_HotKeyEventNotificationData.ServerSessionID, UploadProgressCallback).Success == false)
          {
            Log4cplus.ERROR_LogMessage("Failed to upload file");
            this.Invoke(new CloseDelegate(() => m_Retake_Click(null, null)));
          }
          else
          {
            this.Invoke(new CloseDelegate(CloseCallback));
          }

          Log4cplus.DEBUG_LogMessage("Leave");
        }

        /// <summary>
        /// UploadFile calls this on the worker thread, and Invoke passes each progress value to the
        /// UI thread and waits for the spinner to update.
        /// </summary>
        protected void UploadProgressCallback(double l_ProgressPercent)
        {
          UploadProgressDelegate l_UploadProgressDelegate = UpdateProgressBar;
          this.Invoke(l_UploadProgressDelegate, new object[] { l_ProgressPercent });
        }

        protected void UpdateProgressBar(double l_ProgressPercent)
        {
          Log4cplus.DEBUG_LogMessage("Enter");

          // The spinner's Maximum is 100, so the value is a percentage. Convert.ToInt32 rounds
          // ties to even, so 42.5 gives 42 and 43.5 gives 44.
          m_ProgressBar.Value = Convert.ToInt32(l_ProgressPercent);

          Log4cplus.DEBUG_LogMessage("Leave");
        }

        /// <summary>
        /// Run reaches this through Invoke after a successful upload.
        /// </summary>
        protected void CloseCallback()
        {
          Log4cplus.DEBUG_LogMessage("Enter");

          OnTaskResult(UploaVideoUserControl.eUploadResult.eUploadcompleted);

          Log4cplus.DEBUG_LogMessage("Leave");
        }

        protected void CloseAfterUpdate()
        {
          Log4cplus.DEBUG_LogMessage("Enter");

          OnTaskResult(UploaVideoUserControl.eUploadResult.eUploadcompleted);

          Log4cplus.DEBUG_LogMessage("Leave");
        }
      #endregion

        /// <summary>
        /// Wired to the retake panel, its label and its icon, so a click on any of them asks to
        /// record again.
        /// </summary>
        private void m_RetakeFlowLayoutPanel_Click(object sender, EventArgs e)
        {
          Log4cplus.DEBUG_LogMessage("Enter");

          OnTaskResult(eUploadResult.eRetake);

          Log4cplus.DEBUG_LogMessage("Leave");
        }
      #endregion
    }
}
