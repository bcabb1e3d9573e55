/*
 * Backs the feedback and web-purchase links under the Pay module; each command property forwards a
 * click to a static TSChinesePurchaseInitHelper method and holds no state.
 */
using IxdeNia.Helpers;
using IxdeNia.Helpers.Context;

namespace IxdeNia.ViewModels.LinkText
{
    /// <summary>
    /// Pay 模块下方的 按钮 "意见反馈" | "网页购买"
    /// </summary>
    public class WinButtomLinkTextModel
        : ContextBase
    {
        /// <summary>
        /// 意见反馈
        /// </summary>
        public RelayCommand WinFeedBack
        {
            get
            {
                return new RelayCommand(() =>
                {
                    TSChinesePurchaseInitHelper.FeedBack();
                });
            }
        }
        /// <summary>
        /// Each read builds a new RelayCommand, the same as WinFeedBack, rather than returning a
        /// cached one.
        /// </summary>
        public RelayCommand WinJumpWebBuy { get => new RelayCommand(() => { TSChinesePurchaseInitHelper.JumpWebBuy(); }); }
        public WinButtomLinkTextModel()
        {
            Init();
        }



    }
}
