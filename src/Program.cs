/*
 * Entry point. It loads the agent configuration, starts logging at the configured level, and logs
 * login details and every argument. It then hands the arguments to CommandLineParse and returns
 * that parser's result as the exit code; any exception yields eInvalidCommandArguments.
 */
using System;
using System.Collections.Generic;
using System.Runtime;
using System.Windows.Forms;
using System.Runtime.InteropServices;

using FenbeRex.SAInfrastructure.AgentConfiguration;
using FenbeRex.SAInfrastructure.UnmanagedInterface;


using FenbeRex.SAAgentCommon;


namespace FenbeRex.SessionUtilities
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static Int32 Main(String[] Args)
        {
            Int32 l_ExitCode = 0;

            String l_szLogMessage = null;

            try
            {
                // The configuration is loaded before the logger, because the log level is read
                // from it.
                AgentConfig l_AgentConfig = CSingleton<AgentConfig>.CreateInstance();

                l_AgentConfig.LoadConf();

                Log4cplus.InitLogger();

                Log4cplus.SetLogLevel (l_AgentConfig.m_AgentCommunication.m_oAgentSettingsConfig.LogLevel);

                
                Log4cplus.DEBUG_LogMessage("Enter");
                
                //build login

                ManagedToolLib l_ManagedToolLib = new ManagedToolLib();

                l_ManagedToolLib.BuildLogInInformationforLog(ref l_szLogMessage);

                // Example: for the arguments "a" and "b", the message gets "Input arguments List:
                // 2", followed by "argument index 0 : a" and "argument index 1 : b".
                l_szLogMessage += String.Format("\nInput arguments List: {0}\n", Args.Length);
                // log the arguments
                for (Int32 i = 0; i < Args.Length; i++)
                {
                    String l_szArgument = Args[i];

                    l_szLogMessage += String.Format("argument index {0} : {1}\n", i, l_szArgument);
                }

                Log4cplus.INFO_LogMessage(l_szLogMessage);

                CommandLineParse l_CommandLineParse = new CommandLineParse(Args);

                // The parser's result becomes the process exit code.
                l_ExitCode = (Int32)l_CommandLineParse.ParseCommandLine();
            }
            catch ( Exception ex)
            {
                Log4cplus.ERROR_LogMessage(String.Format("Exception: Occurred error Code {0}, System Description {1},\r\n {2})",
                                                            Marshal.GetLastWin32Error(), ex.Message, ex.StackTrace));

                // Any exception, including one from loading the configuration or parsing, turns
                // into this exit code.
                l_ExitCode = (Int32)eExitCodes.eInvalidCommandArguments;
            }

            Log4cplus.DEBUG_LogMessage("Exit");

            return l_ExitCode;
        }



    }
}
