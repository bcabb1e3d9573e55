/*
 * Loads an account's product permissions and its orders in the background, each load guarded by a
 * busy flag on the shared view data so only one load of each kind is in flight. Each public method
 * sets its flag and passes MultiThreadRun an operation type and a delegate. The delegate calls
 * HttpClientHelper.GetInfo with the token and an endpoint, and a callback writes the parsed body
 * into ViewData. When a load leaves no data in under two seconds, the delegate sleeps out the
 * remainder. It then clears the flag and returns GetInfo's result.
 */
using System.Threading;
using System.Diagnostics;
using System.Linq;
using CommonRegister.Enums;
using CommonRegister.HelpersInternal;
using CommonRegister.Models.HttpJsons;
using System.Runtime.CompilerServices;

namespace CommonRegister.ViewModels.NewRegister
{
    internal class AccountInfoViewModel : RegisterViewModelBase<CommonRegister.Models.AccountInfoViewData>
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public AccountInfoViewModel()
        {
            // Gives ViewData an instance before either method reads its flags.
            ViewData = new CommonRegister.Models.AccountInfoViewData();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void GetAccountPermissions(string token)
        {
            // A call made while a permissions load is running does nothing: no second request is
            // queued and the caller gets no signal.
            if (!ViewData.IsGettingPermission)
            {
                // Set before the background work is queued, so a request close behind this one
                // is already turned away by the guard above.
                ViewData.IsGettingPermission = true;
                MultiThreadRun(
                    CommonRegister.Enums.EnumCommonRegisterOperateType.GetPermissions,
                    () =>
                    {
                        var startStopwatch =
                            new Stopwatch();
                        startStopwatch.Start();
                        // GetInfo's return value goes back through the delegate to MultiThreadRun,
                        // while the body reaches ViewData only through the callback. A null body
                        // sets PermissionsData to null instead of keeping earlier data.
                        var result =
                            HttpClientHelper.GetInfo
                            <AccountPermissionsResponseData>(
                                token,
                                AccountApi.ProductsPermissionsApi,
                                null,
                                (responsejson) =>
                                {
                                    if (responsejson == null)
                                        ViewData.PermissionsData = null;
                                    else
                                        ViewData.PermissionsData
                                        =
                                        responsejson.products;
                                });
                        startStopwatch.Stop();
                        // A load that leaves no data is stretched to at least two seconds. For
                        // example, a null result after 350 ms sleeps 1650 ms. The stopwatch has
                        // stopped, so the difference is below 2000 and the int cast fits.
                        if (ViewData.PermissionsData == null
                            &&
                            startStopwatch.ElapsedMilliseconds
                            <
                            2000)
                        {
                            Thread.Sleep(
                                (int)(2000
                                      -
                                      startStopwatch.ElapsedMilliseconds));
                        }
                        // Cleared only after the optional wait, so repeat calls stay turned away
                        // for the whole minimum period.
                        ViewData.IsGettingPermission = false;
                        return result;
                    },
                    null);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void GetAccountOrders(string token)
        {
            if (!ViewData.IsGettingOrders)
            {
                // Set before the background work is queued, as for the permissions.
                ViewData.IsGettingOrders = true;
                MultiThreadRun(
                    CommonRegister.Enums.EnumCommonRegisterOperateType.GetOrders,
                    () =>
                    {
                        var startStopwatch =
                            new Stopwatch();
                        startStopwatch.Start();
                        var result =
                            HttpClientHelper.GetInfo
                            <AccountOrdersResponseData>(
                                token,
                                AccountApi.OrdersApi,
                                null,
                                (responsejson) =>
                                {
                                    // The null-conditional covers both a null body and a body with
                                    // no orders. Either case sets OrdersData to null, which
                                    // triggers the minimum wait below.
                                    if (responsejson?.orders == null)
                                        ViewData.OrdersData = null;
                                    else
                                        ViewData.OrdersData
                                        =
                                        responsejson.orders
                                                    .OrderByDescending(
                                                        x =>
                                                        x.create_time)
                                                    .ToArray();
                                });
                        startStopwatch.Stop();
                        // The same two-second floor as for permissions, decided by OrdersData.
                        if (ViewData.OrdersData == null
                            &&
                            startStopwatch.ElapsedMilliseconds
                            <
                            2000)
                        {
                            Thread.Sleep(
                                (int)(2000
                                      -
                                      startStopwatch.ElapsedMilliseconds));
                        }
                        // Cleared after any wait, matching the permissions flag.
                        ViewData.IsGettingOrders = false;
                        return result;
                    },
                    null);
            }
        }
    }
}
