/*
 * Runs a background worker that answers an agent's status polls through a LaunchPopupUtility and
 * closes a given form when the agent sends an exit order. Init stores the utility and the form,
 * creates the thread and opens the machine-wide named event. Start runs Run on that thread, and
 * Stop marks the worker to stop, sets the event and joins it. Run loops on ReceiveMessage: each
 * RequestStatus gets a ProcessOnLine reply, or a ProcessExit reply with the stored client response
 * once Stop has been requested, and a ProcessExit from the agent closes the form. The shared flag
 * m_bIsThreadOnLine both guards Start and Stop and keeps the loop running.
 */
using System;
using System.Threading;
using FenbeRex.SAInfrastructure.UnmanagedInterface;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace FenbeRex.SessionUtilities
{
    public class HandleUICommandsThrd : IDisposable
    {
        /// <summary>
        /// Channel to the agent; its CurrentStatus holds the incoming command after a receive and
        /// the outgoing status before a broadcast.
        /// </summary>
        protected LaunchPopupUtility m_oLaunchPopupUtility;
        /// <summary>
        /// Closed and disposed on its own UI thread when the agent sends ProcessExit.
        /// </summary>
        protected Form m_DilogBoxForClose;
        protected Thread m_pWorkingThread;
        /// <summary>
        /// Set by Start and cleared by Run when it must leave; Run's do-while tests it after each
        /// pass, and Stop reads it to decide whether to join.
        /// </summary>
        protected bool m_bIsThreadOnLine = false;
        protected AutoResetEvent m_bStopEvent;
        protected EventWaitHandle m_EventForSessionUtilitiesClose;
        /// <summary>
        /// Set only by Stop; Run checks it only when the next RequestStatus arrives, so the worker
        /// ends on the agent's following poll, not at once.
        /// </summary>
        protected bool m_bIsNeedToStopThread = false;
        protected string m_CurrentProcessSatus = "ProcessOnLine";
        /// <summary>
        /// Sent to the agent only with the ProcessExit reply.
        /// </summary>
        protected string m_szClientResponse;

        /// <summary>
        /// Must be called before Start, because it creates the thread; returns false and logs the
        /// error if any step fails.
        /// </summary>
        public bool Init(LaunchPopupUtility a_oLaunchPopupUtility, Form a_DilogBoxForClose)
        {
            Log4cplus.DEBUG_LogMessage("Enter");
            bool bStatus = true;
            try
            {
                m_oLaunchPopupUtility = a_oLaunchPopupUtility;
                m_DilogBoxForClose = a_DilogBoxForClose;
                // A Thread object can be started only once, so running again after Stop needs a
                // fresh Init.
                m_pWorkingThread = new Thread(this.Run);
                m_bStopEvent = new System.Threading.AutoResetEvent(false);
                // The Global\ prefix opens the event in the global namespace, shared across
                // sessions; if no such event exists, OpenExisting throws, and the catch below
                // turns that into a false result.
                m_EventForSessionUtilitiesClose = EventWaitHandle.OpenExisting("Global\\" + "EventForSessionUtilitiesClose");
                if (null == m_EventForSessionUtilitiesClose)
                {
                    string szDebugMessage = string.Format("Error: Failed to open Event {0}", "Global\\" + "EventForSessionUtilitiesClose");
                    Log4cplus.ERROR_LogMessage(szDebugMessage);
                    bStatus = false;
                }
            }
            catch (Exception e)
            {
                string szDebugMessage = string.Format("Exception happened in  launch popup utility, System Error {0}, System Description {1}",
                                           Marshal.GetLastWin32Error(), e.Message);
                Log4cplus.ERROR_LogMessage(szDebugMessage);
                bStatus = false;
            }

            Log4cplus.DEBUG_LogMessage("Leave");
            return bStatus;
        }//public bool Init(LaunchPopupUtility a_oLaunchPopupUtility, Form a_DilogBoxForClose)


        /// <summary>
        /// Write-only; whatever value was set last before the ProcessExit reply is the one sent.
        /// </summary>
        public string ClientResponse { set { m_szClientResponse = value; } }
        public void Start()
        {
            Log4cplus.DEBUG_LogMessage("Enter");
            // Prevents a second Thread.Start on the same thread, which would throw.
            if (m_bIsThreadOnLine == true)
            {
                Log4cplus.WARN_LogMessage("Thread is already running");
            }
            else
            {
                m_bIsThreadOnLine = true;
                m_pWorkingThread.Start();
            }
            Log4cplus.DEBUG_LogMessage("Leave");
        }//void Start()
        
        public void Stop()
        {
            Log4cplus.DEBUG_LogMessage("Enter");
            try
            {
                if (m_bIsThreadOnLine == false)
                {
                    Log4cplus.WARN_LogMessage("Thread is not running");
                }
                else
                {
                    // The order matters: the stop flag is set first, then the shared event, so the
                    // next status request gets ProcessExit. Join then waits until Run has sent that
                    // reply, or the agent has sent its exit command, and left its loop.
                    m_bIsNeedToStopThread = true;
                    m_EventForSessionUtilitiesClose.Set();
                    m_pWorkingThread.Join();
                }
            }
            catch (Exception e)
            {
                string szDebugMessage = string.Format("Exception: Occurred errCode {0}, System Description {1}",
                                            Marshal.GetLastWin32Error(), e.Message);
                Log4cplus.ERROR_LogMessage(szDebugMessage);
            }
            Log4cplus.DEBUG_LogMessage("Leave");
        }// void Stop()

        protected void Run()
        {
            Log4cplus.DEBUG_LogMessage("Enter");
            do
            {
                try
                {
                    // On failure the flag is cleared before continue; in a do-while, continue
                    // jumps to the while test, so the worker leaves the loop.
                    if (!m_oLaunchPopupUtility.ReceiveMessage())
                    {
                        Log4cplus.ERROR_LogMessage("Error when try to receive  message from  the agent");
                        m_bIsThreadOnLine = false;
                        continue;
                    }

                    // Both sides are lowered, so the match ignores case, and "requeststatus" also
                    // matches.
                    if (m_oLaunchPopupUtility.CurrentStatus.ToLower() == "RequestStatus".ToLower())
                    {
                        if (m_bIsNeedToStopThread == true)
                        {
                            m_oLaunchPopupUtility.CurrentStatus = "ProcessExit";
                            m_oLaunchPopupUtility.ClientResponse = m_szClientResponse;
                            // Cleared before the broadcast, so the loop ends after this reply
                            // whether or not sending succeeds.
                            m_bIsThreadOnLine = false;
                        }
                        else
                        {
                            m_oLaunchPopupUtility.CurrentStatus = "ProcessOnLine";
                        }
                        if (!m_oLaunchPopupUtility.BroadcastMessage())
                        {
                            Log4cplus.ERROR_LogMessage("Error when try to send broadcast message to the agent");
                            m_bIsThreadOnLine = false;
                            continue;
                        }
                        continue;
                    }
                    // An exit order from the agent ends the loop without sending a reply, which
                    // also lets a pending Join in Stop return.
                    if (m_oLaunchPopupUtility.CurrentStatus.ToLower() == "ProcessExit".ToLower())
                    {
                        Log4cplus.INFO_LogMessage("Info: Get exit command from the agent");
                        m_bIsThreadOnLine = false;
                        // The form is closed on its own UI thread; posted, so a UI thread waiting in
                        // Stop is not blocked by it.
                        m_DilogBoxForClose.BeginInvoke((MethodInvoker)delegate
                        {
                            m_DilogBoxForClose.Close();
                            m_DilogBoxForClose.Dispose();
                        });
                    }
                }
                catch (Exception e)
                {
                    // The flag is left unchanged here, so after logging the worker keeps polling.
                    string szDebugMessage = string.Format("Exception: Occurred error code {0}, System Description {1}",
                                                Marshal.GetLastWin32Error(), e.Message);
                    Log4cplus.ERROR_LogMessage(szDebugMessage);
                }
            }
            while (m_bIsThreadOnLine);
            Log4cplus.DEBUG_LogMessage("Leave");
        }// void Run()

        /// <summary>
        /// Stops the worker, then closes the event handles.
        /// </summary>
        public void Dispose()
        {
            // Stop runs first and waits for the worker; if the worker is not running, Stop only
            // logs a warning.
            this.Stop();
            if (m_bStopEvent != null)
            {
                m_bStopEvent.Close();
            }
            if (m_EventForSessionUtilitiesClose != null)
            {
                m_EventForSessionUtilitiesClose.Close();
            }
        }
    }//public class HandleUICommandsThrd { 
}//namespace FenbeRex.SessionUtilities
