/*
 * Keeps eight settings in static fields and mirrors them under a current-user registry key. Each
 * property setter updates its field and writes the value at once, storing bools as 1 or 0. Refresh
 * loads stored values into the fields, or creates the key and seeds it from the fields when the
 * key is missing. set_default restores the built-in defaults and writes them all, and the two
 * version properties query IOCtl on every read.
 */
using System;
using System.Windows;
using Microsoft.Win32;
//-----------------------------------------------------

namespace TalraVex._9xx
{
    /// <summary>
    /// SP offics setting
    /// </summary>
    class SPSettings
    {
        /// <summary>
        /// All reads and writes use this path under HKEY_CURRENT_USER; SaveSettingToReg never
        /// creates it, so Refresh must create it first.
        /// </summary>
        public const string REGKEY_APOINT_ROOT = "SOFTWARE\\Veltafen\\Apoint";
        
        /// <summary>
        /// These defaults initialise the fields and are used again by set_default.
        /// </summary>
        private const bool DefaultIsEnablePointStick = true;
        private const int DefaultPointerSpeedValue = 5;
        private const bool DefaultIsEnableTap = false;
        private const bool DefaultIsEnableDrag = false;
        private const int DefaultTouchTapSpeedValue = 2;
        /// <summary>
        /// Button action codes for the left, middle and right buttons; this class only stores and
        /// returns the numbers as they are.
        /// </summary>
        private const int DefaultLeftBtnActionValue = 1;
        private const int DefaultMiddleBtnActionValue = 3;
        private const int DefaultRightBtnActionValue = 2;

        /// <summary>
        /// In-memory values: getters return these without touching the registry, so they hold the
        /// defaults until Refresh or a setter changes them.
        /// </summary>
        private static int _PointerSpeedValue = DefaultPointerSpeedValue;
        private static bool _IsEnablePointStick = DefaultIsEnablePointStick;
        private static bool _IsEnableTap = DefaultIsEnableTap;
        private static bool _IsEnableDrag = DefaultIsEnableDrag;
        private static int _TouchTapSpeedValue = DefaultTouchTapSpeedValue;
        private static int _LeftBtnActionValue = DefaultLeftBtnActionValue;
        private static int _MiddleBtnActionValue = DefaultMiddleBtnActionValue;
        private static int _RightBtnActionValue = DefaultRightBtnActionValue;

        /// <summary>
        /// Registry value names; the three button names drop the Value suffix that the field names
        /// carry.
        /// </summary>
        private const string PointerSpeedValue_RegName = "PointerSpeedValue";
        private const string TouchTapSpeedValue_RegName = "TouchTapSpeedValue";
        private const string IsEnableTap_RegName = "IsEnableTap";
        private const string IsEnablePointStick_RegName = "IsEnablePointStick";
        private const string IsEnableDrag_RegName = "IsEnableDrag";
        private const string LeftBtnActionValue_RegName = "LeftBtnAction";
        private const string MiddleBtnActionValue_RegName = "MiddleBtnAction";
        private const string RightBtnActionValue_RegName = "RightBtnAction";

        //-------------------------------------------------
        #region  基本属性

        /// <summary>
        /// PointerSpeedValue
        /// </summary>
        public static int PointerSpeedValue
        {
            get
            {
                return _PointerSpeedValue;
            }
            set
            {
                _PointerSpeedValue = value;
                // The field changes even when the write fails, because the returned status is
                // discarded.
                SaveSettingToReg(_PointerSpeedValue, "", PointerSpeedValue_RegName);
            }
        }

        /// <summary>
        /// IsEnablePointStick
        /// </summary>
        public static bool IsEnablePointStick
        {
            get
            {
                return _IsEnablePointStick;
            }
            set
            {
                _IsEnablePointStick = value;
                // Stored as DWORD 1 or 0, and Refresh reads any non-zero value back as true.
                SaveSettingToReg(_IsEnablePointStick ? 1 : 0, "", IsEnablePointStick_RegName);
            }
        }

