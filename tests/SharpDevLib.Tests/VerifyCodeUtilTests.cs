/*
 * Checks that default codes are six digits and that non-numeric codes are letters and digits and
 * contain at least one letter. It also checks that code images decode as 200 by 50 PNGs with
 * visible content.
 */
using SixLabors.ImageSharp;
using SixLabors.ImageSharp.PixelFormats;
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

        [Theory]
        [InlineData(4)]
        [InlineData(1)]
        public void GenerateCodeImage(int length)
        {
            var result = VerifyCodeUtil.GenerateCodeImage(length, false);
            Assert.Equal(length, result.Code.Length);
            using var image = Image.Load<Rgba32>(result.Binary, out var format);
            Assert.Equal("PNG", format.Name);
            Assert.Equal((200, 50), (image.Width, image.Height));
            var background = new Rgba32(200, 240, 240, 240);
            // Scans the 200 × 50 = 10,000 pixels row by row and requires more than 200 of them to
            // differ from the background colour.
            Assert.True(Enumerable.Range(0, 200 * 50).Count(i => image[i % 200, i / 200] != background) > 200);
        }
    }
}
