using System;
using System.Runtime.InteropServices;

namespace TriggerBoxTestIO {
    internal class NativeMethods {
        public const int HWND_BROADCAST = 0xffff;
        // sent by a second start of the program to raise the running window
        public static readonly int WM_SHOWME = RegisterWindowMessage("WM_SHOWME");

        [DllImport("user32")]
        public static extern bool PostMessage(IntPtr hwnd, int msg, IntPtr wparam, IntPtr lparam);

        [DllImport("user32")]
        public static extern int RegisterWindowMessage(string message);
    }
}
