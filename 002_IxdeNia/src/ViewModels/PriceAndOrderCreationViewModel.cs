/*
 * Runs the combo purchase window. It loads combos in the background and shows them three to a
 * page, sliding between pages with a margin animation. It checks the phone, verification code and
 * discount code, requests an SMS code with a 60-second countdown, and submits the order. The
 * constructor restores the last submitted phone and discount code from AidedBase and then starts
 * InitProduct, whose task fills GetProductCombos and ProductPageNum and sets _maxPage and
 * _productListLenght, which the paging methods depend on. SubmitBuyInformation only passes its
 * checks after the FetchVerifyCode command has been used at least once, because that command sets
 * AidedBase.IsClickVerifyCode. DestroyResource stops the countdown timer; it runs on close, after
 * a successful order and after a failed code request.
 */
using System;
using System.Linq;
using System.Windows;
using IxdeNia.Helpers;
using IxdeNia.Helpers.Context;
using IxdeNia.Models;
using TS.Base;
using System.Windows.Controls;
using System.Threading;
using System.Timers;
using System.Threading.Tasks;
using System.Runtime.CompilerServices;
using System.Windows.Input;
using System.Text.RegularExpressions;
using IxdeNia.Services;
using IxdeNia.Views;
using IxdeNia.Helpers.Context.Help;

namespace IxdeNia.ViewModels
{
    /// <summary>
    /// PriceAndOrderCreationViewModel:组合/产品详情和下单购买的viewodel
    /// 类说明：数据、命令参数初始化和发起下单申请
    /// </summary>
    public class PriceAndOrderCreationViewModel : ContextBase
    {
        /// <summary>
        /// 定时器初始化
        /// </summary>
        private System.Timers.Timer _timer;

        /// <summary>
        /// 取消后台查询的线程
        /// </summary>
        private CancellationTokenSource _cancellationTokenSource;

        /// <summary>
        /// 产品切换首次换页刷新动画标志
        /// 换页动画：1.先向左移动在向右移动
        /// 首次换页仅让其向右移动
        /// true为首次
        /// </summary>
        private bool _isFristPage;

        /// <summary>
        /// 产品切换界面切换时动画标志。
        /// 点击页码需要进行动画处理。
        /// true为执行动画
        /// </summary>
        private bool _isSelectedPage;

        /// <summary>
        /// 产品套餐切换的动画像素值
        /// </summary>
        private readonly int _marginNumber;

        /// <summary>
        /// 获取产品套餐的数据数量
        /// </summary>
        private int _productListLenght;

        /// <summary>
        /// 获取到购买套餐列表页数总共可以有多少页
        /// 每一页最多放置3个套餐
        /// </summary>
        private int _maxPage;

        /// <summary>
        /// 按钮切换页码时记录当前页码
        /// 用来进行页码切换动画界面移动像素判断
        /// </summary>
        private int _currentPage;

        /// <summary>
        /// 购买下单时判断用户是否同意用户隐私条款
        /// </summary>
        private bool _isAcceptTerms;

        /// <summary>
        /// 当前choose中的类型是否为折扣码
        /// false是为折扣码
        /// true为返利兑换码
        /// </summary>
        private bool _isComboCheckedType;

        /// <summary>
        /// toast界面状态
        /// </summary>
        private ToastType _currentModeType;

        /// <summary>
        /// 手机号验证失败时的报错。如:不得超过11个数
        /// </summary>
        private string _phoneErrorMes;

        /// <summary>
        /// 手机号验证成功。非空或者符合手机号格式的validate规则
        /// </summary>
        private bool _isPhoneTrue;

        /// <summary>
        /// 验证码的状态
        /// </summary>
        private bool _isVerifyCodeSuccess;

        /// <summary>
        /// 验证码按钮的可点击状态
        /// </summary>
        private bool _isVerifyCodeBtn;

        /// <summary>
        /// 显示验证码的间隔时间的显示
        /// 计时器
        /// </summary>
        private int _isVerifyCodeTime;

        /// <summary>
        /// 点击验证码显示验证码的错误原因
        /// </summary>
        private string _verifyCodeErrorMes;

        /// <summary>
        /// 是否弹出了开始输入返利码的界面按钮
        /// 初始化时是为false，而以此为判断依据的输入框文字是需要为true的。
        /// </summary>
        private bool _isRebateCode;

        /// <summary>
        /// 提交产品套餐和信息失败时的后台返回报错
        /// </summary>
        private string _submitErrorMes;

        /// <summary>
        /// 开始购买时用户提交信息产品套餐时某一项判断失败。如验证码是否正确
        /// 监测是否有没通过validate规则项
        /// true为没有通过
        /// </summary>
        private bool _isSubmitError;

        /// <summary>
        /// 折扣码没有通过validate规则项
        /// 只在通过后台验证即接口之前使用
        /// </summary>
        private bool _isDiscountCodeError;

        /// <summary>
        /// 当提交购买信息按下Btn之后不可再进行点击，发送http请求。
        /// 防止数据冗余。
        /// 避免后续返回信息处理麻烦
        /// 避免前台显示效果冗余
        /// true为可使用
        /// </summary>
        private bool _isSubmitIoc;

        /// <summary>
        /// 购买框是否显示遮罩层
        /// true为显示
        /// </summary>
        private bool _isWinMaskShow;

        /// <summary>
        /// 当前margin的厚度
        /// </summary>
        private Thickness _currentMargin;

        /// <summary>
        /// 当前记录第N套餐
        /// </summary>
        private int _currentListPage;

        /// <summary>
        /// 页码按钮可点击状态切换
        /// 以防止重复刷新导致数据冗余
        /// true为可点击状态。即按钮动画执行完成
        /// </summary>
        private bool _listPageBtnIsEnabled;

        /// <summary>
        /// 左翻页butto切换状态显示
        /// </summary>
        private bool _isLeftSwitch;

        /// <summary>
        /// 右翻页butto切换状态显示
        /// </summary>
        private bool _isRightSwitch;

        /// <summary>
        /// 验证码button点击后进行上个判断是否可以点击
        /// 用来防止开启线程导致连续点击弹窗
        /// true为可使用
        /// </summary>
        private bool _isEnabledVerifyCode;

        /// <summary>
        /// 产品数据加载完成后提交按钮是否可以使用
        /// true为可使用
        /// </summary>
        private bool _isEnabledSubmitBtn;

        /// <summary>
        /// 提交订单的可点击状态属性。
        /// 防止用户误操作进行重复请求double消耗。
        /// true为可用
        /// </summary>
        private bool _isSubmitBtnIsEnabled;

        /// <summary>
        /// 记录产品可改变套餐长度（分页界面）
        /// </summary>
        private ThreadSafeCollection<int> _productPageNum;

        /// <summary>
        /// 从后台获取下来的产品套餐数据文件
        /// </summary>
        private ThreadSafeCollection<Combo> _getProductCombos;

        /// <summary>
        /// 当前打开窗口是否只有一个页码
        /// 如果只有一个页码则没必要显示列表切换按钮
        /// true时为只有一个页码
        /// </summary>
        private bool _isProductCombosDefault;

        /// <summary>
        /// 购买输入的手机号
        /// </summary>
        private string _userPhoneStr;

        /// <summary>
        /// 发送验证码之后用户输入的6位数验证码
        /// </summary>
        private string _phoneVerifyCode;

