/*
 * Runs a background loop that answers an agent over a named pipe and tells it when this process
 * must exit. Init stores the pipe wrapper and the stop-control object, creates the thread and
 * opens a global named event; Start launches Run. Run receives messages, answers status requests
 * with an online or exit reply, and passes an agent exit to the control object.
 * SendCompletionEvent, usually reached through Dispose, raises the stop flag and the named event,
 * then joins the thread for about two minutes at most. m_bIsThreadOnLine is shared between caller
 * and thread: Start sets it and Run clears it on its ordinary exits.
 */
using System;
using System.Linq;
using System.Threading;
using System.Runtime.InteropServices;
using FenbeRex.SAInfrastructure.UnmanagedInterface;
using FenbeRex.SAInfrastructure.UnmanagedInterface.NamePipeDataObject;
using FenbeRex.SAInfrastructure.Error;

namespace FenbeRex.SessionUtilities
{
    /// <summary>
    /// Runs a worker thread that answers the agent over the named pipe until a stop is requested,
    /// the agent sends an exit, or a pipe call fails. The type parameter is not used by any
    /// member.
    /// </summary>
    class HandleNamePipeCommunicationThread<T> : IDisposable
    {
        /// <summary>
        /// Run uses this to read each message from the agent and to send replies. Init must set it
        /// before Start is called.
        /// </summary>
        protected NamePipeCommunicationWrapper m_pNamePipeCommunicationWrapper;

        /// <summary>
        /// Called only when the agent itself sends "ProcessExit". Its StopCommandReceived result
        /// decides which line Run logs; the loop ends either way.
        /// </summary>
        protected INamePipeCommunicationControlInterface m_INamePipeCommunicationStopControlInterface;

        /// <summary>
        /// Init creates it around Run without starting it. Start starts it and SendCompletionEvent
        /// joins it.
        /// </summary>
        protected Thread m_pWorkingThread;

        /// <summary>
        /// True from Start until Run clears it after a receive or send failure, after sending the
        /// exit reply, or on an agent exit. SendCompletionEvent returns at once while it is false,
        /// so a thread that already ended is not joined.
        /// </summary>
        protected bool m_bIsThreadOnLine;

        protected AutoResetEvent m_bStopEvent;

        /// <summary>
        /// Global named event, opened in Init and set by SendCompletionEvent. Run's finally and
        /// Dispose both close it and then null it, so whichever runs first releases it and the
        /// other skips it.
        /// </summary>
        protected EventWaitHandle m_EventForSessionUtilitiesClose;

        /// <summary>
        /// Written by SendCompletionEvent on the caller's thread. Run reads it only when the agent
        /// sends "RequestStatus", so the stop takes effect at the agent's next status request.
        /// </summary>
        protected bool m_bIsNeedToStopThread;

        /// <summary>
        /// Holds the object sent as the exit answer; it is set through ClientResponse. Run
        /// overwrites its CurrentStatus with "ProcessExit". If it is still null at that point, that
        /// assignment throws and Run ends through its catch without an exit reply.
        /// </summary>
        protected BaseNamePipeDataObject m_szClientResponse;

        protected string m_CurrentProcessSatus = "ProcessOnLine";

