/*
 * Tests the trial activation file and the licence key check. The first load creates
 * Activation.skbk beside the test binaries with an empty licence and a limit thirty days out, and
 * a limit date that is saved comes back on a fresh load.
 */
using System;
using System.IO;
using _001_SQLBK.Classes;
using Xunit;

namespace SQLBK.Tests
{
    public class ActivationTests
    {
        [Fact]
        public void TrialFileLimitsThirtyDaysAndReloadsWhatWasSaved()
        {
            string file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Activation.skbk");
            // The delete sends the load down its create path. File.Delete does nothing when the
            // file is absent.
            File.Delete(file);
            try
            {
                var activations = new Fun_Activations();
                Assert.True(activations.CreateLoad_Activation());
                Assert.True(File.Exists(file));
                Assert.Equal("", activations._activation.Licence);
                // The five-minute lower bound allows for the time that passes between creating the
                // file and this check.
                Assert.InRange(activations._activation.LimitDate, DateTime.Now.AddDays(30).AddMinutes(-5), DateTime.Now.AddDays(30));

                DateTime limit = new DateTime(2027, 5, 6);
                activations._activation.LimitDate = limit;
                Assert.True(activations.SaveActivation(activations._activation));
                var reloaded = new Fun_Activations();
                Assert.True(reloaded.CreateLoad_Activation());
                Assert.Equal(limit, reloaded._activation.LimitDate);
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void LicenceKeyIsRefusedAsInvalid()
        {
            // With the licence stub every key is refused, so this is the result expected for any
            // key, padded or not.
            Assert.Equal(1, new Fun_KeyValidator().Validate(" ABCD-EFGH-IJKL "));
        }
    }
}
