/*
 * Drives IxdeNia's purchase services against the purchase service started by `ServerFixture`. The
 * constructor points `PurchaseApi`'s static URLs at that server and initialises `AidedBase`. xUnit
 * builds a new instance for each test, so this reset runs before every test. The services return
 * instances through `GetInstance` and leave their results in static fields. The collection
 * attribute keeps this class from running in parallel with other classes in the same collection.
 */
using System.Linq;
using System.Net;
using System.Text;
using System.Threading.Tasks;
using IxdeNia.Helpers.Context;
using IxdeNia.Services;
using StandInServer;
using CommonRegisterTests;
using Xunit;

namespace Tests.Server
{
    // Price list, verify code and order through IxdeNia's own services against the stand-in purchase service (billing).
    [Collection("PurchaseApi")]
    public class PurchaseServerTests : IClassFixture<ServerFixture>
    {
        public PurchaseServerTests(ServerFixture server)
        {
            // Both URLs must point at the test server.
            PurchaseApi.HttpUrl = PurchaseApi.HttpUrlCommon = server.Url;
            AidedBase.ProductMinPid = 1001;
            AidedBase.InitData();
        }

        [Fact]
        public void Combos_of_the_pid_are_listed_with_their_payment_methods()
        {
            var combos = ProductComboServer.GetInstance()._getCombos;
            // The test server returns combos 11 and 12, in that order, for this pid.
            Assert.Equal(new[] { 11, 12 }, combos.Select(c => c.Id));
            Assert.Equal(1, combos[0].Recommend);
            Assert.Equal(new[] { 1, 2 }, combos[0].PaymentMethods.Select(p => p.Type));

            // an answer of JSON null leaves the list empty, not null
            PurchaseApi.HttpUrl = $"http://127.0.0.1:{HttpClientHelperTests.FreePort()}/";
            var listener = new HttpListener();
            listener.Prefixes.Add(PurchaseApi.HttpUrl);
            listener.Start();
            Task.Run(() =>
            {
                var ctx = listener.GetContext();
                // The body is the four bytes of the JSON literal null.
                ctx.Response.OutputStream.Write(Encoding.UTF8.GetBytes("null"), 0, 4);
                ctx.Response.Close();
            });
            try
            {
                // The background task answers only this one request.
                Assert.Empty(ProductComboServer.GetInstance()._getCombos);
            }
            finally
            {
                listener.Close();
            }
        }

        [Fact]
        public void Verify_code_is_sent_to_a_mobile()
        {
            Assert.True(PhoneVerifyCodeServer.GetInstance("09123456781")._getVerifyCodeSuccess);
            // The status is kept in a static field, not on the returned instance.
            Assert.Equal("100", PhoneVerifyCodeServer._serverStatusCode);
        }

        [Fact]
        public void Order_needs_the_phones_code_and_stays_unpaid_until_paid()
        {
            const string phone = "09123456782";
            var combo = ProductComboServer.GetInstance()._getCombos[0];
            // A code must be requested for the phone before `CodeOf` can supply it for the order.
            PhoneVerifyCodeServer.GetInstance(phone);
            // Appending "0" makes the code wrong, so the order fails with status "400".
            Assert.False(BuyProductcComboServer.GetInstance(combo, phone, PurchaseService.CodeOf(phone) + "0")._isBuyComboSuccess);
            Assert.Equal("400", BuyProductcComboServer._serverStatusCode);

            Assert.True(BuyProductcComboServer.GetInstance(combo, phone, PurchaseService.CodeOf(phone))._isBuyComboSuccess);
            var cart = BuyProductcComboServer._shoppingCart;
            Assert.Equal("99.00", cart.Amount);
            // The cart body is a PNG image encoded as a data URI.
            Assert.StartsWith("data:image/png;base64,", cart.Body);

            // QR refresh: the earlier order's parameters again, without the code
            Assert.True(BuyProductcComboServer.GetInstance(combo, phone, isflush: false)._isBuyComboSuccess);
            var token = BuyProductcComboServer._shoppingCart.Token;

            // The request succeeds with "200", but `OrderInformation` stays null while the order
            // is unpaid.
            Assert.Equal("200", PayYesOrderDetailSever.GetInstance(token).StatusCode);
            Assert.Null(PayYesOrderDetailSever.OrderInformation);   // unpaid: the poller keeps waiting
            // The payment is marked directly on the in-process service, with no HTTP call.
            Assert.True(PurchaseService.MarkPaid(token, "buyer@example.com"));
            Assert.Equal("200", PayYesOrderDetailSever.GetInstance(token).StatusCode);
            var order = PayYesOrderDetailSever.OrderInformation;
            Assert.Equal("buyer@example.com", order.Email);
            Assert.Equal(phone, order.Phone);
            Assert.NotEmpty(order.Items.First().RegCode);
        }
    }
}
