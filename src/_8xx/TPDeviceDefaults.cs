/*
 * Holds touchpad default settings in static fields, fills each one through a matching
 * Get...FromReg loader and exposes it through a public property. Numeric loaders call
 * GetSettingFromReg, which reads a DWORD through the RPC interface and returns -1 when the call
 * throws; the loader then substitutes a hard-coded fallback. Each Set method converts the raw
 * number into the stored form: a bool, from a comparison with OFF or from a bit mask, or the
 * integer unchanged. Several loaders read nothing and store a fixed value, and the tray icon
 * loader reads a string instead. Fields start at false or 0, apart from PTP mode, so properties
 * reflect stored settings only after their loaders have run.
 */
using System;
namespace TalraVex._8xx
{
    public static class TPDeviceDefaults
    {
        /// <summary>
        /// Name of the string value that GetShowTrayIconFromReg reads from the per-user key, not
        /// from the driver key used by the numeric loaders.
        /// </summary>
        private static string strShowTrayIconRegName = "TrayIcon";
        private static bool _bShowTrayIcon = false;
        /// <summary>
        /// The only flag initialised to true; GetEnablePTPModeFromReg sets it again from ON.
        /// </summary>
        private static bool _bEnablePTPMode = true;
        private static bool _bEnableTouchpad = false;
        private static bool _bDisabledForUSB = false;

        private static string strPointingSpeedRegName = "GpSpeed";
        /// <summary>
        /// Raw value in registry units; nPointingSpeed divides it by GPSettings.MotionSpeed_Base on
        /// the way out.
        /// </summary>
        private static int _nPointingSpeed = 0;

        /// <summary>
        /// Both 1-finger scroll names name the same registry value, so both loaders read one DWORD;
        /// the scroll and inertial flags come from different bits of it, chosen by GPSettings masks
        /// in the setters.
        /// </summary>
        private static string strEnable1FScrollRegName = "EnableWheel";
        private static string strEnable1FInertialScrollRegName = "EnableWheel";
        /// <summary>
        /// The 1-finger and 2-finger invert names also share one value, split by
        /// ENABLE_1FSCROLL_INVERT and ENABLE_2FSCROLL_INVERT.
        /// </summary>
        private static string strInvert1FScrollDirectionRegName = "InvertScrollFlag";
        private static bool _bEnable1FTaps = false;
        private static bool _bEnable1FScroll = false;
        private static bool _bEnable1FInertialScroll = false;
        private static bool _bInvert1FScrollDirection = false;

        private static string strEnable2FTapsRegName = "Enable2Tap";
        private static string strEnable2FScrollRegName = "EnablePan";
        private static string strEnable2FInertialScrollRegName = "Enable2Flick";
        private static string strInvert2FScrollDirectionRegName = "InvertScrollFlag";
        /// <summary>
        /// PanSetting feeds _nScrollSpeedSetting unchanged, with no scaling like the pointing
        /// speed.
        /// </summary>
        private static string strScrollSpeedSettingRegName = "PanSetting";
        private static bool _bEnable2FTaps = false;
        private static bool _bEnable2FScroll = false;
        private static bool _bEnable2FInertialScroll = false;
        private static bool _bInvert2FScrollDirection = false;
        private static int _nScrollSpeedSetting = 0;

        private static string strEnableRotateRegName = "EnableTwist";
        private static string strEnableZoomRegName = "EnablePinch";
        private static bool _bEnableRotate = false;
        private static bool _bEnableZoom = false;

        private static string strInertialMovementRegName = "EnableInertialMovement";
        private static bool _bEnableInertialMovement = false;

        /// <summary>
        /// Three- and four-finger gesture actions are stored as the raw integers read from the
        /// registry; this class applies no mapping or range check to them.
        /// </summary>
        private static string str3FlickUpActionRegName = "3PanUpFunc";
        private static string str3FlickDownActionRegName = "3PanDownFunc";
        private static string str3FlickLeftActionRegName = "3PanLeftFunc";
        private static string str3FlickRightActionRegName = "3PanRightFunc";
        private static string str3PressActionRegName = "3TapFunc";
        private static int _n3FlickUpAction = 0;
        private static int _n3FlickDownAction = 0;
        private static int _n3FlickLeftAction = 0;
        private static int _n3FlickRightAction = 0;
        private static int _n3FingerPressAction = 0;

