namespace CommonRegister.Enums
{
    /// <summary>
    /// 操作结果类型
    /// <remarks>0 为成功（四个名称同值）；其余为 2000xx 结果码，视图模型以 int 形式返回并比较。
    /// 200001 手动取消、200003 异常、200005 启动被拒、200006 已登录/购买次数超限 没有名称。</remarks>
    /// </summary>
    public enum EnumResultType
    {
        /// <summary>
        /// Four names share zero, so turning a success value into a name may give any of them;
        /// compare results by number.
        /// </summary>
        Normal = 0,
        Ok = 0,
        Success = 0,
        Succeed = 0,
        /// <summary>
        /// Codes rise by one from 200002; the gaps are the unnamed codes listed in the remarks.
        /// </summary>
        Cracked = 200002,           //非法登录
        PCLimited = 200004,         //PC在线数限制
        VertifyCodeError = 200007,  //验证码格式错误
        VertifyFailed = 200008,     //验证失败
        NetworkError = 200009,      //网络错误
        StatusError = 200010,
        EmailError = 200011,        //邮箱错误
        NotLegal = 200012,
        BlackList = 200013,         //黑名单
        AccountBlackList = 200014,  //账号黑名单
        NotRegister = 200015,
        DeviceLimited = 200016,     //超过绑定设备数
        Expired = 200017,           //已过期
        Default = 200018,           //服务端错误
        UnkownException = 200019,   //未知异常
    }
}