        /// <summary>
        /// Must run before Start, because it creates the thread that Start launches. If the named
        /// event does not exist, OpenExisting throws and the catch stores the exception in the
        /// returned Error. The fields assigned before that call stay set.
        /// </summary>
        public Error Init( NamePipeCommunicationWrapper a_pNamePipeCommunicationWrapper,
                            INamePipeCommunicationControlInterface a_INamePipeCommunicationStopControlInterface )
        {
            Log4cplus.DEBUG_LogMessage("Enter");

            Error l_tmpError = new Error();

            try
            {
                m_pNamePipeCommunicationWrapper = a_pNamePipeCommunicationWrapper;

                m_INamePipeCommunicationStopControlInterface = a_INamePipeCommunicationStopControlInterface;

                m_pWorkingThread = new Thread(Run);

                m_bStopEvent = new AutoResetEvent(false);

                m_EventForSessionUtilitiesClose = EventWaitHandle.OpenExisting("Global\\EventForSessionUtilitiesClose");
                if (m_EventForSessionUtilitiesClose == null)
                {
                    l_tmpError.SetError(Marshal.GetLastWin32Error(), String.Format("Failed to open Event {0}", "Global\\EventForSessionUtilitiesClose"));
                    Log4cplus.ERROR_LogMessage(l_tmpError.BuildErrorReport());
                }
            }
            catch (Exception ex)
            {
                l_tmpError.SetError(ex);
                Log4cplus.ERROR_LogMessage(l_tmpError.BuildErrorReport());
            }

            Log4cplus.DEBUG_LogMessage("Leave");

            return l_tmpError;
        }

        /// <summary>
        /// The flag is set before the thread starts, so a second call while Run is active returns
        /// at once with success. A Thread can be started only once, so calling this again after Run
        /// has ended reaches the catch and the returned Error holds the exception.
        /// </summary>
        public Error Start()
        {
            Log4cplus.DEBUG_LogMessage("Enter");

            Error l_tmpError = new Error();

            try
            {
                if (m_bIsThreadOnLine)
                {
                    Log4cplus.DEBUG_LogMessage("The handle name pipe communication thread is already running");
                    goto label_Success;
                }
                m_bIsThreadOnLine = true;
                m_pWorkingThread.Start();
            }
            catch (Exception ex)
            {
                l_tmpError.SetError(ex);
                Log4cplus.ERROR_LogMessage(l_tmpError.BuildErrorReport());
            }

        label_Success:

            Log4cplus.DEBUG_LogMessage("Leave");

            return l_tmpError;
        }

        /// <summary>
        /// The returned Error records only exceptions. Hitting the two-minute limit is logged, but
        /// the Error stays successful.
        /// </summary>
        public Error SendCompletionEvent()
        {
            Log4cplus.DEBUG_LogMessage("Enter");
            
            Error l_tmpError = new Error();

            DateTime l_szBeforeThreadWaitToClose = DateTime.MinValue;

            TimeSpan l_tmpTS = TimeSpan.MinValue;

            // Each Join waits 10000 ms, so the loop logs progress about every ten seconds, up to
            // the 120000 ms limit checked below.
            Int32 l_iJoinWaitingTime = 10000;

            bool l_bRespondToCloseEvent = false;
            bool l_bExceedTimeout = false;

            try
            {
                if (!m_bIsThreadOnLine)
                {
                    Log4cplus.WARN_LogMessage("The handle name pipe communication thread is not running");
                    goto label_Success;
                }

                Log4cplus.INFO_LogMessage(String.Format("The handle name pipe communication thread starting to shutdown\n" +
                                                         "Signal the agent that the process need to exit", new Int32[] { })); 

                // Set before the named event is raised, so any status request that Run handles
                // after the event gets the exit reply.
                m_bIsNeedToStopThread = true;
                
                if (m_EventForSessionUtilitiesClose != null)
                {
                    m_EventForSessionUtilitiesClose.Set();
                }
                
                // Run clears m_bIsThreadOnLine itself when it answers with the exit reply, so a stop
                // that comes while it waits for the agent still ends with that reply.
                Log4cplus.INFO_LogMessage(String.Format("Start waiting to \"name pipe\" communication thread until completed, Max waiting time is {0} minutes", 2));
                // Elapsed time is measured from here. Example: if the thread never ends, each 10 s
                // Join returns false. After the twelfth one, elapsed is about 120 s, the timeout
                // flag is set, and the loop ends with the thread still running.
                l_szBeforeThreadWaitToClose = DateTime.Now;
                do
                {
                    // Returns true as soon as Run has returned, including when Run had already
                    // finished before this call.
                    l_bRespondToCloseEvent = m_pWorkingThread.Join(l_iJoinWaitingTime);

                    if (l_bRespondToCloseEvent)
                    {
                        l_tmpTS = DateTime.Now - l_szBeforeThreadWaitToClose;
                        Log4cplus.INFO_LogMessage(String.Format("The handle name pipe communication thread responds to stop event successfully, After {0:00}:{1:00}:{2:00}:{3:000}", l_tmpTS.Hours, l_tmpTS.Minutes, l_tmpTS.Seconds, l_tmpTS.Milliseconds));
                        goto label_Success;
                    }
                    else
                    {
                        l_tmpTS = DateTime.Now - l_szBeforeThreadWaitToClose;

                        if (l_tmpTS.TotalMilliseconds >= 120000 )
                        {
                            l_bExceedTimeout = true;

                            Log4cplus.ERROR_LogMessage(String.Format("The handle name pipe communication thread not responds to stop event at time, Timeout After {0:00}:{1:00}:{2:00}:{3:000}", l_tmpTS.Hours, l_tmpTS.Minutes, l_tmpTS.Seconds, l_tmpTS.Milliseconds));
                        }
                        else
                        {
                            Log4cplus.INFO_LogMessage(String.Format("The handle name pipe communication thread Still in Stopping process, Current time past: {0:00}:{1:00}:{2:00}:{3:000}",l_tmpTS.Hours, l_tmpTS.Minutes, l_tmpTS.Seconds, l_tmpTS.Milliseconds));
                        }
                    }
                } while (!(l_bRespondToCloseEvent | l_bExceedTimeout));
                
            }
            catch (Exception ex)
            {
                l_tmpError.SetError(ex);
                Log4cplus.ERROR_LogMessage(l_tmpError.BuildErrorReport());
            }

        label_Success:

            Log4cplus.DEBUG_LogMessage("Leave");

            return l_tmpError;
        }

