/*
 * Runs one session utility command, picked by the first command-line word, and returns that
 * handler's eExitCodes value. Depending on the command, the handler does one of several things: it
 * calls an export of FenbeRexUnmangedUtilities.dll through a delegate bound by
 * LoadUnmangedUtilitiesLibrary, serves a named pipe whose name is the second argument, starts a
 * process, writes an encrypted string to a file, or shows a wizard. The constructor stores the
 * argument array, and ParseCommandLine must be called after it. Handlers that take parameters read
 * them from index 1 on. Each method routes its exits through an Exit label, so the Leave log line
 * runs once per call.
 */
using System;
using System.Linq;
using System.Text;
using FenbeRex.SAAgentCommon;
using FenbeRex.SessionUtilities;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using FenbeRex.SAInfrastructure.UnmanagedInterface;
using System.Diagnostics;
using FenbeRex.SAInfrastructure.AgentConfiguration;
using System.Windows.Forms;
using System.Drawing;
using UnmanagedInterface = FenbeRex.SAInfrastructure.UnmanagedInterface;

namespace FenbeRex.SessionUtilities
{
    /// <summary>
    /// Holds the raw arguments and turns them into a single operation. The class keeps no other
    /// state, so each handler depends only on m_Args and on the array it is handed.
    /// </summary>
    class CommandLineParse
    {
        /// <summary>
        /// Raw command-line words. Index 0 is the command name matched in ParseCommandLine, and
        /// later indexes are that command's parameters.
        /// </summary>
        protected string[] m_Args;
        /// <summary>
        /// Keeps the array reference as given and does not validate it. A null array is only
        /// noticed when ParseCommandLine reads its Length inside its try block, which maps the
        /// exception to eInvalidCommandArguments.
        /// </summary>
        public CommandLineParse(string[] a_Args)
        {
            Log4cplus.DEBUG_LogMessage("Enter");

            m_Args = a_Args;

            Log4cplus.DEBUG_LogMessage("Leave");
        }

        /// <summary>
        /// Loads FenbeRexUnmangedUtilities.dll from the folder of the running assembly, not from
        /// the search path, and binds the export named a_szProcNameToLoad to a delegate of
        /// a_DelegateType. The library handle is returned through the ref parameter even on
        /// failure, so the caller owns it and must free it.
        /// </summary>
        protected eExitCodes LoadUnmangedUtilitiesLibrary(string a_szProcNameToLoad, Type a_DelegateType, ref IntPtr a_hUnmangedUtilitiesLibrary, out Delegate a_DelegateProc)
        {
            Log4cplus.DEBUG_LogMessage("Enter");
            eExitCodes elRetVal = eExitCodes.eNoError;
            string sziUnmangedDllFullName = null;
            IntPtr hProcAddress = IntPtr.Zero;
            // Cleared first, so every failure path, including the early gotos, leaves the out
            // parameter null.
            a_DelegateProc = null;

            try
            {

                // Builds an absolute path from the running assembly's folder, so LoadLibrary does
                // not search other folders. For example, an assembly at
                // C:\App\SessionUtilities.exe yields C:\App\FenbeRexUnmangedUtilities.dll.
                sziUnmangedDllFullName = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "FenbeRexUnmangedUtilities.dll");

                // The handle is written straight into the caller's variable. Once nonzero, it
                // stays set even if the export lookup below fails, and freeing it falls to the
                // caller.
                a_hUnmangedUtilitiesLibrary = ExternCalls.LoadLibrary(sziUnmangedDllFullName);
                if (a_hUnmangedUtilitiesLibrary == IntPtr.Zero)
                {

                    Log4cplus.ERROR_LogMessage(string.Format("Error: LoadLibrary Failed,Path: {0}, System Error code {1}"
                        , sziUnmangedDllFullName, ExternCalls.GetLastError()));
                    elRetVal = eExitCodes.eCanNotLoadUnmangedUtilitiesLibrary;
                    goto Exit;

                }

                // The export is looked up by the exact name the caller passed, such as HotKeyEvent
                // or ExtractDisplayInformation.
                hProcAddress = ExternCalls.GetProcAddress(a_hUnmangedUtilitiesLibrary, a_szProcNameToLoad);
                if (hProcAddress == IntPtr.Zero)
                {
                    Log4cplus.ERROR_LogMessage(string.Format("Error: Can not found the proc address {0} in {1}, System Error code {2}"
                        , a_szProcNameToLoad, sziUnmangedDllFullName, ExternCalls.GetLastError()));
                    elRetVal = eExitCodes.eCanNotLoadUnmangedUtilitiesLibrary;
                    goto Exit;
                }

                // The delegate wraps a raw function pointer into the loaded module, so it is
                // usable only until the caller frees the library. a_DelegateType must match the
                // export's signature, because the marshaler cannot check it.
                a_DelegateProc = Marshal.GetDelegateForFunctionPointer(hProcAddress, a_DelegateType);




            }
            catch (Exception e)
            {
                // An exception from building the path, loading or binding gets the same exit code
                // as a failed load, so callers cannot tell these cases apart.
                Log4cplus.ERROR_LogMessage(string.Format("Error: Exception occurred, System error code {0}, Sysetm Description {1}"
                    , Marshal.GetLastWin32Error(), e.Message));
                elRetVal = eExitCodes.eCanNotLoadUnmangedUtilitiesLibrary;
                goto Exit;
            }
        Exit:
            Log4cplus.DEBUG_LogMessage("Leave");
            return elRetVal;




        }



