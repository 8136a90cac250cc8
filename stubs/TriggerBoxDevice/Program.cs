// Stand-in for the TriggerBox itself, a console program run with mono beside TriggerBoxTestIO:
//     TriggerBoxDevice.exe <classic|plus|tb2|tb2s> [-lpt <hex address>]
// It creates a pseudo-terminal in raw mode and registers it in the registry as Windows would list
// the box. Each byte the program writes is printed as "out 0x35 00110101"; each number 0-255
// (decimal or 0x hex) typed on its input is sent to the program as the state of the input lines.
// "quit" or the end of its input removes the registry entries and closes the pseudo-terminal.
// With -lpt it also registers a parallel port LPT1 at that I/O base address.
using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;
using Microsoft.Win32;

namespace TriggerBoxDevice {
    class Program {
        const string Enum = @"SYSTEM\CurrentControlSet\Enum\";
        const string SerialComm = @"HARDWARE\DEVICEMAP\SERIALCOMM";
        const string ParallelPorts = @"HARDWARE\DEVICEMAP\PARALLEL PORTS";
        const string Lpt = Enum + @"ACPI\PNP0401\";
        const string Usage = "usage: TriggerBoxDevice.exe <classic|plus|tb2|tb2s> [-lpt <hex address>], then a number 0-255 or 0x00-0xFF sets the input lines, quit ends";

        // each variant: name, device id, friendly name, bus-reported description
        static readonly string[][] Variants = {
            new[] { "classic", @"USB\VID_03EB&PID_2044", "TriggerBox VirtualSerial Port ({0})", null },
            new[] { "plus", @"USB\VID_1103&PID_0022", "USB Serial Port ({0})", null },
            new[] { "tb2", @"USB\VID_16C0&PID_05E1", "USB Serial Device ({0})", "TriggerBox2 LSL" },
            new[] { "tb2s", @"USB\VID_16C0&PID_05E1", "USB Serial Device ({0})", "TriggerBox2s LSL" },
        };

        static int Main(string[] args) {
            string[] variant = Array.Find(Variants, v => args.Length > 0 && v[0] == args[0]);
            if (variant == null) {
                Console.WriteLine(Usage);
                return 1;
            }
            // entries of boxes that were killed before they could remove them
            using (RegistryKey map = Registry.LocalMachine.CreateSubKey(SerialComm))
                foreach (string name in map.GetValueNames()) {
                    int old;
                    if (name.StartsWith(@"\Device\TriggerBox") && int.TryParse(name.Substring(18), out old) && !Alive(old))
                        Unregister(old);
                }

            // the pseudo-terminal; the slave stays open here too, so that the master reads no
            // error while the program has it closed
            int master = posix_openpt(O_RDWR | O_NOCTTY);
            grantpt(master);
            unlockpt(master);
            string path = Marshal.PtrToStringAnsi(ptsname(master));
            int slave = open(path, O_RDWR | O_NOCTTY);
            byte[] termios = new byte[256];
            tcgetattr(slave, termios);
            cfmakeraw(termios);
            tcsetattr(slave, 0, termios);

            int pid = Process.GetCurrentProcess().Id;
            string instance = Enum + variant[1] + @"\" + pid;
            Set(instance, "FriendlyName", string.Format(variant[2], path));
            if (variant[3] != null)
                Set(instance, "BusReportedDeviceDesc", variant[3]);
            Set(instance + @"\Device Parameters", "PortName", path);
            Set(SerialComm, @"\Device\TriggerBox" + pid, path);
            int lpt = Array.IndexOf(args, "-lpt");
            if (lpt > 0 && lpt + 1 < args.Length)
                RegisterLpt(pid, ushort.Parse(args[lpt + 1], NumberStyles.HexNumber));
            Console.WriteLine("TriggerBox {0} on {1}", variant[0], path);

            new Thread(() => PrintOutput(master)) { IsBackground = true }.Start();
            string line;
            while ((line = Console.ReadLine()) != null && line.Trim() != "quit") {
                string text = line.Trim().ToLowerInvariant();
                int value;
                bool number = text.StartsWith("0x") ? int.TryParse(text.Substring(2), NumberStyles.AllowHexSpecifier, null, out value) : int.TryParse(text, out value);
                if (number && value >= 0 && value <= 255)
                    write(master, new[] { (byte)value }, (IntPtr)1);
                else
                    Console.WriteLine(Usage);
            }
            Unregister(pid);
            close(slave);
            close(master);
            return 0;
        }

