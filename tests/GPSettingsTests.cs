/*
 * Writes a product version string into the driver's root key through the service, then checks that
 * GetDriverInfo reads it back as the driver version and reports firmware 3.12.
 */
using TalraVex._8xx;
using Xunit;

namespace TalraVex.Tests
{
    public class GPSettingsTests
    {
        //the About tab's driver and firmware versions
        [Fact]
        public void GetDriverInfo_GivesTheDriverAndFirmwareVersions()
        {
            string strProductVersion = "8.3001.2202.105";
            // The size is given in bytes, two per character: 15 characters give 30.
            ImportFunctions.rpc_write_reg_sz(GPSettings.REG_RT_DRIVER_KEY, GPSettings.REGKEY_APOINT_ROOT, "ProductVer",
                50, strProductVersion, (ulong)(strProductVersion.Length * 2));

            GPSettings.GetDriverInfo();

            Assert.Equal(strProductVersion, GPSettings.strDriverVersion);
            Assert.Equal("3.12", GPSettings.strFirmwareVersion);
        }
    }
}
