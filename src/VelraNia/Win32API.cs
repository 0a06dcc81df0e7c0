/*
 * The kernel32 and user32 calls the add-in makes: the event objects and the wait of the receive
 * thread, closing a message box found by its title, and loading the busy cursor from a file.
 */
using System;
using System.Runtime.InteropServices;

namespace VelraNia
{
    public static class Win32API
    {
        public const int WM_CLOSE = 0x0010;

        [DllImport("kernel32.dll")]
        public static extern IntPtr CreateEvent(IntPtr lpEventAttributes, bool bManualReset, bool bInitialState, string lpName);

        [DllImport("kernel32.dll")]
        public static extern bool SetEvent(IntPtr hEvent);

        [DllImport("kernel32.dll")]
        public static extern bool CloseHandle(IntPtr hObject);

        /// <summary>
        /// Returns the index of the signalled handle, 0x102 on timeout, 0xFFFFFFFF on failure;
        /// dwMilliseconds -1 waits without limit.
        /// </summary>
        [DllImport("kernel32.dll")]
        public static extern uint WaitForMultipleObjects(int nCount, IntPtr[] lpHandles, bool bWaitAll, int dwMilliseconds);

        [DllImport("user32.dll")]
        public static extern IntPtr FindWindow(string lpClassName, string lpWindowName);

        [DllImport("user32.dll")]
        public static extern bool PostMessage(IntPtr hWnd, int Msg, int wParam, int lParam);

        /// <summary>
        /// uType 2 = cursor; fuLoad 0x10 = from a file, 0x40 = default size when cx/cy are 0.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern IntPtr LoadImage(IntPtr hinst, string lpszName, uint uType, int cxDesired, int cyDesired, int fuLoad);
    }
}
