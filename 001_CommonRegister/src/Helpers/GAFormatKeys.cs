namespace CommonRegister.Helpers
{
    /// <summary>
    /// 网页统计的格式（{0} 为整数，如加载秒数）
    /// </summary>
    public static class GAFormatKeys
    {
        public const string CusDimInt = "CusDimInt:{0}";
    }
}
