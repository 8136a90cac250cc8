// Stand-in for the MicroLibrary timer: a timer on a thread of its own that raises
// MicroTimerElapsed on that thread each Interval (in microseconds).
using System;
using System.Diagnostics;
using System.Threading;

namespace MicroLibrary {
    public class MicroTimerEventArgs : EventArgs {
    }

    public class MicroTimer {
        private Thread m_Thread;
        private ManualResetEvent m_Stop = new ManualResetEvent(false);

        public event EventHandler<MicroTimerEventArgs> MicroTimerElapsed;

        public long Interval { get; set; }      // microseconds

        public bool Enabled {
            get { return m_Thread != null && m_Thread.IsAlive; }
        }

        public void Start() {
            if (Enabled)
                return;
            m_Stop.Reset();
            long interval = Interval;
            m_Thread = new Thread(() => Run(interval)) { IsBackground = true, Priority = ThreadPriority.Highest };
            m_Thread.Start();
        }

        // true when the timer thread ended within timeoutMs
        public bool StopAndWait(int timeoutMs) {
            m_Stop.Set();
            return m_Thread == null || m_Thread == Thread.CurrentThread || m_Thread.Join(timeoutMs);
        }

        public void Abort() {
            m_Stop.Set();
            if (m_Thread != null)
                m_Thread.Abort();
        }

        private void Run(long interval) {
            Stopwatch clock = Stopwatch.StartNew();
            for (long tick = 1; ; tick++) {
                // each tick is due at a whole multiple of the interval from the start
                long wait = (tick * interval - clock.ElapsedTicks * 1000000 / Stopwatch.Frequency) / 1000;
                if (m_Stop.WaitOne((int)Math.Max(wait, 0)))
                    return;
                EventHandler<MicroTimerEventArgs> elapsed = MicroTimerElapsed;
                if (elapsed != null)
                    elapsed(this, new MicroTimerEventArgs());
            }
        }
    }
}
