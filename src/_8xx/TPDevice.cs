/*
 * Keeps one touchpad's settings in memory and mirrors them to DWORD and string values under a
 * fixed base key at the GPSettings.REG_RT_HKCU root, through the ImportFunctions read and write
 * calls. Most settings follow one pattern: a Get…FromReg method reads the raw value, a Set… method
 * turns it into the cached field without writing, and the public property's setter updates the
 * field and writes it back at once. Several settings are separate bits of one shared DWORD, and
 * their setters re-read that DWORD so the other bits survive. Each three- and four-finger gesture
 * is stored as an action code, an enable flag and, for most of them, a launch path; the path
 * property must be assigned before the action property, because only the action setter saves the
 * path. Failed reads show up as -1 or null and either fall back to TPDeviceDefaults or leave the
 * cached field as it was.
 */
using System;
using System.Management;
using Microsoft.Win32;

namespace TalraVex._8xx
{
    /// <summary>
    /// One instance per device. The Device-region fields are plain metadata with no registry I/O.
    /// Most other fields cache a registry value and are only filled once the matching Get…FromReg
    /// method has been called.
    /// </summary>
    public class TPDevice
    {
        // 3F, upper setting
        private const string str3FlicksActionRegName = "3PanFunc";
        private const string str3FlicksEnableRegName = "Enable3Pan";
        private const string str3FlickUpActionPathRegName = "3PanUpSettingEx";
        private const string str3FlickUpActionRegName = "3PanUpFunc";
        private const string str3FlickUpEnableRegName = "Enable3PanUp";
        private const string str3FlickDownActionPathRegName = "3PanDownSettingEx";
        private const string str3FlickDownActionRegName = "3PanDownFunc";
        private const string str3FlickDownEnableRegName = "Enable3PanDown";
        private const string str3FlickLeftActionPathRegName = "3PanLeftSettingEx";
        private const string str3FlickLeftActionRegName = "3PanLeftFunc";
        private const string str3FlickLeftEnableRegName = "Enable3PanLeft";
        private const string str3FlickRightActionPathRegName = "3PanRightSettingEx";
        private const string str3FlickRightActionRegName = "3PanRightFunc";
        private const string str3FlickRightEnableRegName = "Enable3PanRight";
        private const string str3PressActionPathRegName = "3TapSettingEx";
        private const string str3PressActionRegName = "3TapFunc";
        private const string str3PressEnableRegName = "Enable3Tap";

        // 4F, upper setting
        private const string str4FlicksActionRegName = "4PanFunc";
        private const string str4FlicksEnableRegName = "Enable4Pan";
        private const string str4FlickUpActionPathRegName = "4PanUpSettingEx";
        private const string str4FlickUpActionRegName = "4PanUpFunc";
        private const string str4FlickUpEnableRegName = "Enable4PanUp";
        private const string str4FlickDownActionPathRegName = "4PanDownSettingEx";
        private const string str4FlickDownActionRegName = "4PanDownFunc";
        private const string str4FlickDownEnableRegName = "Enable4PanDown";
        private const string str4FlickLeftActionPathRegName = "4PanLeftSettingEx";
        private const string str4FlickLeftActionRegName = "4PanLeftFunc";
        private const string str4FlickLeftEnableRegName = "Enable4PanLeft";
        private const string str4FlickRightActionPathRegName = "4PanRightSettingEx";
        private const string str4FlickRightActionRegName = "4PanRightFunc";
        private const string str4FlickRightEnableRegName = "Enable4PanRight";
        private const string str4PressActionPathRegName = "4TapSettingEx";
        private const string str4PressActionRegName = "4TapFunc";
        private const string str4PressEnableRegName = "Enable4Tap";
        
        // Device
        private int _nDeviceID;
        private string _strDevName;
        private int _nFWVersion;
        private string _strRegPath;
        private bool _bIsActive;

        // Other
        private static string strShowTrayIconRegName = "TrayIcon";
        private bool _bShowTrayIcon;

        private static string strEnablePTPModeRegName = "PTPModeOn";
        private bool _bEnablePTPMode;

        private static string strEnableTouchpadRegName = "TouchPadOnOffStatus";
        private bool _bEnableTouchpad;

        /// <summary>
        /// Cache for bTouchpadEnabledStatus; its getter overwrites it from the registry on every
        /// read.
        /// </summary>
        private bool _bTouchpadEnabledStatus;

        // Disable for USB
        private static string strDisabledForUSBRegName = "USBMouse";
        private bool _bDisabledForUSB;

        // Pointing
        private static string strPointingSpeedRegName = "GpSpeed";
        private int _nPointingSpeed;

        // Button
        private static string strEnable1FTapsRegName = "Tapping";
        private bool _bEnable1FTaps;

        /// <summary>
        /// Both the scroll and inertial-scroll names point to the one EnableWheel DWORD in the
        /// Button subkey, so the two properties edit different bits of the same value.
        /// </summary>
        private static string strEnable1FScrollRegName = "EnableWheel";
        private bool _bEnable1FScroll;

        private static string strEnable1FInertialScrollRegName = "EnableWheel";
        private bool _bEnable1FInertialScroll;

        /// <summary>
        /// The one-finger and two-finger invert settings share the InvertScrollFlag DWORD at the
        /// base key, each using its own bit.
        /// </summary>
        private static string strInvert1FScrollDirectionRegName = "InvertScrollFlag";
        private bool _bInvert1FScrollDirection;

        // Gesture
        private static string strEnable2FTapsRegName = "Enable2Tap";
        private bool _bEnable2FTaps;

        private static string strEnable2FScrollRegName = "EnablePan";
        private bool _bEnable2FScroll;

        /// <summary>
        /// Stored as a bit mask tested with GPSettings.ENABLE_2FSCROLL_INERTIAL, not as a plain 0/1
        /// like the other Gesture flags.
        /// </summary>
        private static string strEnable2FInertialScrollRegName = "Enable2Flick";
        private bool _bEnable2FInertialScroll;

        private static string strInvert2FScrollDirectionRegName = "InvertScrollFlag";
        private bool _bInvert2FScrollDirection;

        /// <summary>
        /// Kept and written in raw registry units with no scaling or range check.
        /// </summary>
        private static string strScrollSpeedSettingRegName = "PanSetting";
        private int _nScrollSpeedSetting;

        private static string strEnableRotateRegName = "EnableTwist";
        private bool _bEnableRotate;

        private static string strEnableZoomRegName = "EnablePinch";
        private bool _bEnableZoom;

        private static string strInertialMovementRegName = "EnableInertialMovement";
        private bool _bEnableInertialMovement;

        // 3F, upper setting
        private int _n3FlicksAction;
        private bool _b3FlicksEnable;
        private string _str3FlickUpActionPath;
        private int _n3FlickUpAction;
        private bool _b3FlickUpEnable;
        private string _str3FlickDownActionPath;
        private int _n3FlickDownAction;
        private bool _b3FlickDownEnable;
        private string _str3FlickLeftActionPath;
        private int _n3FlickLeftAction;
        private bool _b3FlickLeftEnable;
        private string _str3FlickRightActionPath;
        private int _n3FlickRightAction;
        private bool _b3FlickRightEnable;
        private string _str3PressActionPath;
        private int _n3PressAction;
        private bool _b3PressEnable;

        // 4F, upper setting
        private int _n4FlicksAction;
        private bool _b4FlicksEnable;
        private string _str4FlickUpActionPath;
        private int _n4FlickUpAction;
        private bool _b4FlickUpEnable;
        private string _str4FlickDownActionPath;
        private int _n4FlickDownAction;
        private bool _b4FlickDownEnable;
        private string _str4FlickLeftActionPath;
        private int _n4FlickLeftAction;
        private bool _b4FlickLeftEnable;
        private string _str4FlickRightActionPath;
        private int _n4FlickRightAction;
        private bool _b4FlickRightEnable;
        private string _str4PressActionPath;
        private int _n4PressAction;
        private bool _b4PressEnable;

        // Touch Guard
        private static string strTouchGuardSettingRegName = "TouchGuardLevel";
        private int _nTouchGuardSetting;


        /// <summary>
        /// Only the active flag is set here. Every cached setting keeps its C# default (false, 0 or
        /// null) until the matching Get…FromReg method runs.
        /// </summary>
        public TPDevice()
        {
            bIsActive = true;
        }

#region Support Functions

