/*
 * Produces verification codes. GenerateCode draws each character from a digits-only or a mixed
 * seed string using a cryptographic random generator. GenerateCodeImage also renders that code
 * into a 200×50 PNG. The image is drawn in three passes: eight small noise symbols, then the code
 * characters in bold, then eight more symbols on top. It uses a font loaded from the Base64 text
 * in _font and colors picked from colorSeedData.
 */
using SixLabors.Fonts;
using SixLabors.ImageSharp;
using SixLabors.ImageSharp.Drawing.Processing;
using SixLabors.ImageSharp.PixelFormats;
using SixLabors.ImageSharp.Processing;
using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using Color = SixLabors.ImageSharp.Color;
using PointF = SixLabors.ImageSharp.PointF;

namespace SharpDevLib
{
    /// <summary>
    /// 验证码工具
    /// </summary>
    public static partial class VerifyCodeUtil
    {
        private static readonly string _font;
        private static readonly string seedDataWithOnlyNumber;
        private static readonly string seedData;
        private static readonly string symbolSeedData;

        private static readonly List<Color> colorSeedData;

        private static Color GetRandomColor()
        {
            return colorSeedData[new Random().Next(colorSeedData.Count)];
        }

        /// <summary>
        /// 生成验证码，长度默认6位
        /// </summary>
        public static VerifyCodeResult GenerateCode(int length = 6, bool onlyNumber = true)
        {
            var seedString = onlyNumber ? seedDataWithOnlyNumber : seedData;
            var sb = new StringBuilder();
            for (var i = 0; i < length; i++)
            {
                // GetInt32's upper bound is exclusive, so every index stays within the seed
                // string; a length of zero or less yields an empty code.
                sb.Append(seedString[RandomNumberGenerator.GetInt32(0, seedString.Length)]);
            }
            return new VerifyCodeResult(sb.ToString());
        }

        /// <summary>
        /// 产生带图片的验证码
        /// </summary>
        public static VerifyCodeResult GenerateCodeImage(int length = 6, bool onlyNumber = true)
        {
            var result = GenerateCode(length, onlyNumber);
            result.Binary = GenerateImage(result.Code);
            return result;
        }

        /// <summary>
        /// 产生一个带验证码的图片
        /// </summary>
        private static byte[] GenerateImage(string code)
        {
            Random random = new Random();
            int width = 200;
            int height = 50;
            // Splits the width into length+0.5 cells of rise pixels, and rise is also the font
            // size; for six characters rise is 200/6.5 ≈ 30.8.
            float rise = width / (code.Length + 0.5f);
            var padding = 2;
            // Drops the padding when a glyph cannot fit vertically; for example, a single
            // character gives rise ≈ 133.
            if (padding + rise >= height)
            {
                padding = 0;
            }
            var maxTop = (height - rise) / 2;
            if (maxTop <= padding)
            {
                maxTop = padding;
            }
            var image = new Image<Rgba32>(width, height, new Rgba32(200, 240, 240, 240));

            var fontFamily = new FontCollection().Add(new MemoryStream(Convert.FromBase64String(_font)));
            var hotPixelFont = fontFamily.CreateFont(rise / 2, FontStyle.Italic);
            // 干扰物
            for (var i = 0; i < 8; i++)
            {
                image.Mutate(x => x.DrawText(symbolSeedData[random.Next(symbolSeedData.Length)].ToString(), hotPixelFont, GetRandomColor(), new PointF(random.Next(width), random.Next(height))));
            }

            var font = fontFamily.CreateFont(rise, FontStyle.Bold);
            //验证码
            for (int i = 0; i < code.Length; i++)
            {
                var left = (i + 0.5f) * rise;
                // The upper bound is exclusive: for six characters maxTop ≈ 9.6 truncates to 9, so
                // top falls in 2..8, and when maxTop equals padding, Next returns padding.
                var top = random.Next(padding, (int)maxTop);
                image.Mutate(x => x.DrawText(code[i].ToString(), font, GetRandomColor(), new PointF(left, top)));
            }

            //干扰物
            for (var i = 0; i < 8; i++)
            {
                // This second noise pass is drawn over the code characters at 0.8 alpha.
                image.Mutate(x => x.DrawText(symbolSeedData[random.Next(symbolSeedData.Length)].ToString(), hotPixelFont, GetRandomColor().WithAlpha(0.8f), new PointF(random.Next(width), random.Next(height))));
            }
            using var ms = new MemoryStream();
            image.SaveAsPng(ms);
            return ms.ToArray();
        }
    }
}
