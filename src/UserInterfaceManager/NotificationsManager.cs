/*
 * Receives serialized notifications from a named pipe, hands them to a NotificationsDisplayManager
 * for display, and writes each finished notification back through the same pipe. Callers run Init,
 * then WaitForConnection, then StartReadFromPipe, then Join. Join blocks until a null or empty
 * buffer marks the pipe as disconnected. Each incoming buffer either routes a close request or
 * subscribes SuccessCallback, records the notification by ID and shows it. SuccessCallback drops
 * the record and serializes the notification back to the service.
 */
using System;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Threading;
using System.Security.Principal;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using FenbeRex.SessionUtilities;
using FenbeRex.SAInfrastructure.UnmanagedInterface;
using FenbeRex.SAInfrastructure.UnmanagedInterface.NamePipeAsynchronousWrapper;
using FenbeRex.SAInfrastructure.NotificationData;
using Error = FenbeRex.SAInfrastructure.Error;
using NotificationData = FenbeRex.SAInfrastructure.NotificationData;


namespace FenbeRex.SessionUtilities.UserInterfaceManager
{
    class NotificationsManager
    {
        /// <summary>
        /// Pending notifications keyed by NotificationID; entries are added on receipt and removed
        /// in SuccessCallback.
        /// </summary>
        protected Dictionary<int, NotificationData.INotification> m_NotificationsList;
        protected NamePipeAsynchronousWrapper m_NamePipeAsynchronousWrapper;
        protected NotificationsDisplayManager m_NotificationsDisplayManager;
		protected string m_PipeName;
        /// <summary>
        /// Set on disconnect. As an AutoResetEvent it releases a single waiter in Join and then
        /// resets.
        /// </summary>
        protected AutoResetEvent m_ExitEvent;

        public NotificationsManager ()
        {
            Log4cplus.DEBUG_LogMessage ("Enter");

            this.m_NotificationsList = new Dictionary<int, NotificationData.INotification> ();
            this.m_NotificationsDisplayManager = new NotificationsDisplayManager ();

            Log4cplus.DEBUG_LogMessage ("Leave");
        }

        /// <summary>
        /// Must run before the other methods, which use the wrapper and event created here. The
        /// receive handler is attached only when the wrapper starts successfully, so after a failed
        /// Init no buffers reach OnBufferReceivedEvent. The returned Error carries either the
        /// wrapper's result or the caught exception.
        /// </summary>
        public Error.Error Init (string a_PipeName)
        {
            Log4cplus.DEBUG_LogMessage ("Enter");

            Error.Error error = new Error.Error ();

            try
            {
                this.m_ExitEvent = new AutoResetEvent (false);
				this.m_PipeName = a_PipeName;

                this.m_NamePipeAsynchronousWrapper = new NamePipeAsynchronousWrapper ();
				error = this.m_NamePipeAsynchronousWrapper.Init (this.m_PipeName);
                if (!error.Success)
                {
                    Log4cplus.ERROR_LogMessage ("Failed to init name pipe asynchronous wrapper");
                }
                else
                {
                    this.m_NamePipeAsynchronousWrapper.OnBufferReceivedEvent += OnBufferReceivedEvent;
                }
            }
            catch (Exception e)
            {
                error.SetError (e);
                Log4cplus.ERROR_LogMessage (error.BuildErrorReport ());
			}

            Log4cplus.DEBUG_LogMessage ("Leave");

            return error;
        }

        private void OnBufferReceivedEvent (byte [] a_Buffer)
        {
            Log4cplus.DEBUG_LogMessage ("Enter");

            Error.Error error = new Error.Error ();
            INotification notificationDataReceived = null;

            try
            {
                // First to check if this is the communication end message
                if ((a_Buffer == null) || (a_Buffer.Length == 0))
                {
					Log4cplus.INFO_LogMessage ("Info: Pipe Received read callback with zero data, assumes pipe has been disconnected");
					// Setting the event is what lets Join return so the caller can shut down.
					m_ExitEvent.Set ();
                }
                else
                {
                    // Convert byte array to object
                    error = FenbeRex.SAAgentCommon.ManagedToolLib.
                        DeSerializeByteArrayToObject<INotification> (a_Buffer, typeof (NotificationImp), ref notificationDataReceived);

                    // Deserialization targets NotificationImp, the concrete type that
                    // CloseNotification later casts to.
                    if (!error.Success)
                    {
                        Log4cplus.ERROR_LogMessage ("Error: Failed to deserialize byte array to object");
                    }
				    // If this is an close notification message, close the notification
				    else if (notificationDataReceived.NotificationType == eNotificationTypes.CLOSE_NOTIFICATIONS)
				    {
					    this.m_NotificationsDisplayManager.CloseNotification (notificationDataReceived);
				    }
				    else
				    {
					    // Assign success callback
                        notificationDataReceived.SuccessCallback += SuccessCallback;
					    // The callback is attached before display, so a notification that the
					    // display manager later replaces still reports back. Add throws on a
					    // duplicate ID; the exception is caught below and that notification is not
					    // shown.
					    this.m_NotificationsList.Add (notificationDataReceived.NotificationID, notificationDataReceived);

					    // Display new notification
					    this.m_NotificationsDisplayManager.ShowNotifications (notificationDataReceived);
				    }
                }
			}
            catch (Exception e)
            {
                Log4cplus.ERROR_LogMessage (string.Format ("Exception Occurred, System Error {0}, System Description {1}", Marshal.GetLastWin32Error (), e.Message));
			}

            Log4cplus.DEBUG_LogMessage ("Leave");
        }

