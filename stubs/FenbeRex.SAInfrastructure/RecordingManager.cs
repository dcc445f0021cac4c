// Part of the stand-in for the agent's infrastructure assemblies (README, "Stand-ins"): a plain
// stand-in for the screen recorder and the upload server. Start captures the primary screen into
// the file as a Motion-JPEG stream until Stop; UploadFile copies the file in chunks into the
// upload folder of the agent configuration (handler HotKeyEventHandler, property UploadFolder),
// under the server session id.
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using FenbeRex.SAAgentCommon;
using FenbeRex.SAInfrastructure.AgentConfiguration;
using FenbeRex.SAInfrastructure.TransactionFileHelper;

namespace FenbeRex.SAInfrastructure.TransactionFileHelper
{
    public delegate void UploadProgressDelegate(double a_ProgressPercent);
}

namespace FenbeRex.SAInfrastructure.UnmanagedInterface
{
    public class RecordingManager
    {
        private volatile bool m_bStop;
        private Thread m_Worker;

        public Error.Error Start(string a_szVideoFile, string a_szEncodedName, int a_iBitrate, Action a_OnStopped)
        {
            Error.Error l_Error = new Error.Error();
            m_bStop = false;
            m_Worker = new Thread(() =>
            {
                try
                {
                    Rectangle l_Bounds = Screen.PrimaryScreen.Bounds;
                    using (FileStream l_File = File.Create(a_szVideoFile))
                    using (Bitmap l_Frame = new Bitmap(l_Bounds.Width, l_Bounds.Height))
                    using (Graphics l_Graphics = Graphics.FromImage(l_Frame))
                    {
                        while (!m_bStop)
                        {
                            l_Graphics.CopyFromScreen(l_Bounds.Location, Point.Empty, l_Bounds.Size);
                            l_Frame.Save(l_File, ImageFormat.Jpeg);
                            Thread.Sleep(200);
                        }
                    }
                }
                catch (Exception ex)
                {
                    Log4cplus.ERROR_LogMessage(string.Format("Recording to {0} failed: {1}", a_szVideoFile, ex.Message));
                }
                try
                {
                    if (a_OnStopped != null) a_OnStopped();
                }
                catch (Exception ex)
                {
                    // Mono destroys a closed dialog's handle, so a recording stopped by closing
                    // the form has nothing left to call back on.
                    Log4cplus.ERROR_LogMessage(string.Format("The stop callback for {0} failed: {1}", a_szVideoFile, ex.Message));
                }
            });
            m_Worker.IsBackground = true;
            m_Worker.Start();
            return l_Error;
        }

        public Error.Error Stop()
        {
            m_bStop = true;
            return new Error.Error();
        }

        public Error.Error UploadFile(string a_szVideoFile, string a_szServerSessionID, UploadProgressDelegate a_Progress)
        {
            Error.Error l_Error = new Error.Error();
            m_bStop = false;
            try
            {
                string l_szFolder = "Uploads";
                ConfigurationHelper.GetPropertiesValue(CSingleton<AgentConfig>.CreateInstance(), "HotKeyEventHandler", "UploadFolder", ref l_szFolder);
                l_szFolder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, l_szFolder, a_szServerSessionID ?? "");
                Directory.CreateDirectory(l_szFolder);
                using (FileStream l_In = File.OpenRead(a_szVideoFile))
                using (FileStream l_Out = File.Create(Path.Combine(l_szFolder, Path.GetFileName(a_szVideoFile))))
                {
                    byte[] l_Chunk = new byte[64 * 1024];
                    int l_iRead;
                    while (!m_bStop && (l_iRead = l_In.Read(l_Chunk, 0, l_Chunk.Length)) > 0)
                    {
                        l_Out.Write(l_Chunk, 0, l_iRead);
                        if (a_Progress != null) a_Progress(l_In.Length == 0 ? 100 : 100.0 * l_In.Position / l_In.Length);
                    }
                }
                if (m_bStop) l_Error.SetError(0, "The upload was stopped");
            }
            catch (Exception ex)
            {
                l_Error.SetError(ex);
            }
            return l_Error;
        }
    }
}
