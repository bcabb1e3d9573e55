/*
 * Wraps blocking HTTP GET calls that each create their own HttpClient, append an optional suffix
 * to the URL, wait synchronously on SendAsync and return the response body as a string. On a
 * timeout, a non-success status or an exception they return an empty string. A static constructor
 * sets process-wide ServicePointManager options once, before the class is first used. Failures are
 * logged through AidedBase.LogProt when it is not null, and two methods also report exceptions
 * through GAHelpers. GetBuyShowCount differs: it runs its request on a background task and
 * discards the response.
 */
using System;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using System.Net;
using System.Security.Cryptography.X509Certificates;
using System.Net.Security;

namespace IxdeNia.Helpers.Context
{
    /// <summary>
    /// HTTP辅助类
    /// </summary>
    public class HttpHelperBase
    {
        /// <summary>
        /// Runs once, before the first use of the class, so every instance shares these settings;
        /// they replace whatever validation callback and protocol were set earlier, and other code
        /// in the process sees them too.
        /// </summary>
        static HttpHelperBase()
        {
            System.Net.ServicePointManager.ServerCertificateValidationCallback = new System.Net.Security.RemoteCertificateValidationCallback(CheckValidationResult);
            // Assigning the value rather than OR-ing it in leaves TLS 1.2 as the only protocol
            // enabled on ServicePointManager.
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
        }

        /// <summary>
        /// Accepts a server certificate only when no policy errors were reported, so a name
        /// mismatch, a missing certificate or a chain error rejects the connection.
        /// </summary>
        private static bool CheckValidationResult(object sender, X509Certificate certificate, X509Chain chain, System.Net.Security.SslPolicyErrors errors)
        {
            return errors == System.Net.Security.SslPolicyErrors.None;
        }

