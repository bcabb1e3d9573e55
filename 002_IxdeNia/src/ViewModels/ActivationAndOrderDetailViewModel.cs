/*
 * Shows a paid order's details and registers the product with the order's email and registration
 * code on a background thread. The constructor fills the bindable properties from the order's
 * first item and immediately starts automatic activation. Automatic activation calls the
 * registration service up to twice before it reports failure through ActivationModeType. All
 * activation work runs on the one thread held in activationThread, and starting a new attempt,
 * closing the window or jumping to the register page each aborts any running one first. The bound
 * commands let the user retry activation, copy an order summary to the clipboard, or hand the
 * email and code to the register window.
 */
namespace IxdeNia.ViewModels
{
    using System;
    using System.Linq;
    using System.Threading;
    using System.Threading.Tasks;
    using System.Windows;
    using System.Windows.Forms;
    using TS.Base;
    using IxdeNia.Helpers;
    using IxdeNia.Helpers.Context;
    using IxdeNia.Models;
    using IxdeNia.Services;

    /// <summary>
    /// 激活和订单详情ViewModel
    /// </summary>
    public class ActivationAndOrderDetailViewModel : ContextBase
    {
        /// <summary>
        /// Holds at most one activation worker; every path that starts a new attempt or leaves the
        /// view aborts the current one before replacing it or closing the window.
        /// </summary>
        private Thread activationThread;
        /// <summary>
        /// Reads the helper on every get, so the view sees the current title height rather than a
        /// value fixed at construction.
        /// </summary>
        public double _titleHeight => TSResourceResetHelper.TitleHeight;
        /// <summary>
        /// 以已支付订单初始化订单详情并自动激活
        /// </summary>
        public ActivationAndOrderDetailViewModel(OrderInformation order)
        {
            // Activation starts here as a side effect of construction, so creating the view model
            // is enough to begin registering.
            InitOrderDetail(order);
        }
        /// <summary>
        /// 当前界面类型
        /// </summary>
        private ToastType _currentModeType;
        /// <summary>
        /// Selects which toast the view shows; the retry path sets None on success and Activation
        /// on failure.
        /// </summary>
        public ToastType CurrentModeType
        {
            get
            {
                return _currentModeType;
            }
            set
            {
                _currentModeType = value;
                // Each setter raises change notification with a literal name, so renaming a
                // property means updating its string too or bindings stop refreshing.
                this.OnPropertyChanged("CurrentModeType");
            }
        }
        /// <summary>
        /// 激活订单类型
        /// </summary>
        private ActivationType _activationModeType;
        /// <summary>
        /// Moves between Loading, Succes and Failed as an attempt runs; only the retry command sets
        /// Loading, while the automatic attempt goes straight to a result.
        /// </summary>
        public ActivationType ActivationModeType
        {
            get
            {
                return _activationModeType;
            }
            set
            {
                _activationModeType = value;
                this.OnPropertyChanged("ActivationModeType");
            }
        }
        /// <summary>
        /// 是否复制成功
        /// </summary>
        private bool _isCopySuccesMes = false;
        public bool IsCopySuccesMes
        {
            get
            {
                return _isCopySuccesMes;
            }
            set
            {
                _isCopySuccesMes = value;
                this.OnPropertyChanged("IsCopySuccesMes");
            }
        }
        /// <summary>
        /// 订单号
        /// </summary>
        private string _customOid;
        public string CustomOid
        {
            get
            {
                return _customOid;
            }
            set
            {
                _customOid = value;
                this.OnPropertyChanged("CustomOid");
            }
        }
        /// <summary>
        /// 商品名称
        /// </summary>
        private string _goodsName;
        public string GoodsName
        {
            get
            {
                return _goodsName;
            }
            set
            {
                _goodsName = value;
                this.OnPropertyChanged("GoodsName");
            }
        }
        /// <summary>
        /// 数量
        /// </summary>
        private int _quantity;
        public int Quantity
        {
            get
            {
                return _quantity;
            }
            set
            {
                _quantity = value;
                this.OnPropertyChanged("Quantity");
            }
        }
        /// <summary>
        /// 手机号
        /// </summary>
        private string _phone;
        public string Phone
        {
            get
            {
                return _phone;
            }
            set
            {
                _phone = value;
                this.OnPropertyChanged("Phone");
            }
        }
        /// <summary>
        /// 金额
        /// </summary>
        private string _amount;
        public string Amount
        {
            get
            {
                return _amount;
            }
            set
            {
                _amount = value;
                this.OnPropertyChanged("Amount");
            }
        }
        /// <summary>
        /// 邮箱
        /// </summary>
        private string _email;
        public string Email
        {
            get
            {
                return _email;
            }
            set
            {
                _email = value;
                this.OnPropertyChanged("Email");
            }
        }
        /// <summary>
        /// 本地注册码
        /// </summary>
        private string _regCode;
        public string RegCode
        {
            get
            {
                return _regCode;
            }
            set
            {
                _regCode = value;
                this.OnPropertyChanged("RegCode");
            }
        }
        /// <summary>
        /// 关闭当前Win UserControl
        /// </summary>
        public RelayCommand<Window> WinClose
        {
            get
            {
                // A new command object is built on each read of this property.
                return new RelayCommand<Window>((window) =>
                {
                    GAHelpers.GACloseBuyDialog("关闭窗口");
                    // Any activation still in flight is aborted before the window closes.
                    if (activationThread != null)
                    {
                        activationThread.Abort();
                    }

                    window.Close();
                });
            }
        }
        /// <summary>
        /// 激活失败重试
        /// </summary>
        public RelayCommand ActivationFailedRetry
        {
            get
            {
                // Retry makes a single registration call, unlike the automatic path which makes up
                // to two, and it also switches CurrentModeType.
                return new RelayCommand(() =>
                {
                    try
                    {
                        if (AidedBase.LogProt != null)
                        {
                            AidedBase.LogProt.Info("顿时激活重试", new object[0]);
                        }
                        GAHelpers.GARegistAgainTimes();
                        // Captured before the thread starts and passed to GAAutoRegistTime on
                        // success, so the time reported covers thread startup as well as the
                        // service call.
                        DateTime timeRetry = DateTime.Now;
                        if (activationThread != null)
                        {
                            activationThread.Abort();
                        }
                        // Set on the calling thread before the worker starts, so the view shows
                        // the loading state straight away.
                        ActivationModeType = ActivationType.Loading;
                        activationThread = new Thread(() =>
                        {
                            if (AidedBase.RegistersPort == null)
                            {
                                if (AidedBase.LogProt == null)
                                {
                                    return;
                                }
                                AidedBase.LogProt.Info("注册接口为空，无法重试激活", new object[0]);
                                return;
                            }
                            // Reads the Email and RegCode properties when the worker runs, so
                            // values changed after pressing retry are the ones sent.
                            bool status = AidedBase.RegistersPort.IEmailAndCodeRegister(Email, RegCode);
                            if (status)
                            {
                                GAHelpers.GAAutoRegistTime(timeRetry);
                                // A successful retry does not call UserRegisterSucces or
                                // GAAutoRegisteResultSuc, which the automatic path does.
                                CurrentModeType = ToastType.None;
                                ActivationModeType = ActivationType.Succes;
                                return;
                            }
                            if (AidedBase.LogProt != null)
                            {
                                AidedBase.LogProt.Info("自动激活结果失败", new object[0]);
                            }
                            // Failure keeps the activation toast up in the Failed state so the
                            // user can press retry again.
                            CurrentModeType = ToastType.Activation;
                            ActivationModeType = ActivationType.Failed;
                        });
                        activationThread.Start();
                    }
                    catch (Exception error)
                    {
                        // Only exceptions from aborting, creating or starting the thread land
                        // here; anything thrown inside the worker body is not caught by this
                        // block.
                        GAHelpers.GAAutoRegisteFailedReason("激活失败");
                        if (AidedBase.LogProt == null)
                        {
                            return;
                        }
                        AidedBase.LogProt.Error("顿时激活重试界面激活重试方法失败", error);
                    }
                });
            }
        }