        /// <summary>
        /// Each pass reads one message. The status is compared without regard to case by lowering
        /// both sides. A message that is neither "RequestStatus" nor "ProcessExit" gets no reply,
        /// and the loop reads again.
        /// </summary>
        protected void Run()
       {
            Log4cplus.DEBUG_LogMessage("Enter");

            Error l_tmpError = new Error();
            
            BaseNamePipeDataObject l_pReceivedMessage = null;
            
            try
            {
                do
                {
                    l_tmpError = m_pNamePipeCommunicationWrapper.ReceiveMessage(ref l_pReceivedMessage);
                    if (!l_tmpError.Success)
                    {
                        Log4cplus.ERROR_LogMessage(String.Format("Failed to Receive Message from the agent worker", new UInt32[] { }));
                        
                        m_bIsThreadOnLine = false;
                        
                        goto label_Success;
                    }
                    
                    Log4cplus.INFO_LogMessage(String.Format("Receive Message from the agent worker: {0}", l_pReceivedMessage.CurrentStatus));
                    
                    if ( l_pReceivedMessage.CurrentStatus.ToLower() == "RequestStatus".ToLower() )
                    {
                        // the worker ask the condition, do we need to stop
                        //  if we need to stop send this to the worker
                        if (m_bIsNeedToStopThread)
                        {
                            // The received object is replaced, so the exit answer is the object
                            // set through ClientResponse rather than the request sent back.
                            l_pReceivedMessage = m_szClientResponse;
                            l_pReceivedMessage.CurrentStatus = "ProcessExit";
                            
                            // Clearing the flag here ends the loop right after the exit reply is
                            // broadcast.
                            m_bIsThreadOnLine = false;
                        }
                        else
                        {
                            // The online answer sends the received object back, with only its
                            // status changed.
                            l_pReceivedMessage.CurrentStatus = "ProcessOnLine";
                        }
                        
                        l_tmpError = m_pNamePipeCommunicationWrapper.BroadcastMessage(l_pReceivedMessage);
                        if (!l_tmpError.Success)
                        {
                            Log4cplus.ERROR_LogMessage(String.Format("Failed to broadcast message to the agent worker", new UInt32[] { }));

                            m_bIsThreadOnLine = false;

                            goto label_Success;
                        }
                    }
                    else if (l_pReceivedMessage.CurrentStatus.ToLower() == "ProcessExit".ToLower())
                    {
                        Log4cplus.INFO_LogMessage(String.Format("Get exit command from the agent", new UInt32[] { }));

                        // Cleared before the control call, so a SendCompletionEvent made from now
                        // on sees the thread as stopped and does not wait for it.
                        m_bIsThreadOnLine = false;

                        // Send the stop command
                        l_tmpError = m_INamePipeCommunicationStopControlInterface.StopCommandReceived();
                        if (!l_tmpError.Success)
                        {
                            Log4cplus.ERROR_LogMessage(String.Format("Failed to stop the operation", new UInt32[] { }));
                            
                            break;
                        }
                        else
                        {
                            Log4cplus.INFO_LogMessage(String.Format("The thread responds to stop command successfully", new UInt32[] { }));

                            break;
                        }
                    }

                
                } while (m_bIsThreadOnLine);
            }
            catch (Exception ex)
            {
                l_tmpError.SetError(ex);
                Log4cplus.ERROR_LogMessage(l_tmpError.BuildErrorReport());

                // The goto leaves through the finally, so the named event is closed on the
                // exception path too.
                goto label_Success;
            }
            finally
            {
                // Runs on every way out of the loop. Its own try keeps a failure in Close from
                // escaping the thread.
                try
                {
                    if ( m_EventForSessionUtilitiesClose != null )
                    {
                        Log4cplus.INFO_LogMessage(String.Format("Free event resources for session utilities close", new UInt32[] { }));

                        m_EventForSessionUtilitiesClose.Close();

                        m_EventForSessionUtilitiesClose = null;
                    }
                }
                catch ( Exception ex )
                {
                    Error l_tmpError2 = new Error();
                    l_tmpError2.SetError(ex);
                    Log4cplus.ERROR_LogMessage(l_tmpError2.BuildErrorReport());
                }
            }
        label_Success:

            Log4cplus.DEBUG_LogMessage("Leave");
        }

