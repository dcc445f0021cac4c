// Part of the stand-in for the agent's infrastructure assemblies (README, "Stand-ins").
// Pipes on this OS carry bytes only, so every message travels as a frame: its length as four
// little-endian bytes, then the bytes.
using System;
using System.IO;
using System.IO.Pipes;
using System.Text;
using System.Threading;
using Newtonsoft.Json;

namespace FenbeRex.SAInfrastructure.UnmanagedInterface
{
    public static class PipeFrames
    {
        public static void Write(Stream a_Stream, byte[] a_Data)
        {
            byte[] l_Frame = new byte[4 + a_Data.Length];
            BitConverter.GetBytes(a_Data.Length).CopyTo(l_Frame, 0);
            a_Data.CopyTo(l_Frame, 4);
            a_Stream.Write(l_Frame, 0, l_Frame.Length);
            a_Stream.Flush();
        }

        /// <summary>The next message, or null when the other side has closed the pipe.</summary>
        public static byte[] Read(Stream a_Stream)
        {
            byte[] l_Length = ReadExactly(a_Stream, 4);
            return l_Length == null ? null : ReadExactly(a_Stream, BitConverter.ToInt32(l_Length, 0));
        }

        private static byte[] ReadExactly(Stream a_Stream, int a_iCount)
        {
            byte[] l_Buffer = new byte[a_iCount];
            for (int l_iRead = 0, l_iNow; l_iRead < a_iCount; l_iRead += l_iNow)
            {
                l_iNow = a_Stream.Read(l_Buffer, l_iRead, a_iCount - l_iRead);
                if (l_iNow <= 0) return null;
            }
            return l_Buffer;
        }
    }
}

namespace FenbeRex.SAInfrastructure.UnmanagedInterface.NamePipeDataObject
{
    public class BaseNamePipeDataObject
    {
        public string CurrentStatus { get; set; }
    }

    /// <summary>The agent's patch-management request, and with ResultData the answer.</summary>
    public class PatchManagementNamePipeDataObject : BaseNamePipeDataObject
    {
        public string PatchManagementRelayServerAddress { get; set; }
        public int PatchManagementRelayServerPort { get; set; }
        public bool DownloadPatchesFromInternet { get; set; }
        public bool RunPatchManagementUpdateDefinitions { get; set; }
        public bool RunPatchManagementScanMissingPatches { get; set; }
        public string TargetScanResultPath { get; set; }
        public PatchManagementNamePipeResultData ResultData { get; set; }
    }

    public class PatchManagementNamePipeResultData
    {
        public string ErrorDescription { get; set; }
        public bool IsPatchManagementUpdateDefinitionsSucceeded { get; set; }
        public bool IsPatchManagementScanMissingPatchesSucceeded { get; set; }
        public bool IsGfiAgentSetToProxy { get; set; }
    }

    /// <summary>A pipe server exchanging whole data objects as JSON, read as the type given to Init.</summary>
    public class NamePipeCommunicationWrapper : IDisposable
    {
        private string m_szPipeName;
        private Type m_ObjectDataType;
        private NamedPipeServerStream m_Pipe;
        private readonly object m_WriteLock = new object();

        public Error.Error Init(string a_szPipeName, Type a_ObjectDataType)
        {
            m_szPipeName = a_szPipeName;
            m_ObjectDataType = a_ObjectDataType;
            return new Error.Error();
        }

        public Error.Error CreatePipeServer()
        {
            Error.Error l_Error = new Error.Error();
            try
            {
                m_Pipe = new NamedPipeServerStream(m_szPipeName, PipeDirection.InOut, 1, PipeTransmissionMode.Byte, PipeOptions.Asynchronous);
            }
            catch (Exception ex)
            {
                l_Error.SetError(ex);
            }
            return l_Error;
        }

        /// <summary>Waits for the agent to connect if it has not, then for its next message.</summary>
        public Error.Error ReceiveMessage(ref BaseNamePipeDataObject a_Message)
        {
            Error.Error l_Error = new Error.Error();
            try
            {
                if (!m_Pipe.IsConnected) m_Pipe.WaitForConnection();
                byte[] l_Data = PipeFrames.Read(m_Pipe);
                if (l_Data == null)
                {
                    l_Error.SetError(0, string.Format("The pipe {0} was closed by the other side", m_szPipeName));
                }
                else
                {
                    a_Message = (BaseNamePipeDataObject)JsonConvert.DeserializeObject(Encoding.UTF8.GetString(l_Data), m_ObjectDataType);
                }
            }
            catch (Exception ex)
            {
                l_Error.SetError(ex);
            }
            return l_Error;
        }

        public Error.Error BroadcastMessage(BaseNamePipeDataObject a_Message)
        {
            Error.Error l_Error = new Error.Error();
            try
            {
                lock (m_WriteLock)
                {
                    PipeFrames.Write(m_Pipe, Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(a_Message)));
                }
            }
            catch (Exception ex)
            {
                l_Error.SetError(ex);
            }
            return l_Error;
        }

        public void Dispose()
        {
            if (m_Pipe != null) m_Pipe.Dispose();
            m_Pipe = null;
        }
    }
}

namespace FenbeRex.SAInfrastructure.UnmanagedInterface.NamePipeAsynchronousWrapper
{
    public delegate void BufferReceivedDelegate(byte[] a_Buffer);

    /// <summary>
    /// A pipe server whose messages are read on a thread of their own; each raises
    /// OnBufferReceivedEvent, and an empty buffer tells that the agent closed the pipe.
    /// </summary>
    public class NamePipeAsynchronousWrapper
    {
        private NamedPipeServerStream m_Pipe;
        private readonly object m_WriteLock = new object();

        public event BufferReceivedDelegate OnBufferReceivedEvent;

        public Error.Error Init(string a_szPipeName)
        {
            Error.Error l_Error = new Error.Error();
            try
            {
                m_Pipe = new NamedPipeServerStream(a_szPipeName, PipeDirection.InOut, 1, PipeTransmissionMode.Byte, PipeOptions.Asynchronous);
            }
            catch (Exception ex)
            {
                l_Error.SetError(ex);
            }
            return l_Error;
        }

        public bool WaitForConnection()
        {
            m_Pipe.WaitForConnection();
            return m_Pipe.IsConnected;
        }

        public void StartReadFromPipe()
        {
            Thread l_Reader = new Thread(() =>
            {
                byte[] l_Buffer;
                do
                {
                    try
                    {
                        l_Buffer = PipeFrames.Read(m_Pipe);
                    }
                    catch (IOException)
                    {
                        l_Buffer = null;
                    }
                    BufferReceivedDelegate l_Handler = OnBufferReceivedEvent;
                    if (l_Handler != null) l_Handler(l_Buffer ?? new byte[0]);
                } while (l_Buffer != null && l_Buffer.Length > 0);
            });
            l_Reader.IsBackground = true;
            l_Reader.Start();
        }

        public Error.Error WriteBuffer(byte[] a_Data)
        {
            Error.Error l_Error = new Error.Error();
            try
            {
                lock (m_WriteLock)
                {
                    PipeFrames.Write(m_Pipe, a_Data);
                }
            }
            catch (Exception ex)
            {
                l_Error.SetError(ex);
            }
            return l_Error;
        }
    }
}
