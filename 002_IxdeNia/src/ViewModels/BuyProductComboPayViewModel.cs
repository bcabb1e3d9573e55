/*
 * Drives a QR-code payment dialog. The constructor fills the bound price, product name, QR image
 * and payment-method flags from a shopping cart. It then starts two pieces of background work: a
 * task that checks the order status every five seconds, and a five-minute timer that masks the QR
 * code as expired. DestroyTimerResource stops both together by setting a shared stop flag and
 * halting the timer and stopwatch, while a round counter lets a newer poll replace older ones. A
 * refresh requests a new order on a worker task, then reloads the page on the UI thread, which
 * restarts both. On a successful status the window closes and an order-details dialog opens.
 */
using Microsoft.Win32;
using IxdeNia.Helpers;
using IxdeNia.Helpers.Context;
using System;
using System.Windows;
using System.Collections.Generic;
using System.Linq;
using IxdeNia.Services;
using IxdeNia.Models;
using System.Diagnostics;
using Newtonsoft.Json.Linq;
using System.Timers;
using System.Threading.Tasks;

namespace IxdeNia.ViewModels
{
    /// <summary>
    ///     <para>支付业务类</para>
    /// </summary>
    public class BuyProductComboPayViewModel : ContextBase
    {
        #region 全局变量

        //支付的window对象
        private Window _thisWin = null;
        //停止刷新标志位
        private bool _isStopFlag = false;
        //轮询轮次：刷新二维码开始新一轮后，旧的轮询线程醒来即退出
        private int _pollingRound = 0;
        //二维码过期线程
        private Timer _flushQRCodeTimer = null;
        //订单获取超时精确时间监控
        private Stopwatch _timeoutWatcher = null;
        //支付开始时间
        private DateTime _payStartTime = DateTime.Now;
        //订单对象令牌
        private string _orderToken = "";

        #endregion


        #region 绑定值

        /// <summary>
        /// 获取DLL的使用高度接口
        /// </summary>
        public double _titleHeight
        {
            get
            {
                // Read-through to the shared resource helper, so the view always binds to the
                // current title height rather than a copy taken at construction.
                return TSResourceResetHelper.TitleHeight;
            }
        }

        /// <summary>
        /// 获取窗口圆角的半径接口
        /// </summary>
        public CornerRadius MaskCornerRadius
        {
            get
            {
                // Read-through like the title height, giving the mask overlay the same corner
                // radius as the window.
                return TSResourceResetHelper.WinCornerRadius;
            }
        }

        /// <summary>
        ///     <para>绑定支付方式的文本述职</para>
        /// </summary>
        private string _paymentMethodsText;
        public string PaymentMethodsText
        {
            get
            {
                return _paymentMethodsText;
            }
            set
            {
                this._paymentMethodsText = value;
                OnPropertyChanged(nameof(PaymentMethodsText));
            }
        }

        /// <summary>
        ///     <para>绑定价格</para>
        /// </summary>
        private string _toBePaidPrice;
        public string ToBePaidPrice
        {
            get
            {
                return _toBePaidPrice;
            }
            set
            {
                this._toBePaidPrice = value;
                OnPropertyChanged(nameof(ToBePaidPrice));
            }
        }

        /// <summary>
        ///     <para>绑定本地生成的二维码</para>
        /// </summary>
        private byte[] _imageQRCode;
        /// <summary>
        /// Raw image bytes decoded from the cart's Body. An empty array stands for a missing or
        /// undecodable payload.
        /// </summary>
        public byte[] ImageQRCode
        {
            get
            {
                return _imageQRCode;
            }
            set
            {
                this._imageQRCode = value;
                OnPropertyChanged(nameof(ImageQRCode));
            }
        }

        /// <summary>
        ///     <para>购买的产品名称</para>
        /// </summary>
        private string _buyProductName;
        public string BuyProductName
        {
            get
            {
                return _buyProductName;
            }
            set
            {
                this._buyProductName = value;
                OnPropertyChanged(nameof(BuyProductName));
            }
        }

        /// <summary>
        ///     <para>蒙版的显示或者隐藏</para>
        /// </summary>
        private bool _isWinMaskShow;
        public bool IsWinMaskShow
        {
            get
            {
                return _isWinMaskShow;
            }
            set
            {
                this._isWinMaskShow = value;
                OnPropertyChanged(nameof(IsWinMaskShow));
            }
        }

