/*
 * Holds the data section of a logon response: a user id, login time, token and contact fields,
 * plus a nested LogonAuthData. The constructor creates an empty auth object, so auth is non-null
 * right after construction. Password and RegisterPCID use PascalCase names, unlike the snake_case
 * response fields.
 */
using System.Runtime.CompilerServices;

namespace CommonRegister.Models.HttpJsons
{
    //Response的模型数据部分
    public class LogonResponseData
    {
        public string uid
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }

        public ulong login_time
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }

        public string access_token
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }

        public string email
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }

        public string phone
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }

        /// <summary>
        /// A fresh instance already holds an empty LogonAuthData here. Its expire_time of 0 makes
        /// IsExpired return false.
        /// </summary>
        public LogonAuthData auth
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }

        /// <summary>
        /// This property is PascalCase, unlike the snake_case fields above. Code that maps
        /// properties by name will see it under this exact casing.
        /// </summary>
        public string Password
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }

        public string RegisterPCID
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public LogonResponseData()
        {
            // Creating auth here lets callers read auth members on a new instance without a null
            // check, as long as nothing later sets auth to null.
            auth = new LogonAuthData();
        }
    }
}
