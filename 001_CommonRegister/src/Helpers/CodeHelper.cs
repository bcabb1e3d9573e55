/*
 * Checks registration codes by shape. An old code is five dash-separated groups of 6, 6, 6, 6 and
 * 8 characters, and a new code is five groups of five. QuickCheckSN validates a 29-character code
 * by its final check letter. The methods share no state.
 */
using System;
using System.Linq;

namespace CommonRegister.Helpers
{
    /// <summary>
    /// 验证码相关Helper
    /// </summary>
    class CodeHelper
    {
        /// <summary>
        /// 是否是旧验证码
        /// </summary>
        /// <param name="code"></param>
        /// <returns></returns>
        internal static bool IsOldVertifyCode(string code)
        {

            // Split keeps empty groups, so a doubled or trailing dash changes the group count or a
            // group's length and the code fails.
            var sp = code.Split('-');
            if (sp.Count() != 5)
                return false;
            if (sp[0].Length != 6)
                return false;
            if (sp[1].Length != 6)
                return false;
            if (sp[2].Length != 6)
                return false;
            if (sp[3].Length != 6)
                return false;
            if (sp[4].Length != 8)
                return false;
            return true;
        }

        /// <summary>
        /// 根据SN验证是否是新验证码
        /// </summary>
        /// <param name="code"></param>
        /// <returns></returns>
        internal static bool IsNewVertifyCode(string code)
        {
            var sp = code.Split('-');
            if (sp.Count() != 5)
                return false;
            foreach (var item in sp)
            {
                if (item.Length != 5)
                    return false;
            }
            return true;
        }


        /// <summary>
        /// 快速验证当前验证码
        /// </summary>
        /// <param name="code"></param>
        /// <returns></returns>
        internal static bool QuickCheckSN(string code)
        {
            if (string.IsNullOrWhiteSpace(code))
                return false;
            // Five groups of five plus four dashes give 29 characters, and the last of them is the
            // check letter.
            if (code.Length != 29)
                return false;
            try
            {

                // Upper-casing first means a lowercase code gives the same sum as its uppercase
                // form.
                code = code.ToUpper();
                //校验最后一位
                byte or = 0;    //余码
                for (int i = 0; i < 28; i++)
                {
                    if (code[i] == '-')
                        continue;
                    // The byte sum wraps modulo 256. For example, 24 'A's sum to 1560, which wraps
                    // to 24.
                    or += (byte)code[i];
                }
                //计算出最后一个码
                char end = (char)((or % 26) + 65);
                // For that all-'A' code, 24 % 26 + 65 gives 'Y', so the last character must be Y.
                return code[28] == end;

            }
            catch { return false; }
        }
    }
}
