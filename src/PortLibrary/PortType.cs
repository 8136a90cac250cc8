using System.IO.Ports;
using Microsoft.Win32;
using System.Management;

namespace PortLibrary
{
    #region ENUM
    /// <summary>
    /// Specify which type of port
    /// </summary>
    public enum PortType
    {
        /// <summary>
        /// Zero is the default, so an unset PortType reads as COM.
        /// </summary>
        COM = 0,
        LPT = 1,
    }
    #endregion
}
