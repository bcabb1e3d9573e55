/*
 * String constants for statistics on logging on and on registering a device. They cover what was
 * displayed, how long it took and the result, with each failure kind given its own value. Each
 * value equals its member name.
 */
namespace CommonRegister.Helpers
{
    /// <summary>
    /// 登录与设备注册的统计字段
    /// </summary>
    public static class CommonRegisterCollectType
    {
        public const string DisplayRegisterEmail = "DisplayRegisterEmail";
        public const string RegisterEmailTemp = "RegisterEmailTemp";
        public const string AutoLogon = "AutoLogon";
        public const string LogonExecTime = "LogonExecTime";
        public const string LoginResult = "LoginResult";
        public const string LoginResultSuccess = "LoginResultSuccess";
        /// <summary>
        /// Logging on has two failure outcomes: a plain logon failure, and one labelled
        /// clean-and-retry.
        /// </summary>
        public const string LoginResultFailureLogonFailure = "LoginResultFailureLogonFailure";
        public const string LoginResultFailureCleanAndRetry = "LoginResultFailureCleanAndRetry";
        public const string DisplayRegisterDevices = "DisplayRegisterDevices";
        public const string RegisterSubmitDeviceId = "RegisterSubmitDeviceId";
        public const string RegisterExecTime = "RegisterExecTime";
        public const string RegisterResult = "RegisterResult";
        public const string RegisterResultSuccess = "RegisterResultSuccess";
        public const string RegisterResultFailure = "RegisterResultFailure";
        /// <summary>
        /// RegisterResultFailureReason is the general failure detail. The two values after it name
        /// specific causes: already registered, and the maximum reached.
        /// </summary>
        public const string RegisterResultFailureReason = "RegisterResultFailureReason";
        public const string RegisterResultFailureRegistered = "RegisterResultFailureRegistered";
        public const string RegisterResultFailureMax = "RegisterResultFailureMax";
    }
}