        /// <summary>
        /// 折扣码输入框内的折扣码
        /// </summary>
        private string _discountCode;

        /// <summary>
        /// 产品详情和下单页面头部界面的高度。
        /// </summary>
        public double _titleHeight { get => TSResourceResetHelper.TitleHeight; }

        /// <summary>
        /// 下单产品套餐界面圆角弧度
        /// </summary>
        public int OrderCornerRadius { get { return 5; } }

        /// <summary>
        /// 产品详情和下单页面头部界面的圆角幅度。
        /// 控制器什么方向什么角度不显示。
        /// </summary>
        public CornerRadius ImageCornerRadius { get => new CornerRadius(TSResourceResetHelper.WinCornerRadius.TopLeft, 0, 0, TSResourceResetHelper.WinCornerRadius.BottomRight); }

        /// <summary>
        /// Mask层的圆角幅度。
        /// </summary>
        public CornerRadius MaskCornerRadius { get => TSResourceResetHelper.WinCornerRadius; }

        /// <summary>
        /// 是否显示测试环境
        /// 
        /// </summary>
        public bool IsTestShowText
        {
            get
            {
                // Reads AidedBase.ApiIsTest on every get; nothing in this class raises a change
                // notification for it.
                return AidedBase.ApiIsTest;
            }
        }

        /// <summary>
        /// 判断顶上的主Image是否为空
        /// </summary>
        public bool ImageControl
        {
            get
            {
                // Any non-null banner gives true; only a null
                // TSResourceResetHelper.OrderPriceWinBanner hides the top image.
                if (TSResourceResetHelper.OrderPriceWinBanner == null) 
                {
                    return false;
                }
                return true;
            }
        }

        /// <summary>
        /// 购买产品时判断用户是否同意用户隐私条款
        /// true是为同意
        /// </summary>
        public bool IsAcceptTerms
        {
            get { return _isAcceptTerms; }
            set
            {
                // Every change is reported to GA before it is stored, true as a privacy selection
                // and false as a deselection. SubmitBuyInformation also sets this to true after
                // the terms dialog, so that acceptance is reported too.
                if (value)
                {
                    //GA数据收集：点击“Terms & User Agreement”本地链接
                    IxdeNia.Helpers.Context.GAHelpers.GASelectPrivacy();
                }
                else 
                {
                    //GA数据收集：取消“Terms & User Agreement ”
                    IxdeNia.Helpers.Context.GAHelpers.GADeselectPrivacy();
                }
                _isAcceptTerms = value;
                OnPropertyChanged("IsAcceptTerms");
            }
        }

        /// <summary>
        /// 当前choose中的类型是否为折扣码。
        /// false是为折扣码，true为返利兑换码。
        /// </summary>
        public bool IsComboCheckedType
        {
            get { return _isComboCheckedType; }
            set
            {
                _isComboCheckedType = value;
                OnPropertyChanged("IsComboCheckedType");
            }
        }

