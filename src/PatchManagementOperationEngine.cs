/*
 * Drives a patch management interface and lets a pipe-driven stop command cut its work short. init
 * fetches the interface, prepares its unmanaged component, creates an instance and sets relay
 * server values in that order. It stops at the first failure and marks itself initialized only
 * when all three succeed. The update and scan operations first read a stop flag under a lock and
 * return early once it is set. StopCommandReceived, called from the pipe thread, sets that flag
 * under the same lock and asks the interface to stop scanning. Dispose releases the interface and
 * is also run by the finalizer.
 */
using System;
using System.Runtime;
using System.Runtime.InteropServices;
using System.Windows.Forms;


using FenbeRex.SAInfrastructure.Error;



using FenbeRex.SAInfrastructure.UnmanagedInterface;

using FenbeRex.SAAgentCommon;

using FenbeRex.SAAgentCommon.UnmanagedInterface;


namespace FenbeRex.SessionUtilities
{
    /// <summary>
    /// Implements the stop-control interface so the pipe thread can reach StopCommandReceived.
    /// Dispose can run twice, once explicitly and once from the finalizer; its null check makes the
    /// second run do nothing.
    /// </summary>
    class PatchManagementOperationEngine : INamePipeCommunicationControlInterface, IDisposable
    {
        // The patch management Unmanaged bootstrap interface
        protected PatchManagementInterface m_pPatchManagementInterface;

        /// <summary>
        /// Set only after all three init steps succeed. A failed init can therefore be called
        /// again, and it restarts from fetching the interface.
        /// </summary>
        protected bool m_bIsBeenInitialize;

        /// <summary>
        /// Set by StopCommandReceived and read by the update and scan operations. Nothing clears
        /// it, so once it is set, every later update or scan returns early with a successful Error.
        /// </summary>
        protected bool m_IsStopEventOccurred;

        /// <summary>
        /// Guards m_IsStopEventOccurred, which is written on the pipe thread and read on the
        /// caller's thread.
        /// </summary>
        protected Object m_pSynchronizationObject;

        /// <summary>
        /// No interface exists until init runs. Until then StopCommandReceived takes its null
        /// branch and Dispose does nothing.
        /// </summary>
        public PatchManagementOperationEngine()
        {
            Log4cplus.DEBUG_LogMessage("Enter");

            // init members
            try
            {
                m_pPatchManagementInterface = null;

                m_bIsBeenInitialize = false;

                m_IsStopEventOccurred = false;

                m_pSynchronizationObject = new Object();

            }
            catch (Exception ex)
            {
                Log4cplus.ERROR_LogMessage(String.Format("Patch Management, Exception Occurred, System Error {0}, System Description {1}",
                                                            Marshal.GetLastWin32Error(), ex.Message));
            }

            Log4cplus.DEBUG_LogMessage("Leave");
        }

        /// <summary>
        /// Runs Dispose on the finalizer thread, so the interface is released even when Dispose was
        /// never called explicitly.
        /// </summary>
        ~PatchManagementOperationEngine()
        {
            Log4cplus.DEBUG_LogMessage("Enter");

            // Free Resource
            try
            {
                Dispose();
            }
            catch (Exception ex)
            {
                Log4cplus.ERROR_LogMessage(String.Format("Patch Management, Exception Occurred, System Error {0}, System Description {1}",
                                                            Marshal.GetLastWin32Error(), ex.Message));
            }

            Log4cplus.DEBUG_LogMessage("Leave");
        }



