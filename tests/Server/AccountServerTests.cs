/*
 * Sends log-on requests to the account service started by `ServerFixture`, through the internal
 * `HttpClientHelper.Send`, and checks the result code for each request. Every call here is
 * expected to be refused, so the data callback must always receive null.
 */
using System;
using System.Collections.Generic;
using CommonRegisterTests;
using CommonRegister.Enums;
using CommonRegister.Models.HttpJsons;
using Xunit;

namespace Tests.Server
{
    // Log-on against the stand-in account service (the licence server: it always refuses), through HttpClientHelper's
    // core: NewRegisterBuyHelper and LogonViewModel hold WPF-typed statics, which Mono cannot load.
    public class AccountServerTests : IClassFixture<ServerFixture>
    {
        /// <summary>
        /// The trailing slash is trimmed so the API path read from `AccountApi` is appended
        /// directly.
        /// </summary>
        readonly string _domain;

        public AccountServerTests(ServerFixture server) => _domain = server.Url.TrimEnd('/');

        int Send<T>(string method, string path, object body, string token = null) where T : class
        {
            // An Authorization header is added only when a token is passed.
            var headers = token == null ? null : new Dictionary<string, string> { { "Authorization", $"Bearer {token}" } };
            T data = null;
            // `path` names a static field on `AccountApi`, such as "LoginApi". Its value is
            // appended to the domain through string concatenation.
            var result = (int)Internal.Call<T>("HelpersInternal.HttpClientHelper", "Send", method, _domain + Internal.Get("Models.HttpJsons.AccountApi", path), body, (Action<T>)(d => data = d), headers, false);
            Assert.Null(data);
            return result;
        }

        [Fact]
        public void Login_is_refused_as_the_request_is_wrong()
        {
            // The username is a valid e-mail address and the password has the old code layout, yet
            // the server flags the code.
            var login = new LogonRequestJson { pid = 1001, username = "buyer@example.com", password = "ABCDEF-ABCDEF-ABCDEF-ABCDEF-ABCDEFGH", uuid = "pc" };
            Assert.Equal((int)EnumResultType.VertifyCodeError, Send<LogonResponseData>("POST", "LoginApi", login));
            // Once the username has no '@', the e-mail error is returned instead of the code
            // error, so the e-mail check wins.
            login.username = "buyer";
            Assert.Equal((int)EnumResultType.EmailError, Send<LogonResponseData>("POST", "LoginApi", login));
        }
    }
}
