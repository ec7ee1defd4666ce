/*
 * Runs SPSettings against its HKCU key: with the key deleted, Refresh must create it with
 * defaults. Property setters write straight to the registry, Refresh picks up values changed
 * outside the class, and set_default puts the defaults back in both the properties and the
 * registry.
 */
using Microsoft.Win32;
using TalraVex._9xx;
using Xunit;

namespace TalraVex.Tests
{
    //the pointing stick's settings, kept in the registry under HKCU (emulated by Mono)
    public class SPSettingsTests
    {
        /// <summary>
        /// Throws if the key is missing, so it is only used after Refresh has created it.
        /// </summary>
        private static object ReadSetting(string strValueName)
        {
            using (RegistryKey rKey = Registry.CurrentUser.OpenSubKey(SPSettings.REGKEY_APOINT_ROOT))
            {
                return rKey.GetValue(strValueName);
            }
        }

        [Fact]
        public void Settings_AreSavedReadBackAndRestoredToDefaults()
        {
            // The false argument means a missing key is not an error, so the test can start from a
            // clean state every time.
            Registry.CurrentUser.DeleteSubKeyTree(SPSettings.REGKEY_APOINT_ROOT, false);

            //no key yet: Refresh creates it with the defaults
            Assert.Equal(0, SPSettings.Refresh());
            Assert.Equal(5, ReadSetting("PointerSpeedValue"));
            Assert.Equal(1, ReadSetting("IsEnablePointStick"));

            // There is no save call: the reads below already see 9, and true stored as 1.
            SPSettings.PointerSpeedValue = 9;
            SPSettings.IsEnableTap = true;
            Assert.Equal(9, ReadSetting("PointerSpeedValue"));
            Assert.Equal(1, ReadSetting("IsEnableTap"));

            // This value is changed outside SPSettings, so the 4 can only come from Refresh
            // re-reading the key, while PointerSpeedValue keeps its 9.
            using (RegistryKey rKey = Registry.CurrentUser.OpenSubKey(SPSettings.REGKEY_APOINT_ROOT, true))
            {
                rKey.SetValue("TouchTapSpeedValue", 4);
            }
            Assert.Equal(0, SPSettings.Refresh());
            Assert.Equal(4, SPSettings.TouchTapSpeedValue);
            Assert.Equal(9, SPSettings.PointerSpeedValue);

            // The defaults are 5 for pointer speed, tap off, and 2 for touch tap speed.
            SPSettings.set_default();
            Assert.Equal(5, SPSettings.PointerSpeedValue);
            Assert.False(SPSettings.IsEnableTap);
            Assert.Equal(5, ReadSetting("PointerSpeedValue"));
            Assert.Equal(2, ReadSetting("TouchTapSpeedValue"));
        }

        [Fact]
        public void FirmwareAndDriverVersions_ComeFromTheDevice()
        {
            Assert.Equal("1.7", SPSettings.FirmwareVersion);
            Assert.Equal("8.2206.1717.912", SPSettings.DriverVersion);
        }
    }
}
