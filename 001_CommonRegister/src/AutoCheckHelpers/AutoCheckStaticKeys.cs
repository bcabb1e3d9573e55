namespace CommonRegister.AutoCheckHelpers
{
    /// <summary>
    /// 自动检查使用的固定文本
    /// </summary>
    public static class AutoCheckStaticKeys
    {
        /// <summary>
        /// 许可信息日志的前缀
        /// </summary>
        public const string WebLogContentPrefix = "[WebLog]";
    }
}