        /////////////////////////////////////////////////////////////////////////////
        // Save settings to registry.
        //
        //   objSetting:       Object that has to be saved.
        //   strRegSubKeyName: Registry subkey name. (under Veltafen\Apoint\)
        //   strRegValueName:  Registry value name.
        //
        private int SaveSettingToReg(int objSetting, string strRegSubKeyName, string strRegValueName)
        {
            // Returns 0 on success and -1 when the write throws. No caller in this class checks
            // the result, so a failed write leaves the cached field changed but the registry
            // unchanged.
            int nRt = 0;
            string regPath = "SOFTWARE\\Veltafen\\Apoint";
            // An empty subkey writes to the base key itself, e.g. ("Gesture", "3TapFunc") targets
            // the Gesture subkey's 3TapFunc value. A null subkey also passes this test and yields
            // a path ending in a backslash.
            if (strRegSubKeyName != "")
            {
                regPath = regPath + "\\" + strRegSubKeyName;
            }
            try
            {
                // The int is cast to uint, keeping its bit pattern, so a setting of -1 is stored
                // as 0xFFFFFFFF, which GetSettingFromReg reads back as -1 and reports as a failed
                // read.
                ImportFunctions.rpc_write_reg_dw(GPSettings.REG_RT_HKCU, regPath, strRegValueName, 4, (uint) objSetting);
            }
            catch
            {
                nRt = -1;
            }
            return nRt;
        }

        /////////////////////////////////////////////////////////////////////////////
        // Save settings to registry with REG_SZ data.
        //
        //   objSetting:        Object that has to be saved.
        //   strRegSubKeyName:  Registry subkey name. (under Veltafen\Apoint\)
        //   strRegValueName:   Registry value name.
        //
        private int SaveSettingToRegSz(string objSetting, string strRegSubKeyName, string strRegValueName)
        {
            // Same path building and error reporting as SaveSettingToReg, but the value is written
            // as a string.
            int nRt = 0;
            string regPath = "SOFTWARE\\Veltafen\\Apoint";
            if (strRegSubKeyName != "")
            {
                regPath = regPath + "\\" + strRegSubKeyName;
            }
            try
            {
                // The byte count is two bytes per UTF-16 character, e.g. a 10-character path gives
                // 20. A null objSetting throws at .Length and is returned as -1; the callers here
                // pass path properties, which turn null into "".
                ImportFunctions.rpc_write_reg_sz(GPSettings.REG_RT_HKCU, regPath, strRegValueName, 50, objSetting, (uint)(objSetting.Length * 2));
            }
            catch
            {
                nRt = -1;
            }
            return nRt;
        }

        /////////////////////////////////////////////////////////////////////////////
        // Get settings from REG with REG_SZ data.
        //
        //   regType:           1 -> Read; otherwise returns null.
        //   strRegSubKeyName:  Registry subkey name. (under Veltafen\Apoint\)
        //   strRegValueName:   Registry value name.

        private string GetSettingFromRegSz(int regType, string strRegSubKeyName, string strRegValueName)
        {
            // The 260-character buffer caps how long a returned launch path can be.
            char[] strKey = new char[260]; // MAX_PATH, for a launch path
            string strDefaultValue = "default";
            ulong dwNum = 0;
            string regPath = null;
            string strRt;

            if (strRegSubKeyName != "")
            {
                regPath = "SOFTWARE\\Veltafen\\Apoint\\" + strRegSubKeyName;
            }
            else
            {
                regPath = "SOFTWARE\\Veltafen\\Apoint";
            }
            try
            {
                if (regType == GPSettings.REG_TYPE_SZ)
                {
                    // The read fills strKey in place; "default" is the text handed to the read
                    // call alongside the buffer.
                    ImportFunctions.rpc_read_reg_sz(GPSettings.REG_RT_HKCU, regPath, strRegValueName, (uint)strKey.Length, strKey, ref dwNum, strDefaultValue, (uint)strDefaultValue.Length);
                    // Everything from the first '\0' on is unused buffer space, so only the text
                    // before it is kept, e.g. "abc\0\0…" gives "abc". If the buffer holds no '\0',
                    // all 260 characters are returned.
                    strRt = new string(strKey).Split('\0')[0];
                    return strRt;
                }


            }
            catch
            {
                strRt = null;
            }

            // Reached only when regType is not GPSettings.REG_TYPE_SZ or the read threw; in both
            // cases the caller gets null.
            strRt = null;

            return strRt;
        }

        /////////////////////////////////////////////////////////////////////////////
        // Get settings from registry.
        //
        //   regType:           0 -> Read; otherwise returns -1.
        //   strRegSubKeyName:  Registry subkey name. (under Veltafen\Apoint\)
        //   strRegValueName:   Registry value name.
        //
        private int GetSettingFromReg(int regType, string strRegSubKeyName, string strRegValueName)
        {
            int lRetValue = -1;
            // Starts as 0xFFFFFFFF, the unsigned form of -1.
            uint dwKeyValue = (uint) lRetValue;
            string regPath = null;
            int nRt;
            
            if (strRegSubKeyName != "")
            {
                regPath = "SOFTWARE\\Veltafen\\Apoint\\" + strRegSubKeyName;
            }
            else
            {
                regPath = "SOFTWARE\\Veltafen\\Apoint";
            }

            try
            {
                if (regType == GPSettings.REG_TYPE_DW)
                {
                    // Casting back to int keeps the bit pattern, so stored values above
                    // int.MaxValue come back negative, and a stored 0xFFFFFFFF comes back as -1,
                    // which callers cannot tell apart from a failed read.
                    ImportFunctions.rpc_read_reg_dw(GPSettings.REG_RT_HKCU, regPath, strRegValueName, 4, ref dwKeyValue, 0);
                    nRt = (int) dwKeyValue;
                }
                else
                {
                    // Any regType other than GPSettings.REG_TYPE_DW returns -1 without touching
                    // the registry.
                    nRt = -1;
                }
            }
            catch
            {
                nRt = -1;
            }

            return nRt;
        }

        /////////////////////////////////////////////////////////////////////////////
        // Get settings from registry, as GetSettingFromReg, but null where it fails (-1).
        //
        private int? GetNullableSettingFromReg(int regType, string strRegSubKeyName, string strRegValueName)
        {
            // Any -1 becomes null, whether the read failed or the value really is 0xFFFFFFFF. The
            // gesture loaders then tell a missing value apart from a stored 0.
            int nRt = GetSettingFromReg(regType, strRegSubKeyName, strRegValueName);

            return (nRt != -1) ? nRt : (int?)null;
        }
#endregion

        #region Device Functions

        public int nDeviceID
        {
            get { return _nDeviceID; }
            set { _nDeviceID = value; }
        }

        public string strDevName
        {
            get { return _strDevName; }
            set { _strDevName = value; }
        }

        public int nFWVersion
        {
            get { return _nFWVersion; }
            set { _nFWVersion = value; }
        }

        public string strRegPath
        {
            get { return _strRegPath; }
            set { _strRegPath = value; }
        }

        /// <summary>
        /// Set to true by the constructor; nothing else in this class reads or changes it.
        /// </summary>
        public bool bIsActive
        {
            get { return _bIsActive; }
            set { _bIsActive = value; }
        }
        #endregion

        #region Other
        // TrayIcon
        public void GetShowTrayIconFromReg()
        {
            // The buffer holds up to 50 characters, and "TRUE" is the text handed to the read call
            // as its default.
            char[] strKey = new char[50];
            string strDefaultValue = "TRUE";
            ulong dwNum = 0;
            string strRt = "";
            int nRt = 0;
            ImportFunctions.rpc_read_reg_sz(GPSettings.REG_RT_HKCU, "SOFTWARE\\Veltafen\\Apoint\\Other", strShowTrayIconRegName, (uint)strKey.Length, strKey, ref dwNum, strDefaultValue, (uint)strDefaultValue.Length);
            strRt = new string(strKey);
            
            if (strRt != "")
            {
                // Only the text before the first '\0' is compared, case-sensitively. Any text
                // other than FALSE or TRUE, e.g. "True" or "1", leaves nRt at 0, which hides the
                // tray icon.
                if (strRt.Substring(0, strRt.IndexOf('\0')) == "FALSE")
                {
                    nRt = 0;
                }
                else if (strRt.Substring(0, strRt.IndexOf('\0')) == "TRUE")
                {
                    nRt = 1;
                }
                // Updates only the cached field; nothing is written back here.
                SetShowTrayIcon(nRt);
            }
            else
            {
                SetShowTrayIcon(TPDeviceDefaults.bShowTrayIcon ? 1 : 0);
            }
        }

        /// <summary>
        /// Any positive value means shown. Returns true only when the cached state flips, e.g.
        /// cached true and value 0 gives false and returns true, while value 5 twice in a row
        /// returns false the second time.
        /// </summary>
        public bool SetShowTrayIcon(int value)
        {
            bool bUpdated = false;

            if (value > 0)
            {
                if (!_bShowTrayIcon)
                {
                    bUpdated = true;
                }
                _bShowTrayIcon = true;
            }
            else
            {
                if (_bShowTrayIcon)
                {
                    bUpdated = true;
                }
                _bShowTrayIcon = false;
            }
            return bUpdated;
        }

