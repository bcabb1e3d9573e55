// Example host: does the host's part for both libraries and opens their entry points, one button each.
// Usage (Windows): ExampleHost.exe http://127.0.0.1:PORT/ [purchase page URL]
// The first argument is the address of the stand-in server (stubs/StandInServer); the second, if given, is the page
// that the purchase browser opens.
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using CommonRegister.Helpers;
using CommonRegister.Models;
using IxdeNia.Helpers;
using IxdeNia.Services;
using TS.Base;

namespace ExampleHost
{
    class Host : ILogBase, IGABase, IRegisters
    {
        public void Log(object message, LogLevel level) => Console.WriteLine(message);
        public void Error(string message, Exception ex) => Console.WriteLine(message + " " + ex);
        public void Info(string format, params object[] args) => Console.WriteLine(args.Length == 0 ? format : string.Format(format, args));
        public void SendGAReport(int kind, string propertyId, string appName, string category, string action, string label, bool isEvent) => Console.WriteLine($"GA {category}/{action}/{label}");
        public bool IEmailAndCodeRegister(string email, string code) => NewRegisterBuyHelper.AotoRegisterAccountSystem(email, code);
        /// <summary>
        /// Sent to the UI thread because ShowRegister opens a window and this callback can come
        /// from another thread.
        /// </summary>
        public void SetEmailAndCodeOnRegisterWin(string email, string code) => Application.Current.Dispatcher.Invoke(() => NewRegisterBuyHelper.ShowRegister(email, code));
    }

    static class Program
    {
        /// <summary>
        /// WPF windows require a single-threaded apartment.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            // The trailing slash is trimmed so AccountDomain plus a path starting with '/' has no
            // double slash. A missing argument throws before any window exists.
            string server = args.Length > 0 ? args[0].TrimEnd('/') : throw new ArgumentException("usage: ExampleHost.exe http://127.0.0.1:PORT/");
            var app = new Application();
            var host = new Host();
            var culture = new CultureInfo("zh-CN");
            NewRegisterBuyHelper.AccountDomain = server;
            // The purchase library gets the same server but with the trailing slash, while
            // AccountDomain has none.
            PurchaseApi.HttpUrl = PurchaseApi.HttpUrlCommon = server + "/";
            ResourceDictionaryHelper.InitLogger(host);
            ResourceDictionaryHelper.InitProductInfo(new ProductInfo { Brand = "Example", Product = "Example", ProductID = 1001, ProductName = "Example" });
            ResourceDictionaryHelper.InitLanguageResource(culture);
            CommonUrlAction.CompressLog = () => AppDomain.CurrentDomain.BaseDirectory;
            TSChinesePurchaseInitHelper.InitLogger(host);
            TSChinesePurchaseInitHelper.InitGABase(host);
            TSChinesePurchaseInitHelper.InitRegisters(host);
            TSChinesePurchaseInitHelper.UserRegisterSuccesFunc += () => Console.WriteLine("registered");
            // 1001 matches the ProductID given to InitProductInfo and the feedback window.
            TSResourceResetHelper.SetProductMinPid(1001);

            // One device ID, the machine name, is used by both device limit checks.
            string[] devices = { Environment.MachineName };
            var panel = new StackPanel { Margin = new Thickness(20) };
            var win = new Window { Title = "Example host", Width = 320, SizeToContent = SizeToContent.Height, Content = panel };
            // Each button calls its entry point on the UI thread when clicked.
            void Add(string text, Action open) { var button = new Button { Content = text, Margin = new Thickness(4) }; button.Click += (s, e) => open(); panel.Children.Add(button); }
            Add("旧版注册 RegisterHelper.ShowReigster", () => RegisterHelper.ShowReigster(culture, "Example", win));
            Add("旧版设备数 RegisterHelper.IsExceedDeviceLimit", () =>
            {
                // The current device is added only when the limit is not exceeded; otherwise the
                // limit dialog opens.
                if (RegisterHelper.IsExceedDeviceLimit(devices)) RegisterHelper.ShowDeviceLimitDialog(devices, "Example", culture, win);
                else RegisterHelper.AddRegisterDevice(devices[0]);
            });
            Add("账号登录 NewRegisterBuyHelper.ShowRegister", () => NewRegisterBuyHelper.ShowRegister());
            Add("账号设备数 NewRegisterBuyHelper.IsExceedDeviceLimit", () =>
            {
                if (NewRegisterBuyHelper.IsExceedDeviceLimit(devices)) NewRegisterBuyHelper.ShowDeviceLimitDialog();
            });
            // The purchase page button exists only when a second argument is given.
            if (args.Length > 1) Add("网页购买 NewRegisterBuyHelper.ShowCNBuy", () => NewRegisterBuyHelper.ShowCNBuy(args[1], win, true));
            Add("意见反馈 FeedBackHelper.ShowFeedBackWin", () => FeedBackHelper.ShowFeedBackWin(culture, 1001, "", win));
            Add("购买 TSChinesePurchaseBaseHelper.ShowPurchaseDialog", () => TSChinesePurchaseBaseHelper.ShowPurchaseDialog());
            app.MainWindow = win;
            // What a host does at start-up: the old engine's check (a refusal shows its prompt) and the account log-on.
            win.Loaded += (s, e) => { RegisterHelper.AutoCheckRegisterState(culture, "Example", win); NewRegisterBuyHelper.AutoLogon(); };
            app.Run(win);
        }
    }
}