        /// <summary>
        /// 复制订单信息
        /// </summary>
        public RelayCommand CopyOrderInformation
        {
            get
            {
                return new RelayCommand(() =>
                {
                    try
                    {
                        if (AidedBase.LogProt != null)
                        {
                            AidedBase.LogProt.Info("点击复制订单事件", new object[0]);
                        }
                        GAHelpers.GACopyButtonClicks();
                        // Passing true keeps the data on the clipboard after the application
                        // exits, and a busy clipboard is retried up to 3 times with 200 ms between
                        // tries.
                        System.Windows.Forms.Clipboard.SetDataObject(CopyContent(), true, 3, 200);
                        IsCopySuccesMes = true;
                        // Hides the confirmation about 2 seconds later from a pool thread; each
                        // copy starts its own timer, so with two copies 1 s apart the flag clears
                        // 2 s after the first.
                        Task.Run(() =>
                        {
                            Thread.Sleep(2000);
                            IsCopySuccesMes = false;
                        });
                    }
                    catch (Exception error)
                    {
                        if (AidedBase.LogProt == null)
                        {
                            return;
                        }
                        AidedBase.LogProt.Error("顿时激活或者激活码解析失败", error);
                    }
                });
            }
        }

        /// <summary>
        /// 跳转到注册页面
        /// </summary>
        public RelayCommand<Window> JumpRegisterPage
        {
            get
            {
                return new RelayCommand<Window>((window) =>
                {
                    GAHelpers.GAActivateClicks();
                    GAHelpers.GACloseBuyDialog("关闭窗口");
                    if (activationThread != null)
                    {
                        activationThread.Abort();
                    }
                    // Email and RegCode live on this view model, so they are still available to
                    // pass on after the window has closed.
                    window.Close();
                    if (AidedBase.RegistersPort == null)
                    {
                        return;
                    }
                    // Passes Email and RegCode to the registration service for its register
                    // window; nothing is passed when no service is set.
                    AidedBase.RegistersPort.SetEmailAndCodeOnRegisterWin(Email, RegCode);
                });
            }
        }
        /// <summary>
        /// 初始化订单详情
        /// </summary>
        /// <param name="order"></param>
        public void InitOrderDetail(OrderInformation order)
        {
            try
            {
                if (AidedBase.LogProt != null)
                {
                    AidedBase.LogProt.Info("初始化订单详情", new object[0]);
                }
                //获取当前Win数据
                CustomOid = order.CustomOid;              // 订单 
                // Only the order's first item is shown and activated; a null or empty Items list
                // leaves item null.
                var item = order.Items?.FirstOrDefault();
                GoodsName = item?.GoodsName;       // 商品名称
                // With no item, GoodsName and RegCode become null, Quantity 0 and Amount an empty
                // string.
                Quantity = item == null ? 0 : item.Quantity;    // 数量
                Phone = order.Phone;             // 手机号
                Email = order.Email;
                RegCode = item?.RegCode;         // 注册码
                // The item's Currency is passed along, but CurrencyType does not use it; an item
                // Amount of 99 becomes "99￥".
                Amount = CurrencyType(item?.Currency, item == null ? null : item.Amount.ToString());   // 金额  
                if (AidedBase.LogProt != null)
                {
                    AidedBase.LogProt.Info("自动获取激活", new object[0]);
                }
                // Uses the Email and RegCode just assigned; a null order throws before this point,
                // so the catch below only logs it and activation never starts.
                ActivationRegisterLoad(Email, RegCode);
            }
            catch (Exception error)
            {
                if (AidedBase.LogProt == null)
                {
                    return;
                }
                AidedBase.LogProt.Error("初始化界面失败", error);
            }
        }
        /// <summary>
        /// 金额显示方法
        /// </summary>
        /// <param name="type"></param>
        /// <param name="amount"></param>
        /// <returns></returns>
        public string CurrencyType(string type, string amount)
        {
            // Returns "" when no amount is known, which makes CopyContent skip the amount line.
            if (amount == null)
            {
                return "";
            }
            // The currency type is ignored and the yuan sign is always appended after the number.
            return amount + "￥";
        }

