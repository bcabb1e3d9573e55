namespace CommonRegister.HelpersInternal
{
    /// <summary>
    /// 反馈发送状态
    /// </summary>
    public enum FeedBackState
    {
        /// <summary>
        /// IsSending is zero, so a fresh state value reads as sending.
        /// </summary>
        IsSending,      //发送中
        SendSuccess,    //发送成功
        SendFailed,     //发送失败
    }
}
