using System;
using System.Collections.Generic;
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

        // what is printed to standard output while run runs
        public static string Printed(Action<StringWriter> run) {
            TextWriter console = Console.Out;
            StringWriter output = new StringWriter();
            Console.SetOut(output);
            try {
                run(output);
            }
            finally {
                Console.SetOut(console);
            }
            return output.ToString();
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

        // lpt: the lpt option, as the command line gives it
        public FormHost(string lpt = null) {
            Assert.NotNull(TestRegistry.Folder);    // the test registry is set before MainForm searches
            ManualResetEvent shown = new ManualResetEvent(false);
            m_Thread = new Thread(() => {
                Form = new MainForm();
                if (lpt != null)
                    Field("m_LPT_Option").SetValue(Form, lpt);
                Form.Shown += (s, e) => shown.Set();
                Application.Run(Form);
            });
            m_Thread.SetApartmentState(ApartmentState.STA);
            m_Thread.Start();
            Assert.True(shown.WaitOne(20000), "MainForm shown");
        }

        // a control or field of MainForm, read on its thread
        public T Get<T>(string name) {
            return (T)Form.Invoke(new Func<object>(() => Field(name).GetValue(Form)));
        }

        static FieldInfo Field(string name) {
            return typeof(MainForm).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance);
        }

        public T On<T>(Func<T> read) {
            return (T)Form.Invoke(read);
        }

        public void On(Action action) {
            Form.Invoke(action);
        }

        // a click on an Out check box, as the user makes it
        public void Click(CheckBox check) {
            On(() => typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(check, new object[] { EventArgs.Empty }));
        }

        public string State {
            get { return On(() => Get<Label>("labelConnectionState").Text); }
        }

        public void Dispose() {
            if (m_Thread.IsAlive)
                Form.Invoke(new Action(Form.Close));
            m_Thread.Join(10000);
        }
    }

    // the box stand-in, run with mono as a user runs it
    class Box : IDisposable {
        public string Path;
        private List<byte> m_Received = new List<byte>();     // each byte the program wrote
        private Process m_Process;

        public Box(string variant, string options = "") {
            string exe = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "TriggerBoxDevice.exe");
            ProcessStartInfo start = new ProcessStartInfo("mono", exe + " " + variant + " " + options) {
                UseShellExecute = false, RedirectStandardInput = true, RedirectStandardOutput = true
            };
            start.EnvironmentVariables["MONO_REGISTRY_PATH"] = TestRegistry.Folder;
            m_Process = Process.Start(start);
            m_Process.OutputDataReceived += (s, e) => {
                if (e.Data != null && e.Data.StartsWith("out "))
                    lock (m_Received)
                        m_Received.Add(Convert.ToByte(e.Data.Substring(6, 2), 16));
                else if (e.Data != null && e.Data.Contains(" on "))
                    Path = e.Data.Substring(e.Data.IndexOf(" on ") + 4);
            };
            m_Process.BeginOutputReadLine();
            Assert.True(TestRegistry.Until(() => Path != null), "box started");
        }

        public byte[] Bytes {
            get { lock (m_Received) return m_Received.ToArray(); }
        }

        public void Send(string line) {
            m_Process.StandardInput.WriteLine(line);
        }

        public void Dispose() {
            if (!m_Process.HasExited) {
                Send("quit");
                m_Process.WaitForExit(10000);
            }
        }
    }
}