        private static string str4FlickUpActionRegName = "4PanUpFunc";
        private static string str4FlickDownActionRegName = "4PanDownFunc";
        private static string str4FlickLeftActionRegName = "4PanLeftFunc";
        private static string str4FlickRightActionRegName = "4PanRightFunc";
        private static string str4PressActionRegName = "4TapFunc";
        private static int _n4FlickUpAction = 0;
        private static int _n4FlickDownAction = 0;
        private static int _n4FlickLeftAction = 0;
        private static int _n4FlickRightAction = 0;
        private static int _n4FingerPressAction = 0;

        /// <summary>
        /// Touch guard level, also kept as a raw integer with a fallback of 2.
        /// </summary>
        private static string strTouchGuardRegName = "TouchGuardLevel";
        private static int _nTouchGuardSetting = 0;



        //----------------------------------------
        //General
        private static int GetSettingFromReg(string strRegValueName)
        {
            // Starts at 0, so if the native call returns without writing it the result is 0 rather
            // than -1.
            uint uiValue = 0;
            try
            {
                // Reads a 4-byte DWORD (buffsize 4) from a fixed subkey under
                // GPSettings.REG_RT_DRIVER_KEY, passing 0 as the default value.
                ImportFunctions.rpc_read_reg_dw(
                    GPSettings.REG_RT_DRIVER_KEY,
                    "SOFTWARE\\Veltafen\\Apoint\\Params\\Default",
                    strRegValueName,
                    4,
                    ref uiValue,
                    0);
                // In the default unchecked context a stored 0xFFFFFFFF casts to -1, which callers
                // cannot tell apart from the -1 returned on an exception, so both lead to the
                // caller's fallback.
                return (int)uiValue;
            }
            catch {  return -1; }
        }

        /// <summary>
        /// Maps only the exact, case-sensitive text TRUE to ON; FALSE, lower-case variants and any
        /// other text all give OFF, and an exception from the read is treated as TRUE.
        /// </summary>
        public static void GetShowTrayIconFromReg()
        {

            // 50-character buffer, zero-filled by the runtime; its length is passed as buffsize
            // and TRUE is passed as the default text.
            char[] buf = new char[50];
            string szValDefault = "TRUE";
            ulong len = 0;
            string strRegValue = "";

            try
            {
                ImportFunctions.rpc_read_reg_sz(
                    GPSettings.REG_RT_HKCU,
                    "SOFTWARE\\Veltafen\\Apoint\\Other",
                    strShowTrayIconRegName,
                    (ulong)buf.Length,
                    buf,
                    ref len,
                    szValDefault,
                    (ulong)szValDefault.Length);
                // new string(buf) keeps all 50 characters, including the trailing null padding, so
                // the text is cut at the first null below; a throw skips this and the catch uses
                // TRUE.
                strRegValue = new string(buf);
            }
            catch
            {strRegValue = "TRUE";}

            if (strRegValue != "")
            {
                // Starts at OFF so that unrecognised text leaves the tray icon flag false.
                int value = (int)Globals.OFF;
                //remove zeros in the end of valuename
                int nEnd = strRegValue.IndexOf('\0');
                if (nEnd >= 0)
                {
                    // For example, TRUE followed by 46 nulls becomes the 4-character string TRUE
                    // and then matches exactly.
                    strRegValue = strRegValue.Substring(0, nEnd);
                }
                if (strRegValue == "FALSE")
                {
                    value = (int)Globals.OFF;
                }
                else if (strRegValue == "TRUE")
                {
                    value = (int)Globals.ON;
                }
                SetShowTrayIcon(value);
            }
        }

        /// <summary>
        /// Any value strictly above OFF counts as shown; the other plain bool setters below use the
        /// same comparison.
        /// </summary>
        private static void SetShowTrayIcon(int value)
        {
            if (value > (int)Globals.OFF)
            {
                _bShowTrayIcon = true;
            }
            else
            {
                _bShowTrayIcon = false;
            }
        }

        /// <summary>
        /// The setter writes the field directly, skipping the int-to-bool conversion; nothing in
        /// this class writes the value back to the registry.
        /// </summary>
        public static bool bShowTrayIcon
        {
            get { return _bShowTrayIcon; }
            set { _bShowTrayIcon = value; }
        }



        /// <summary>
        /// Reads no registry value despite its name; always stores the result of ON.
        /// </summary>
        public static void GetEnablePTPModeFromReg() {SetEnablePTPMode((int)Globals.ON); }

         private static void SetEnablePTPMode(int value)
         {
             if (value > (int)Globals.OFF)
             {
                 _bEnablePTPMode = true;
             }
             else
             {
                 _bEnablePTPMode = false;
             }
         }

