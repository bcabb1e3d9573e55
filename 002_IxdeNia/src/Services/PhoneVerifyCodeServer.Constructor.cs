using System.Collections.Generic;

namespace IxdeNia.Services
{
    public partial class PhoneVerifyCodeServer
    {
        /// <summary>
        /// 获取验证码失败原因
        /// </summary>
        public enum ProperEnum
        {
            TelIsnotLegitimate
        }

        /// <summary>
        /// 初始化域名地址并获取验证码
        /// </summary>
        private PhoneVerifyCodeServer(string phone)
        {
            // Both fields are set before InitServer runs with the phone number.
            address = "api_sendverifycode";
            _paramenter = new Dictionary<string, string>();
            InitServer(phone);
        }
    }
}
