namespace CommonRegister.HelpersInternal
{
    /// <summary>
    /// 自动检查注册状态的结果
    /// </summary>
    public enum AutoCheckRgState
    {
        /// <summary>
        /// None is zero: no prompt unless ShowPrompt is set.
        /// </summary>
        None = 0,
        ShowPrompt,     //需要弹出提示
    }
}