        public bool bShowTrayIcon
        {
            get { return _bShowTrayIcon; }
            set
            {
                // The field changes before the write, and write exceptions are swallowed, so a
                // failed write leaves the cache and the registry different.
                _bShowTrayIcon = value;
                string strSetting;
                if (_bShowTrayIcon)
                {
                    strSetting = "TRUE";
                }
                else
                {
                    strSetting = "FALSE";
                }
                try
                {
                    // The text is passed with a byte count of two per character: 8 for TRUE and 10
                    // for FALSE.
                    ImportFunctions.rpc_write_reg_sz(GPSettings.REG_RT_HKCU, "SOFTWARE\\Veltafen\\Apoint\\Other", strShowTrayIconRegName, 50, strSetting, (uint)(strSetting.Length * 2));
                }
                catch
                {

                }
            }
        }

        /// <summary>
        /// Parses the value exactly as GetShowTrayIconFromReg does, but returns whether the cached
        /// state changed, so a caller can react only to real changes.
        /// </summary>
        public bool RefreshShowTrayIconFromReg(RegistryKey rKeyCurrentDevice)
        {
            string RegSetting = "";
            char[] strKey = new char[50];
            string strDefaultValue = "TRUE";
            ulong dwNum = 0;
            ImportFunctions.rpc_read_reg_sz(GPSettings.REG_RT_HKCU, "SOFTWARE\\Veltafen\\Apoint\\Other", strShowTrayIconRegName, (uint)strKey.Length, strKey, ref dwNum, strDefaultValue, (uint)strDefaultValue.Length);
            RegSetting = new string(strKey);
            
            if (RegSetting != "")
            {
                int nRt = 0;

                if (RegSetting.Substring(0, RegSetting.IndexOf('\0')) == "FALSE")
                {
                    nRt = 0;
                }
                else if (RegSetting.Substring(0, RegSetting.IndexOf('\0')) == "TRUE")
                {
                    nRt = 1;
                }
                return SetShowTrayIcon(nRt);
             }
             
            return false;
        }

        // EnablePTPMode
        public void GetEnablePTPModeFromReg()
        {
            // Read from the base key, not a subkey. A -1 result falls back to
            // TPDeviceDefaults.bEnablePTPMode.
            int nRt = GetSettingFromReg(GPSettings.REG_TYPE_DW, "", strEnablePTPModeRegName);

            if (nRt != -1)
            {
                SetEnablePTPMode(nRt);
            }
            else
            {
                SetEnablePTPMode(TPDeviceDefaults.bEnablePTPMode ? 1 : 0);
            }
        }

        /// <summary>
        /// Any positive value is on; 0 and negative values are off.
        /// </summary>
        public void SetEnablePTPMode(int value)
        {
            if (value > 0)
            {
                _bEnablePTPMode = true;
            }
            else
            {
                _bEnablePTPMode = false;
            }
        }

        public bool bEnablePTPMode
        {
            get 
            {
                return _bEnablePTPMode;
            }
            set
            {
                _bEnablePTPMode = value;
                int nSetting;
                if (_bEnablePTPMode)
                {
                    nSetting = 1;
                }
                else
                {
                    nSetting = 0;
                }
                // Written to the base key as 1 or 0.
                SaveSettingToReg(nSetting, "", strEnablePTPModeRegName);
            }
        }

        // EnableTouchpad
        public void GetEnableTouchpadFromReg()
        {
            // Read from the Other subkey. A -1 result falls back to
            // TPDeviceDefaults.bEnableTouchpad.
            int nRt = GetSettingFromReg(GPSettings.REG_TYPE_DW, "Other", strEnableTouchpadRegName);

            if (nRt != -1)
            {
                SetEnableTouchpad(nRt);
            }
            else
            {
                SetEnableTouchpad(TPDeviceDefaults.bEnableTouchpad ? 1 : 0);
            }
        }

        /// <summary>
        /// Positive means enabled; returns true only when the cached state flips, as
        /// SetShowTrayIcon does.
        /// </summary>
        public bool SetEnableTouchpad(int value)
        {
            bool bUpdated = false;
            
            if (value > 0)
            {
                if (!_bEnableTouchpad)
                {
                    bUpdated = true;
                }
                _bEnableTouchpad = true;
            }
            else
            {
                if (_bEnableTouchpad)
                {
                    bUpdated = true;
                }
                _bEnableTouchpad = false;
            }
            return bUpdated;
        }

        public bool bEnableTouchpad
        {
            get 
            {
                return _bEnableTouchpad;
            }
            set
            {
                _bEnableTouchpad = value;
                int nSetting;
                if (_bEnableTouchpad)
                {
                    nSetting = 1;
                }
                else
                {
                    nSetting = 0;
                }
                // Written to the Other subkey as 1 or 0.
                SaveSettingToReg(nSetting, "Other", strEnableTouchpadRegName);
            }
        }

        /// <summary>
        /// Unlike GetEnableTouchpadFromReg, a failed read does not fall back to the default: the
        /// cache stays as it was and false is returned.
        /// </summary>
        public bool RefreshEnableTouchpadFromReg()
        {
            int nRt = GetSettingFromReg(GPSettings.REG_TYPE_DW, "Other", strEnableTouchpadRegName);

            if (nRt != -1)
            {
                return SetEnableTouchpad(nRt);
            }

            return false;
        }

        public bool bTouchpadEnabledStatus
        {
            get 
            {
                // Starts at 1, and a read that throws sets the cache to true, so an unreadable
                // status counts as enabled. Any positive DWORD reads as true.
                uint dwKeyValue = 0x01;

                try
                {
                    // The value name TouchpadEnabledStatus is not the TouchPadOnOffStatus value
                    // that bEnableTouchpad uses.
                    ImportFunctions.rpc_read_reg_dw(GPSettings.REG_RT_HKCU, "SOFTWARE\\Veltafen\\Apoint\\Other", "TouchpadEnabledStatus", 4, ref dwKeyValue, 1);
                    _bTouchpadEnabledStatus = ((int)dwKeyValue > 0)? true:false;
                }
                catch
                {
                    _bTouchpadEnabledStatus = true;
                }

                return _bTouchpadEnabledStatus;
            }
            set
            {
                // Changes only the cache, and nothing is written; the next get re-reads the
                // registry and overwrites this value.
                _bTouchpadEnabledStatus = value;
            }
        }

        // Disable for USB
        public void GetDisabledForUSBFromReg()
        {
            // No default is applied: on a failed read the field keeps its current value, which is
            // false on a new instance.
            int nRt = GetSettingFromReg(GPSettings.REG_TYPE_DW, "USBMouse", strDisabledForUSBRegName);

            if (nRt != -1)
            {
                SetDisabledForUSB(nRt);
            }
        }

        public void SetDisabledForUSB(int value)
        {
            if (value > 0)
            {
                _bDisabledForUSB = true;
            }
            else
            {
                _bDisabledForUSB = false;
            }
        }

        public bool bDisabledForUSB
        {
            get 
            {
                return _bDisabledForUSB;
            }
            set
            {
                _bDisabledForUSB = value;
                int nSetting;
                if (_bDisabledForUSB)
                {
                    nSetting = 1;
                }
                else
                {
                    nSetting = 0;
                }
                SaveSettingToReg(nSetting, "USBMouse", strDisabledForUSBRegName);
            }
        }
        #endregion

        #region Pointing
        public void GetPointingSpeedSettingFromReg()
        {
            // Read from the Orientation subkey. The default from TPDeviceDefaults goes into the
            // field unscaled, just like a value read from the registry.
            int nRt = GetSettingFromReg(GPSettings.REG_TYPE_DW, "Orientation", strPointingSpeedRegName);

            if (nRt != -1)
            {
                SetPointingSpeedSetting(nRt);
            }
            else
            {
                SetPointingSpeedSetting(TPDeviceDefaults.nPointingSpeed);
            }
        }

        public void SetPointingSpeedSetting(int value)
        {
            // Takes raw registry units; the value is not divided by GPSettings.MotionSpeed_Base
            // here.
            _nPointingSpeed = value;
        }

        public int nPointingSpeed
        {
            get
            {
                // Integer division truncates. With a base of 10, for example, a raw value of 57
                // reads as 5.
                return _nPointingSpeed / GPSettings.MotionSpeed_Base;
            }
            set
            {
                // With a base of 10, for example, setting 3 stores and writes 30; reading it back
                // gives 3.
                _nPointingSpeed = value * GPSettings.MotionSpeed_Base;
                SaveSettingToReg(_nPointingSpeed, "Orientation", strPointingSpeedRegName);
            }
        }
        #endregion

        #region Button
        public void GetEnable1FTapsFromReg()
        {
            // The value lives at Tapping\Tapping. A failed read leaves the cached flag as it was.
            int nRt = GetSettingFromReg(GPSettings.REG_TYPE_DW, "Tapping", strEnable1FTapsRegName);

            if (nRt != -1)
            {
                SetEnable1FTaps(nRt);
            }
        }

