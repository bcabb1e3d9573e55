/*
 * Drives a WPF registration window: it checks an email and registration code typed by the user,
 * submits them through RegisterWrapper, and turns the asynchronous result into window state,
 * localized messages and licence details. Register starts the flow and finishes it on a background
 * task; the outcome reaches RegisterEvent either directly in LocalModel mode or through the
 * wrapper's CheckRegisterValidEvent. RegisterEvent logs the outcome, reloads licence data with
 * GetRegisterInfo and then runs RegisterResultHandler.Handle on the UI dispatcher.
 * IsHasClickRegister is the shared flag tying these together: Register sets it before submitting,
 * Handle only updates the UI while it is set, and Handle clears it at the end.
 */
using System;
using System.IO;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Text;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using TS.MvvmLight;
using DllWrapper.Register;
using CommonRegister.HelpersInternal;
using CommonRegister.Helpers;
using CommonRegister.AutoCheckHelpers;
using System.Threading.Tasks;

namespace CommonRegister.ViewModels
{
	/// <summary>
	/// Single bindable view model for the window; each setter stores its field and raises
	/// PropertyChanged through BindBase, except the three Is/Init properties near the commands,
	/// which raise nothing.
	/// </summary>
	internal class MainViewModel : BindBase
	{
		/// <summary>
		/// Captures one result together with its view model, so that Handle can run later on the UI
		/// thread with both values already fixed.
		/// </summary>
		private sealed class RegisterResultHandler
		{
			public DllWrapper.Register.RegisterResult Result;
			public MainViewModel ViewModel;

