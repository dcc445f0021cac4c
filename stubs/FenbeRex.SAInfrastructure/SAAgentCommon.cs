// Part of the stand-in for the agent's infrastructure assemblies (README, "Stand-ins").
using System;
using System.Diagnostics;
using System.Text;
using Newtonsoft.Json;

namespace FenbeRex.SAAgentCommon
{
    /// <summary>One shared instance of T per process.</summary>
    public static class CSingleton<T> where T : class, new()
    {
        private static readonly Lazy<T> s_Instance = new Lazy<T>(() => new T());

        public static T CreateInstance()
        {
            return s_Instance.Value;
        }
    }

    public class ManagedToolLib
    {
        /// <summary>Starts a log message with who and where this process runs.</summary>
        public void BuildLogInInformationforLog(ref string a_szLogMessage)
        {
            Process l_Process = Process.GetCurrentProcess();
            a_szLogMessage += string.Format("User: {0}\\{1}, Machine: {2}, Process: {3} ({4}), Session: {5}",
                Environment.UserDomainName, Environment.UserName, Environment.MachineName,
                l_Process.ProcessName, l_Process.Id, l_Process.SessionId);
        }

        /// <summary>Turns the line breaks written as "\n" or "&lt;br&gt;" in a server text into real ones.</summary>
        public static void BreakLinesInString(string a_szIn, ref string a_szOut)
        {
            a_szOut = a_szIn == null ? null : a_szIn.Replace("\\n", Environment.NewLine).Replace("<br>", Environment.NewLine);
        }

        /// <summary>Reads UTF-8 JSON into an object of a_ConcreteType.</summary>
        public static SAInfrastructure.Error.Error DeSerializeByteArrayToObject<T>(byte[] a_Buffer, Type a_ConcreteType, ref T a_Object)
        {
            SAInfrastructure.Error.Error l_Error = new SAInfrastructure.Error.Error();
            try
            {
                a_Object = (T)JsonConvert.DeserializeObject(Encoding.UTF8.GetString(a_Buffer), a_ConcreteType);
            }
            catch (Exception ex)
            {
                l_Error.SetError(ex);
            }
            return l_Error;
        }

        /// <summary>Writes an object as UTF-8 JSON, with the fields of its runtime type.</summary>
        public static SAInfrastructure.Error.Error SerializeObjectToByteArray<T>(ref byte[] a_Buffer, T a_Object, Type a_RuntimeType)
        {
            SAInfrastructure.Error.Error l_Error = new SAInfrastructure.Error.Error();
            try
            {
                a_Buffer = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(a_Object, a_RuntimeType, null));
            }
            catch (Exception ex)
            {
                l_Error.SetError(ex);
            }
            return l_Error;
        }
    }
}
