namespace CommonRegister.Models.HttpJsons
{
    /// <summary>
    /// 返回数据的标准格式
    /// </summary>
    public class ResponseBase
    {
        /// <summary>
        /// 响应码
        /// </summary>
        public int Code { get; set; }
        /// <summary>
        /// 响应信息，成功时为成功的提示信息，失败时为错误提示信息
        /// </summary>
        public string Msg { get; set; }
    }

}
