/*
 * Publicly exposes the internal ConvertHelper.Decrypt for a given string.
 */
using CommonRegister.HelpersInternal;

namespace CommonRegister.Helpers
{
    public class TestHelper
    {
        public static string GetDecryptString(string orginstr)
        {
            return HelpersInternal.ConvertHelper.Decrypt(orginstr);
        }
    }
}
