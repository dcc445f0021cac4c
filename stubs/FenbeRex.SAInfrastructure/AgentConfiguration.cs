// Part of the stand-in for the agent's infrastructure assemblies (README, "Stand-ins").
using System;
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;

namespace FenbeRex.SAInfrastructure.AgentConfiguration
{
    /// <summary>The agent configuration, read from AgentConfig.json beside the running program.</summary>
    public class AgentConfig
    {
        public AgentCommunicationConfig m_AgentCommunication { get; set; } = new AgentCommunicationConfig();

        public List<HandlerConfig> Handlers { get; set; } = new List<HandlerConfig>();

        public static string ConfigFilePath
        {
            get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "AgentConfig.json"); }
        }

        public Error.Error LoadConf()
        {
            Error.Error l_Error = new Error.Error();
            try
            {
                JsonConvert.PopulateObject(File.ReadAllText(ConfigFilePath), this,
                    new JsonSerializerSettings { ObjectCreationHandling = ObjectCreationHandling.Replace });
            }
            catch (Exception ex)
            {
                l_Error.SetError(ex);
            }
            return l_Error;
        }
    }

    public class AgentCommunicationConfig
    {
        public AgentSettingsConfig m_oAgentSettingsConfig { get; set; } = new AgentSettingsConfig();
    }

    public class AgentSettingsConfig
    {
        public string LogLevel { get; set; } = "INFO";
    }

    public class HandlerConfig
    {
        public string Name { get; set; }

        public List<HandlerProperty> HandlerPropertyList { get; set; } = new List<HandlerProperty>();
    }

    public class HandlerProperty
    {
        public string Name { get; set; }

        public string value { get; set; }
    }

    public static class ConfigurationHelper
    {
        /// <summary>Finds a handler's property, both names matched without regard to case.</summary>
        public static Error.Error GetPropertiesValue(AgentConfig a_Config, string a_szHandlerName, string a_szPropertyName, ref string a_szValue)
        {
            Error.Error l_Error = new Error.Error();
            foreach (HandlerConfig l_Handler in a_Config.Handlers)
            {
                if (!string.Equals(l_Handler.Name, a_szHandlerName, StringComparison.OrdinalIgnoreCase)) continue;
                foreach (HandlerProperty l_Property in l_Handler.HandlerPropertyList)
                {
                    if (string.Equals(l_Property.Name, a_szPropertyName, StringComparison.OrdinalIgnoreCase))
                    {
                        a_szValue = l_Property.value;
                        return l_Error;
                    }
                }
            }
            l_Error.SetError(0, string.Format("No property {0} of handler {1} in the agent configuration", a_szPropertyName, a_szHandlerName));
            return l_Error;
        }
    }
}