        /// <summary>
        /// IsEnableTap
        /// </summary>
        public static bool IsEnableTap
        {
            get
            {
                return _IsEnableTap;
            }
            set
            {
                _IsEnableTap = value;
                SaveSettingToReg(_IsEnableTap ? 1 : 0, "", IsEnableTap_RegName);
            }
        }

        /// <summary>
        /// IsEnableDrag
        /// </summary>
        public static bool IsEnableDrag
        {
            get
            {
                return _IsEnableDrag;
            }
            set
            {
                _IsEnableDrag = value;
                SaveSettingToReg(_IsEnableDrag ? 1 : 0, "", IsEnableDrag_RegName);
            }
        }

        /// <summary>
        /// TouchTapSpeedValue
        /// </summary>
        public static int TouchTapSpeedValue
        {
            get
            {
                return _TouchTapSpeedValue;
            }
            set
            {
                _TouchTapSpeedValue = value;
                SaveSettingToReg(_TouchTapSpeedValue, "", TouchTapSpeedValue_RegName);
            }
        }

        /// <summary>
        /// LeftBtnActionValue
        /// </summary>
        public static int LeftBtnActionValue
        {
            get
            {
                return _LeftBtnActionValue;
            }
            set
            {
                _LeftBtnActionValue = value;
                SaveSettingToReg(_LeftBtnActionValue, "", LeftBtnActionValue_RegName);
            }
        }

        /// <summary>
        /// MiddleBtnActionValue
        /// </summary>
        public static int MiddleBtnActionValue
        {
            get
            {
                return _MiddleBtnActionValue;
            }
            set
            {
                _MiddleBtnActionValue = value;
                SaveSettingToReg(_MiddleBtnActionValue, "", MiddleBtnActionValue_RegName);
            }
        }

        /// <summary>
        /// RightBtnActionValue
        /// </summary>
        public static int RightBtnActionValue
        {
            get
            {
                return _RightBtnActionValue;
            }
            set
            {
                _RightBtnActionValue = value;
                SaveSettingToReg(_RightBtnActionValue, "", RightBtnActionValue_RegName);
            }
        }

        private static string _FirmwareVersion = "0.0";

        /// <summary>
        /// FirmwareVersion
        /// </summary>
        public static string FirmwareVersion
        {
            get
            {
                // The field is passed by ref, so whatever the call leaves in it is returned and
                // kept for the next read; if the call leaves it alone, the initial value is
                // returned.
                IOCtl.ioctl_get_device_cap(ref _FirmwareVersion);
                return _FirmwareVersion;
            }
        }

        private static string _DriverVersion = "8.2206.1717.901";

        /// <summary>
        /// DriverVersion
        /// </summary>
        public static string DriverVersion
        {
            get
            {
                // Same pattern as FirmwareVersion: the cached field is refreshed through the ref
                // argument on each read.
                IOCtl.ioctl_get_driver_version(ref _DriverVersion);
                return _DriverVersion;
            }
        }
        #endregion
        //-------------------------------------------------

