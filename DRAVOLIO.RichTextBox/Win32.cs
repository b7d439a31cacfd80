/*
 * P/Invoke declarations for user32 functions and the message numbers sent through SendMessage.
 */
using System;
using System.Runtime.InteropServices;

namespace DRAVOLIO.RichTextBox
{
    /// <summary>
    /// The user32 calls and messages the editor and LEMAS use.
    /// </summary>
    public class Win32
    {
        /// <summary>
        /// Passing a window handle stops that window painting until the call is repeated with
        /// IntPtr.Zero.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern bool LockWindowUpdate(IntPtr hWndLock);

        /// <summary>
        /// lParam is a pointer so that EM_GETSCROLLPOS and EM_SETSCROLLPOS can pass a POINT.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern int SendMessage(IntPtr hWnd, int msg, int wParam, IntPtr lParam);

        [DllImport("user32.dll")]
        public static extern bool IsIconic(IntPtr hWnd);

        [DllImport("user32.dll")]
        public static extern bool ShowWindowAsync(IntPtr hWnd, int nCmdShow);

        [DllImport("user32.dll")]
        public static extern bool SetForegroundWindow(IntPtr hWnd);

        /// <summary>
        /// Sequential layout keeps x then y as two 32-bit ints, the layout the scroll messages read
        /// and write.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct POINT
        {
            public int x;
            public int y;
        }

        public enum Msgs
        {
            WM_PAINT = 0x000F,
            WM_KEYDOWN = 0x0100,
            WM_KEYUP = 0x0101,
            WM_CHAR = 0x0102,
            EM_GETSCROLLPOS = 0x04DD,
            EM_SETSCROLLPOS = 0x04DE
        }
    }
}
