// Part of the stand-in for the agent's infrastructure assemblies (README, "Stand-ins"): the
// notifications the agent sends on the notifications channel, and the answers they carry back.
using Newtonsoft.Json;

namespace FenbeRex.SAInfrastructure.NotificationData
{
    public enum eNotificationTypes
    {
        eNotificationType_Broadcast,
        eNotificationType_Chat,
        eNotificationType_RemoteControl,
        eNotificationType_RebootDialog,
        eNotificationType_HotKeyEvent,
        eNotificationType_ShowLoading,
        eNotificationType_RunAttendedSession,
        CLOSE_NOTIFICATIONS
    }

    public delegate void NotificationSuccessCallback(INotification a_Notification);

    public interface INotification
    {
        int NotificationID { get; }
        eNotificationTypes NotificationType { get; }
        NotificationSuccessCallback SuccessCallback { get; set; }
    }

    /// <summary>One notification: its id, its type and the data part of that type.</summary>
    public class NotificationImp : INotification
    {
        public int NotificationID { get; set; }
        public eNotificationTypes NotificationType { get; set; }
        [JsonIgnore]
        public NotificationSuccessCallback SuccessCallback { get; set; }
        public bool EnableToastNotifications { get; set; }
        public BroadcastNotificationData BroadcastNotification { get; set; }
        public ChatNotificationData ChatNotification { get; set; }
        public RemoteControlNotificationData RemoteControlNotification { get; set; }
        public RebootSettingNotificationData RebootSettingNotification { get; set; }
        public HotKeyEventNotificationData HotKeyEventData { get; set; }
        public ShowLoadingData ShowLoadingNotificationData { get; set; }
        public AttendedSessionNotificationData AttendedSessionData { get; set; }
        public CloseNotificationData CloseNotification { get; set; }
    }

    public class BaseNotificationData
    {
    }

    public class BroadcastNotificationData : BaseNotificationData
    {
        public bool RTL { get; set; }
        public string MessageHeader { get; set; }
        public string MessageBody { get; set; }
        public string ButtonValue { get; set; }
        public string ShowMoreButtonValue { get; set; }
        public bool UserResponded { get; set; }
    }

    public class ChatNotificationData : BaseNotificationData
    {
        public bool RTL { get; set; }
        public string MessageHeader { get; set; }
        public string MessageBody { get; set; }
        public string AcceptString { get; set; }
        public string DenyString { get; set; }
        public string ChatURL { get; set; }
        public string ShowMoreButtonValue { get; set; }
        public string UserResponded { get; set; }
    }

    public class RemoteControlNotificationData : BaseNotificationData
    {
        public bool RTL { get; set; }
        public string MessageHeader { get; set; }
        public string MessageBody { get; set; }
        public string AcceptString { get; set; }
        public string DenyString { get; set; }
        public string ShowMoreButtonValue { get; set; }
        public string UserResponded { get; set; }
    }

    public class RebootSettingNotificationData : BaseNotificationData
    {
        public RebootFormLayout RebootFormVaues { get; set; }
        public string ClientResponse { get; set; }
    }

    public class RebootFormLayout
    {
        public enum RebootLayout { RebootLayout, RebootLayout_EnhancedNotification }

        public enum eEndUserSelection { DoNotReboot, RebootNow, Remind, RestartAt }

        public RebootLayout RebootLayoutType { get; set; }
        public bool RTL { get; set; }
        public string MessageHeaderStr { get; set; }
        public string MessageString { get; set; }
        public string CloseString { get; set; }
        public string DontBotherString { get; set; }
        public string RebootNowString { get; set; }
        public string RemindInString { get; set; }
        public string RemindeMinutesString { get; set; }
        public string RestartAtString { get; set; }
        public string RemindeHourString { get; set; }
        public string RemindeHoursString { get; set; }
    }

    public class HotKeyEventNotificationData : BaseNotificationData
    {
        public HotKeyEventStrings StringsToDisply { get; set; }
        /// <summary>The longest recording, in seconds.</summary>
        public int MaxLength { get; set; }
        public string VideoFileName { get; set; }
        public string EncodedName { get; set; }
        public int Bitrate { get; set; }
        /// <summary>The recording's length, in whole seconds.</summary>
        public int VideoLength { get; set; }
        public string MD5Sgnature { get; set; }
        public string ServerSessionID { get; set; }
    }

    public class HotKeyEventStrings
    {
        /// <summary>"RTL" for right-to-left text.</summary>
        public string RTL { get; set; }
        public string StartRecordin { get; set; }
        public string RecordingDescription { get; set; }
        public string StopRecording { get; set; }
        public string RecordinCountdownPrefix { get; set; }
        public string RecordinCountdownSuffix { get; set; }
        public string RecordingCompleted { get; set; }
        public string Upload { get; set; }
        public string Retake { get; set; }
        public string FileCorruptedError { get; set; }
    }

    public class ShowLoadingData : BaseNotificationData
    {
    }

    public class AttendedSessionNotificationData : BaseNotificationData
    {
        public string TeamViewerQSPath { get; set; }
        public string AdminUserName { get; set; }
        /// <summary>Encrypted with EncryptionUtilities.</summary>
        public string AdminPassword { get; set; }
        public bool TeamViewerQSSucceeded { get; set; }
        public bool AdminPrivilegesInvalid { get; set; }
        public string ErrorDescription { get; set; }
    }

    public class CloseNotificationData
    {
        public int NotificationIDToClose { get; set; }
    }
}
