/*
 * Generic response carrying a payload of type T beside the inherited code and message.
 */
namespace CommonRegister.Models.HttpJsons
{
    public class ResponseDataBase<T> : ResponseBase
    {
        public T Data { get; set; }
    }
}
