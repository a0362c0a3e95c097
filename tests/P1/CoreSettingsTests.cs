using System;
using Xunit;

namespace TelsaRio.Tests.P1
{
    // The core that every window reads: SyteVel's settings and AppShared's string encryption.
    public class CoreSettingsTests
    {
        // SyteVel loads every setting once, at its first use; with none stored on this PC each
        // one takes its default. A setting that fails to load stops the whole class (and every
        // window that reads it).
        [Fact]
        public void SyteVelLoadsItsDefaultsWhenNothingIsStored()
        {
            // Other tests log in and load the company's settings into the same statics: read the
            // defaults in a fresh application domain, where SyteVel starts again.
            AppDomain fresh = AppDomain.CreateDomain("SyteVelDefaults", null, AppDomain.CurrentDomain.SetupInformation);
            try
            {
                fresh.DoCallBack(ReadDefaults);
                Assert.Equal((int)AppShared.BookingType.Confirm, fresh.GetData("DefaultBookingType"));
                Assert.Equal(true, fresh.GetData("IsRefreshDataActive"));
                Assert.Equal(ITSConst.ItsDefaultValue.RefreshChartMin, fresh.GetData("RefreshChartMin"));
            }
            finally
            {
                AppDomain.Unload(fresh);
            }
        }

        private static void ReadDefaults()
        {
            AppDomain.CurrentDomain.SetData("DefaultBookingType", SyteVel.DefaultBookingType);
            AppDomain.CurrentDomain.SetData("IsRefreshDataActive", SyteVel.IsRefreshDataActive);
            AppDomain.CurrentDomain.SetData("RefreshChartMin", SyteVel.RefreshChartMin);
        }

        // The login and the version check send and compare texts encrypted with the session key:
        // what EncryptString gives, DecryptString with the same key turns back.
        [Fact]
        public void EncryptedTextDecryptsWithTheSameKey()
        {
            string encrypted = AppShared.EncryptString("branch-user 42", "session-key");
            Assert.NotEqual("branch-user 42", encrypted);
            Assert.Equal("branch-user 42", AppShared.DecryptString(encrypted, "session-key"));
        }
    }
}
