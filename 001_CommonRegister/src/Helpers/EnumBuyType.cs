namespace CommonRegister.Helpers
{
    /// <summary>
    /// 购买入口
    /// </summary>
    public enum EnumBuyType
    {
        /// <summary>
        /// Logon is zero, so an unset buy type counts as the log-on entry.
        /// </summary>
        Logon,          //登录界面
        AccountCenter,  //账户中心
        WebBrowser,     //购买网页
    }
}