        /// <summary>
        ///     <para>二维码蒙板的显示或者隐藏</para>
        /// </summary>
        private bool _isQRCodeMaskShow;
        public bool IsQRCodeMaskShow
        {
            get
            {
                return _isQRCodeMaskShow;
            }
            set
            {
                this._isQRCodeMaskShow = value;
                OnPropertyChanged(nameof(IsQRCodeMaskShow));
            }
        }

        /// <summary>
        ///     <para>二维码是否刷新</para>
        /// </summary>
        private bool _isQRCodeFlush;
        public bool IsQRCodeFlush
        {
            get
            {
                return _isQRCodeFlush;
            }
            set
            {
                this._isQRCodeFlush = value;
                OnPropertyChanged(nameof(IsQRCodeFlush));
            }
        }

        /// <summary>
        ///     <para>支付宝支付按钮是否可用</para>
        /// </summary>
        private bool _isAlipayShow;
        public bool IsAlipayShow
        {
            get
            {
                return _isAlipayShow;
            }
            set
            {
                this._isAlipayShow = value;
                OnPropertyChanged(nameof(IsAlipayShow));
            }
        }

        /// <summary>
        ///     <para>微信支付按钮是否可用</para>
        /// </summary>
        private bool _isWechatShow;
        public bool IsWechatShow
        {
            get
            {
                return _isWechatShow;
            }
            set
            {
                this._isWechatShow = value;
                OnPropertyChanged(nameof(IsWechatShow));
            }
        }

        /// <summary>
        ///     <para>吐司模式的监测对象值</para>
        /// </summary>
        private ToastType _currentModeType;
        /// <summary>
        /// Set from the UI commands, and also from the polling task and the expiry timer's
        /// thread-pool callback. Several code paths only write a toast when this is None or
        /// InternetError, so that a visible toast is not overwritten.
        /// </summary>
        public ToastType CurrentModeType
        {
            get
            {
                return _currentModeType;
            }
            set
            {
                this._currentModeType = value;
                OnPropertyChanged(nameof(CurrentModeType));
            }
        }
        #endregion

        #region 构造函数

        /// <summary>
        ///     <para>构造函数</para>
        /// </summary>
        public BuyProductComboPayViewModel(ShoppingCart data, List<PaymentMethod> payment, Window window)
        {
            //默认值设置
            _paymentMethodsText = Application.Current.TryFindResource("TS_PayPaymentMethod").ToString();
            // Must be assigned before InitPayPageData, because that method logs the window and the
            // polling task closes it on a successful payment.
            _thisWin = window;
            //加载界面基础必须信息
            InitPayPageData(data, payment);
        }

        #endregion


        #region 命令集

        /// <summary>
        /// 窗口关闭
        /// </summary>
        public RelayCommand<Window> WinClose
        {
            get
            {
                // The "not completed" reason is recorded only while polling has not already been
                // stopped by a timeout, expiry or success. Stopping the background work before
                // Close keeps the poll from acting on a closed window.
                return new RelayCommand<Window>((window) => {

                    //未超时的情况下采集支付失败原因
                    if (_isStopFlag == false) GAHelpers.GAPayFailedReason("支付未完成_PayNotCompleted");
                    //销毁线程资源
                    DestroyTimerResource();
                    //关闭GA采集
                    GAHelpers.GACloseBuyDialog("支付取消_PayCancelButtonClicks");
                    window.Close();

                });
            }
        }

        /// <summary>
        /// 支付界面投入反馈窗口
        /// </summary>
        public RelayCommand WinFeedBack
        {
            get
            {
                return new RelayCommand(() => { TSChinesePurchaseInitHelper.FeedBack(); });
            }
        }

        /// <summary>
        /// 刷新按钮的命令接口
        /// </summary>
        public RelayCommand QRCodeFlushBtn
        {
            get
            {
                // Records the click, then runs the same order-regeneration path used by
                // RefreshPayMes.
                return new RelayCommand(() =>
                {
                    //采集刷新按钮点击
                    GAHelpers.GARefreshQRCode();
                    //刷新命令
                    QRCodeFlushRetry();
                });
            }
        }

