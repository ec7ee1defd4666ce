/*
 * Checks that GetUICulture turns the thread's UI culture into the culture of a string table, de-AT
 * becoming de-DE and sw-KE becoming en-US.
 */
using System.Globalization;
using System.Threading;
using Xunit;

namespace TalraVex.Tests
{
    public class LocalizationUtilityTests
    {
        [Theory]
        [InlineData("de-AT", "de-DE")]
        [InlineData("sw-KE", "en-US")]
        public void GetUICulture_MapsToTheCultureOfItsStringTable(string strUICulture, string strExpected)
        {
            // The culture is restored in finally, so a failing assertion does not change the
            // culture for later code on this thread.
            CultureInfo savedCulture = Thread.CurrentThread.CurrentUICulture;
            try
            {
                Thread.CurrentThread.CurrentUICulture = new CultureInfo(strUICulture);
                Assert.Equal(strExpected, LocalizationUtility.GetUICulture().Name);
            }
            finally
            {
                Thread.CurrentThread.CurrentUICulture = savedCulture;
            }
        }
    }
}
