/*
 * Passes a hardware ID and INF path from the first two arguments to DriverInstaller, returning
 * zero on success or the Win32 error code on failure.
 */
using System;
using System.Runtime.InteropServices;

namespace PnpUpdater
{
    internal class Program
    {
        static int Main(string[] args)
        {
            int exitCode = 0;
            string hardwareId = (args.Length > 0) ? args[0].Trim() : "";
            string infPath = (args.Length > 1) ? args[1].Trim() : "";
            if (!DriverInstaller.UpdateDriver(hardwareId, infPath))
            {
                int error = Marshal.GetLastWin32Error();
                // A failure that recorded no error code still exits nonzero, as -1.
                exitCode = (error != 0) ? error : -1;
            }

            return exitCode;
        }
    }
}