        /// <summary>
        /// Write-only. It must be assigned before a stop is requested, because Run sends this
        /// object as the exit reply.
        /// </summary>
        public BaseNamePipeDataObject ClientResponse
       {
           set
           {
               m_szClientResponse = value;
           }
       }

        /// <summary>
        /// Asks the thread to stop and waits for it through SendCompletionEvent, then closes the
        /// named event if Run's finally has not already done so. Failures are only logged; nothing
        /// is thrown to the caller.
        /// </summary>
        public void Dispose()
        {
            Log4cplus.DEBUG_LogMessage("Enter");

            Error l_tmpError = new Error();

            try
            {
                Log4cplus.INFO_LogMessage(String.Format("Info: Sending completion event to worker, Expecting to receive gracefully closure from worker", new Int32[] { }));



                l_tmpError = SendCompletionEvent();
                if (!l_tmpError.Success)
                {
                    Log4cplus.ERROR_LogMessage(String.Format("Error: Failed to send completion event", new Int32[] { }));
                }




                if (m_EventForSessionUtilitiesClose != null)
                {
                    Log4cplus.INFO_LogMessage(String.Format("Info: Free event resources for session utilities close", new Int32[] { }));

                    m_EventForSessionUtilitiesClose.Close();

                    m_EventForSessionUtilitiesClose = null;
                }
            }
            catch (Exception ex)
            {
                Log4cplus.ERROR_LogMessage(String.Format("Exception happened in  launch popup utility, System Error {0}, System Description {1}",
                                                         Marshal.GetLastWin32Error(), ex.Message));
            }

            Log4cplus.DEBUG_LogMessage("Leave");
        }
    }
}