        /// <summary>
        /// a_bIsGfiAgentSetToProxy is passed by ref through to SetRelayServerValues, so its value
        /// on return comes from there. After an earlier success, a call returns at once with
        /// success and leaves that argument unchanged.
        /// </summary>
        public Error init(String a_szRelayServerAddress, Int32 a_iRelayServerPort, Boolean a_bDownloadPatchesFromInternet, ref Boolean a_bIsGfiAgentSetToProxy)
        {
            Log4cplus.DEBUG_LogMessage("Enter");

            Error l_tmpError = new Error();

            String l_PatchManagementUnmanagedComponentDirectory = null;

            // Always true here; it is passed as the second argument when the instance is created.
            Boolean l_bForceSetNewServer = true;

            try
            {
                if (m_bIsBeenInitialize)
                {
                    Log4cplus.DEBUG_LogMessage("The Interface already initialize");
                    goto label_Success;
                }

                // From this point the field is non-null even if a later step fails. Dispose and
                // StopCommandReceived then act on it.
                m_pPatchManagementInterface = CSingleton<PatchManagementInterface>.CreateInstance();

                // get the component location and load it
                l_tmpError = m_pPatchManagementInterface.PreparePatchManagementUnmanagedComponent(ref l_PatchManagementUnmanagedComponentDirectory);
                if (!l_tmpError.Success)
                {
                    Log4cplus.ERROR_LogMessage("Failed to prepare patch management unmanaged component");

                    goto label_Success;
                }

                // create patch management instance
                l_tmpError = m_pPatchManagementInterface.CreatePatchManagementInstance(l_PatchManagementUnmanagedComponentDirectory, l_bForceSetNewServer);
                if (!l_tmpError.Success)
                {
                    Log4cplus.ERROR_LogMessage("Failed create patch management instance"); 

                    goto label_Success;
                }

                // Set the Relay server values
                l_tmpError = SetPatchManagementRelayServer(   a_szRelayServerAddress, 
                                                              a_iRelayServerPort, a_bDownloadPatchesFromInternet, ref a_bIsGfiAgentSetToProxy);
                if (!l_tmpError.Success)
                {
                    Log4cplus.ERROR_LogMessage(String.Format("Failed to set patch management relay server", new UInt32[] { }));

                    goto label_Success;
                }

                m_bIsBeenInitialize = true;

            }
            catch (Exception ex)
            {
                l_tmpError.SetError(ex);
                Log4cplus.ERROR_LogMessage(l_tmpError.BuildErrorReport());
            }

        label_Success:

            Log4cplus.DEBUG_LogMessage("Leave");

            return l_tmpError;
        }

        /// <summary>
        /// Forwards to the interface and adds the address and port to the log when it fails. It
        /// needs m_pPatchManagementInterface to have been created, which init does before calling
        /// it.
        /// </summary>
        protected Error SetPatchManagementRelayServer(  String a_szRelayServerAddress, 
                                                        Int32 a_iRelayServerPort, Boolean a_bDownloadPatchesFromInternet, ref  Boolean a_bIsGfiAgentSetToProxy)
        {
            Log4cplus.DEBUG_LogMessage("Enter");

            Error l_tmpError = new Error();

            try
            {
                {
                    l_tmpError = m_pPatchManagementInterface.SetRelayServerValues(a_szRelayServerAddress, a_iRelayServerPort, 
                                                                                            a_bDownloadPatchesFromInternet, ref a_bIsGfiAgentSetToProxy);
                    if (!l_tmpError.Success)
                    {
                        Log4cplus.ERROR_LogMessage(String.Format("Failed to set relay server values:\n" +
                            "Relay server address: {0}\nRelay server port: {1}", a_szRelayServerAddress, a_iRelayServerPort));

                        goto label_Success;
                    }
                }

            }
            catch (Exception ex)
            {
                l_tmpError.SetError(ex);
                Log4cplus.ERROR_LogMessage(l_tmpError.BuildErrorReport());
            }

        label_Success:

            Log4cplus.DEBUG_LogMessage("Leave");

            return l_tmpError;
        }

        /// <summary>
        /// Needs init to have created the interface. The stop flag is checked under the lock, but
        /// the update runs after the lock is released, so StopCommandReceived is never held up for
        /// the length of an update.
        /// </summary>
        public Error InvokePatchManagementUpdateDefinitions()
        {
            Log4cplus.DEBUG_LogMessage("Enter");

            Error l_tmpError = new Error();

            try
            {

                lock (m_pSynchronizationObject)
                {
                    if ( m_IsStopEventOccurred )
                    {
                        // Returns with the fresh, successful Error, so callers cannot tell a
                        // skipped update from a completed one by the result alone.
                        Log4cplus.INFO_LogMessage(String.Format("Stop Event occurred, aboard update definitions operation", new UInt32[] { }));

                        goto label_Success;
                    }
                }

                Log4cplus.INFO_LogMessage(String.Format("Start to update patch management definitions", new UInt32[] { }));

                l_tmpError = m_pPatchManagementInterface.GFIUpdateAgentDefinition();
                if (!l_tmpError.Success)
                {
                    Log4cplus.ERROR_LogMessage(String.Format("Failed to update patch management definitions", new UInt32[] { }));

                    goto label_Success;
                }

                Log4cplus.INFO_LogMessage(String.Format("Patch management definitions updated Successfully", new UInt32[] { }));
                
            }
            catch (Exception ex)
            {
                l_tmpError.SetError(ex);
                Log4cplus.ERROR_LogMessage(l_tmpError.BuildErrorReport());
            }

        label_Success:

            Log4cplus.DEBUG_LogMessage("Leave");

            return l_tmpError;
        }