        /// <summary>
        /// Returns the wrapper's result, or false if it throws. It needs the wrapper created by
        /// Init.
        /// </summary>
        public bool WaitForConnection ()
        {
            Log4cplus.DEBUG_LogMessage ("Enter");

            bool bReturn = true;

            try
            {
                bReturn = this.m_NamePipeAsynchronousWrapper.WaitForConnection ();
                if (!bReturn)
                {
                    Log4cplus.ERROR_LogMessage (string.Format ("Error: Failed to wait for connection on pipe {0}", this.m_PipeName));
				}
			}
            catch (Exception e)
            {
                Log4cplus.ERROR_LogMessage (string.Format ("Exception Occurred, System Error {0}, System Description {1}", Marshal.GetLastWin32Error (), e.Message));
                bReturn = false;
			}

            Log4cplus.DEBUG_LogMessage ("Leave");

            return bReturn;
        }

        /// <summary>
        /// Starts the wrapper's read. Received buffers reach OnBufferReceivedEvent only if Init
        /// attached it.
        /// </summary>
        public void StartReadFromPipe ()
        {
            Log4cplus.DEBUG_LogMessage ("Enter");

            try
            {
                this.m_NamePipeAsynchronousWrapper.StartReadFromPipe ();
            }
            catch (Exception e)
            {
                Log4cplus.ERROR_LogMessage (string.Format ("Exception Occurred, System Error {0}, System Description {1}", Marshal.GetLastWin32Error (), e.Message));
			}

            Log4cplus.DEBUG_LogMessage ("Leave");
        }

        /// <summary>
        /// Blocks the calling thread until OnBufferReceivedEvent sees the disconnect. If called
        /// before Init, the null event throws, the exception is only logged, and Join returns at
        /// once.
        /// </summary>
        public void Join ()
        {
            Log4cplus.DEBUG_LogMessage ("Enter");

			try
			{
				this.m_ExitEvent.WaitOne ();
			}
			catch (Exception e)
			{
				Log4cplus.ERROR_LogMessage (string.Format ("Exception Occurred, System Error {0}, System Description {1}", Marshal.GetLastWin32Error (), e.Message));
			}

			Log4cplus.DEBUG_LogMessage ("Leave");
        }

        /// <summary>
        /// Runs through the notification's SuccessCallback event, including from
        /// NotificationsDisplayManager when a notification is replaced or closed. Removing an ID
        /// that is not present does nothing, so a repeated callback still serializes and sends. The
        /// serializer is given the runtime type, so the concrete notification's fields are written.
        /// </summary>
        protected void SuccessCallback (INotification a_INotification)
        {
			Log4cplus.DEBUG_LogMessage ("Enter");

            byte [] bytesToWrite = null;
            Error.Error error = new Error.Error ();

            try
            {
				// Remove the item from the list
				this.m_NotificationsList.Remove (a_INotification.NotificationID);

                // Convert to byte array
                error = FenbeRex.SAAgentCommon.ManagedToolLib.
                    SerializeObjectToByteArray<INotification> (ref bytesToWrite, a_INotification, a_INotification.GetType ());
                if (!error.Success)
                {
                    Log4cplus.ERROR_LogMessage ("Failed to serialize object to byte array");
                }
                else
                {
                    // Send Notification result to service
                    error = this.m_NamePipeAsynchronousWrapper.WriteBuffer (bytesToWrite);
                    if (!error.Success)
                    {
                        Log4cplus.ERROR_LogMessage ("Failed to write buffer");
                    }
                }
            }
            catch (Exception e)
            {
                error.SetError (e);
                Log4cplus.ERROR_LogMessage (error.BuildErrorReport ());
			}

			Log4cplus.DEBUG_LogMessage ("Leave");
        }
    }
}
