// Stand-in for the account service, which is the licence server: it ALWAYS refuses. Each of the six paths of
// CommonRegister's Models/HttpJsons/AccountApi.cs answers the {Code, Msg, Data} envelope with a refusal code from
// CommonRegister's ConvertHelper table, chosen from the request. It never issues a token and never answers 200.
using System.Text.RegularExpressions;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace StandInServer
{
    public static class AccountService
    {
        public const int BadEmail = 104;          // EmailError: user name missing or not an e-mail
        public const int MissingCode = 105;       // VertifyCodeError: no code sent
        public const int RefusedCode = 401102;    // VertifyCodeError: a well-formed log-on, refused
        public const int BadInput = 500;          // Default: body missing, not JSON, wrong method, no devices
        public const int MissingToken = 401;      // NetworkError: no "Authorization: Bearer <token>"
        public const int UnknownToken = 401108;   // VertifyFailed: every token (none is ever issued)

        /// <summary>Answers an account path, or null when the path is not one of the six.</summary>
        public static string Handle(string path, string method, string authorization, string body)
        {
            switch (path)
            {
                case "/api/login":
                    return method != "POST" ? Refuse(BadInput, "POST expected") : Login(Parse(body));
                case "/api/device/register":
                    return method != "POST" ? Refuse(BadInput, "POST expected")
                        : Token(authorization) ?? ((Parse(body)?["devices"] as JArray)?.Count > 0
                            ? Refuse(UnknownToken, "unknown token") : Refuse(BadInput, "no devices"));
                case "/api/refresh_auth":
                case "/api/device/query":
                case "/api/orders":
                case "/api/products/permissions":
                    return method != "GET" ? Refuse(BadInput, "GET expected") : Token(authorization) ?? Refuse(UnknownToken, "unknown token");
            }
            return null;
        }

        static string Login(JObject json)
        {
            if (json == null) return Refuse(BadInput, "body is not JSON");
            var user = (string)json["username"];
            if (string.IsNullOrEmpty(user) || !Regex.IsMatch(user, @"^[^@\s]+@[^@\s]+\.[^@\s]+$")) return Refuse(BadEmail, "bad e-mail");
            if (string.IsNullOrEmpty((string)json["password"])) return Refuse(MissingCode, "no code");
            return Refuse(RefusedCode, "code refused");
        }

        /// <summary>A refusal when the Authorization header carries no token, else null.</summary>
        static string Token(string authorization)
        {
            var token = authorization == null ? "" : Regex.Replace(authorization, "^Bearer", "").Trim();
            return token.Length == 0 ? Refuse(MissingToken, "no token") : null;
        }

        static JObject Parse(string body)
        {
            try { return JsonConvert.DeserializeObject(body) as JObject; }
            catch (JsonException) { return null; }
        }

        static string Refuse(int code, string msg) => JsonConvert.SerializeObject(new { Code = code, Msg = msg, Data = (object)null });
    }
}