         public static bool bEnablePTPMode
         {
             get { return _bEnablePTPMode; }
             set { _bEnablePTPMode = value; }
         }



         /// <summary>
         /// Reads no registry value; the touchpad flag is always set from ON.
         /// </summary>
         public static void GetEnableTouchpadFromReg()
         {
             SetEnableTouchpad((int)Globals.ON);
         }

         private static void SetEnableTouchpad(int value)
         {
             if (value > (int)Globals.OFF)
             {
                 _bEnableTouchpad = true;
             }
             else
             {
                 _bEnableTouchpad = false;
             }
         }

         public static bool bEnableTouchpad
         {
             get { return _bEnableTouchpad; }
             set { _bEnableTouchpad = value; }
         }



        /// <summary>
        /// Reads no registry value; always stores OFF, so the flag ends up false.
        /// </summary>
        public static void GetDisabledForUSBFromReg()
        {
            SetDisabledForUSB((int)Globals.OFF);
        }

        private static void SetDisabledForUSB(int value)
        {
            if (value > (int)Globals.OFF)
            {
                _bDisabledForUSB = true;
            }
            else
            {
                _bDisabledForUSB = false;
            }
        }

        public static bool bDisabledForUSB
        {
            get { return _bDisabledForUSB; }
            set { _bDisabledForUSB = value; }
        }



        //Point Cursor
        public static void GetPointingSpeedSettingFromReg()
        {
            // The fallback 50 is stored raw, before the getter's division by MotionSpeed_Base.
            int value = GetSettingFromReg(strPointingSpeedRegName);
            if (value != -1)
                SetPointingSpeedSetting(value);
            else
                SetPointingSpeedSetting(50);
        }

        private static void SetPointingSpeedSetting(int value)
        {
            _nPointingSpeed = value;
        }

        /// <summary>
        /// Converts between the raw registry units in _nPointingSpeed and caller units: the getter
        /// divides by GPSettings.MotionSpeed_Base with integer truncation and the setter
        /// multiplies. With a base of 10, a raw 55 reads as 5 and writing 5 stores 50, so a read
        /// and write back drops the remainder.
        /// </summary>
        public static int nPointingSpeed
        {
            get { return _nPointingSpeed / GPSettings.MotionSpeed_Base; }
            set { _nPointingSpeed = value * GPSettings.MotionSpeed_Base; }
        }



        //1-finger settings
        public static void GetEnable1FTapsFromReg()
        {
            // Reads no registry value; always passes ON to the setter.
            SetEnable1FTaps((int)Globals.ON);
        }

        private static void SetEnable1FTaps(int value)
        {
            // Tests only bit 0, so ON enables 1-finger taps only if its value has bit 0 set.
            if ((value & 1) > (int)Globals.OFF)
            {
                _bEnable1FTaps = true;
            }
            else
            {
                _bEnable1FTaps = false;
            }
        }

        public static bool bEnable1FTaps
        {
            get { return _bEnable1FTaps; }
            set { _bEnable1FTaps = value; }
        }



        public static void GetEnable1FScrollFromReg()
        {
            // Falls back to 3, which has bits 0 and 1 set; whether that enables scrolling depends
            // on the ENABLE_1FSCROLL mask in the setter.
            int value = GetSettingFromReg(strEnable1FScrollRegName);
            if (value != -1)
                SetEnable1FScroll(value);
            else
                SetEnable1FScroll(3);
        }

        private static void SetEnable1FScroll(int value)
        {
            // Only the ENABLE_1FSCROLL bits matter, so other bits in the shared value, such as the
            // inertial bit, do not affect this flag.
            if ((value & GPSettings.ENABLE_1FSCROLL) > (int)Globals.OFF)
            {
                _bEnable1FScroll = true;
            }
            else
            {
                _bEnable1FScroll = false;
            }
        }

        public static bool bEnable1FScroll
        {
            get { return _bEnable1FScroll; }
            set { _bEnable1FScroll = value; }
        }



        public static void GetEnable1FInertialScrollFromReg()
        {
            // Same registry value and same fallback 3 as 1-finger scroll; only the mask in the
            // setter differs.
            int value = GetSettingFromReg(strEnable1FInertialScrollRegName);
            if (value != -1)
                SetEnable1FInertialScroll(value);
            else
                SetEnable1FInertialScroll(3);
        }