			[MethodImpl(MethodImplOptions.NoInlining)]
			public RegisterResultHandler()
			{
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal void Handle()
			{
				try
				{
					DllWrapper.Register.RegisterResult rr = Result;
					// Every case acts only while IsHasClickRegister is true, so a result that
					// arrives with no pending click leaves the window as it was.
					switch (rr)
					{
						case DllWrapper.Register.RegisterResult.RegisterSuccess:
							CommonRegister.Helpers.LogHelper.WriteLog(string.Format("eo.IsHasClickRegister:{0}", ViewModel.IsHasClickRegister));
							if (ViewModel.IsHasClickRegister)
							{
								ViewModel.WelcomeString = System.Windows.Application.Current.TryFindResource(CommonRegister.HelpersInternal.StringKeys.RegisterSuccess).ToString();
								// Only online mode opens the post-registration web page;
								// LocalModel skips it.
								if (!ViewModel.LocalModel)
								{
									CommonRegister.Helpers.CommonUrlAction.OnRegisterSuccessNaviWebUrl();
								}
								// Licence details are refreshed before RgState switches, so
								// InfoModel already holds current values when the success state is
								// shown.
								ViewModel.GetRegisterInfo();
								ViewModel.RgState = CommonRegister.HelpersInternal.RegisterState.RegisterSuccess;
							}
							break;
						// Both results share one failure state and the generic failure text.
						case DllWrapper.Register.RegisterResult.RegisterFailed:
						case DllWrapper.Register.RegisterResult.UnInstallSoftError:
							if (ViewModel.IsHasClickRegister)
							{
								ViewModel.RgState = CommonRegister.HelpersInternal.RegisterState.RegisterFailed;
								ViewModel.RegisterErrorInfo = System.Windows.Application.Current.TryFindResource(CommonRegister.HelpersInternal.StringKeys.RegisterFailed).ToString();
							}
							break;
						case DllWrapper.Register.RegisterResult.OutOfExpireDate:
							if (ViewModel.IsHasClickRegister)
							{
								ViewModel.RgState = CommonRegister.HelpersInternal.RegisterState.BlackOrWithOutAccount;
								ViewModel.RegisterErrorInfo = System.Windows.Application.Current.TryFindResource(CommonRegister.HelpersInternal.StringKeys.UsedTimeArrived).ToString();
								// Builds a two-line message: the reason text, a newline, then the
								// ProToolWebSite text formatted with the WebSite resource as its
								// first argument. The next three cases follow the same pattern.
								ViewModel.RegisterErrorInfo = ViewModel.RegisterErrorInfo + "\n" + string.Format(System.Windows.Application.Current.TryFindResource(CommonRegister.HelpersInternal.StringKeys.ProToolWebSite).ToString(), System.Windows.Application.Current.Resources[CommonRegister.HelpersInternal.StringKeys.WebSite]);
							}
							break;
						case DllWrapper.Register.RegisterResult.OutDeviceLimit:
							if (ViewModel.IsHasClickRegister)
							{
								ViewModel.RgState = CommonRegister.HelpersInternal.RegisterState.BlackOrWithOutAccount;
								// Fills the shown email from the current text-box value, whereas
								// the InValidRegisterInfo case below uses InitEmailAddress, the
								// trimmed value saved at submission.
								ViewModel.InfoModel.RegisterEmail = MainViewModel.Instance.EmailAddress;
								ViewModel.RegisterErrorInfo = System.Windows.Application.Current.TryFindResource(CommonRegister.HelpersInternal.StringKeys.UsedDeviceArrived).ToString();
								ViewModel.RegisterErrorInfo = ViewModel.RegisterErrorInfo + "\n" + string.Format(System.Windows.Application.Current.TryFindResource(CommonRegister.HelpersInternal.StringKeys.ProToolWebSite).ToString(), System.Windows.Application.Current.Resources[CommonRegister.HelpersInternal.StringKeys.WebSite]);
							}
							break;
						case DllWrapper.Register.RegisterResult.NotRegister:
							if (ViewModel.IsHasClickRegister)
							{
								ViewModel.RgState = CommonRegister.HelpersInternal.RegisterState.BlackOrWithOutAccount;
								ViewModel.RegisterErrorInfo = System.Windows.Application.Current.TryFindResource(CommonRegister.HelpersInternal.StringKeys.RegisterFailed).ToString();
								ViewModel.RegisterErrorInfo = ViewModel.RegisterErrorInfo + "\n" + string.Format(System.Windows.Application.Current.TryFindResource(CommonRegister.HelpersInternal.StringKeys.ProToolWebSite).ToString(), System.Windows.Application.Current.Resources[CommonRegister.HelpersInternal.StringKeys.WebSite]);
							}
							break;
						case DllWrapper.Register.RegisterResult.OutPCLimit:
							if (ViewModel.IsHasClickRegister)
							{
								ViewModel.RgState = CommonRegister.HelpersInternal.RegisterState.BlackOrWithOutAccount;
								ViewModel.RegisterErrorInfo = System.Windows.Application.Current.TryFindResource(CommonRegister.HelpersInternal.StringKeys.UsedPCArrived).ToString();
								ViewModel.RegisterErrorInfo = ViewModel.RegisterErrorInfo + "\n" + string.Format(System.Windows.Application.Current.TryFindResource(CommonRegister.HelpersInternal.StringKeys.ProToolWebSite).ToString(), System.Windows.Application.Current.Resources[CommonRegister.HelpersInternal.StringKeys.WebSite]);
							}
							break;
						case DllWrapper.Register.RegisterResult.InValidRegisterInfo:
							if (ViewModel.IsHasClickRegister)
							{
								ViewModel.RgState = CommonRegister.HelpersInternal.RegisterState.BlackOrWithOutAccount;
								ViewModel.InfoModel.RegisterEmail = MainViewModel.Instance.InitEmailAddress;
								ViewModel.RegisterErrorInfo = System.Windows.Application.Current.TryFindResource(CommonRegister.HelpersInternal.StringKeys.LogonError).ToString();
								ViewModel.RegisterErrorInfo = ViewModel.RegisterErrorInfo + "\n" + string.Format(System.Windows.Application.Current.TryFindResource(CommonRegister.HelpersInternal.StringKeys.ProToolWebSite).ToString(), System.Windows.Application.Current.Resources[CommonRegister.HelpersInternal.StringKeys.WebSite]);
							}
							break;
						case DllWrapper.Register.RegisterResult.OutOfNetWork:
							if (ViewModel.IsHasClickRegister)
							{
								// Loss of network changes only the state and sets no error text.
								ViewModel.RgState = CommonRegister.HelpersInternal.RegisterState.RegisterOutOffNetWork;
							}
							break;
					}
					// Cleared after every handled result, so later results not started by a click
					// are ignored.
					ViewModel.IsHasClickRegister = false;
				}
				catch (System.Exception ex)
				{
					// If any step above throws, only the message is logged, and the reset of
					// IsHasClickRegister is skipped.
					CommonRegister.Helpers.RegisterHelper.WriteLog("eo.RegisterEvent" + ex.Message + "\n");
				}
			}
		}