        /// <summary>
        /// Refresh
        /// </summary>
        public static int Refresh()
        {
            // Stays -1 only when the key is missing and cannot be created; both other paths return
            // 0.
            int result = -1;
            RegistryKey RootKey = Registry.CurrentUser.OpenSubKey(REGKEY_APOINT_ROOT);
            if (RootKey == null)
            {
                // First run: create the key, then write the current field values so that later
                // reads and setter writes find every value.
                RegistryKey OpenKey = Registry.CurrentUser.CreateSubKey(REGKEY_APOINT_ROOT);
                if (OpenKey == null)
                {
                    return result;
                }
                // Closed before seeding, because SaveSettingToReg opens its own writable handle
                // for each value.
                OpenKey.Close();

                // The same eight writes as set_default, but using the current fields rather than
                // the defaults.
                SaveSettingToReg(_IsEnablePointStick ? 1 : 0, "", IsEnablePointStick_RegName);
                SaveSettingToReg(_PointerSpeedValue, "", PointerSpeedValue_RegName);
                SaveSettingToReg(_TouchTapSpeedValue, "", TouchTapSpeedValue_RegName);
                SaveSettingToReg(_IsEnableTap ? 1 : 0, "", IsEnableTap_RegName);
                SaveSettingToReg(_IsEnableDrag ? 1 : 0, "", IsEnableDrag_RegName);
                SaveSettingToReg(_LeftBtnActionValue, "", LeftBtnActionValue_RegName);
                SaveSettingToReg(_MiddleBtnActionValue, "", MiddleBtnActionValue_RegName);
                SaveSettingToReg(_RightBtnActionValue, "", RightBtnActionValue_RegName);
                result = 0;
            }
            else
            {
                // Reads run in a fixed order: pointer speed, tap speed, point stick, tap, drag,
                // then the three buttons.
                try
                {
                    // Each value is optional: a null result (a missing value or a failed read)
                    // leaves the field as it is.
                    object objTempSetting = GetSettingFromReg(RootKey, "", PointerSpeedValue_RegName);
                    if (objTempSetting != null)
                    {
                        // Unboxing to Int32 expects a DWORD value; any other kind throws, the
                        // catch below ends the loading, and the values later in this order keep
                        // their current fields.
                        _PointerSpeedValue = (Int32)objTempSetting;
                    }
                    objTempSetting = GetSettingFromReg(RootKey, "", TouchTapSpeedValue_RegName);
                    if (objTempSetting != null)
                    {
                        _TouchTapSpeedValue = (Int32)objTempSetting;
                    }
                    objTempSetting = GetSettingFromReg(RootKey, "", IsEnablePointStick_RegName);
                    if (objTempSetting != null)
                    {
                        // Any non-zero stored number, e.g. 2, reads as true.
                        _IsEnablePointStick = ((Int32)objTempSetting) == 0 ? false : true;
                    }
                    objTempSetting = GetSettingFromReg(RootKey, "", IsEnableTap_RegName);
                    if (objTempSetting != null)
                    {
                        _IsEnableTap = ((Int32)objTempSetting) == 0 ? false : true;
                    }
                    objTempSetting = GetSettingFromReg(RootKey, "", IsEnableDrag_RegName);
                    if (objTempSetting != null)
                    {
                        _IsEnableDrag = ((Int32)objTempSetting) == 0 ? false : true;
                    }
                    objTempSetting = GetSettingFromReg(RootKey, "", LeftBtnActionValue_RegName);
                    if (objTempSetting != null)
                    {
                        _LeftBtnActionValue = (Int32)objTempSetting;
                    }
                    objTempSetting = GetSettingFromReg(RootKey, "", MiddleBtnActionValue_RegName);
                    if (objTempSetting != null)
                    {
                        _MiddleBtnActionValue = (Int32)objTempSetting;
                    }
                    objTempSetting = GetSettingFromReg(RootKey, "", RightBtnActionValue_RegName);
                    if (objTempSetting != null)
                    {
                        _RightBtnActionValue = (Int32)objTempSetting;
                    }
                }
                catch (Exception)
                {
                }

                // Closed after both success and exception, since the catch swallows errors instead
                // of leaving the method.
                RootKey.Close();

                result = 0;
            }
            return result;
        }

