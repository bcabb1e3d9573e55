/*
 * Holds an orders array whose lowercase property name matches the JSON field.
 */
namespace CommonRegister.Models.HttpJsons
{
    public class AccountOrdersResponseData
    {
        private ProductOrderInfo[] _orders;

        public ProductOrderInfo[] orders { get => _orders; set => _orders = value; }
    }
}
