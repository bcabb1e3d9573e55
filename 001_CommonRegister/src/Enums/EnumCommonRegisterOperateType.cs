namespace CommonRegister.Enums
{
    /// <summary>
    /// 视图模型的操作类型
    /// </summary>
    public enum EnumCommonRegisterOperateType
    {
        /// <summary>
        /// None is zero, the value of an operation field that was never set.
        /// </summary>
        None = 0,
        LogOn,              //登录
        LogOnBackground,    //后台登录
        GetAuth,            //刷新授权
        GetPermissions,     //获取产品权限
        GetOrders,          //获取订单
    }
}
