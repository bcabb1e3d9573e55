/*
 * Makes synchronous JSON calls to the account service. Post and Get join
 * NewRegisterBuyHelper.AccountDomain with the path, and GetInfo adds a bearer token header. All of
 * them go through Send, which builds the HttpWebRequest and reads the body even from error
 * responses. Send then deserializes the {Code, Msg, Data} envelope and maps its code to a result
 * code. After that it passes Data to onData when the result is 0, or default(T) otherwise, and
 * returns the result.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Runtime.CompilerServices;
using System.Text;
using CommonRegister.Enums;
using CommonRegister.Helpers;
using CommonRegister.Models.HttpJsons;
using Newtonsoft.Json.Linq;

namespace CommonRegister.HelpersInternal
{
    /// <summary>
    /// 账户服务的http访问：地址为 NewRegisterBuyHelper.AccountDomain + 接口路径，
    /// 返回 {Code, Msg, Data}，Code 经 ConvertHelper 转换为结果码
    /// <remarks>同步调用：成功时以 Data 调用 onData，失败时以 null 调用；返回 0 或 EnumResultType 结果码</remarks>
    /// </summary>
    internal static class HttpClientHelper
    {
        /// <summary>
        /// 超时时间（毫秒）
        /// </summary>
        private const int kTimeout = 20000;

        /// <summary>
        /// NoInlining stops the JIT from inlining this method into its callers.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int Post<T>(string apiPath, object body, Action<T> onData, Dictionary<string, string> headers = null, bool isWriteLog = false)
        {
            return Send("POST", NewRegisterBuyHelper.AccountDomain + apiPath, body, onData, headers, isWriteLog);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int Get<T>(string apiPath, object query, Action<T> onData, Dictionary<string, string> headers = null, bool isWriteLog = false)
        {
            if (query != null)
            {
                // Each property of query becomes name=value with the value URL-escaped. For
                // example, new { page = 1, size = 20 } appends ?page=1&size=20. Property names are
                // not escaped.
                apiPath += "?" + string.Join("&", JObject.FromObject(query).Properties()
                    .Select(p => p.Name + "=" + Uri.EscapeDataString(p.Value.ToString())));
            }
            return Send<T>("GET", NewRegisterBuyHelper.AccountDomain + apiPath, null, onData, headers, isWriteLog);
        }

        /// <summary>
        /// 带授权的查询
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int GetInfo<T>(string token, string apiPath, object query, Action<T> onData)
        {
            // The token is placed after "Bearer " exactly as given. Logging is always off for
            // these authorized queries.
            var headers = new Dictionary<string, string> { { "Authorization", $"Bearer {token}" } };
            return Get(apiPath, query, onData, headers, false);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int Send<T>(string method, string url, object body, Action<T> onData, Dictionary<string, string> headers, bool isWriteLog)
        {
            ResponseDataBase<T> response = null;
            int result;
            try
            {
                var request = (HttpWebRequest)WebRequest.Create(url);
                request.Method = method;
                // Timeout applies to both GetRequestStream and GetResponse. When it expires, a
                // WebException is raised and becomes NetworkError below.
                request.Timeout = kTimeout;
                request.Accept = "application/json";
                if (headers != null)
                {
                    foreach (var header in headers)
                    {
                        request.Headers[header.Key] = header.Value;
                    }
                }
                if (body != null)
                {
                    // The body is serialized by ConvertHelper and sent as UTF-8. A null body sends
                    // no content and no Content-Type, as for GET.
                    var bytes = Encoding.UTF8.GetBytes(ConvertHelper.SerializeObject(body));
                    request.ContentType = "application/json";
                    using (var stream = request.GetRequestStream())
                    {
                        stream.Write(bytes, 0, bytes.Length);
                    }
                }

                string text;
                int status;
                try
                {
                    text = ReadResponse((HttpWebResponse)request.GetResponse(), out status);
                }
                catch (WebException ex) when (ex.Response is HttpWebResponse)
                {
                    // 服务端以错误状态返回时，响应体中仍可能有 Code
                    text = ReadResponse((HttpWebResponse)ex.Response, out status);
                }

                // When this yields null, for example for an empty body, the HTTP status decides
                // the result. An empty 200 gives UnkownException, and an empty 500 gives
                // ConvertHttpCode(500).
                response = ConvertHelper.DeserializeObject<ResponseDataBase<T>>(text);
                // 没有可读的 Code 时按http状态转换（200 却无内容算未知异常）
                result = response != null ? ConvertHelper.ConvertHttpCode(response.Code)
                    : status == 200 ? (int)EnumResultType.UnkownException : ConvertHelper.ConvertHttpCode(status);
                // Logging is chosen per call. It writes only the method, URL, result code and
                // server message, never the body.
                if (isWriteLog)
                {
                    LogHelper.WriteLog($"[http]{method} {url} 结果码：{result} {response?.Msg}");
                }
            }
            catch (WebException ex)
            {
                // 连接失败、超时
                LogHelper.WriteExceptionLog("[http]" + url, ex);
                // A WebException that carries an HttpWebResponse reaches this point only if
                // reading that response failed inside the inner catch.
                result = (int)EnumResultType.NetworkError;
            }
            catch (Exception ex)
            {
                LogHelper.WriteExceptionLog("[http]" + url, ex);
                // Any other exception, including one thrown while serializing or deserializing,
                // maps to UnkownException.
                result = (int)EnumResultType.UnkownException;
            }

            // onData runs after the request whether it succeeded or failed, receiving default(T)
            // (null for reference types) on failure. Callers should therefore check the returned
            // code, not only the data.
            onData?.Invoke(result == 0 ? response.Data : default(T));
            return result;
        }

        private static string ReadResponse(HttpWebResponse webResponse, out int status)
        {
            // The status is read inside the using block, before the response is disposed. The body
            // is decoded as UTF-8 whatever charset the server declares.
            using (webResponse)
            using (var reader = new StreamReader(webResponse.GetResponseStream(), Encoding.UTF8))
            {
                status = (int)webResponse.StatusCode;
                return reader.ReadToEnd();
            }
        }
    }
}
