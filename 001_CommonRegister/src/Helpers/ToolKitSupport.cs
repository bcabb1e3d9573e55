/*
 * Writes login response data, encrypted, to the ReginfoKey value under a given registry key path,
 * or deletes that value when the data is null.
 */
using CommonRegister.Models.HttpJsons;
using System.Collections.Generic;

namespace CommonRegister.Helpers
{
    public class ToolKitSupport
    {
        /// <summary>
        /// 是否为工具箱子程序
        /// </summary>
        public static bool IsToolkitSubProgram { get; set; } = false;


        public static void WriteLogonInfoToRegedit(LogonResponseData data, string keypath)
        {
       

            if (data == null)
            {
                HelpersInternal.RegEditHelper.DeleteRegistryData(keypath, new List<string>() { HelpersInternal.RegEditHelper.ReginfoKey }, "");
                return;
            }

            //加密以后写入注册表
            var logon = (string)HelpersInternal.ConvertHelper.EncryptObject(data);
            // The result of EncryptObject is cast to string, so the cast throws unless it returns
            // a string.
            HelpersInternal.RegEditHelper.SetRegistryData(keypath, HelpersInternal.RegEditHelper.ReginfoKey, logon, "");
        }
    }
}