        /// <summary>
        /// 激活码注册方法
        /// </summary>
        public void ActivationRegisterLoad(string email, string code)
        {
            try
            {
                if (AidedBase.LogProt != null)
                {
                    AidedBase.LogProt.Info("顿时激活", new object[0]);
                }
                // Taken before either attempt, so the timing reported on success covers both calls
                // when the first one fails.
                DateTime time = DateTime.Now;
                // An earlier worker is aborted before the new one is created.
                if (activationThread != null)
                {
                    activationThread.Abort();
                }
                // The worker uses the email and code parameters captured here rather than the
                // properties, so it registers exactly what the caller passed.
                activationThread = new Thread(() =>
                {
                    if (AidedBase.RegistersPort == null)
                    {
                        if (AidedBase.LogProt == null)
                        {
                            return;
                        }
                        AidedBase.LogProt.Info("注册接口为空，无法自动激活", new object[0]);
                        return;
                    }
                    // First attempt; only a success here also calls UserRegisterSucces.
                    bool status = AidedBase.RegistersPort.IEmailAndCodeRegister(email, code);
                    if (status)
                    {
                        GAHelpers.GAAutoRegisteResultSuc();
                        GAHelpers.GAAutoRegistTime(time);
                        TSChinesePurchaseInitHelper.UserRegisterSucces();
                        ActivationModeType = ActivationType.Succes;
                        return;
                    }
                    // The same call is repeated once after a false result, so the service is
                    // called at most twice before Failed is reported.
                    status = AidedBase.RegistersPort.IEmailAndCodeRegister(email, code);
                    if (status)
                    {
                        GAHelpers.GAAutoRegisteResultSuc();
                        GAHelpers.GAAutoRegistTime(time);
                        ActivationModeType = ActivationType.Succes;
                        return;
                    }
                    // Reached only after both calls return false.
                    GAHelpers.GAAutoRegisteFailedReason("判断激活成功失败");
                    if (AidedBase.LogProt != null)
                    {
                        AidedBase.LogProt.Info("顿时激活失败切换手动激活界面", new object[0]);
                    }
                    // Only ActivationModeType changes on failure; CurrentModeType is left as it
                    // was, unlike in the retry path.
                    ActivationModeType = ActivationType.Failed;
                });
                activationThread.Start();
            }
            catch (Exception error)
            {
                // Reached only for failures while setting up the thread, not for a false result
                // from the service.
                GAHelpers.GAAutoRegisteFailedReason("激活失败");
                if (AidedBase.LogProt == null)
                {
                    return;
                }
                AidedBase.LogProt.Error("顿时激活或者激活码解析失败", error);
            }
        }