        /// <summary>
        /// 销毁吐司的命令接口
        /// </summary>
        public RelayCommand CloseToast
        {
            get
            {
                return new RelayCommand(() =>
                {
                    // Clearing the toast to None also lets the expiry timer show its own toast
                    // later, since it only writes when no toast is active.
                    CurrentModeType = ToastType.None;
                });
            }
        }

        /// <summary>
        /// 重新获取支付状态，刷新按钮点击后的命令
        /// </summary>
        public RelayCommand RefreshPayMes
        {
            get
            {
                return new RelayCommand(() =>
                {
                    if (AidedBase.LogProt != null) AidedBase.LogProt.Info($"重新获取支付状态，刷新按钮点击");
                    QRCodeFlushRetry();
                });
            }
        }

        /// <summary>
        ///     <para>重新选择商品按钮点击</para>
        /// </summary>
        public RelayCommand<Window> ReturnComboView
        {
            get
            {
                // Shows a confirmation dialog over a mask. A false result records a cancel event,
                // hides the mask and leaves the payment running.
                return new RelayCommand<Window>((window) =>
                {
                    try
                    {
                        AidedBase.LogProt?.Info($"重新选择商品按钮点击");
                        //打开掩盖层
                        IsWinMaskShow = true;
                        //防止修改有效期导致
                        if (TSChinesePurchaseBaseHelper.ShowMassageDialog(window, "重新选择商品窗体") == false)
                        {
                            //采集取消重新选择商品
                            GAHelpers.GAReturnButtonClicks("支付返回取消_ReturnCancelClicks");
                            //关闭掩盖层
                            IsWinMaskShow = false;
                            // Early return keeps the poll and the timer alive, so the user can
                            // still pay after cancelling.
                            return;
                        }
                        //未超时的情况下采集支付失败原因
                        if (_isStopFlag == false) GAHelpers.GAPayFailedReason("支付未完成_PayNotCompleted");
                        //采集点击重新选择商品
                        GAHelpers.GAReturnButtonClicks("支付返回_ReturnButtonClicks");
                        // Background work is stopped before the window closes and before the
                        // product dialog opens, so a late status result cannot close or overlay
                        // the new dialog.
                        DestroyTimerResource();
                        //关闭支付页面
                        window.Close();
                        //清空GA地址数据
                        AidedBase.OldParamenter = new Dictionary<string, string>();
                        //打开购买商品页面
                        TSChinesePurchaseBaseHelper.ShowPurchaseDialog();


                    }
                    catch (Exception e)
                    {
                        AidedBase.LogProt?.Error($"重新选择商品按钮点击发生异常", e);
                    }


                });
            }
        }

        #endregion


        #region 方法集


        /// <summary>
        ///     <para>加载页面时初始必须数据方法</para>
        /// </summary>
        public void InitPayPageData(ShoppingCart data, List<PaymentMethod> payment)
        {
            try
            {
                AidedBase.LogProt?.Info($"初始化界面数据窗体对象{ _thisWin }");
                // The token is cleared first, so that if reading the cart throws before it is
                // reassigned, polling is never started with a token from an earlier order.
                _orderToken = "";

                //初始化界面数据
                ToBePaidPrice = data.Amount;
                BuyProductName = data.GoodsName;
                // Yields an empty array rather than throwing when Body is empty or malformed.
                ImageQRCode = CreateQRCodeBtye(data.Body);
                _orderToken = data.Token;
                GetPaymentMethodsText(payment);
                //是否显示支付宝和微信按钮
                foreach (PaymentMethod p in payment)
                {
                    // Type 2 enables the Alipay button and Type 1 the WeChat button. Both flags
                    // only ever become true here, and other Type values are ignored.
                    if (p.Type == 2) IsAlipayShow = true;
                    if (p.Type == 1) IsWechatShow = true;
                }


                //同步获取支付状态方式
                AidedBase.LogProt?.Info($"正在同步获取支付状态");
                //开始轮询获取支付状态
                PollingOrderInformation();
                //启动二维码过期计时器
                QRCodeOverdueThread();
                AidedBase.LogProt?.Info($"初始化数据成功");
            }
            catch (Exception e)
            {
                AidedBase.LogProt?.Error($"加载页面时初始必须数据方法发生异常", e);
            }
        }