        public void SetEnable1FTaps(int value)
        {
            // Only bit 0 counts, e.g. 1, 3 or 5 enable tapping and 2 or 4 disable it.
            if ((value & 1) > 0)
            {
                _bEnable1FTaps = true;
            }
            else
            {
                _bEnable1FTaps = false;
            }
        }

        public bool bEnable1FTaps
        {
            get
            {
                return _bEnable1FTaps;
            }
            set
            {
                _bEnable1FTaps = value;
                int nSetting;
                if (_bEnable1FTaps)
                {
                    nSetting = 1;
                }
                else
                {
                    nSetting = 0;
                }
                // Writes a plain 1 or 0, so any other bits of the Tapping DWORD are dropped.
                SaveSettingToReg(nSetting, "Tapping", strEnable1FTapsRegName);
            }
        }

        public void GetEnable1FScrollFromReg()
        {
            // Reads the shared EnableWheel DWORD in the Button subkey. A failed read leaves the
            // field unchanged.
            int nRt = GetSettingFromReg(GPSettings.REG_TYPE_DW, "Button", strEnable1FScrollRegName);

            if (nRt != -1)
            {
                SetEnable1FScroll(nRt);
            }
        }

        public void SetEnable1FScroll(int value)
        {
            // Only the GPSettings.ENABLE_1FSCROLL bit matters; the inertial bit in the same DWORD
            // is ignored here.
            if ((value & GPSettings.ENABLE_1FSCROLL) > 0)
            {
                _bEnable1FScroll = true;
            }
            else
            {
                _bEnable1FScroll = false;
            }
        }

        public bool bEnable1FScroll
        {
            get 
            {
                return _bEnable1FScroll;
            }
            set
            {
                _bEnable1FScroll = value;
                int nSetting = 0;
                // The current DWORD is re-read so the other bits, such as the inertial-scroll bit,
                // are kept. If the read fails, nSetting stays 0 and only this bit is written.
                int getvalue = GetSettingFromReg(GPSettings.REG_TYPE_DW, "Button", strEnable1FScrollRegName);
                
                if (getvalue != -1)
                {
                    nSetting = getvalue;
                }

                if (_bEnable1FScroll)
                {
                    nSetting |= GPSettings.ENABLE_1FSCROLL;
                }
                else
                {
                    // Clears just the scroll bit and leaves every other bit as read.
                    nSetting &= (~GPSettings.ENABLE_1FSCROLL);
                }
                SaveSettingToReg(nSetting, "Button", strEnable1FScrollRegName);
            }
        }

        public void GetEnable1FInertialScrollFromReg()
        {
            // Same DWORD as GetEnable1FScrollFromReg, read again and tested for a different bit.
            int nRt = GetSettingFromReg(GPSettings.REG_TYPE_DW, "Button", strEnable1FInertialScrollRegName);

            if (nRt != -1)
            {
                SetEnable1FInertialScroll(nRt);
            }
        }

        public void SetEnable1FInertialScroll(int value)
        {
            // Only the GPSettings.ENABLE_1FSCROLL_INERTIAL bit is tested.
            if ((value & GPSettings.ENABLE_1FSCROLL_INERTIAL) > 0)
            {
                _bEnable1FInertialScroll = true;
            }
            else
            {
                _bEnable1FInertialScroll = false;
            }
        }

        public bool bEnable1FInertialScroll
        {
            get 
            {
                return _bEnable1FInertialScroll;
            }
            set
            {
                _bEnable1FInertialScroll = value;
                int nSetting = 0;
                // Read-modify-write on the shared EnableWheel value keeps the plain scroll bit; a
                // failed read starts from 0.
                int getvalue = GetSettingFromReg(GPSettings.REG_TYPE_DW, "Button", strEnable1FInertialScrollRegName);

                if (getvalue != -1)
                {
                    nSetting = getvalue;
                }

                if (_bEnable1FInertialScroll)
                {
                    nSetting |= GPSettings.ENABLE_1FSCROLL_INERTIAL;
                }
                else
                {
                    nSetting &= (~GPSettings.ENABLE_1FSCROLL_INERTIAL);
                }
                SaveSettingToReg(nSetting, "Button", strEnable1FInertialScrollRegName);
            }
        }

        public void GetInvert1FScrollDirectionFromReg()
        {
            // InvertScrollFlag lives at the base key and is shared with the two-finger invert
            // setting.
            int nRt = GetSettingFromReg(GPSettings.REG_TYPE_DW, "", strInvert1FScrollDirectionRegName);

            if (nRt != -1)
            {
                SetInvert1FScrollDirection(nRt);
            }
        }

        public void SetInvert1FScrollDirection(int value)
        {
            // The logic is inverted: a set bit means not inverted. For example, a stored 0 makes
            // the direction inverted, and a stored value with the bit set does not.
            if ((value & GPSettings.ENABLE_1FSCROLL_INVERT) > 0)
            {
                _bInvert1FScrollDirection = false;
            }
            else
            {
                _bInvert1FScrollDirection = true;
            }
        }

        public bool bInvert1FScrollDirection
        {
            get 
            {
                return _bInvert1FScrollDirection;
            }
            set
            {
                _bInvert1FScrollDirection = value;
                int nSetting = 0;
                // Re-read so the two-finger invert bit in the same DWORD is kept; a failed read
                // starts from 0.
                int getvalue = GetSettingFromReg(GPSettings.REG_TYPE_DW, "", strInvert1FScrollDirectionRegName);

                if (getvalue != -1)
                {
                    nSetting = getvalue;
                }

                // Follows the inverted rule: inverted clears the bit, and not inverted sets it.
                if (_bInvert1FScrollDirection)
                {
                    nSetting &= (~GPSettings.ENABLE_1FSCROLL_INVERT);
                }
                else
                {
                    nSetting |= GPSettings.ENABLE_1FSCROLL_INVERT;
                }
                SaveSettingToReg(nSetting, "", strInvert1FScrollDirectionRegName);
            }
        }
        #endregion
        
        #region Gesture
        public void GetEnable2FTapsFromReg()
        {
            // Read from the Gesture subkey; a failed read keeps the current flag.
            int nRt = GetSettingFromReg(GPSettings.REG_TYPE_DW, "Gesture", strEnable2FTapsRegName);

            if (nRt != -1)
            {
                SetEnable2FTaps(nRt);
            }
        }

        public void SetEnable2FTaps(int value)
        {
            // Any positive value enables two-finger taps.
            if (value > 0)
            {
                _bEnable2FTaps = true;
            }
            else
            {
                _bEnable2FTaps = false;
            }
        }

        public bool bEnable2FTaps
        {
            get
            {
                return _bEnable2FTaps;
            }
            set
            {
                _bEnable2FTaps = value;
                int nSetting;
                if (_bEnable2FTaps)
                {
                    nSetting = 1;
                }
                else
                {
                    nSetting = 0;
                }
                SaveSettingToReg(nSetting, "Gesture", strEnable2FTapsRegName);
            }
        }

        public void GetEnable2FScrollFromReg()
        {
            // EnablePan in the Gesture subkey; a failed read keeps the current flag.
            int nRt = GetSettingFromReg(GPSettings.REG_TYPE_DW, "Gesture", strEnable2FScrollRegName);

            if (nRt != -1)
            {
                SetEnable2FScroll(nRt);
            }
        }

        public void SetEnable2FScroll(int value)
        {
            if (value > 0)
            {
                _bEnable2FScroll = true;
            }
            else
            {
                _bEnable2FScroll = false;
            }
        }

        public bool bEnable2FScroll
        {
            get
            {
                return _bEnable2FScroll;
            }
            set
            {
                _bEnable2FScroll = value;
                int nSetting;
                if (_bEnable2FScroll)
                {
                    nSetting = 1;
                    // Turning two-finger scroll on also turns inertial scroll on through its
                    // property, which writes Enable2Flick before EnablePan is written below.
                    // Turning scroll off leaves inertial scroll as it is.
                    bEnable2FInertialScroll = true;
                }
                else
                {
                    nSetting = 0;
                }
                SaveSettingToReg(nSetting, "Gesture", strEnable2FScrollRegName);
            }
        }

        public void GetEnable2FInertialScrollFromReg()
        {
            // Enable2Flick is read as a bit mask; a failed read keeps the current flag.
            int nRt = GetSettingFromReg(GPSettings.REG_TYPE_DW, "Gesture", strEnable2FInertialScrollRegName);

            if (nRt != -1)
            {
                SetEnable2FInertialScroll(nRt);
            }
        }