        /// <summary>
        /// 订单信息复制
        /// </summary>
        public string CopyContent()
        {
            // Builds one "label: value" line per field, each ending in Environment.NewLine, and
            // skips fields that are null or empty.
            string content = "";
            if (!string.IsNullOrEmpty(CustomOid))
            {
                content = content + "订单: " + CustomOid + Environment.NewLine;
            }
            if (!string.IsNullOrEmpty(GoodsName))
            {
                content = content + "商品: " + GoodsName + Environment.NewLine;
            }
            // An int's string is never empty, so the quantity line is always written, including
            // "数量: 0" when no item was found.
            if (!string.IsNullOrEmpty(Quantity.ToString()))
            {
                content = content + "数量: " + Quantity.ToString() + Environment.NewLine;
            }
            if (!string.IsNullOrEmpty(Phone))
            {
                content = content + "手机号: " + Phone + Environment.NewLine;
            }
            if (!string.IsNullOrEmpty(Amount))
            {
                content = content + "订单金额: " + Amount + Environment.NewLine;
            }
            if (!string.IsNullOrEmpty(Email))
            {
                content = content + "邮箱: " + Email + Environment.NewLine;
            }
            if (!string.IsNullOrEmpty(RegCode))
            {
                content = content + "激活码: " + RegCode + Environment.NewLine;
            }
            // With only CustomOid "A1" and Quantity 2 set, the result is "订单: A1", a newline, "数量:
            // 2" and a final newline.
            return content;
        }
    }
}
