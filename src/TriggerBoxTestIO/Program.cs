/*
 * Starts MainForm as the only running copy: a named mutex taken without waiting marks that copy,
 * and a later start broadcasts WM_SHOWME and quits.
 */
using System;
using System.Threading;
using System.Windows.Forms;

namespace TriggerBoxTestIO {
    static class Program {
        [STAThread]
        static void Main() {
            // one instance: a second start raises the running window and ends
            using (Mutex mutex = new Mutex(false, "TriggerBoxTestIO")) {
                if (!mutex.WaitOne(0, false)) {
                    NativeMethods.PostMessage((IntPtr)NativeMethods.HWND_BROADCAST, NativeMethods.WM_SHOWME, IntPtr.Zero, IntPtr.Zero);
                    return;
                }
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
                Application.Run(new MainForm());
                // Run returns only once the form closes, so the mutex is held for the form's whole
                // life.
                mutex.ReleaseMutex();
            }
        }
    }
}
