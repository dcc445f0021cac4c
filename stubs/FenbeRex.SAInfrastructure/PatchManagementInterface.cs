// Part of the stand-in for the agent's infrastructure assemblies (README, "Stand-ins"): a plain
// stand-in for the third-party patch engine. It keeps its component folder beside the program,
// records a definitions update there and writes a scan result file where it is asked to.
using System;
using System.IO;
using System.Threading;
using Newtonsoft.Json;

namespace FenbeRex.SAAgentCommon.UnmanagedInterface
{
    public class PatchManagementInterface : IDisposable
    {
        private string m_szComponentDirectory;
        private string m_szRelayServerAddress;
        private int m_iRelayServerPort;
        private bool m_bDownloadFromInternet;
        private volatile bool m_bStopScan;

        public SAInfrastructure.Error.Error PreparePatchManagementUnmanagedComponent(ref string a_szComponentDirectory)
        {
            string l_szDirectory = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "PatchManagement");
            a_szComponentDirectory = l_szDirectory;
            return Call(() => Directory.CreateDirectory(l_szDirectory));
        }

        public SAInfrastructure.Error.Error CreatePatchManagementInstance(string a_szComponentDirectory, bool a_bForceSetNewServer)
        {
            return Call(() =>
            {
                if (!Directory.Exists(a_szComponentDirectory))
                {
                    throw new DirectoryNotFoundException(string.Format("No patch engine component in {0}", a_szComponentDirectory));
                }
                m_szComponentDirectory = a_szComponentDirectory;
                m_bStopScan = false;
            });
        }

        /// <summary>The agent is the engine's proxy when a relay is named and patches are not downloaded from the internet.</summary>
        public SAInfrastructure.Error.Error SetRelayServerValues(string a_szAddress, int a_iPort, bool a_bDownloadFromInternet, ref bool a_bIsGfiAgentSetToProxy)
        {
            m_szRelayServerAddress = a_szAddress;
            m_iRelayServerPort = a_iPort;
            m_bDownloadFromInternet = a_bDownloadFromInternet;
            a_bIsGfiAgentSetToProxy = !string.IsNullOrEmpty(a_szAddress) && a_iPort > 0 && !a_bDownloadFromInternet;
            return new SAInfrastructure.Error.Error();
        }

        public string DefinitionsFile { get { return Path.Combine(m_szComponentDirectory, "definitions.stamp"); } }

        public SAInfrastructure.Error.Error GFIUpdateAgentDefinition()
        {
            return Call(() => File.WriteAllText(DefinitionsFile, string.Format("{0:o} from {1}", DateTime.Now, Source())));
        }

        /// <summary>Writes the scan result (JSON) to a_szTargetResultPath; a stop before the end leaves no file.</summary>
        public SAInfrastructure.Error.Error ScanForPatch(string a_szTargetResultPath, ref string a_szAdditionalInfo)
        {
            string l_szAdditionalInfo = null;
            SAInfrastructure.Error.Error l_Error = Call(() =>
            {
                string l_szDefinitions = File.Exists(DefinitionsFile) ? File.ReadAllText(DefinitionsFile) : null;
                for (int i = 0; i < 5; i++)
                {
                    if (m_bStopScan) throw new OperationCanceledException("The scan was stopped");
                    Thread.Sleep(100);
                }
                var l_Result = new
                {
                    Machine = Environment.MachineName,
                    OperatingSystem = Environment.OSVersion.ToString(),
                    ScanTime = DateTime.Now,
                    Definitions = l_szDefinitions,
                    Source = Source(),
                    MissingPatches = new string[0]
                };
                File.WriteAllText(a_szTargetResultPath, JsonConvert.SerializeObject(l_Result, Formatting.Indented));
                if (l_szDefinitions == null) l_szAdditionalInfo = "The scan ran without updated definitions";
            });
            a_szAdditionalInfo = l_szAdditionalInfo;
            return l_Error;
        }

        public void StopScan()
        {
            m_bStopScan = true;
        }

        public void Dispose()
        {
        }

        private string Source()
        {
            return m_bDownloadFromInternet || string.IsNullOrEmpty(m_szRelayServerAddress)
                ? "internet" : string.Format("relay {0}:{1}", m_szRelayServerAddress, m_iRelayServerPort);
        }

        private static SAInfrastructure.Error.Error Call(Action a_Action)
        {
            SAInfrastructure.Error.Error l_Error = new SAInfrastructure.Error.Error();
            try
            {
                a_Action();
            }
            catch (Exception ex)
            {
                l_Error.SetError(ex);
            }
            return l_Error;
        }
    }
}
