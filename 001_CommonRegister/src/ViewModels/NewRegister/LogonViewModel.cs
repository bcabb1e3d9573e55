/*
 * Signs a user in with an email and code, restores a saved sign-in at startup, refreshes
 * authorization and registers device ids against the account. AutoLogon reads an encrypted record
 * from the registry, fills ViewData.UserInfo and the display strings through FormatInfos, then
 * repeats the login on a background worker. LogonOn checks the input and posts the login request.
 * On a successful callback it stores the response, writes it back encrypted through
 * UpdateRegisterInfo and makes the local device list match the server's. ViewData.UserInfo is the
 * shared state across these methods, and device lists live in the registry under a key derived
 * from that user's uid.
 */
using CommonRegister.Models.HttpJsons;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Management;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows;
using CommonRegister.Helpers;
using CommonRegister.HelpersInternal;
using CommonRegister.Converters;
using CommonRegister.Models;
using DllWrapper.Register;
using DllWrapper.Weblog;
using CommonRegister.Enums;
using CommonRegister.Views.ViewControls;
using System.Diagnostics;
using System.Runtime.CompilerServices;

namespace CommonRegister.ViewModels.NewRegister
{
    internal class LogonViewModel : RegisterViewModelBase<LogonViewData>
    {
        #region Init
        [MethodImpl(MethodImplOptions.NoInlining)]
        public LogonViewModel()
        {
            ViewData = new LogonViewData();
        }
        #endregion


        #region Property

