using System;
using System.Runtime.InteropServices;

namespace PnpUpdater
{
    internal class DriverInstaller
    {
        /// <summary>
        /// SetLastError lets the caller read the failure code through Marshal.GetLastWin32Error
        /// after a false return.
        /// </summary>
        [DllImport("newdev.dll", SetLastError = true, CharSet = CharSet.Unicode)]
        static extern bool UpdateDriverForPlugAndPlayDevices(IntPtr hwndParent, [In, MarshalAs(UnmanagedType.LPTStr)] string HardwareId, [In, MarshalAs(UnmanagedType.LPTStr)] string FullInfPath, uint InstallFlags, out bool bRebootRequired);
        public static bool UpdateDriver(string hardwareId, string infPath)
        {
            uint INSTALLFLAG_NONINTERACTIVE = 4;
            uint INSTALLFLAG_FORCE = 1;
            // Force installs even when the driver is not newer than the current one;
            // non-interactive fails instead of showing any prompt.
            uint InstallFlags = INSTALLFLAG_NONINTERACTIVE | INSTALLFLAG_FORCE;
            // A reboot pointer keeps the API from restarting the machine itself; a needed restart is left to the user.
            return UpdateDriverForPlugAndPlayDevices(IntPtr.Zero, hardwareId, infPath, InstallFlags, out _);
        }
    }
}
