/*
 * Declares a one-method contract for reacting to a stop command, which reports through an Error,
 * and the set of exit codes the program ends with.
 */
using FenbeRex.SAInfrastructure.Error;


namespace FenbeRex.SessionUtilities
{
    interface INamePipeCommunicationControlInterface
    {
        /// <summary>
        /// Reports its outcome through the returned Error rather than by throwing.
        /// </summary>
        Error StopCommandReceived();
    }

    /// <summary>
    /// Zero means success and negative values mean failures. 100 and 101 are not errors; they
    /// report whether the desktop is locked.
    /// </summary>
    enum eExitCodes
    {
        eNoError = 0,

        eNotHaveArguments = -1,
        eInvalidCommandArguments = -2,
        eImageFileNameNotSupplied = -3,
        eErrorInScreenCapture = -4,
        eErrorInSaveImageToFile = -5,
        eCanNotLoadUnmangedUtilitiesLibrary = -6,
        eErrorInCommunicateWithAgentUsingPipe = -7,
        eNamePipeNotSupplied = -8,
        eErrorInExtractDisplayInformation = -9,
	    eErrorInCreateProcess = -10,
	    eErrorInLockWorkStation = -11,
	    eErrorInHotKeyEvent = -12,
        eErrorInCreateShortcut = -13,
        eErrorInCreateBootingFrom = -14,
        eErrorInEncryptLicense = -15,
        eErrorInInitnPatchOperation = -16,
        eErrorInPasswordServicesWizard = -17,
        eErrorInShowNotifications = -18,

        /// <summary>
        /// These codes are positive, like success, so a check for values below zero does not count
        /// them as failures.
        /// </summary>
        eDesktopIsLock = 100,
        eDesktopIsNotLock = 101
    }
}
