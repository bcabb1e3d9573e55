/*
 * Holds the relative paths of the account service endpoints for login, auth refresh, device query
 * and registration, orders and product permissions.
 */
namespace CommonRegister.Models.HttpJsons
{
    internal static class AccountApi
    {
        internal static readonly string LoginApi = "/api/login";
        internal static readonly string RefreshAuthApi = "/api/refresh_auth";
        internal static readonly string DeviceQueryApi = "/api/device/query";
        internal static readonly string DeviceRegisterApi = "/api/device/register";
        internal static readonly string OrdersApi = "/api/orders";
        internal static readonly string ProductsPermissionsApi = "/api/products/permissions";
    }
}
