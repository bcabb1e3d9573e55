/*
 * Registry value names for old registration data, taken from the member names.
 */
namespace CommonRegister.Helpers
{
    /// <summary>
    /// 老注册信息在注册表中的值名称（使用枚举名）
    /// </summary>
    public enum EnumProductInfoKey
    {
        Reginfo,
        CloudCodeTime,
    }
}
