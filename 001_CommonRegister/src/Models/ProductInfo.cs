/*
 * Plain data holder for a product's brand, product string, numeric ID and name; each property
 * reads and writes its private field directly, with no change notification or validation.
 */
using CommonRegister.Helpers;
using CommonRegister.Models.HttpJsons;
using System.Net.Http;
using Newtonsoft.Json;
using System.Windows;

namespace CommonRegister.Models
{
    public class ProductInfo
    {
        string _brand;
        string _product;
        int _productID;
        string _productName;

        public string Brand { get => _brand; set => _brand = value; }
        public string Product { get => _product; set => _product = value; }
        public int ProductID { get => _productID; set => _productID = value; }
        public string ProductName { get => _productName; set => _productName = value; }
    }
}
