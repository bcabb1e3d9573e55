/*
 * A WPF window for entering registration details, working through a MainViewModel held in its
 * DataContext. On construction it publishes itself to NewRegisterBuyHelper and applies the shared
 * font. On load it sets the view model's state from the registration status reported by
 * DllWrapper.Weblog.__nabaa111dbbab812e2ffa3ab7. On unload it detaches the view model's
 * RegisterEvent handler, and on close it re-enables the owner and resets MainViewModel.Instance.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace CommonRegister.Views
{
    /// <summary>
    /// OldRegisterWindow.xaml 的交互逻辑
    /// </summary>
    public partial class OldRegisterWindow : Window
    {
        public OldRegisterWindow()
        {
            InitializeComponent();
            // Stores this window as CurrentRegisterWin so helper code can reach the open window.
            CommonRegister.Helpers.NewRegisterBuyHelper.CurrentRegisterWin = this;
            CommonRegister.Helpers.ResourceDictionaryHelper.SetFontFamilyForWindow(this);
        }

        private void TitleBarGrid_MouseDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // DragMove throws InvalidOperationException when the left button is not down, for
                // example on a right-click, and the empty catch ignores it.
                this.DragMove();
            }
            catch
            { }
        }

        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            base.OnMouseLeftButtonDown(e);
        }

        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);

            if(this.Owner != null)
            {
                // Makes the owner take mouse input again once this window is gone.
                this.Owner.IsHitTestVisible = true;
            }

            CommonRegister.ViewModels.MainViewModel.Instance.Reset();
        }

        private void Win_Loaded(object sender, RoutedEventArgs e)
        {
            CommonRegister.ViewModels.MainViewModel vm = this.DataContext as CommonRegister.ViewModels.MainViewModel;

            // State is only changed when already registered; the chosen state then depends on
            // whether a register click has happened.
            if (DllWrapper.Weblog.__nabaa111dbbab812e2ffa3ab7.Instance().IsRegsitered())
            {
                if (vm.IsHasClickRegister)
                {
                    vm.SetUnRegisterState();
                }
                else
                {
                    vm.SetRegisterState();
                }
            }

            vm.RgErrorVisible = Visibility.Collapsed;

            if (vm.IsHasClickRegister)
            {
                // Restores the initial email and code and clears the flag, so this happens once
                // per click.
                vm.EmailAddress = vm.InitEmailAddress;
                vm.RegisterCode = vm.InitRegisterCode;
                vm.IsHasClickRegister = false;
            }
        }

        private void Win_Unloaded(object sender, RoutedEventArgs e)
        {
            CommonRegister.ViewModels.MainViewModel vm = this.DataContext as CommonRegister.ViewModels.MainViewModel;

            // Unsubscribes so the Weblog instance stops calling into the view model after the
            // window unloads.
            DllWrapper.Weblog.__nabaa111dbbab812e2ffa3ab7.Instance().CheckRegisterValidEvent -= vm.RegisterEvent;
        }

        /// <summary>
        /// 点击关闭按钮后，如果已经购买界面就窗口关闭，如果选择暂时不购买，窗口将回到未输入激活码的状态
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Btn_close_Click(object sender, RoutedEventArgs e)
        {
            CommonRegister.ViewModels.MainViewModel vm = this.DataContext as CommonRegister.ViewModels.MainViewModel;
            // In the out-of-network state, closing returns to CanRegister instead of closing the
            // window.
            if(vm.RgState == HelpersInternal.RegisterState.RegisterOutOffNetWork)
            {
                vm.RgState = HelpersInternal.RegisterState.CanRegister;
                //以视窗模式开启时  时注册窗体 显示在正中间  2016-1-20 修改
                this.WindowStartupLocation = System.Windows.WindowStartupLocation.CenterOwner;
            }
            else
            {
                //以视窗模式开启时  点击关闭按钮时 关闭 注册码输入窗体  2016-1-29 记录
                this.Close();
            }
        }

        /// <summary>
        /// 如果窗口的宽改变了以后实时调整窗口水平坐标，让它保证向左右两边同时缩放
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Win_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            // Moving by half the size change keeps the centre fixed: width 400 to 500 with Left
            // 100 gives Left 50.
            this.Left = this.Left - (e.NewSize.Width - e.PreviousSize.Width) / 2;

            ///如果窗口的高改变了以后实时调整窗口垂直坐标，让它保证向上下两边同时缩放
            this.Top = this.Top - (e.NewSize.Height - e.PreviousSize.Height) / 2;

            // Keeps the top edge from moving above the screen.
            if (this.Top < 0)
                this.Top = 0;
        }
    }
}
