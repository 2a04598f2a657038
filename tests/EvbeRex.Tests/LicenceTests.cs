using Xunit;
using ZENVAREL.License;

namespace EvbeRex.Tests
{
    public class LicenceTests
    {
        [Theory]
        [InlineData("")]
        [InlineData("ABCD-EFGH-JKLM-NPQR")]
        [InlineData("ABCD-EFGH-JKLM-NPQS")]
        public void ValidateRefusesEmptyOrChangedKeys(string key)
        {
            Assert.False(Validate.IsValidCode(key, 83));
        }
    }
}
