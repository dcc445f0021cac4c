namespace FenbeRex.SessionUtilities.PasswordServicesWizard.Forms
{
    /// <summary>
    /// A command that a wizard form pushes to the manager; CommandType picks the handler, and a
    /// command never given a type reads as eNoComand and is ignored.
    /// </summary>
    class BaseFormsCommands
    {
        public eFormsCommands CommandType { get; set; }
    }
}