        /// <summary>
        ///     <para>重新刷新支付信息</para>
        /// </summary>
        public void InitPayPageDataRetry(ShoppingCart data)
        {
            try
            {
                //初始化界面数据
                ToBePaidPrice = data.Amount;
                BuyProductName = data.GoodsName;
                // Refresh reloads only the order-specific fields. Button visibility and the method
                // text keep the values set at construction.
                ImageQRCode = CreateQRCodeBtye(data.Body);
                _orderToken = data.Token;
                //开始轮询获取支付状态
                PollingOrderInformation();

                // The caller has already run DestroyTimerResource, so a new timer and a new
                // polling round replace the stopped ones.
                QRCodeOverdueThread();
                if (AidedBase.LogProt != null)
                    AidedBase.LogProt.Info($"重新初始化数据成功");
            }
            catch (Exception e)
            {
                if (AidedBase.LogProt != null)
                    AidedBase.LogProt.Error($"重新刷新支付信息发生异常", e);
            }
        }

        /// <summary>
        ///     <para>创建二维码到本地（ --- 构建订单时生成的二维码中解析数据方式）</para>
        ///     <para>空数据返回空比特数组</para>
        /// </summary>
        private byte[] CreateQRCodeBtye(string body)
        {


            byte[] bytes = null;
            try
            {

                //初始化请求对象（Base64文本）
                int dataStart;
                // Null or empty input returns a zero-length array at once, without logging.
                if (string.IsNullOrEmpty(body) == true)
                {
                    bytes = new byte[0];
                    return bytes;
                }

                // Decoding starts three characters after the first comma. For a comma at index 21,
                // the Base64 text starts at index 24. With no comma, IndexOf gives -1, so decoding
                // starts at index 2.
                dataStart = body.IndexOf(",") + 3;

                string base64Data = body.Substring(dataStart, body.Length - dataStart);
                // FromBase64String throws on invalid text or bad padding, and Substring throws
                // when the computed start runs past the string's end. Both cases fall into the
                // catch below.
                bytes = Convert.FromBase64String(base64Data);
            }
            catch (Exception e)
            {
                AidedBase.LogProt?.Error($"创建二维码主体Base64解析时发生异常", e);
                // Failures are logged and turned into an empty image, so the page still loads and
                // polling still starts.
                bytes = new byte[0];
            }
            return bytes;
        }


        /// <summary>
        /// 启动二维码过期计时器
        /// </summary>
        private void QRCodeOverdueThread()
        {
            try
            {
                // Resetting the start time on every restart means GAPaySucTime measures from the
                // most recently shown QR code, not from the first one.
                _payStartTime = DateTime.Now;
                _flushQRCodeTimer = new Timer();
                _flushQRCodeTimer.AutoReset = true;
                // 1000 × 60 × 5 = 300,000 ms, which is five minutes.
                _flushQRCodeTimer.Interval = 1000 * 60 * 5;
                // Elapsed runs on a thread-pool thread. Although AutoReset is true, the handler
                // calls DestroyTimerResource, which stops the timer, so in practice it fires once
                // per QR code.
                _flushQRCodeTimer.Elapsed += (sender, e) =>
                {
                    if (AidedBase.LogProt != null)
                        AidedBase.LogProt.Info($"标题文档 _flushQRCodeTimer");
                    //采集支付二维码5分钟而检测超时刷新
                    GAHelpers.GAPaymentTimeOut();
                    // The expiry toast appears only when no other toast (network error, refresh
                    // failure, order failure) is already showing.
                    if (CurrentModeType == ToastType.None) CurrentModeType = ToastType.PayDelayFeedBack;
                    //使二维码过期
                    IsQRCodeMaskShow = true;
                    // Expiry also sets the stop flag, so the polling task exits after its next
                    // sleep, and later status changes for this code are no longer checked.
                    DestroyTimerResource();
                };

                // Setting Enabled to true already starts a System.Timers.Timer, so the Start call
                // that follows makes no further change.
                _flushQRCodeTimer.Enabled = true;
                _flushQRCodeTimer.Start();
            }
            catch (Exception e)
            {
                AidedBase.LogProt?.Error($"启动二维码过期计时器", e);
            }
        }


