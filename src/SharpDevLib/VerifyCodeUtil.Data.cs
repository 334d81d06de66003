/*
 * Fills the static character pools and the colour list for the partial class, and loads the
 * embedded bold font once, when the type is first initialised, as a Base64 string.
 */
using SixLabors.ImageSharp;
using System;
using System.Collections.Generic;
using System.IO;

namespace SharpDevLib
{
    public static partial class VerifyCodeUtil
    {
        static VerifyCodeUtil()
        {
            seedDataWithOnlyNumber = "0123456789";
            seedData = "23456789abcdefghijkmnpqrstuvwxyzABCDEFGHJKLMNPQRSTUVWXYZ";
            symbolSeedData = "~!@#$%^&*+=?";
            colorSeedData = new List<Color> { Color.Black, Color.DarkBlue, Color.DarkGreen, Color.DarkRed, Color.Purple, Color.SaddleBrown };
            using var stream = new MemoryStream();
            typeof(VerifyCodeUtil).Assembly.GetManifestResourceStream("SharpDevLib.DejaVuSans-Bold.ttf").CopyTo(stream);
            _font = Convert.ToBase64String(stream.ToArray());
        }
    }
}
