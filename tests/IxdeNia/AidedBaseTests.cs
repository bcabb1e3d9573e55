/*
 * Tests `AidedBase.ReadJsonObjectKey`, which returns a top-level JSON value as a string and
 * returns "" for a missing key, empty text or invalid JSON. A nested object can be read back only
 * when it was sent as a JSON string, never as a raw object. A second test checks that `ReadJson`
 * loads the bundled style file into `StyleResource`.
 */
using IxdeNia.Helpers.Context;
using IxdeNia.Models;
using Newtonsoft.Json;
using Xunit;

namespace Tests.IxdeNia
{
    public class AidedBaseTests
    {
        [Fact]
        public void ReadJsonObjectKey_reads_scalars_and_json_text()
        {
            const string json = "{\"code\":200,\"status_code\":\"GD_10000\",\"data\":null}";
            // A numeric value comes back as its text, so 200 reads as "200".
            Assert.Equal("200", AidedBase.ReadJsonObjectKey(json, "code"));
            Assert.Equal("GD_10000", AidedBase.ReadJsonObjectKey(json, "status_code"));
            Assert.Equal("", AidedBase.ReadJsonObjectKey(json, "missing"));
            Assert.Equal("", AidedBase.ReadJsonObjectKey("", "code"));
            Assert.Equal("", AidedBase.ReadJsonObjectKey("not json", "code"));
            // Nested objects come back only when sent as JSON text.
            const string cart = "{\"token\":\"t1\",\"amount\":\"9.90\",\"goods_name\":\"g\",\"body\":\"b\"}";
            // The cart is serialized as a string value, so the outer JSON holds escaped JSON text
            // under shopping_cart.
            var asText = JsonConvert.SerializeObject(new { status_code = "GD_10000", shopping_cart = cart });
            var read = JsonConvert.DeserializeObject<ShoppingCart>(AidedBase.ReadJsonObjectKey(asText, "shopping_cart"));
            Assert.Equal("t1", read.Token);
            Assert.Equal("9.90", read.Amount);
            // The same cart embedded as a real object gives "".
            Assert.Equal("", AidedBase.ReadJsonObjectKey("{\"shopping_cart\":" + cart + "}", "shopping_cart"));
        }

        [Fact]
        public void Shipped_style_file_reads_into_StyleResource()
        {
            var style = AidedBase.ReadJson<StyleResource>("Languages/StyleResource.json");
            // The `?.` turns a missing Common section into null, which fails the check just as an
            // empty product_name would.
            Assert.False(string.IsNullOrEmpty(style.Common?.product_name));
        }
    }
}
