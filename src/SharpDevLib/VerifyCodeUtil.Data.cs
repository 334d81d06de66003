namespace SharpDevLib
{
    public static partial class VerifyCodeUtil
    {
        static VerifyCodeUtil()
        {
            seedDataWithOnlyNumber = "0123456789";
            seedData = "23456789abcdefghijkmnpqrstuvwxyzABCDEFGHJKLMNPQRSTUVWXYZ";
        }
    }
}
