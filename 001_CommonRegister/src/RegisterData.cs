/*
 * Holds the appearance settings for the registration interface as plain strings (colors, font
 * size, icon path, title height), plus one flag for showing the device limit, which starts out
 * true.
 */
namespace CommonRegister
{
    public class RegisterData
    {
        #region 界面相关
        /// <summary>
        /// 颜色以#开头的RGB(十六进制不区分大小写)
        /// </summary>
        //ARGB
        public string CheckBoxAndAddImageColor { get; set; }
        /// <summary>
        /// 颜色以#开头的RGB（十六进制不区分大小写）
        /// </summary>
        //ARGB
        public string TitleBackColor { get; set; }
        public string CloseForeColor { get; set; }
        public string TextForeColor { get; set; }
        public string ButtonBackColor { get; set; }
        public string BuyButtonBackColor { get; set; }
        public string LinkForeColor { get; set; }
        public string TextFontSize { get; set; }
        public string IconPath { get; set; }
        public string TitleHeightPx { get; set; }
        /// <summary>
        /// The success and failure icon colors have no default, so like every string property here
        /// they stay null until a caller assigns them.
        /// </summary>
        public string SuccessIconColor { get; set; }
        public string FailedIconColor { get; set; }        
        #endregion
        /// <summary>
        /// 是否显示设备限制
        /// </summary>
        public bool IsShowDeviceLimit { get; set; } = true;
    }
}