        public void SetEnable2FInertialScroll(int value)
        {
            // Only the GPSettings.ENABLE_2FSCROLL_INERTIAL bit is tested.
            if ((value & GPSettings.ENABLE_2FSCROLL_INERTIAL) > 0)
            {
                _bEnable2FInertialScroll = true;
            }
            else
            {
                _bEnable2FInertialScroll = false;
            }
        }

        public bool bEnable2FInertialScroll
        {
            get
            {
                return _bEnable2FInertialScroll;
            }
            set
            {
                _bEnable2FInertialScroll = value;
                int nSetting = 0;
                if (_bEnable2FInertialScroll)
                {
                    // The whole DWORD is written as just this flag or 0, with no
                    // read-modify-write, so any other bits stored in Enable2Flick are not kept.
                    nSetting = GPSettings.ENABLE_2FSCROLL_INERTIAL;
                }
                else
                {
                    nSetting = 0;
                }
                SaveSettingToReg(nSetting, "Gesture", strEnable2FInertialScrollRegName);
            }
        }

        public void GetInvert2FScrollDirectionFromReg()
        {
            // Same root InvertScrollFlag DWORD that the one-finger setting uses, tested for a
            // different bit.
            int nRt = GetSettingFromReg(GPSettings.REG_TYPE_DW, "", strInvert2FScrollDirectionRegName);

            if (nRt != -1)
            {
                SetInvert2FScrollDirection(nRt);
            }
        }

        public void SetInvert2FScrollDirection(int value)
        {
            // A set GPSettings.ENABLE_2FSCROLL_INVERT bit means not inverted, mirroring the
            // one-finger rule.
            if ((value & GPSettings.ENABLE_2FSCROLL_INVERT) > 0)
            {
                _bInvert2FScrollDirection = false;
            }
            else
            {
                _bInvert2FScrollDirection = true;
            }
        }

        public bool bInvert2FScrollDirection
        {
            get
            {
                return _bInvert2FScrollDirection;
            }
            set
            {
                _bInvert2FScrollDirection = value;
                int nSetting = 0;
                // Re-read so the one-finger invert bit survives; a failed read starts from 0.
                int getvalue = GetSettingFromReg(GPSettings.REG_TYPE_DW, "", strInvert2FScrollDirectionRegName);

                if (getvalue != -1)
                {
                    nSetting = getvalue;
                }

                // Inverted clears the bit; not inverted sets it.
                if (_bInvert2FScrollDirection)
                {
                    nSetting &= (~GPSettings.ENABLE_2FSCROLL_INVERT);
                }
                else
                {
                    nSetting |= GPSettings.ENABLE_2FSCROLL_INVERT;
                }
                SaveSettingToReg(nSetting, "", strInvert2FScrollDirectionRegName);
            }
        }

        public void GetScrollSpeedSettingFromReg()
        {
            // PanSetting in the Gesture subkey. No default: a failed read keeps the current speed.
            int nRt = GetSettingFromReg(GPSettings.REG_TYPE_DW, "Gesture", strScrollSpeedSettingRegName);

            if (nRt != -1)
            {
                SetScrollSpeedSetting(nRt);
            }
        }

        public void SetScrollSpeedSetting(int value)
        {
            _nScrollSpeedSetting = value;
        }

        public int nScrollSpeedSetting
        {
            get
            {
                return _nScrollSpeedSetting;
            }
            set
            {
                _nScrollSpeedSetting = value;
                // Written on every assignment, even when the value is unchanged.
                SaveSettingToReg(_nScrollSpeedSetting, "Gesture", strScrollSpeedSettingRegName);
            }
        }


        public void GetEnableRotateFromReg()
        {
            // EnableTwist in the Gesture subkey; a failed read keeps the current flag.
            int nRt = GetSettingFromReg(GPSettings.REG_TYPE_DW, "Gesture", strEnableRotateRegName);

            if (nRt != -1)
            {
                SetEnableRotate(nRt);
            }
        }

        public void SetEnableRotate(int value)
        {
            // Any positive value enables rotation.
            if (value > 0)
            {
                _bEnableRotate = true;
            }
            else
            {
                _bEnableRotate = false;
            }
        }

        public bool bEnableRotate
        {
            get
            {
                return _bEnableRotate;
            }
            set
            {
                _bEnableRotate = value;
                int nSetting;
                if (_bEnableRotate)
                {
                    nSetting = 1;
                }
                else
                {
                    nSetting = 0;
                }
                SaveSettingToReg(nSetting, "Gesture", strEnableRotateRegName);
            }
        }

        public void GetEnableZoomFromReg()
        {
            // EnablePinch in the Gesture subkey; a failed read keeps the current flag.
            int nRt = GetSettingFromReg(GPSettings.REG_TYPE_DW, "Gesture", strEnableZoomRegName);

            if (nRt != -1)
            {
                SetEnableZoom(nRt);
            }
        }

        public void SetEnableZoom(int value)
        {
            // Any positive value enables zoom.
            if (value > 0)
            {
                _bEnableZoom = true;
            }
            else
            {
                _bEnableZoom = false;
            }
        }

        public bool bEnableZoom
        {
            get
            {
                return _bEnableZoom;
            }
            set
            {
                _bEnableZoom = value;
                int nSetting;
                if (_bEnableZoom)
                {
                    nSetting = 1;
                }
                else
                {
                    nSetting = 0;
                }
                SaveSettingToReg(nSetting, "Gesture", strEnableZoomRegName);
            }
        }

        public void GetEnableInertialMovementFromReg()
        {
            // Read from its own InertialMovement subkey, not from Gesture.
            int nRt = GetSettingFromReg(GPSettings.REG_TYPE_DW, "InertialMovement", strInertialMovementRegName);

            if (nRt != -1)
            {
                SetEnableInertialMovement(nRt);
            }
        }

        public void SetEnableInertialMovement(int value)
        {
            // Any positive value enables inertial movement.
            if (value > 0)
            {
                _bEnableInertialMovement = true;
            }
            else
            {
                _bEnableInertialMovement = false;
            }
        }

        public bool bEnableInertialMovement
        {
            get
            {
                return _bEnableInertialMovement;
            }
            set
            {
                _bEnableInertialMovement = value;
                int nSetting;
                if (_bEnableInertialMovement)
                {
                    nSetting = 1;
                }
                else
                {
                    nSetting = 0;
                }

                // Written as 1 or 0 to the InertialMovement subkey.
                SaveSettingToReg(nSetting, "InertialMovement", strInertialMovementRegName);
            }
        }

        // 3F, upper setting
        public void Get3FlicksActionFromReg()
        {
            // A failed action read stores 0 and sends a debug line; the enable flag is read
            // separately next.
            int? nRt = GetNullableSettingFromReg(GPSettings.REG_TYPE_DW, "Gesture", str3FlicksActionRegName);
            _n3FlicksAction = nRt ?? 0;
            DbgOut.WriteLineIf(!nRt.HasValue, "Read registry error " + str3FlicksActionRegName);

            nRt = GetNullableSettingFromReg(GPSettings.REG_TYPE_DW, "Gesture", str3FlicksEnableRegName);
            // Comparing a null int? with 0 gives true for !=, so a missing enable value counts as
            // enabled: null gives true, 0 gives false, 3 gives true.
            _b3FlicksEnable = nRt != 0 || !nRt.HasValue;
            DbgOut.WriteLineIf(!nRt.HasValue, "Read registry error " + str3FlicksEnableRegName);
        }

        public int n3FlicksAction
        {
            // A disabled gesture reports action 0 while its stored code is kept.
            get { return (_b3FlicksEnable) ? _n3FlicksAction : 0; }
            set
            {
                // The action is written only when it changes.
                if (_n3FlicksAction != value)
                {
                    _n3FlicksAction = value;
                    SaveSettingToReg(_n3FlicksAction, "Gesture", str3FlicksActionRegName);
                }
                
                // The enable flag follows the action: nonzero enables and 0 disables. For example,
                // a stored action of 5 with Enable3Pan 0 reads as 0; assigning 5 writes no action
                // but sets and writes the enable flag as 1.
                if (_b3FlicksEnable != (_n3FlicksAction != 0))
                {
                    _b3FlicksEnable = (_n3FlicksAction != 0);
                    SaveSettingToReg((_b3FlicksEnable) ? 1 : 0, "Gesture", str3FlicksEnableRegName);
                }
            }
        }

        public string str3FlickUpActionPath
        {
            // Never returns null: an unset or failed path reads as "".
            get { return (_str3FlickUpActionPath != null) ? _str3FlickUpActionPath : ""; }
            set { _str3FlickUpActionPath = value; }
        }