        /// <summary>
        ///     <para>启动二维码刷新  轮询获取订单信息</para>
        /// </summary>
        public void QRCodeFlushRetry()
        {

            try
            {

                //关闭吐司
                CurrentModeType = ToastType.None;

                //采集刷新时间
                DateTime time = DateTime.Now;
                IsQRCodeFlush = true;
                // The order request runs off the UI thread. The click time is captured before it,
                // so the reported reload duration covers the whole request.
                Task.Run(() =>
                {

                    //重新请求生成订单
                    if (BuyProductcComboServer.GetInstance(new Combo(), "", "", "", false)._isBuyComboSuccess == true)
                    {
                        // Teardown, reload and mask changes are marshalled to the UI thread.
                        // DestroyTimerResource must run before InitPayPageDataRetry, because the
                        // new poll resets the stop flag that the old work checks.
                        Application.Current.Dispatcher.Invoke(() =>
                        {
                            //采集刷新二维码时间段
                            GAHelpers.GAReloadQRCodeTime(time);
                            //销毁已经存在的线程释放资源
                            DestroyTimerResource();
                            // Reads the cart that the server object stored when the order was
                            // regenerated.
                            InitPayPageDataRetry(BuyProductcComboServer._shoppingCart);
                            //关闭二维码遮盖层
                            IsQRCodeMaskShow = false;
                            //刷新成功！
                            IsQRCodeFlush = false;
                        });
                    }
                    else
                    {
                        //刷新失败
                        CurrentModeType = ToastType.Refresh;
                        // On failure the old poll and timer keep running untouched; only the
                        // Refresh toast is shown and the spinner is cleared.
                        IsQRCodeFlush = false;
                    }
                });
            }
            catch (Exception e)
            {
                AidedBase.LogProt?.Error($"启动二维码刷新", e);
            }
        }