		/// <summary>
		/// Guards the lazy creation in Instance; it is created in the static constructor, so it
		/// exists before Instance first runs.
		/// </summary>
		private static object _lockObj;
		private static MainViewModel _instance;

		/// <summary>
		/// Double-checked lazy singleton. The constructor is public, so new MainViewModel() makes
		/// separate objects that Instance does not return.
		/// </summary>
		public static MainViewModel Instance
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				if (_instance == null)
				{
					lock (_lockObj)
					{
						// Second check inside the lock stops two threads that both saw null from
						// each creating an instance.
						if (_instance == null)
						{
							_instance = new MainViewModel();
						}
					}
				}
				return _instance;
			}
		}


		private ImageSource _imgSource;

		public ImageSource ImgSource
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return _imgSource; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_imgSource = value;
				RaisePropertyChanged("ImgSource");
			}
		}

		/// <summary>
		/// When true, Register reports success straight to RegisterEvent without calling
		/// CheckRegisterInfoValid, and Handle skips the success web page.
		/// </summary>
		private Boolean _localModel;

		public Boolean LocalModel
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return _localModel; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_localModel = value;
				RaisePropertyChanged("LocalModel");
			}
		}

		/// <summary>
		/// Clears both error flags and any pending click and re-enables both inputs; RgState, the
		/// texts and the button visibilities stay as they are.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void Reset()
		{
			IsEmailAddressError = false;
			IsRegisterCodeError = false;
			IsHasClickRegister = false;
			IsEmailAddressEnable = true;
			IsRgCodeEnable = true;
		}


		private ImageSource _imgErrorSource;

		public ImageSource ImgErrorSource
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return _imgErrorSource; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_imgErrorSource = value;
				RaisePropertyChanged("ImgErrorSource");
			}
		}

		private ImageSource _imgSmallErrorSource;

		public ImageSource ImgSmallErrorSource
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return _imgSmallErrorSource; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_imgSmallErrorSource = value;
				RaisePropertyChanged("ImgSmallErrorSource");
			}
		}

		private ImageSource _imgSuccessSource;

		public ImageSource ImgSuccessSource
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return _imgSuccessSource; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_imgSuccessSource = value;
				RaisePropertyChanged("ImgSuccessSource");
			}
		}

		private string _productName;

		public string ProductName
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _productName;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_productName = value;
				RaisePropertyChanged("ProductName");
			}
		}

		private string _emailAddress;

		public string EmailAddress
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _emailAddress;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_emailAddress = value;
				RaisePropertyChanged("EmailAddress");
			}
		}

		private string _registerCode;

		public string RegisterCode
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _registerCode;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_registerCode = value;
				RaisePropertyChanged("RegisterCode");
			}
		}

		private Visibility _rgErrorVisible;

		public Visibility RgErrorVisible
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _rgErrorVisible;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_rgErrorVisible = value;
				RaisePropertyChanged("RgErrorVisible");
			}
		}

		private bool _isEmailAddressError;

		public bool IsEmailAddressError
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return _isEmailAddressError; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_isEmailAddressError = value;
				RaisePropertyChanged("IsEmailAddressError");
			}
		}

		private bool _isRegisterCodeError;

		public bool IsRegisterCodeError
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return _isRegisterCodeError; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_isRegisterCodeError = value;
				RaisePropertyChanged("IsRegisterCodeError");
			}
		}

		private Visibility _isUnRgVisible;

		public Visibility IsUnRgVisible
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _isUnRgVisible;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_isUnRgVisible = value;
				RaisePropertyChanged("IsUnRgVisible");
			}
		}

		private Visibility _isRgBtnVisible;

		public Visibility IsRgBtnVisible
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _isRgBtnVisible;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_isRgBtnVisible = value;
				RaisePropertyChanged("IsRgBtnVisible");
			}
		}

		private System.Globalization.CultureInfo _currentLanguage;

		public System.Globalization.CultureInfo CurrentLanguage
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _currentLanguage;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_currentLanguage = value;
				RaisePropertyChanged("CurrentLanguage");
			}
		}

		/// <summary>
		/// The setter also raises CloseBtnVisibility, because that getter is derived from _rgState
		/// and would not refresh otherwise.
		/// </summary>
		private RegisterState _rgState;

		public RegisterState RgState
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _rgState;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_rgState = value;
				RaisePropertyChanged("RgState");
				RaisePropertyChanged("CloseBtnVisibility");
			}
		}

		private AutoCheckRgState _autoRgState;

		public AutoCheckRgState AutoRgState
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _autoRgState;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_autoRgState = value;
				RaisePropertyChanged("AutoRgState");
			}
		}
		private bool _isEmailAddressEnable;

		public bool IsEmailAddressEnable
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _isEmailAddressEnable;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_isEmailAddressEnable = value;
				RaisePropertyChanged("IsEmailAddressEnable");
			}
		}

		private bool _isRgCodeEnable;

		public bool IsRgCodeEnable
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _isRgCodeEnable;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_isRgCodeEnable = value;
				RaisePropertyChanged("IsRgCodeEnable");
			}
		}

		private RegisterInfoModel _infoModel;

		public RegisterInfoModel InfoModel
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _infoModel;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_infoModel = value;
				RaisePropertyChanged("InfoModel");
			}
		}

		private string _registerErrorInfo;

		public string RegisterErrorInfo
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _registerErrorInfo;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_registerErrorInfo = value;
				RaisePropertyChanged("RegisterErrorInfo");
			}
		}

		private string _welcomeString;

		public string WelcomeString
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _welcomeString;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_welcomeString = value;
				RaisePropertyChanged("WelcomeString");
			}
		}

		/// <summary>
		/// Hidden only while a registration attempt is running (IsRegisting); visible in every
		/// other state.
		/// </summary>
		public Visibility CloseBtnVisibility
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				if (_rgState == RegisterState.IsRegisting)
				{
					return Visibility.Collapsed;
				}
				else
				{
					return Visibility.Visible;
				}
			}
		}

		/// <summary>
		/// Raises no PropertyChanged, so bindings to it would not refresh; the code reads it in
		/// Handle and sets it in Register, Reset and Handle.
		/// </summary>
		private bool _isHasClickRegister;

		public bool IsHasClickRegister
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _isHasClickRegister;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_isHasClickRegister = value;
			}
		}

		/// <summary>
		/// Trimmed email saved when the wrapper accepts a submission; the InValidRegisterInfo case
		/// copies it into InfoModel.
		/// </summary>
		private string _initEmailAddress;

		public string InitEmailAddress
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _initEmailAddress;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_initEmailAddress = value;
			}
		}

		private string _initRegisterCode;

		public string InitRegisterCode
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _initRegisterCode;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_initRegisterCode = value;
			}
		}


		/// <summary>
		/// Each command is created on first read and cached in its field, so bindings always get
		/// the same instance.
		/// </summary>
		private VMCommand _registerCommand;

		public VMCommand RegisterCommand
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				if (_registerCommand == null)
				{
					_registerCommand = new VMCommand(Register);
				}
				return _registerCommand;
			}
		}

		/// <summary>
		/// Trims only newline characters from both ends, so spaces stay in the values. EmailAddress
		/// and RegisterCode must not be null; the constructor and SetUnRegisterState set them to
		/// empty strings.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void Register(object para)
		{
			var strEmail = EmailAddress.TrimStart("\n".ToCharArray()).TrimEnd("\n".ToCharArray());
			string strRegCode = this.RegisterCode.TrimStart("\n".ToCharArray()).TrimEnd("\n".ToCharArray());
			bool isEmailValid = Regex.IsMatch(strEmail, @"^[-a-zA-Z0-9 ~!@#$(),._]+@[a-zA-Z]+(\.[a-zA-Z]*)+", RegexOptions.IgnoreCase);
			// Only the start must be a letter, digit or hyphen: "AB-12" matches, "#AB" fails.
			bool isRegCodeValid = Regex.IsMatch(strRegCode, @"^[-a-zA-Z0-9]+", RegexOptions.IgnoreCase);
			// Email is checked first, and each failure returns before submission, so a code error
			// is only flagged once the email passes.
			if (isEmailValid == false)
			{
				IsEmailAddressError = true;
				RgErrorVisible = Visibility.Visible;
				return;
			}
			IsEmailAddressError = false;
			RgErrorVisible = Visibility.Collapsed;

			if (isRegCodeValid == false)
			{
				IsRegisterCodeError = true;
				RgErrorVisible = Visibility.Visible;
				return;
			}
			IsRegisterCodeError = false;
			RgErrorVisible = Visibility.Collapsed;
			// Stored values, state and the click flag change only when the wrapper accepts the
			// submission. The outcome is then delivered on a background task.
			if (RegisterWrapper.Instance().Register(strEmail, strRegCode))
			{
				InitEmailAddress = strEmail;
				InitRegisterCode = strRegCode;
				// IsRegisting hides the close button, and IsHasClickRegister lets Handle act on
				// the coming result.
				RgState = RegisterState.IsRegisting;
				IsHasClickRegister = true;
				// Runs off the UI thread; RegisterEvent returns to it through Dispatcher.Invoke.
				System.Threading.Tasks.Task.Factory.StartNew(() =>
				{
					if (LocalModel)
					{
						RegisterEvent(this, DllWrapper.Register.RegisterResult.RegisterSuccess);
					}
					else
					{
						// Delegates with the same target and method compare equal, so
						// remove-then-add leaves exactly one subscription even after repeated
						// clicks.
						RegisterWrapper.Instance().CheckRegisterValidEvent -= new CheckRegisterValidEventHandler(RegisterEvent);
						RegisterWrapper.Instance().CheckRegisterValidEvent += new CheckRegisterValidEventHandler(RegisterEvent);
						// RegisterEvent receives the outcome when the wrapper raises
						// CheckRegisterValidEvent.
						RegisterWrapper.Instance().CheckRegisterInfoValid(true);
					}
				});
			}
			else
			{
				// A rejected submission shows the error area without setting either field's error
				// flag.
				RgErrorVisible = Visibility.Visible;
				return;
			}
		}


		private VMCommand _unRgCommand;

		public VMCommand UnRgCommand
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				if (_unRgCommand == null)
				{
					_unRgCommand = new VMCommand(UnRegister);
				}
				return _unRgCommand;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void UnRegister(object para)
		{
			// Clears the stored registration first, then empties and re-enables the inputs, then
			// reports the unregistration.
			RegisterWrapper.Instance().RemoveRegisterInfo();
			SetUnRegisterState();
			CommonUrlAction.OnUnRegisterSuccess();
		}


		private VMCommand _purchaseCommand;

		public VMCommand PurchaseCommand
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				if (_purchaseCommand == null)
				{
					_purchaseCommand = new VMCommand(PurChase);
				}
				return _purchaseCommand;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void PurChase(object para)
		{
			CommonUrlAction.OnOfficalBuyProduct(EnumBuyType.Logon);
		}


		private VMCommand _winUnLoadedCommand;

		public VMCommand WinUnLoadedCommand
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				if (_winUnLoadedCommand == null)
				{
					_winUnLoadedCommand = new VMCommand(UnRegisterEvent);
				}
				return _winUnLoadedCommand;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void UnRegisterEvent(object para)
		{
			// Detaches on window unload, so later wrapper events no longer reach this shared
			// instance.
			RegisterWrapper.Instance().CheckRegisterValidEvent -= RegisterEvent;
		}

		private VMCommand _closeCommand;

		public VMCommand CloseCommand
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				if (_closeCommand == null)
				{
					_closeCommand = new VMCommand(CloseWin, null);
				}
				return _closeCommand;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void CloseWin(object para)
		{
			// Does nothing unless the parameter is a Window with an Owner. Setting the owner's
			// Topmost to true and then to false brings the owner to the front before the dialog
			// closes.
			var win = para as Window;
			if (win != null && win.Owner != null)
			{
				win.Owner.Topmost = true;
				win.Owner.Topmost = false;
				win.Close();
			}
		}

		private VMCommand _helpCommand;

		public VMCommand HelpCommand
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				if (_helpCommand == null)
				{
					_helpCommand = new VMCommand(OpenHelpUrl);
				}
				return _helpCommand;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OpenHelpUrl(object para)
		{
			CommonUrlAction.OnSupport();
		}


		private VMCommand _queryAccountCommand;

		public VMCommand QueryAccountCommand
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				if (_queryAccountCommand == null)
				{
					_queryAccountCommand = new VMCommand(QueryAccount);
				}
				return _queryAccountCommand;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void QueryAccount(object para)
		{
			CommonUrlAction.OnRegisterQuery();
		}


		private VMCommand _ProductSupportCommand;

		public VMCommand ProductSupportCommand
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				if (_ProductSupportCommand == null)
				{
					_ProductSupportCommand = new VMCommand(ProductSupport);
				}
				return _ProductSupportCommand;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ProductSupport(object para)
		{
			CommonUrlAction.OnSupport();
		}


		private VMCommand _OrderProblemCommand;

		public VMCommand OrderProblemCommand
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				if (_OrderProblemCommand == null)
				{
					_OrderProblemCommand = new VMCommand(OrderProblem);
				}
				return _OrderProblemCommand;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OrderProblem(object para)
		{
			CommonUrlAction.OnOrderProblem();
		}


		private VMCommand _changeAccountCommand;

		public VMCommand ChangeAccountCommand
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				if (_changeAccountCommand == null)
				{
					_changeAccountCommand = new VMCommand(ChangeAccount);
				}
				return _changeAccountCommand;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ChangeAccount(object para)
		{
			// Returns the window to the entry state: CanRegister, the welcome text formatted with
			// the WebSite resource, and empty, editable inputs.
			RgState = RegisterState.CanRegister;
			WelcomeString = string.Format(System.Windows.Application.Current.TryFindResource(StringKeys.StrWelcomeTip).ToString(), System.Windows.Application.Current.TryFindResource(StringKeys.WebSite).ToString());
			SetUnRegisterState();
		}

		/// <summary>
		/// Locks both inputs, swaps the register button for the unregister button, and fills the
		/// fields from the stored registration.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void SetRegisterState()
		{
			IsEmailAddressEnable = false;
			IsRgCodeEnable = false;
			IsRgBtnVisible = Visibility.Collapsed;
			IsUnRgVisible = Visibility.Visible;
			EmailAddress = RegisterWrapper.Instance().GetRegEmail();
			RegisterCode = RegisterWrapper.Instance().GetRegCode();
			CommonRegister.Helpers.RegisterHelper.WriteLog("RegEmail:" + EmailAddress);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void SetUnRegisterState()
		{
			// Mirror of SetRegisterState: inputs become editable, only the register button shows,
			// and both texts become empty.
			IsEmailAddressEnable = true;
			IsRgCodeEnable = true;
			IsRgBtnVisible = Visibility.Visible;
			IsUnRgVisible = Visibility.Collapsed;
			EmailAddress = string.Empty;
			RegisterCode = string.Empty;
		}

		/// <summary>
		/// Reads licence, device count, PC count and email from the wrapper, logs them raw, then
		/// clamps and formats them into InfoModel. An exception is only logged, and fields not yet
		/// written keep their previous values.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void GetRegisterInfo()
		{
			try
			{
				var info = RegisterWrapper.Instance().GetLicenceInfo();
				var deviceCount = RegisterWrapper.Instance().GetUsedDeviceCount();
				var pcCount = RegisterWrapper.Instance().GetRecordPCCount();
				this.InfoModel.RegisterEmail = RegisterWrapper.Instance().GetRegEmail();
				this.InfoModel.RegisterVersion = info.Key;
				var sb = new StringBuilder(AutoCheckStaticKeys.WebLogContentPrefix);
				sb.Append("RegEmail:" + InfoModel.RegisterEmail + ",");
				sb.Append(string.Format("UsedDevice:{0},UsedPC:{1},", deviceCount, pcCount));
				sb.Append(string.Format("DeviceLimit:{0},ExpireTime:{1},PCLimit:{2},TimeLimit:{3}", info.DeviceLimit, info.ExpireTime, info.PCLimit, info.TimeLimit));
				CommonRegister.Helpers.RegisterHelper.WriteLog(sb.ToString());
				// Clamps the shown PC count to between 1 and PCLimit. With PCLimit 3: a count of 0
				// shows 1, 5 shows 3 and 2 shows 2. With PCLimit 0 any nonzero count becomes 0,
				// but the branch below then shows the unlimited text and not the count.
				if (pcCount <= info.PCLimit)
				{
					if (pcCount == 0)
					{
						pcCount = 1;
					}
				}
				else
				{
					pcCount = info.PCLimit;
				}
				// A zero limit is shown as unlimited and sets the visibility flag to false.
				// Otherwise both the used count and the limit are formatted and the flag is true.
				// PCs follow the same rule below.
				if (info.DeviceLimit != 0)
				{
					this.InfoModel.RegisterDeviceUsedInfo = string.Format(System.Windows.Application.Current.TryFindResource(CommonRegister.HelpersInternal.StringKeys.RegisterDeviceUsed).ToString(), deviceCount);
					this.InfoModel.RegisterDeviceLimitInfo = string.Format(System.Windows.Application.Current.TryFindResource(CommonRegister.HelpersInternal.StringKeys.RegisterDeviceLimited).ToString(), info.DeviceLimit);
					this.InfoModel.IsRegisterDeviceUnlimitedVisible = true;
				}
				else
				{
					this.InfoModel.RegisterDeviceLimitInfo = System.Windows.Application.Current.TryFindResource(CommonRegister.HelpersInternal.StringKeys.RegisterUnlimited).ToString();
					this.InfoModel.IsRegisterDeviceUnlimitedVisible = false;
				}
				if (info.PCLimit != 0)
				{
					this.InfoModel.RegisterPCUsedInfo = string.Format(System.Windows.Application.Current.TryFindResource(CommonRegister.HelpersInternal.StringKeys.RegisterPCUsed).ToString(), pcCount);
					this.InfoModel.RegisterPCLimitInfo = string.Format(System.Windows.Application.Current.TryFindResource(CommonRegister.HelpersInternal.StringKeys.RegisterPCLimited).ToString(), info.PCLimit);
					this.InfoModel.IsRegisterPCUnlimitedVisible = true;
				}
				else
				{
					this.InfoModel.RegisterPCLimitInfo = System.Windows.Application.Current.TryFindResource(CommonRegister.HelpersInternal.StringKeys.RegisterUnlimited).ToString();
					this.InfoModel.IsRegisterPCUnlimitedVisible = false;
				}
				var uint64length = RegisterWrapper.Instance().GetExpiresTime();
				// The value is seconds since the Unix epoch. Zero or less is shown as the
				// unlimited-expiry text.
				if (uint64length <= 0)
				{
					this.InfoModel.RegisterExpDate = System.Windows.Application.Current.TryFindResource(CommonRegister.HelpersInternal.StringKeys.RegisterExpireUnlimited).ToString();
				}
				else
				{
					// TimeZone.ToLocalTime treats the unspecified-kind epoch as UTC, so the added
					// seconds give a local time, and only its date part is shown.
					DateTime start = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));
					this.InfoModel.RegisterExpDate = start.AddSeconds(uint64length).ToString("yyyy-MM-dd");
				}
			}
			catch (Exception ex)
			{
				CommonRegister.Helpers.RegisterHelper.WriteLog("GetRegisterInfo" + ex.Message + "\n");
			}
		}

		/// <summary>
		/// Runs on whichever thread raised it: the background task or the wrapper. For any result
		/// other than success, the stored registration is removed and reported before the licence
		/// refresh. Dispatcher.Invoke then blocks this thread until Handle has finished on the UI
		/// thread.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void RegisterEvent(object sender, DllWrapper.Register.RegisterResult result)
		{
			// Snapshot of the result and view model for the dispatcher call; the log line and the
			// notifications below read the same snapshot.
			var handler = new RegisterResultHandler();
			handler.Result = result;
			handler.ViewModel = this;
			CommonRegister.Helpers.RegisterHelper.WriteLog(string.Format("RegisterEvent:{0}", handler.Result));
			if (handler.Result != DllWrapper.Register.RegisterResult.RegisterSuccess)
			{
				RegisterWrapper.Instance().RemoveRegisterInfo();
				CommonUrlAction.OnUnRegisterSuccess();
			}
			GetRegisterInfo();
			CommonUrlAction.OnRegisterStateChanged(handler.Result, InfoModel);
			System.Windows.Application.Current.Dispatcher.Invoke(new Action(
				handler.Handle
			));
		}

		/// <summary>
		/// Loads the four images; any that fail to load become null, so their bound images show
		/// nothing.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void InitImages()
		{
			ImgErrorSource = NewBitmapImage(ResourceDictionaryHelper.ErrorImagePath);
			ImgSuccessSource = NewBitmapImage(ResourceDictionaryHelper.SuccessImagePath);
			ImgSource = NewBitmapImage(ResourceDictionaryHelper.IconPath);
			ImgSmallErrorSource = NewBitmapImage(ResourceDictionaryHelper.SmallErrorImagePath);
		}

		/// <summary>
		/// Paths with the embedded-resource prefix become URIs directly. Other paths are tried
		/// against the entry assembly's folder first, and the raw path is used if no file is there.
		/// Any exception is printed to the console and null is returned.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private ImageSource NewBitmapImage(string iconPath)
		{
			ImageSource imgSource = null;
			try
			{
				string imgPath;
				if (iconPath.StartsWith("CommonRegister.Resources."))
				{
					imgSource = new BitmapImage(new Uri(iconPath, UriKind.RelativeOrAbsolute));
				}
				else
				{
					imgPath = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(Assembly.GetEntryAssembly().Location), iconPath);
					if (File.Exists(imgPath))
					{
						imgSource = new BitmapImage(new Uri(imgPath, UriKind.RelativeOrAbsolute));
					}
					else
					{
						imgSource = new BitmapImage(new Uri(iconPath, UriKind.RelativeOrAbsolute));
					}
				}
			}
			catch (Exception ex)
			{
				Console.WriteLine(string.Format("InitImage {0}", ex));
			}
			return imgSource;
		}

		/// <summary>
		/// Creates the lock before any use of Instance.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		static MainViewModel()
		{
			_lockObj = new object();
		}

		/// <summary>
		/// InfoModel is created here before anything writes to it. EmailAddress and RegisterCode
		/// start empty, because Register trims them without a null check.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public MainViewModel()
		{
			IsEmailAddressEnable = true;
			IsRgCodeEnable = true;
			RegisterCode = string.Empty;
			IsUnRgVisible = Visibility.Collapsed;
			InfoModel = new RegisterInfoModel();
			InitImages();
			// Defaults the language to en-US; nothing here changes it later.
			CurrentLanguage = new System.Globalization.CultureInfo("en-US");
			EmailAddress = string.Empty;
			ProductName = string.Empty;

			RgErrorVisible = Visibility.Collapsed;

		}
	}
}