        public void Get3FlickUpActionFromReg()
        {
            // Loads the action, enable flag and path for the up flick; each failed read sends its
            // own debug line.
            int? nRt = GetNullableSettingFromReg(GPSettings.REG_TYPE_DW, "Gesture", str3FlickUpActionRegName);
            _n3FlickUpAction = nRt ?? 0;
            DbgOut.WriteLineIf(!nRt.HasValue, "Read registry error " + str3FlickUpActionRegName);

            nRt = GetNullableSettingFromReg(GPSettings.REG_TYPE_DW, "Gesture", str3FlickUpEnableRegName);
            _b3FlickUpEnable = nRt != 0 || !nRt.HasValue;
            DbgOut.WriteLineIf(!nRt.HasValue, "Read registry error " + str3FlickUpEnableRegName);

            // Null when the string read failed or the key is not read as REG_TYPE_SZ.
            _str3FlickUpActionPath = GetSettingFromRegSz(GPSettings.REG_TYPE_SZ, "Gesture", str3FlickUpActionPathRegName);
            DbgOut.WriteLineIf(_str3FlickUpActionPath == null, "Read registry error " + str3FlickUpActionPathRegName);
        }

        public int n3FlickUpAction
        {
            get
            {
                // Returns 0 while the up flick is disabled, whatever code is stored.
                return (_b3FlickUpEnable) ? _n3FlickUpAction : 0;
            }
            set
            {
                if (_n3FlickUpAction != value)
                {
                    _n3FlickUpAction = value;
                    // Skipped when the code is unchanged, so assigning the current code writes
                    // nothing here.
                    SaveSettingToReg(_n3FlickUpAction, "Gesture", str3FlickUpActionRegName);
                }
                
                if (_b3FlickUpEnable != (_n3FlickUpAction != 0))
                {
                    // Keeps Enable3PanUp in step with the code: assigning 0 disables the gesture.
                    _b3FlickUpEnable = (_n3FlickUpAction != 0);
                    SaveSettingToReg((_b3FlickUpEnable) ? 1 : 0, "Gesture", str3FlickUpEnableRegName);
                }
                
                // Checks the incoming value, so the path is saved on every LaunchApplication
                // assignment, even when the code itself did not change. str3FlickUpActionPath must
                // already hold the new path at this point.
                if (value == (int)LaunchActionType.LaunchApplication)
                {
                    // Goes through the property, so a null path is saved as "".
                    SaveSettingToRegSz(str3FlickUpActionPath, "Gesture", str3FlickUpActionPathRegName);
                }
            }
        }

        public string str3FlickDownActionPath
        {
            // Never returns null; a missing down-flick path reads as "".
            get { return (_str3FlickDownActionPath != null) ? _str3FlickDownActionPath : ""; }
            set { _str3FlickDownActionPath = value; }
        }

        public void Get3FlickDownActionFromReg()
        {
            // Same three reads as the up flick, using the down-flick names in the Gesture subkey.
            int? nRt = GetNullableSettingFromReg(GPSettings.REG_TYPE_DW, "Gesture", str3FlickDownActionRegName);
            _n3FlickDownAction = nRt ?? 0;
            DbgOut.WriteLineIf(!nRt.HasValue, "Read registry error " + str3FlickDownActionRegName);

            nRt = GetNullableSettingFromReg(GPSettings.REG_TYPE_DW, "Gesture", str3FlickDownEnableRegName);
            _b3FlickDownEnable = nRt != 0 || !nRt.HasValue;
            DbgOut.WriteLineIf(!nRt.HasValue, "Read registry error " + str3FlickDownEnableRegName);

            // Null when the path string could not be read.
            _str3FlickDownActionPath = GetSettingFromRegSz(GPSettings.REG_TYPE_SZ, "Gesture", str3FlickDownActionPathRegName);
            DbgOut.WriteLineIf(_str3FlickDownActionPath == null, "Read registry error " + str3FlickDownActionPathRegName);
        }

        public int n3FlickDownAction
        {
            get
            {
                // A disabled down flick reports 0.
                return (_b3FlickDownEnable) ? _n3FlickDownAction : 0;
            }
            set
            {
                if (_n3FlickDownAction != value)
                {
                    _n3FlickDownAction = value;
                    // Written only when the code changes.
                    SaveSettingToReg(_n3FlickDownAction, "Gesture", str3FlickDownActionRegName);
                }
                
                if (_b3FlickDownEnable != (_n3FlickDownAction != 0))
                {
                    // Nonzero code enables, 0 disables; the flag is written only when it flips.
                    _b3FlickDownEnable = (_n3FlickDownAction != 0);
                    SaveSettingToReg((_b3FlickDownEnable) ? 1 : 0, "Gesture", str3FlickDownEnableRegName);
                }
                
                // Saves the down path on every LaunchApplication assignment; set
                // str3FlickDownActionPath first.
                if (value == (int)LaunchActionType.LaunchApplication)
                {
                    SaveSettingToRegSz(str3FlickDownActionPath, "Gesture", str3FlickDownActionPathRegName);
                }
            }
        }

        public string str3FlickLeftActionPath
        {
            // Null becomes "" for the left-flick path.
            get { return (_str3FlickLeftActionPath != null) ? _str3FlickLeftActionPath : ""; }
            set { _str3FlickLeftActionPath = value; }
        }

        public void Get3FlickLeftActionFromReg()
        {
            // Same three reads as the other directions, using the left-flick names.
            int? nRt = GetNullableSettingFromReg(GPSettings.REG_TYPE_DW, "Gesture", str3FlickLeftActionRegName);
            _n3FlickLeftAction = nRt ?? 0;
            DbgOut.WriteLineIf(!nRt.HasValue, "Read registry error " + str3FlickLeftActionRegName);

            nRt = GetNullableSettingFromReg(GPSettings.REG_TYPE_DW, "Gesture", str3FlickLeftEnableRegName);
            _b3FlickLeftEnable = nRt != 0 || !nRt.HasValue;
            DbgOut.WriteLineIf(!nRt.HasValue, "Read registry error " + str3FlickLeftEnableRegName);

            _str3FlickLeftActionPath = GetSettingFromRegSz(GPSettings.REG_TYPE_SZ, "Gesture", str3FlickLeftActionPathRegName);
            DbgOut.WriteLineIf(_str3FlickLeftActionPath == null, "Read registry error " + str3FlickLeftActionPathRegName);
        }

        public int n3FlickLeftAction
        {
            get
            {
                // A disabled left flick reports 0.
                return (_b3FlickLeftEnable) ? _n3FlickLeftAction : 0;
            }
            set
            {
                if (_n3FlickLeftAction != value)
                {
                    _n3FlickLeftAction = value;
                    // Written only when the code changes.
                    SaveSettingToReg(_n3FlickLeftAction, "Gesture", str3FlickLeftActionRegName);
                }
                
                if (_b3FlickLeftEnable != (_n3FlickLeftAction != 0))
                {
                    // The enable flag mirrors whether the code is nonzero.
                    _b3FlickLeftEnable = (_n3FlickLeftAction != 0);
                    SaveSettingToReg((_b3FlickLeftEnable) ? 1 : 0, "Gesture", str3FlickLeftEnableRegName);
                }
                
                // Saves the left path whenever LaunchApplication is assigned, so set
                // str3FlickLeftActionPath first.
                if (value == (int)LaunchActionType.LaunchApplication)
                {
                    SaveSettingToRegSz(str3FlickLeftActionPath, "Gesture", str3FlickLeftActionPathRegName);
                }
            }
        }

        public string str3FlickRightActionPath
        {
            // Null becomes "" for the right-flick path.
            get { return (_str3FlickRightActionPath != null) ? _str3FlickRightActionPath : ""; }
            set { _str3FlickRightActionPath = value; }
        }

        public void Get3FlickRightActionFromReg()
        {
            // Same three reads, using the right-flick names.
            int? nRt = GetNullableSettingFromReg(GPSettings.REG_TYPE_DW, "Gesture", str3FlickRightActionRegName);
            _n3FlickRightAction = nRt ?? 0;
            DbgOut.WriteLineIf(!nRt.HasValue, "Read registry error " + str3FlickRightActionRegName);

            nRt = GetNullableSettingFromReg(GPSettings.REG_TYPE_DW, "Gesture", str3FlickRightEnableRegName);
            _b3FlickRightEnable = nRt != 0 || !nRt.HasValue;
            DbgOut.WriteLineIf(!nRt.HasValue, "Read registry error " + str3FlickRightEnableRegName);

            _str3FlickRightActionPath = GetSettingFromRegSz(GPSettings.REG_TYPE_SZ, "Gesture", str3FlickRightActionPathRegName);
            DbgOut.WriteLineIf(_str3FlickRightActionPath == null, "Read registry error " + str3FlickRightActionPathRegName);
        }

