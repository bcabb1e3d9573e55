using System;
using System.Collections.Generic;
using System.Linq;
using System.Management;
using System.Security.Cryptography;
using System.Windows;
using TS.Base;
using System.Windows.Threading;
using Newtonsoft.Json.Linq;
using System.Collections.Concurrent;
using IxdeNia.Models;
using System.Windows.Controls;
using System.Drawing.Imaging;
using IxdeNia.Views;
using IxdeNia.Helpers;
using System.Net.Http;
using System.Net.Http.Headers;
namespace IxdeNia.Helpers.Context
{
    /// <summary>
    /// Process-wide static state shared by the purchase windows and helpers. Values such as
    /// IsClickVerifyCode, OldPhone and OldDiscount outlive any single window instance, so each new
    /// dialog sees what the previous one left.
    /// </summary>
    public partial class AidedBase
    {
        /// <summary>
        /// 日志对象初始化
        /// </summary>
        public static ILogBase LogProt { get; set; }

        /// <summary>
        /// 统一调度器
        /// </summary>
        public static Dispatcher PricingDispather { get; set; }

        /// <summary>
        /// 是否为测试环境
        /// </summary>
        public static bool ApiIsTest { get; set; }

        #region(判定token是否过时所用的数据项)
        /// <summary>
        /// token超时判断所用的第一个属性。
        /// </summary>
        public static string PhoneVerifyCodeTime1 { get; set; }
        /// <summary>
        /// token超时判断所用的第二个属性。
        /// </summary>
        public static string PhoneVerifyCodeTime2 { get; set; }
        /// <summary>
        /// token超时判断所用的第三个属性。
        /// </summary>
        public static string PhoneVerifyCodeTime3 { get; set; }
        /// <summary>
        /// token超时判断所用的第一个属性。
        /// </summary>
        public static string ByComboTime1 { get; set; }
        /// <summary>
        /// token超时判断所用的第二个属性。
        /// </summary>
        public static string ByComboTime2 { get; set; }
        /// <summary>
        /// token超时判断所用的第三个属性。
        /// </summary>
        public static string ByComboTime3 { get; set; }
        #endregion

        #region(私有)
        /// <summary>
        /// GA赋值属性。
        /// </summary>
        private static string[] _comboGenius { get; set; }

        /// <summary>
        /// GA赋值属性。
        /// </summary>
        private static string _genius { get; set; }

        /// <summary>
        /// GA赋值属性。
        /// </summary>
        private static string _httpComboGA { get; set; }

        #endregion

        #region(属性)

        /// <summary>
        /// Https post请求返回
        /// </summary>
        public static String ReturnMessages { get; set; }

        /// <summary>
        /// Curl的Http postback请求返回
        /// </summary>
        public static List<LineItemsBean> HttpPostBacklineItems { get; set; }

        /// <summary>
        /// 产品套餐预定（套餐列表和优惠券）
        /// </summary>
        public static string ProductcombobyPC { get; set; }

        /// <summary>
        /// 访问来源ID
        /// </summary>
        public static string ClientId { get; set; }

        /// <summary>
        /// 访问来源MAC地址（可不用传输）
        /// </summary>
        public static string ClientMacID { get; set; }

        /// <summary>
        /// 访问来源ip
        /// </summary>
        public static string ClientIP { get; set; }

        /// <summary>
        /// 访问来源系统
        /// </summary>
        public static string Platform { get; set; }

        /// <summary>
        /// 网站语言设定(中文为 “zh”)
        /// </summary>
        public static string Language { get; set; }

        /// <summary>
        /// 产品购买ID
        /// </summary>
        public static string ProductComboId { get; set; }

        /// <summary>
        /// 获取区号所需要的ip2region算法调用对象
        /// </summary>
        public static ip2region.DbSearcher search { get; set; }

        /// <summary>
        /// 是否点击获取验证码
        /// </summary>
        public static bool IsClickVerifyCode { get; set; }

        /// <summary>
        /// 记录成功获取验证码时的手机号输入框的信息。
        /// 在窗口已经closed的情况下清楚此值
        /// </summary>
        public static string OldPhone { get; set; }

        /// <summary>
        /// 获取成功验证码的折扣码记录
        /// </summary>
        public static string OldDiscount { get; set; }

        /// <summary>
        /// GA所需要的数据
        /// </summary>
        public static string[] ComboGenius { get { return _comboGenius; } }

        /// <summary>
        /// GA所需要的数据
        /// </summary>
        public static string Genius { get { return _genius; } }

        /// <summary>
        /// GA所需要的数据
        /// </summary>
        public static string HttpComboGA
        {
            // Returns the last raw slash-separated string. ComboGenius holds the same data split
            // into parts.
            get { return _httpComboGA; }
            set 
            {
                // Keep the raw string and the split array in step. ComboGenius is only ever
                // written here, so it always matches the last assigned value.
                _httpComboGA = value;
                // Splits on '/' with empty parts kept. For example "3/1/True/Discount Code" gives
                // four entries: position, recommend flag, renewal flag and code type. The value
                // must not be null, since Split is called on it directly.
                _comboGenius = value.Split('/');
            }
        }

        #endregion
    }
}
