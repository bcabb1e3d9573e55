/*
 * Describes one order as received in JSON, with platform and custom order ids, amount, currency,
 * status code, creation time and goods name, plus a display form of the amount.
 */
namespace CommonRegister.Models.HttpJsons
{
    public class ProductOrderInfo
    {
        private string _platformOid;
        private string _customOid;
        private float _amount;
        private string _currency;
        private int _status;
        private int _createTime;
        private string _goodsName;

        public string platform_oid { get => _platformOid; set => _platformOid = value; }
        public string custom_oid { get => _customOid; set => _customOid = value; }
        public float amount { get => _amount; set => _amount = value; }
        public string currency { get => _currency; set => _currency = value; }
        public int status { get => _status; set => _status = value; }
        public int create_time { get => _createTime; set => _createTime = value; }
        public string goods_name { get => _goodsName; set => _goodsName = value; }

        /// <summary>
        /// Formats amount with the current culture's currency pattern and appends the currency
        /// field, so 12.5 with "CNY" under zh-CN reads ¥12.50CNY.
        /// </summary>
        public string FormatAmount
        {
            get
            {
                return string.Format("{0:C}{1}", amount, currency);
            }
        }
    }
}
