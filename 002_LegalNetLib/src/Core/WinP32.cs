/*
 * Declares the kernel32 GetBinaryType import and its result codes. Settings.IsOffice64Bit uses
 * them to see whether the registered Word executable is 64-bit.
 */
using System.Runtime.InteropServices;

namespace LegalNetLib.Core
{
    /// <summary>
    /// Unmanaged API
    /// </summary>
    public class WinP32
    {
        [DllImport("kernel32.dll", EntryPoint = "GetBinaryType")]
        public static extern bool GetBinaryType(string lpApplicationName, out BinaryType lpBinaryType);

        public enum BinaryType : uint
        {
            SCS_32BIT_BINARY = 0,
            SCS_64BIT_BINARY = 6,
            SCS_DOS_BINARY = 1,
            SCS_OS216_BINARY = 5,
            SCS_PIF_BINARY = 3,
            SCS_POSIX_BINARY = 4,
            SCS_WOW_BINARY = 2
        }
    }
}
