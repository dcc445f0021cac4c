namespace FenbeRex.SessionUtilities.PasswordServicesWizard.Communication
{
    /// <summary>
    /// An error for the end user, shown as it is; message is also its JSON
    /// field name on the wire.
    /// </summary>
    public class ErrorObject
    {
        public string message { get; set; }
    }
}