        // LPT1 as Windows lists it, its I/O base address in a REG_RESOURCE_LIST: one full
        // descriptor (ISA bus 0, version 1.1) with one partial descriptor, an exclusive port of 8
        static void RegisterLpt(int pid, ushort address) {
            MemoryStream list = new MemoryStream();
            BinaryWriter writer = new BinaryWriter(list);
            writer.Write(1); writer.Write(1); writer.Write(0);
            writer.Write((ushort)1); writer.Write((ushort)1); writer.Write(1);
            writer.Write((byte)1); writer.Write((byte)1); writer.Write((ushort)1);
            writer.Write((ulong)address); writer.Write(8);
            Set(Lpt + pid, "FriendlyName", "Printer Port (LPT1)");
            Set(Lpt + pid + @"\Device Parameters", "PortName", "LPT1");
            Set(Lpt + pid + @"\Control", "AllocConfig", list.ToArray());
            Set(ParallelPorts, @"\Device\Parallel" + pid, @"\DosDevices\LPT1");
            Console.WriteLine("LPT1 at 0x{0:X}", address);
        }

        // each byte that the program writes
        static void PrintOutput(int master) {
            byte[] buf = new byte[256];
            for (;;) {
                int bytes = (int)read(master, buf, (IntPtr)buf.Length);
                for (int i = 0; i < bytes; i++)
                    Console.WriteLine("out 0x{0:X2} {1}", buf[i], Convert.ToString(buf[i], 2).PadLeft(8, '0'));
            }
        }

        static bool Alive(int pid) {
            try {
                return !Process.GetProcessById(pid).HasExited;
            }
            catch (ArgumentException) {
                return false;
            }
        }

        static void Unregister(int pid) {
            foreach (string[] variant in Variants)
                Registry.LocalMachine.DeleteSubKeyTree(Enum + variant[1] + @"\" + pid, false);
            Registry.LocalMachine.DeleteSubKeyTree(Lpt + pid, false);
            Remove(SerialComm, @"\Device\TriggerBox" + pid);
            Remove(ParallelPorts, @"\Device\Parallel" + pid);
        }

        // each value is written through to Mono's registry files at once, for the program to see
        static void Set(string key, string name, object value) {
            using (RegistryKey registryKey = Registry.LocalMachine.CreateSubKey(key)) {
                registryKey.SetValue(name, value);
                registryKey.Flush();
            }
        }

        static void Remove(string key, string name) {
            using (RegistryKey registryKey = Registry.LocalMachine.OpenSubKey(key, true)) {
                if (registryKey != null) {
                    registryKey.DeleteValue(name, false);
                    registryKey.Flush();
                }
            }
        }

        const int O_RDWR = 2, O_NOCTTY = 0x100;

        [DllImport("libc")]
        static extern int posix_openpt(int flags);
        [DllImport("libc")]
        static extern int grantpt(int fd);
        [DllImport("libc")]
        static extern int unlockpt(int fd);
        [DllImport("libc")]
        static extern IntPtr ptsname(int fd);
        [DllImport("libc")]
        static extern int open(string path, int flags);
        [DllImport("libc")]
        static extern int close(int fd);
        [DllImport("libc")]
        static extern int tcgetattr(int fd, byte[] termios);
        [DllImport("libc")]
        static extern int tcsetattr(int fd, int actions, byte[] termios);
        [DllImport("libc")]
        static extern void cfmakeraw(byte[] termios);
        [DllImport("libc")]
        static extern IntPtr read(int fd, byte[] buf, IntPtr count);
        [DllImport("libc")]
        static extern IntPtr write(int fd, byte[] buf, IntPtr count);
    }
}
