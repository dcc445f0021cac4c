// Part of the stand-in for the agent's infrastructure assemblies (README, "Stand-ins").
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.IO.Pipes;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace FenbeRex.SAInfrastructure.UnmanagedInterface
{
    /// <summary>
    /// The calls the program makes into the operating system: on this OS libraries are loaded with
    /// dlopen/dlsym/dlclose, and a window is placed through the Form behind its handle.
    /// </summary>
    public static class ExternCalls
    {
        private const int RTLD_NOW = 2;

        [DllImport("libdl.so.2")] private static extern IntPtr dlopen(string a_szFile, int a_iMode);
        [DllImport("libdl.so.2")] private static extern IntPtr dlsym(IntPtr a_hLibrary, string a_szName);
        [DllImport("libdl.so.2")] private static extern int dlclose(IntPtr a_hLibrary);
        [DllImport("libdl.so.2")] private static extern IntPtr dlerror();

        [ThreadStatic] private static string s_szLastError;

        // Mono binds a P/Invoke on its first call through the loader, which clears the loader's error:
        // dlerror is bound here, before any failure it must report.
        static ExternCalls()
        {
            dlerror();
        }

        public static IntPtr LoadLibrary(string a_szFileName)
        {
            return Remember(dlopen(a_szFileName, RTLD_NOW));
        }

        public static IntPtr GetProcAddress(IntPtr a_hLibrary, string a_szProcName)
        {
            return Remember(dlsym(a_hLibrary, a_szProcName));
        }

        public static bool FreeLibrary(IntPtr a_hLibrary)
        {
            return a_hLibrary != IntPtr.Zero && dlclose(a_hLibrary) == 0;
        }

        /// <summary>The loader's text for the last failed LoadLibrary or GetProcAddress of this thread.</summary>
        public static string GetLastError()
        {
            return s_szLastError;
        }

        private static IntPtr Remember(IntPtr a_hResult)
        {
            if (a_hResult == IntPtr.Zero)
            {
                s_szLastError = Marshal.PtrToStringAnsi(dlerror());
            }
            return a_hResult;
        }

        private static readonly IntPtr HWND_TOPMOST = new IntPtr(-1);
        private const uint SWP_NOSIZE = 0x0001;
        private const uint SWP_NOMOVE = 0x0002;

        public static bool SetWindowPos(IntPtr a_hWnd, IntPtr a_hWndInsertAfter, int a_iX, int a_iY, int a_iCx, int a_iCy, uint a_uFlags)
        {
            Form l_Form = Control.FromHandle(a_hWnd) as Form;
            if (l_Form == null) return false;
            l_Form.TopMost = a_hWndInsertAfter == HWND_TOPMOST;
            if ((a_uFlags & SWP_NOMOVE) == 0) l_Form.Location = new Point(a_iX, a_iY);
            if ((a_uFlags & SWP_NOSIZE) == 0) l_Form.Size = new Size(a_iCx, a_iCy);
            return true;
        }
    }

    /// <summary>
    /// A server pipe per handle: CreateNamePipeUnmanagedObject hands out the handle, CreatePipe
    /// opens the pipe under it, ReleaseResources closes it.
    /// </summary>
    public class UnmanagedNamePipeUtility
    {
        private readonly Dictionary<IntPtr, NamedPipeServerStream> m_Pipes = new Dictionary<IntPtr, NamedPipeServerStream>();
        private int m_iNextHandle;

        public Error.Error Init()
        {
            return new Error.Error();
        }

        public Error.Error CreateNamePipeUnmanagedObject(ref IntPtr a_hPipe)
        {
            lock (m_Pipes)
            {
                a_hPipe = new IntPtr(++m_iNextHandle);
                m_Pipes[a_hPipe] = null;
            }
            return new Error.Error();
        }

        public Error.Error CreatePipe(IntPtr a_hPipe, string a_szPipeName, bool a_bAsynchronous)
        {
            return Call(() =>
            {
                m_Pipes[a_hPipe] = new NamedPipeServerStream(a_szPipeName, PipeDirection.InOut, 1, PipeTransmissionMode.Byte,
                    a_bAsynchronous ? PipeOptions.Asynchronous : PipeOptions.None);
            });
        }

        public Error.Error WaitForConnection(IntPtr a_hPipe)
        {
            return Call(() => m_Pipes[a_hPipe].WaitForConnection());
        }

        public Error.Error WriteMessageToPipe(IntPtr a_hPipe, byte[] a_Data)
        {
            return Call(() =>
            {
                m_Pipes[a_hPipe].Write(a_Data, 0, a_Data.Length);
                m_Pipes[a_hPipe].Flush();
            });
        }

        public void ReleaseResources(IntPtr a_hPipe)
        {
            lock (m_Pipes)
            {
                NamedPipeServerStream l_Pipe;
                if (m_Pipes.TryGetValue(a_hPipe, out l_Pipe) && l_Pipe != null)
                {
                    l_Pipe.Dispose();
                }
                m_Pipes.Remove(a_hPipe);
            }
        }

        private static Error.Error Call(Action a_Action)
        {
            Error.Error l_Error = new Error.Error();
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

    /// <summary>
    /// Stand-in for the session manager's lock state: this OS has none to ask, so the state is the
    /// setting FENBEREX_SCREEN_LOCKED of the environment ("1" or "true": locked).
    /// </summary>
    public class ScreenLockedWrapper : IDisposable
    {
        public Error.Error Init()
        {
            return new Error.Error();
        }

        public Error.Error IsScreenLocked(uint a_uSessionId, ref bool a_bIsLocked)
        {
            string l_szSetting = Environment.GetEnvironmentVariable("FENBEREX_SCREEN_LOCKED") ?? "";
            a_bIsLocked = l_szSetting == "1" || l_szSetting.Equals("true", StringComparison.OrdinalIgnoreCase);
            return new Error.Error();
        }

        public void Dispose()
        {
        }
    }

    /// <summary>
    /// Writes a shortcut file in the Internet Shortcut format: [InternetShortcut] with the target
    /// (the connection string), the icon, the hot key and the refresh flag.
    /// </summary>
    public class CreateShortcutUtility : IDisposable
    {
        public Error.Error Init()
        {
            return new Error.Error();
        }

        /// <summary>The file is a_szLinkPath inside the menu folder and its sub-menu node; an empty menu leaves the link path as given.</summary>
        public Error.Error InvokeCreateShortcut(string a_szLinkPath, string a_szMenuPath, string a_szSubMenuNode, string a_szConnectionString,
            string a_szIconRelativePath, int a_iHotkey, int a_iRefreshIcons)
        {
            Error.Error l_Error = new Error.Error();
            try
            {
                string l_szFile = string.IsNullOrEmpty(a_szMenuPath) ? a_szLinkPath : Path.Combine(a_szMenuPath, a_szSubMenuNode, a_szLinkPath);
                string l_szFolder = Path.GetDirectoryName(Path.GetFullPath(l_szFile));
                Directory.CreateDirectory(l_szFolder);
                File.WriteAllText(l_szFile, string.Format("[InternetShortcut]\r\nURL={0}\r\nIconFile={1}\r\nIconIndex=0\r\nHotKey={2}\r\nRefreshIcons={3}\r\n",
                    a_szConnectionString, Path.Combine(AppDomain.CurrentDomain.BaseDirectory, a_szIconRelativePath), a_iHotkey, a_iRefreshIcons));
            }
            catch (Exception ex)
            {
                l_Error.SetError(ex);
            }
            return l_Error;
        }

        public void Dispose()
        {
        }
    }
}
