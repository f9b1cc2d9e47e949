using BRIVARIA.exceptions;
using Evlelix.DiagnosisPlatform.Shared.Wrappers.StartKey;
using SystemWrapper;
using Xunit;
using StartKeyExceptions = Evlelix.DiagnosisPlatform.Shared.Wrappers.StartKey.Exceptions;

namespace Evlelix.Tests.Shared
{
    [Collection("WorkingDirectory")]
    public class StartKeyTests
    {
        [Fact]
        public void EveryStartKeyCallEndsInTheRefusalOfTheMissingLicenceManager()
        {
            using (new TestDirectory())
            {
                var startKey = new StartKeyFactory(Common.Logging.LogManager.GetLogger<StartKeyTests>(), new EnvironmentWrap()).CreateStartKey("no-such-dir");

                // the wrapper translates the refusals it catches ...
                var invalid = Assert.Throws<StartKeyExceptions.InvalidLicenseException>(() => startKey.ValidateLicense("AAAA-BBBB"));
                Assert.IsType<PathNotExistsException>(invalid.InnerException);
                Assert.Throws<StartKeyExceptions.InvalidLicenseException>(() => startKey.ReadLicense(252));
                Assert.Throws<StartKeyExceptions.InvalidLicenseException>(() => startKey.ReadLicenseWithoutCheck(252));
                Assert.Throws<StartKeyExceptions.InvalidLicenseException>(() => startKey.ReadOldLicenseString(252));

                // ... and lets the others pass as they are
                Assert.Throws<PathNotExistsException>(() => startKey.CheckLicense("AAAA-BBBB"));
                Assert.Throws<PathNotExistsException>(() => startKey.GetHardwareId());
                Assert.Throws<PathNotExistsException>(() => startKey.GetInDiaAppId());
                Assert.Throws<PathNotExistsException>(() => startKey.ReadLicenseString(252));
                Assert.Throws<PathNotExistsException>(() => startKey.RemoveFormat("AAAA-BBBB"));
            }
        }
    }
}
