/*
 * Request body holding the array of device strings for a query.
 */
namespace CommonRegister.Models.HttpJsons
{
    public class DeviceQueryRequestData
    {
        private string[] _devices;

        public string[] devices { get => _devices; set => _devices = value; }
    }
}
