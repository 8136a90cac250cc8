/*
 * Builds device entries in the test registry and checks which ports PortEnumerator reports from
 * them. Each test adds instance keys under Enum\TEST plus entries in the serial or parallel device
 * maps, then queries by filter or port type. The finally blocks delete every key the test wrote,
 * so the next test starts from an empty registry.
 */
using System.Linq;
using Microsoft.Win32;
using PortLibrary;
using Xunit;

namespace TriggerBoxTestIO.Tests {
    public class PortEnumeratorTests {
        const string Enum = @"SYSTEM\CurrentControlSet\Enum\TEST";
        const string SerialComm = @"HARDWARE\DEVICEMAP\SERIALCOMM";
        const string ParallelPorts = @"HARDWARE\DEVICEMAP\PARALLEL PORTS";

        // a serial device as Windows lists it; present when its port is in SERIALCOMM
        static void AddSerial(string deviceId, string port, string friendlyName, bool present = true) {
            // The device id is the key under Enum and the instance sits one level below it, in
            // subkey "1".
            using (RegistryKey instance = TestRegistry.Create(Enum + @"\" + deviceId + @"\1")) {
                instance.SetValue("FriendlyName", friendlyName);
                using (RegistryKey parameters = instance.CreateSubKey("Device Parameters"))
                    parameters.SetValue("PortName", port);
            }
            if (present)
                using (RegistryKey map = TestRegistry.Create(SerialComm))
                    map.SetValue(@"\Device\" + port, port);
        }

        // a parallel port with its resource list: a count, 16 bytes of the full descriptor, then
        // 16 bytes a partial descriptor (type, share, flags, start, length)
        static void AddParallel(string port, params byte[][] descriptors) {
            using (RegistryKey instance = TestRegistry.Create(Enum + @"\PNP0401\" + port)) {
                using (RegistryKey parameters = instance.CreateSubKey("Device Parameters"))
                    parameters.SetValue("PortName", port);
                if (descriptors.Length > 0)
                    using (RegistryKey control = instance.CreateSubKey("Control"))
                        control.SetValue("AllocConfig", new byte[] { 1, 0, 0, 0, 1, 0, 0, 0, 0, 0, 0, 0, 1, 0, 1, 0, (byte)descriptors.Length, 0, 0, 0 }.Concat(descriptors.SelectMany(d => d)).ToArray());
            }
            using (RegistryKey map = TestRegistry.Create(ParallelPorts))
                map.SetValue(@"\Device\" + port, @"\DosDevices\" + port);
        }

        /// <summary>
        /// Only port names are compared, so the filters are tested without the other PortInfo
        /// values.
        /// </summary>
        static string[] Find(string vid = null, string pid = null, string description = null) {
            return new PortEnumerator().GetAvailablePorts(usb_vendor_id: vid, usb_product_id: pid, description: description).Select(p => p.PortName).ToArray();
        }

        [Fact]
        public void SerialPortFilters() {
            try {
                AddSerial("VID_1103&PID_0022", "COM7", "USB Serial Port (COM7)");
                AddSerial("vid_1103&pid_0023&mi_00", "COM8", "TriggerBox VirtualSerial Port (COM8)");
                AddSerial("VID_1103&PID_0022&MI_01", "COM9", "USB Serial Port (COM9)", present: false);

                Assert.Equal(new[] { "COM7" }, Find("1103", "0022"));
                Assert.Equal(new[] { "COM8" }, Find("1103", "0023"));
                // OrderBy makes the assertion independent of the order the ports are returned in.
                Assert.Equal(new[] { "COM7", "COM8" }, Find("1103").OrderBy(p => p));
                Assert.Equal(new[] { "COM8" }, Find(description: "TriggerBox VirtualSerial"));
                // Each filter must hold: COM7 matches the ids but not the description, and COM8
                // has the other product id.
                Assert.Empty(Find("1103", "0022", "TriggerBox VirtualSerial"));
                // Shorter ids that each real id starts with are expected to match nothing.
                Assert.Empty(Find("110", "002"));
            }
            finally {
                TestRegistry.Delete(Enum);
                TestRegistry.Delete(SerialComm);
            }
        }

        [Fact]
        public void ParallelPortAddressIsTheFirstPortResource() {
            byte[] interrupt = { 2, 1, 0, 0, 7, 0, 0, 0, 7, 0, 0, 0, 0xFF, 0xFF, 0xFF, 0xFF };
            byte[] port = { 1, 1, 1, 0, 0x78, 0x03, 0, 0, 0, 0, 0, 0, 8, 0, 0, 0 };
            byte[] port2 = { 1, 1, 1, 0, 0x78, 0x07, 0, 0, 0, 0, 0, 0, 8, 0, 0, 0 };
            try {
                // The interrupt comes before the first port descriptor and port2 after it, so the
                // expected address belongs to neither of those.
                AddParallel("LPT1", interrupt, port, port2);
                AddParallel("LPT2");
                AddSerial("VID_1103&PID_0022", "COM7", "USB Serial Port (COM7)");
                // Single expects only LPT1: COM7 is excluded by the LPT type, and LPT2, which has
                // no resource list, is not reported either.
                PortInfo lpt = Assert.Single(new PortEnumerator().GetAvailablePorts(PortType.LPT));
                Assert.Equal("LPT1", lpt.PortName);
                Assert.Equal(0x378, lpt.Address);
            }
            finally {
                TestRegistry.Delete(Enum);
                TestRegistry.Delete(SerialComm);
                TestRegistry.Delete(ParallelPorts);
            }
        }
    }
}