        /// <summary>
        /// Chooses one handler by an exact, case-sensitive match on the first argument and returns
        /// that handler's code unchanged. For example, "hotkeyevent" matches, but "HotKeyEvent"
        /// falls to the default branch and yields eInvalidCommandArguments.
        /// </summary>
        public eExitCodes ParseCommandLine()
        {
            Log4cplus.DEBUG_LogMessage("Enter");
            eExitCodes elRetVal = eExitCodes.eNoError;
          
            string sziCommandName = null;
            try
            {
                // An empty array returns eNotHaveArguments without an error log line. It is the
                // only code set here before a command name is examined.
                if (m_Args.Length == 0)
                {
                    elRetVal = eExitCodes.eNotHaveArguments;
                    goto Exit;
                }


                sziCommandName = this.m_Args[0];

                Log4cplus.INFO_LogMessage(string.Format("Info:  Session utilities command: {0}", sziCommandName));

                // The lowercase names and the PascalCase names must be passed exactly as written.
                // The last five cases receive the full array, including the command name at index
                // 0.
                switch (sziCommandName)
                {
                    case "hotkeyevent":
                        elRetVal = ParseHotKeyEvent();
                        break;
                    case "displayinformation":
                        elRetVal = ParseExtractDisplayInformation();
                        break;
                    case "runprocess":
                        elRetVal = ParseRunProcessInCurrentSession();
                        break;
                    case "lockworkstation":
                        elRetVal = LockStation();
                        break;
                    case "shortcut":
                        elRetVal = CreateShortcut(m_Args);
                        break;
                    case "Encrypt":
                        elRetVal = ParseEncryptLicense(m_Args);
                        break;
                    case "PatchManagementOperation":
                        elRetVal = ParsePatchManagementOperation(m_Args);
                        break;
                    case "PasswordServicesWizard":
                        elRetVal = ParsePasswordServicesWizard(m_Args);
                        break;
                    case "OpenNotificationsChannel":
                        elRetVal  = ParseOpenNotificationsChannel(m_Args);
                        break;
                    default:
                        Log4cplus.ERROR_LogMessage(string.Format("Error: Invalid Commad Arguments: {0}", sziCommandName));
                        elRetVal = eExitCodes.eInvalidCommandArguments;
                        break;
                }

            }
            catch (Exception e)
            {
                // An exception escaping a handler, such as one from CreateShortcut, which has no
                // catch of its own, ends here as eInvalidCommandArguments and replaces any
                // handler-specific code.
                Log4cplus.ERROR_LogMessage(string.Format("Exception: Occurred error Code {0}, System Description {1})", Marshal.GetLastWin32Error(), e.Message));
                elRetVal = eExitCodes.eInvalidCommandArguments;
            }
            Exit:

            Log4cplus.DEBUG_LogMessage("Leave");
            return elRetVal;

        }

        /// <summary>
        /// Calls the HotKeyEvent export with no arguments and maps its boolean result to an exit
        /// code. It reads nothing from m_Args beyond the command name.
        /// </summary>
        protected eExitCodes ParseHotKeyEvent()
        {
            Log4cplus.DEBUG_LogMessage("Enter");
            eExitCodes elRetVal = eExitCodes.eNoError;
          
            Delegate DelegateProc = null;
            IntPtr hUnmangedUtilitiesLibrary = IntPtr.Zero;

            try
            {
                Log4cplus.INFO_LogMessage("Start HotKey Event");

                // On a failed load the handle may already be set. The jump to Exit still passes it
                // to FreeLibrary.
                elRetVal = LoadUnmangedUtilitiesLibrary("HotKeyEvent", typeof(HotKeyEventDelegate), ref hUnmangedUtilitiesLibrary, out DelegateProc);
                if (elRetVal != eExitCodes.eNoError)
                {
                    Log4cplus.ERROR_LogMessage("Error load unmanaged utilities library");
                    goto Exit;
                }


                // A false return is reported as eErrorInCommunicateWithAgentUsingPipe, while an
                // exception anywhere in the try block becomes eErrorInHotKeyEvent.
                if (!((HotKeyEventDelegate)(DelegateProc)).Invoke())
                {
                    Log4cplus.ERROR_LogMessage("Error signal HotKey event to the fenbeRexWorker");
                    elRetVal = eExitCodes.eErrorInCommunicateWithAgentUsingPipe;
                    goto Exit;
                }

            }
            catch (Exception e)
            {
                Log4cplus.ERROR_LogMessage(string.Format("Exception: Occurred error Code {0}, System Description {1}", Marshal.GetLastWin32Error(), e.Message));
                elRetVal = eExitCodes.eErrorInHotKeyEvent;
            }

        // Reached on every path, including after the catch, so the library is released only after
        // the delegate call has returned. The delegate must not be invoked past this point.
        Exit:
            ExternCalls.FreeLibrary(hUnmangedUtilitiesLibrary);



            Log4cplus.DEBUG_LogMessage("Leave");
            return elRetVal;




        }

