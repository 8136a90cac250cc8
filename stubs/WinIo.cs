// Stand-in for the WinIo port-I/O driver, a device: each byte written to a port is printed as one
// line to standard output, such as "WinIo 0x378 <- 0x3F".
using System;

namespace WinIoLibrary {
    public class WinIo {
        public WinIo() {
            Console.WriteLine("WinIo opened");
        }

        public void WriteValue(ushort address, byte value) {
            Console.WriteLine("WinIo 0x{0:X} <- 0x{1:X2}", address, value);
        }

        public void QuitDll() {
            Console.WriteLine("WinIo closed");
        }
    }
}