        public int n3FlickRightAction
        {
            get
            {
                // A disabled right flick reports 0.
                return (_b3FlickRightEnable) ? _n3FlickRightAction : 0;
            }
            set
            {
                if (_n3FlickRightAction != value)
                {
                    _n3FlickRightAction = value;
                    // Written only when the code changes.
                    SaveSettingToReg(_n3FlickRightAction, "Gesture", str3FlickRightActionRegName);
                }
                
                if (_b3FlickRightEnable != (_n3FlickRightAction != 0))
                {
                    // The enable flag mirrors whether the code is nonzero.
                    _b3FlickRightEnable = (_n3FlickRightAction != 0);
                    SaveSettingToReg((_b3FlickRightEnable) ? 1 : 0, "Gesture", str3FlickRightEnableRegName);
                }
                
                // Saves the right path on each LaunchApplication assignment; set
                // str3FlickRightActionPath first.
                if (value == (int)LaunchActionType.LaunchApplication)
                {
                    SaveSettingToRegSz(str3FlickRightActionPath, "Gesture", str3FlickRightActionPathRegName);
                }
            }
        }

        public string str3PressActionPath
        {
            // Null becomes "" for the three-finger press path.
            get { return (_str3PressActionPath != null) ? _str3PressActionPath : ""; }
            set { _str3PressActionPath = value; }
        }

        public void Get3PressActionFromReg()
        {
            // Same three reads for the press, using the 3Tap names.
            int? nRt = GetNullableSettingFromReg(GPSettings.REG_TYPE_DW, "Gesture", str3PressActionRegName);
            _n3PressAction = nRt ?? 0;
            DbgOut.WriteLineIf(!nRt.HasValue, "Read registry error " + str3PressActionRegName);

            nRt = GetNullableSettingFromReg(GPSettings.REG_TYPE_DW, "Gesture", str3PressEnableRegName);
            // A missing Enable3Tap counts as enabled, as it does for the flicks.
            _b3PressEnable = nRt != 0 || !nRt.HasValue;
            DbgOut.WriteLineIf(!nRt.HasValue, "Read registry error " + str3PressEnableRegName);

            _str3PressActionPath = GetSettingFromRegSz(GPSettings.REG_TYPE_SZ, "Gesture", str3PressActionPathRegName);
            DbgOut.WriteLineIf(_str3PressActionPath == null, "Read registry error " + str3PressActionPathRegName);
        }

        public int n3PressAction
        {
            get
            {
                // A disabled press reports 0.
                return _b3PressEnable ? _n3PressAction : 0;
            }
            set
            {
                if (_n3PressAction != value)
                {
                    _n3PressAction = value;
                    // Written only when the code changes.
                    SaveSettingToReg(_n3PressAction, "Gesture", str3PressActionRegName);
                }
                
                if (_b3PressEnable != (_n3PressAction != 0))
                {
                    // The enable flag mirrors whether the code is nonzero.
                    _b3PressEnable = (_n3PressAction != 0);
                    SaveSettingToReg((_b3PressEnable) ? 1 : 0, "Gesture", str3PressEnableRegName);
                }
                
                // Saves the press path on each LaunchApplication assignment; set
                // str3PressActionPath first.
                if (value == (int)LaunchActionType.LaunchApplication)
                {
                    SaveSettingToRegSz(str3PressActionPath, "Gesture", str3PressActionPathRegName);
                }
            }
        }

        // 4F, upper setting

        public void Get4FlicksActionFromReg()
        {
            // A failed read gives action 0; a missing Enable4Pan then counts as enabled, as on the
            // three-finger side.
            int? nRt = GetNullableSettingFromReg(GPSettings.REG_TYPE_DW, "Gesture", str4FlicksActionRegName);
            _n4FlicksAction = nRt ?? 0;
            DbgOut.WriteLineIf(!nRt.HasValue, "Read registry error " + str4FlicksActionRegName);

            nRt = GetNullableSettingFromReg(GPSettings.REG_TYPE_DW, "Gesture", str4FlicksEnableRegName);
            _b4FlicksEnable = nRt != 0 || !nRt.HasValue;
            DbgOut.WriteLineIf(!nRt.HasValue, "Read registry error " + str4FlicksEnableRegName);
        }

        public int n4FlicksAction
        {
            // A disabled four-finger pan reports 0.
            get { return (_b4FlicksEnable) ? _n4FlicksAction : 0; }
            set
            {
                // Written only when the code changes; this gesture has no path to save.
                if (_n4FlicksAction != value)
                {
                    _n4FlicksAction = value;
                    SaveSettingToReg(_n4FlicksAction, "Gesture", str4FlicksActionRegName);
                }
                
                if (_b4FlicksEnable != (_n4FlicksAction != 0))
                {
                    // Nonzero code enables, 0 disables; the flag is written only when it flips.
                    _b4FlicksEnable = (_n4FlicksAction != 0);
                    SaveSettingToReg((_b4FlicksEnable) ? 1 : 0, "Gesture", str4FlicksEnableRegName);
                }
            }
        }

        public string str4FlickUpActionPath
        {
            // Null becomes "" for the four-finger up path.
            get { return (_str4FlickUpActionPath != null) ? _str4FlickUpActionPath : ""; }
            set { _str4FlickUpActionPath = value; }
        }

        public void Get4FlickUpActionFromReg()
        {
            // Same three reads as the three-finger flicks, using the 4PanUp names.
            int? nRt = GetNullableSettingFromReg(GPSettings.REG_TYPE_DW, "Gesture", str4FlickUpActionRegName);
            _n4FlickUpAction = nRt ?? 0;
            DbgOut.WriteLineIf(!nRt.HasValue, "Read registry error " + str4FlickUpActionRegName);

            nRt = GetNullableSettingFromReg(GPSettings.REG_TYPE_DW, "Gesture", str4FlickUpEnableRegName);
            _b4FlickUpEnable = nRt != 0 || !nRt.HasValue;
            DbgOut.WriteLineIf(!nRt.HasValue, "Read registry error " + str4FlickUpEnableRegName);

            _str4FlickUpActionPath = GetSettingFromRegSz(GPSettings.REG_TYPE_SZ, "Gesture", str4FlickUpActionPathRegName);
            DbgOut.WriteLineIf(_str4FlickUpActionPath == null, "Read registry error " + str4FlickUpActionPathRegName);
        }

        public int n4FlickUpAction
        {
            get
            {
                // A disabled four-finger up flick reports 0.
                return (_b4FlickUpEnable) ? _n4FlickUpAction : 0;
            }
            set
            {
                if (_n4FlickUpAction != value)
                {
                    _n4FlickUpAction = value;
                    // Written only when the code changes.
                    SaveSettingToReg(_n4FlickUpAction, "Gesture", str4FlickUpActionRegName);
                }

                if (_b4FlickUpEnable != (_n4FlickUpAction != 0))
                {
                    // The enable flag mirrors whether the code is nonzero.
                    _b4FlickUpEnable = (_n4FlickUpAction != 0);
                    SaveSettingToReg((_b4FlickUpEnable) ? 1 : 0, "Gesture", str4FlickUpEnableRegName);
                }
                
                // Saves the path on each LaunchApplication assignment; set str4FlickUpActionPath
                // first.
                if (value == (int)LaunchActionType.LaunchApplication)
                {
                    SaveSettingToRegSz(str4FlickUpActionPath, "Gesture", str4FlickUpActionPathRegName);
                }
            }
        }

        public string str4FlickDownActionPath
        {
            // Null becomes "" for the four-finger down path.
            get { return (_str4FlickDownActionPath != null) ? _str4FlickDownActionPath : ""; }
            set { _str4FlickDownActionPath = value; }
        }

        public void Get4FlickDownActionFromReg()
        {
            // Same three reads, using the 4PanDown names.
            int? nRt = GetNullableSettingFromReg(GPSettings.REG_TYPE_DW, "Gesture", str4FlickDownActionRegName);
            _n4FlickDownAction = nRt ?? 0;
            DbgOut.WriteLineIf(!nRt.HasValue, "Read registry error " + str4FlickDownActionRegName);

            nRt = GetNullableSettingFromReg(GPSettings.REG_TYPE_DW, "Gesture", str4FlickDownEnableRegName);
            _b4FlickDownEnable = nRt != 0 || !nRt.HasValue;
            DbgOut.WriteLineIf(!nRt.HasValue, "Read registry error " + str4FlickDownEnableRegName);

            _str4FlickDownActionPath = GetSettingFromRegSz(GPSettings.REG_TYPE_SZ, "Gesture", str4FlickDownActionPathRegName);
            DbgOut.WriteLineIf(_str4FlickDownActionPath == null, "Read registry error " + str4FlickDownActionPathRegName);
        }

