namespace CommonRegister.HelpersInternal
{
    /// <summary>
    /// 老注册界面的状态（名称也被 XAML 的 ConverterParameter 使用）
    /// </summary>
    public enum RegisterState
    {
        /// <summary>
        /// None is zero, the state before any check has run.
        /// </summary>
        None = 0,
        CanRegister,            //可注册
        IsRegisting,            //注册中
        RegisterSuccess,        //注册成功
        RegisterOutOffNetWork,  //断网
        RegisterFailed,         //注册失败
        BlackOrWithOutAccount,  //黑名单或无账号
    }
}
