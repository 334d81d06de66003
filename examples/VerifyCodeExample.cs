/*
 * Prints a default code, then saves a four-character code image to the path in args[0] and prints
 * that image's code.
 */
#:project ../src/SharpDevLib/SharpDevLib.csproj
using SharpDevLib;

Console.WriteLine(VerifyCodeUtil.GenerateCode().Code);
var result = VerifyCodeUtil.GenerateCodeImage(4, false);
File.WriteAllBytes(args[0], result.Binary);
Console.WriteLine(result.Code);