        public int n4FlickDownAction
        {
            get
            {
                // A disabled four-finger down flick reports 0.
                return (_b4FlickDownEnable) ? _n4FlickDownAction : 0;
            }
            set
            {
                if (_n4FlickDownAction != value)
                {
                    _n4FlickDownAction = value;
                    // Written only when the code changes.
                    SaveSettingToReg(_n4FlickDownAction, "Gesture", str4FlickDownActionRegName);
                }

                if (_b4FlickDownEnable != (_n4FlickDownAction != 0))
                {
                    // The enable flag mirrors whether the code is nonzero.
                    _b4FlickDownEnable = (_n4FlickDownAction != 0);
                    SaveSettingToReg((_b4FlickDownEnable) ? 1 : 0, "Gesture", str4FlickDownEnableRegName);
                }
                
                // Saves the path on each LaunchApplication assignment; set str4FlickDownActionPath
                // first.
                if (value == (int)LaunchActionType.LaunchApplication)
                {
                    SaveSettingToRegSz(str4FlickDownActionPath, "Gesture", str4FlickDownActionPathRegName);
                }
            }
        }

        public string str4FlickLeftActionPath
        {
            // Null becomes "" for the four-finger left path.
            get { return (_str4FlickLeftActionPath != null) ? _str4FlickLeftActionPath : ""; }
            set { _str4FlickLeftActionPath = value; }
        }

        public void Get4FlickLeftActionFromReg()
        {
            // Same three reads, using the 4PanLeft names.
            int? nRt = GetNullableSettingFromReg(GPSettings.REG_TYPE_DW, "Gesture", str4FlickLeftActionRegName);
            _n4FlickLeftAction = nRt ?? 0;
            DbgOut.WriteLineIf(!nRt.HasValue, "Read registry error " + str4FlickLeftActionRegName);

            nRt = GetNullableSettingFromReg(GPSettings.REG_TYPE_DW, "Gesture", str4FlickLeftEnableRegName);
            _b4FlickLeftEnable = nRt != 0 || !nRt.HasValue;
            DbgOut.WriteLineIf(!nRt.HasValue, "Read registry error " + str4FlickLeftEnableRegName);

            _str4FlickLeftActionPath = GetSettingFromRegSz(GPSettings.REG_TYPE_SZ, "Gesture", str4FlickLeftActionPathRegName);
            DbgOut.WriteLineIf(_str4FlickLeftActionPath == null, "Read registry error " + str4FlickLeftActionPathRegName);
        }

        public int n4FlickLeftAction
        {
            get
            {
                // A disabled four-finger left flick reports 0.
                return (_b4FlickLeftEnable) ? _n4FlickLeftAction : 0;
            }
            set
            {
                if (_n4FlickLeftAction != value)
                {
                    _n4FlickLeftAction = value;
                    // Written only when the code changes.
                    SaveSettingToReg(_n4FlickLeftAction, "Gesture", str4FlickLeftActionRegName);
                }

                if (_b4FlickLeftEnable != (_n4FlickLeftAction != 0))
                {
                    // The enable flag mirrors whether the code is nonzero.
                    _b4FlickLeftEnable = (_n4FlickLeftAction != 0);
                    SaveSettingToReg((_b4FlickLeftEnable) ? 1 : 0, "Gesture", str4FlickLeftEnableRegName);
                }
                
                // Saves the path on each LaunchApplication assignment; set str4FlickLeftActionPath
                // first.
                if (value == (int)LaunchActionType.LaunchApplication)
                {
                    SaveSettingToRegSz(str4FlickLeftActionPath, "Gesture", str4FlickLeftActionPathRegName);
                }
            }
        }

        public string str4FlickRightActionPath
        {
            // Null becomes "" for the four-finger right path.
            get { return (_str4FlickRightActionPath != null) ? _str4FlickRightActionPath : ""; }
            set { _str4FlickRightActionPath = value; }
        }

        public void Get4FlickRightActionFromReg()
        {
            // Same three reads, using the 4PanRight names.
            int? nRt = GetNullableSettingFromReg(GPSettings.REG_TYPE_DW, "Gesture", str4FlickRightActionRegName);
            _n4FlickRightAction = nRt ?? 0;
            DbgOut.WriteLineIf(!nRt.HasValue, "Read registry error " + str4FlickRightActionRegName);

            nRt = GetNullableSettingFromReg(GPSettings.REG_TYPE_DW, "Gesture", str4FlickRightEnableRegName);
            _b4FlickRightEnable = nRt != 0 || !nRt.HasValue;
            DbgOut.WriteLineIf(!nRt.HasValue, "Read registry error " + str4FlickRightEnableRegName);

            _str4FlickRightActionPath = GetSettingFromRegSz(GPSettings.REG_TYPE_SZ, "Gesture", str4FlickRightActionPathRegName);
            DbgOut.WriteLineIf(_str4FlickRightActionPath == null, "Read registry error " + str4FlickRightActionPathRegName);
        }

        public int n4FlickRightAction
        {
            get
            {
                // A disabled four-finger right flick reports 0.
                return (_b4FlickRightEnable) ? _n4FlickRightAction : 0;
            }
            set
            {
                if (_n4FlickRightAction != value)
                {
                    _n4FlickRightAction = value;
                    // Written only when the code changes.
                    SaveSettingToReg(_n4FlickRightAction, "Gesture", str4FlickRightActionRegName);
                }
                
                if (_b4FlickRightEnable != (_n4FlickRightAction != 0))
                {
                    // The enable flag mirrors whether the code is nonzero.
                    _b4FlickRightEnable = (_n4FlickRightAction != 0);
                    SaveSettingToReg((_b4FlickRightEnable) ? 1 : 0, "Gesture", str4FlickRightEnableRegName);
                }
                
                // Saves the path on each LaunchApplication assignment; set
                // str4FlickRightActionPath first.
                if (value == (int)LaunchActionType.LaunchApplication)
                {
                    SaveSettingToRegSz(str4FlickRightActionPath, "Gesture", str4FlickRightActionPathRegName);
                }
            }
        }

        public string str4PressActionPath
        {
            // Null becomes "" for the four-finger press path.
            get { return (_str4PressActionPath != null) ? _str4PressActionPath : ""; }
            set { _str4PressActionPath = value; }
        }

        public void Get4PressActionFromReg()
        {
            // Same three reads for the four-finger press, using the 4Tap names.
            int? nRt = GetNullableSettingFromReg(GPSettings.REG_TYPE_DW, "Gesture", str4PressActionRegName);
            _n4PressAction = nRt ?? 0;
            DbgOut.WriteLineIf(!nRt.HasValue, "Read registry error " + str4PressActionRegName);
            nRt = GetNullableSettingFromReg(GPSettings.REG_TYPE_DW, "Gesture", str4PressEnableRegName);
            // A missing Enable4Tap counts as enabled.
            _b4PressEnable = nRt != 0 || !nRt.HasValue;
            DbgOut.WriteLineIf(!nRt.HasValue, "Read registry error " + str4PressEnableRegName);
            _str4PressActionPath = GetSettingFromRegSz(GPSettings.REG_TYPE_SZ, "Gesture", str4PressActionPathRegName);
            DbgOut.WriteLineIf(_str4PressActionPath == null, "Read registry error " + str4PressActionPathRegName);
        }

        public int n4PressAction
        {
            get
            {
                // A disabled four-finger press reports 0.
                return _b4PressEnable ? _n4PressAction : 0;
            }
            set
            {
                if (_n4PressAction != value)
                {
                    _n4PressAction = value;
                    // Written only when the code changes.
                    SaveSettingToReg(_n4PressAction, "Gesture", str4PressActionRegName);
                }
                
                if (_b4PressEnable != (_n4PressAction != 0))
                {
                    // The enable flag mirrors whether the code is nonzero.
                    _b4PressEnable = (_n4PressAction != 0);
                    SaveSettingToReg((_b4PressEnable) ? 1 : 0, "Gesture", str4PressEnableRegName);
                }

                // Saves the press path on each LaunchApplication assignment; set
                // str4PressActionPath first.
                if (value == (int)LaunchActionType.LaunchApplication)
                {
                    SaveSettingToRegSz(str4PressActionPath, "Gesture", str4PressActionPathRegName);
                }
            }
        }
        #endregion

        public void GetTouchGuardSettingFromReg()
        {
            // TouchGuardLevel in the Touchguard subkey. No default: a failed read keeps the
            // current level.
            int nRt = GetSettingFromReg(GPSettings.REG_TYPE_DW, "Touchguard", strTouchGuardSettingRegName);

            if (nRt != -1)
            {
                SetTouchGuardSetting(nRt);
            }
        }

        public void SetTouchGuardSetting(int value)
        {
            // Updates only the cache, so after loading, assigning the same level through the
            // property writes nothing.
            _nTouchGuardSetting = value;
        }

        public int nTouchGuardSetting
        {
            get
            {
                return _nTouchGuardSetting;
            }
            set
            {
                // Written only when the level changes, unlike nScrollSpeedSetting, which writes on
                // every assignment.
                if (_nTouchGuardSetting != value)
                {
                    _nTouchGuardSetting = value;
                    SaveSettingToReg(_nTouchGuardSetting, "Touchguard", strTouchGuardSettingRegName);
                }
            }
        }
    }
}
