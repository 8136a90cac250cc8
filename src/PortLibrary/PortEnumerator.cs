using System;
using System.Collections.Generic;
using Microsoft.Win32;

namespace PortLibrary {
    /// <summary>
    /// A present port: its name and, for LPT, its I/O base address.
    /// </summary>
    public class PortInfo {
        public string PortName { get; set; }
        public ushort Address { get; set; }         // I/O base address (LPT only)
        public string InstanceKey { get; set; }     // registry key of the device instance
    }

    /// <summary>
    /// Lists the present ports from the registry, where Windows keeps them (Mono keeps a registry
    /// of its own in files, so the same code runs there).
    /// </summary>
    public class PortEnumerator {
        // A filter that is null is not applied. The vendor and product ids are the hex digits
        // of a device id such as VID_1103&PID_0022, compared without case.
        public List<PortInfo> GetAvailablePorts(PortType type = PortType.COM, string usb_vendor_id = null, string usb_product_id = null, string description = null) {
            List<PortInfo> ports = new List<PortInfo>();

            // present ports: one value per port, its data the port name (\DosDevices\LPT1 for LPT)
            List<string> present = new List<string>();
            using (RegistryKey map = Open(Registry.LocalMachine, type == PortType.LPT ? @"HARDWARE\DEVICEMAP\PARALLEL PORTS" : @"HARDWARE\DEVICEMAP\SERIALCOMM")) {
                if (map != null)
                    foreach (string name in map.GetValueNames()) {
                        string port = map.GetValue(name) as string;
                        if (port != null)
                            present.Add(port.Substring(port.LastIndexOf('\\') + 1));
                    }
            }

            // devices: Enum\<bus>\<device id>\<instance>, the port name in Device Parameters
            foreach (RegistryKey instance in Instances()) {
                string portName = Value(instance, "Device Parameters", "PortName") as string;
                if (portName == null || !present.Contains(portName))
                    continue;
                string[] path = instance.Name.Split('\\');
                List<string> deviceId = new List<string>(path[path.Length - 2].ToUpperInvariant().Split('&'));
                if (usb_vendor_id != null && !deviceId.Contains("VID_" + usb_vendor_id.ToUpperInvariant()))
                    continue;
                if (usb_product_id != null && !deviceId.Contains("PID_" + usb_product_id.ToUpperInvariant()))
                    continue;
                string friendlyName = instance.GetValue("FriendlyName") as string;
                if (description != null && (friendlyName == null || !friendlyName.Contains(description)))
                    continue;
                ushort address = (type == PortType.LPT) ? PortAddress(Value(instance, "Control", "AllocConfig") as byte[]) : (ushort)0;
                if (type == PortType.LPT && address == 0)
                    continue;
                ports.Add(new PortInfo { PortName = portName, Address = address, InstanceKey = instance.Name });
            }
            return ports;
        }

        // start of the first port resource in a REG_RESOURCE_LIST: a count and the first full
        // descriptor's interface type, bus number, version, revision and count (20 bytes), then
        // 16 bytes a partial descriptor: type (1 = port), share, flags, start (8 bytes), length
        static ushort PortAddress(byte[] list) {
            if (list == null || list.Length < 20)
                return 0;
            int count = BitConverter.ToInt32(list, 16);
            for (int at = 20; count > 0 && at + 16 <= list.Length; at += 16, count--)
                if (list[at] == 1)
                    return (ushort)BitConverter.ToUInt64(list, at + 4);
            return 0;
        }

        // each device instance key, disposed once the caller moves on
        static IEnumerable<RegistryKey> Instances() {
            using (RegistryKey enumKey = Open(Registry.LocalMachine, @"SYSTEM\CurrentControlSet\Enum"))
                foreach (RegistryKey bus in Children(enumKey))
                    using (bus)
                        foreach (RegistryKey device in Children(bus))
                            using (device)
                                foreach (RegistryKey instance in Children(device))
                                    using (instance)
                                        yield return instance;
        }

        static IEnumerable<RegistryKey> Children(RegistryKey key) {
            if (key == null)
                yield break;
            foreach (string name in key.GetSubKeyNames()) {
                RegistryKey child = Open(key, name);
                if (child != null)
                    yield return child;
            }
        }

        static object Value(RegistryKey key, string subKey, string name) {
            using (RegistryKey sub = Open(key, subKey))
                return (sub == null) ? null : sub.GetValue(name);
        }

        // a key that can't be opened is passed over
        static RegistryKey Open(RegistryKey key, string name) {
            try {
                return key.OpenSubKey(name);
            }
            catch (Exception) {
                return null;
            }
        }
    }
}
