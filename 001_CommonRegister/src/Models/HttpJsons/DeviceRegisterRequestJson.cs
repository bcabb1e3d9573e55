/*
 * Request body holding the array of device strings to register.
 */
namespace CommonRegister.Models.HttpJsons
{
    public class DeviceRegisterRequestJson
    {
        private string[] _devices;

        public string[] devices { get => _devices; set => _devices = value; }
    }
}
