#:project ../src/SharpDevLib/SharpDevLib.csproj
using SharpDevLib;

Console.WriteLine(VerifyCodeUtil.GenerateCode().Code);
