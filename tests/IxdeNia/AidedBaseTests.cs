using System.Collections.Generic;
using IxdeNia.Helpers.Context;
using IxdeNia.Models;
using IxdeNia.Services;
using Newtonsoft.Json;
using Xunit;

namespace Tests.IxdeNia
{
    // PurchaseApi is process-wide: tests that set it share this collection and run one at a time.
    [Collection("PurchaseApi")]
    public class AidedBaseTests
    {
        [Fact]
        public void Request_address_is_base_plus_path_plus_query()
        {
            string url = PurchaseApi.HttpUrl, common = PurchaseApi.HttpUrlCommon;
            try
            {
                PurchaseApi.HttpUrl = "http://127.0.0.1:1/a/";
                PurchaseApi.HttpUrlCommon = "http://127.0.0.1:1/b/";
                var query = AidedBase.GetHttpPatamenter(new Dictionary<string, string> { { "pid", "7" }, { "issencondquery", "1" } });
                Assert.Equal("http://127.0.0.1:1/a/product/getcombos?pid=7&issencondquery=1", AidedBase.GetHttpUrlStitch("product/getcombos") + query);
                Assert.Equal("http://127.0.0.1:1/b/api_buy", AidedBase.GetHttpUrlStitchCommon("api_buy"));
                Assert.Equal("", AidedBase.GetHttpPatamenter(new Dictionary<string, string>()));
            }
            finally
            {
                PurchaseApi.HttpUrl = url;
                PurchaseApi.HttpUrlCommon = common;
            }
        }

        [Fact]
        public void ReadJsonObjectKey_reads_scalars_as_text()
        {
            const string json = "{\"code\":200,\"status_code\":\"GD_10000\",\"data\":null}";
            Assert.Equal("200", AidedBase.ReadJsonObjectKey(json, "code"));
            Assert.Equal("GD_10000", AidedBase.ReadJsonObjectKey(json, "status_code"));
            Assert.Equal("", AidedBase.ReadJsonObjectKey(json, "missing"));
            Assert.Equal("", AidedBase.ReadJsonObjectKey("", "code"));
            Assert.Equal("", AidedBase.ReadJsonObjectKey("not json", "code"));
        }

        [Fact]
        public void ReadJsonObjectKey_gives_nested_objects_only_when_sent_as_json_text()
        {
            const string cart = "{\"token\":\"t1\",\"amount\":\"9.90\",\"goods_name\":\"g\",\"body\":\"b\"}";
            var asText = JsonConvert.SerializeObject(new { status_code = "GD_10000", shopping_cart = cart });
            var read = JsonConvert.DeserializeObject<ShoppingCart>(AidedBase.ReadJsonObjectKey(asText, "shopping_cart"));
            Assert.Equal("t1", read.Token);
            Assert.Equal("9.90", read.Amount);
            Assert.Equal("", AidedBase.ReadJsonObjectKey("{\"shopping_cart\":" + cart + "}", "shopping_cart"));
        }

        [Fact]
        public void Shipped_style_file_reads_into_StyleResource()
        {
            var style = AidedBase.ReadJson<StyleResource>("Languages/StyleResource.json");
            Assert.False(string.IsNullOrEmpty(style.Common?.product_name));
            Assert.NotNull(style.EmbeddedPurchases);
        }
    }
}
