/*
 * Declares the native entry points the settings code calls: one device-capability query in
 * VXDIF.DLL, plus calls in ApRpcInterface.dll that read and write registry DWORD and string
 * values, change system parameters and the double-click time, and send a window message with a
 * timeout. Only IOCTL_GetDevCaps returns a value; every other function is void, so the native side
 * reports no status through these signatures.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Controls;

namespace TalraVex._8xx
{
	public class ImportFunctions
	{
		[DllImport("VXDIF.DLL")]
		public static extern UInt64 IOCTL_GetDevCaps(IntPtr IOCTLPARAM_DEVCAPS);

        /// <summary>
        /// CharSet.Ansi does not affect the two names, which the LPWStr attributes marshal as
        /// UTF-16; the DWORD comes back through the ref argument, and def_val is passed alongside
        /// it.
        /// </summary>
        [DllImport("ApRpcInterface.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern void rpc_read_reg_dw(Int32 hkey, [MarshalAs(UnmanagedType.LPWStr)]String subkey, [MarshalAs(UnmanagedType.LPWStr)]String valuename,
					UInt64 buffsize, ref UInt32 value, UInt32 def_val);

		[DllImport("ApRpcInterface.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		public static extern void rpc_write_reg_dw(Int32 hkey, [MarshalAs(UnmanagedType.LPWStr)]String subkey, [MarshalAs(UnmanagedType.LPWStr)]String valuename,
					UInt64 buffsize, UInt32 value);

        /// <summary>
        /// With CharSet.Unicode and [In, Out], valsz goes out as a UTF-16 buffer and its contents
        /// are copied back into the array; buffsize is whatever length the caller passes, and len
        /// is a ref so the native side can report a length.
        /// </summary>
        [DllImport("ApRpcInterface.dll", CharSet = CharSet.Unicode)]
        public static extern void rpc_read_reg_sz(Int32 hkey, [MarshalAs(UnmanagedType.LPWStr)]String subkey, [MarshalAs(UnmanagedType.LPWStr)]String valuename,
					UInt64 buffsize,[In, Out]char[] valsz, ref UInt64 len, [MarshalAs(UnmanagedType.LPWStr)]String def_valsz, UInt64 def_len);

        [DllImport("ApRpcInterface.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern void rpc_write_reg_sz(Int32 hkey, [MarshalAs(UnmanagedType.LPWStr)]String subkey, [MarshalAs(UnmanagedType.LPWStr)]String valuename,
					UInt64 buffsize, [MarshalAs(UnmanagedType.LPWStr)]String valsz, UInt64 len);

		[DllImport("ApRpcInterface.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		public static extern void rpc_system_param_info(Int32 iAction, UInt64 ulParam, Int32 iParam, Int32 iWinIni);

		[DllImport("ApRpcInterface.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		public static extern void rpc_set_double_click_time(UInt64 ulInterval);

		[DllImport("ApRpcInterface.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		public static extern void rpc_send_msg_timeout_by_clsnm([MarshalAs(UnmanagedType.LPWStr)]String sz_wnd, UInt64 len, UInt64 ulMsg, Int32 iwParam, Int32 ilParam, Int32 ifuFlags, UInt64 ulTimeout);
	}
}