        /// <summary>
        /// set default
        /// </summary>
        public static int set_default()
        {
            // Returns 0 in every case, because this start value is overwritten before the return.
            int result = -1;

            // Fields are reset before writing, so getters see the defaults even if some writes
            // fail.
            _IsEnablePointStick = DefaultIsEnablePointStick;
            _PointerSpeedValue = DefaultPointerSpeedValue;
            _TouchTapSpeedValue = DefaultTouchTapSpeedValue;
            _IsEnableTap = DefaultIsEnableTap;
            _IsEnableDrag = DefaultIsEnableDrag;
            _LeftBtnActionValue = DefaultLeftBtnActionValue;
            _MiddleBtnActionValue = DefaultMiddleBtnActionValue;
            _RightBtnActionValue = DefaultRightBtnActionValue;

            // Each write opens the key on its own; if the root key is missing, every write fails
            // quietly and only the fields change.
            SaveSettingToReg(_IsEnablePointStick ? 1 : 0, "", IsEnablePointStick_RegName);
            SaveSettingToReg(_PointerSpeedValue, "", PointerSpeedValue_RegName);
            SaveSettingToReg(_TouchTapSpeedValue, "", TouchTapSpeedValue_RegName);
            SaveSettingToReg(_IsEnableTap ? 1 : 0, "", IsEnableTap_RegName);
            SaveSettingToReg(_IsEnableDrag ? 1 : 0, "", IsEnableDrag_RegName);
            SaveSettingToReg(_LeftBtnActionValue, "", LeftBtnActionValue_RegName);
            SaveSettingToReg(_MiddleBtnActionValue, "", MiddleBtnActionValue_RegName);
            SaveSettingToReg(_RightBtnActionValue, "", RightBtnActionValue_RegName);

            result = 0;
            return result;
        }

        /// <summary>
        /// GetSettingFromReg
        /// </summary>
        private static object GetSettingFromReg(RegistryKey rKeyCurrent, string strRegSubKeyName, string strRegValueName)
        {
            // Returns the raw stored object, or null when the value, subkey or key is missing or
            // any read throws.
            object objTempSetting;
            bool bNeedClose = false;
            try
            {
                // A null key makes the method open the root key itself and take charge of closing
                // it; Refresh passes its own open key, which Refresh closes.
                if (rKeyCurrent == null)
                {
                    rKeyCurrent = Registry.CurrentUser.OpenSubKey(REGKEY_APOINT_ROOT);
                    bNeedClose = true;
                }

                // An empty subkey name reads straight from the given key; otherwise a missing
                // subkey makes OpenSubKey return null and the GetValue call throws, which ends in
                // the null return.
                if (strRegSubKeyName != "")
                {
                    objTempSetting = rKeyCurrent.OpenSubKey(strRegSubKeyName).GetValue(strRegValueName);
                }
                else
                {
                    objTempSetting = rKeyCurrent.GetValue(strRegValueName);
                }

                if (objTempSetting != null)
                {
                    if (bNeedClose)
                    {
                        rKeyCurrent.Close();
                    }
                    return objTempSetting;
                }
            }
            catch
            {
            }

            // Reached when the value is missing or a read threw, and a self-opened key is closed
            // here too.
            if (bNeedClose)
            {
                rKeyCurrent.Close();
            }
            return null;
        }

        /// <summary>
        /// SaveSettingToReg
        /// </summary>
        private static int SaveSettingToReg(object objSetting, string strRegSubKeyName, string strRegValueName)
        {
            int iResult = 0;
            
            // A non-empty subkey name is appended, e.g. "Sub" gives the root path followed by
            // \Sub.
            string strRegSubKeyTemp = REGKEY_APOINT_ROOT;
            if (strRegSubKeyName != "")
            {
                strRegSubKeyTemp = strRegSubKeyTemp + "\\" + strRegSubKeyName;
            }

            RegistryKey rKey = null;
            try
            {
                // Opened writable; if the key does not exist, this returns null, SetValue throws
                // and the catch reports -1 without creating anything.
                rKey = Registry.CurrentUser.OpenSubKey(strRegSubKeyTemp, true);
                // An int boxed as object is stored as a DWORD, which is what the Int32 unboxing in
                // Refresh expects.
                rKey.SetValue(strRegValueName, objSetting);
            }
            catch
            {
                iResult = -1;
            }
            finally
            {
                // Closed whether or not the write succeeded; the null check covers the missing-key
                // case.
                if (rKey != null)
                {
                    rKey.Close();
                }
            }
            return iResult;
        }
    }
}