        /// <summary>
        /// Base64 of the current user's uid, read fresh on every access. SaveDevices, QueryDevices
        /// and SyncDevicesInfoRemoteAndLocal store and look up devices under whichever user
        /// ViewData.UserInfo holds at that moment, so UserInfo must be set before any of them runs.
        /// </summary>
        private string NewRegisterCodeKey
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                var computerUUID = ConvertHelper.ToBase64String(ViewData?.UserInfo?.uid);
                return computerUUID;
            }
        }

        #endregion


        #region Method

        /// <summary>
        /// 登录进软件时：先检查本地，if false，在检查服务端；
        /// 先根据本地信息设置界面，再线程中获取服务端信息更新界面，
        /// 避免网络差时界面设置慢
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AutoLogon()
        {
            LogonResponseData UserInfoBuy = null;
            // This check sits outside the try block, so the exception reaches the caller instead
            // of being swallowed by the catch that clears UserInfo.
            if (string.IsNullOrEmpty(NewRegisterBuyHelper.AccountDomain))
            {
                throw new Exception();
            }
            try
            {
                var value = RegEditHelper.GetRegistryData(RegEditHelper.ProductInfoPath, RegEditHelper.ReginfoKey) as string;
                #region 获取本地信息，设置界面
                // With no saved record the method returns, leaving UserInfo as it was and starting
                // no background login.
                if (string.IsNullOrEmpty(value))
                {
                    return;
                }

                // When Decrypt gives back its input unchanged, the record is not deserialized. The
                // user details are instead rebuilt from the email, code and expiry held by the
                // Weblog wrapper instance.
                if (ConvertHelper.Decrypt(value) == value)
                {
                    this.ViewData.UserInfo = new LogonResponseData();
                    ViewData.UserInfo.email = DllWrapper.Weblog.__nabaa111dbbab812e2ffa3ab7.Instance().GetRegEmail();
                    ViewData.UserInfo.Password = DllWrapper.Weblog.__nabaa111dbbab812e2ffa3ab7.Instance().GetRegCode();
                    ViewData.UserInfo.auth.expire_time = DllWrapper.Weblog.__nabaa111dbbab812e2ffa3ab7.Instance().GetExpiresTime();
                }
                else
                {
                    UserInfoBuy = ConvertHelper.DecrypteObject<LogonResponseData>(value);
                    // A record whose RegisterPCID differs from this computer's UUID is deleted
                    // from the registry and discarded. UserInfo then becomes null, so FormatInfos
                    // does nothing and no background login starts.
                    if (UserInfoBuy != null && UserInfoBuy.RegisterPCID != ConvertHelper.GetComputerUUID())
                    {
                        RegEditHelper.DeleteRegistryData(RegEditHelper.ProductInfoPath, new List<string>
                            { RegEditHelper.ReginfoKey }, "");
                        UserInfoBuy = null;
                    }
                    this.ViewData.UserInfo = UserInfoBuy;
                }
                FormatInfos();
                #endregion

                #region 获取服务端信息，更新设置界面
                if (ViewData.UserInfo != null)
                {
                    // Email and code are copied out before the worker starts, because LogonOn
                    // inside the worker may replace or clear ViewData.UserInfo.
                    CommonUrlAction.OnGACollect(CommonRegisterCollectType.DisplayRegisterEmail, CommonRegisterCollectType.RegisterEmailTemp, CommonRegisterCollectType.AutoLogon);
                    var email = ViewData.UserInfo.email;
                    var code = ViewData.UserInfo.Password;

                    // The interface has already been set from local data; this background login
                    // only corrects it. Failed is raised only when LogonOn has cleared UserInfo.
                    // Its early validation returns (codes 200011, 200008, 200007) leave UserInfo
                    // untouched and so raise neither state.
                    MultiThreadRun(EnumCommonRegisterOperateType.LogOnBackground, () =>
                    {
                        var result = LogonOn(email, code);
                        if (result == 0)
                        {
                            CommonUrlAction.OnRegisterStateChanged(RegisterResult.Success, null);
                        }
                        else if (ViewData.UserInfo == null)
                        {
                            CommonUrlAction.OnRegisterStateChanged(RegisterResult.Failed, null);
                        }
                        return result;
                    }
                    );
                }
                #endregion
            }
            catch (Exception)
            {
                // Any exception while reading or decoding the saved record leaves no user signed
                // in.
                this.ViewData.UserInfo = null;
            }
        }

        /// <summary>
        /// 用邮箱和验证码登录
        /// </summary>
        /// <param name="email"></param>
        /// <param name="code"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void LogonOnByEmail(string email, string code)
        {
            // Same flow as the background login in AutoLogon, but it also opens the success web
            // page before raising Success.
            RunSingleStepMethod(EnumCommonRegisterOperateType.LogOn, () =>
            {
                var result = LogonOn(email, code);
                if (result == 0)
                {
                    CommonUrlAction.OnRegisterSuccessNaviWebUrl();
                    CommonUrlAction.OnRegisterStateChanged(RegisterResult.Success, null);
                }
                else if (ViewData.UserInfo == null)
                {
                    CommonUrlAction.OnRegisterStateChanged(RegisterResult.Failed, null);
                }
                return result;
            }
            );
        }

        /// <summary>
        /// 登录
        /// </summary>
        /// <param name="email"></param>
        /// <param name="code"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected int LogonOn(string email, string code)
        {
            var postjson = new LogonRequestJson();
            // A malformed email returns 200011 at once, without any network call or change to
            // UserInfo.
            if (!Regex.IsMatch(email, RegexHelper.EmailPattern, RegexOptions.IgnoreCase))
            {
                return 200011;
            }
            // The code's format picks one of two branches. The old format may register through the
            // Weblog wrapper; the new format only gets local format and checksum checks.
            var oldcodeVerify = CodeHelper.IsOldVertifyCode(code);

            string codeKey = ConvertHelper.ToBase64String(code);
            // This marker key is derived from the code itself. A non-blank value under it is what
            // sends an old-format login through RegisterForNewModel, which attaches the license id
            // and the stored devices. The success callback writes the marker.
            string uploadedRegKey = $"{codeKey}Devices";
            var haveRegistereds = false;

            // 老codeVeri模式下，设备信息直接保存在登录成功的回调中（响应中有，新codeVeri模式下响应中无）
            // 在保存设备信息前，需要先清除上一用户的使用信息；
            if (oldcodeVerify)
            {
                #region 老codeVeri验证

                var resultByKey = RegEditHelper.GetRegistryData(RegEditHelper.ProductInfoPath, uploadedRegKey) as string;
                if (!string.IsNullOrWhiteSpace(resultByKey))
                {
                    if (!DllWrapper.Weblog.__nabaa111dbbab812e2ffa3ab7.Instance().RegisterForNewModel(email, code))
                    {
                        return 200008;
                    }
                    var licenceInfo = DllWrapper.Weblog.__nabaa111dbbab812e2ffa3ab7.Instance().GetLicenceInfo();
                    postjson.license_id = licenceInfo.Key;
                    // Devices are read here under the code-derived key. After success, SaveDevices
                    // writes them under the uid-derived NewRegisterCodeKey, because UserInfo has
                    // been replaced by the response by then.
                    postjson.devices = RegEditHelper.GetRegistryDevices(RegEditHelper.ProductInfoPath, codeKey, false);
                    // haveRegistereds only selects the analytics label sent after the request. It
                    // is true solely for an old-format code whose marker was found.
                    haveRegistereds = true;
                }
                #endregion
            }
            else
            {
                #region 新codeVeri验证
                if (!CodeHelper.IsNewVertifyCode(code))
                {
                    // Each rejected code delays the return by one second before the error code is
                    // handed back.
                    Thread.Sleep(1000);
                    return 200007;
                }

                if (!CodeHelper.QuickCheckSN(code))
                {
                    Thread.Sleep(1000);
                    return 200008;
                }
                #endregion
            }

            var pcid = ConvertHelper.GetComputerUUID();
            postjson.username = email;
            // The code is sent upper-cased, while the callback stores it exactly as the caller
            // passed it.
            postjson.password = code.ToUpper();
            postjson.pid = ResourceDictionaryHelper.ProductInfo.ProductID;
            postjson.uuid = pcid;
            postjson.equipment = GetSystemInfo();

            //访问验证服务器
            Stopwatch watch = new Stopwatch();
            watch.Start();

            // Post returns the numeric result; the callback receives the parsed response.
            int result = HttpClientHelper.Post<LogonResponseData>(AccountApi.LoginApi, postjson,
                    (responseData) =>
                {
                    // A null response only writes a log line, leaving UserInfo and the registry
                    // unchanged.
                    if (responseData == null)
                    {
                        LogHelper.WriteLog("登录成功回调");
                        return;
                    }

                    // Password and RegisterPCID are not filled by the server. They are kept so
                    // that UpdateRegisterInfo persists them, and AutoLogon later checks
                    // RegisterPCID against this machine.
                    responseData.Password = code;
                    responseData.RegisterPCID = pcid;
                    if (string.IsNullOrWhiteSpace(responseData.email))
                    {
                        responseData.email = email;
                    }

                    // This assignment must come before SaveDevices and
                    // SyncDevicesInfoRemoteAndLocal, since both use NewRegisterCodeKey, which
                    // reads the uid from UserInfo.
                    ViewData.UserInfo = responseData;

                    if (oldcodeVerify)
                    {
                        #region 老codeVeri验证后处理
                        RegEditHelper.SetRegistryData(RegEditHelper.ProductInfoPath, uploadedRegKey, "0000", "");
                        SaveDevices(postjson.devices);
                        // CleanOldRegisterInfo deletes stored keys and runs before
                        // UpdateRegisterInfo, so the record written next is the last registry
                        // write in this callback.
                        CleanOldRegisterInfo();
                        #endregion
                    }

                    UpdateRegisterInfo();
                    // Uses the access token just received to fetch the server's device list.
                    SyncDevicesInfoRemoteAndLocal();

                }, null, true);

            watch.Stop();
            // Elapsed request time in milliseconds is reported as an analytics value.
            CommonUrlAction.OnGACollect(CommonRegisterCollectType.DisplayRegisterEmail, CommonRegisterCollectType.LogonExecTime, watch.Elapsed.TotalMilliseconds.ToString());
            LogHelper.WriteLog($"注册中，以API调用完成，结果码：{result} 含义：{(EnumResultType)result}");

            if (haveRegistereds)
            {
                if (result == 0)
                {
                    CommonUrlAction.OnGACollect(CommonRegisterCollectType.DisplayRegisterEmail, CommonRegisterCollectType.LoginResult, CommonRegisterCollectType.LoginResultSuccess);
                }
                else
                {
                    CommonUrlAction.OnGACollect(CommonRegisterCollectType.DisplayRegisterEmail, CommonRegisterCollectType.LoginResult, CommonRegisterCollectType.LoginResultFailureLogonFailure);
                }
            }
            else
            {
                // Every new-format login, and any old-format login without the marker, reports
                // this label whatever the result code is.
                CommonUrlAction.OnGACollect(CommonRegisterCollectType.DisplayRegisterEmail, CommonRegisterCollectType.LoginResult, CommonRegisterCollectType.LoginResultFailureCleanAndRetry);
            }

            // Codes 200013 and 200014 clear the user and delete the saved record. They return
            // before the 200006 handling below.
            if (result == 200013 || result == 200014)
            {
                ViewData.UserInfo = null;
                RegEditHelper.DeleteRegistryData(RegEditHelper.ProductInfoPath, new List<string>
                    { RegEditHelper.ReginfoKey }, "");
                return result;
            }

            // 200006 for the same email already held in UserInfo is turned into an outcome.
            // Example: a repeat login with an unexpired auth becomes 0 and keeps UserInfo; an
            // expired one becomes 200017 and is cleared below.
            if (result == 200006 && ViewData.UserInfo != null && ViewData.UserInfo.email == email)
            {
                if (ViewData.UserInfo.auth.IsExpired)
                {
                    LogHelper.WriteLog("账号已过期");
                    result = 200017;
                }
                else
                {
                    LogHelper.WriteLog("账号已登录");
                    result = 0;
                }
            }

            // Any remaining non-zero code clears UserInfo, but only 200013 and 200014 also delete
            // the saved registry record.
            if (result != 0)
            {
                ViewData.UserInfo = null;
            }

            return result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal int LogonOnBuyCN(string email, string code)
        {
            // LogonOn runs on the caller's thread before RunSingleStepMethod. The step only
            // reports the result that was already computed.
            int result = LogonOn(email, code);
            RunSingleStepMethod(EnumCommonRegisterOperateType.LogOn, () =>
            {
                if (result == 0)
                {
                    CommonUrlAction.OnRegisterStateChanged(RegisterResult.Success, null);
                }
                else if (ViewData.UserInfo == null)
                {
                    CommonUrlAction.OnRegisterStateChanged(RegisterResult.Failed, null);
                }
                return result;
            }
            );
            return result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SaveDevices(string[] devices)
        {
            // Null or empty input writes nothing.
            if (devices == null || devices.Length == 0)
                return;

            foreach (var device in devices)
            {
                RegEditHelper.AddRegisteryDevice(RegEditHelper.ProductInfoPath, NewRegisterCodeKey, device);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void GetAuth(string token)
        {
            #region  线程控制
            //顺序执行：分线程正在执行时，调用直接return
            if (ViewData.IsGettingAuth)
            {
                return;
            }
            #endregion

            MultiThreadRun(EnumCommonRegisterOperateType.GetAuth, () =>
            {
                ViewData.IsGettingAuth = true;
                var result = HttpClientHelper.GetInfo<LogonResponseData>(token, AccountApi.RefreshAuthApi, null, (responsejson) =>
                    {
                        // A null response signs the user out. A different auth replaces the
                        // current one and refreshes the display strings. An equal auth leaves
                        // everything as it is. Nothing is written to the registry here.
                        if (responsejson == null)
                        {
                            ViewData.UserInfo = null;
                        }
                        else if (ViewData.UserInfo != null && !ViewData.UserInfo.auth.Equals(responsejson.auth))
                        {
                            ViewData.UserInfo.auth = responsejson.auth;
                            FormatInfos();
                        }
                    });
                ViewData.IsGettingAuth = false;
                return result;
            });

        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UpdateRegisterInfo()
        {
            try
            {
                FormatInfos();
                // Encrypts the whole UserInfo, including Password and RegisterPCID, into the
                // record AutoLogon reads. Failures are only logged, so a failed write does not
                // fail the login.
                var encryptInfo = ConvertHelper.EncryptObject(this.ViewData.UserInfo);
                RegEditHelper.SetRegistryData(RegEditHelper.ProductInfoPath, RegEditHelper.ReginfoKey, encryptInfo, "");
            }
            catch (Exception ex)
            {
                LogHelper.WriteExceptionLog("UpdateRegisterInfo", ex);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void FormatInfos()
        {
            var info = ViewData.UserInfo;
            if (info == null)
            {
                return;
            }

            try
            {
                var accountName = info.email;
                if (string.IsNullOrWhiteSpace(accountName))
                {
                    accountName = info.phone;
                }

                accountName = accountName.Split('@')[0];
                ViewData.Account = accountName.Length >= 3 ? accountName.Substring(0, 3) : accountName;

                var auth = info.auth;
                // A total of -1 selects a resource string that takes no counts. Otherwise used and
                // total fill the format, e.g. 2 and 5.
                if (auth.total_devices != -1)//系统设置的最大设备数
                {
                    ViewData.UsedDeviceInfo = string.Format(ViewHelper.GetResource("Register_UsedDeviceInfo1"), auth.used_devices, auth.total_devices);
                }
                else
                {
                    ViewData.UsedDeviceInfo = ViewHelper.GetResource("Register_UsedDeviceInfo2");
                }

                if (auth.total_pcs != -1)
                {
                    ViewData.UsedPCInfo = string.Format(ViewHelper.GetResource("Register_UsedPCInfo1"), auth.used_pcs, auth.total_pcs);
                }
                else
                {
                    ViewData.UsedPCInfo = ViewHelper.GetResource("Register_UsedPCInfo2");
                }

                // The expiry shown comes from ExpiredTimeConverter, called directly and outside
                // any binding.
                ViewData.ExpireTime = new ExpiredTimeConverter().Convert(auth.expire_time, null, null, null).ToString();
            }
            catch (Exception e)
            {
                LogHelper.WriteExceptionLog("FormatUserInfos", e);
            }
        }

        /// <summary>
        /// 注册设备操作。
        /// </summary>
        /// <param name="deviceids"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal int RegisterDevices(string[] deviceids)
        {
            // An empty array returns 0 without a request, analytics or any change to
            // RegisterDeviceResult.
            if (deviceids.Length == 0)
            {
                return 0;
            }

            // Requires a signed-in UserInfo, since its access token goes in the bearer header.
            var token = ViewData.UserInfo.access_token;
            var postjson = new DeviceRegisterRequestJson
            {
                devices = deviceids
            };

            Dictionary<string, string> dic = new Dictionary<string, string>();
            dic.Add("Authorization", $"Bearer {token}");
            CommonUrlAction.OnGACollect(CommonRegisterCollectType.DisplayRegisterDevices, CommonRegisterCollectType.RegisterSubmitDeviceId, "");

            Stopwatch watch = new Stopwatch();
            watch.Start();
            int registerResult = HttpClientHelper.Post<DeviceRegisterResponseData>(AccountApi.DeviceRegisterApi, postjson,
                        (responseData) =>
                        {
                            // On a response, the returned auth replaces the current one and the
                            // record is persisted again, so the device counts stay current.
                            if (responseData == null)
                                return;
                            this.ViewData.UserInfo.auth = responseData.auth;
                            this.UpdateRegisterInfo();
                        }, dic, false);
            watch.Stop();
            CommonUrlAction.OnGACollect(CommonRegisterCollectType.DisplayRegisterDevices, CommonRegisterCollectType.RegisterExecTime, watch.Elapsed.TotalMilliseconds.ToString());

            if (registerResult == 0)
            {
                CommonUrlAction.OnGACollect(CommonRegisterCollectType.DisplayRegisterDevices, CommonRegisterCollectType.RegisterResult, CommonRegisterCollectType.RegisterResultSuccess);
                // Only after success are the ids stored locally under the uid-derived key.
                SaveDevices(deviceids);
            }
            else
            {
                CommonUrlAction.OnGACollect(CommonRegisterCollectType.DisplayRegisterDevices, CommonRegisterCollectType.RegisterResult, CommonRegisterCollectType.RegisterResultFailure);
                // 200006 and 200016 are only reported to analytics and keep the user signed in.
                // Every other failure clears UserInfo.
                if (registerResult == 200006)
                {
                    CommonUrlAction.OnGACollect(CommonRegisterCollectType.DisplayRegisterDevices, CommonRegisterCollectType.RegisterResultFailureReason, CommonRegisterCollectType.RegisterResultFailureRegistered);
                }
                else if (registerResult == 200016)
                {
                    //tip：设备已注册满，请到服务端删除
                    CommonUrlAction.OnGACollect(CommonRegisterCollectType.DisplayRegisterDevices, CommonRegisterCollectType.RegisterResultFailureReason, CommonRegisterCollectType.RegisterResultFailureMax);
                }
                else
                {
                    this.ViewData.UserInfo = null;
                    if (registerResult == 200013 || registerResult == 200014)
                    {
                        RegEditHelper.DeleteRegistryData(RegEditHelper.ProductInfoPath, new List<string>
                            { RegEditHelper.ReginfoKey }, "");
                        // The step's body only returns the code, so it passes 200013 or 200014
                        // through the usual step handling without doing further work.
                        RunSingleStepMethod(EnumCommonRegisterOperateType.None, () =>
                        {
                            return registerResult;
                        });
                        // Invoke runs the dialog call on the UI thread and waits for it to return.
                        // It is skipped when there is no current Application or Dispatcher.
                        Application.Current?.Dispatcher?.Invoke(() =>
                        {
                            DialogHelper.ShowSingtonDialog(new MessageBoxView(ViewHelper.GetResource("Register_APITitle"), ViewHelper.GetResource("Register_ExceptionDialogContent"), ""), 422d, "", null);
                        });
                    }
                }
            }

            // Set on every path past the empty check, so the view can react to failures as well as
            // success.
            ViewData.RegisterDeviceResult = registerResult;
            return registerResult;
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        internal string[] QueryDevices()
        {
            #region 从本地取
            // Reads only the registry copy. It matches the server once
            // SyncDevicesInfoRemoteAndLocal has run.
            return RegEditHelper.GetRegistryDevices(RegEditHelper.ProductInfoPath, NewRegisterCodeKey, true);
            #endregion
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private string[] QueryDevicesFromService()
        {
            var token = ViewData.UserInfo.access_token;
            // Starts as an empty array, so a failed request or a null response yields no devices
            // instead of null.
            string[] devices = new string[0];

            #region 从服务器取devices
            Dictionary<string, string> dic = new Dictionary<string, string>();
            dic.Add("Authorization", $"Bearer {token}");

            Stopwatch watch = new Stopwatch();
            watch.Start();

            HttpClientHelper.Get<DeviceQueryRequestData>(AccountApi.DeviceQueryApi, null,
                (responseData) =>
                {
                    if (responseData != null)
                        devices = responseData.devices;
                }, dic, false);
            watch.Stop();
            #endregion

            return devices;

        }


        /// <summary>
        /// 同步本地设备和远端设备的信息：以远端为准
        /// 指query之后，服务端和本地是一致的；
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool SyncDevicesInfoRemoteAndLocal()
        {
            var remote = QueryDevicesFromService();
            var local = RegEditHelper.GetRegistryDevices(RegEditHelper.ProductInfoPath, NewRegisterCodeKey, true);
            // Example: remote {A, B} and local {B, C} give add {A} and remove {C}. B is untouched,
            // and the result is true in every case.
            var add = remote.Except(local).ToArray();
            var remove = local.Except(remote).ToArray();
            if (add.Count() > 0)//SaveDevices要求devices.Length != 0
            {
                this.SaveDevices(add);
            }

            foreach (var badNew in remove)
            {
                RegEditHelper.RemoveRegistryDevices(RegEditHelper.ProductInfoPath, NewRegisterCodeKey, badNew);
            }

            return true;
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CleanOldRegisterInfo()
        {
            var keys = new List<string>();
            keys.Add(EnumProductInfoKey.Reginfo.ToString());
            keys.Add(EnumProductInfoKey.CloudCodeTime.ToString());
            RegEditHelper.DeleteRegistryData(RegEditHelper.ProductInfoPath, keys, "");
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        private string GetSystemInfo()
        {
            object cpuPart = null;

            string productInfo = string.Empty;

            try
            {
                // Takes the ProcessorId of the first processor and the SerialNumber of the first
                // baseboard that WMI returns. Either is null when its query returns nothing.
                object mb = new ManagementObjectSearcher("SELECT * FROM Win32_Processor").Get().Cast<ManagementObject>().Select(x => x.GetPropertyValue("ProcessorId")).FirstOrDefault();

                cpuPart = new ManagementObjectSearcher("select * from Win32_Baseboard").Get().Cast<ManagementObject>()
                .Select(x => x.GetPropertyValue("SerialNumber")).FirstOrDefault();

                string op = Environment.Is64BitOperatingSystem ? "是" : "否";

                productInfo = string.Format("ServerInfo", mb, op, cpuPart);

            }
            catch
            {
                // Any WMI exception replaces the whole value with this fixed string, so the login
                // request still carries an equipment field.
                productInfo = "ServerInfoFailure";
            }


            return productInfo;
        }

        #endregion
    }
}
