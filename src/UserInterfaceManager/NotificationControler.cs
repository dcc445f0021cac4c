/*
 * Routes an incoming notification by its NotificationType either to a Windows toast or to a modal
 * WinForm run on a BackgroundWorker, and reports the outcome through the notification's
 * SuccessCallback. Show stores the notification in m_INotification, and every form handler and
 * toast callback reads it back from there, so one controller serves one notification at a time.
 * ShowNotification attaches the form handler to the worker first, then tries a toast when
 * IsNeedToShowToastNotification allows it, and runs the worker if the toast is skipped or fails.
 * Toast callbacks either record the user's reply and complete, or, on a "show more" reply, start
 * the same worker to show the full form. ForceClose dismisses whichever toast engine or form is
 * currently tracked. The attended-session type skips the UI and runs an external executable
 * synchronously instead.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using FenbeRex.SAAgentCommon;
using FenbeRex.SAInfrastructure;
using FenbeRex.SAInfrastructure.AgentConfiguration;
using FenbeRex.SAInfrastructure.Error;
using FenbeRex.SAInfrastructure.NotificationData;
using FenbeRex.SAInfrastructure.UnmanagedInterface;
using FenbeRex.SAInfrastructure.UnmanagedInterface.ToastNotificationsEngineUtilities;
using FenbeRex.SessionUtilities.HotKeyEvent;
using FenbeRex.SessionUtilities.Properties;

namespace FenbeRex.SessionUtilities.UserInterfaceManager
{
    /// <summary>
    /// This Class Responsible for showing the required WinFrom due to the message type we gets
    /// </summary>
    internal class NotificationControler
    {
        #region Data Members
        /// <summary>
        /// The notification object
        /// </summary>
        protected INotification m_INotification;

        /// <summary>
        /// The background worker for updating the user interface
        /// </summary>
        protected BackgroundWorker m_ThreadWorkerForUI;

        /// <summary>
        /// The Win Form object
        /// </summary>
        protected Form m_WinFromObject;

        /// <summary>
        /// Toast notifications utilities
        /// </summary>
        protected ToastNotificationsEngineUtilities m_ToastNotificationsEngineUtilities;

        /// <summary>
        /// The user response from the toast notifications
        /// </summary>
        protected string m_ReplyString;

        /// <summary>
        /// Broadcast Notification Callback
        /// </summary>
        protected ToastNotificationsEngineUtilities.NotificationCallback m_BroadcastNotificationCallback;

        /// <summary>
        /// Chat Notification Callback
        /// </summary>
        protected ToastNotificationsEngineUtilities.NotificationCallback m_ChatNotificationCallback;

        /// <summary>
        /// Remote Control Notification Callback
        /// </summary>
        protected ToastNotificationsEngineUtilities.NotificationCallback m_RemoteControlNotificationCallback;

        /// <summary>
        /// Reboot Settings Notification Callback
        /// </summary>
        protected ToastNotificationsEngineUtilities.NotificationCallback m_RebootSettingsNotificationCallback;
        #endregion Data Members

        #region Construction

        /// <summary>
        /// Constructor
        /// </summary>
        public NotificationControler()
        {
            Log4cplus.DEBUG_LogMessage("Enter");

            // The four toast callbacks are bound once here and the same delegate instances are
            // reused for every toast this controller shows, instead of creating a new delegate per
            // call; Show passes the one matching the notification type into ShowNotification.
            m_BroadcastNotificationCallback = BroadcastToastNotificationCallBack;
            m_ChatNotificationCallback = ChatToastNotificationCallBack;
            m_RemoteControlNotificationCallback = RemoteControlToastNotificationCallBack;
            m_RebootSettingsNotificationCallback = RebootSettingsToastNotificationCallBack;

            // One worker per controller: ShowNotification attaches a form handler to its DoWork,
            // and RunWorkerAsync, called either in ShowNotification or from a toast callback after
            // a "show more" reply, runs whatever handlers are attached at that moment.
            m_ThreadWorkerForUI = new BackgroundWorker();

            Log4cplus.DEBUG_LogMessage("Leave");
        }

        #endregion Construction

        /// <summary>
        /// Show the required WinForm by notification details
        /// </summary>
        /// <param name="a_INotification">The notification details</param>
        /// <returns>true for SUCCESS otherwise false</returns>
        public bool Show(INotification a_INotification)
        {
            Log4cplus.DEBUG_LogMessage("Enter");

            bool l_isSuccess = true;

            NotificationImp l_NotificationImp = null;

            try
            {
                // Stored before dispatch because ShowNotification, the form handlers and the toast
                // callbacks all read the notification from this field rather than from a
                // parameter; a later Show call replaces it.
                m_INotification = a_INotification;

                // The cast requires the runtime object to be NotificationImp; any other
                // INotification throws InvalidCastException here, which the catch below turns into
                // a false return.
                l_NotificationImp = (NotificationImp)m_INotification;

                // A type not listed in this switch shows nothing and never calls SuccessCallback,
                // yet Show still returns true.
                switch (m_INotification.NotificationType)
                {
                    case eNotificationTypes.eNotificationType_Broadcast:

                        // Each UI case pairs the type's data with its form handler and toast
                        // callback; the handler is what the worker runs if the toast path is
                        // skipped, fails or the user asks to see more.
                        ShowNotification(l_NotificationImp.BroadcastNotification,
                                         ShowBroadcastWinForm,
                                         m_BroadcastNotificationCallback);

                        break;
                    case eNotificationTypes.eNotificationType_Chat:

                        // Chat and remote control share ShowConfirmationWinFrom, which tells them
                        // apart by checking which of ChatNotification or RemoteControlNotification
                        // is non-null.
                        ShowNotification(l_NotificationImp.ChatNotification,
                                         ShowConfirmationWinFrom,
                                         m_ChatNotificationCallback);

                        break;
                    case eNotificationTypes.eNotificationType_RemoteControl:

                        ShowNotification(l_NotificationImp.RemoteControlNotification,
                                         ShowConfirmationWinFrom,
                                         m_RemoteControlNotificationCallback);

                        break;
                    case eNotificationTypes.eNotificationType_RebootDialog:

                        ShowNotification(l_NotificationImp.RebootSettingNotification,
                                         ShowRebootSettingsWinFrom,
                                         m_RebootSettingsNotificationCallback);

                        break;
                    case eNotificationTypes.eNotificationType_HotKeyEvent:

                        // No toast callback is supplied for hot-key events, so a reply handler
                        // exists only for the form path.
                        ShowNotification(l_NotificationImp.HotKeyEventData,
                                         ShowHotKeyWinFrom,
                                         null);

                        break;
                    case eNotificationTypes.eNotificationType_ShowLoading:

                        // The loading notification likewise passes a null toast callback; its form
                        // records no response and only signals completion.
                        ShowNotification(l_NotificationImp.ShowLoadingNotificationData,
                                         ShowLoadingWinForm,
                                         null);

                        break;
                    case eNotificationTypes.eNotificationType_RunAttendedSession:

                        // Runs on the caller's thread and blocks Show until the launched process
                        // exits; this case bypasses ShowNotification and the worker entirely.
                        RunTeamViewerAttendedSession(a_INotification);

                        break;
                }
            }
            catch (Exception ex)
            {
                // Marshal.GetLastWin32Error reports the last error left by a P/Invoke call marked
                // with SetLastError, so the logged number need not relate to ex.
                Log4cplus.ERROR_LogMessage(String.Format("Exception Occurred, System Error {0}, System Description {1}",
                                           Marshal.GetLastWin32Error(),
                                           ex.Message));

                // Only an exception here makes Show return false; errors inside ShowNotification
                // are caught there and do not change this result.
                l_isSuccess = false;
            }

            Log4cplus.DEBUG_LogMessage("Leave");

            return l_isSuccess;
        }

        /// <summary>
        /// Show the Notification
        /// </summary>
        /// <param name="a_NotificationData">Notification data</param>
        /// <param name="a_WinFromCallback">The WinForm thread callback</param>
        /// <param name="a_ToastNotificationsCallBack">The Toast Notification callback</param>
        private void ShowNotification(BaseNotificationData a_NotificationData,
                                       DoWorkEventHandler a_WinFromCallback,
                                       ToastNotificationsEngineUtilities.NotificationCallback a_ToastNotificationsCallBack)
        {
            Log4cplus.DEBUG_LogMessage("Enter");

            bool l_IsNeedToShowUsingWinForm = true;

            NotificationImp l_NotificationImp = null;

            try
            {
                l_NotificationImp = (NotificationImp)m_INotification;

                // The handler is attached before the toast attempt so the worker already holds it
                // both when the toast fails below and when a toast callback later calls
                // RunWorkerAsync for a "show more" reply.
                m_ThreadWorkerForUI.DoWork += a_WinFromCallback;

                // Decision: toast when enabled and supported; if ShowToastNotifications fails, the
                // flag is set back to true and the form is shown instead, so the user still sees
                // the notification.
                if (IsNeedToShowToastNotification(l_NotificationImp))
                {
                    l_IsNeedToShowUsingWinForm = false;

                    if (!ShowToastNotifications(a_NotificationData,
                                                a_ToastNotificationsCallBack))
                    {
                        Log4cplus.ERROR_LogMessage("Error: Failed to show toast notifications");

                        l_IsNeedToShowUsingWinForm = true;
                    }
                }

                if (l_IsNeedToShowUsingWinForm)
                {
                    // RunWorkerAsync runs the DoWork handlers on a thread-pool thread and returns
                    // at once, so Show returns before the form closes; completion is signalled
                    // later by the handler calling SuccessCallback.
                    m_ThreadWorkerForUI.RunWorkerAsync();
                }
            }
            catch (Exception ex)
            {
                // Exceptions stop here, so Show still reports success even if neither toast nor
                // form was started.
                Log4cplus.ERROR_LogMessage(String.Format("Exception Occurred, System Error {0}, System Description {1}", Marshal.GetLastWin32Error(), ex.Message));
            }

            Log4cplus.DEBUG_LogMessage("Leave");
        }

        /// <summary>
        /// Show the Broad Cast message WinForm
        /// </summary>
        /// <param name="sender">the sender task</param>
        /// <param name="e">event data</param>
        private void ShowBroadcastWinForm(object sender, DoWorkEventArgs e)
        {
            Log4cplus.DEBUG_LogMessage("Enter");

            AgentBroadcastForm l_BroadcastForm = null;

            NotificationImp l_NotificationImp = null;

            try
            {
                l_NotificationImp = (NotificationImp)m_INotification;

                l_BroadcastForm = new AgentBroadcastForm();

                // Tracked while open so ForceClose, called from elsewhere, can close the form; the
                // field is cleared again once the form's Show call returns.
                m_WinFromObject = l_BroadcastForm;

                SetFormIcon(m_WinFromObject);

                // This overload of AgentBroadcastForm.Show takes the broadcast data; the lines
                // after it treat its return as the user having responded and report completion.
                l_BroadcastForm.Show(l_NotificationImp.BroadcastNotification);

                m_WinFromObject = null;

                Log4cplus.Persistent_LogMessage("Info: The user responded to the notification");

                // SuccessCallback is the completion signal for the notification; it receives the
                // notification itself so the updated response fields travel with it.
                l_NotificationImp.SuccessCallback(l_NotificationImp);
            }
            catch (Exception ex)
            {
                Log4cplus.ERROR_LogMessage(String.Format("Exception Occurred, System Error {0}, System Description {1}",
                                           Marshal.GetLastWin32Error(),
                                           ex.Message));
            }

            Log4cplus.DEBUG_LogMessage("Leave");
        }

        /// <summary>
        /// Show the Chat WinForm
        /// </summary>
        /// <param name="sender">the sender task</param>
        /// <param name="e">event data</param>
        private void ShowConfirmationWinFrom(object sender, DoWorkEventArgs e)
        {
            Log4cplus.DEBUG_LogMessage("Enter");

            AgentChatForm l_ChatForm = null;

            NotificationImp l_NotificationImp = null;

            bool l_IsKnownNotification = true;

            try
            {
                l_NotificationImp = (NotificationImp)m_INotification;

                // One AgentChatForm serves both chat and remote-control requests; only the data
                // object passed to Show differs.
                l_ChatForm = new AgentChatForm();

                m_WinFromObject = l_ChatForm;

                SetFormIcon(m_WinFromObject);

                // Chat is checked first, so if both ChatNotification and RemoteControlNotification
                // are set, the chat branch wins.
                if (l_NotificationImp.ChatNotification != null)
                {
                    l_ChatForm.Show(l_NotificationImp.ChatNotification);

                    // ClientReplay is read after the form returns and stored verbatim as the
                    // chat's UserResponded string.
                    l_NotificationImp.ChatNotification.UserResponded = l_ChatForm.ClientReplay;

                    // The chat URL opens only when the reply equals AcceptString exactly (ordinal,
                    // case-sensitive) and a URL is present; for example AcceptString "Accept" with
                    // reply "Accept" launches, while "accept" does not.
                    if (l_NotificationImp.ChatNotification.UserResponded == l_NotificationImp.ChatNotification.AcceptString && !string.IsNullOrEmpty(l_NotificationImp.ChatNotification.ChatURL))
                    {
                        LaunchChatURL(l_NotificationImp.ChatNotification.ChatURL);
                    }
                }
                else if (l_NotificationImp.RemoteControlNotification != null)
                {
                    // Remote-control replies are recorded the same way but never launch anything.
                    l_ChatForm.Show(l_NotificationImp.RemoteControlNotification);

                    l_NotificationImp.RemoteControlNotification.UserResponded = l_ChatForm.ClientReplay;
                }
                else
                {
                    // With neither data object present the form is never shown; the notification
                    // is completed at once so its owner is not left waiting.
                    Log4cplus.ERROR_LogMessage("Error: Undefined type of notification");

                    l_NotificationImp.SuccessCallback(l_NotificationImp);

                    // Clearing the flag stops the common completion block below from calling
                    // SuccessCallback a second time.
                    l_IsKnownNotification = false;
                }

                if (l_IsKnownNotification)
                {
                    m_WinFromObject = null;

                    Log4cplus.Persistent_LogMessage("Info: The user responded to the notification");

                    l_NotificationImp.SuccessCallback(l_NotificationImp);
                }
            }
            catch (Exception ex)
            {
                Log4cplus.ERROR_LogMessage(String.Format("Exception Occurred, System Error {0}, System Description {1}",
                                           Marshal.GetLastWin32Error(),
                                           ex.Message));
            }

            Log4cplus.DEBUG_LogMessage("Leave");
        }

        /// <summary>
        /// Show the Reboot Settings WinFrom
        /// </summary>
        /// <param name="sender">the sender task</param>
        /// <param name="e">event data</param>
        private void ShowRebootSettingsWinFrom(object sender, DoWorkEventArgs e)
        {
            Log4cplus.DEBUG_LogMessage("Enter");

            NotificationImp l_NotificationImp = null;

            AgentBroadcastForm l_BroadcastForm = null;

            AgentRebootForm l_RebootForm = null;

            try
            {
                l_NotificationImp = (NotificationImp)m_INotification;

                // The layout type picks the form; a value matching neither case shows nothing and
                // does not call SuccessCallback, and a null RebootSettingNotification throws into
                // the catch below.
                switch (l_NotificationImp.RebootSettingNotification.RebootFormVaues.RebootLayoutType)
                {
                    case RebootFormLayout.RebootLayout.RebootLayout:

                        l_BroadcastForm = new AgentBroadcastForm();

                        m_WinFromObject = l_BroadcastForm;

                        SetFormIcon(l_BroadcastForm);

                        // The classic layout reuses the broadcast form, which sets the client
                        // response itself.
                        l_BroadcastForm.Show(l_NotificationImp.RebootSettingNotification);

                        m_WinFromObject = null;

                        // The form is disposed only after its response has been taken by its own
                        // Show call and the field has been cleared.
                        l_BroadcastForm.Dispose();

                        l_NotificationImp.SuccessCallback(l_NotificationImp);

                        break;

                    // Only the worker reaches this branch, because IsNeedToShowToastNotification
                    // always refuses the toast path for this layout.
                    case RebootFormLayout.RebootLayout.RebootLayout_EnhancedNotification:

                        l_RebootForm = new AgentRebootForm();

                        m_WinFromObject = l_RebootForm;

                        SetFormIcon(l_RebootForm);

                        // The form is configured from RebootFormVaues before it is displayed, so
                        // its contents are ready when ShowDialog opens it.
                        l_RebootForm.InitFromString(l_NotificationImp.RebootSettingNotification.RebootFormVaues);

                        // BringToFront and Focus run before ShowDialog, which then blocks this
                        // worker thread until the user closes the dialog.
                        l_RebootForm.BringToFront();

                        l_RebootForm.Focus();

                        l_RebootForm.ShowDialog();

                        // ClientResponse is copied off the form before Dispose so the notification
                        // carries the user's choice when SuccessCallback runs.
                        l_NotificationImp.RebootSettingNotification.ClientResponse = l_RebootForm.ClientResponse;

                        m_WinFromObject = null;

                        l_RebootForm.Dispose();

                        l_NotificationImp.SuccessCallback(l_NotificationImp);
                        break;
                }
            }
            catch (Exception ex)
            {
                Log4cplus.ERROR_LogMessage(String.Format("Exception Occurred, System Error {0}, System Description {1}",
                                           Marshal.GetLastWin32Error(),
                                           ex.Message));
            }

            Log4cplus.DEBUG_LogMessage("Leave");
        }

        /// <summary>
        /// Set The Form Icon
        /// </summary>
        /// <param name="a_pFrom">The form object</param>
        /// <returns>true for success otherwise false</returns>
        protected bool SetFormIcon(Form a_pFrom)
        {
            Log4cplus.DEBUG_LogMessage("Enter");

            bool l_isSuccess = true;

            // AgentConfig is a shared singleton; LoadConf is called on every icon lookup, so
            // config changes are picked up each time a form is shown.
            AgentConfig l_AgentConfig = CSingleton<AgentConfig>.CreateInstance();

            System.Drawing.Icon l_Icon = null;

            HandlerConfig l_HandlerConfig = null;

            string l_IconFileName = null;

            // Fallback ladder: a failed config load, a missing ShortcutHandler, an empty
            // iconFileName or a missing file each use the embedded resource icon, but only the
            // config-load failure makes the method return false. Callers in this class ignore the
            // result.
            if (!l_AgentConfig.LoadConf().Success)
            {
                l_isSuccess = false;

                Log4cplus.ERROR_LogMessage("Error in read agent config file,Use resources icon");

                l_Icon = Resources.fenberex;
            }
            else
            {
                foreach (HandlerConfig l_TempHandlerConfig in l_AgentConfig.Handlers)
                {
                    // Handler and property names are compared case-insensitively through ToLower,
                    // and the first match wins if the config lists duplicates.
                    if (l_TempHandlerConfig.Name.ToLower() == "ShortcutHandler".ToLower())
                    {
                        l_HandlerConfig = l_TempHandlerConfig;

                        break;
                    }
                }

                if (l_HandlerConfig == null)
                {
                    Log4cplus.ERROR_LogMessage(string.Format("Error: Can not find {0} handler in config file,use resources icon", "ShortcutHandler"));

                    l_Icon = Resources.fenberex;
                }
                else
                {
                    foreach (HandlerProperty l_HandlerProperty in l_HandlerConfig.HandlerPropertyList)
                    {
                        if (l_HandlerProperty.Name.ToLower() == "iconFileName".ToLower())
                        {
                            l_IconFileName = l_HandlerProperty.value;

                            break;
                        }
                    }

                    if (string.IsNullOrEmpty(l_IconFileName))
                    {
                        Log4cplus.WARN_LogMessage(string.Format("Warning: No value for icon file name,Use resources icon", "ShortcutHandler"));

                        l_Icon = Resources.fenberex;
                    }
                    else
                    {
                        // The configured name is resolved against the directory of the executing
                        // assembly, not the current directory; for example folder C:\App and
                        // "agent.ico" give C:\App\agent.ico. Path.Combine returns the second part
                        // unchanged when it is already an absolute path.
                        l_IconFileName = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location),
                                                      l_IconFileName);

                        if (!File.Exists(l_IconFileName))
                        {
                            Log4cplus.ERROR_LogMessage(string.Format("Error: Icon file name not exist in current path,use resources icon", "ShortcutHandler"));

                            l_Icon = Resources.fenberex;

                        }
                        else
                        {
                            // ExtractAssociatedIcon loads the icon associated with the file, so
                            // the configured file can be an icon or an executable.
                            l_Icon = System.Drawing.Icon.ExtractAssociatedIcon(l_IconFileName);
                        }
                    }
                }
            }

            // The icon is null only if extraction returned nothing; the form then keeps whatever
            // icon it already had.
            if (l_Icon != null)
            {
                a_pFrom.Icon = l_Icon;
            }

            Log4cplus.DEBUG_LogMessage("Leave");

            return l_isSuccess;
        }

        /// <summary>
        /// Force close
        /// </summary>
        public void ForceClose()
        {
            Log4cplus.DEBUG_LogMessage("Enter");

            try
            {
                // Both the toast engine and the open form are closed if present; either field may
                // be null when nothing of that kind is showing.
                if (m_ToastNotificationsEngineUtilities != null)
                {
                    m_ToastNotificationsEngineUtilities.CloseAllNotifications();
                }

                // Only the form currently tracked in m_WinFromObject is closed; each form handler
                // sets the field before showing and clears it afterwards.
                if (m_WinFromObject != null)
                {
                    m_WinFromObject.Close();
                }
            }
            catch (Exception ex)
            {
                Log4cplus.ERROR_LogMessage(String.Format("Exception Occurred, System Error {0}, System Description {1}",
                                           Marshal.GetLastWin32Error(),
                                           ex.Message));
            }

            Log4cplus.DEBUG_LogMessage("Leave");
        }

        /// <summary>
        /// Show The Toast Notifications
        /// </summary>
        /// <param name="a_BaseNotificationData">The base notification data</param>
        /// <param name="a_NotificationCallback">The notification callback</param>
        /// <returns>true for success otherwise false</returns>
        protected bool ShowToastNotifications(BaseNotificationData a_BaseNotificationData,
                                              ToastNotificationsEngineUtilities.NotificationCallback a_NotificationCallback)
        {
            Log4cplus.DEBUG_LogMessage("Enter");

            bool l_IsSuccess = true;

            NotificationImp l_NotificationImp = null;

            try
            {
                l_NotificationImp = (NotificationImp)m_INotification;

                // A new engine is created for every toast and replaces the field, so ForceClose
                // reaches only the most recently created engine.
                m_ToastNotificationsEngineUtilities = new ToastNotificationsEngineUtilities();

                // Init must succeed before the shortcut install or the toast call, both of which
                // use this engine instance.
                l_IsSuccess = m_ToastNotificationsEngineUtilities.Init();

                if (!l_IsSuccess)
                {
                    Log4cplus.ERROR_LogMessage("Error: Failed to init toast notifications engine utilities");
                }
                else
                {
                    // The start-menu shortcut is installed before showing the toast. The same
                    // "com.fenberex.agent" id is passed to both calls, and a missing shortcut
                    // counts as a toast failure, which falls back to the form.
                    l_IsSuccess = InstallShortcutInStartMenu();

                    if (!l_IsSuccess)
                    {
                        Log4cplus.ERROR_LogMessage("Error: Failed to install shortcut in start menu");
                    }
                    else
                    {
                        // The notification ID, as a string, identifies this toast to the engine;
                        // the callback passed in is what later delivers the user's reply to one of
                        // the ...ToastNotificationCallBack methods.
                        l_IsSuccess = m_ToastNotificationsEngineUtilities.ShowInteractiveToastNotification("com.fenberex.agent",
                                                                                                           l_NotificationImp.NotificationID.ToString(),
                                                                                                           a_BaseNotificationData,
                                                                                                           a_NotificationCallback);

                        if (!l_IsSuccess)
                        {
                            Log4cplus.ERROR_LogMessage("Error: Failed to show toast notifications");
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log4cplus.ERROR_LogMessage(String.Format("Exception Occurred, System Error {0}, System Description {1}", Marshal.GetLastWin32Error(), ex.Message));

                // Any exception counts as a toast failure, which makes ShowNotification fall back
                // to the WinForm.
                l_IsSuccess = false;
            }

            Log4cplus.DEBUG_LogMessage("Leave");

            return l_IsSuccess;
        }

        /// <summary>
        /// The toast notifications callback
        /// </summary>
        /// <param name="l_ReplyString"></param>
        protected void UserReplyCallbackCallback(string l_ReplyString)
        {
            // Stores the reply string on the controller; the toast callbacks in this class read
            // replies from their IntPtr argument instead.
            m_ReplyString = l_ReplyString;
        }

        /// <summary>
        /// install the shortcut in start menu
        /// </summary>
        /// <returns>true for success otherwise false</returns>
        protected bool InstallShortcutInStartMenu()
        {
            Log4cplus.DEBUG_LogMessage("Enter");

            bool l_isSuccess = true;

            string l_ShortcutPath = null;

            string l_ShortcutName = null;

            string l_StringShortcutIconPath = null;

            string l_ShortcutIconPath = null;

            string l_ShortcutTargetPath = null;

            string l_ShortcutWorkingFolder = null;

            AgentConfig l_AgentConfig = null;

            try
            {
                // Needs the same AgentConfig singleton as SetFormIcon; the ShortcutHandler section
                // supplies both the shortcut name and its icon.
                l_AgentConfig = CSingleton<AgentConfig>.CreateInstance();

                if (!l_AgentConfig.LoadConf().Success)
                {
                    l_isSuccess = false;

                    Log4cplus.ERROR_LogMessage("Error: Failed to load agent config path");
                }
                else
                {
                    // The assembly's folder serves as the shortcut's working folder and as the
                    // base for its target and icon paths.
                    l_ShortcutWorkingFolder = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);

                    // The target is wrapped in double quotes so a folder containing spaces stays
                    // one path, e.g. C:\Program Files\App gives "C:\Program
                    // Files\App\GalleNia.exe" including the quotes.
                    l_ShortcutTargetPath = string.Format("\"{0}\"", Path.Combine(l_ShortcutWorkingFolder, "GalleNia.exe"));

                    if (!ConfigurationHelper.GetPropertiesValue(l_AgentConfig,
                                                          "ShortcutHandler",
                                                          "SubmitSRShortcut",
                                                          ref l_ShortcutName).Success)
                    {
                        Log4cplus.ERROR_LogMessage(string.Format("Error: Failed to get Properties {0} value from agent config file", "SubmitSRShortcut"));

                        l_isSuccess = false;
                    }
                    else
                    {
                        // The SubmitSRShortcut value is a bare name; ".lnk" is appended, so
                        // "Submit" becomes Submit.lnk inside the current user's Start
                        // Menu\Programs folder.
                        l_ShortcutName += ".lnk";

                        l_ShortcutPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.StartMenu), "Programs");

                        l_ShortcutPath = Path.Combine(l_ShortcutPath,
                                                     l_ShortcutName);

                        Log4cplus.INFO_LogMessage(string.Format("Info: The start menu shortcut path is: {0}", l_ShortcutPath));

                        // The shortcut icon is optional: a failed lookup or an empty value passes
                        // null for the icon and does not fail the install.
                        if (!ConfigurationHelper.GetPropertiesValue(l_AgentConfig,
                                                                    "ShortcutHandler",
                                                                    "IconFileName",
                                                                    ref l_StringShortcutIconPath).Success ||
                            string.IsNullOrEmpty(l_StringShortcutIconPath))
                        {
                            Log4cplus.INFO_LogMessage(string.Format("Info: The Properties {0} has no value", "IconFileName"));

                            l_ShortcutIconPath = null;
                        }
                        else
                        {
                            l_ShortcutIconPath = Path.Combine(l_ShortcutWorkingFolder, l_StringShortcutIconPath);
                        }

                        // An existing file at the shortcut path counts as success without checking
                        // its target or id, so a stale shortcut is kept as it is.
                        if (System.IO.File.Exists(l_ShortcutPath))
                        {
                            Log4cplus.INFO_LogMessage(string.Format("Info: The start menu shortcut path already exists not need to create it"));
                        }
                        else
                        {
                            // Uses m_ToastNotificationsEngineUtilities, so this method depends on
                            // ShowToastNotifications having created and initialised the engine
                            // before calling it.
                            l_isSuccess = m_ToastNotificationsEngineUtilities.InstallShortcutInStartMenu(l_ShortcutPath,
                                                                                                         l_ShortcutIconPath,
                                                                                                         l_ShortcutTargetPath,
                                                                                                         l_ShortcutWorkingFolder,
                                                                                                         "hotkeyevent",
                                                                                                         0,
                                                                                                         false,
                                                                                                         "com.fenberex.agent");

                            if (!l_isSuccess)
                            {
                                Log4cplus.ERROR_LogMessage("Error: Failed to install shortcut in start menu");
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log4cplus.ERROR_LogMessage(String.Format("Exception Occurred, System Error {0}, System Description {1}", Marshal.GetLastWin32Error(), ex.Message));

                l_isSuccess = false;
            }

            Log4cplus.DEBUG_LogMessage("Leave");
            
            return l_isSuccess;
        }

        /// <summary>
        /// The broadcast message Toast Notification callback
        /// </summary>
        /// <param name="NotificationID">The notification ID</param>
        /// <param name="a_UserReply">The user response</param>
        protected void BroadcastToastNotificationCallBack(int NotificationID,
                                                          IntPtr a_UserReply)
        {
            Log4cplus.DEBUG_LogMessage("Enter");

            string l_ToastActionStr = null;

            NotificationImp l_NotificationImp = null;

            try
            {
                l_NotificationImp = (NotificationImp)m_INotification;

                // A null reply pointer means the toast ended without a user action; the broadcast
                // is completed with UserResponded set to false.
                if (a_UserReply == IntPtr.Zero)
                {
                    Log4cplus.Persistent_LogMessage("Info: The user was not responded to the notification");

                    l_NotificationImp.BroadcastNotification.UserResponded = false;

                    l_NotificationImp.SuccessCallback(l_NotificationImp);
                }
                else
                {
                    // The reply is read as a null-terminated UTF-16 string from the pointer the
                    // engine supplies.
                    l_ToastActionStr = Marshal.PtrToStringUni(a_UserReply);

                    Log4cplus.INFO_LogMessage(string.Format("Info: The User Reply for command ID {0} are : {1}", NotificationID, l_ToastActionStr));

                    // A "show more" reply hands the broadcast to the form, which reports
                    // completion itself; any other reply, even an empty one, counts as responded
                    // and completes here.
                    if (!DisplayInWinFormModeIfNeeded(l_ToastActionStr, l_NotificationImp))
                    {
                        Log4cplus.Persistent_LogMessage("Info: The user responded to the notification");

                        l_NotificationImp.BroadcastNotification.UserResponded = true;

                        l_NotificationImp.SuccessCallback(l_NotificationImp);
                    }
                }
            }
            catch (Exception ex)
            {
                Log4cplus.ERROR_LogMessage(String.Format("Exception Occurred, System Error {0}, System Description {1}", Marshal.GetLastWin32Error(), ex.Message));
            }

            Log4cplus.DEBUG_LogMessage("Leave");
        }

        /// <summary>
        /// Display the message using WinForm if needed
        /// </summary>
        /// <param name="a_UserReply">The user reply</param>
        /// <param name="a_NotificationImp">The  notification details</param>
        /// <returns>true when the form takes over the reply, otherwise false</returns>
        protected bool DisplayInWinFormModeIfNeeded(string a_UserReply,
                                                    NotificationImp a_NotificationImp)
        {
            Log4cplus.DEBUG_LogMessage("Enter");

            bool l_IsDisplayWinForm = false;

            try
            {
                // An empty reply never matches, even when ShowMoreButtonValue is empty; with
                // ShowMoreButtonValue "more", reply "more" starts the worker and returns true,
                // while "ok" returns false.
                if (!String.IsNullOrEmpty(a_UserReply) &&
                    a_UserReply == a_NotificationImp.BroadcastNotification.ShowMoreButtonValue)
                {
                    Log4cplus.INFO_LogMessage(String.Format("Info: The user was selected {0}", (a_NotificationImp.BroadcastNotification.ShowMoreButtonValue)));

                    // The worker already holds ShowBroadcastWinForm from ShowNotification, so this
                    // opens the full broadcast form.
                    m_ThreadWorkerForUI.RunWorkerAsync();

                    l_IsDisplayWinForm = true;
                }
            }
            catch (Exception ex)
            {
                // If starting the worker throws, false is returned and the caller then marks the
                // broadcast as responded and completes it.
                Log4cplus.ERROR_LogMessage(String.Format("Exception Occurred, System Error {0}, System Description {1}", Marshal.GetLastWin32Error(), ex.Message));
            }

            Log4cplus.DEBUG_LogMessage("Leave");

            return l_IsDisplayWinForm;
        }

        /// <summary>
        /// The Chat message Toast Notification callback
        /// </summary>
        /// <param name="NotificationID">The notification ID</param>
        /// <param name="a_UserReply">The user response</param>
        protected void ChatToastNotificationCallBack(int NotificationID,
                                                     IntPtr a_UserReply)
        {
            Log4cplus.DEBUG_LogMessage("Enter");

            string l_ToastActionStr = null;

            NotificationImp l_NotificationImp = null;

            try
            {
                l_NotificationImp = (NotificationImp)m_INotification;

                if (a_UserReply == IntPtr.Zero)
                {
                    Log4cplus.Persistent_LogMessage("Info: The user was not responded to the notification");

                    // No reply is recorded as DenyString, so an ignored chat request reads as
                    // declined.
                    l_NotificationImp.ChatNotification.UserResponded = l_NotificationImp.ChatNotification.DenyString;

                    l_NotificationImp.SuccessCallback(l_NotificationImp);
                }
                else
                {
                    l_ToastActionStr = Marshal.PtrToStringUni(a_UserReply);

                    Log4cplus.INFO_LogMessage(string.Format("Info: The User Reply for command ID {0} are : {1}", NotificationID, l_ToastActionStr));

                    // A "show more" reply opens ShowConfirmationWinFrom through the worker, and
                    // completion is left to that form.
                    if (!String.IsNullOrEmpty(l_ToastActionStr) &&
                        l_ToastActionStr == l_NotificationImp.ChatNotification.ShowMoreButtonValue)
                    {
                        Log4cplus.INFO_LogMessage(String.Format("Info: The user was selected {0}", (l_NotificationImp.ChatNotification.ShowMoreButtonValue)));

                        m_ThreadWorkerForUI.RunWorkerAsync();
                    }
                    else
                    {
                        Log4cplus.Persistent_LogMessage("Info: The user responded to the notification");

                        // Any other reply is stored verbatim, whether or not it equals
                        // AcceptString or DenyString.
                        l_NotificationImp.ChatNotification.UserResponded = l_ToastActionStr;

                        if (l_NotificationImp.ChatNotification.UserResponded == l_NotificationImp.ChatNotification.AcceptString)
                        {
                            // LaunchChatURL logs and returns without opening anything when the URL
                            // is null, empty or not http/https, and SuccessCallback below still
                            // runs.
                            LaunchChatURL(l_NotificationImp.ChatNotification.ChatURL);
                        }

                        l_NotificationImp.SuccessCallback(l_NotificationImp);
                    }
                }
            }
            catch (Exception ex)
            {
                Log4cplus.ERROR_LogMessage(String.Format("Exception Occurred, System Error {0}, System Description {1}", Marshal.GetLastWin32Error(), ex.Message));
            }

            Log4cplus.DEBUG_LogMessage("Leave");
        }

        /// <summary>
        /// The Remote Control message Toast Notification callback
        /// </summary>
        /// <param name="NotificationID">The notification ID</param>
        /// <param name="a_UserReply">The user response</param>
        protected void RemoteControlToastNotificationCallBack(int NotificationID,
                                                              IntPtr a_UserReply)
        {
            Log4cplus.DEBUG_LogMessage("Enter");

            string l_ToastActionStr = null;

            NotificationImp l_NotificationImp = null;

            try
            {
                l_NotificationImp = (NotificationImp)m_INotification;

                if (a_UserReply == IntPtr.Zero)
                {
                    Log4cplus.Persistent_LogMessage("Info: The user was not responded to the notification");

                    // As with chat, an ignored remote-control request is recorded as DenyString.
                    l_NotificationImp.RemoteControlNotification.UserResponded = l_NotificationImp.RemoteControlNotification.DenyString;

                    l_NotificationImp.SuccessCallback(l_NotificationImp);
                }
                else
                {
                    l_ToastActionStr = Marshal.PtrToStringUni(a_UserReply);

                    Log4cplus.INFO_LogMessage(string.Format("Info: The User Reply for command ID {0} are : {1}", NotificationID, l_ToastActionStr));

                    // A "show more" reply defers to the confirmation form; completion then comes
                    // from ShowConfirmationWinFrom rather than from this callback.
                    if (!String.IsNullOrEmpty(l_ToastActionStr) &&
                        l_ToastActionStr == l_NotificationImp.RemoteControlNotification.ShowMoreButtonValue)
                    {
                        Log4cplus.INFO_LogMessage(String.Format("Info: The user was selected {0}", (l_NotificationImp.RemoteControlNotification.ShowMoreButtonValue)));

                        m_ThreadWorkerForUI.RunWorkerAsync();
                    }
                    else
                    {
                        Log4cplus.Persistent_LogMessage("Info: The user responded to the notification");

                        // Any other reply string is stored as given and the notification is
                        // completed.
                        l_NotificationImp.RemoteControlNotification.UserResponded = l_ToastActionStr;

                        l_NotificationImp.SuccessCallback(l_NotificationImp);
                    }

                }
            }
            catch (Exception ex)
            {
                Log4cplus.ERROR_LogMessage(String.Format("Exception Occurred, System Error {0}, System Description {1}", Marshal.GetLastWin32Error(), ex.Message));
            }

            Log4cplus.DEBUG_LogMessage("Leave");
        }

        /// <summary>
        /// The Reboot Settings message Toast Notification callback
        /// </summary>
        /// <param name="NotificationID">The notification ID</param>
        /// <param name="a_UserReply">The user response</param>
        protected void RebootSettingsToastNotificationCallBack(int NotificationID,
                                                               IntPtr a_UserReply)
        {
            Log4cplus.DEBUG_LogMessage("Enter");

            NotificationImp l_NotificationImp = null;

            try
            {
                l_NotificationImp = (NotificationImp)m_INotification;

                // The reply pointer is never read: any toast outcome for a reboot notification
                // records DontBotherString and completes.
                l_NotificationImp.RebootSettingNotification.ClientResponse = l_NotificationImp.RebootSettingNotification.RebootFormVaues.DontBotherString;

                l_NotificationImp.SuccessCallback(l_NotificationImp);
            }
            catch (Exception ex)
            {
                Log4cplus.ERROR_LogMessage(String.Format("Exception Occurred, System Error {0}, System Description {1}", Marshal.GetLastWin32Error(), ex.Message));
            }

            Log4cplus.DEBUG_LogMessage("Leave");
        }

        /// <summary>
        /// Launch the chat using the given URL
        /// </summary>
        /// <param name="a_ChatURL">The chat url</param>
        protected void LaunchChatURL(string a_ChatURL)
        {
            Log4cplus.DEBUG_LogMessage("Enter");

            string l_ChatURL = null;

            Uri l_ChatUri = null;

            try
            {
                l_ChatURL = Uri.EscapeUriString(a_ChatURL);

                // Only absolute http or https URIs are launched; a relative path, "file:" or
                // "mailto:" URI is logged and ignored.
                if (!Uri.TryCreate(l_ChatURL, UriKind.Absolute, out l_ChatUri) ||
                    (l_ChatUri.Scheme != Uri.UriSchemeHttp && l_ChatUri.Scheme != Uri.UriSchemeHttps))
                {
                    Log4cplus.ERROR_LogMessage(string.Format("Error: The chat url is not a valid http or https url: {0}", l_ChatURL));
                }
                else
                {
                    // With UseShellExecute the URL is handed to the shell, which opens it in the
                    // user's default handler for that scheme.
                    System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo
                    {
                        CreateNoWindow = false,
                        UseShellExecute = true,
                        FileName = l_ChatURL
                    });
                }
            }
            catch (Exception ex)
            {
                Log4cplus.ERROR_LogMessage(String.Format("Exception Occurred, System Error {0}, System Description {1}", Marshal.GetLastWin32Error(), ex.Message));
            }

            Log4cplus.DEBUG_LogMessage("Leave");
        }

        /// <summary>
        /// Check if we need to show toast notifications or nor
        /// </summary>
        /// <returns>true for show toast notifications otherwise false</returns>
        protected bool IsNeedToShowToastNotification(NotificationImp a_INotification)
        {
            Log4cplus.DEBUG_LogMessage("Enter");

            bool l_isEnableToastNotifications = false;

            try
            {
                // Checks run in order: the notification's EnableToastNotifications flag, then the
                // enhanced reboot layout, then OS support; the first check that decides returns.
                if (!a_INotification.EnableToastNotifications)
                {
                    Log4cplus.INFO_LogMessage("Info: The Toast Notifications is not enable, the agent will show the notifications using WinForm");

                    l_isEnableToastNotifications = false;
                }
                else if (a_INotification.RebootSettingNotification != null &&
                    a_INotification.RebootSettingNotification.RebootFormVaues.RebootLayoutType == RebootFormLayout.RebootLayout.RebootLayout_EnhancedNotification)
                {
                    // The null check lets every non-reboot notification pass on to the OS check;
                    // the enhanced reboot layout is always forced to the form so
                    // ShowRebootSettingsWinFrom's AgentRebootForm branch is used.
                    l_isEnableToastNotifications = false;
                }
                else if (ToastNotificationsEngineUtilities.IsToastNotificationsSupported())
                {
                    Log4cplus.INFO_LogMessage("Info: The operating system supports toast notifications");

                    l_isEnableToastNotifications = true;
                }
                else
                {
                    l_isEnableToastNotifications = false;

                    Log4cplus.INFO_LogMessage("Info: The operating system not supports toast notifications, agent will show the notifications using WinForm");
                }
            }
            catch (Exception ex)
            {
                Log4cplus.ERROR_LogMessage(String.Format("Exception Occurred, System Error {0}, System Description {1}",
                                           Marshal.GetLastWin32Error(),
                                           ex.Message));

                // Any error while deciding falls back to the WinForm path.
                l_isEnableToastNotifications = false;
            }

            Log4cplus.DEBUG_LogMessage("Leave");

            return l_isEnableToastNotifications;
        }

        /// <summary>
        /// Show the HotKeyEvent WinFrom
        /// </summary>
        /// <param name="sender">the sender task</param>
        /// <param name="e">event data</param>
        protected void ShowHotKeyWinFrom(object sender, DoWorkEventArgs e)
        {
            Log4cplus.DEBUG_LogMessage("Enter");

            NotificationImp l_NotificationImp = null;

            try
            {
                l_NotificationImp = (NotificationImp)m_INotification;

                AgentHotkeyForm l_HotKeyForm=new AgentHotkeyForm();

                // Kept in m_WinFromObject so that ForceClose can dismiss it.
                m_WinFromObject = l_HotKeyForm;

                // init receives the hot-key data before the style changes and before ShowDialog
                // displays the form.
                l_HotKeyForm.init(l_NotificationImp.HotKeyEventData);

                // Borderless and hidden from the taskbar, so the form appears only as its own
                // content.
                l_HotKeyForm.FormBorderStyle= System.Windows.Forms.FormBorderStyle.None;

                l_HotKeyForm.ShowInTaskbar=false;

                // ShowDialog blocks this worker thread until the form closes by itself or through
                // ForceClose.
                l_HotKeyForm.ShowDialog();

                m_WinFromObject = null;

                l_HotKeyForm.Dispose();
            }
            catch (Exception ex)
            {
                Log4cplus.ERROR_LogMessage(String.Format("Exception Occurred, System Error {0}, System Description {1}",
                                           Marshal.GetLastWin32Error(),
                                           ex.Message));
            }
            finally
            {
                // SuccessCallback runs in finally so the notification is completed whether the
                // form closed normally or threw.
                l_NotificationImp.SuccessCallback(l_NotificationImp);
            }

            Log4cplus.DEBUG_LogMessage("Leave");
        }

        /// <summary>
        /// Show the show loading WinForm
        /// </summary>
        /// <param name="sender">the sender task</param>
        /// <param name="e">event data</param>
        protected void ShowLoadingWinForm(object sender, DoWorkEventArgs e)
        {
            Log4cplus.DEBUG_LogMessage("Enter");

            NotificationImp l_NotificationImp = null;

            try
            {
                // The notification is needed only so the finally block can complete it; the
                // loading form records no response.
                l_NotificationImp = (NotificationImp)m_INotification;
                
                m_WinFromObject=new LoadingForm();

                // ShowDialog returns when the form is closed, for example through ForceClose,
                // which reaches it through m_WinFromObject.
                m_WinFromObject.ShowDialog();

                m_WinFromObject.Dispose();

                m_WinFromObject = null;
            }
            catch (Exception ex)
            {
                Log4cplus.ERROR_LogMessage(String.Format("Exception Occurred, System Error {0}, System Description {1}",
                                           Marshal.GetLastWin32Error(),
                                           ex.Message));
            }
            finally
            {
                // Completion is reported in finally, so a failure to create or show the form still
                // completes the notification.
                l_NotificationImp.SuccessCallback(l_NotificationImp);
            }

            Log4cplus.DEBUG_LogMessage("Leave");
        }

        /// <summary>
        /// Run TeamViewer attended session
        /// </summary>
        /// <param name="a_INotification">The notification object</param>
        protected void RunTeamViewerAttendedSession(INotification a_INotification)
        {
            Log4cplus.DEBUG_LogMessage("Enter");

            Error l_Error = new Error();
            
            NotificationImp l_NotificationImp = null;

            System.Diagnostics.Process l_TeamViewerQSProcess = null;

            System.Diagnostics.ProcessStartInfo l_TeamViewerQSProcessStartInfo=null;

            string l_AdminUserName = string.Empty;

            string l_AdminDomain = string.Empty;

            string l_DecryptedAdminPassword = string.Empty;

            string l_ProcessUserDescription = null;

            bool l_IsReadyToLaunch = true;

            try
            {
                l_NotificationImp = (NotificationImp)a_INotification;

                // Credentials are used only when both the admin name and the encrypted password
                // are non-empty; otherwise the process is launched as the current user.
                if(!String.IsNullOrEmpty(l_NotificationImp.AttendedSessionData.AdminUserName)&&
                   !String.IsNullOrEmpty(l_NotificationImp.AttendedSessionData.AdminPassword))
                {
                    // The admin name is split into separate user and domain parts, returned
                    // through the ref arguments.
                    SystemTools.SplitUserNameAndDomain(l_NotificationImp.AttendedSessionData.AdminUserName,
                                                       ref l_AdminUserName,
                                                       ref l_AdminDomain);

                    // The stored password is decrypted as UTF-8 text; the result is used only to
                    // build the SecureString below.
                    l_Error = (new EncryptionUtilities()).DecryptString(l_NotificationImp.AttendedSessionData.AdminPassword,
                                                                        ref l_DecryptedAdminPassword,
                                                                        System.Text.UTF8Encoding.UTF8);

                    // On a decryption failure nothing is launched, but the finally block still
                    // deletes the executable and calls SuccessCallback.
                    if (!l_Error.Success)
                    {
                        Log4cplus.ERROR_LogMessage("Failed to decrypt admin password");

                        l_NotificationImp.AttendedSessionData.ErrorDescription=l_Error.FenbeRexErrorDescription;

                        l_NotificationImp.AttendedSessionData.TeamViewerQSSucceeded = false;

                        l_IsReadyToLaunch = false;
                    }
                }

                if (l_IsReadyToLaunch)
                {
                    // UseShellExecute must be false whenever UserName is set, or Process.Start
                    // throws; LoadUserProfile loads the profile of the user given in UserName.
                    l_TeamViewerQSProcessStartInfo = new System.Diagnostics.ProcessStartInfo(l_NotificationImp.AttendedSessionData.TeamViewerQSPath);

                    l_TeamViewerQSProcessStartInfo.CreateNoWindow = true;

                    l_TeamViewerQSProcessStartInfo.LoadUserProfile=true;

                    l_TeamViewerQSProcessStartInfo.UseShellExecute=false;

                    // All three parts must be non-empty; if the split leaves the domain empty, the
                    // process runs as the current user even though a password was decrypted.
                    if(!string.IsNullOrEmpty(l_AdminUserName) &&
                       !string.IsNullOrEmpty(l_AdminDomain)&&
                       !string.IsNullOrEmpty(l_DecryptedAdminPassword))
                    {
                        l_ProcessUserDescription=string.Format("With Admin permissions: {0}",l_NotificationImp.AttendedSessionData.AdminUserName);

                        l_TeamViewerQSProcessStartInfo.UserName=l_AdminUserName;

                        l_TeamViewerQSProcessStartInfo.Domain=l_AdminDomain;

                        // ProcessStartInfo.Password takes a SecureString, so the decrypted text is
                        // converted before assignment.
                        l_TeamViewerQSProcessStartInfo.Password=SystemTools.MakeSecureString(l_DecryptedAdminPassword);
                    }
                    else
                    {
                        l_ProcessUserDescription = string.Format("With Admin no permissions");
                    }

                    // WaitForExit blocks until the process ends, which also blocks the caller of
                    // Show.
                    l_TeamViewerQSProcess=System.Diagnostics.Process.Start(l_TeamViewerQSProcessStartInfo);

                    l_TeamViewerQSProcess.WaitForExit();

                    // Exit code 0 means success; any other code marks failure, e.g. code 5 gives
                    // "The Process <path> Has exit with error 5".
                    if(l_TeamViewerQSProcess.ExitCode!=0)
                    {
                        l_NotificationImp.AttendedSessionData.TeamViewerQSSucceeded=false;

                        l_NotificationImp.AttendedSessionData.ErrorDescription = string.Format("The Process {0} Has exit with error {1}",
                                                                                               l_NotificationImp.AttendedSessionData.TeamViewerQSPath,
                                                                                               l_TeamViewerQSProcess.ExitCode);

                        Log4cplus.ERROR_LogMessage((string.Format("Failed launch Team Viewer quick support: {0}\n{1}\nPID: {2},\nProcess Exit code {3}",
                                                                  l_NotificationImp.AttendedSessionData.TeamViewerQSPath,
                                                                  l_ProcessUserDescription,
                                                                  l_TeamViewerQSProcess.Id,
                                                                  l_TeamViewerQSProcess.ExitCode)));
                    }
                    else
                    {
                        l_NotificationImp.AttendedSessionData.TeamViewerQSSucceeded=true;

                        Log4cplus.Persistent_LogMessage((string.Format("Successfully launch Team Viewer quick support: {0}\n{1}\nPID: {2}",
                                                                       l_NotificationImp.AttendedSessionData.TeamViewerQSPath,
                                                                       l_ProcessUserDescription,
                                                                       l_TeamViewerQSProcess.Id)));
                    }
                }
            }
            catch (System.ComponentModel.Win32Exception ex)
            {
                // Process.Start raises Win32Exception for launch failures such as a failed logon
                // or a missing file.
                l_Error.SetError(ex);

                Log4cplus.ERROR_LogMessage(l_Error.BuildErrorReport());

                // Only this native code sets AdminPrivilegesInvalid; other Win32 errors just mark
                // the launch as failed.
                if (ex.NativeErrorCode == 1326)
                {
                    // Incorrect user name or password
                    l_NotificationImp.AttendedSessionData.AdminPrivilegesInvalid = true;
                }

                l_NotificationImp.AttendedSessionData.TeamViewerQSSucceeded = false;

                l_NotificationImp.AttendedSessionData.ErrorDescription = l_Error.FenbeRexErrorDescription;
            }
            catch (Exception ex)
            {
                l_Error.SetError(ex);

                Log4cplus.ERROR_LogMessage(l_Error.BuildErrorReport());

                l_NotificationImp.AttendedSessionData.TeamViewerQSSucceeded = false;

                l_NotificationImp.AttendedSessionData.ErrorDescription = l_Error.FenbeRexErrorDescription;
            }
            finally
            {
                try
                {
                    // The process object may be null when the launch was skipped or threw before
                    // returning.
                    if (l_TeamViewerQSProcess != null)
                    {
                        l_TeamViewerQSProcess.Dispose();
                    }

                    // The executable is deleted after every attempt, successful or not, and even
                    // when decryption failed and nothing ran; File.Delete does not throw if the
                    // file is already gone.
                    System.IO.File.Delete(l_NotificationImp.AttendedSessionData.TeamViewerQSPath);
                }
                catch (Exception ex)
                {
                    l_Error.SetError(ex);

                    Log4cplus.ERROR_LogMessage(l_Error.BuildErrorReport());
                }

                // Placed outside the inner try so SuccessCallback runs even if disposal or
                // deletion fails.
                l_NotificationImp.SuccessCallback(l_NotificationImp);
            }

            Log4cplus.DEBUG_LogMessage("Leave");
        }

        #region Accessors

        /// <summary>
        /// The notification object
        /// </summary>
        public INotification Notification
        {
            // Returns the notification most recently passed to Show; it changes with each Show
            // call.
            get { return m_INotification; }
        }
        #endregion Accessors
    }
}
