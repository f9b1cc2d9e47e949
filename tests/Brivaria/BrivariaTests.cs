using System;
using BRIVARIA;
using BRIVARIA.exceptions;
using Xunit;

namespace Evlelix.Tests.Brivaria
{
    [Collection("WorkingDirectory")]
    public class BrivariaTests
    {
        private static BRIVARIA.Brivaria Instance => BRIVARIA.Brivaria.GetInstance();

        [Fact]
        public void CleansAndFormatsAUserTypedLicenseString()
        {
            Assert.Equal("AB12CD34EF", BRIVARIA.Brivaria.CleanLicenseString(" ab12-cd34 ef* "));
            Assert.Equal("AB12-CD34-EF", BRIVARIA.Brivaria.FormatLicenseString("ab12cd-34ef"));
            Assert.Equal("", BRIVARIA.Brivaria.FormatLicenseString(null));
        }

        [Fact]
        public void ConvertsPermissionBitsToInDiaLettersAndBack()
        {
            Assert.Equal("1Z", BRIVARIA.Brivaria.ConvertToInDiaPermission("000001100011"));
            Assert.Equal("000001100011", BRIVARIA.Brivaria.ConvertPermissonStringFromInDia("1Z"));
            Assert.Equal(new[] { true, false, true }, BRIVARIA.Brivaria.ConvertBits("101"));
        }

        [Fact]
        public void RejectsMalformedPermissionBits()
        {
            Assert.Throws<ArgumentException>(() => BRIVARIA.Brivaria.ConvertToInDiaPermission("10101"));
            Assert.Throws<ArgumentException>(() => BRIVARIA.Brivaria.ConvertToInDiaPermission("111111"));
            Assert.Throws<ArgumentException>(() => BRIVARIA.Brivaria.ConvertPermissonStringFromInDia("a"));
            Assert.Throws<ArgumentException>(() => BRIVARIA.Brivaria.ConvertBits("102"));
        }

        [Fact]
        public void ReadsDatesInYearDayMonthOrder()
        {
            Assert.Equal(new DateTime(2019, 7, 31), BRIVARIA.Brivaria.ConvertDate("20193107"));
            Assert.Equal(DateTime.MinValue, BRIVARIA.Brivaria.ConvertDate("00000000"));
            Assert.Equal(DateTime.MinValue, BRIVARIA.Brivaria.ConvertDate("2019"));
        }

        [Fact]
        public void NamesTheInDiaApplicationIdsAndTheNativeLibrary()
        {
            Assert.True(BRIVARIA.Brivaria.IsIndiaAppId(250));
            Assert.True(BRIVARIA.Brivaria.IsIndiaAppId(256));
            Assert.False(BRIVARIA.Brivaria.IsIndiaAppId(257));
            Assert.Matches(@"^hpsk(32|64)-3\.2\.3\.0\.dll$", BRIVARIA.Brivaria.getHPSKFilename());
            Assert.Equal("1.6.2.8", BRIVARIA.Brivaria.getBRIVARIAVersion());
        }

        [Fact]
        public void WithoutTheNativeLibraryEveryLicenceCallIsRefused()
        {
            using (new TestDirectory())
            {
                BRIVARIA.Brivaria.setPathToHpsk("no-such-dir");
                Assert.Throws<PathNotExistsException>(() => Instance.ForceReinitDll());
                Assert.Throws<PathNotExistsException>(() => Instance.ValidateLicense("AAAA-BBBB"));
                Assert.Throws<PathNotExistsException>(() => Instance.CheckLicense("AAAA-BBBB"));
                Assert.Throws<PathNotExistsException>(() => Instance.ReadLicense(252));
                Assert.Throws<PathNotExistsException>(() => Instance.GetHardwareId());
                Assert.Throws<PathNotExistsException>(() => Instance.Format("AAAABBBB"));
                Assert.Throws<PathNotExistsException>(() => Instance.RemoveFormat("AAAA-BBBB"));
            }
        }

        [Fact]
        public void ALibraryWhoseChecksumDoesNotMatchIsRefused()
        {
            using (var dir = new TestDirectory())
            {
                dir.Write(BRIVARIA.Brivaria.getHPSKFilename(), "not the licence manager");
                var refusal = Assert.Throws<Exception>(() => Instance.ValidateLicense("AAAA-BBBB"));
                Assert.Equal("BRIVARIA_MSG E0004", refusal.Message);
                Assert.Equal("BRIVARIA_MSG E0004", Assert.Throws<Exception>(() => Instance.GetInDiaAppId()).Message);
            }
        }

        [Fact]
        public void StoringWithoutALoadedLibraryFindsNoNativeFunction()
        {
            using (new TestDirectory())
            {
                var refusal = Assert.Throws<Exception>(() => Instance.StoreLicense("AAAA-BBBB"));
                Assert.StartsWith("Unable to locate function address for licCreateObject", refusal.Message);
            }
        }
    }
}