        /// <summary>
        ///     <para>轮询获取订单信息</para>
        /// </summary>
        public void PollingOrderInformation()
        {
            try
            {
                if (AidedBase.LogProt != null)
                    AidedBase.LogProt.Info($"进入轮询线程PollingOrderInformation");
                //初始化超时监控
                _timeoutWatcher = new Stopwatch();
                _timeoutWatcher.Start();
                _isStopFlag = false;
                // Each call captures its own round number. PollingOrderInformation resets
                // _isStopFlag to false, so the flag alone cannot stop a task from an earlier
                // refresh. That task instead sees that its round no longer equals _pollingRound
                // and returns.
                int round = ++_pollingRound;

                Task.Factory.StartNew(() =>
                {
                    // The loop keeps running while the Minutes component of the stopwatch's
                    // elapsed time is at most 5. Each pass sleeps five seconds before querying,
                    // and the stop and round checks come right after the sleep and again right
                    // after each request.
                    string status = "";
                    // 5分钟的超时检测
                    while (_timeoutWatcher.Elapsed.Minutes <= 5)
                    {
                        //订单令牌为空时不查询
                        if (string.IsNullOrEmpty(_orderToken))
                        {
                            if (AidedBase.LogProt != null)
                                AidedBase.LogProt.Info($"订单令牌为空，跳过查询");
                            continue;
                        }

                        //休眠5秒
                        System.Threading.Thread.Sleep(5000);
                        //如果停止标示位激活关闭轮询线程
                        if (_isStopFlag == true || round != _pollingRound) return;
                        //发送请求
                        status = PayYesOrderDetailSever.GetInstance(_orderToken).StatusCode;
                        // Checked again after the network call, so a response that arrives after a
                        // refresh or close is thrown away instead of updating the UI.
                        if (_isStopFlag == true || round != _pollingRound) return;

                        //检测网络问题
                        if (status == "-1" || status == "")
                        {
                            // A status of "-1" or an empty string is shown as a network error, and
                            // the loop retries after the next sleep.
                            CurrentModeType = ToastType.InternetError;
                            continue;
                        }
                        // The network-error toast is cleared automatically once a valid status
                        // comes back. Toasts of other kinds are left in place.
                        if (CurrentModeType == ToastType.InternetError) CurrentModeType = ToastType.None;

                        //支付超时后再次确认订单状态
                        if (status == "支付超时")
                        {
                            // A "支付超时" status is queried once more before being treated as final,
                            // and the same stop and round checks guard that second request.
                            if (_isStopFlag == true || round != _pollingRound) return;
                            status = PayYesOrderDetailSever.GetInstance(_orderToken).StatusCode;
                            if (_isStopFlag == true || round != _pollingRound) return;
                        }
                        //关闭线程销毁资源
                        if (status == "支付超时")
                        {
                            // The order-failed toast is set only when both queries report "支付超时".
                            // Stopping the background work then ends the loop on its next pass.
                            CurrentModeType = ToastType.OrderFailedFeedBack;
                            DestroyTimerResource();
                        }

                        //支付成功
                        if (status == "200" && PayYesOrderDetailSever.OrderInformation != null)
                        {
                            // Success requires both status "200" and a non-null OrderInformation.
                            // A "200" without order details keeps polling.
                            if (AidedBase.LogProt != null)
                            {
                                AidedBase.LogProt.Info($"支付成功 订单号：{PayYesOrderDetailSever.OrderInformation?.CustomOid}");
                            }

                            //采集支付成功
                            GAHelpers.GAPaymentSuccessful();
                            GAHelpers.GAPayGoodsInfo(AidedBase.HttpComboGA);
                            // PlatformType 1 maps to the Alipay success label; every other value
                            // maps to the WeChat label.
                            int orderType = PayYesOrderDetailSever.OrderInformation?.PlatformType == 1 ? 1 : 2;
                            string alipayOrWechatPaySucess = orderType == 1 ? "支付宝付款成功" : "微信付款成功";
                            GAHelpers.GAPaymentMethodOfSuc(alipayOrWechatPaySucess);
                            GAHelpers.GAPaySucTime(_payStartTime);
                            // Stopping the background work before switching to the UI thread makes
                            // this loop return after its next sleep, so the success dialog is
                            // shown only once.
                            DestroyTimerResource();
                            //关闭支付窗口并显示订单信息
                            Application.Current.Dispatcher.Invoke(() =>
                            {
                                // Close and the new dialog must run on the UI thread, because this
                                // code runs on a pool thread.
                                _thisWin?.Close();
                                TSChinesePurchaseBaseHelper.ShowPayOrderInformationDialog(PayYesOrderDetailSever.OrderInformation);
                            });
                        }
                    }
                });



            }
            catch (Exception e)
            {
                if (AidedBase.LogProt != null)
                    AidedBase.LogProt.Info($"轮询线程PollingOrderInformation发生异常{e.Message}");
            }
        }

        /// <summary>
        /// 销毁子线程资源
        /// </summary>
        public void DestroyTimerResource()
        {
            try
            {
                if (AidedBase.LogProt != null)
                    AidedBase.LogProt.Info($"DestroyTimerResource方法");
                // Every background loop and timer handler checks this flag. A later
                // PollingOrderInformation call sets it back to false for the new round.
                _isStopFlag = true;
                // Null-conditional calls allow this to run before the timer or stopwatch exist,
                // for example when the window is closed very early.
                _flushQRCodeTimer?.Stop();
                _timeoutWatcher?.Stop();
            }
            catch (Exception e)
            {
                AidedBase.LogProt?.Error($"销毁子线程资源", e);
            }
        }


        /// <summary>
        ///     <para>动态生成支付方式文本</para>
        /// </summary>
        public void GetPaymentMethodsText(List<PaymentMethod> payment)
        {
            // An empty list returns before any flag is set, leaving the default text from the
            // constructor.
            if (payment.Count() < 1) return;
            bool isZfb = false;
            bool isWx = false;
            foreach (PaymentMethod p in payment)
            {
                if (p.Type == 2) isZfb = true;
                if (p.Type == 1) isWx = true;
            }
            // Only-Alipay and only-WeChat each get their own prompt resource. When both types are
            // present, the constructor's default text is kept.
            if (isZfb == true && isWx == false) PaymentMethodsText = Application.Current.TryFindResource("TS_PayPromptText2").ToString();
            if (isZfb == false && isWx == true) PaymentMethodsText = Application.Current.TryFindResource("TS_PayPromptText3").ToString();
        }




        #endregion


    }
}
