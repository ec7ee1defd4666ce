/*
 * Gathers the touchpad control panel's settings and system facts in one place: Win32 message and
 * registry-name constants, speed ranges held in static fields, and a per-instance list of touchpad
 * devices. Constructing the class runs PopulateSettingsFromSystem, which sets the OS-version flags
 * and reads motion-speed min, max and base through ImportFunctions. It then fills TPDeviceDefaults
 * via GetDefaults and the driver and firmware version strings via GetDriverInfo. Refresh later
 * rebuilds ListTPDevices from the registry and, when exactly one device results, makes it
 * currentTPDeviceSelected. The static fields are shared by every instance, so each new GPSettings
 * overwrites the values earlier ones read.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows;
using System.Runtime.InteropServices;
using System.Windows.Interop;
using Microsoft.Win32;
using System.Linq;
using System.Resources;

namespace TalraVex._8xx
{
    class GPSettings
    {

        /// <summary>
        /// Size in bytes of the device-capabilities buffer that GetDriverInfo hands to
        /// IOCTL_GetDevCaps. It is also written into the buffer's first byte, so it must stay below
        /// 256 to fit in a byte.
        /// </summary>
        public const int nDevStructSize = 92;

        /// <summary>
        /// Byte offsets into that capabilities buffer. GetDriverInfo builds the firmware string
        /// from indexes 29 and 30 only.
        /// </summary>
        public const int nDevStruc_FWVerIndex_0 = 28;
        public const int nDevStruc_FWVerIndex_1 = 29;
        public const int nDevStruc_FWVerIndex_2 = 30;

        //Registry Root Type
        public const int REG_RT_HKCU = 0;
        /// <summary>
        /// Selectors for the root-key argument of ImportFunctions.rpc_read_reg_dw and
        /// rpc_read_reg_sz. Every registry read in this class passes REG_RT_DRIVER_KEY.
        /// </summary>
        public const int REG_RT_HKLM = 1;
        public const int REG_RT_DRIVER_KEY = 2;

        //Registry Type
        public const int REG_TYPE_DW = 0;
        public const int REG_TYPE_SZ = 1;

        #region CONSTANTS 
        //---------------------------------------------------------------------------
        //       REGISTRY CONSTANTS
        //---------------------------------------------------------------------------
        const string GLIDE_CP_REGENTRY_FIRMWARE = "FwVersion";
        const string GLIDE_CP_REGENTRY_PORT = "Port";
        const string GLIDE_CP_REGENTRY_INSTANCE_ID = "InstanceID";
        const string GLIDE_CP_REGENTRY_DEVICENAME = "DeviceName";
        const string GLIDE_CP_REGENTRY_ACTIVE = "Active";
        const string GLIDE_CP_REGENTRY_PRODUCTID = "ProductID";

        //Apoint_Root
        public const String REGKEY_APOINT_ROOT = @"SOFTWARE\Veltafen\Apoint";

        //Apoint_ROOT subkeys
        public const String REGKEY_APOINT_USBMOUSE = "USBMouse";                  //Folder
        public const String REGKEY_APOINT_OTHER = "Other";
        public const String REGKEY_APOINT_ORIENTATION = "Orientation";

        //For CURRENT USER subkeys
        public const String REGKEY_APOINT_DEFAULT = @"Params\Default";                  //Folder
        /// <summary>
        /// The Params subkeys are appended to REGKEY_APOINT_ROOT after a backslash, so Min resolves
        /// to the root path plus \Params\Min. PopulateSettingsFromSystem reads GpSpeedLevel from
        /// Min and Max, and GpSpeedLevelBase from Default.
        /// </summary>
        public const String REGKEY_APOINT_MIN = @"Params\Min";
        public const String REGKEY_APOINT_MAX = @"Params\Max";
        public const String REGKEY_APOINT_BUTTON = "Button";
        public const String REGKEY_APOINT_GESTURE = "Gesture";
        public const String REGKEY_APOINT_TAPPING = "Tapping";
        public const String REGKEY_APOINT_TOUCHGUARD = "Touchguard";
        public const String REGKEY_APOINT_INERTIALMOVEMENT = "InertialMovement";

        private const String REGKEY_APOINT_STICK = "Stick";                   //Folder
        private const String REGKEY_APOINT_SELDEV = "SelectDevice";       //Folder
        private const String REGKEY_APOINT_EDGEACTION = "EdgeAction";        //Folder

        private const String REGKEY_SYSTEM_DESKTOP = @"Control Panel\Desktop";
        private const String REGKEY_SYSTEM_MOUSE = @"Control Panel\Mouse";
        private const String REGKEY_SYSTEM_MOUDVR = @"SYSTEM\CurrentControlSet\Control\Class\{4D36E96F-E325-11CE-BFC1-08002BE10318}";

        public const string strTouchpadEnabledStatusRegName = "TouchpadEnabledStatus";


        //---------------------------------------------------------------------------
        //       WINDOW MESSAGE CONSTANTS  ( win32 constants)
        //---------------------------------------------------------------------------
        public const String APOINT_WINDOW_CLASS = "Europa";      //same class name as driver sets in RegisterClassEx
        public const int HWND_BROADCAST = 0xffff;
        public const int WM_SETTINGCHANGE = 0x1A;
        public const int SMTO_NORMAL = 0x0;
        public const int SW_RESTORE = 9;

        public const int WM_COMMAND = 0x111;

        // WPARAM for WM_SYSCOMMAND
        public const int WM_SYSCOMMAND = 0x112;
        public const int SC_CONTEXTHELP = 0xF180;

        //     /* EAFE-based User Mode Dispatch Messages */


        public const int WM_USER = 0x0400;


        /// <summary>
        /// Private messages are offsets from WM_USER (0x0400), above the system message range. For
        /// example, WM_REFRESH is 0x0400 + 54 = 0x0436 and WM_POSTEVENT is 0x0400 + 1997 = 0x0BCD.
        /// </summary>
        public const int WM_REFRESH = (WM_USER + 54);//UWM_REFRESH                 
        public const int WM_REFRESH_LAUNCH = (WM_USER + 55);
        public const int WM_SWAP_LRBUTTON = (WM_USER + 56);
        public const int WM_REFRESH_EASY_X = (WM_USER + 57);
        public const int WM_REFRESH_HOOK = (WM_USER + 61);
        public const int WM_REFRESH_TASK_ICON = (WM_USER + 62);
        public const int WM_TP_ONOFF_SETTING = (WM_USER + 64);
        public const int WM_REFRESH_GP_BUTTON = (WM_USER + 78);
        public const int WM_REFRESH_SP_BUTTON = (WM_USER + 79);
        public const int WM_REFRESH_USB = (WM_USER + 94);

        public const int UWM_INERTIALSCR_UPDATE = (WM_USER + 742);
        public const int UWM_MULTI_TOUCH_UPDATE = (WM_USER + 748);


        public const int WM_POSTEVENT = (WM_USER + 1997);
        public const int UM_PTP_MODE = (WM_USER + 838);       //UWM_UM_PTP_MODE             



        //---------------------------------------------------------------------------
        //         Device Lists
        //---------------------------------------------------------------------------
        public const int DEVICE_TOUCHPAD = 0;
        #endregion CONSTANTS

        #region STATIC_VARIABLES
        /// <summary>
        /// Handle slot that starts as IntPtr.Zero; nothing in this class assigns it.
        /// </summary>
        public static IntPtr hEuropa = IntPtr.Zero;
        /// <summary>
        /// This text is kept until GetDriverInfo reads ProductVer. If that read throws, it becomes
        /// "Version" instead.
        /// </summary>
        public static string strDriverVersion = "8.2206.1717.146";
        public static string strDriverDate = "";
        public static string strDriverDesc = "";
        /// <summary>
        /// Stays "0.0" unless IOCTL_GetDevCaps succeeds, and GetDriverInfo resets it to "0.0" on
        /// any exception.
        /// </summary>
        public static string strFirmwareVersion = "0.0";

        /// <summary>
        /// Motion-speed range and base. PopulateSettingsFromSystem overwrites min, max and base
        /// from the driver registry key, and restores 3, 17 and 10 if any of those reads throws.
        /// </summary>
        public static int MotionSpeed_Min = 3; //default to 3
        public static int MotionSpeed_Max = 17; //default to 17
        public static int MotionSpeed_Freq = 1;
        public static int MotionSpeed_Base = 10;
        public static int PanSpeed_Min = 1; //default to 1
        public static int PanSpeed_Max = 7; //default to 7
        public static int TypeDelay_Min = 0;
        public static int TypeDelay_Max = 4;

        //Part of 3DC2E for Int'l MT is 8xx specific (DF_MT_EDGE_MOTION_SPEED)
        public static int EdgeMotionSpeed_Min = 1;
        public static int EdgeMotionSpeed_Max = 13;
        public static int EdgeMotionArea_Min = 50;
        public static int EdgeMotionArea_Max = 250;
        public static int EdgeMotionArea_Freq = 10;

        //Added 11/15/14 for 'or'ing onto the Scroll value for VertScrolling...DF_VERT_SCROLLING_GP
        public static ushort
            ENABLE_1FSCROLL = 0x0001,
            ENABLE_1FSCROLL_INERTIAL = 0x0020,
            ENABLE_1FSCROLL_INVERT = 0x0030,
            ENABLE_2FSCROLL = 0x0002,
            ENABLE_2FSCROLL_INERTIAL = 0x0003,
            ENABLE_2FSCROLL_INVERT = 0x0003;

        /// <summary>
        /// Bit flags to be OR'ed into a scroll value. Zoom and rotate use separate bits (0x4 and
        /// 0x8), so setting both gives 0x000C.
        /// </summary>
        public static ushort ENABLE_ZOOM = 0x0004,
            ENABLE_ROTATE = 0x0008;

        #endregion STATIC_VARIABLES

        /// <summary>
        /// Set by PopulateSettingsFromSystem from Environment.OSVersion on every call.
        /// </summary>
        public bool bIsWin8OrHigher;
        public bool bIsWin10;

        /// <summary>
        /// Only SetCurrentSelectedDevice assigns this, so it stays null until a Refresh succeeds.
        /// It still refers to the old device object after ListTPDevices is cleared.
        /// </summary>
        public TPDevice currentTPDeviceSelected;

        //List of TPDevices, will always have one because 8xx driver is not MultiDevice
        public List<TPDevice> ListTPDevices = new List<TPDevice>();
        List<TPDevice> ListDefaultTPDevices = new List<TPDevice>();

        #region METHODS
        //*********    METHODS' Constructors *************

        public GPSettings()
        {
            // All settings load at construction, so each new instance refreshes the shared static
            // ranges, defaults and version strings. ListTPDevices stays empty until Refresh is
            // called.
            PopulateSettingsFromSystem();
        } //end METHOD: GPSettings

        //*********    METHODS *************


        public int PopulateSettingsFromSystem()
        {

            //detect OS version
            if ((Environment.OSVersion.Version.Major >= 10))
            {
                bIsWin10 = true;
            }
            else
            {
                bIsWin10 = false;
            }

            // Version 6.2 is Windows 8. For example, 6.3 passes the first test, and 10.0 passes
            // only the second because its Minor of 0 fails the first.
            if ((Environment.OSVersion.Version.Major >= 6 && Environment.OSVersion.Version.Minor >= 2) ||
                (Environment.OSVersion.Version.Major >= 10))
            {
                bIsWin8OrHigher = true;
            }
            else
            {
                bIsWin8OrHigher = false;
            }

            //----Read Min, Max and 'Default' speed-----
            uint uiValue = 0;
            try
            {
                // uiValue is preset before each call, and the current static value is passed as
                // the last argument; whatever uiValue holds after the call is what gets stored.
                uiValue = 3;
                ImportFunctions.rpc_read_reg_dw(GPSettings.REG_RT_DRIVER_KEY, GPSettings.REGKEY_APOINT_ROOT + @"\" + GPSettings.REGKEY_APOINT_MIN, "GpSpeedLevel", 4, ref uiValue, (uint)GPSettings.MotionSpeed_Min);
                GPSettings.MotionSpeed_Min = (int)uiValue;
                
                uiValue = 17;
                ImportFunctions.rpc_read_reg_dw(GPSettings.REG_RT_DRIVER_KEY, GPSettings.REGKEY_APOINT_ROOT + @"\" + GPSettings.REGKEY_APOINT_MAX, "GpSpeedLevel", 4, ref uiValue, (uint)GPSettings.MotionSpeed_Max);
                GPSettings.MotionSpeed_Max = (int)uiValue;

                uiValue = 10;
                ImportFunctions.rpc_read_reg_dw(GPSettings.REG_RT_DRIVER_KEY, GPSettings.REGKEY_APOINT_ROOT + @"\" + GPSettings.REGKEY_APOINT_DEFAULT, "GpSpeedLevelBase", 4, ref uiValue, (uint)GPSettings.MotionSpeed_Base);
                // A base of 0 is ignored, so MotionSpeed_Base keeps its earlier value (10 on the
                // first run).
                if (uiValue != 0)
                {
                    GPSettings.MotionSpeed_Base = (int)uiValue;
                }
            }
            catch
            {
                // Any exception from the three reads resets all three values together, even if
                // some reads had already succeeded.
                GPSettings.MotionSpeed_Min = 3;
                GPSettings.MotionSpeed_Max = 17;
                GPSettings.MotionSpeed_Base = 10;
            }

            // The return codes of GetDefaults and GetDriverInfo are ignored; this method returns 0
            // regardless.
            GetDefaults();
            GetDriverInfo();


            return 0;
        }  //METHOD - PopulateSettingsFromSystem


        //Refresh the list of active devices
        public int Refresh()
        {
            int nRetVal = -1;

            //Get the list of Active Devices from Registry
            GetActiveDevsFromReg();

            // GetActiveDevsFromReg adds at most one device, so a count of 1 means its reads all
            // completed. Index 0 is then selected and 0 returned. An empty list gives -1 and
            // leaves currentTPDeviceSelected unchanged.
            if (GetActiveDeviceCount() == 1)
            {
                nRetVal = 0;
                SetCurrentSelectedDevice(nRetVal);
            }
            else
            {
                nRetVal = -1;
            }

            return nRetVal;
        }

        public int RefreshTouchpadEnabledStatus()
        {
            return 0;
        }

        //Get number of TP devies
        public int GetActiveDeviceCount()
        {
            return ListTPDevices.Count;
        }

        //Set index to the current selected device
        public int SetCurrentSelectedDevice(int nIndex)
        {
            //If no valid index is given, default to the first device
            if (nIndex < 0)
            {
                // A negative index means "pick the first device". With an empty list there is
                // nothing to select, so -1 is returned.
                if (ListTPDevices.Count > 0)
                {
                    nIndex = 0;
                }
                else
                {
                    return -1;
                }
            }

            //Set current selected device
            if (nIndex < ListTPDevices.Count)
            {
                // An index past the end returns -1 without changing the selection; for example,
                // index 1 fails when the list holds one device.
                currentTPDeviceSelected = ListTPDevices[nIndex];
                return 0;
            }

            return -1;
        }

        public int GetActiveDevsFromReg()
        {
            // The list is cleared first, and the device is added only after every reader
            // completes. An exception in any reader therefore leaves the list empty and the method
            // returns -1.
            ListTPDevices.Clear();

             try
            {
                 // Each call fills one setting of this new TPDevice from the registry before the
                 // device is added.
                 TPDevice newTPDevice = new TPDevice();
                 newTPDevice.GetShowTrayIconFromReg();

                 newTPDevice.GetEnablePTPModeFromReg();

                 newTPDevice.GetEnableTouchpadFromReg();

                 newTPDevice.GetDisabledForUSBFromReg();

                 newTPDevice.GetPointingSpeedSettingFromReg();

                 newTPDevice.GetEnableInertialMovementFromReg();
                 newTPDevice.GetEnable1FTapsFromReg();
                 newTPDevice.GetEnable2FTapsFromReg();
                 newTPDevice.GetEnable1FScrollFromReg();
                 newTPDevice.GetEnable1FInertialScrollFromReg();
                 newTPDevice.GetInvert1FScrollDirectionFromReg();
                 newTPDevice.GetEnable2FScrollFromReg();
                 newTPDevice.GetEnable2FInertialScrollFromReg();
                 newTPDevice.GetInvert2FScrollDirectionFromReg();
                 newTPDevice.GetScrollSpeedSettingFromReg();
                 newTPDevice.GetEnableRotateFromReg();
                 newTPDevice.GetEnableZoomFromReg();
                 newTPDevice.Get3PressActionFromReg();
                 newTPDevice.Get3FlicksActionFromReg();
                 newTPDevice.Get3FlickUpActionFromReg();
                 newTPDevice.Get3FlickDownActionFromReg();
                 newTPDevice.Get3FlickLeftActionFromReg();
                 newTPDevice.Get3FlickRightActionFromReg();
                 newTPDevice.Get4PressActionFromReg();
                 newTPDevice.Get4FlicksActionFromReg();
                 newTPDevice.Get4FlickUpActionFromReg();
                 newTPDevice.Get4FlickDownActionFromReg();
                 newTPDevice.Get4FlickLeftActionFromReg();
                 newTPDevice.Get4FlickRightActionFromReg();
                 newTPDevice.GetTouchGuardSettingFromReg();

                 ListTPDevices.Add(newTPDevice);

             }
             catch
             {
                 return -1;
             }


            return 0;
        } //METHOD: GetActiveDevsFromReg



        public static int GetDefaults()
        {

            try
            {
                // Static readers fill TPDeviceDefaults in sequence. The first one that throws
                // stops the rest, shows a message box and returns -1, so the defaults after it
                // stay unread.
                TPDeviceDefaults.GetShowTrayIconFromReg();
                TPDeviceDefaults.GetDisabledForUSBFromReg();
                TPDeviceDefaults.GetEnableTouchpadFromReg();
                TPDeviceDefaults.GetPointingSpeedSettingFromReg();
                TPDeviceDefaults.GetTouchGuardSettingFromReg();
                TPDeviceDefaults.GetEnable1FTapsFromReg();
                TPDeviceDefaults.GetEnable2FTapsFromReg();
                TPDeviceDefaults.GetEnable1FScrollFromReg();
                TPDeviceDefaults.GetEnable2FScrollFromReg();
                TPDeviceDefaults.GetEnable1FInertialScrollFromReg(); 
                TPDeviceDefaults.GetEnable2FInertialScrollFromReg();
                TPDeviceDefaults.GetInvert1FScrollDirectionFromReg();
                TPDeviceDefaults.GetInvert2FScrollDirectionFromReg();
                TPDeviceDefaults.GetScrollSpeedSettingFromReg();
                TPDeviceDefaults.GetEnableInertialMovementFromReg();

                TPDeviceDefaults.GetEnableZoomFromReg();
                TPDeviceDefaults.GetEnableRotateFromReg();
                TPDeviceDefaults.Get3PressActionFromReg();                
                TPDeviceDefaults.Get3FlickUpActionFromReg();
                TPDeviceDefaults.Get3FlickDownActionFromReg();
                TPDeviceDefaults.Get3FlickLeftActionFromReg();
                TPDeviceDefaults.Get3FlickRightActionFromReg();
                TPDeviceDefaults.Get4PressActionFromReg();
                TPDeviceDefaults.Get4FlickUpActionFromReg();
                TPDeviceDefaults.Get4FlickDownActionFromReg();
                TPDeviceDefaults.Get4FlickLeftActionFromReg();
                TPDeviceDefaults.Get4FlickRightActionFromReg();

            }
            catch
            {
                MessageBox.Show("Problem reading the device default settings in the registry");
                return -1;
            }

            return 0;
        } //METHOD: GetDefaults


        public static int GetDriverInfo()
        {
            // sTempVersion is both the default text handed to rpc_read_reg_sz and the value stored
            // when the read throws.
            string checkString,
                sTempVersion = "Version";
            //
            // Read Driver Version from Registry
            //
            char[] tempStr = new char[50];
            ulong lpcbData = 0;

            try
            {
                // The 50-char buffer is passed together with its length. lpcbData receives a value
                // from the call but is not read afterwards.
                ImportFunctions.rpc_read_reg_sz(GPSettings.REG_RT_DRIVER_KEY, GPSettings.REGKEY_APOINT_ROOT,
                    "ProductVer", (UInt64)tempStr.Length, tempStr, ref lpcbData, sTempVersion, (ulong)sTempVersion.Length);

                // A string built over the whole 50-element array has length 50, trailing '\0'
                // characters included. The text is therefore cut at the first NUL, so
                // "8.1.0\0\0..." yields "8.1.0". If no NUL is present, IndexOf returns -1,
                // Substring throws, and the catch stores "Version".
                checkString = new string(tempStr);

                if (checkString.Length > 7)
                {
                    strDriverVersion = checkString.Substring(0, checkString.IndexOf('\0'));
                }

            }
            catch (Exception sorry)
            {
                System.Diagnostics.Debug.Print(sorry.Message);
                strDriverVersion = sTempVersion;
            }


            //
            //Read Firmware Version
            //
            try
            {
                byte[] devinfo = new byte[nDevStructSize];
                Array.Clear(devinfo, 0, devinfo.Length);
                // The buffer's first byte carries its own size (92) before it is copied to
                // unmanaged memory, so the driver call finds the size field in place.
                devinfo[0] = nDevStructSize;
                // Marshal.SizeOf of a byte is 1, so sizeByte equals the 92-byte array length.
                int sizeByte = System.Runtime.InteropServices.Marshal.SizeOf(devinfo[0]) * devinfo.Length;

                IntPtr pByte = System.Runtime.InteropServices.Marshal.AllocHGlobal(sizeByte);
                try
                {
                    System.Runtime.InteropServices.Marshal.Copy(devinfo, 0, pByte, devinfo.Length);
                    // IOCTL_GetDevCaps works on the unmanaged copy, so the bytes must be copied
                    // back into devinfo before the version bytes are read.
                    ImportFunctions.IOCTL_GetDevCaps(pByte);

                    System.Runtime.InteropServices.Marshal.Copy(pByte, devinfo, 0, devinfo.Length);
                    // The firmware text is the decimal values of bytes 29 and 30 joined by a dot;
                    // for example, 2 and 15 give "2.15".
                    strFirmwareVersion = devinfo[GPSettings.nDevStruc_FWVerIndex_1].ToString();
                    strFirmwareVersion += ".";
                    strFirmwareVersion += devinfo[GPSettings.nDevStruc_FWVerIndex_2].ToString();
                }
                finally
                {
                    // Done with unmanaged memory
                    System.Runtime.InteropServices.Marshal.FreeHGlobal(pByte);
                }
            }
            catch (Exception sorry)
            {
                System.Diagnostics.Debug.Print(sorry.Message);
                // Any failure here, including allocation or the driver call, leaves the firmware
                // shown as "0.0". The driver version read above is unaffected.
                strFirmwareVersion = "0.0";
            }
            return 0;
        } //METHOD: GetDriverInfo

        #endregion METHODS
    } //END class GPSettings
}  //END namespace TalraVex._8xx
