/*
 * A confirmation view model shared as one lazily created instance. Its OK command is built on
 * first access and runs CloseWin. CloseWin invokes the Close callback if one is set, then sets the
 * main view model's register state to CanRegister. Cancel and Sure can be assigned but are not
 * invoked here.
 */
using CommonRegister.Communication;
using CommonRegister.HelpersInternal;
using System;
using System.Windows;
using TS.MvvmLight;

namespace CommonRegister.ViewModels
{
    class ConfirmViewModel : BindBase, IViewFace
    {
        #region 关闭回调

        public Action Cancel { get; set; }

        public Action Close { get; set; }

        public Action Sure { get; set; }

        #endregion 关闭回调
        #region 单例类

        static object _lockObj = new object();
        private static ConfirmViewModel _instance = null;
        public static ConfirmViewModel Instance
        {
            get
            {
                if (_instance == null)
                {
                    lock (_lockObj)//加锁
                    {
                        // The second null check inside the lock stops two threads that both passed
                        // the outer check from each creating an instance.
                        if (_instance == null)
                            _instance = new ConfirmViewModel();//创建新的实例
                    }
                }
                return _instance;
            }
        }

        #endregion 单例类

        #region 界面绑定命令的相关属性

        private VMCommand _okCommand;
        public VMCommand OKCommand
        {
            get
            {
                if (_okCommand == null)
                {
                    _okCommand = new VMCommand(CloseWin);
                }
                return _okCommand;
            }
        }


        #endregion 界面绑定命令的相关属性

        #region 命令

        private void CloseWin(object para)
        {
            if (this.Close != null)
                this.Close();
            // The state change runs even when no Close callback is assigned.
            MainViewModel.Instance.RgState = RegisterState.CanRegister;
        }

        #endregion 命令
    }
}
