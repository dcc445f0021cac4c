using FenbeRex.SessionUtilities.PasswordServicesWizard.Forms;

namespace FenbeRex.SessionUtilities.PasswordServicesWizard.Command
{
    /// <summary>
    /// Pushed by the Cancel button of any step; the manager returns to the main menu.
    /// </summary>
    class CancelCommand : BaseFormsCommands
    {
        public CancelCommand()
        {
            CommandType = eFormsCommands.eCancel;
        }
    }
}
