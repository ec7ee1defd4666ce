/*
 * Each test sets properties on one TPDevice, whose setters write through the driver service at
 * once. It then builds a second TPDevice and fills only the fields under test from the registry,
 * so an assertion can pass only if the value made the round trip. ReadDword looks at the raw
 * registry value where the stored form differs from the property, as with speed, inverted flags
 * and enable values.
 */
using TalraVex._8xx;
using Xunit;

namespace TalraVex.Tests
{
    //TPDevice's settings, written through the driver service and read back by a new
    //TPDevice through the Get...FromReg calls that GPSettings.GetActiveDevsFromReg makes
    public class TPDeviceTests
    {
        /// <summary>
        /// Reads a DWORD directly through the service without TPDevice. nValue starts at 0, so a
        /// read that does not fill it shows as 0.
        /// </summary>
        private static uint ReadDword(string strRegPath, string strValueName)
        {
            uint nValue = 0;
            ImportFunctions.rpc_read_reg_dw(0, strRegPath, strValueName, 4, ref nValue, 0);
            return nValue;
        }

        #region On/off settings
        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void OnOffSettings_AreReadBackByANewDevice(bool bOn)
        {
            // Every setter stores its value at once, and no save step follows.
            TPDevice device = new TPDevice();
            device.bEnableTouchpad = bOn;
            device.bDisabledForUSB = bOn;
            device.bShowTrayIcon = bOn;
            device.bEnablePTPMode = bOn;
            device.bEnable1FTaps = bOn;
            device.bEnable2FTaps = bOn;
            device.bEnableZoom = bOn;
            device.bEnableRotate = bOn;
            device.bEnableInertialMovement = bOn;

            // The new device has none of the fields set above, so each assertion depends on its
            // getter reading the registry. Running with both true and false makes every value
            // change both ways.
            TPDevice readBack = new TPDevice();
            readBack.GetShowTrayIconFromReg();
            readBack.GetEnablePTPModeFromReg();
            readBack.GetEnableTouchpadFromReg();
            readBack.GetDisabledForUSBFromReg();
            readBack.GetEnableInertialMovementFromReg();
            readBack.GetEnable1FTapsFromReg();
            readBack.GetEnable2FTapsFromReg();
            readBack.GetEnableRotateFromReg();
            readBack.GetEnableZoomFromReg();

            Assert.Equal(bOn, readBack.bEnableTouchpad);
            Assert.Equal(bOn, readBack.bDisabledForUSB);
            Assert.Equal(bOn, readBack.bShowTrayIcon);
            Assert.Equal(bOn, readBack.bEnablePTPMode);
            Assert.Equal(bOn, readBack.bEnable1FTaps);
            Assert.Equal(bOn, readBack.bEnable2FTaps);
            Assert.Equal(bOn, readBack.bEnableZoom);
            Assert.Equal(bOn, readBack.bEnableRotate);
            Assert.Equal(bOn, readBack.bEnableInertialMovement);
        }
        #endregion

        #region Pointing
        [Fact]
        public void PointerSpeed_IsStoredTimesTheSpeedBase()
        {
            // A speed of 7 is stored as 7 × MotionSpeed_Base in Orientation\GpSpeed, and the
            // getter divides it back to 7.
            new TPDevice().nPointingSpeed = 7;
            Assert.Equal((uint)(7 * GPSettings.MotionSpeed_Base), ReadDword(GPSettings.REGKEY_APOINT_ROOT + @"\Orientation", "GpSpeed"));

            TPDevice readBack = new TPDevice();
            readBack.GetPointingSpeedSettingFromReg();
            Assert.Equal(7, readBack.nPointingSpeed);
        }
        #endregion

        #region Scrolling
        [Fact]
        public void TwoFingerScrollAndScrollSpeed_AreReadBack_AndTwoFingerScrollTurnsInertialScrollOn()
        {
            TPDevice device = new TPDevice();
            // Inertial scroll is turned off first, so the true read back below can only come from
            // turning two-finger scroll on.
            device.bEnable2FInertialScroll = false;
            device.bEnable2FScroll = true;
            device.nScrollSpeedSetting = 4;

            TPDevice readBack = new TPDevice();
            readBack.GetEnable2FScrollFromReg();
            readBack.GetEnable2FInertialScrollFromReg();
            readBack.GetScrollSpeedSettingFromReg();
            Assert.True(readBack.bEnable2FScroll);
            Assert.True(readBack.bEnable2FInertialScroll);
            Assert.Equal(4, readBack.nScrollSpeedSetting);
        }