        /// <summary>
        /// Passes the pipe name from args[1] to the ExtractDisplayInformation export as a native
        /// wide-string pointer, and turns a false result into eErrorInExtractDisplayInformation.
        /// </summary>
        protected eExitCodes ParseExtractDisplayInformation()
        {
            Log4cplus.DEBUG_LogMessage("Enter");
            eExitCodes elRetVal = eExitCodes.eNoError;
           
            Delegate DelegateProc = null;
            IntPtr hUnmangedUtilitiesLibrary = IntPtr.Zero;

            string sziPipeName = null;
            IntPtr pPipeName = IntPtr.Zero;

            try
            {
                // Needs at least the command and the pipe name. For example, just
                // "displayinformation" gives Length 1 and eNamePipeNotSupplied.
                if (m_Args.Length < 2)
                {
                    Log4cplus.ERROR_LogMessage(string.Format("Error: Invalid command line arguments:  missing pipe name"));
                    elRetVal = eExitCodes.eNamePipeNotSupplied;
                    goto Exit;
                }

                sziPipeName = m_Args[1];
                Log4cplus.INFO_LogMessage(string.Format("Info: pipe name: {0}", sziPipeName));


                elRetVal = LoadUnmangedUtilitiesLibrary("ExtractDisplayInformation", typeof(ExtractDisplayInformationDelegate), ref hUnmangedUtilitiesLibrary, out DelegateProc);
                if (elRetVal != eExitCodes.eNoError)
                {
                    Log4cplus.ERROR_LogMessage(string.Format("Error: Failed to load unmanaged utilities library Proc: {0}", "ExtractDisplayInformation"));
                    goto Exit;
                }

                Log4cplus.INFO_LogMessage(string.Format("Info:  load unmanaged utilities library with Proc ExtractDisplayInformation Successfully"));
                // The cast is safe only because LoadUnmangedUtilitiesLibrary was given
                // typeof(ExtractDisplayInformationDelegate) for this export.
                ExtractDisplayInformationDelegate a_DelegateProc = (ExtractDisplayInformationDelegate)DelegateProc;

                // Allocates a null-terminated UTF-16 copy in COM task memory, which the finally
                // block frees. For example, "pipeA" takes 12 bytes: five characters plus the
                // terminator, at two bytes each.
                pPipeName = Marshal.StringToCoTaskMemUni(sziPipeName);

                // The pointer stays valid for the whole call, because it is freed only in the
                // finally block after the export returns.
                if (!a_DelegateProc(pPipeName))
                {
                    Log4cplus.ERROR_LogMessage(string.Format("Error: Failed to extract display information"));
                    elRetVal = eExitCodes.eErrorInExtractDisplayInformation;
                    goto Exit;
                }

            }
            catch (Exception e)
            {
                Log4cplus.ERROR_LogMessage(string.Format("Exception Occurred, System Error {0}, System Description {1}",Marshal.GetLastWin32Error(),e.Message));
                elRetVal = eExitCodes.eErrorInExtractDisplayInformation;
                goto Exit;
            }
            finally
            {
                // Each goto Exit inside the try runs this block first, so the buffer and the
                // library are released on every path, buffer first. A failure here is only logged
                // and leaves the exit code unchanged.
                try
                {
                    if (pPipeName != IntPtr.Zero)
                    {
                        Marshal.FreeCoTaskMem(pPipeName);
                    }

                    ExternCalls.FreeLibrary(hUnmangedUtilitiesLibrary);
                }
                catch (Exception e)
                {
                    Log4cplus.ERROR_LogMessage(string.Format("Exception Occurred, System Error {0}, System Description {1}", Marshal.GetLastWin32Error(), e.Message));
                }


            }
        Exit:

            Log4cplus.DEBUG_LogMessage("Leave");
            return elRetVal;
        }

        /// <summary>
        /// Starts args[1] through the shell in the caller's session. Any further words on the
        /// command line are ignored, and no arguments are passed to the new process.
        /// </summary>
        protected eExitCodes ParseRunProcessInCurrentSession()
        {
            Log4cplus.DEBUG_LogMessage("Enter");
            eExitCodes elRetVal = eExitCodes.eNoError;
            string sziCommandName = null;
         
            // This check sits outside the try. A missing target gives eInvalidCommandArguments
            // before any process setup.
            if ( m_Args.Length < 2)
            {
                Log4cplus.ERROR_LogMessage("Error input argument.");
                elRetVal = eExitCodes.eInvalidCommandArguments;
                goto Exit; 
            }

            sziCommandName = this.m_Args[1];

            Log4cplus.INFO_LogMessage(string.Format("Info: Run Process {0}", sziCommandName));

            ProcessStartInfo Info = new ProcessStartInfo();
            // With shell execution the target is resolved the way the Windows shell resolves it,
            // so it can be a document opened by its file association, not only an executable. The
            // started process is not waited for.
            Info.UseShellExecute = true;
            Info.FileName = sziCommandName;


            try
            {

                Process.Start(Info);


            }
            catch (Exception e)
            {
                // A failed start, such as a name the shell cannot resolve, is reported as
                // eErrorInCreateProcess.
                Log4cplus.ERROR_LogMessage(string.Format("Exception: Occurred error Code {0}, System Description {1}", Marshal.GetLastWin32Error(), e.Message));
                elRetVal = eExitCodes.eErrorInCreateProcess;
                goto Exit;
            }





        Exit:

            Log4cplus.DEBUG_LogMessage("Leave");
            return elRetVal;
        }