        private static void SetEnable1FInertialScroll(int value)
        {
            if ((value & GPSettings.ENABLE_1FSCROLL_INERTIAL) > (int)Globals.OFF)
            {
                _bEnable1FInertialScroll = true;
            }
            else
            {
                _bEnable1FInertialScroll = false;
            }
        }

        public static bool bEnable1FInertialScroll
        {
            get { return _bEnable1FInertialScroll; }
            set { _bEnable1FInertialScroll = value; }
        }



        public static void GetInvert1FScrollDirectionFromReg()
        {
            // The fallback is OFF shifted left by two bits, passed through the same mask test as a
            // real value, so the resulting flag depends on ENABLE_1FSCROLL_INVERT.
            int value = GetSettingFromReg(strInvert1FScrollDirectionRegName);
            if (value != -1)
                SetInvert1FScrollDirection(value);
            else
                SetInvert1FScrollDirection((int)Globals.OFF << 2);
        }

        private static void SetInvert1FScrollDirection(int value)
        {
            // Inverted sense: a set ENABLE_1FSCROLL_INVERT bit stores false and a clear bit stores
            // true, so a value with that bit clear means inverted 1-finger scrolling.
            if ((value & GPSettings.ENABLE_1FSCROLL_INVERT) > (int)Globals.OFF)
            {
                _bInvert1FScrollDirection = false;
            }
            else
            {
                _bInvert1FScrollDirection = true;
            }
        }

        public static bool bInvert1FScrollDirection
        {
            get { return _bInvert1FScrollDirection; }
            set { _bInvert1FScrollDirection = value; }
        }



        //2-finger settings
        public static void GetEnable2FTapsFromReg()
        {
            // Fallback ON; this setter compares the whole value against OFF rather than testing a
            // bit.
            int value = GetSettingFromReg(strEnable2FTapsRegName);
            if (value != -1)
                SetEnable2FTaps(value);
            else
                SetEnable2FTaps((int)Globals.ON);
        }

        private static void SetEnable2FTaps(int value)
        {
            if (value > (int)Globals.OFF)
            {
                _bEnable2FTaps = true;
            }
            else
            {
                _bEnable2FTaps = false;
            }
        }

        public static bool bEnable2FTaps
        {
            get { return _bEnable2FTaps; }
            set { _bEnable2FTaps = value; }
        }



        public static void GetEnable2FScrollFromReg()
        {
            // Fallback ON; any value above OFF enables 2-finger scrolling.
            int value = GetSettingFromReg(strEnable2FScrollRegName);
            if (value != -1)
                SetEnable2FScroll(value);
            else
                SetEnable2FScroll((int)Globals.ON);
        }

        private static void SetEnable2FScroll(int value)
        {
            if (value > (int)Globals.OFF)
            {
                _bEnable2FScroll = true;
            }
            else
            {
                _bEnable2FScroll = false;
            }
        }

        public static bool bEnable2FScroll
        {
            get { return _bEnable2FScroll; }
            set { _bEnable2FScroll = value; }
        }




        public static void GetEnable2FInertialScrollFromReg()
        {
            // Fallback ON; reads Enable2Flick on its own, not a bit of a shared value.
            int value = GetSettingFromReg(strEnable2FInertialScrollRegName);
            if (value != -1)
                SetEnable2FInertialScroll(value);
            else
                SetEnable2FInertialScroll((int)Globals.ON);
        }

        private static void SetEnable2FInertialScroll(int value)
        {
            if (value > (int)Globals.OFF)
            {
                _bEnable2FInertialScroll = true;
            }
            else
            {
                _bEnable2FInertialScroll = false;
            }
        }

        public static bool bEnable2FInertialScroll
        {
            get { return _bEnable2FInertialScroll; }
            set { _bEnable2FInertialScroll = value; }
        }



        public static void GetInvert2FScrollDirectionFromReg()
        {
            // Reads the same InvertScrollFlag value as the 1-finger loader, but its fallback is
            // plain OFF, not OFF shifted left.
            int value = GetSettingFromReg(strInvert2FScrollDirectionRegName);
            if (value != -1)
                SetInvert2FScrollDirection(value);
            else
                SetInvert2FScrollDirection((int)Globals.OFF);
        }

        private static void SetInvert2FScrollDirection(int value)
        {
            // Same inverted sense as the 1-finger setter: a set ENABLE_2FSCROLL_INVERT bit means
            // not inverted.
            if ((value & GPSettings.ENABLE_2FSCROLL_INVERT) > (int)Globals.OFF)
            {
                _bInvert2FScrollDirection = false;
            }
            else
            {
                _bInvert2FScrollDirection = true;
            }
        }

