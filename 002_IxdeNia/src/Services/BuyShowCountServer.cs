/*
 * Reports a purchase count for a product by sending one HTTP request to a counting endpoint.
 * InitServer asks GetServerUrl for the full query URL, and GetServerUrl reads the running
 * executable's product version through GetAppVersion. The base address comes from the static
 * BuyCountuRL, which must be set before InitServer is called. When either the version or the base
 * address is empty, no request is sent.
 */
using System;
using System.Diagnostics;
using System.IO;
using TS.Base;
using IxdeNia.Helpers.Context;

namespace IxdeNia.Services
{
    public class BuyShowCountServer
    {

        #region 静态属性

        internal static string ProducterNmae { get; set; }
        internal static string BuyCountuRL { get; set; }

        #endregion

        #region  构造初始化

        /// <summary>
        /// Failures while building the URL or sending the request are only logged, never thrown, so
        /// callers get no signal that counting failed.
        /// </summary>
        internal static void InitServer(int pid)
        {
            try
            {
                //授权服务器
                var serverUrl = GetServerUrl(pid);
                //授权服务器为空则本次统计失败
                if (string.IsNullOrEmpty(serverUrl))
                    return;
                //统计购票
                new HttpHelperBase().GetBuyShowCount(serverUrl);

            }
            catch (Exception e)
            {
                AidedBase.LogProt?.Error("统计购票失败", e);
            }

        }
        #endregion

        #region  服务地址
        /// <summary>
        ///     获取服务器地址
        /// </summary>
        /// <returns></returns>
        private static string GetServerUrl(int pid)
        {
            // Stays empty unless both the version and the base address are present; for example
            // base "B", pid 5 and version "1.2.0" give "B?producer=108&product=5&version=1.2.0".
            var serverUrl = string.Empty;
            try
            {
                //获取App版本
                var appversion = GetAppVersion();
                //获取授权服务器地址
                if (!string.IsNullOrEmpty(appversion) && !string.IsNullOrEmpty(BuyCountuRL))
                    serverUrl = $"{BuyCountuRL}?producer=108&product={pid}&version={appversion}";
                // The format placeholders reorder the arguments, so the log shows the base
                // address, then the version, then the pid.
                AidedBase.LogProt?.Info(string.Format("   统计热度url = {1}   {0}   {2}", appversion, BuyCountuRL, pid));

            }
            catch (Exception exception)
            {
                AidedBase.LogProt?.Error("  拼接授权服务器地址失败  ", exception);
            }

            return serverUrl;
        }
        #endregion

        #region C兼容数据获取类
        /// <summary>
        /// 获取App的版本号
        /// </summary>
        /// <returns></returns>
        private static string GetAppVersion()
        {
            var processFilePath = Process.GetCurrentProcess().MainModule.FileName;

            var apVersion = string.Empty;
            try
            {
                if (File.Exists(processFilePath))
                {
                    var fileVersionInfo = FileVersionInfo.GetVersionInfo(processFilePath);
                    // A null or empty ProductVersion here makes GetServerUrl return an empty URL,
                    // which skips the request.
                    apVersion = fileVersionInfo?.ProductVersion;
                }
            }
            catch (Exception e)
            {
                AidedBase.LogProt?.Error("获取App的版本号", e);
            }
            return apVersion;
        }
        #endregion
    }
}
