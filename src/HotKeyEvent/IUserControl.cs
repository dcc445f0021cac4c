/*
 * Contract for hotkey event user controls, which take notification data and an initial size
 * through Init and can be stopped with Cancel.
 */
using System.Drawing;
using System.Windows.Forms;

using FenbeRex.SAInfrastructure.NotificationData;

namespace FenbeRex.SessionUtilities.HotKeyEvent
{
  interface IUserControl
  {
    void Init(HotKeyEventNotificationData a_HotKeyEventNotificationData, Size a_InitialSize);
    void Cancel();
  }
}