        /// <summary>
        /// 同步Get字符串
        /// </summary>
        public string GetVerifyCode(string url, string parameters = "")
        {
            bool completedInTime = false;
            string result = "";
            try
            {
                using (var client = new HttpClient())
                {
                    client.DefaultRequestHeaders.Add("User-Agent", "Must be alphanumeric chars");

                    // The parameters are concatenated as they are, with no separator, so callers
                    // must include the leading '?' or '&' themselves: "/code" plus "?id=5" gives
                    // "/code?id=5".
                    if (!string.IsNullOrEmpty(parameters))
                    {
                        url += parameters;
                    }

                    using (var req = new HttpRequestMessage(HttpMethod.Get, url))
                    {
                        var sendTask = client.SendAsync(req, HttpCompletionOption.ResponseContentRead);
                        // Wait returns false after 15000 ms without cancelling the send, and no
                        // HttpClient.Timeout is set here, so this wait is the 15 s bound. If the
                        // send faults, Wait throws and the catch below handles it.
                        completedInTime = sendTask.Wait(15000);

                        if (!completedInTime)
                        {
                            AidedBase.LogProt?.Info("GetVerifyCode timeout.");

                            result = "";
                        }

                        else if (sendTask.Result.IsSuccessStatusCode)
                        {
                            Task<string> streamTask = sendTask.Result.Content.ReadAsStringAsync();

                            // Reading the body also blocks, and this read is not covered by the 15
                            // s wait above.
                            result = (streamTask != null ? streamTask.Result : null);
                        }

                        else
                        {
                            result = string.Empty;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // One specific HResult is logged at Info without the exception object; every other
                // failure is logged at Error together with the exception.
                if (ex.HResult == -2146233088)
                {
                    AidedBase.LogProt?.Info(string.Format("GetVerifyCode failed, message is {0}, HResult is {1}.", ex.Message, ex.HResult));
                }
                else
                {
                    AidedBase.LogProt?.Error(string.Format("GetVerifyCode failed, message is {0}, HResult is {1}.", ex.Message, ex.HResult), ex);
                }

                // Only exceptions reach this analytics report; a timeout or a non-success status
                // returns empty without being reported.
                GAHelpers.GAReasonOfGetVerifCodeFailed(string.Format("发送验证码请求失败--{0}", ex.HResult));

                result = string.Empty;
            }

            return result;
        }

        /// <summary>
        /// 同步Get字符串
        /// </summary>
        public string GetProduct(string url, string parameters = "")
        {
            try
            {
                if (!string.IsNullOrEmpty(parameters))
                {
                    url = url + parameters;
                }

                using (var client = new HttpClient())
                {
                    // Here the 15 s limit is the client Timeout, not a bounded Wait, so when it
                    // expires the unbounded Wait below ends in an exception that the outer catch
                    // handles.
                    client.Timeout = new TimeSpan(0, 0, 15);

                    client.DefaultRequestHeaders.Add("User-Agent", "Must be alphanumeric chars");

                    using (var req = new HttpRequestMessage(HttpMethod.Get, url))
                    {
                        var sendTask = client.SendAsync(req, HttpCompletionOption.ResponseContentRead);
                        sendTask.Wait();

                        // On a 429 that carries a Retry-After header, the calling thread sleeps
                        // for that many seconds and then returns an empty string; the request is
                        // not retried. Without the header, control falls through to the status
                        // check, which also returns empty.
                        if ((int)sendTask.Result.StatusCode == 429)
                        {
                            if (AidedBase.LogProt != null)
                            {
                                AidedBase.LogProt.Info("访问过于频繁, HttpStatus = {0}", 429);
                            }

                            if (sendTask.Result.Headers.Contains("Retry-After"))
                            {
                                // The header text is parsed as whole seconds, so "30" sleeps for
                                // 30000 ms. Text that is not an integer throws FormatException,
                                // which ends in the outer catch.
                                int seconds = int.Parse(sendTask.Result.Headers.RetryAfter.ToString());
                                try
                                {
                                    System.Threading.Thread.Sleep(seconds * 1000);
                                }
                                catch
                                {
                                    // Thread.Sleep throws when given a negative value other than
                                    // -1, so a negative header value skips the wait and is only
                                    // logged here.
                                    AidedBase.LogProt?.Info(string.Format("等待 {0} 秒后重试发送请求...", seconds));
                                }

                                AidedBase.LogProt?.Info(string.Format("指定需等待 {0} 秒.", seconds));

                                return string.Empty;
                            }
                        }

                        if (sendTask.Result.IsSuccessStatusCode)
                        {
                            // The ?. guards against a null task, so this method can return null
                            // rather than an empty string.
                            return sendTask.Result.Content.ReadAsStringAsync()?.Result;
                        }
                        else
                        {
                            return string.Empty;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                if (ex.HResult == -2146233088)
                {
                    AidedBase.LogProt?.Info(string.Format("发送请求失败, message is {0}, HResult is {1}.", ex.Message, ex.HResult));

                }

                else
                {
                    AidedBase.LogProt?.Error(string.Format("发送请求失败, message is {0}, HResult is {1}.", ex.Message, ex.HResult), ex); 
                }

                return string.Empty;
            }
        }

        /// <summary>
        /// 同步Get字符串
        /// </summary>
        public string GetBuyInformation(string url, string parameters = "")
        {
            string result = "";
            try
            {
                using (var client = new HttpClient())
                {
                    // Adds an Origin header that the other methods do not send.
                    client.DefaultRequestHeaders.Add("Origin", "IxdeNia");

                    client.DefaultRequestHeaders.Add("User-Agent", "Must be alphanumeric chars");
                    
                    if(!string.IsNullOrEmpty(parameters))
                    {
                        url = url + parameters;
                    }

                    using (System.Net.Http.HttpRequestMessage req = new System.Net.Http.HttpRequestMessage(HttpMethod.Get, url))
                    {
                        var sendTask = client.SendAsync(req, HttpCompletionOption.ResponseContentRead);
                        // The same bounded 15000 ms Wait as GetVerifyCode, also without a client
                        // Timeout.
                        bool completedInTime = sendTask.Wait(15000);
                        if (!completedInTime)
                        {
                            AidedBase.LogProt?.Info("GetBuyInformation timeout.");

                            result = "";
                        }

                        else if (sendTask.Result.IsSuccessStatusCode)
                        {
                            Task<string> streamTask = sendTask.Result.Content.ReadAsStringAsync();

                            result = (streamTask != null ? streamTask.Result : null);
                        }

                        else
                        {
                            result = string.Empty;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                if (ex.HResult == -2146233088)
                {
                    AidedBase.LogProt?.Info(string.Format("GetBuyInformation failed, message is {0}, HResult is {1}.", ex.Message, ex.HResult));
                }
                else
                {
                    AidedBase.LogProt?.Error(string.Format("GetBuyInformation failed, message is {0}, HResult is {1}.", ex.Message, ex.HResult), ex);
                }
                // Exceptions here go to the payment-failure analytics call, using the same message
                // text as GetVerifyCode with the HResult appended.
                GAHelpers.GAPaySubmitFailedReason(string.Format("发送验证码请求失败--{0}", ex.HResult));

                result = string.Empty;
            }

            return result;
        }

        /// <summary>
        /// 带令牌同步Get字符串
        /// </summary>
        public string GetPayYesOrderDetail(string url, string token, string parameters = "")
        {
            try
            {
                using (var client = new HttpClient())
                {
                    client.Timeout = new TimeSpan(0, 0, 15);
                    // The token is sent in a custom "sec" header. A value the header collection
                    // rejects makes Add throw, and the method then returns empty through the
                    // catch.
                    client.DefaultRequestHeaders.Add("sec", token);
                    client.DefaultRequestHeaders.Add("User-Agent", "Must be alphanumeric chars");

                    if (!string.IsNullOrEmpty(parameters))
                    {
                        url += parameters;
                    }

                    using (System.Net.Http.HttpRequestMessage req = new System.Net.Http.HttpRequestMessage(HttpMethod.Get, url))
                    {
                        var sendTask = client.SendAsync(req, HttpCompletionOption.ResponseContentRead);

                        // This Wait has no limit; the 15 s client Timeout cancels the send, and
                        // the resulting exception is handled by the catch.
                        sendTask.Wait();

                        if (sendTask.Result.IsSuccessStatusCode)
                        {
                            Task<string> streamTask = sendTask.Result.Content.ReadAsStringAsync();

                            return (streamTask != null ? streamTask.Result : null);
                        }

                        else
                        {
                            return string.Empty;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                if (ex.HResult == -2146233088)
                {
                    AidedBase.LogProt?.Info(string.Format("GetPayYesOrderDetail failed, Message:{0}, HResult is {1}", ex.Message, ex.HResult));
                }
                else if (ex.HResult == -2146233040)
                {
                    // A second specific HResult is logged at Info as a timeout; any other HResult
                    // falls to the Error branch with the exception attached.
                    AidedBase.LogProt?.Info(string.Format("GetPayYesOrderDetail timeout, Message:{0}, HResult is {1}", ex.Message, ex.HResult));
                }
                else
                {
                    AidedBase.LogProt?.Error(string.Format("GetPayYesOrderDetail failed, message is {0}, HResult is {1}.", ex.Message, ex.HResult), ex);
                }

                return string.Empty;
            }
        }

        /// <summary>
        /// 在后台发送一次请求，不影响正在发送的请求
        /// </summary>
        /// <param name="url"></param>
        public void GetBuyShowCount(string url)
        {
            // Starts the request on a pool task and returns at once. The caller gets no task to
            // await and the response is discarded, so failures can only be seen in the log.
            Task.Factory.StartNew(() =>
            {
                try
                {
                    using (var client = new HttpClient())
                    {
                        client.Timeout = new TimeSpan(0, 0, 15);

                        client.DefaultRequestHeaders.Add("User-Agent", "Must be alphanumeric chars");

                        // The URL is used exactly as given, because this method takes no
                        // parameters suffix.
                        using (System.Net.Http.HttpRequestMessage req = new System.Net.Http.HttpRequestMessage(HttpMethod.Get, url))
                        {
                            client.SendAsync(req).Wait();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Both branches log at Info, so a failure of this request is never logged at
                    // Error.
                    if (ex.HResult == -2146233088)
                    {
                        AidedBase.LogProt?.Info(string.Format("GetBuyShowCount failed, message is {0}, HResult is {1}.", ex.Message, ex.HResult));
                    }
                    else
                    {
                        AidedBase.LogProt?.Info(string.Format("GetBuyShowCount failed, message is {0}, HResult is {1}.", ex.Message, ex.HResult));
                    }
                }
            });
        }
    }
}
