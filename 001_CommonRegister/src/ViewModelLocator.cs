/*
 * Keeps one shared ViewModelLocator that the static constructor creates and the Instance property
 * returns. Page configuration runs only outside design mode. LoginUserVM passes through to the
 * logon view data held by NewRegisterBuyHelper.
 */
using System.Windows;
using System.Windows.Controls;
using CommonRegister.Helpers;
using CommonRegister.Models;
using TS.MvvmLight;

namespace CommonRegister
{
    /// <summary>
    /// 提供视图模型的静态实例访问。
    /// </summary>
    public class ViewModelLocator : BindBase
    {
        /// <summary>
        /// Set once by the static constructor. Instances made through the public constructor are
        /// not stored here.
        /// </summary>
        private static ViewModelLocator _instance;

        #region 构造函数

        /// <summary>
        /// 初始化静态 <see cref="ViewModelLocator"/> 类的新实例。
        /// </summary>
        static ViewModelLocator()
        {
            // Created before the design-mode check, so Instance is non-null in the designer too.
            _instance = new ViewModelLocator();

            // 防止运行时使用设计模式数据。
            if (ViewModelBase.IsInDesignModeStatic)
            {
                // In design mode ConfigPage is skipped.
                return;
            }

            //配置页面
            ConfigPage();
        }

        /// <summary>
        /// 初始化 <see cref="ViewModelLocator"/> 类的新实例。
        /// </summary>
        public ViewModelLocator()
        {
        }

        #endregion

        /// <summary>
        /// 获取 Main静态实例。
        /// </summary>
        public static ViewModelLocator Instance
        {
            get
            {
                return _instance;
            }
        }

        #region 登录 - 结算


        /// <summary>
        /// Read fresh from NewRegisterBuyHelper on each access, with no caching.
        /// </summary>
        internal LogonViewData LoginUserVM { get { return NewRegisterBuyHelper.LogonViewModel.ViewData; } }

        #endregion



        #region 页面配置

        /// <summary>
        /// 配置页面
        /// </summary>
        private static void ConfigPage()
        {
        }

        #endregion


        /// <summary>
        /// 清理
        /// </summary>
        public void Clear()
        {
        }
    }
}
