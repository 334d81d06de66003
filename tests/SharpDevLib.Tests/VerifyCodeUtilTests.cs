using System.Linq;
using Xunit;

namespace SharpDevLib.Tests
{
    public class VerifyCodeUtilTests
    {
        [Fact]
        public void GenerateCode()
        {
            Assert.Matches("^[0-9]{6}$", VerifyCodeUtil.GenerateCode().Code);
            var code = VerifyCodeUtil.GenerateCode(100, false).Code;
            Assert.Matches("^[0-9a-zA-Z]{100}$", code);
            Assert.Contains(code, char.IsLetter);
        }
    }
}
