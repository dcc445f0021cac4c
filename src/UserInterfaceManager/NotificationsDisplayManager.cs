/*
 * Keeps at most one displayed notification per notification type, each wrapped in a
 * NotificationControler stored in a dictionary keyed by type. Showing a notification first
 * force-closes any controller already holding that type, removes it and fires the replaced
 * notification's SuccessCallback. It then registers and shows a new controller. CloseNotification
 * finds a controller by notification ID instead of by type and runs the same close path. Each
 * method catches and logs its own exceptions instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Security.Principal;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using FenbeRex.SessionUtilities;
using FenbeRex.SAInfrastructure.UnmanagedInterface;
using FenbeRex.SAInfrastructure.NotificationData;


namespace FenbeRex.SessionUtilities.UserInterfaceManager
{
    class NotificationsDisplayManager
    {
        /// <summary>
        /// Holds one entry per type. The Add in ShowNewNotification throws if the type is still
        /// present, so the close step has to remove the old entry first.
        /// </summary>
        protected Dictionary<eNotificationTypes, NotificationControler> m_NotificationTypeList;

        public NotificationsDisplayManager ()
        {
            Log4cplus.DEBUG_LogMessage ("Enter");

            m_NotificationTypeList = new Dictionary<eNotificationTypes, NotificationControler> ();

            Log4cplus.DEBUG_LogMessage ("Leave");
        }

        /// <summary>
        /// Returns false when the new controller could not be registered or shown. A failure while
        /// closing the previous one is only logged, but if it left the old entry in place, the Add
        /// fails and false is returned.
        /// </summary>
        public bool ShowNotifications (INotification a_INotification)
        {
            Log4cplus.DEBUG_LogMessage ("Enter");

            bool bReturn = true;

            try
            {
                // Verify that there is no other notification of the same type
                HandleExistingNotification (a_INotification);

                // Show the new notification
                bReturn = ShowNewNotification (a_INotification);
                if (!bReturn)
                {
                    Log4cplus.ERROR_LogMessage ("Error: Failed to show new notification");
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

        protected void HandleExistingNotification (INotification a_INotification)
        {
            Log4cplus.DEBUG_LogMessage ("Enter");
            try
            {
                if (m_NotificationTypeList.ContainsKey (a_INotification.NotificationType))
                {
                    // Close the previous notification
                    ClosePreviousNotification (a_INotification);
                }
            }
			catch (Exception e)
			{
				Log4cplus.ERROR_LogMessage (string.Format ("Exception Occurred, System Error {0}, System Description {1}", Marshal.GetLastWin32Error (), e.Message));
			}

            Log4cplus.DEBUG_LogMessage ("Leave");
        }

        /// <summary>
        /// The dictionary key comes from the notification's type, not its ID. The entry is removed
        /// before SuccessCallback runs, so the callback sees the type as free. In
        /// NotificationsManager that callback sends the replaced notification back over the pipe.
        /// </summary>
        protected void ClosePreviousNotification (INotification a_INotification)
        {
            Log4cplus.DEBUG_LogMessage ("Enter");

            NotificationControler existingNotification = null;

			try
			{
				Log4cplus.Persistent_LogMessage ("Info: The user did not respond to the Notification, new notification to replace the current");

				existingNotification = m_NotificationTypeList [a_INotification.NotificationType];
				existingNotification.ForceClose ();

				m_NotificationTypeList.Remove (a_INotification.NotificationType);

				// Call success callback
				existingNotification.Notification.SuccessCallback (existingNotification.Notification);
			}
			catch (Exception e)
			{
				Log4cplus.ERROR_LogMessage (string.Format ("Exception Occurred, System Error {0}, System Description {1}", Marshal.GetLastWin32Error (), e.Message));
			}

            Log4cplus.DEBUG_LogMessage ("Leave");
        }

        protected bool ShowNewNotification (INotification a_INotification)
        {
            Log4cplus.DEBUG_LogMessage ("Enter");

            NotificationControler notificationControler = null;
            bool bReturn = true;

			try
			{
				notificationControler = new NotificationControler ();
                // The controller is registered before Show is called, so if Show throws, the
                // controller stays in the dictionary and is force-closed by the next notification
                // of the same type.
                m_NotificationTypeList.Add (a_INotification.NotificationType, notificationControler);

				notificationControler.Show (a_INotification);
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
        /// Expects a NotificationImp whose CloseNotification names the ID to close; any other
        /// INotification fails the cast and is only logged. The scan is linear over at most one
        /// controller per type, and an ID with no match does nothing.
        /// </summary>
        public void CloseNotification (INotification a_INotification)
        {
            Log4cplus.DEBUG_LogMessage ("Enter");

            NotificationControler existingNotification = null;
            NotificationImp INotificationToClose = null;

			try
			{
                // Cast to the implementation object
                INotificationToClose = (NotificationImp)a_INotification;

				// Find the notification
				foreach (NotificationControler notificationControler in this.m_NotificationTypeList.Values)
				{
					if (notificationControler.Notification.NotificationID == INotificationToClose.CloseNotification.NotificationIDToClose)
					{
                        existingNotification = notificationControler;
                        break;
					}
				}

				if (existingNotification != null)
				{
					// Passes the found notification, so its own type selects the entry to remove
					// and its own callback is the one fired.
					ClosePreviousNotification (existingNotification.Notification);
				}
			}
			catch (Exception e)
			{
				Log4cplus.ERROR_LogMessage (string.Format ("Exception Occurred, System Error {0}, System Description {1}", Marshal.GetLastWin32Error (), e.Message));
			}
		
            Log4cplus.DEBUG_LogMessage ("Leave");
		}
    }
}
