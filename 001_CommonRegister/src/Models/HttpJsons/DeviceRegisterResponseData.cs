/*
 * Response payload exposing a single auth field of logon auth data.
 */
namespace CommonRegister.Models.HttpJsons
{
    public class DeviceRegisterResponseData
    {
        private LogonAuthData _auth;

        public LogonAuthData auth { get => _auth; set => _auth = value; }
    }
}