        public static bool bInvert2FScrollDirection
        {
            get { return _bInvert2FScrollDirection; }
            set { _bInvert2FScrollDirection = value; }
        }



        //Scroll bar Speed
        public static void GetScrollSpeedSettingFromReg()
        {
            // Fallback 5, stored as is.
            int value = GetSettingFromReg(strScrollSpeedSettingRegName);
            if (value != -1)
                SetScrollSpeedSetting(value);
            else
                SetScrollSpeedSetting(5);
        }

        private static void SetScrollSpeedSetting(int value)
        {
            _nScrollSpeedSetting = value;
        }

        public static int nScrollSpeedSetting
        {
            get { return _nScrollSpeedSetting; }
            set { _nScrollSpeedSetting = value; }
        }



        public static void GetEnableRotateFromReg()
        {
            // Rotate falls back to OFF while zoom falls back to ON, so with a failed read zoom is
            // on only if ON is above OFF, and rotate is off.
            int value = GetSettingFromReg(strEnableRotateRegName);
            if (value != -1)
                SetEnableRotate(value);
            else
                SetEnableRotate((int)Globals.OFF);
        }

        private static void SetEnableRotate(int value)
        {
            if (value > (int)Globals.OFF)
            {
                _bEnableRotate = true;
            }
            else
            {
                _bEnableRotate = false;
            }
        }

        public static bool bEnableRotate
        {
            get { return _bEnableRotate; }
            set { _bEnableRotate = value; }
        }



        public static void GetEnableZoomFromReg()
        {
            // Fallback ON, compared with OFF like the other plain flags.
            int value = GetSettingFromReg(strEnableZoomRegName);
            if (value != -1)
                SetEnableZoom(value);
            else
                SetEnableZoom((int)Globals.ON);
        }

        private static void SetEnableZoom(int value)
        {
            if (value > (int)Globals.OFF)
            {
                _bEnableZoom = true;
            }
            else
            {
                _bEnableZoom = false;
            }
        }

        public static bool bEnableZoom
        {
            get { return _bEnableZoom; }
            set { _bEnableZoom = value; }
        }



        //----------------------------------------
        //Other Settings
        //Momentum settings
        public static void GetEnableInertialMovementFromReg()
        {
            // Fallback ON; any value above OFF enables inertial movement.
            int value = GetSettingFromReg(strInertialMovementRegName);
            if (value != -1)
                SetEnableInertialMovement(value);
            else
                SetEnableInertialMovement((int)Globals.ON);
        }

        private static void SetEnableInertialMovement(int value)
        {
            if (value > (int)Globals.OFF)
            {
                _bEnableInertialMovement = true;
            }
            else
            {
                _bEnableInertialMovement = false;
            }
        }

        public static bool bEnableInertialMovement
        {
            get { return _bEnableInertialMovement; }
            set { _bEnableInertialMovement = value; }
        }



        //3-finger settings
        public static void Get3FlickUpActionFromReg()
        {
            // Every 3- and 4-finger action loader falls back to the integer value of OFF and
            // stores the number through a public setter.
            int value = GetSettingFromReg(str3FlickUpActionRegName);
            if (value != -1)
                Set3FlickUpAction(value);
            else
                Set3FlickUpAction((int)Globals.OFF);
        }

        /// <summary>
        /// Public, unlike the bool setters; the setter and the property both write the field with
        /// no conversion.
        /// </summary>
        public static void Set3FlickUpAction(int value) { _n3FlickUpAction = value; }

        public static int n3FlickUpAction
        {
            get { return _n3FlickUpAction; }
            set { _n3FlickUpAction = value; }
        }



        public static void Get3FlickDownActionFromReg()
        {
            int value = GetSettingFromReg(str3FlickDownActionRegName);
            if (value != -1)
                Set3FlickDownAction(value);
            else
                Set3FlickDownAction((int)Globals.OFF);
        }

        public static void Set3FlickDownAction(int value) { _n3FlickDownAction = value; }

        public static int n3FlickDownAction
        {
            get { return _n3FlickDownAction; }
            set { _n3FlickDownAction = value; }
        }



        public static void Get3FlickLeftActionFromReg()
        {
            int value = GetSettingFromReg(str3FlickLeftActionRegName);
            if (value != -1)
                Set3FlickLeftAction(value);
            else
                Set3FlickLeftAction((int)Globals.OFF);
        }

