/*
 * Puts three values into the driver's default subkey through the service, runs the matching
 * TPDeviceDefaults getters, and checks how each one is turned into a field: speed divided, action
 * kept as is, and 1 read as on.
 */
using TalraVex._8xx;
using Xunit;

namespace TalraVex.Tests
{
    public class TPDeviceDefaultsTests
    {
        [Fact]
        public void Defaults_AreReadFromTheDriversDefaultKey()
        {
            string strDefaultKey = GPSettings.REGKEY_APOINT_ROOT + @"\" + GPSettings.REGKEY_APOINT_DEFAULT;
            ImportFunctions.rpc_write_reg_dw(GPSettings.REG_RT_DRIVER_KEY, strDefaultKey, "GpSpeed", 4, 80);
            ImportFunctions.rpc_write_reg_dw(GPSettings.REG_RT_DRIVER_KEY, strDefaultKey, "3TapFunc", 4, (uint)LaunchActionType.Cortana);
            // EnablePan is the value behind the two-finger scroll default.
            ImportFunctions.rpc_write_reg_dw(GPSettings.REG_RT_DRIVER_KEY, strDefaultKey, "EnablePan", 4, 1);

            TPDeviceDefaults.GetPointingSpeedSettingFromReg();
            TPDeviceDefaults.Get3PressActionFromReg();
            TPDeviceDefaults.GetEnable2FScrollFromReg();

            // The stored speed is divided by MotionSpeed_Base, the reverse of the multiply
            // TPDevice does when it writes GpSpeed.
            Assert.Equal(80 / GPSettings.MotionSpeed_Base, TPDeviceDefaults.nPointingSpeed);
            Assert.Equal((int)LaunchActionType.Cortana, TPDeviceDefaults.n3FingerPressAction);
            Assert.True(TPDeviceDefaults.bEnable2FScroll);
        }
    }
}
