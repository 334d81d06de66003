namespace SharpDevLib
{
    /// <summary>
    /// 验证码结果
    /// </summary>
    public class VerifyCodeResult
    {
        /// <summary>
        /// 创建验证码结果
        /// </summary>
        public VerifyCodeResult(string code)
        {
            // Only Code is set here; Binary stays null until assigned afterwards.
            Code = code;
        }

        /// <summary>
        /// 验证码
        /// </summary>
        public string Code { get; }

        /// <summary>
        /// 验证码图片(PNG)
        /// </summary>
        public byte[] Binary { get; set; }
    }
}