        /// <summary>
        /// Like the update, this checks the stop flag under the lock and runs the scan outside it.
        /// A stop that arrives during the scan reaches the interface through StopScan.
        /// </summary>
        public Error InvokeScanMissingPatches(String a_szTargetSacnResultPath)
        {
            Log4cplus.DEBUG_LogMessage("Enter");

            Error l_tmpError = new Error();

            String l_szAdditionalInformation = null;

            try
            {

                lock (m_pSynchronizationObject)
                {
                    if (m_IsStopEventOccurred)
                    {
                        Log4cplus.INFO_LogMessage(String.Format("Stop Event occurred, aboard scan missing patches operation", new UInt32[] { }));

                        goto label_Success;
                    }
                }

                Log4cplus.INFO_LogMessage(String.Format("Start to scan for missing patches, Target result file path {0}", a_szTargetSacnResultPath));

                // l_szAdditionalInformation is filled through the ref argument. It is logged below
                // only when the scan succeeded and the text is not empty.
                l_tmpError = m_pPatchManagementInterface.ScanForPatch(a_szTargetSacnResultPath, ref l_szAdditionalInformation);
                if (!l_tmpError.Success)
                {
                    Log4cplus.ERROR_LogMessage(String.Format("Failed to scan for missing patches, Target result file path {0}", a_szTargetSacnResultPath));

                    goto label_Success;
                }

                Log4cplus.INFO_LogMessage(String.Format("The Scan for missing patches operation completed, Target result file path {0}", a_szTargetSacnResultPath));
                
                // Check the additional information
                if (!String.IsNullOrEmpty(l_szAdditionalInformation))
                {
                    Log4cplus.Persistent_LogMessage(String.Format("Info: Additional scan information: {0}", l_szAdditionalInformation));
                }

            }
            catch (Exception ex)
            {
                l_tmpError.SetError(ex);
                Log4cplus.ERROR_LogMessage(l_tmpError.BuildErrorReport());
            }

        label_Success:

            Log4cplus.DEBUG_LogMessage("Leave");

            return l_tmpError;
        }

        /// <summary>
        /// Nulling the field after Dispose makes later calls, including the one from the finalizer,
        /// skip the release.
        /// </summary>
        public void Dispose()
        {
            Log4cplus.DEBUG_LogMessage("Enter");

            // Free Resource
            try
            {
                if (m_pPatchManagementInterface != null)
                {
                    m_pPatchManagementInterface.Dispose();

                    m_pPatchManagementInterface = null;
                }
            }
            catch (Exception ex)
            {
                Log4cplus.ERROR_LogMessage(String.Format("Patch Management, Exception Occurred, System Error {0}, System Description {1}",
                                                            Marshal.GetLastWin32Error(), ex.Message));
            }

            Log4cplus.DEBUG_LogMessage("Exit");
        }

        /// <summary>
        /// Called on the pipe thread when the agent sends "ProcessExit". If init never ran, the
        /// stop flag is still set, so a later update or scan does not start.
        /// </summary>
        public Error StopCommandReceived()
        {
            Log4cplus.DEBUG_LogMessage("Enter");

            Error l_tmpError = new Error();
            try
            {
                // Taking the same lock as the update and scan checks means that any check made
                // after this point sees the flag set.
                lock ( m_pSynchronizationObject )
                {
                    m_IsStopEventOccurred = true;
                }

                // Agent service sent stop command
                if (m_pPatchManagementInterface == null)
                {
                    Log4cplus.INFO_LogMessage(String.Format("Info: Patch Management, The Patch Management Interface object was not Initialized", new UInt32[] { }));

                    goto label_Success;
                }

                // The result of StopScan is not examined, so only an exception makes the returned
                // Error fail.
                m_pPatchManagementInterface.StopScan();
                Log4cplus.INFO_LogMessage(String.Format("Patch Management, Send stop scan command to the GFI agent", new UInt32[] { }));

            }
            catch (Exception ex)
            {
                l_tmpError.SetError(ex);
                Log4cplus.ERROR_LogMessage(l_tmpError.BuildErrorReport());
            }

        label_Success:

            Log4cplus.DEBUG_LogMessage("Leave");

            return l_tmpError;
        }



    }
}
