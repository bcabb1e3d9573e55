/*
 * Models the product permissions payload: an array of per-product entries, each extending the
 * logon auth data with product identity fields and a display string for its expiry date.
 */
using System;

namespace CommonRegister.Models.HttpJsons
{
    public class AccountPermissionsResponseData
    {
        private ProductPermission[] _products;

        public ProductPermission[] products { get => _products; set => _products = value; }
    }

    public class ProductPermission : LogonAuthData
    {
        private int _pid;
        private string _productName;
        private string _system;
        private int _unitId;

        public int pid { get => _pid; set => _pid = value; }
        public string product_name { get => _productName; set => _productName = value; }
        public string system { get => _system; set => _system = value; }
        public int unit_id { get => _unitId; set => _unitId = value; }

        /// <summary>
        /// Returns a fixed notice when expire_time is 0; otherwise treats expire_time as seconds
        /// after the epoch, shifted to local time, so 86400 in UTC+8 gives 1970年01月02日.
        /// </summary>
        public string ExpireDate 
        {
            get 
            {
                if (0 == this.expire_time) 
                {
                    return "未拥有权限";
                }
                DateTime start = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));
                return start.AddSeconds(expire_time).ToString("yyyy年MM月dd日");
            }
        }
    }
}
