/*
 * Supplies the privacy-policy and user-agreement link commands for the user protocol text; each
 * getter returns a new RelayCommand whose action calls the matching static
 * TSChinesePurchaseInitHelper method, and the constructor runs the inherited Init.
 */
namespace IxdeNia.ViewModels.LinkText
{
    using IxdeNia.Helpers.Context;
    using IxdeNia.Helpers;
    public class WinUserProtocolTextModel : IxdeNia.Helpers.Context.ContextBase
    {
        /// <summary>
        /// 隐私网站浏览
        /// </summary>
        public RelayCommand PrivacyPolicyWeb
        {
            get
            {
                return new RelayCommand(() =>
                {
                    TSChinesePurchaseInitHelper.PrivacyPolicy();
                }
                );
            }
        }

        /// <summary>
        /// 用户条款
        /// </summary>
        public RelayCommand UserAgreementWeb
        {
            get
            {
                // As with PrivacyPolicyWeb, no command is cached, so every binding read gets its
                // own instance.
                return new RelayCommand(() =>
                {
                    TSChinesePurchaseInitHelper.UserAgreement();
                }
                );
            }
        }


        public WinUserProtocolTextModel()
        {

            Init();

        }



    }
}
