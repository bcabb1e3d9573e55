namespace IxdeNia.Models
{
    /// <summary>
    /// toast界面状态（None 为默认值：不显示任何提示）
    /// </summary>
    public enum ToastType
    {
        /// <summary>
        /// Members are numbered by position; inserting one shifts every value after it.
        /// </summary>
        None = 0,
        Loading,
        Refresh,
        Networkerror,
        InternetError,
        PayDelayFeedBack,
        OrderFailedFeedBack,
        Activation
    }
}