        /// <summary>
        /// Reports rather than changes the lock state. It serves one client on the pipe named by
        /// args[1], checks whether this process's session is locked, writes "Lock" or "UnLock" to
        /// the pipe, and returns the matching exit code.
        /// </summary>
        protected eExitCodes LockStation()
        {
            Log4cplus.DEBUG_LogMessage("Enter");
          FenbeRex.SAInfrastructure.Error.Error loError = new FenbeRex.SAInfrastructure.Error.Error();
            bool blLock = false;
            eExitCodes elRetVal = eExitCodes.eNoError;
            UnmanagedNamePipeUtility loNamePipeUtil = null;
            ScreenLockedWrapper loScreenLocked = null;
            string sziPipename = null;
            IntPtr hPipe = IntPtr.Zero;
            string sziLockMessage = null;

            try
            {

                if (m_Args.Length < 2)
                {
                    Log4cplus.ERROR_LogMessage("Error missing Name Pipe in the command line  arguments.");
                    elRetVal = eExitCodes.eNamePipeNotSupplied;
                    goto Exit;
                }

                sziPipename = m_Args[1];

                // The pipe utility is a shared singleton. Init must succeed before the handle
                // object is created, and CreatePipe and WaitForConnection then run in that order
                // on the same handle.
                loNamePipeUtil = CSingleton<UnmanagedNamePipeUtility>.CreateInstance();
                loError = loNamePipeUtil.Init();
                if (!loError.Success)
                {
                    Log4cplus.ERROR_LogMessage(
                        string.Format("Failed to initialization unmanaged name pipe utility"));
                    elRetVal = eExitCodes.eErrorInLockWorkStation;
                    goto Exit;
                }

                 loError = loNamePipeUtil.CreateNamePipeUnmanagedObject(ref hPipe);
                if (!loError.Success)
                {
                    Log4cplus.ERROR_LogMessage(
                        string.Format("Failed to create Unmanaged name pipe object"));
                    elRetVal = eExitCodes.eErrorInLockWorkStation;
                    goto Exit;
                }


                 loError = loNamePipeUtil.CreatePipe(hPipe, sziPipename, false);
                if (!loError.Success)
                {
                    Log4cplus.ERROR_LogMessage(string.Format("Failed to create create pipe: {0}",sziPipename));
                    elRetVal = eExitCodes.eErrorInLockWorkStation;
                    goto Exit;
                }

                loError = loNamePipeUtil.WaitForConnection(hPipe);
                if (!loError.Success)
                {
                    Log4cplus.ERROR_LogMessage(string.Format("Failed to wait for connection on pipe : {0}",sziPipename));
                    elRetVal = eExitCodes.eErrorInLockWorkStation;
                    goto Exit;
                }

                // The lock state is queried only after the connection step succeeds, so a failed
                // wait never touches the screen-lock wrapper.
                loScreenLocked = new ScreenLockedWrapper();
                // The using block disposes the wrapper when it is left, including by goto Exit.
                using (loScreenLocked)
                {
                    loError = loScreenLocked.Init();
                    if (!loError.Success)
                    {
                        Log4cplus.ERROR_LogMessage(string.Format("Failed to init screen locked wrapper"));
                        elRetVal = eExitCodes.eErrorInLockWorkStation;
                        goto Exit;
                    }

                    // Asks about the session this process runs in, and the answer comes back
                    // through blLock.
                    loError = loScreenLocked.IsScreenLocked((UInt32)System.Diagnostics.Process.GetCurrentProcess().SessionId,ref blLock);

                    if (!loError.Success)
                    {
                        Log4cplus.ERROR_LogMessage("Failed to detect if screen lock");
                        elRetVal = eExitCodes.eErrorInLockWorkStation;
                        goto Exit;
                    }
                }

                // On this path the exit code itself carries the answer: eDesktopIsLock or
                // eDesktopIsNotLock, never eNoError.
                if (blLock)
                {
                    sziLockMessage = "Lock";
                    elRetVal = eExitCodes.eDesktopIsLock;
                    Log4cplus.INFO_LogMessage("Info: The console is locked");
                }
                else
                {
                    sziLockMessage = "UnLock";
                    elRetVal = eExitCodes.eDesktopIsNotLock;
                    Log4cplus.INFO_LogMessage("Info The console is not locked");
                }


                 // Encoding.Unicode gives UTF-16LE bytes with no terminator, so "Lock" is 8 bytes
                 // and "UnLock" is 12. A failed write replaces the lock code with
                 // eErrorInLockWorkStation.
                 loError = loNamePipeUtil.WriteMessageToPipe(hPipe, Encoding.Unicode.GetBytes(sziLockMessage));
                if (!loError.Success)
                {
                    Log4cplus.ERROR_LogMessage(string.Format("Failed to write message to pipe : {0}",sziPipename));
                    elRetVal = eExitCodes.eErrorInLockWorkStation;
                    goto Exit;
                }

                

            }
            catch (Exception e)
            {
                // The shared Error object takes the exception so BuildErrorReport can format it
                // into the log line.
                loError.SetError(e);
                Log4cplus.ERROR_LogMessage(loError.BuildErrorReport());
                elRetVal = eExitCodes.eErrorInLockWorkStation;
            }
            finally
            {
                try
                {
                    // hPipe is nonzero only after CreateNamePipeUnmanagedObject has set it, so
                    // ReleaseResources is called only when a handle exists.
                    if (hPipe != IntPtr.Zero)
                    {
                        loNamePipeUtil.ReleaseResources(hPipe);
                        hPipe = IntPtr.Zero;
                    }

                    if (loScreenLocked != null)
                    {
                        loScreenLocked.Dispose();
                    }
                }
                catch (Exception e)
                {
                    loError.SetError(e);
                    Log4cplus.ERROR_LogMessage(loError.BuildErrorReport());
                }
            }
        Exit:
            Log4cplus.DEBUG_LogMessage("Leave");
            return elRetVal;
      }