        public static void Set3FlickLeftAction(int value) { _n3FlickLeftAction = value; }

        public static int n3FlickLeftAction
        {
            get { return _n3FlickLeftAction; }
            set { _n3FlickLeftAction = value; }
        }



        public static void Get3FlickRightActionFromReg()
        {
            int value = GetSettingFromReg(str3FlickRightActionRegName);
            if (value != -1)
                Set3FlickRightAction(value);
            else
                Set3FlickRightAction((int)Globals.OFF);
        }

        public static void Set3FlickRightAction(int value) { _n3FlickRightAction = value; }

        public static int n3FlickRightAction
        {
            get { return _n3FlickRightAction; }
            set { _n3FlickRightAction = value; }
        }



        /// <summary>
        /// The 3TapFunc value is stored in _n3FingerPressAction.
        /// </summary>
        public static void Get3PressActionFromReg()
        {
            int value = GetSettingFromReg(str3PressActionRegName);
            if (value != -1)
                Set3PressAction(value);
            else
                Set3PressAction((int)Globals.OFF);
        }

        public static void Set3PressAction(int value) { _n3FingerPressAction = value; }

        public static int n3FingerPressAction
        {
            get { return _n3FingerPressAction; }
            set { _n3FingerPressAction = value;}
        }



        //----------------------------------------
        //4-finger settings
        public static void Get4FlickUpActionFromReg()
        {
            // The four-finger loaders mirror the three-finger ones, each reading its own 4...Func
            // value.
            int value = GetSettingFromReg(str4FlickUpActionRegName);
            if (value != -1)
                Set4FlickUpAction(value);
            else
                Set4FlickUpAction((int)Globals.OFF);
        }

        public static void Set4FlickUpAction(int value){_n4FlickUpAction = value; }

        public static int n4FlickUpAction
        {
            get { return _n4FlickUpAction; }
            set { _n4FlickUpAction = value; }
        }



        public static void Get4FlickDownActionFromReg()
        {
            int value = GetSettingFromReg(str4FlickDownActionRegName);
            if (value != -1)
                Set4FlickDownAction(value);
            else
                Set4FlickDownAction((int)Globals.OFF);
        }

        public static void Set4FlickDownAction(int value){_n4FlickDownAction = value; }

        public static int n4FlickDownAction
        {
            get { return _n4FlickDownAction; }
            set { _n4FlickDownAction = value; }
        }



        public static void Get4FlickLeftActionFromReg()
        {
            int value = GetSettingFromReg(str4FlickLeftActionRegName);
            if (value != -1)
                Set4FlickLeftAction(value);
            else
                Set4FlickLeftAction((int)Globals.OFF);
        }

        public static void Set4FlickLeftAction(int value){_n4FlickLeftAction = value; }

        public static int n4FlickLeftAction
        {
            get { return _n4FlickLeftAction; }
            set { _n4FlickLeftAction = value; }
        }



        public static void Get4FlickRightActionFromReg()
        {
            int value = GetSettingFromReg(str4FlickRightActionRegName);
            if (value != -1)
                Set4FlickRightAction(value);
            else
                Set4FlickRightAction((int)Globals.OFF);
        }

        public static void Set4FlickRightAction(int value){_n4FlickRightAction = value; }

        public static int n4FlickRightAction
        {
            get { return _n4FlickRightAction; }
            set { _n4FlickRightAction = value; }
        }



        /// <summary>
        /// The 4TapFunc value is stored in _n4FingerPressAction.
        /// </summary>
        public static void Get4PressActionFromReg()
        {
            int value = GetSettingFromReg(str4PressActionRegName);
            if (value != -1)
                Set4PressAction(value);
            else
                Set4PressAction((int)Globals.OFF);
        }

        public static void Set4PressAction(int value){_n4FingerPressAction = value; }

        public static int n4FingerPressAction
        {
            get { return _n4FingerPressAction; }
            set { _n4FingerPressAction = value;}
        }



        public static void GetTouchGuardSettingFromReg()
        {
            // Fallback level 2, stored with no range check.
            int value = GetSettingFromReg(strTouchGuardRegName);
            if (value != -1)
                SetTouchGuardSetting(value);
            else
                SetTouchGuardSetting(2);
        }

        public static void SetTouchGuardSetting(int value) { _nTouchGuardSetting = value; }

        public static int nTouchGuardSetting
        {
            get { return _nTouchGuardSetting; }
            set { _nTouchGuardSetting = value; }
        }
    }
}
