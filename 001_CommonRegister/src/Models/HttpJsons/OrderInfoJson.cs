/*
 * Holds two string values, Email and Code, as plain settable properties. Both values are stored
 * exactly as the caller supplies them.
 */
using System.Runtime.CompilerServices;

namespace CommonRegister.Models.HttpJsons
{
    public class OrderInfoJson
    {
        /// <summary>
        /// 加密后的注册Email
        /// </summary>
        public string Email
        {
            [MethodImpl(MethodImplOptions.NoInlining)] get;
            [MethodImpl(MethodImplOptions.NoInlining)] set;
        }

        /// <summary>
        /// 加密后的注册码
        /// </summary>
        public string Code
        {
            [MethodImpl(MethodImplOptions.NoInlining)] get;
            [MethodImpl(MethodImplOptions.NoInlining)] set;
        }

        /// <summary>
        /// Both properties start as null until they are assigned.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public OrderInfoJson()
        {
        }
    }
}
