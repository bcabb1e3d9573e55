/*
 * Exercises the internal generic `HttpClientHelper.Send` through reflection, with
 * `DeviceQueryRequestData` as the response type. One test uses an unused loopback port, and the
 * other uses an in-test `HttpListener` that answers two requests. The tests check that `Send`
 * returns a result code mapped from the JSON envelope's Code. They also check that the data
 * callback runs once, with the data on success and null on failure.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using CommonRegister.Enums;
using CommonRegister.Models.HttpJsons;
using Xunit;

namespace CommonRegisterTests
{
    /// <summary>HttpClientHelper's core (Post/Get prefix NewRegisterBuyHelper.AccountDomain, whose class needs WPF).</summary>
    public class HttpClientHelperTests
    {
        /// <summary>
        /// Binding to port 0 makes the OS pick a free port. The port is read and then released so a
        /// later listener or client can use it.
        /// </summary>
        internal static int FreePort()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }

        /// <summary>
        /// `Internal` picks the first method matching both name and argument count, so the
        /// arguments must follow `Send`'s parameter order.
        /// </summary>
        static int Send(string method, string url, object body, Action<DeviceQueryRequestData> onData, Dictionary<string, string> headers, bool log) =>
            (int)Internal.Call<DeviceQueryRequestData>("HelpersInternal.HttpClientHelper", "Send", method, url, body, onData, headers, log);

        [Fact]
        public void UnreachableServerGivesNetworkErrorAndNullData()
        {
            int calls = 0;
            DeviceQueryRequestData data = new DeviceQueryRequestData();
            // Nothing listens on the released port, so the connection fails. The callback must
            // still run exactly once and hand over null.
            int result = Send("GET", $"http://127.0.0.1:{FreePort()}/api/device/query", null, d => { calls++; data = d; }, null, false);
            Assert.Equal((int)EnumResultType.NetworkError, result);
            Assert.Equal(1, calls);
            Assert.Null(data);
        }

        [Fact]
        public void EnvelopeCodeIsMappedAlsoOnErrorStatusAndDataHandedOnOnSuccess()
        {
            string prefix = $"http://127.0.0.1:{FreePort()}/";
            var listener = new HttpListener();
            listener.Prefixes.Add(prefix);
            listener.Start();
            string auth = null;
            // The background loop serves exactly two requests, one for each `Send` below. The path
            // decides between a 200 success envelope and a 401 refusal envelope.
            Task.Run(() =>
            {
                for (int i = 0; i < 2; i++)
                {
                    var ctx = listener.GetContext();
                    auth = ctx.Request.Headers["Authorization"];
                    bool ok = ctx.Request.Url.AbsolutePath == "/ok";
                    ctx.Response.StatusCode = ok ? 200 : 401;
                    var body = Encoding.UTF8.GetBytes(ok ? "{\"Code\":200,\"Data\":{\"devices\":[\"d1\"]}}" : "{\"Code\":401521,\"Msg\":\"no\"}");
                    ctx.Response.OutputStream.Write(body, 0, body.Length);
                    ctx.Response.Close();
                }
            });
            try
            {
                var headers = new Dictionary<string, string> { { "Authorization", "Bearer tok" } };
                DeviceQueryRequestData data = null;
                // The anonymous body is posted and the response's Data is deserialized into
                // `DeviceQueryRequestData`.
                Assert.Equal((int)EnumResultType.Success, Send("POST", prefix + "ok", new { devices = new[] { "d1" } }, d => data = d, headers, true));
                Assert.Equal(new[] { "d1" }, data.devices);
                // This check must come before the next call. The second request carries no
                // Authorization header and would overwrite `auth` with null.
                Assert.Equal("Bearer tok", auth);
                // The HTTP status is 401, but the envelope code 401521 still maps to
                // AccountBlackList, the same as in
                // `ServerCodesMapToTheResultCodesTheViewModelsCompare`.
                Assert.Equal((int)EnumResultType.AccountBlackList, Send("GET", prefix + "refuse", null, d => data = d, null, false));
                Assert.Null(data);
            }
            finally
            {
                // Closing the listener releases the port. A `GetContext` still waiting in the
                // background task then throws inside that task.
                listener.Close();
            }
        }
    }
}
