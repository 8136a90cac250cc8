using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

// The tests share one registry and one display: they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace TriggerBoxTestIO.Tests {
    // Mono's registry in a temporary folder, set before the first registry call
    static class TestRegistry {
        public static readonly string Folder = Path.Combine(Path.GetTempPath(), "TriggerBoxTestIO.Tests");

        static TestRegistry() {
            if (Directory.Exists(Folder))
                Directory.Delete(Folder, true);
            Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", Folder);
        }

        public static RegistryKey Create(string name) {
            return Registry.LocalMachine.CreateSubKey(name);
        }

        public static void Delete(string name) {
            Registry.LocalMachine.DeleteSubKeyTree(name, false);
        }

        public static bool Until(Func<bool> condition, int ms = 5000) {
            Stopwatch clock = Stopwatch.StartNew();
            while (!condition()) {
                if (clock.ElapsedMilliseconds > ms)
                    return false;
                Thread.Sleep(20);
            }
            return true;
        }
    }

    // MainForm run on a UI thread of its own, as Program runs it
    class FormHost : IDisposable {
        public MainForm Form;
        private Thread m_Thread;

        public FormHost() {
            Assert.NotNull(TestRegistry.Folder);
            ManualResetEvent shown = new ManualResetEvent(false);
            m_Thread = new Thread(() => {
                Form = new MainForm();
                Form.Shown += (s, e) => shown.Set();
                Application.Run(Form);
            });
            m_Thread.SetApartmentState(ApartmentState.STA);
            m_Thread.Start();
            Assert.True(shown.WaitOne(20000), "MainForm shown");
        }

        // a control or field of MainForm, read on its thread
        public T Get<T>(string name) {
            return (T)Form.Invoke(new Func<object>(() => typeof(MainForm).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Form)));
        }

        public void On(Action action) {
            Form.Invoke(action);
        }

        public void Dispose() {
            if (m_Thread.IsAlive)
                Form.Invoke(new Action(Form.Close));
            m_Thread.Join(10000);
        }
    }
}