        /// <summary>
        /// Sets the form icon from the file named by the "iconfilename" property of the
        /// "ShortcutHandler" handler in the agent config. On any lookup failure it falls back to
        /// the embedded fenberex icon. It always returns true.
        /// </summary>
        protected bool SetFormIcon(Form a_pFrom)
        {
            Log4cplus.DEBUG_LogMessage("Enter");
            bool blRetVal = true;
            AgentConfig lo_AgentConfig = CSingleton<AgentConfig>.CreateInstance();
            Icon loNotificationIcon = null;
            HandlerConfig lo_HandlerConfig = null;
            string iconFileName = null;
            

            // A config load failure and every later lookup failure all end with the embedded
            // resource icon being assigned.
            if (!lo_AgentConfig.LoadConf().Success)
            {
                Log4cplus.ERROR_LogMessage("Error in read agent config file,Use resources icon");
                loNotificationIcon = Properties.Resources.fenberex;
                goto Exit;
            }

            foreach (HandlerConfig loHandlerConfig in lo_AgentConfig.Handlers)
            {
                // Handler names are compared case-insensitively, and the first match wins. For
                // example, "shortcuthandler" in the config matches.
                if (loHandlerConfig.Name.ToLower() == "ShortcutHandler".ToLower())
                {
                    lo_HandlerConfig = loHandlerConfig;
                    break;
                }
            }
            if (lo_HandlerConfig == null)
            { 
                        Log4cplus.ERROR_LogMessage(string.Format("Error: Can not find {0} handler in config file,use resources icon",
                        "ShortcutHandler"));
                        loNotificationIcon = Properties.Resources.fenberex;
                        goto Exit;
            }

            foreach (HandlerProperty loHandlerProperty in lo_HandlerConfig.HandlerPropertyList)
            {
                // The property lookup uses the same case-insensitive first-match rule, so
                // "IconFileName" is accepted.
                if (loHandlerProperty.Name.ToLower() == "iconfilename".ToLower())
                {
                    iconFileName = loHandlerProperty.value;
                    break;
                }
                }

            if (string.IsNullOrEmpty(iconFileName))
            { 
                    Log4cplus.WARN_LogMessage(string.Format("Warning: No value for icon file name,Use resources icon",
                    "ShortcutHandler"));
                
                    loNotificationIcon = Properties.Resources.fenberex;
                goto Exit;
            }

                // A relative name resolves against the running assembly's folder. Path.Combine
                // returns a rooted second argument unchanged, so an absolute path in the config is
                // used as is.
                iconFileName = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), iconFileName);
                if (!File.Exists(iconFileName))
                { 
                        Log4cplus.ERROR_LogMessage(string.Format("Error: Icon file name not exist in current path,use resources icon", "ShortcutHandler"));
                        loNotificationIcon = Properties.Resources.fenberex;
                goto Exit;
                }


                // load the icon from the file
                loNotificationIcon = Icon.ExtractAssociatedIcon(iconFileName);

           

        // Only a non-null icon is assigned, so the form keeps its current icon when none was
        // obtained.
        Exit:

            if (loNotificationIcon != null)
            {
                // set the form icon
               
                        a_pFrom.Icon = loNotificationIcon;
                    }
            
            Log4cplus.DEBUG_LogMessage("Leave");
            return blRetVal;
                }

        /// <summary>
        /// Reads seven positional values from args[1] to args[7] and hands them to
        /// CreateShortcutUtility. It has no catch, so exceptions surface in ParseCommandLine.
        /// </summary>
        protected eExitCodes CreateShortcut(string[] args)
        {
            eExitCodes elRetVal = eExitCodes.eNoError;
            Log4cplus.DEBUG_LogMessage("Enter");
          FenbeRex.SAInfrastructure.Error.Error loError = new FenbeRex.SAInfrastructure.Error.Error();
            CreateShortcutUtility loCreateShortcutUtility = null;
            string sziLinkPath = null;
            string sziMenuPath = null;
            string sziSubMenuNodePath = null;
            string sziConnectionString = null;
            string sziIconRelativePath = null;
            int iHotkey = 0;
            int iRefreshIcons = 0;

            // Fewer than eight words fails before the utility is created. For example, "shortcut a
            // b c d e 0" has Length 7 and returns eErrorInCreateShortcut.
            if (args.Length < 8)
            {
                Log4cplus.ERROR_LogMessage(string.Format("Insufficient parameters"));
                elRetVal = eExitCodes.eErrorInCreateShortcut;
                goto Exit;
            }

            // Every goto Exit inside this using block leaves through Dispose, so the utility is
            // released on each failure after construction.
            using (loCreateShortcutUtility = new CreateShortcutUtility())
            {
                loError = loCreateShortcutUtility.Init();
                if (!loError.Success)
                {
                    Log4cplus.ERROR_LogMessage(string.Format("Failed to init create shortcut utility"));
                    elRetVal = eExitCodes.eErrorInCreateShortcut;
                    goto Exit;
                }

                sziLinkPath = args[1];
                sziMenuPath = args[2];
                sziSubMenuNodePath = args[3];
                sziConnectionString = args[4];
                sziIconRelativePath = args[5];
                
                // The hotkey and refresh-icons values must be base-10 integers in Int32 range. For
                // example, "0x41" or "99999999999" fails TryParse and stops before any shortcut
                // work.
                if (!Int32.TryParse(args[6], out iHotkey))
                {
                    Log4cplus.ERROR_LogMessage(string.Format("The Hotkey value is not a  number: {0}", args[6]));
                    elRetVal = eExitCodes.eErrorInCreateShortcut;
                    goto Exit;
                }

                if (!Int32.TryParse(args[7], out iRefreshIcons))
                {
                    Log4cplus.ERROR_LogMessage(string.Format("The refresh icons value is not a  number: {0}", args[7]));
                    elRetVal = eExitCodes.eErrorInCreateShortcut;
                    goto Exit;
                }

                // The literal None stands for no menu path and becomes an empty string. Any other
                // value, including an empty argument, passes through unchanged.
                if (sziMenuPath == "None") sziMenuPath = string.Empty;
                loError = loCreateShortcutUtility.InvokeCreateShortcut(sziLinkPath, sziMenuPath, sziSubMenuNodePath, sziConnectionString,
                    sziIconRelativePath, iHotkey, iRefreshIcons);
                if (!loError.Success)
                {
                    Log4cplus.ERROR_LogMessage(string.Format("Failed to invoke create shortcut"));
                    elRetVal = eExitCodes.eErrorInCreateShortcut;
                    goto Exit;
                }


            }

        Exit:
            Log4cplus.DEBUG_LogMessage("Leave");
            return elRetVal;

        }

        /// <summary>
        /// Encrypts args[1] with EncryptionUtilities and writes the input and the result, as text,
        /// to the file named by args[2].
        /// </summary>
        protected eExitCodes ParseEncryptLicense(string[] args)
        {
            Log4cplus.DEBUG_LogMessage("Enter");
            eExitCodes elRetVal = eExitCodes.eNoError;
            string sziBuffer = null;
            string sziOutBuffer = null;
            string sziOutFileName = null;
            string sziContent = null;


            try
            {

                // The length check reads m_Args while the values come from args. ParseCommandLine
                // passes m_Args, so both name the same array.
                if (m_Args.Length < 3)
                {
                    Log4cplus.ERROR_LogMessage("Error: missing command line arguments.");
                    elRetVal = eExitCodes.eErrorInEncryptLicense;
                    goto Exit;
                }

                sziBuffer = args[1];
                sziOutFileName = args[2];

                FenbeRex.SAInfrastructure.EncryptionUtilities loEncryptionUtil = new FenbeRex.SAInfrastructure.EncryptionUtilities();

                if (!loEncryptionUtil.EncryptString(sziBuffer, ref sziOutBuffer))
                {
                    Log4cplus.ERROR_LogMessage(string.Format("Error: Failed to encryption license"));
                    elRetVal = eExitCodes.eErrorInEncryptLicense;
                    goto Exit;
                }

                // The file holds a label line, the input, a second label line and the encrypted
                // text, each value on its own line after a leading space.
                sziContent = string.Format("Input Buffer: \r\n {0}\r\n Encrypt buffer\r\n {1}",
                    sziBuffer, sziOutBuffer);

                // WriteAllText creates or overwrites the file and writes UTF-8 without a byte
                // order mark. A bad path throws and is mapped to eErrorInEncryptLicense below.
                File.WriteAllText(sziOutFileName, sziContent);


            }
            catch (Exception e)
            {

                Log4cplus.ERROR_LogMessage(string.Format("Exception Occurred, System Error {0}, System Description {1}"
                                               , Marshal.GetLastWin32Error(), e.Message));
                elRetVal = eExitCodes.eErrorInEncryptLicense;

            }

        Exit:

            Log4cplus.DEBUG_LogMessage("Leave");
            return elRetVal;
        }

        /// <summary>
        /// Serves one request as a named-pipe server. It receives a
        /// PatchManagementNamePipeDataObject, runs the requested update-definitions and scan steps
        /// through PatchManagementOperationEngine, and sends a result object back from the finally
        /// block once the communication thread object exists.
        /// </summary>
        protected eExitCodes ParsePatchManagementOperation(string[] a_inputArgs)
        {
            Log4cplus.DEBUG_LogMessage("Enter");
            FenbeRex.SAInfrastructure.Error.Error loError = new FenbeRex.SAInfrastructure.Error.Error();
            eExitCodes elRetVal = eExitCodes.eNoError;

         
            UnmanagedInterface.NamePipeDataObject.BaseNamePipeDataObject loBasedData = null;
            UnmanagedInterface.NamePipeDataObject.PatchManagementNamePipeDataObject loNamePipeData = null;

            PatchManagementOperationEngine loPatchManagementOperationEngine = null;
            HandleNamePipeCommunicationThread<UnmanagedInterface.NamePipeDataObject.PatchManagementNamePipeDataObject>
                loHandleNamePipeCommunication = null;

            UnmanagedInterface.NamePipeDataObject.PatchManagementNamePipeResultData loResultData = null;
            UnmanagedInterface.NamePipeDataObject.NamePipeCommunicationWrapper loNamePipeCommunication = null;
            string sziPipeName = null;
            Type loObjectDataType = null;

            bool blGfiAgentSetToProxy = false;



            try
            {

                // Created before any check, so the catch and finally blocks can record into it on
                // every path.
                loResultData = new UnmanagedInterface.NamePipeDataObject.PatchManagementNamePipeResultData();

                if (a_inputArgs.Length < 2)
                {
                    loError.SetError(0, "Invalid command arguments");
                    Log4cplus.ERROR_LogMessage(loError.BuildErrorReport());
                    elRetVal = eExitCodes.eInvalidCommandArguments;
                    goto Exit;
                }

                sziPipeName = a_inputArgs[1];

                // The shared agent config must load before any pipe is created. A failure here
                // exits before any client can be answered.
                loError = CSingleton<AgentConfig>.CreateInstance().LoadConf();
                if (!loError.Success)
                {
                    Log4cplus.ERROR_LogMessage("Failed to load agent config file");
                    elRetVal = eExitCodes.eErrorInInitnPatchOperation;
                    goto Exit;
                }


                loNamePipeData = new UnmanagedInterface.NamePipeDataObject.PatchManagementNamePipeDataObject();
                loPatchManagementOperationEngine = new PatchManagementOperationEngine();
                loHandleNamePipeCommunication = new HandleNamePipeCommunicationThread<UnmanagedInterface.
                    NamePipeDataObject.PatchManagementNamePipeDataObject>();

                loNamePipeCommunication = new UnmanagedInterface.NamePipeDataObject.NamePipeCommunicationWrapper();

                loObjectDataType = typeof(UnmanagedInterface.NamePipeDataObject.PatchManagementNamePipeDataObject);

                // The wrapper is told the expected payload type before the server is created, and
                // then receives exactly one message.
                loError = loNamePipeCommunication.Init(sziPipeName, loObjectDataType);
                if (!loError.Success)
                {
                    Log4cplus.ERROR_LogMessage("Failed to init name pipe communication wrapper");
                    elRetVal = eExitCodes.eErrorInInitnPatchOperation;
                    goto Exit;
                }


                loError = loNamePipeCommunication.CreatePipeServer();
                if (!loError.Success)
                {
                    Log4cplus.ERROR_LogMessage(string.Format("Failed to create name pipe server {0}", sziPipeName));
                    elRetVal = eExitCodes.eErrorInInitnPatchOperation;
                    goto Exit;
                }

                loError = loNamePipeCommunication.ReceiveMessage(ref loBasedData);
                if (!loError.Success)
                {
                    Log4cplus.ERROR_LogMessage(string.Format("Failed to Receive Message from pipe {0}", sziPipeName));
                    elRetVal = eExitCodes.eErrorInInitnPatchOperation;
                    goto Exit;
                }

                Log4cplus.INFO_LogMessage(string.Format("Receive object data from the name pipe communication"));

                // Any other payload type stops here with eErrorInInitnPatchOperation.
                if (!(loBasedData is UnmanagedInterface.NamePipeDataObject.PatchManagementNamePipeDataObject))
                {
                    loError.SetError(0, string.Format("Receive unknown type of object {0}", loBasedData.GetType()));
                    Log4cplus.ERROR_LogMessage(loError.BuildErrorReport());
                    elRetVal = eExitCodes.eErrorInInitnPatchOperation;
                    goto Exit;
                }

                loNamePipeData = ((UnmanagedInterface.NamePipeDataObject.PatchManagementNamePipeDataObject)loBasedData);

                // When Init or Start of the communication thread fails, the finally block still
                // hands the result to SendCompletionEvent, but only a running thread sends it.
                loError = loHandleNamePipeCommunication.Init(loNamePipeCommunication, loPatchManagementOperationEngine);
                if (!loError.Success)
                {
                    Log4cplus.ERROR_LogMessage("Failed init handle name pipe communication thread object");
                    elRetVal = eExitCodes.eErrorInInitnPatchOperation;
                    goto Exit;
                }

                loError = loHandleNamePipeCommunication.Start();
                if (!loError.Success)
                {
                    Log4cplus.ERROR_LogMessage("Failed start handle name pipe communication thread");
                    elRetVal = eExitCodes.eErrorInInitnPatchOperation;
                    goto Exit;
                }

            
              
                // Passes the relay address, the port and the download-from-internet flag from the
                // request. blGfiAgentSetToProxy comes back by ref and reaches the client in the
                // finally block even if later steps fail.
                loError = loPatchManagementOperationEngine.init(loNamePipeData.PatchManagementRelayServerAddress,
                    loNamePipeData.PatchManagementRelayServerPort, loNamePipeData.DownloadPatchesFromInternet, 
                    ref blGfiAgentSetToProxy);
                // An engine init failure is reported only through ErrorDescription. elRetVal stays
                // eNoError, and neither operation is attempted.
                if (!loError.Success)
                {
                    loResultData.ErrorDescription = loError.BuildErrorReport();

                    Log4cplus.ERROR_LogMessage("Failed init patch management operation engine");

                    goto Exit;
                }

                // A failed update sets its flag to false but does not stop the scan, and loError
                // is overwritten by the next step.
                if (loNamePipeData.RunPatchManagementUpdateDefinitions)
                {
                    Log4cplus.INFO_LogMessage("Start to run patch management update definitions operation");

                    loError = loPatchManagementOperationEngine.InvokePatchManagementUpdateDefinitions();
                    if (!loError.Success)
                    {
                        Log4cplus.ERROR_LogMessage("Failed to run patch management update definitions operation");
                        loResultData.IsPatchManagementUpdateDefinitionsSucceeded = false;
                    }
                    else
                    {
                        loResultData.IsPatchManagementUpdateDefinitionsSucceeded = true;
                    }
                }

                // A scan failure records its error report and jumps out, while a success sets its
                // flag. When neither step is requested, both flags keep their defaults.
                if (loNamePipeData.RunPatchManagementScanMissingPatches)
                {
                    Log4cplus.INFO_LogMessage("Start to run patch management missing scan patches operation");
                    loError = loPatchManagementOperationEngine.InvokeScanMissingPatches(loNamePipeData.TargetScanResultPath);
                    if (!loError.Success)
                    {
                        Log4cplus.ERROR_LogMessage("Failed to run patch management missing scan patches operation");
                        loResultData.IsPatchManagementScanMissingPatchesSucceeded = false;
                        loResultData.ErrorDescription = loError.BuildErrorReport();
                        goto Exit;
                    }
                    else
                    {
                        loResultData.IsPatchManagementScanMissingPatchesSucceeded = true;
                    }
                }

            }
            catch (Exception e)
            {
                // The scan flag is cleared here whichever step threw, and the same report becomes
                // the client's ErrorDescription.
                loError.SetError(e);
                Log4cplus.ERROR_LogMessage(loError.BuildErrorReport());

                loResultData.IsPatchManagementScanMissingPatchesSucceeded = false;
                loResultData.ErrorDescription = loError.BuildErrorReport();
                elRetVal = eExitCodes.eErrorInInitnPatchOperation;
                goto Exit;
            }
            finally
            {
                try
                {

                    // A reply is sent only when the thread object was created. The reply is a
                    // fresh data object carrying only ResultData, not the received request.
                    if (loHandleNamePipeCommunication != null)
                    {
                        loResultData.IsGfiAgentSetToProxy = blGfiAgentSetToProxy;

                        loNamePipeData = new UnmanagedInterface.NamePipeDataObject.PatchManagementNamePipeDataObject();
                        loNamePipeData.ResultData = loResultData;
                        //set client response
                        loHandleNamePipeCommunication.ClientResponse = loNamePipeData;
                        // SendCompletionEvent is issued before Dispose, so the thread can still
                        // deliver ClientResponse. Disposal then runs in the order thread, engine,
                        // pipe wrapper.
                        loError = loHandleNamePipeCommunication.SendCompletionEvent();
                        if (!loError.Success)
                        {
                            Log4cplus.ERROR_LogMessage("Failed to send completion event");
                        }

                        loHandleNamePipeCommunication.Dispose();
                    }

                    if (loPatchManagementOperationEngine != null)
                    {
                        loPatchManagementOperationEngine.Dispose();
                    }

                    if (loNamePipeCommunication != null)
                    {
                        loNamePipeCommunication.Dispose();
                    }
                }
                catch(Exception e)
                {
                    // A failure while replying or cleaning up is only logged and does not change
                    // the exit code.
                    Log4cplus.ERROR_LogMessage(string.Format("Exception Occurred, System Error {0}, System Description {1}", Marshal.GetLastWin32Error(), e.Message));

                }
            }
        Exit:
            Log4cplus.DEBUG_LogMessage("Leave");
            return elRetVal;
        }

        /// <summary>
        /// Drives PasswordServicesWizardManager in the order Init, Start, ShowMainFrom, Stop. No
        /// arguments beyond the command name are read.
        /// </summary>
        protected eExitCodes ParsePasswordServicesWizard(string[] args)
        {
            Log4cplus.DEBUG_LogMessage("Enter");
            eExitCodes elRetVal = eExitCodes.eNoError;
            FenbeRex.SessionUtilities.PasswordServicesWizard.PasswordServicesWizardManager loWizardManager = null;
            string sziErrorDescription = null;
            string sziMessageBoxDescription  = null;

            try
            {

            loWizardManager = new FenbeRex.SessionUtilities.PasswordServicesWizard.PasswordServicesWizardManager();

            // Init and ShowMainFrom can fill sziErrorDescription, which the Exit block appends to
            // the message box. Start reports only success or failure.
            if (!loWizardManager.Init(ref sziErrorDescription))
            {
                Log4cplus.ERROR_LogMessage(string.Format("Error: Failed to init password services wizard manager"));
                elRetVal = eExitCodes.eErrorInPasswordServicesWizard;
                goto Exit;
            }

            if (!loWizardManager.Start())
            {
                Log4cplus.ERROR_LogMessage(string.Format("Error: Failed to start password services wizard manager"));
                elRetVal = eExitCodes.eErrorInPasswordServicesWizard;
                goto Exit;
            }

            if (!loWizardManager.ShowMainFrom(ref sziErrorDescription))
            {
                Log4cplus.ERROR_LogMessage(string.Format("Error: Failed to show main from: description: {0}", sziErrorDescription));
                elRetVal = eExitCodes.eErrorInPasswordServicesWizard;
                goto Exit;
            }

            // Stop is reached only when all three earlier steps succeed.
            loWizardManager.Stop();



        }
            catch (Exception e)
            {
                Log4cplus.ERROR_LogMessage(string.Format("Error:  Exception Occurred, System error {0}, System Description {1}",
                                    Marshal.GetLastWin32Error(), e.Message));
                elRetVal = eExitCodes.eErrorInPasswordServicesWizard;
                goto Exit;
            }
    // Runs on every path, but the message box appears only for a result other than eNoError. For
    // example, a failed ShowMainFrom with a description shows the fixed text followed by a
    // Description line. The modal dialog keeps this method from returning until the user closes
    // it.
    Exit:
            sziMessageBoxDescription = "The Password Services has detected an unexpected error. Please contact FenbeRex Support.";

            if (!string.IsNullOrEmpty(sziErrorDescription))
            {
                sziMessageBoxDescription += string.Format("\r\n Description: {0}", sziErrorDescription);
            }

            if (elRetVal != eExitCodes.eNoError)
            {
                MessageBox.Show(sziMessageBoxDescription, "Error", MessageBoxButtons.OK,MessageBoxIcon.Error);
            }

            Log4cplus.DEBUG_LogMessage("Leave");
            return elRetVal;



        }

        /// <summary>
        /// Serves the notifications channel on the pipe named by args[1]. The steps are Init,
        /// WaitForConnection and a display probe; then reading from the pipe starts and Join is
        /// called, so the method returns only after Join does.
        /// </summary>
        protected eExitCodes ParseOpenNotificationsChannel(string[] a_Args)
        {
            Log4cplus.DEBUG_LogMessage("Enter");
            eExitCodes elRetVal = eExitCodes.eNoError;
            SAInfrastructure.Error.Error loError = new SAInfrastructure.Error.Error();
            string sziNamePipe = null;
            SessionUtilities.UserInterfaceManager.NotificationsManager loNotificationManager = null;

            try
            {
                if (a_Args.Length < 2)
                {
                    Log4cplus.ERROR_LogMessage("Error: Missing name pipe in the command line  arguments.");
                    elRetVal = eExitCodes.eNamePipeNotSupplied;
                    goto Exit;
                }

                sziNamePipe = a_Args[1];

                loNotificationManager = new SessionUtilities.UserInterfaceManager.NotificationsManager();
               
               // Init returns an Error object, and a failure maps to eErrorInShowNotifications
               // before any connection is awaited.
               loError =   loNotificationManager.Init(sziNamePipe);
               if ( !loError.Success)
               {
                   Log4cplus.ERROR_LogMessage("Error: Failed to init notifications manager.");
                   elRetVal = eExitCodes.eErrorInShowNotifications;
                   goto Exit;
               }

               // WaitForConnection returns a plain bool, unlike Init, and false maps to the same
               // eErrorInShowNotifications.
               if ( !loNotificationManager.WaitForConnection())
               {
                   Log4cplus.ERROR_LogMessage("Error: Failed to wait for connection.");
                   elRetVal = eExitCodes.eErrorInShowNotifications;
                   goto Exit;
               }

               // Windows Forms opens its display connection here, before any form: under Mono a
               // form's first use of System.Drawing opens and closes a connection of its own, and an
               // X server left with no client resets and can refuse the connection opened next.
               try { Log4cplus.INFO_LogMessage(string.Format("Info: Primary screen working area {0}", Screen.PrimaryScreen.WorkingArea)); }
               catch (Exception e) { Log4cplus.ERROR_LogMessage(string.Format("Error: No display for the notification windows, {0}", e.Message)); }

               // Reading starts only after a client has connected and the display probe has run.
               loNotificationManager.StartReadFromPipe();

               loNotificationManager.Join();
                
            }
            catch( Exception e)
            {
                loError.SetError(e);
                Log4cplus.ERROR_LogMessage(loError.BuildErrorReport());
                // Any exception, including one thrown by Join, ends as eErrorInShowNotifications
                // with the report built from the shared Error object.
                elRetVal = eExitCodes.eErrorInShowNotifications;
            }

        Exit:
            Log4cplus.DEBUG_LogMessage("Leave");
            return elRetVal;
        }

        /// <summary>
        /// Matches the ExtractDisplayInformation export: one pointer to a null-terminated UTF-16
        /// pipe name. The bool result uses default marshaling, a 4-byte Win32 BOOL.
        /// </summary>
        private delegate bool ExtractDisplayInformationDelegate(IntPtr a_szPipeName);

        /// <summary>
        /// Matches the HotKeyEvent export, which takes no arguments. A false result is treated as a
        /// failed signal to the agent.
        /// </summary>
        private delegate bool HotKeyEventDelegate();

    }
}
