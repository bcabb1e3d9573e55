/*
 * Response whose payload is a single string, beside the inherited code and message.
 */
namespace CommonRegister.Models.HttpJsons
{
    public class ResponseData : ResponseBase
    {
        public string Data { get; set; }
    }
}