        [Fact]
        public void OneFingerScrollAndInertialScroll_ShareEnableWheelWithoutUndoingEachOther()
        {
            TPDevice device = new TPDevice();
            // Both flags share the EnableWheel value, so each setter has to change only its own
            // part.
            device.bEnable1FScroll = true;
            device.bEnable1FInertialScroll = true;

            TPDevice readBack = new TPDevice();
            readBack.GetEnable1FScrollFromReg();
            readBack.GetEnable1FInertialScrollFromReg();
            Assert.True(readBack.bEnable1FScroll);
            Assert.True(readBack.bEnable1FInertialScroll);

            // The getters re-read the registry, so the same readBack sees the change. Inertial
            // scroll must still be on after one-finger scroll is turned off.
            device.bEnable1FScroll = false;
            readBack.GetEnable1FScrollFromReg();
            readBack.GetEnable1FInertialScrollFromReg();
            Assert.False(readBack.bEnable1FScroll);
            Assert.True(readBack.bEnable1FInertialScroll);
        }

        [Theory]
        [InlineData(true, false)]
        [InlineData(false, true)]
        public void ReverseScrollDirection_IsKeptAsTheInvertedBitsOfInvertScrollFlag(bool bInvert1F, bool bInvert2F)
        {
            TPDevice device = new TPDevice();
            device.bInvert1FScrollDirection = bInvert1F;
            device.bInvert2FScrollDirection = bInvert2F;

            // A bit is set when that direction is not inverted. For example, 1F inverted and 2F
            // not inverted give 0 | ENABLE_2FSCROLL_INVERT.
            uint nExpectedFlag = (bInvert1F ? 0u : GPSettings.ENABLE_1FSCROLL_INVERT) | (bInvert2F ? 0u : GPSettings.ENABLE_2FSCROLL_INVERT);
            Assert.Equal(nExpectedFlag, ReadDword(GPSettings.REGKEY_APOINT_ROOT, "InvertScrollFlag"));

            TPDevice readBack = new TPDevice();
            readBack.GetInvert1FScrollDirectionFromReg();
            readBack.GetInvert2FScrollDirectionFromReg();
            Assert.Equal(bInvert1F, readBack.bInvert1FScrollDirection);
            Assert.Equal(bInvert2F, readBack.bInvert2FScrollDirection);
        }
        #endregion

        #region Gesture actions
        /// <summary>
        /// The second path contains spaces and many folders, and both paths must come back
        /// unchanged.
        /// </summary>
        [Theory]
        [InlineData(@"C:\Tools\app.exe")]
        [InlineData(@"C:\Program Files\Veltafen\Touchpad Tools\Gestures\launcher.exe")]
        public void ThreeFingerTap_LaunchApplication_IsReadBackWithItsPath(string strPath)
        {
            TPDevice device = new TPDevice();
            device.str3PressActionPath = strPath;
            device.n3PressAction = (int)LaunchActionType.LaunchApplication;

            TPDevice readBack = new TPDevice();
            readBack.Get3PressActionFromReg();
            Assert.Equal((int)LaunchActionType.LaunchApplication, readBack.n3PressAction);
            Assert.Equal(strPath, readBack.str3PressActionPath);
        }

        [Fact]
        public void GestureAction_SetBackToDoNothing_ClearsItsEnableValue()
        {
            TPDevice device = new TPDevice();
            // Any action other than DoNothing also writes 1 to Gesture\Enable4PanLeft. DoNothing
            // writes 0, and the getter then reports 0.
            device.n4FlickLeftAction = (int)LaunchActionType.ActionCenter;
            Assert.Equal(1u, ReadDword(GPSettings.REGKEY_APOINT_ROOT + @"\Gesture", "Enable4PanLeft"));

            device.n4FlickLeftAction = (int)LaunchActionType.DoNothing;
            Assert.Equal(0u, ReadDword(GPSettings.REGKEY_APOINT_ROOT + @"\Gesture", "Enable4PanLeft"));

            TPDevice readBack = new TPDevice();
            readBack.Get4FlickLeftActionFromReg();
            Assert.Equal(0, readBack.n4FlickLeftAction);
        }

        [Fact]
        public void ThreeFingerSwipe_TurnedOnAndOff_IsReadBack()
        {
            new TPDevice().n3FlicksAction = (int)LaunchActionType.SwitchApps;

            //as the window does: the device is read from the registry, then changed
            TPDevice readBack = new TPDevice();
            readBack.Get3FlicksActionFromReg();
            Assert.Equal((int)LaunchActionType.SwitchApps, readBack.n3FlicksAction);

            // The change is made on a device that was loaded from the registry, and a third device
            // checks that DoNothing was stored.
            readBack.n3FlicksAction = (int)LaunchActionType.DoNothing;
            TPDevice readBackOff = new TPDevice();
            readBackOff.Get3FlicksActionFromReg();
            Assert.Equal(0, readBackOff.n3FlicksAction);
        }
        #endregion

        #region Touch guard
        [Fact]
        public void TouchGuardLevel_IsReadBack()
        {
            // Strongest (3), the highest level, must be stored and read back unchanged.
            new TPDevice().nTouchGuardSetting = (int)TouchGuardOptionType.Strongest;

            TPDevice readBack = new TPDevice();
            readBack.GetTouchGuardSettingFromReg();
            Assert.Equal((int)TouchGuardOptionType.Strongest, readBack.nTouchGuardSetting);
        }
        #endregion
    }
}
