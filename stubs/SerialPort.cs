// Stand-in for System.IO.Ports.SerialPort under Mono, whose SerialPort throws on
// ReceivedBytesThreshold and never raises DataReceived. It opens the port name as a tty path and
// raises DataReceived on a reader thread of its own once ReceivedBytesThreshold bytes wait. Once
// the other end is gone, Write and BytesToRead throw.
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Threading;

namespace System.IO.Ports {
    public delegate void SerialDataReceivedEventHandler(object sender, SerialDataReceivedEventArgs e);

    /// <summary>
    /// These args carry no EventType, unlike .NET's, which tells Chars from Eof.
    /// </summary>
    public class SerialDataReceivedEventArgs : EventArgs {
    }

    /// <summary>
    /// Not IDisposable here, unlike .NET's SerialPort, so it can't be used in a using block.
    /// </summary>
    public class SerialPort {
        private int m_Fd = -1;
        private bool m_Closing;
        private bool m_Gone;                        // a read or write failed: the other end is gone
        private Thread m_Reader;
        private Queue<byte> m_Received = new Queue<byte>();

        public event SerialDataReceivedEventHandler DataReceived;

        public SerialPort(string portName) {
            PortName = portName;
        }

        // a pseudo-terminal has no line settings: these are kept only
        public string PortName { get; set; }
        /// <summary>
        /// BaudRate and DataBits start at zero and take any value here, where .NET starts them at
        /// 9600 and 8 and rejects values out of range.
        /// </summary>
        public int BaudRate { get; set; }
        public int DataBits { get; set; }
        public StopBits StopBits { get; set; }
        public Parity Parity { get; set; }
        public Handshake Handshake { get; set; }
        public int ReadTimeout { get; set; } = -1;
        public int WriteTimeout { get; set; }
        public int ReceivedBytesThreshold { get; set; } = 1;

        public int BytesToRead {
            get {
                Usable();
                lock (m_Received)
                    return m_Received.Count;
            }
        }

        public void Open() {
            // A second Open here starts a second reader, where .NET throws
            // InvalidOperationException on a port already open.
            m_Fd = open(PortName, O_RDWR | O_NOCTTY);
            if (m_Fd < 0)
                throw new IOException("Cannot open " + PortName);
            m_Reader = new Thread(ReadPort) { IsBackground = true };
            m_Reader.Start();
        }

        public void Close() {
            m_Closing = true;
            // the reader thread polls no more once it sees m_Closing
            if (m_Reader != null && m_Reader != Thread.CurrentThread)
                m_Reader.Join();
            if (m_Fd >= 0)
                close(m_Fd);
            m_Fd = -1;
        }

        public void Write(byte[] buffer, int offset, int count) {
            Usable();
            byte[] data = new byte[count];
            Array.Copy(buffer, offset, data, 0, count);
            int written;
            do
                written = (int)write(m_Fd, data, (IntPtr)count);
            while (written < 0 && Marshal.GetLastWin32Error() == EINTR);
            if (written != count) {
                m_Gone = true;
                throw new IOException("Write failed on " + PortName);
            }
        }

        // what has arrived, waiting up to ReadTimeout for the first byte
        public int Read(byte[] buffer, int offset, int count) {
            // Queued bytes are still returned after Close, where .NET throws
            // InvalidOperationException on any Read of a closed port.
            lock (m_Received) {
                while (m_Received.Count == 0) {
                    Usable();
                    if (!Monitor.Wait(m_Received, ReadTimeout))
                        throw new TimeoutException();
                }
                int bytes = 0;
                for (; bytes < count && m_Received.Count > 0; bytes++)
                    buffer[offset + bytes] = m_Received.Dequeue();
                return bytes;
            }
        }

        private void Usable() {
            if (m_Fd < 0)
                throw new InvalidOperationException("The port is closed.");
            if (m_Gone)
                throw new IOException("The other end of " + PortName + " is gone.");
        }

        private void ReadPort() {
            byte[] buf = new byte[256];
            PollFd poll_fd = new PollFd { fd = m_Fd, events = POLLIN };
            while (!m_Closing) {
                int ready = poll(ref poll_fd, 1, 100);
                if (ready == 0 || (ready < 0 && Marshal.GetLastWin32Error() == EINTR))
                    continue;
                int bytes = (int)read(m_Fd, buf, (IntPtr)buf.Length);
                if (bytes < 0 && Marshal.GetLastWin32Error() == EINTR)
                    continue;
                int waiting;
                lock (m_Received) {
                    if (bytes <= 0)
                        m_Gone = true;
                    for (int i = 0; i < bytes; i++)
                        m_Received.Enqueue(buf[i]);
                    waiting = m_Received.Count;
                    Monitor.PulseAll(m_Received);
                }
                if (m_Gone)
                    return;
                SerialDataReceivedEventHandler handler = DataReceived;
                if (handler != null && waiting >= ReceivedBytesThreshold)
                    handler(this, new SerialDataReceivedEventArgs());
            }
        }

        const int O_RDWR = 2, O_NOCTTY = 0x100, EINTR = 4;
        const short POLLIN = 1;

        [StructLayout(LayoutKind.Sequential)]
        struct PollFd {
            public int fd;
            public short events, revents;
        }

        [DllImport("libc", SetLastError = true)]
        static extern int open(string path, int flags);
        [DllImport("libc")]
        static extern int close(int fd);
        [DllImport("libc", SetLastError = true)]
        static extern int poll(ref PollFd fds, uint nfds, int timeout);
        [DllImport("libc", SetLastError = true)]
        static extern IntPtr read(int fd, byte[] buf, IntPtr count);
        [DllImport("libc", SetLastError = true)]
        static extern IntPtr write(int fd, byte[] buf, IntPtr count);
    }
}
