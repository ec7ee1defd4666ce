/*
 * Sends device-control requests to the touchpad filter driver. Each method packs its arguments
 * into a byte buffer, pairs it with a control code built from the constants below and passes both
 * to vhid.CallVxHid. The setters send input data only; the two queries pass an output buffer and
 * decode it into a version string after the call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Linq.Expressions;

namespace TalraVex._9xx
{
    class IOCtl
    {
        /// <summary>
        /// Sequential with Pack = 1 and four 16-bit fields, giving an 8-byte layout with no
        /// padding.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        private struct DRIVER_CAPS
        {
            public UInt16 major;
            public UInt16 minor;
            public UInt16 build;
            public UInt16 revision;
        };

        //****************************************************
        //define driver controll commands head
        const uint METHOD_BUFFERED = 0;
        const uint METHOD_IN_DIRECT = 1;
        const uint METHOD_OUT_DIRECT = 2;
        const uint METHOD_NEITHER = 3;
        const uint FILE_ANY_ACCESS = 0;

        /// <summary>
        /// Function numbers are offsets from 0x900, above 0x800, where custom function codes begin;
        /// device type 0xD826 is in the custom range at or above 0x8000.
        /// </summary>
        const uint IOCTL_BASE_NUM = 0x900;
        /// <summary>
        /// Codes follow the Windows CTL_CODE layout, device type &lt;&lt; 16 | access &lt;&lt; 14 |
        /// function &lt;&lt; 2 | method; for the driver version code that is 0xD8260000 | (0x923
        /// &lt;&lt; 2 = 0x248C) | 0 = 0xD826248C.
        /// </summary>
        const uint FILE_DEVICE_MOUFILTER = 0xD826;

        //define driver controll commands
        //Get driver version
        const uint IOCTL_GET_DRIVER_VERSION = (FILE_DEVICE_MOUFILTER << 16) | (FILE_ANY_ACCESS << 14) | ((IOCTL_BASE_NUM + 35) << 2) | (METHOD_BUFFERED & 3);

        //Device control commands
        //Enable hardware tapping
        const uint IOCTL_MOUSE_SET_SP_HW_TAPPING = (FILE_DEVICE_MOUFILTER << 16) | (FILE_ANY_ACCESS << 14) | ((IOCTL_BASE_NUM + 112) << 2) | (METHOD_BUFFERED & 3);

        /* SP tap settings */
        const uint IOCTL_MOUSE_SET_SP_TAP_SETTINGS = (FILE_DEVICE_MOUFILTER << 16)
            | (FILE_ANY_ACCESS << 14)
            | ((IOCTL_BASE_NUM + 113) << 2)
            | (METHOD_BUFFERED & 3);

        //Set device cursor speed
        const uint IOCTL_MOUSE_SET_SPEED = (FILE_DEVICE_MOUFILTER << 16) | (FILE_ANY_ACCESS << 14) | ((IOCTL_BASE_NUM + 407) << 2) | (METHOD_BUFFERED & 3);

        //Set Button Function on Smart Pad
        const uint IOCTL_MOUSE_SET_SP_BTNFUNC_EX = (FILE_DEVICE_MOUFILTER << 16) | (FILE_ANY_ACCESS << 14) | ((IOCTL_BASE_NUM + 409) << 2) | (METHOD_BUFFERED & 3);

        //Get Device Caps
        const uint IOCTL_MOUSE_GET_DEVCAPS = (FILE_DEVICE_MOUFILTER << 16) | (FILE_ANY_ACCESS << 14) | ((IOCTL_BASE_NUM + 428) << 2) | (METHOD_BUFFERED & 3);

        //Select device to control
        const uint IOCTL_MOUSE_SELECT_DEVICE = (FILE_DEVICE_MOUFILTER << 16) | (FILE_ANY_ACCESS << 14) | ((IOCTL_BASE_NUM + 110) << 2) | (METHOD_BUFFERED & 3);

        /// <summary>
        /// Device selectors written as the first two words of every speed request.
        /// </summary>
        const uint IOCTL_MOUSE_SPEED_DEVICE_GP = 0;
        const uint IOCTL_MOUSE_SPEED_DEVICE_SP = 1;

        //****************************************************
        //Defines size of device struct returned by ioctl commands
        public const int nDevStructSize = 92;

        /// <summary>
        /// Byte offsets of firmware version fields inside the 92-byte capability structure;
        /// ioctl_get_device_cap reads offsets 29 and 30.
        /// </summary>
        public const int nDevStruc_FWVerIndex_0 = 28;
        public const int nDevStruc_FWVerIndex_1 = 29;
        public const int nDevStruc_FWVerIndex_2 = 30;


        public static void ioctl_set_sp_on_off(uint enable)
        {
            byte[] buffer = BitConverter.GetBytes(enable);

            // Sends enable as its 4 bytes under the select-device code, with no output buffer.
            vhid.CallVxHid(IOCTL_MOUSE_SELECT_DEVICE, buffer, (uint)buffer.Length, null, 0);
        }

        public static void ioctl_set_speed(uint value)
        {
            List<byte> ioctl_data = new List<byte>();
            ioctl_data.Clear();

            // The buffer is always 12 bytes: selector 0, selector 1, then the speed, each 4 bytes
            // in machine byte order; speed 5 on a little-endian machine gives 00 00 00 00 01 00 00
            // 00 05 00 00 00.
            uint[] arrayValue = { IOCTL_MOUSE_SPEED_DEVICE_GP, IOCTL_MOUSE_SPEED_DEVICE_SP, value };
            for (int i = 0; i < arrayValue.Length; ++i)
            {
                byte[] byteArray = BitConverter.GetBytes(arrayValue[i]);
                for (int j = 0; j < byteArray.Length; ++j)
                {
                    ioctl_data.Add(byteArray[j]);
                }
            }

            byte[] buffer = ioctl_data.ToArray();
            vhid.CallVxHid(IOCTL_MOUSE_SET_SPEED, buffer, (uint)buffer.Length, null, 0);
        }

        public static void ioctl_set_sp_tap_settings(uint drag_enable, uint tap_level)
        {
            List<byte> ioctl_data = new List<byte>();
            ioctl_data.Clear();

            // 8 bytes: drag_enable, then tap_level, 4 bytes each.
            uint[] arrayValue = { drag_enable, tap_level};
            for (int i = 0; i < arrayValue.Length; ++i)
            {
                byte[] byteArray = BitConverter.GetBytes(arrayValue[i]);
                for (int j = 0; j < byteArray.Length; ++j)
                {
                    ioctl_data.Add(byteArray[j]);
                }
            }

            byte[] buffer = ioctl_data.ToArray();
            vhid.CallVxHid(IOCTL_MOUSE_SET_SP_TAP_SETTINGS, buffer, (uint)buffer.Length, null, 0);
        }

        public static void ioctl_set_sp_tapping(uint enable)
        {
            byte[] buffer = BitConverter.GetBytes(enable);

            vhid.CallVxHid(IOCTL_MOUSE_SET_SP_HW_TAPPING, buffer, (uint)buffer.Length, null, 0);
        }

        public static void ioctl_set_sp_button_function_ex(uint fun_left, uint fun_middle, uint fun_right)
        {
            List<byte> ioctl_data = new List<byte>();
            ioctl_data.Clear();

            // 12 bytes in left, middle, right order, 4 bytes per function.
            uint[] arrayValue = { fun_left, fun_middle, fun_right };
            for (int i = 0; i < arrayValue.Length; ++i)
            {
                byte[] byteArray = BitConverter.GetBytes(arrayValue[i]);
                for (int j = 0; j < byteArray.Length; ++j)
                {
                    ioctl_data.Add(byteArray[j]);
                }
            }

            byte[] buffer = ioctl_data.ToArray();
            vhid.CallVxHid(IOCTL_MOUSE_SET_SP_BTNFUNC_EX, buffer, (uint)buffer.Length, null, 0);
        }

        public static void ioctl_get_device_cap(ref string fw_version)
        {
            fw_version = "0.0"; //set to default value

            byte[] dev_struct_buffer = new byte[nDevStructSize];
            Array.Clear(dev_struct_buffer, 0, dev_struct_buffer.Length);
            // Byte 0 of the output buffer is preset to the structure size 92 before the call; the
            // rest stays zero.
            dev_struct_buffer[0] = nDevStructSize;

            vhid.CallVxHid(IOCTL_MOUSE_GET_DEVCAPS,
                null,
                0,
                dev_struct_buffer,
                (uint)dev_struct_buffer.Length);

            // Builds the version from offsets 29 and 30, for example 3 and 12 give 3.12; if the
            // call leaves the buffer untouched the result is 0.0.
            fw_version = dev_struct_buffer[nDevStruc_FWVerIndex_1].ToString();
            fw_version += ".";
            fw_version += dev_struct_buffer[nDevStruc_FWVerIndex_2].ToString();
        }

        public static void ioctl_get_driver_version(ref string dr_version)
        {
            // The default text is always replaced after the call by whatever the buffer holds
            // before its first null byte.
            dr_version = "8.2206.1717.901"; //set to default value
            byte[] buffer = new byte[600];
            Array.Clear(buffer, 0, buffer.Length);
            vhid.CallVxHid(IOCTL_GET_DRIVER_VERSION, null, 0, buffer, 600);
            // Code page 0 selects the platform default encoding for decoding the bytes.
            string strBufferText = System.Text.Encoding.GetEncoding(0).GetString(buffer);
            // An all-zero buffer yields an empty string; if no null byte appears in the 600 bytes,
            // IndexOf returns -1 and Substring throws ArgumentOutOfRangeException.
            dr_version = strBufferText.Substring(0, strBufferText.IndexOf('\0'));
        }
    }
}
