/*
 * Runs a full-screen password self-service wizard: a modal main form hosts either a main menu or a
 * step frame, and a worker thread carries out the actions the forms request. Init must run first
 * and builds the communication component, translations, command queue and GUI. Start launches the
 * worker, ShowMainFrom blocks while the dialog is open, and Stop ends the worker. Forms receive
 * this manager through Init(this) and push commands with PushNewFormCommand; the worker dispatches
 * each one to a handler that calls the server, fills translated strings and swaps or advances the
 * displayed page.
 */
using System;
using System.Collections.Generic;
using FenbeRex.SessionUtilities.PasswordServicesWizard.Translations;
using FenbeRex.SessionUtilities.PasswordServicesWizard.Forms;
using FenbeRex.SAInfrastructure.UnmanagedInterface;
using System.Threading;
using FenbeRex.SessionUtilities.PasswordServicesWizard.Communication;
using FenbeRex.SAInfrastructure.PasswordServicesWizard.Communication;
using System.Collections;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace FenbeRex.SessionUtilities.PasswordServicesWizard
{
    /// <summary>
    /// Holds one wizard session's GUI, worker thread and server link. The GUI is built and shown
    /// from the caller's thread, while the command handlers run on the worker thread and replace or
    /// advance pages from there. Most bool methods catch their own exceptions, log the message with
    /// the last Win32 error code, and return false.
    /// </summary>
    class PasswordServicesWizardManager
    {
        #region Members

        /// <summary>
        /// Outer dialog; its m_ReplaceControl holds the hosted page controls, and ReplaceSubFrom
        /// swaps the page.
        /// </summary>
        protected PasswordServicesMainForm      m_MainForm;
        /// <summary>
        /// A new instance is made on every BuildMainMenuForm call, so at start-up and after each
        /// cancel.
        /// </summary>
        protected MainMenuForm                  m_pMainMenuForm;
        /// <summary>
        /// Created by LaunchIdentificationForm. The later step handlers call LoadNextStep on it, so
        /// they rely on identification having run first.
        /// </summary>
        protected PasswordServicesStepFram      m_pPasswordServicesStepFram;

        /// <summary>
        /// Created in Init; every server exchange in this class goes through it.
        /// </summary>
        protected ICommunicationComponent       m_pICommunicationComponent;
        /// <summary>
        /// Created in Init with Run as its body, started in Start and joined in Stop.
        /// </summary>
        protected Thread                        m_TasksThread;
        /// <summary>
        /// Index 0 in Run's wait array; Stop sets it to wake the worker so the loop can end.
        /// </summary>
        protected AutoResetEvent                m_StopEvent;
        /// <summary>
        /// Loop flag for Run. Start sets it before the thread begins, and both Stop and the stop
        /// case in Run clear it.
        /// </summary>
        protected bool                          m_IsOnline;

        /// <summary>
        /// Source of the displayed strings and of the RTL flag.
        /// </summary>
        protected TranslationManager            m_pTranslationManager;
        /// <summary>
        /// Replaced by the server reply each time PrepareMainMenuForm runs. VerifyOperation and
        /// CalculateMaxSetps read it, so the main menu must be built before any step command is
        /// handled.
        /// </summary>
        protected AvailableServicesData         m_pAvailableServicesData;

        /// <summary>
        /// Commands pushed by the forms, guarded by locking on this queue object itself.
        /// </summary>
        protected Queue<BaseFormsCommands>      m_pFormsCommandsQueue;
        /// <summary>
        /// Index 1 in Run's wait array; set once per push, and set again by ProcessedFormCommands
        /// while commands remain.
        /// </summary>
        protected AutoResetEvent                m_NewFormsCommandsEvent;

        /// <summary>
        /// Written by LaunchIdentificationForm from the chosen item and read by VerifyOperation, so
        /// it must be stored before that check runs.
        /// </summary>
        protected ePasswordServiceItemType      m_ePasswordServiceItemType;
        #endregion

        #region CTOR

        /// <summary>
        /// Does no setup, so no other method may be used before Init has built the objects.
        /// </summary>
        public PasswordServicesWizardManager()
        {
            Log4cplus.DEBUG_LogMessage("Enter");

            Log4cplus.DEBUG_LogMessage("Leave");
        }

        #endregion

        #region Public

        /// <summary>
        /// Builds the components in a fixed chain, each step only after the one before it
        /// succeeded: communication init, translation manager init, server fetch of the strings,
        /// preparing them, then the command queue and the GUI. The first failing step ends the
        /// chain and Init returns false. The first four steps write their own text into a_Error;
        /// for the GUI step, a_Error holds whatever InitGUI or its callees put there. An exception
        /// is logged and returns false without writing a_Error.
        /// </summary>
        public bool Init(ref string  a_Error)
        {
            Log4cplus.DEBUG_LogMessage("Enter");

            bool        bSucceed                    = true;
            string      sError                      = null;
            Dictionary<string, string>  pTranslations   = null;

            try
            {
                // Only created here; the thread does not run until Start.
                m_TasksThread       = new Thread(this.Run);
                m_StopEvent         = new AutoResetEvent(false);

                m_pICommunicationComponent  = new HttpCommunicationComponent();
                m_pTranslationManager       = new TranslationManager();
                
                bSucceed    = m_pICommunicationComponent.Init();

                if (!bSucceed)
                {
                    sError  = string.Format("Error: Failed to init communication component");

                    Log4cplus.ERROR_LogMessage(sError);

                    a_Error     = sError;
                    
                    bSucceed    = false;
                }
                else
                {
                    // The dictionary handed back here goes to the server fetch and then to
                    // PrepareTranslations.
                    bSucceed    = m_pTranslationManager.Init(ref pTranslations);

                    if (!bSucceed)
                    {
                        sError  = string.Format("Error: Failed to init translation manager");

                        Log4cplus.ERROR_LogMessage(sError);

                        a_Error     = sError;
                        
                        bSucceed    = false;
                    }
                    else
                    {
                        bSucceed    = m_pICommunicationComponent.GetTranslationsStrings(pTranslations);

                        if (!bSucceed)
                        {
                            sError  = string.Format("Error: Failed to get translations strings");

                            Log4cplus.ERROR_LogMessage(sError);

                            a_Error     = sError;
                            
                            bSucceed    = false;
                        }
                        else
                        {
                            bSucceed    = m_pTranslationManager.PrepareTranslations(pTranslations);

                            if (!bSucceed)
                            {
                                sError  = string.Format("Error: Failed to prepare translations");

                                Log4cplus.ERROR_LogMessage(sError);

                                a_Error     = sError;

                                bSucceed    = false;
                            }
                            else
                            {
                                // The queue and event must exist before InitGUI, because the forms
                                // built there receive this manager and can push commands through
                                // it.
                                m_pFormsCommandsQueue       = new Queue<BaseFormsCommands>();

                                m_NewFormsCommandsEvent     = new AutoResetEvent(false);

                                bSucceed    = InitGUI(ref a_Error);

                                if (!bSucceed)
                                {
                                    sError  = string.Format("Error: Failed to init GUI");

                                    Log4cplus.ERROR_LogMessage(sError);

                                    bSucceed    = false;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // The logged text carries the last Win32 error code beside the exception message.
                sError  = string.Format("Error:  Exception Occurred, System error {0}, System Description {1}",
                            Marshal.GetLastWin32Error(), e.Message);

                Log4cplus.ERROR_LogMessage(sError);

                bSucceed = false;
            }

            Log4cplus.DEBUG_LogMessage("Leave");
            return bSucceed;
        }
        /// <summary>
        /// Must follow a successful Init, which creates the thread. m_IsOnline is set before the
        /// thread starts so that Run does not leave after its first wake-up. Starting the same
        /// thread a second time throws ThreadStateException, which is caught here and gives false.
        /// </summary>
        public bool Start()
        {
            Log4cplus.DEBUG_LogMessage("Enter");
            
            bool    bSucceed    = true;

            try
            {
                m_IsOnline = true;

                m_TasksThread.Start();
            }
            catch (Exception e)
            { 
                Log4cplus.ERROR_LogMessage(string.Format(
                                "Error:  Exception Occurred, System error {0}, System Description {1}",
                                Marshal.GetLastWin32Error(), e.Message));

                bSucceed = false;
            }

            Log4cplus.DEBUG_LogMessage("Leave");
            return bSucceed;
        }
        /// <summary>
        /// Clears the loop flag, wakes the worker through the stop event and waits for Run to
        /// return. Join blocks the caller until any command being handled at that moment is
        /// finished, because the loop checks the flag only between commands.
        /// </summary>
        public bool Stop()
        {
            Log4cplus.DEBUG_LogMessage("Enter");
            
            bool    bSucceed    = true;

            try
            {
                m_IsOnline = false;

                m_StopEvent.Set();

                m_TasksThread.Join();
            }
            catch (Exception e)
            {
                Log4cplus.ERROR_LogMessage(string.Format(
                                "Error:  Exception Occurred, System error {0}, System Description {1}",
                                Marshal.GetLastWin32Error(), e.Message));

                bSucceed = false;
            }

            Log4cplus.DEBUG_LogMessage("Leave");
            return bSucceed;
        }

        #endregion

        #region Protected
        
        #region GUI

        /// <summary>
        /// Makes the main dialog borderless, maximized and topmost so it covers the screen. It is
        /// mirrored when the translations are right-to-left, and then the main menu is put into it.
        /// Only an exception here writes a_Error directly; when BuildMainMenuForm fails, a_Error
        /// holds what its callees set.
        /// </summary>
        protected bool InitGUI(ref string  a_Error)
        {
            Log4cplus.DEBUG_LogMessage("Enter");
            
            bool    bSucceed    = true;
            string  sError      = null;

            try
            {
                m_MainForm                  = new PasswordServicesMainForm();
                m_MainForm.FormBorderStyle  = System.Windows.Forms.FormBorderStyle.None;
                m_MainForm.WindowState      = FormWindowState.Maximized;
                m_MainForm.TopMost          = true;

                if(m_pTranslationManager.RTL)
                {
                    m_MainForm.RightToLeft  = RightToLeft.Yes;
                }

                bSucceed    = BuildMainMenuForm(ref a_Error);

                if (!bSucceed)
                {
                    sError = string.Format("Error: failed to build main menu form");

                    Log4cplus.ERROR_LogMessage(sError);
                }
            }
            catch (Exception e)
            {
                sError  = string.Format("Error:  Exception Occurred, System error {0}, System Description {1}",
                            Marshal.GetLastWin32Error(), e.Message);

                Log4cplus.ERROR_LogMessage(sError);
                a_Error     = sError;

                bSucceed    = false;
            }
            
            Log4cplus.DEBUG_LogMessage("Leave");
            return bSucceed;
        }
        /// <summary>
        /// Each call makes a fresh MainMenuForm and replaces whatever page the main form showed, so
        /// the same path serves start-up and cancel. The menu is handed to the main form before
        /// PrepareMainMenuForm runs, because that step may switch the hosted forms into error mode.
        /// </summary>
        protected bool BuildMainMenuForm(ref string  a_Error)
        {
            Log4cplus.DEBUG_LogMessage("Enter");
            
            bool    bSucceed    = true;
            string  sError      = null;

            try
            {
                m_pMainMenuForm                 = new MainMenuForm();
                m_pMainMenuForm.Dock            = DockStyle.Fill;
                
                // Gives the menu this manager, through which it can push commands and read the
                // translation manager.
                m_pMainMenuForm.Init(this);
                
                m_MainForm.ReplaceSubFrom(m_pMainMenuForm);
                
                bSucceed    = PrepareMainMenuForm(ref a_Error);

                if (!bSucceed)
                {
                    sError  = string.Format("Error: Failed to prepare main menu form");

                    Log4cplus.ERROR_LogMessage(sError);
                }
            }
            catch (Exception e)
            {
                sError  = string.Format("Error:  Exception Occurred, System error {0}, System Description {1}",
                            Marshal.GetLastWin32Error(), e.Message);

                Log4cplus.ERROR_LogMessage(sError);
                a_Error     = sError;

                bSucceed    = false;
            }

            Log4cplus.DEBUG_LogMessage("Leave");
            return bSucceed;
        }
        /// <summary>
        /// Sets the menu's strings, then asks the server which services are enabled, and fills in
        /// the translated error texts. This server request runs on every call. Self-service being
        /// off is checked before LDAP support, so only the first disabled one is shown, always as a
        /// fatal error. A disabled service is a displayed state and not a failure: the method still
        /// returns true.
        /// </summary>
        protected bool PrepareMainMenuForm(ref string  a_Error)
        {
            Log4cplus.DEBUG_LogMessage("Enter");
            
            bool                bSucceed    = true;
            string              sError      = null;
            MenuFromTranslation pTranslation= null;

            try
            {
                bSucceed    = m_pTranslationManager.GetMenuFromTranslation(ref pTranslation);

                if (!bSucceed)
                {
                    sError  = string.Format("Error: Failed to get menu from translation");

                    Log4cplus.ERROR_LogMessage(sError);

                    a_Error = sError;
                }
                else
                {
                    m_pMainMenuForm.SetStringsData(pTranslation);

                    // m_pAvailableServicesData is passed by ref and receives the server reply on
                    // every call.
                    bSucceed    = m_pICommunicationComponent.GetAvailableServices(
                                                                    ref m_pAvailableServicesData);

                    if (!bSucceed)
                    {
                        sError  = string.Format("Error: Failed to get menu from translation");

                        Log4cplus.ERROR_LogMessage(sError);

                        a_Error = sError;
                    }
                    else
                    {
                        bSucceed    = m_pTranslationManager.FillAvailableServicesErrors(
                                                            ref m_pAvailableServicesData);

                        if (!bSucceed)
                        {
                            sError  = string.Format("Error: Failed to fill available services errors");

                            Log4cplus.ERROR_LogMessage(sError);

                            a_Error = sError;
                        }
                        else
                        {
                            // Example: with enableUserSelfServices false and enableLdapSupport
                            // also false, only the self-service error text is shown.
                            if(!m_pAvailableServicesData.AvailableServices.enableUserSelfServices)
                            {
                                SetErrorMode(m_pAvailableServicesData.AvailableServicesErrorsTranslation
                                            .PasswordServicesEnableErrorDescription, true, 
                                            m_pTranslationManager.RTL);
                            }
                            else if(!m_pAvailableServicesData.AvailableServices.enableLdapSupport)
                            {
                                SetErrorMode(m_pAvailableServicesData.AvailableServicesErrorsTranslation
                                            .LDAPIntegrationEnableErrorDescription, true, 
                                            m_pTranslationManager.RTL);
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                sError  = string.Format(
                            "Error:  Exception Occurred, System error {0}, System Description {1}",
                            Marshal.GetLastWin32Error(), e.Message);

                Log4cplus.ERROR_LogMessage(sError);

                bSucceed = false;
            }

            Log4cplus.DEBUG_LogMessage("Leave");
            return bSucceed;
        }
        /// <summary>
        /// Puts the main form into error mode and passes the same text and fatal flag to each
        /// hosted control that implements IPasswordServicesForm; other controls are skipped. The
        /// RTL flag goes only to the main form.
        /// </summary>
        protected void SetErrorMode(string a_Error, bool a_FatalError, bool a_bRTL)
        {
            m_MainForm.SetErrorMode(a_Error, a_FatalError, a_bRTL);

            foreach (Control pControl in m_MainForm.m_ReplaceControl.Controls)
            {
                if (pControl is IPasswordServicesForm)
                {
                    ((IPasswordServicesForm)pControl).SetErrorMode(a_Error, a_FatalError);
                }
            }
        }


        /// <summary>
        /// Blocks the calling thread until the dialog closes; meanwhile commands are handled on the
        /// worker thread. On an exception, a_Error gets the exception message and nothing is
        /// logged.
        /// </summary>
        public bool ShowMainFrom(ref string a_Error)
        {
            Log4cplus.DEBUG_LogMessage("Enter");
            
            bool        bSucceed    = true;

            try
            {
                m_MainForm.ShowDialog();
            }
            catch (Exception e)
            {
                a_Error     = e.Message;
                bSucceed    = false;
            }

            Log4cplus.DEBUG_LogMessage("Leave");
            return bSucceed;
        }
        #endregion

        #region Thread Tasks
        
        /// <summary>
        /// Called from the forms. The enqueue and the signal happen under the queue lock, so a push
        /// cannot fall between ProcessedFormCommands' dequeue and its count check. The queue and
        /// event come from Init, so this can only be used after Init has reached that step.
        /// </summary>
        public void PushNewFormCommand(BaseFormsCommands a_pBaseFormsCommands)
        {
            lock (m_pFormsCommandsQueue)
            {
                m_pFormsCommandsQueue.Enqueue(a_pBaseFormsCommands);
                
                m_NewFormsCommandsEvent.Set();
            }
        }
        /// <summary>
        /// Worker loop that waits for either event and handles one command per wake-up. WaitAny
        /// returns the lowest signalled index, so when both events are set the stop wins and any
        /// queued commands stay unhandled. An exception escaping the wait ends the loop and the
        /// thread.
        /// </summary>
        protected void Run()
        {
            Log4cplus.DEBUG_LogMessage("Enter");
            
            WaitHandle[]    arrWaitHandle   = null;
            int             nReturnFromWait = 0;
            string          sError          = null;

            try
            {
                arrWaitHandle       = new WaitHandle[2];
                arrWaitHandle[0]    = m_StopEvent;
                arrWaitHandle[1]    = m_NewFormsCommandsEvent;

                // The do-while runs the body once before m_IsOnline is first tested.
                do
                {
                    nReturnFromWait     = WaitHandle.WaitAny(arrWaitHandle);

                    switch (nReturnFromWait)
                    {
                        case 0:         // Handling command to stop the thread
                        {
                            m_IsOnline = false;
                            break;
                        }
                        case 1:         // Handling new forms command
                        {
                            ProcessedFormCommands();
                            break;
                        }
                    }

                } while (m_IsOnline);
            }
            catch (Exception e)
            {
                sError  = string.Format(
                            "Error:  Exception Occurred, System error {0}, System Description {1}",
                            Marshal.GetLastWin32Error(), e.Message);

                Log4cplus.ERROR_LogMessage(sError);
            }

            Log4cplus.DEBUG_LogMessage("Leave");
        }
        /// <summary>
        /// Takes one command for each wake-up. The auto-reset event collapses several pushes into
        /// one signal, so the event is set again while commands are left in the queue. A command
        /// type with no case does nothing and counts as success.
        /// </summary>
        protected void ProcessedFormCommands()
        {
            Log4cplus.DEBUG_LogMessage("Enter");
            
            bool                bSucceed    = true;
            BaseFormsCommands   pCurrentCommand;

            try
            {
                // Only the dequeue and the re-signal run under the lock. The handler runs outside
                // it, so forms can keep pushing while a server call is in progress.
                lock(m_pFormsCommandsQueue)
                {
                    pCurrentCommand     = m_pFormsCommandsQueue.Dequeue();

                    if (m_pFormsCommandsQueue.Count > 0)
                    {
                        m_NewFormsCommandsEvent.Set();
                    }
                }
                
                // Handlers that read command data cast it to StepFreamFromTranslation. A command
                // of another type throws InvalidCastException there, which the handler catches and
                // turns into false, logged below.
                switch (pCurrentCommand.CommandType)
                {
                    case eFormsCommands.eCancel:
                    {
                        bSucceed    = ResetToMainMenu(pCurrentCommand);
                        break;
                    }
                    case eFormsCommands.eUserIdentification:
                    {
                        bSucceed    = LaunchIdentificationForm(pCurrentCommand);
                        break;
                    }
                    case eFormsCommands.eUserVerify:
                    {
                        bSucceed    = VerifyUserInServer(pCurrentCommand);
                        break;
                    }
                    case eFormsCommands.eAuthenticateUser:
                    {
                        bSucceed    = AuthenticateUser(pCurrentCommand);
                        break;
                    }
                    case eFormsCommands.eResetPassword:
                    {
                        bSucceed    = RestPassword(pCurrentCommand);
                        break;
                    }
                }

                if (!bSucceed)
                {
                    Log4cplus.ERROR_LogMessage(string.Format(
                        "Error: Failed to Perform Operation {0}", pCurrentCommand.CommandType.ToString()));
                }
            }
            catch (Exception e)
            {
                Log4cplus.ERROR_LogMessage(string.Format(
                                "Error:  Exception Occurred, System error {0}, System Description {1}",
                                Marshal.GetLastWin32Error(), e.Message));
            }

            Log4cplus.DEBUG_LogMessage("Leave");
        }
        
        /// <summary>
        /// Cancel discards the current wizard page. The error text from BuildMainMenuForm is not
        /// shown; it is logged where it is made.
        /// </summary>
        protected bool ResetToMainMenu(BaseFormsCommands a_pBaseFormsCommands)
        {
            Log4cplus.DEBUG_LogMessage("Enter");
            
            bool    bSucceed    = true;
            string  sError      = null;
            
            try
            {
                // Rebuilding the menu also fetches the available services from the server again,
                // so after a cancel the menu reflects the current enabled flags.
                bSucceed    = BuildMainMenuForm(ref sError);

                if (!bSucceed)
                {
                    Log4cplus.ERROR_LogMessage(string.Format("Error: failed to build main menu form"));
                }
            }
            catch (Exception e)
            {
                Log4cplus.ERROR_LogMessage(string.Format(
                               "Error:  Exception Occurred, System error {0}, System Description {1}",
                               Marshal.GetLastWin32Error(), e.Message));

                bSucceed = false;
            }

            Log4cplus.DEBUG_LogMessage("Leave");
            return bSucceed;
        }
        /// <summary>
        /// Opens the identification page for the chosen service. The maximum step count is computed
        /// from the available services. A disabled operation shows a non-fatal error and returns
        /// true without building a page. Otherwise the identification strings and the server's
        /// domain list are filled in, and a new step frame replaces the current page. Later steps
        /// then advance that frame.
        /// </summary>
        protected bool LaunchIdentificationForm(BaseFormsCommands a_pBaseFormsCommands)
        {
            Log4cplus.DEBUG_LogMessage("Enter");
            
            bool                        bSucceed        = true;
            bool                        bValidOperation = false;
            StepFreamFromTranslation    pStepTranslation= null;
            string[]                    arrDomainsList  = null;

            try
            {
                // A failed cast throws and lands in the catch below, returning false.
                pStepTranslation                    = (StepFreamFromTranslation)a_pBaseFormsCommands;

                m_ePasswordServiceItemType          = pStepTranslation.ProgressFromTranslation.PasswordServiceItemType;

                pStepTranslation
                        .ProgressFromTranslation
                        .CalculateMaxSetps(m_pAvailableServicesData);

                bSucceed    = VerifyOperation(ref bValidOperation);

                if (!bSucceed)
                {
                    Log4cplus.ERROR_LogMessage(string.Format(
                                "Error: Failed to verify operation"));
                }
                else if (bValidOperation)
                {
                    m_pTranslationManager.FillUserIdentificationFrom(ref pStepTranslation);

                    bSucceed    = m_pICommunicationComponent.GetDomainsList(ref arrDomainsList);
                    if (!bSucceed)
                    {
                        Log4cplus.ERROR_LogMessage(string.Format(
                                    "Error: Failed to get domains list"));
                    }
                    else
                    {
                        // The domain list is stored in the page data before the frame receives its
                        // strings.
                        pStepTranslation.IdentificationFromTranslation.DomainsList  = arrDomainsList;

                        m_pPasswordServicesStepFram               = new PasswordServicesStepFram();
                        m_pPasswordServicesStepFram.Dock          = DockStyle.Fill;
                        
                        m_pPasswordServicesStepFram.Init(this);
                        m_pPasswordServicesStepFram.SetStringsData(pStepTranslation);

                        m_MainForm.ReplaceSubFrom(m_pPasswordServicesStepFram);
                    }
                }
            }
            catch (Exception e)
            {
                Log4cplus.ERROR_LogMessage(string.Format(
                                "Error:  Exception Occurred, System error {0}, System Description {1}",
                                Marshal.GetLastWin32Error(), e.Message));
                bSucceed = false;
            }

            Log4cplus.DEBUG_LogMessage("Leave");
            return bSucceed;
        }
        /// <summary>
        /// Reports through a_bOperationEnabled whether the stored service type is allowed. Only
        /// unlock and reset are checked, each against its own server flag; any other type counts as
        /// allowed. When a type is not allowed, the matching translated text is shown as a
        /// non-fatal error on the main form only. The return value is false only after an
        /// exception.
        /// </summary>
        protected bool VerifyOperation(ref bool a_bOperationEnabled)
        {
            Log4cplus.DEBUG_LogMessage("Enter");
            
            bool            bSucceed        = true;
            string          sError          = null;
            
            try
            {
                a_bOperationEnabled     = true;

                switch (m_ePasswordServiceItemType)
                {
                    case ePasswordServiceItemType.unlock:
                    {
                        if(!m_pAvailableServicesData.AvailableServices.enableUnlockAccount)
                        {
                            a_bOperationEnabled     = false;
                            sError                  = m_pAvailableServicesData
                                                        .AvailableServicesErrorsTranslation
                                                        .UnlockAccountErrorDescription;
                        }

                        break;
                    }
                    case ePasswordServiceItemType.reset:
                    {
                        if(!m_pAvailableServicesData.AvailableServices.enableResetPassword)
                        {
                            a_bOperationEnabled     = false;
                            sError                  = m_pAvailableServicesData
                                                        .AvailableServicesErrorsTranslation
                                                        .ResetPasswordEnableErrorDescription;
                        }
                        break;
                    }
                }

                if (!a_bOperationEnabled)
                {
                    m_MainForm.SetErrorMode(sError, false, m_pTranslationManager.RTL);
                }
            }
            catch (Exception e)
            {
                Log4cplus.ERROR_LogMessage(string.Format(
                                "Error:  Exception Occurred, System error {0}, System Description {1}",
                                Marshal.GetLastWin32Error(), e.Message));
                bSucceed = false;
            }

            Log4cplus.DEBUG_LogMessage("Leave");
            return bSucceed;
        }
        /// <summary>
        /// Sends the typed user name and domain, with the service type, to the server. A rejected
        /// user is not a failure: the server message goes into the step data, each hosted form
        /// shows it with the flag true, and the method returns true. For a valid user, the security
        /// questions and the captcha flag from the reply build the verify page, which is shown as
        /// step 2 through the frame that LaunchIdentificationForm made.
        /// </summary>
        protected bool VerifyUserInServer(BaseFormsCommands a_pBaseFormsCommands)
        {
            Log4cplus.DEBUG_LogMessage("Enter");
            
            bool                        bSucceed        = true;
            StepFreamFromTranslation    pStepTranslation= null;
            CommunicationObjectFlow     pCom_In         = null;
            CommunicationObjectFlow     pCom_Out        = null;

            try
            {
                pStepTranslation                                                = (StepFreamFromTranslation)a_pBaseFormsCommands;

                pCom_In                                                         = new CommunicationObjectFlow();
                pCom_In.PasswordServiceJsonObject                               = new PasswordServiceMainJsonObject();
                pCom_In.PasswordServiceJsonObject.userName                      = pStepTranslation.IdentificationFromTranslation.UserNameValue;
                pCom_In.PasswordServiceJsonObject.domainName                    = pStepTranslation.IdentificationFromTranslation.DomainValue;
                pCom_In.PasswordServiceItemType                                 = pStepTranslation.ProgressFromTranslation.PasswordServiceItemType;

                bSucceed    = m_pICommunicationComponent.VerifyUserNameAndDomain(pCom_In, ref pCom_Out);

                if (!bSucceed)
                {
                    Log4cplus.ERROR_LogMessage(string.Format(
                                "Error: Failed to verify user name and domain"));
                }
                else
                {
                    if (!pCom_Out.IsUserValid)
                    {
                        // pCom_Out.LastError is read only on this rejected path.
                        pStepTranslation.ErrorTranslation = pCom_Out.LastError.message;
                        
                        foreach (Control pControl in m_MainForm.m_ReplaceControl.Controls)
                        {
                            if (pControl is IPasswordServicesForm)
                            {
                                ((IPasswordServicesForm)pControl).SetErrorMode(pStepTranslation, true);
                            }
                        }
                    }
                    else
                    {
                        pStepTranslation.UserVerifyFromTranslation                  = new UserVerifyFromTranslation();
                        
                        pStepTranslation.UserVerifyFromTranslation.Questions        = pCom_Out.PasswordServiceJsonObject.userSecurityQuestionsList;
                        pStepTranslation.UserVerifyFromTranslation.IsCaptchaEnabled = pCom_Out.PasswordServiceJsonObject.enableCaptcha;

                        bSucceed                                                    = m_pTranslationManager
                                                                                    .FillUserVerifyFrom(ref pStepTranslation);

                        if (!bSucceed)
                        {
                            Log4cplus.ERROR_LogMessage(string.Format(
                                        "Error: Failed to fill user verify from"));
                        }
                        else
                        {
                            // The step number is written into the page data before LoadNextStep
                            // receives it.
                            pStepTranslation.ProgressFromTranslation.CurrentSetp    = 2;

                            m_pPasswordServicesStepFram.LoadNextStep(pStepTranslation);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Log4cplus.ERROR_LogMessage(string.Format(
                                "Error:  Exception Occurred, System error {0}, System Description {1}",
                                Marshal.GetLastWin32Error(), e.Message));
                bSucceed = false;
            }

            Log4cplus.DEBUG_LogMessage("Leave");
            return bSucceed;
        }
        /// <summary>
        /// Sends the question list from the verify page and reads the outcome from
        /// pCom_Out.IsUserValid. On rejection, the server message is shown on the hosted forms with
        /// the flag false. On success the step becomes 3 and the reply picks the next page. A
        /// password policy leads to the reset page built from that policy; no policy leads straight
        /// to a success page with the server's action message.
        /// </summary>
        protected bool AuthenticateUser(BaseFormsCommands a_pBaseFormsCommands)
        {
            Log4cplus.DEBUG_LogMessage("Enter");
            
            bool                            bSucceed        = true;
            StepFreamFromTranslation        pStepTranslation= null;
            CommunicationObjectFlow         pCom_In         = null;
            CommunicationObjectFlow         pCom_Out        = null;

            try
            {
                pStepTranslation                                                = (StepFreamFromTranslation)a_pBaseFormsCommands;

                pCom_In                                                         = new CommunicationObjectFlow();
                pCom_In.PasswordServiceJsonObject                               = new PasswordServiceMainJsonObject();
                pCom_In.PasswordServiceJsonObject.userSecurityQuestionsList     = pStepTranslation.UserVerifyFromTranslation.Questions;

                m_pICommunicationComponent.AuthenticateUser(pCom_In, ref pCom_Out);

                if (!pCom_Out.IsUserValid)
                {
                    pStepTranslation.ErrorTranslation = pCom_Out.LastError.message;
                    
                    foreach (Control pControl in m_MainForm.m_ReplaceControl.Controls)
                    {
                        if (pControl is IPasswordServicesForm)
                        {
                            ((IPasswordServicesForm)pControl).SetErrorMode(pStepTranslation, false);
                        }
                    }
                }
                else
                {
                    pStepTranslation.ProgressFromTranslation.CurrentSetp    = 3;

                    if (pCom_Out.PasswordServiceJsonObject.policy != null)
                    {
                        // The success data is cleared while the reset data is set, and the else
                        // branch does the reverse, so only one page's data is filled.
                        pStepTranslation.SuccessFromTranslation                 = null;

                        pStepTranslation.ResetPasswordFromTranslation           = new ResetPasswordFromTranslation();
                        pStepTranslation.ResetPasswordFromTranslation.RestPasswordScheme    
                                                                                = pCom_Out.PasswordServiceJsonObject.policy;

                        bSucceed                                                 = m_pTranslationManager
                                                                                    .FillRestPasswordFrom(ref pStepTranslation);

                        if (!bSucceed)
                        {
                            Log4cplus.ERROR_LogMessage(string.Format(
                                        "Error: Failed to fill rest password from"));
                        }
                        else
                        {
                            m_pPasswordServicesStepFram.LoadNextStep(pStepTranslation);
                        }
                    }
                    else
                    {
                        pStepTranslation.ResetPasswordFromTranslation    = null;
                        pStepTranslation.SuccessFromTranslation          = new SuccessFromTranslation();
                        pStepTranslation.SuccessFromTranslation.SuccessTranslation
                                                                        = pCom_Out.PasswordServiceJsonObject.actionMessage;

                        m_pPasswordServicesStepFram.LoadNextStep(pStepTranslation);
                    }
                }
            }
            catch (Exception e)
            {
                Log4cplus.ERROR_LogMessage(string.Format(
                                "Error:  Exception Occurred, System error {0}, System Description {1}",
                                Marshal.GetLastWin32Error(), e.Message));
                bSucceed = false;
            }

            Log4cplus.DEBUG_LogMessage("Leave");
            return bSucceed;
        }
        /// <summary>
        /// Sends the new password from the reset page. A refusal shows the server message on the
        /// hosted forms with the flag false and leaves the current page in place. On success the
        /// step becomes 4, the reset data is cleared, and the success page shows the server's
        /// action message.
        /// </summary>
        protected bool RestPassword(BaseFormsCommands a_pBaseFormsCommands)
        {
            Log4cplus.DEBUG_LogMessage("Enter");
            
            bool                            bSucceed        = true;
            StepFreamFromTranslation        pStepTranslation= null;
            CommunicationObjectFlow         pCom_In         = null;
            CommunicationObjectFlow         pCom_Out        = null;

            try
            {
                pStepTranslation                                            = (StepFreamFromTranslation)a_pBaseFormsCommands;

                pCom_In                                                     = new CommunicationObjectFlow();
                pCom_In.PasswordServiceJsonObject                           = new PasswordServiceMainJsonObject();
                pCom_In.PasswordServiceJsonObject.newPassword               = pStepTranslation.ResetPasswordFromTranslation.NewPassWordValue;

                m_pICommunicationComponent.RestPassword(pCom_In, ref pCom_Out);

                if (!pCom_Out.IsPasswordWasReset)
                {
                    pStepTranslation.ErrorTranslation = pCom_Out.LastError.message;
                    
                    foreach (Control pControl in m_MainForm.m_ReplaceControl.Controls)
                    {
                        if (pControl is IPasswordServicesForm)
                        {
                            ((IPasswordServicesForm)pControl).SetErrorMode(pStepTranslation, false);
                        }
                    }
                }
                else
                {
                    pStepTranslation.ProgressFromTranslation.CurrentSetp        = 4;
                    pStepTranslation.ResetPasswordFromTranslation               = null;

                    pStepTranslation.SuccessFromTranslation                     = new SuccessFromTranslation();
                    pStepTranslation.SuccessFromTranslation.SuccessTranslation
                                                                                = pCom_Out.PasswordServiceJsonObject.actionMessage;

                    m_pPasswordServicesStepFram.LoadNextStep(pStepTranslation);
                }
            }
            catch (Exception e)
            {
                Log4cplus.ERROR_LogMessage(string.Format(
                                "Error:  Exception Occurred, System error {0}, System Description {1}",
                                Marshal.GetLastWin32Error(), e.Message));
                bSucceed = false;
            }

            Log4cplus.DEBUG_LogMessage("Leave");
            return bSucceed;
        }
        
        #endregion

        #endregion

        #region Members Access

        /// <summary>
        /// Returns the manager built in Init; it is null before Init.
        /// </summary>
        public TranslationManager TranslationManager
        {
            get { return m_pTranslationManager; }
        }

        #endregion
    }
}
