/*
 * Describes the body of a logon request as plain settable properties, with lowercase snake_case
 * names apart from the nested ThirdVertifyInfo fields. Callers fill an instance and hand it on as
 * one object. The optional third-party verification details live in their own ThirdVertifyInfo
 * object, which is referenced from third_verify_info. Nothing here validates input, and each
 * property may be left at its default.
 */
using System.Runtime.CompilerServices;

namespace CommonRegister.Models.HttpJsons
{
    /// <summary>
    ///     登录请求的JSON
    /// </summary>
    public class LogonRequestJson
    {
        public int pid
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }

        /// <summary>
        ///     用户名
        /// </summary>
        public string username
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }

        /// <summary>
        ///     短信码
        /// </summary>
        public string sms_code
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }

        /// <summary>
        ///     密码
        /// </summary>
        public string password
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }

        /// <summary>
        /// This holds a single string, unlike devices, which holds a list of strings.
        /// </summary>
        public string uuid
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }

        /// <summary>
        ///     uuid列表
        /// </summary>
        public string[] devices
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }

        /// <summary>
        ///     注册码
        /// </summary>
        public string license_id
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }

        /// <summary>
        ///     第三方校验信息
        /// </summary>
        public ThirdVertifyInfo third_verify_info
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }

        /// <summary>
        /// This is a plain int, and no set of allowed values is enforced here.
        /// </summary>
        public int platform
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }

        public string ip
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }

        public string equipment
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }

        /// <summary>
        /// The constructor sets nothing. Strings, the devices array and third_verify_info start as
        /// null, and pid and platform start as 0, until a caller assigns them.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public LogonRequestJson()
        {
        }
    }

    /// <summary>
    /// This object nests under LogonRequestJson.third_verify_info. Its property names are
    /// camelCase, unlike the snake_case names of the outer request.
    /// </summary>
    public class ThirdVertifyInfo
    {
        public string code
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }

        public string userId
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }

        public string fullName
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }

        public string identityToken
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }

        /// <summary>
        /// All four strings stay null unless they are set after construction.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ThirdVertifyInfo()
        {
        }
    }
}
