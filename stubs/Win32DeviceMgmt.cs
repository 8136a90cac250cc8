// Stand-in for a Windows SetupAPI class: it lists the present serial ports from the registry, as
// PortEnumerator does, with the bus-reported description from the device instance's value
// BusReportedDeviceDesc, where this stand-in keeps what SetupAPI would report.
using System.Collections.Generic;
using System.Linq;
using Microsoft.Win32;
using PortLibrary;

namespace TriggerBoxTestIO {
    public class Win32DeviceMgmt {
        public struct DeviceInfo {
            public string name;                 // port name
            public string bus_description;      // bus-reported device description
        }

        public static List<DeviceInfo> GetAllCOMPorts() {
            return new PortEnumerator().GetAvailablePorts().Select(port => new DeviceInfo {
                name = port.PortName,
                bus_description = Registry.GetValue(port.InstanceKey, "BusReportedDeviceDesc", null) as string
            }).ToList();
        }
    }
}
