namespace CommonRegister.Helpers
{
    /// <summary>
    /// 正则表达式
    /// </summary>
    public static class RegexHelper
    {
        /// <summary>
        /// 邮箱格式（与 IgnoreCase 一起使用）
        /// </summary>
        public const string EmailPattern = @"^[a-z0-9._%+-]+@[a-z0-9.-]+\.[a-z]{2,}$";
    }
}
