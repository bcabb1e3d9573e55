/*
 * Keys into the language resources. Each value equals its member name, and the texts marked with
 * {0} are format strings whose argument is noted beside them.
 */
namespace CommonRegister.HelpersInternal
{
    /// <summary>
    /// 语言资源的键（值即资源文件中的 key）
    /// </summary>
    public static class StringKeys
    {
        public const string RegisterSuccess = "RegisterSuccess";
        public const string RegisterFailed = "RegisterFailed";
        public const string LogonError = "LogonError";
        public const string UsedTimeArrived = "UsedTimeArrived";
        public const string UsedDeviceArrived = "UsedDeviceArrived";
        public const string UsedPCArrived = "UsedPCArrived";
        public const string ProToolWebSite = "ProToolWebSite";       //{0}=网址
        public const string WebSite = "WebSite";
        public const string StrWelcomeTip = "StrWelcomeTip";         //{0}=网址
        /// <summary>
        /// The device and PC keys come in used/limit pairs: one formats the count already used, the
        /// other the allowed maximum.
        /// </summary>
        public const string RegisterDeviceUsed = "RegisterDeviceUsed";       //{0}=已用设备数
        public const string RegisterDeviceLimited = "RegisterDeviceLimited"; //{0}=设备上限
        public const string RegisterPCUsed = "RegisterPCUsed";               //{0}=已用PC数
        public const string RegisterPCLimited = "RegisterPCLimited";         //{0}=PC上限
        /// <summary>
        /// These last two keys are not marked as taking a format argument.
        /// </summary>
        public const string RegisterUnlimited = "RegisterUnlimited";
        public const string RegisterExpireUnlimited = "RegisterExpireUnlimited";
    }
}