        /// <summary>
        /// toast界面状态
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
                OnPropertyChanged("CurrentModeType");
            }
        }

        /// <summary>
        /// 手机号验证时出错显示出错原因
        /// </summary>
        public string PhoneErrorMes
        {
            get { return _phoneErrorMes; }
            set 
            {
               _phoneErrorMes = value;
               OnPropertyChanged("PhoneErrorMes");
            }
        }

        /// <summary>
        /// 手机号验证成功。非空或者符合手机号格式的validate规则
        /// 发送验证码的前置条件
        /// true为可发送验证码
        /// </summary>
        public bool IsPhoneTrue
        {
            get { return _isPhoneTrue; }
            set
            {
                _isPhoneTrue = value;
                OnPropertyChanged("IsPhoneTrue");
            }
        }

        /// <summary>
        /// 验证码的状态
        /// </summary>
        public bool IsVerifyCodeSuccess
        {
            get { return _isVerifyCodeSuccess; }
            set
            {
                _isVerifyCodeSuccess = value;
                OnPropertyChanged("IsVerifyCodeSuccess");
            }
        }

        /// <summary>
        /// 验证码按钮的可点击状态
        /// </summary>
        public bool IsVerifyCodeBtn
        {
            get { return _isVerifyCodeBtn; }
            set
            {
                _isVerifyCodeBtn = value;
                OnPropertyChanged("IsVerifyCodeBtn");
            }
        }

        /// <summary>
        /// 显示验证码的间隔时间的显示
        /// 计时器
        /// </summary>
        public int IsVerifyCodeTime
        {
            get { return _isVerifyCodeTime; }
            set
            {
                // Set to 60 by FetchPhoneVerifyCode and lowered once a second by TimeElapsed,
                // which runs on the timer thread.
                _isVerifyCodeTime = value;
                OnPropertyChanged("IsVerifyCodeTime");
            }
        }

        /// <summary>
        /// 点击验证码显示验证码的错误原因
        /// </summary>
        public string VerifyCodeErrorMes
        {
            get { return _verifyCodeErrorMes; }
            set
            {
                _verifyCodeErrorMes = value;
                OnPropertyChanged("VerifyCodeErrorMes");
            }
        }

        /// <summary>
        /// 与折扣码（IsComboCheckedType属性）属性判定为反值真假性
        /// 是否弹出了开始输入返利码的界面按钮
        /// 初始化时是为false，而以此为判断依据的输入框文字是需要为true的。
        /// </summary>
        public bool IsRebateCode
        {
            get { return _isRebateCode; }
            set 
            {
                // The constructor starts this as true whenever a restored discount code is
                // non-empty, so a returning user sees the code box already open.
                _isRebateCode = value;
                OnPropertyChanged("IsRebateCode");
            }
        }

        /// <summary>
        /// 提交产品套餐和信息失败时的后台返回报错
        /// </summary>
        public string SubmitErrorMes
        {
            get { return _submitErrorMes; }
            set 
            {
                _submitErrorMes = value;
                OnPropertyChanged("SubmitErrorMes");
            }
        }


        /// <summary>
        /// 开始购买时用户提交信息产品套餐时某一项判断失败。如验证码是否正确
        /// 监测是否有没通过validate规则项
        /// 复合提交购买之前使用
        /// true为没有通过
        /// </summary>
        public bool IsSubmitError
        {
            get { return _isSubmitError; }
            set 
            {
                _isSubmitError = value;
                OnPropertyChanged("IsSubmitError");
            }
        }

        /// <summary>
        /// 折扣码没有通过validate规则项
        /// 只在通过后台验证即接口之前使用
        /// 复合提交购买之后使用
        /// true为没有通过
        /// </summary>
        public bool IsDiscountCodeError
        {
            get { return _isDiscountCodeError; }
            set
            {
                _isDiscountCodeError = value;
                OnPropertyChanged("IsDiscountCodeError");
            }
        }

        /// <summary>
        /// 当提交购买信息按下Btn之后不可再进行点击，发送http请求。
        /// 防止数据冗余。
        /// 避免后续返回信息处理麻烦
        /// 避免前台显示效果冗余
        /// true为可使用
        /// </summary>
        public bool IsSubmitIoc
        {
            get { return _isSubmitIoc; }
            set
            {
                _isSubmitIoc = value;
                OnPropertyChanged("IsSubmitIoc");
            }
        }

        /// <summary>
        /// 当购买信息的时候没有勾选验证用户隐私政策的时候会显示遮罩层。提示用户去勾选
        /// true为显示
        /// </summary>
        public bool IsWinMaskShow
        {
            get { return _isWinMaskShow; }
            set
            {
                _isWinMaskShow = value;
                OnPropertyChanged("IsWinMaskShow");
            }
        }

        /// <summary>
        /// 当前margin的厚度
        /// </summary>
        public Thickness CurrentMargin 
        {
            get { return _currentMargin; }
            set
            {
                // Set step by step by LeftPageChoose and RightPageChoose, which only ever change
                // the Left part of the thickness.
                _currentMargin = value;
                OnPropertyChanged("CurrentMargin");
            }
        }

        /// <summary>
        /// 当前记录第N套餐
        /// </summary>
        public int CurrentListPage
        {
            get { return _currentListPage; }
            set 
            {
                // Zero-based. Page 1 is 0, and the slide methods set it to targetPage - 1 once the
                // animation has finished.
                _currentListPage = value;
                OnPropertyChanged("CurrentListPage");
            }
        }

        /// <summary>
        /// 页码按钮可点击状态切换
        /// 以防止重复刷新导致数据冗余
        /// true为可点击状态。即按钮动画执行完成
        /// </summary>
        public bool ListPageBtnIsEnabled
        {
            get { return _listPageBtnIsEnabled; }
            set 
            {
                _listPageBtnIsEnabled = value; 
                OnPropertyChanged("ListPageBtnIsEnabled");
            }
        }

        /// <summary>
        /// 左翻页butto切换状态显示
        /// </summary>
        public bool IsLeftSwitch
        {
            get { return _isLeftSwitch; }
            set 
            {
                _isLeftSwitch = value;
                OnPropertyChanged("IsLeftSwitch");
            }
        }

        /// <summary>
        /// 右翻页butto切换状态显示
        /// </summary>
        public bool IsRightSwitch
        {
            get { return _isRightSwitch; }
            set
            {
                _isRightSwitch = value;
                OnPropertyChanged("IsRightSwitch");
            }
        }


        /// <summary>
        /// 验证码button点击后进行上个判断是否可以点击
        /// 用来防止开启线程导致连续点击弹窗
        /// true为可使用
        /// </summary>
        public bool IsEnabledVerifyCode
        {
            get { return _isEnabledVerifyCode; }
            set 
            {
                _isEnabledVerifyCode = value;
                OnPropertyChanged("IsEnabledVerifyCode");
            }
        }

        /// <summary>
        /// 产品数据加载完成后提交按钮是否可以使用
        /// true为可使用
        /// </summary>
        public bool IsEnabledSubmitBtn
        {
            get { return _isEnabledSubmitBtn; }
            set
            {
                _isEnabledSubmitBtn = value;
                OnPropertyChanged("IsEnabledSubmitBtn");
            }
        }

        /// <summary>
        /// 提交订单的可点击状态属性。
        /// 防止用户误操作进行重复请求double消耗。
        /// true为可用
        /// </summary>
        public bool IsSubmitBtnIsEnabled
        {
            get { return _isSubmitBtnIsEnabled; }
            set
            {
                _isSubmitBtnIsEnabled = value;
                OnPropertyChanged("IsSubmitBtnIsEnabled");
            }
        }

        /// <summary>
        /// 记录产品可改变套餐长度（分页界面） 
        /// </summary>
        public ThreadSafeCollection<int> ProductPageNum
        {
            get { return _productPageNum; }
            set 
            {
                // Replacing the collection raises a change notification; InitProduct instead
                // appends to the existing collection.
                _productPageNum = value;
                OnPropertyChanged("ProductPageNum");
            }
        }

        /// <summary>
        /// 从后台获取下来的产品套餐数据文件
        /// </summary>
        public ThreadSafeCollection<Combo> GetProductCombos
        {
            get { return _getProductCombos; }
            set
            {
                _getProductCombos = value;
                OnPropertyChanged("GetProductCombos");
            }
        }

        /// <summary>
        /// 当前打开窗口是否只有一个页码
        /// 如果只有一个页码则没必要显示列表切换按钮
        /// true时为只有一个页码
        /// </summary>
        public bool IsProductCombosDefault
        {
            get { return _isProductCombosDefault; }
            set 
            {
                _isProductCombosDefault = value; 
                OnPropertyChanged("IsProductCombosDefault");
            }
        }

        /// <summary>
        /// 购买输入的手机号
        /// </summary>
        public string UserPhoneStr 
        {
            get { return _userPhoneStr; }
            set 
            {
                // Every assigned value is trimmed, so the stored phone never has outer spaces;
                // assigning null would throw on Trim.
                _userPhoneStr = value.Trim();
                OnPropertyChanged("UserPhoneStr");
            }
        }

        /// <summary>
        /// 发送验证码之后用户输入的6位数验证码
        /// </summary>
        public string PhoneVerifyCode
        {
            get { return _phoneVerifyCode; }
            set 
            {
                // Trimmed like the phone, so IsVerifyCodeRules never sees leading or trailing
                // spaces.
                _phoneVerifyCode = value.Trim();
                OnPropertyChanged("PhoneVerifyCode");
            }
        }

        /// <summary>
        /// 折扣码输入框内的折扣码
        /// </summary>
        public string DiscountCode
        {
            get { return _discountCode; }
            set 
            {
                // Trimming here means IsDiscountCodeRules and the order request both receive the
                // code without outer spaces.
                _discountCode = value.Trim();
                OnPropertyChanged("DiscountCode");
            }
        }

        /// <summary>
        /// 构造函数：数据、命令参数初始化并从后台获取产品套餐
        /// </summary>
        public PriceAndOrderCreationViewModel()
        {
            _productPageNum = new ThreadSafeCollection<int>();
            _getProductCombos = new ThreadSafeCollection<Combo>();
            //每个套餐占用的宽度（像素），换页时按套餐数移动
            _marginNumber = 270;
            _currentPage = 1;
            // Terms acceptance and the code type start from the values held in AidedBase instead
            // of fixed defaults.
            _isAcceptTerms = AidedBase.AcceptTerms;
            _isComboCheckedType = AidedBase.ComboIsCheckedType;
            // The validity flags start as true so that no error text shows before the user has
            // typed anything. _isSelectedPage stays false until InitProduct sets it.
            _isPhoneTrue = true;
            _isVerifyCodeSuccess = true;
            _listPageBtnIsEnabled = true;
            _isEnabledVerifyCode = true;
            _isSubmitBtnIsEnabled = true;
            //恢复上次提交的手机号和折扣码
            _userPhoneStr = AidedBase.OldPhone ?? "";
            _discountCode = AidedBase.OldDiscount ?? "";
            //恢复了折扣码时显示折扣码输入框
            _isRebateCode = _discountCode != "";
            // These start as empty strings so that the validators and the order request get text
            // rather than null before any input.
            _phoneVerifyCode = "";
            _phoneErrorMes = "";
            _verifyCodeErrorMes = "";
            _submitErrorMes = "";
            // The background load starts last, after every field it touches has been initialised.
            InitProduct();
        }

        #region(命令)
        /// <summary>
        /// 产品详情和下单页面的关闭按钮
        /// </summary>
        public RelayCommand<Window> WinClose 
        {
            get
            {
                return new RelayCommand<Window>((window) =>
                {
                    AidedBase.LogProt?.Info("点击关闭产品详情和下单窗口", new object[0]);
                    //退出下单界面取消异步线程
                    _cancellationTokenSource?.Cancel();
                    // Stops the verification countdown timer so that it no longer ticks against
                    // this view model once the window is gone.
                    DestroyResource();
                    //GA数据收集：点击“关闭”按钮
                    GAHelpers.GACloseBuyDialog("click");
                    //关闭当前窗口即组合/产品详情和下单购买（详情框）。
                    window.Close();
                });
            }
        }

        /// <summary>
        /// 产品详情和下单页面点击Rebata code的链接可以弹出下面的界面
        /// </summary>
        public RelayCommand ShowRebateCode 
        {
            get
            {
                return new RelayCommand(() => 
                {
                    AidedBase.LogProt?.Info("点击显示折扣码", new object[0]);

                    //GA数据收集：点击“Use Rebate Code”文本链接
                    GAHelpers.GADiscountCodeClicks();

                    // Only opens the rebate code input; IsComboCheckedType is not changed here.
                    IsRebateCode = true;
                });
            }
        }

        /// <summary>
        /// 左按钮方向
        /// </summary>
        public RelayCommand OrderPageChooseLeft
        {
            get
            {
                return new RelayCommand(() =>
                {
                    AidedBase.LogProt?.Info("点击向左列表切换动画", new object[0]);

                    //GA数据收集：点击“其他套餐界面的向左滚动按钮”
                    GAHelpers.GAScrollLeftClicks();

                    // Page 1 has nothing to its left, so only the arrow states are reset and no
                    // animation starts.
                    if (_currentPage == 1)
                    {
                        IsLeftSwitch = false;
                        IsRightSwitch = true;
                        return;
                    }

                    // OrderPageChoose ignores calls while _isSelectedPage is false. LeftPageChoose
                    // only starts its animation task and returns, so the flag is false only while
                    // that task is being started.
                    _isSelectedPage = false;
                    LeftPageChoose(_currentPage - 1);
                    _isSelectedPage = true;
                });
            }
        }

        /// <summary>
        /// 右按钮方向
        /// </summary>
        public RelayCommand OrderPageChooseRight
        {
            get
            {
                return new RelayCommand(() => 
                {
                    AidedBase.LogProt?.Info("点击向右列表切换动画", new object[0]);

                    //GA数据收集：点击“其他套餐界面的向右滚动按钮”
                    GAHelpers.GAScrollRightClicks();

                    // When the last page is already showing, the arrows are reset instead of
                    // animating.
                    if (_currentPage == _maxPage)
                    {
                        IsLeftSwitch = true;
                        IsRightSwitch = false;
                        return;
                    }

                    // Same guard as the left arrow: the flag is false only while RightPageChoose
                    // starts its task.
                    _isSelectedPage = false;
                    RightPageChoose(_currentPage + 1);
                    _isSelectedPage = true;
                });
            }
        }

        /// <summary>
        /// 点击列表Page来进行的动画切换  
        /// </summary>
        public RelayCommand<int> OrderPageChoose
        {
            get
            {
                return new RelayCommand<int>((page) =>
                {
                    AidedBase.LogProt?.Info("点击列表界面切换动画", new object[0]);

                    // Page numbers are 1-based. Zero or negative pages are ignored, and so are
                    // calls made while an arrow command is starting its slide.
                    if (page <= 0 || !_isSelectedPage)
                    {
                        return;
                    }

                    // The first call after each InitProduct is not reported to GA as a dot click;
                    // every later call is.
                    if (!_isFristPage)
                    {
                        //GA数据收集：点击“其他套餐界面的小黄点”
                        GAHelpers.GAScrollDotsClicks();
                    }
                    _isFristPage = false;

                    //当点击右方那么向右移动
                    if (page > _currentPage && page <= _maxPage)
                    {
                        // A target beyond _maxPage is ignored. A target equal to _currentPage
                        // matches neither branch, so nothing moves.
                        RightPageChoose(page);
                    }
                    //当点击左方那么向左移动
                    if (page < _currentPage) 
                    {
                        LeftPageChoose(page);
                    }
                });
            }
        }

        /// <summary>
        /// 刷新产品列表（从服务器获取全部的产品数据进行展示）
        /// </summary>
        public RelayCommand RefreshProductMes
        {
            get
            {
                return new RelayCommand(() => 
                {
                    AidedBase.LogProt?.Info("刷新产品列表", new object[0]);

                    // Runs the same background load as the constructor, with a new
                    // CancellationTokenSource.
                    InitProduct();
                });
            }
        }

        /// <summary>
        /// 网络出错时点击BUG文字进入工单页面
        /// </summary>
        public RelayCommand NetworkerrorProductGoToBug
        {
            get
            {
                return new RelayCommand(() =>
                {
                    //GA数据收集：点击“BUG”文本链接
                    GAHelpers.GAWebSiteUrlClicksFromToast();

                    AidedBase.LogProt?.Info("源toStore中的BUG文字点击进入工单页面", new object[0]);

                    TSChinesePurchaseInitHelper.JumpWebBuy();
                });
            }
        }

        /// <summary>
        /// 点击手机号码输入框获取焦点
        /// </summary>
        public RelayCommand<TextBox> MouseLeftBut
        {
            get
            {
                return new RelayCommand<TextBox>((textBox) => 
                {
                    // Clearing keyboard focus first makes whichever element held it give it up
                    // before the text box takes focus.
                    Keyboard.ClearFocus();
                    textBox.Focus();
                });
            }
        }

        /// <summary>
        /// 当手机号输入框失去焦点的时候进行验证
        /// </summary>
        public RelayCommand PhoneBoxLostFocus
        {
            get
            {
                return new RelayCommand(() => 
                {
                    // The empty check is on, so leaving the box empty shows the empty-phone
                    // message rather than the format message.
                    ISPhoneVerifyRules(UserPhoneStr);
                });
            }
        }

        /// <summary>
        ///  当验证码输入框失去焦点的时候进行验证
        /// </summary>
        public RelayCommand VerifyCodeBoxLostFocus
        {
            get
            {
                return new RelayCommand(() =>
                {
                    // The empty check is on here too, so leaving the box empty sets the code error
                    // and marks the code as failed.
                    IsVerifyCodeRules(PhoneVerifyCode);
                });
            }
        }

        /// <summary>
        /// 因为折扣码验证失败不能提交成功进行反馈，但是用户提交订单之后需要防止表单重提进行错误信息变更提醒。 
        /// 所以存此处隐藏折扣码提示文字。
        /// </summary>
        public RelayCommand DiscountCodeBoxGotFocus 
        {
            get
            {
                return new RelayCommand(() => 
                {
                    // Only hides the submit error banner. IsDiscountCodeError keeps its value
                    // until IsDiscountCodeRules runs again.
                    IsSubmitError = false;
                });
            }
        }

        /// <summary>
        /// 当折扣码输入框失去焦点的时候进行验证
        /// </summary>
        public RelayCommand DiscountCodeBoxLostFocus
        {
            get
            {
                return new RelayCommand(() =>
                {
                    // Applies the same pattern as submission, so a bad code is flagged before the
                    // order is sent.
                    IsDiscountCodeRules(DiscountCode);
                });
            }
        }

        /// <summary>
        /// 发送验证码
        /// </summary>
        public RelayCommand FetchVerifyCode 
        {
            get
            {
                return new RelayCommand(() => 
                {
                    AidedBase.LogProt?.Info("发送验证码", new object[0]);

                    //当使用者点击用户获取验证码时这个值为true
                    AidedBase.IsClickVerifyCode = true;

                    // The click flag is set before any validation, so SubmitVerifyCodeRules counts
                    // a code as requested even if this attempt fails the phone check.
                    FetchPhoneVerifyCode();
                });
            }
        }

        /// <summary>
        /// 提交下单
        /// </summary>
        public RelayCommand<Window> SubmitBuy
        {
            get
            {
                return new RelayCommand<Window>((window) =>
                {
                    AidedBase.LogProt?.Info("点击提交", new object[0]);
                    // SubmitBuyInformation guards against repeated clicks through
                    // IsSubmitBtnIsEnabled, so this command does no check of its own.
                    SubmitBuyInformation(window);
                });
            }
        }
        #endregion

        #region(btn和Command点击触发逻辑代码实现)

        /// <summary>
        /// 产品详情界面和infoCombo的初始化：从后台获取全部产品信息数据和每个产品的折扣信息
        /// 组合产品服务器请求:后台获取全部组合数据（http即PC的post请求）
        /// </summary>
        public  void InitProduct() 
        {
            try
            {              
                // _isFristPage marks the next OrderPageChoose call as the first after loading;
                // _isSelectedPage lets OrderPageChoose act at all.
                _isFristPage = true;
                _isSelectedPage = true;

                // Start time passed to GAGoodsDataLoadTime once combos are available, so the
                // reported time covers the fetch.
                System.DateTime time = DateTime.Now;

                //标志开始获取产品数据
                CurrentModeType = ToastType.Loading;
                // Each load creates a new source. WinClose and a successful order cancel the
                // latest one, and it is also passed as the task state so the body can check it.
                _cancellationTokenSource = new CancellationTokenSource();

                // StartNew gets the source as its state and its token. If the source is cancelled
                // before the task starts, the body never runs; inside the body it is checked once,
                // after the combos are read.
                System.Threading.Tasks.Task.Factory.StartNew((cancelTokenSource) =>
                {
                    //获取数据源 
                    var combos = ProductComboServer.GetInstance()._getCombos;
                    // An empty list switches the toast to Refresh and returns, leaving the lists,
                    // the page count and the submit button unchanged.
                    if (combos.Count <= 0)
                    {
                        //没有获取到数据时显示刷新界面
                        CurrentModeType = ToastType.Refresh;
                        return;
                    }

                    // The state object is the CancellationTokenSource passed to StartNew. A close
                    // after the fetch stops here, before any list is filled or GA is reported.
                    if (cancelTokenSource != null && ((CancellationTokenSource)cancelTokenSource).IsCancellationRequested) 
                    {
                        return;
                    }
                    GAHelpers.GAGoodsDataLoadTime(time);

                    try
                    {
                        //默认选中推荐的套餐
                        foreach (var combo in combos)
                        {
                            // Every combo with Recommend == 1 is pre-checked. SubmitBuyInformation
                            // later buys the first checked combo in list order.
                            if (combo.Recommend == 1)
                            {
                                combo.IsChecked = true;
                            }
                        }
                        // Ceiling division by three combos per page. With 7 combos, 7 % 3 = 1 > 0,
                        // so the result is 7 / 3 + 1 = 3 pages; 6 combos give exactly 2.
                        _maxPage = combos.Count % 3 > 0 ? combos.Count / 3 + 1 : combos.Count / 3;
                        // The right arrow is offered only when a second page exists.
                        IsRightSwitch = _maxPage > 1;
                        for (int i = 1; i <= _maxPage; i++)
                        {
                            // Appends one entry per page, 1 through _maxPage, for the page
                            // selector.
                            ProductPageNum.Add(i);
                        }                               
                    }
                    catch (System.Exception ex)
                    {
                        // An exception in the paging setup is only logged, so the combos below are
                        // still added and the toast is still cleared.
                        AidedBase.LogProt?.Error("获取套餐数据", ex);
                    }

                    IsProductCombosDefault = false;
                    // Added after paging is set up. _productListLenght is then read from this
                    // collection and drives every slide distance.
                    GetProductCombos.AddRange(combos);

                    //获取切换页数：当数据数量大于3的时候才可以使用该按钮
                    _productListLenght = GetProductCombos.Count;

                    //设置恢复状态
                    CurrentModeType = ToastType.None;
                    // Submit becomes usable only after the combos are in place.
                    IsEnabledSubmitBtn = true;
                }, _cancellationTokenSource, _cancellationTokenSource.Token);
            }
            catch (System.Exception ex)
            {
                AidedBase.LogProt?.Error("初始化产品数据", ex);      
            }
        }

        /// <summary>
        /// 当点击左方那么向左移动
        /// </summary>
        /// <param name="targetPage">要向左移动到的页码</param>
        public void LeftPageChoose(int targetPage) 
        {
            try
            {               
                // Turned off for the length of the slide and back on at the end of the task, so
                // page controls bound to it stay disabled until the move finishes.
                ListPageBtnIsEnabled = false;

                // The distance is a number of combos times 270 px. Leaving the last page moves
                // back by the leftover combos on it plus whole pages. With 7 combos and 3 pages,
                // going from 3 to 2 gives abs(2-3+1)*3 + abs(7-2*3) = 0 + 1 = 1 combo, or 270 px;
                // going from 3 to 1 gives 3 + 1 = 4 combos, or 1080 px. From any other page the
                // distance is abs(target-current)*3, so 2 to 1 is 810 px.
                var marginValue = Math.Abs((_maxPage == _currentPage ? (Math.Abs((targetPage - _currentPage + 1)) * 3) + Math.Abs(_productListLenght - (_maxPage - 1) * 3) : (targetPage - _currentPage) * 3) * _marginNumber);

                Task.Factory.StartNew(() =>
                {
                    // Eight steps of 30 ms each, about 240 ms in all. For 810 px each step moves
                    // 101.25 px and adds to Left, because going left shifts the strip right.
                    var step = marginValue / 8.0;
                    for (int i = 0; i < 8; i++)
                    {
                        Thread.Sleep(30);
                        // CurrentMargin is read and written on the UI thread through the
                        // dispatcher, one step per Invoke.
                        Application.Current.Dispatcher.Invoke(() =>
                        {
                            //界面显示上一页
                            CurrentMargin = new Thickness(CurrentMargin.Left + step, 0, 0, 0);
                        });
                    }

                    // _currentPage stays 1-based and changes only after the slide, because the
                    // next distance calculation reads it.
                    CurrentListPage = targetPage - 1;
                    _currentPage = targetPage;

                    // Only page 1 turns the left arrow off. The right arrow is turned back on
                    // because a page to the right now exists.
                    if (targetPage == 1)
                    {
                        IsLeftSwitch = false;
                        IsRightSwitch = true;
                    }
                    ListPageBtnIsEnabled = true;
                });
            }
            catch (System.Exception ex)
            {
                AidedBase.LogProt?.Error("向左点击", ex);
            }
        }


        /// <summary>
        /// 当点击右方那么向右移动
        /// </summary>
        /// <param name="targetPage">要向右移动到的页码</param>
        public void RightPageChoose(int targetPage) 
        {
            try
            {
                // Disabled during the slide, as in LeftPageChoose, and re-enabled at the end of
                // the task.
                ListPageBtnIsEnabled = false;

                // When the target is the partial last page, only its leftover combos slide in,
                // plus any whole pages skipped. With 7 combos, going from 1 to 3 gives 9 - 7 > 0,
                // so 7 - 2*3 + (3-1-1)*3 = 1 + 3 = 4 combos, or 1080 px; going from 2 to 3 gives 1
                // combo, or 270 px. Otherwise the distance is (target-current)*3, so 1 to 2 is 810
                // px. These values mirror LeftPageChoose, so a round trip returns to the same
                // margin.
                var marginValue = (targetPage * 3 - _productListLenght > 0 ? _productListLenght - (targetPage - 1) * 3 + (targetPage - _currentPage - 1) * 3 : (targetPage - _currentPage) * 3) * _marginNumber;

                Task.Factory.StartNew(() => 
                {
                    var step = marginValue / 8.0;
                    for (int i = 0; i < 8; i++)
                    {
                        Thread.Sleep(30);
                        Application.Current.Dispatcher.Invoke(() =>
                        {
                            // Subtracts from Left, moving the strip left by one step each time.
                            CurrentMargin = new Thickness(CurrentMargin.Left - step, 0, 0, 0);
                        });
                    }

                    // After any move to the right a page to the left exists, so the left arrow is
                    // turned on. The right arrow goes off only on reaching _maxPage.
                    IsLeftSwitch = true;
                    CurrentListPage = targetPage - 1;
                    _currentPage = targetPage;
                    if (targetPage == _maxPage) 
                    {
                        IsRightSwitch = false;
                    }                
                    ListPageBtnIsEnabled = true;
                });            
            }
            catch (System.Exception ex)
            {
                AidedBase.LogProt?.Error("向右点击", ex);
            }
        }


        /// <summary>
        /// 判断输入是否符合手机号规则和违和toast提醒
        /// </summary>
        /// <param name="phone">传递的手机号数据</param>
        /// <param name="isnull">当提交下单时判断isnull为false即跳出非空判断</param>
        public bool ISPhoneVerifyRules(string phone, bool isnull = true) 
        {
            // Accepts an optional leading 0, then a 9 and exactly nine more digits: 9123456789 and
            // 09123456789 pass, while 8123456789 and 91234567890 fail.
            var rules = new Regex(@"(^0?9\d{9}$)");

            //非空判断
            if (isnull && string.IsNullOrEmpty(phone))
            {
                // Only when isnull is true does an empty value get the empty-phone message. When
                // it is false, an empty value falls through, fails the pattern and gets the format
                // message.
                PhoneErrorMes = Application.Current.TryFindResource("WebCombo_UserPhoneText").ToString();
                IsPhoneTrue = false;
                return false;
            }

            //不能有非数字存在
            if (rules.IsMatch(RemovePhone86(phone)))
            {
                // Matching is done on the result of RemovePhone86, so 869123456789 and +86
                // 9123456789 both become 9123456789 and pass.
                IsPhoneTrue = true;
                return true;
            }

            PhoneErrorMes = Application.Current.TryFindResource("WebCombo_AvationPhoneText").ToString();
            IsPhoneTrue = false;
            return false;
        }

        /// <summary>
        /// 验证折扣码是否符合规范
        /// </summary>
        /// <param name="code">折扣码</param>
        public bool IsDiscountCodeRules(string code)
        {
            // Allows letters, digits, underscore, dot and hyphen, up to 16 characters. The empty
            // string matches, so leaving the code out counts as valid.
            var rules = new Regex(@"^[a-zA-Z0-9_.-]{0,16}$");

            if (rules.IsMatch(code))
            {
                // Passing clears both the submit banner and the discount flag, including a banner
                // set earlier by a server reply.
                IsSubmitError = false;
                IsDiscountCodeError = false;
                return true;
            }

            // Failing sets both flags, and SubmitBuyInformation then stops before sending the
            // order.
            SubmitErrorMes = Application.Current.TryFindResource("WebCombo_DiscountCodeText").ToString();
            IsSubmitError = true;
            IsDiscountCodeError = true;
            return false;
        }

        /// <summary>
        /// 验证码规则检查。非空验证默认为ture，不为null才为false。
        /// 非空验证防止点击下单时没有点击获取验证码中触发报错
        /// 兼容验证防止发送验证码按钮时还没有输入验证码进行错误事情
        /// </summary>
        /// <param name="isnull">是否进行非空判断</param>
        public bool IsVerifyCodeRules(string verifycode, bool isnull = true)
        {
            // Digits only, of any length; the pattern itself does not enforce six digits.
            var rules = new Regex(@"^\d+$");

            //非空判断
            if (isnull && string.IsNullOrEmpty(verifycode))
            {
                // When isnull is false, an empty code skips this branch but still fails the digit
                // pattern below, so the same message is set either way.
                VerifyCodeErrorMes = Application.Current.TryFindResource("WebCombo_VerifyCodeText").ToString();
                IsVerifyCodeSuccess = false;
                return false;
            }

            if (rules.IsMatch(verifycode))
            {
                IsVerifyCodeSuccess = true;
                return true;
            }

            // Logs the rejected input before the error is shown.
            AidedBase.LogProt?.Info("验证码开始对符合规则进行验证=" + verifycode);
            VerifyCodeErrorMes = Application.Current.TryFindResource("WebCombo_VerifyCodeText").ToString();
            IsVerifyCodeSuccess = false;
            return false;
        }

        /// <summary>
        /// 发送手机号验证码
        /// </summary>
        public void FetchPhoneVerifyCode() 
        {
            try
            {
                //当网络不畅通的时候进行提示
                if (CurrentModeType == ToastType.Networkerror)
                {
                    // A network error toast left by an earlier attempt is cleared before retrying.
                    CurrentModeType = ToastType.None;
                }

                // Clears any earlier code error before the new request.
                IsVerifyCodeSuccess = true;

                IxdeNia.Helpers.Context.GAHelpers.GAVerificationCodeClickCount();

                // Checks the phone with the empty check on. A bad phone is reported to GA as
                // TelIsnotLegitimate, and no timer or request is started.
                if (!ISPhoneVerifyRules(UserPhoneStr))
                {
                    //发送失败选项统计
                    IxdeNia.Helpers.Context.GAHelpers.GAReasonOfGetVerifCodeFailed(nameof(PhoneVerifyCodeServer.ProperEnum.TelIsnotLegitimate));
                    GAHelpers.GAGetVerificationCodeFailed();
                    IsPhoneTrue = false;
                    return;
                }

                // IsEnabledVerifyCode stays false until the request returns, which blocks repeated
                // sends. IsVerifyCodeBtn set to true marks the countdown as running.
                IsEnabledVerifyCode = false;
                IsVerifyCodeBtn = true;

                //初始化定时器
                _timer = new System.Timers.Timer();
                _timer.AutoReset = true;
                _timer.Interval = 1000;
                IsVerifyCodeTime = 60;
                _timer.Elapsed += TimeElapsed;
                _timer.Enabled = true;
                _timer.Start();

                // The request runs off the UI thread. Its outcome is read from the static fields
                // of PhoneVerifyCodeServer and applied through the dispatcher.
                Task.Run(() => 
                {
                    //发送获取验证码
                    if (PhoneVerifyCodeServer.GetInstance(RemovePhone86(UserPhoneStr))._getVerifyCodeSuccess) 
                    {
                        // On success the countdown keeps running; only the send control is
                        // re-enabled.
                        Application.Current.Dispatcher.Invoke(() => 
                        {
                            //发送获取验证码成功
                            GAHelpers.GAGetVerificationCodeSuc();
                            IsVerifyCodeSuccess = true;
                            IsEnabledVerifyCode = true;
                        });

                        return;
                    }

                    Application.Current.Dispatcher.Invoke(() => 
                    {
                        //发送失败选项统计                     
                        GAHelpers.GAGetVerificationCodeFailed();
                        // Any failure stops the countdown, and IsVerifyCodeBtn is set back to
                        // false below, so a new send can start at once.
                        DestroyResource();

                        // A 401 status is shown as a phone error rather than a code error, and
                        // IsVerifyCodeSuccess is left unchanged.
                        if (PhoneVerifyCodeServer._serverStatusCode == "401")
                        {
                            PhoneErrorMes = Application.Current.TryFindResource("WebCombo_SendVerifyCode").ToString();
                            IsPhoneTrue = false;
                            IsEnabledVerifyCode = true;
                            IsVerifyCodeBtn = false;
                            return;
                        }

                        if (PhoneVerifyCodeServer._serverStatusCode == "ConnectionError")
                        {
                            // ConnectionError switches to the network toast, which the next send
                            // or submit clears.
                            CurrentModeType = ToastType.Networkerror;
                            //引发网络请求重置，总次数累加统计
                            GAHelpers.GAHttpSecurityToastTimes();
                            IsPhoneTrue = false;
                            IsEnabledVerifyCode = true;
                            IsVerifyCodeBtn = false;
                            return;
                        }

                        if (PhoneVerifyCodeServer._serverStatusCode == "DoConnection")
                        {
                            VerifyCodeErrorMes = Application.Current.TryFindResource("BuyWebCombo_DataGetFailedText").ToString();
                        }
                        else if (PhoneVerifyCodeServer._serverStatusCode == "403")
                        {
                            VerifyCodeErrorMes = Application.Current.TryFindResource("WebCombo_VerifyCodeForbidden").ToString();
                        }
                        else if (PhoneVerifyCodeServer._serverStatusCode == "429")
                        {
                            VerifyCodeErrorMes = Application.Current.TryFindResource("WebCombo_VerifyCodeFrequently").ToString();
                        }
                        else if (PhoneVerifyCodeServer._serverStatusCode == "500")
                        {
                            VerifyCodeErrorMes = Application.Current.TryFindResource("WebCombo_VerifyCodeServerError").ToString();
                        }
                        else
                        {
                            // Any other status shows the server's message text unchanged.
                            VerifyCodeErrorMes = PhoneVerifyCodeServer._massage;
                        }

                        // Every branch that reaches this point marks the code as failed and
                        // restores the send control.
                        IsVerifyCodeSuccess = false;
                        IsEnabledVerifyCode = true;
                        IsVerifyCodeBtn = false;
                    });                                                      
                });
            }
            catch (System.Exception ex)
            {  
                // Only exceptions thrown before Task.Run starts are caught here; the task's own
                // work is not covered.
                AidedBase.LogProt?.Error(nameof(FetchPhoneVerifyCode), ex);
            }
        }

        /// <summary>
        /// 符合验证码点击次数的验证规则
        /// </summary>
        internal bool SubmitVerifyCodeRules()
        {            
            // Checks the code format first, then whether a code was ever requested. Both failures
            // are reported to GA as CodeIsIncorrect.
            if (!IsVerifyCodeRules(PhoneVerifyCode))
            {
                //提交失败上报原因统计
                GAHelpers.GAPaySubmitFailedReason(nameof(BuyProductcComboServer.ProperEnum.CodeIsIncorrect));
                return false;
            }

            // AidedBase.IsClickVerifyCode is static, so this check is not tied to this window's
            // instance.
            if (!AidedBase.IsClickVerifyCode)
            {
                //提交失败上报原因统计
                GAHelpers.GAPaySubmitFailedReason(nameof(BuyProductcComboServer.ProperEnum.CodeIsIncorrect));

                AidedBase.LogProt?.Info("走发送验证码");
                VerifyCodeErrorMes = Application.Current.TryFindResource("WebCombo_SendVerifyCode").ToString();

                IsVerifyCodeSuccess = false;
                return false;
            }
            return true;
        }

        /// <summary>
        /// 发送下单请求
        /// </summary>
        /// <param name="window">页面对象</param>
        public void SubmitBuyInformation(Window window)
        {
            try
            {
                // Guards against repeated submits. The flag is cleared below and set back on each
                // failure path, while on success the window closes.
                if (!IsSubmitBtnIsEnabled)
                {
                    return;
                }

                if (CurrentModeType == ToastType.Networkerror)
                {
                    CurrentModeType = ToastType.None;
                }

                IsSubmitBtnIsEnabled = false;
                // Clears the previous submit error so that only this attempt's results show.
                IsSubmitError = false;

                // The phone and code checks run into locals before the combined test, so all their
                // messages are set even when the discount check fails.
                var isPhoneTrue = true;
                if (!ISPhoneVerifyRules(UserPhoneStr))
                {
                    //提交失败原因统计：手机号判定
                    GAHelpers.GAPaySubmitFailedReason("TelIsIncorrect");
                    isPhoneTrue = false;
                }

                var isVerifyCodeTrue = SubmitVerifyCodeRules();

                // IsDiscountCodeRules runs first inside the condition. If any of the three checks
                // fails, submit is re-enabled and the method stops.
                if (!(IsDiscountCodeRules(DiscountCode) && isVerifyCodeTrue && isPhoneTrue))
                {
                    //提交失败统计
                    GAHelpers.GAPaySubmitFailed();
                    IsSubmitBtnIsEnabled = true;
                    return;
                }

                // When the terms are not accepted, the mask and a message dialog ask for them.
                // Declining restores the button, while accepting sets IsAcceptTerms, which also
                // reports the selection to GA.
                if (!IsAcceptTerms)
                {
                    IsWinMaskShow = true;
                    if (!TSChinesePurchaseBaseHelper.ShowMassageDialog(window, "WebCombo_AcceptTerms"))
                    {
                        IsWinMaskShow = false;
                        IsSubmitBtnIsEnabled = true;
                        return;
                    }
                    IsWinMaskShow = false;
                    IsAcceptTerms = true;
                }

                System.DateTime time = DateTime.Now;
                // The first checked combo in list order is the one that is bought.
                var combo = GetProductCombos.FirstOrDefault(c => c.IsChecked);

                // Builds AidedBase.HttpComboGA from this combo before GAPayButtonClicks reads it.
                ProdouctComboHttpData(combo);
                GAHelpers.GAPayButtonClicks(AidedBase.HttpComboGA);

                var phoneData = RemovePhone86(UserPhoneStr);
                // Stored before the request, so the next window's constructor restores these
                // values even if this order fails.
                AidedBase.OldDiscount = DiscountCode;
                AidedBase.OldPhone = UserPhoneStr;
                // IsSubmitIoc stays true while the request is outstanding and is set back to false
                // on each failure.
                IsSubmitIoc = true;

                Task.Run(() =>
                {
                    // The order request runs off the UI thread. Success and error details are read
                    // from the static fields of BuyProductcComboServer.
                    if (BuyProductcComboServer.GetInstance(combo, phoneData,
                    PhoneVerifyCode, DiscountCode, true)._isBuyComboSuccess)
                    {
                        Application.Current.Dispatcher.Invoke(() =>
                        {
                            //提交成功
                            GAHelpers.GAPaySubmitSuc();
                            //提交成功统计提交请求时间
                            GAHelpers.GAPaySubmitTime(time);
                            // Cancels any load still pending and stops the timer before closing,
                            // then opens the payment dialog with the server's shopping cart and
                            // the combo's payment methods.
                            _cancellationTokenSource?.Cancel();
                            DestroyResource();
                            window.Close();
                            //购买手机下单界面
                            TSChinesePurchaseBaseHelper.ShowProductComboPayDialog(BuyProductcComboServer._shoppingCart, combo.PaymentMethods);
                        });
                        return;
                    }

                    Application.Current.Dispatcher.Invoke(() =>
                    {
                        //购买请求发起失败
                        GAHelpers.GAPaySubmitFailed();

                        // A connection error shows the network toast and keeps the typed values in
                        // place for a retry.
                        if (BuyProductcComboServer._serverStatusCode == "ConnectionError")
                        {
                            CurrentModeType = ToastType.Networkerror;
                            //引发网络请求重置，总次数累加统计
                            GAHelpers.GAHttpSecurityToastTimes();
                            IsSubmitError = true;
                            IsSubmitBtnIsEnabled = true;
                            IsSubmitIoc = false;
                            return;
                        }

                        // Each status decides which field shows the error: 400 marks the
                        // verification code, 401 the phone, and the others the submit message.
                        if (BuyProductcComboServer._serverStatusCode == "400")
                        {
                            VerifyCodeErrorMes = Application.Current.TryFindResource("BuyWebCombo_ObjectErrText").ToString();
                            IsVerifyCodeSuccess = false;
                        }
                        else if (BuyProductcComboServer._serverStatusCode == "401")
                        {
                            PhoneErrorMes = Application.Current.TryFindResource("WebCombo_UserPhoneText").ToString();
                            IsPhoneTrue = false;
                        }
                        else if (BuyProductcComboServer._serverStatusCode == "422")
                        {
                            SubmitErrorMes = Application.Current.TryFindResource("WebCombo_DiscountCode").ToString();
                            IsSubmitError = true;
                        }
                        else if (BuyProductcComboServer._serverStatusCode == "900")
                        {
                            SubmitErrorMes = Application.Current.TryFindResource("WebCombo_AlreadyBuy").ToString();
                            IsSubmitError = true;
                        }
                        else if (BuyProductcComboServer._serverStatusCode == "DoConnection")
                        {
                            SubmitErrorMes = Application.Current.TryFindResource("BuyWebCombo_DataGetFailedText").ToString();
                            IsSubmitError = true;
                        }
                        else if (BuyProductcComboServer._serverStatusCode == "404")
                        {
                            SubmitErrorMes = Application.Current.TryFindResource("BuyWebCombo_ComboNotFoundText").ToString();
                            IsSubmitError = true;
                        }
                        else if (BuyProductcComboServer._serverStatusCode == "409")
                        {
                            SubmitErrorMes = Application.Current.TryFindResource("BuyWebCombo_OrderConflictText").ToString();
                            IsSubmitError = true;
                        }
                        else
                        {
                            // Statuses not listed above show the server's own message.
                            SubmitErrorMes = BuyProductcComboServer._massage;
                            IsSubmitError = true;
                        }

                        //设置按钮可用
                        IsSubmitBtnIsEnabled = true;
                        // Restored together with the submit button so that a new attempt can be
                        // made.
                        IsSubmitIoc = false;
                    });
                });
            }
            catch (System.Exception ex)
            {

                AidedBase.LogProt?.Error("下单购买", ex);
            }
        }

        /// <summary>
        /// 提交下单时记录当前选择的产品组合的GA数据
        /// </summary>
        /// <param name="combo">当前选择的产品组合</param>
        private void ProdouctComboHttpData(Combo combo) 
        {
            try
            {
                // Finds the 1-based position of the combo in GetProductCombos by Id, so the second
                // combo gives 2. If no Id matches, the loop ends with Count + 1.
                var position = 1;
                foreach (var item in GetProductCombos)
                {
                    if (item.Id == combo.Id)
                    {
                        break;
                    }
                    position++;
                }

                // Four slash-separated fields: position, Recommend, IsSupportRenewal and a code
                // label. The HttpComboGA setter splits them back into ComboGenius. The label is
                // Promotion Code when no discount code was typed, and Discount Code otherwise.
                AidedBase.HttpComboGA = $"{position}/{combo.Recommend}/{combo.IsSupportRenewal}/{( string.IsNullOrEmpty(DiscountCode)? "Promotion Code":"Discount Code")}";

            }
            catch (System.Exception ex)
            {
                AidedBase.LogProt?.Error("提交下单", ex);
            }
        }

        /// <summary>
        /// 资源清除
        /// </summary>
        public void DestroyResource() 
        {
            try
            {
                // Only stops the timer. The collections, flags and cancellation source are left
                // unchanged.
                AidedBase.LogProt?.Info("销毁产品详情界面控制器Control", new object[0]);

                //定时器清除
                _timer?.Stop();
                
            }
            catch (System.Exception ex)
            {
                AidedBase.LogProt?.Error("界面销毁", ex);
            }
        }
        #endregion

        #region(功能实现)
        /// <summary>
        /// 去除+86
        /// </summary>
        /// <param name="phone"></param>
        /// <returns></returns>
        internal string RemovePhone86(string phone) 
        {
            string data = "";
            // Substring(0, 2) throws on input shorter than two characters, and the catch then
            // returns the input unchanged, so an empty string or a single 9 comes back as it was.
            try
            {
                //去除86
                if (phone.Substring(0, 2) == "86")
                {
                    // Cuts off a leading 86, so 869123456789 becomes 9123456789.
                    data = phone.Substring(2, phone.Length - 2);
                    return data.Trim();
                }
                else
                data = phone.Replace("+86", "").Trim();
                // On this path every +86 has been removed and the ends trimmed, so +86 9123456789
                // becomes 9123456789.
                return data;
            }
            catch (System.Exception ex)
            {
                AidedBase.LogProt?.Error("去除手机国家前数值", ex);
                return phone;
            }
        }



        /// <summary>
        ///  验证码界面时间间隔显示
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TimeElapsed(object sender, ElapsedEventArgs e)
        {
            // Runs on a timer thread once a second. The check keeps the counter from going below
            // zero.
            if (IsVerifyCodeTime >= 1)
            {
                IsVerifyCodeTime--;
            }

            // At zero the countdown is over: IsVerifyCodeBtn goes back to false and the timer
            // stops, so the next send creates a new timer.
            if (IsVerifyCodeTime == 0) 
            {
                IsVerifyCodeBtn = false;
                _timer.Enabled = false;
                _timer?.Stop();
            }
        }
        #endregion
    }
}
