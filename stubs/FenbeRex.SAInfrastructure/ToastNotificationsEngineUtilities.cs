// Part of the stand-in for the agent's infrastructure assemblies (README, "Stand-ins"). This OS
// has no toast notification service: IsToastNotificationsSupported answers false, so the program
// shows every notification in its own forms, and the other members refuse.
using System;
using FenbeRex.SAInfrastructure.NotificationData;

namespace FenbeRex.SAInfrastructure.UnmanagedInterface.ToastNotificationsEngineUtilities
{
    public class ToastNotificationsEngineUtilities
    {
        public delegate void NotificationCallback(int NotificationID, IntPtr a_UserReply);

        public static bool IsToastNotificationsSupported()
        {
            return false;
        }

        public bool Init()
        {
            return false;
        }

        public bool InstallShortcutInStartMenu(string a_szShortcutPath, string a_szIconPath, string a_szTargetPath, string a_szWorkingFolder,
            string a_szArguments, int a_iHotkey, bool a_bFlag, string a_szAppUserModelId)
        {
            return false;
        }

        public bool ShowInteractiveToastNotification(string a_szAppId, string a_szToastId, BaseNotificationData a_Data, NotificationCallback a_Callback)
        {
            return false;
        }

        public void CloseAllNotifications()
        {
        }
    }
}
