/*
 * Declares native entry points in VXHID.DLL; CallVxHid takes a code with input and output buffers
 * and their lengths, either as managed byte arrays or as raw pointers.
 */
using System;
using System.Runtime.InteropServices;

namespace TalraVex._9xx
{
    class vhid
    {
        [DllImport("VXHID.DLL")]
        public static extern int CallVxHid(UInt32 iocode, byte[] in_buf, UInt32 in_len, byte[] out_buf, UInt32 out_len);

        [DllImport("VXHID.DLL")]
        public static extern int CallVxHid(UInt32 iocode, IntPtr in_buf, UInt32 in_len, IntPtr out_buf, UInt32 out_len);

        [DllImport("VXHID.DLL")]
        public static extern int GetPlatformType();

        [DllImport("VXHID.DLL")]
        public static extern int IsVeltafenDriverInstall();

    }
}
