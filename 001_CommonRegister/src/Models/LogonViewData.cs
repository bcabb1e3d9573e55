/*
 * Holds bindable logon state: the logon response, account and usage strings, a busy flag and a
 * device registration result. The derived read-only properties (the two usage brushes and
 * IsRegisted) are computed from UserInfo on each read and have no setters. For that reason the
 * setters of UserInfo, UsedPCInfo and UsedDeviceInfo also raise notifications for those derived
 * names, so bindings re-read them.
 */
using CommonRegister.Helpers;

using CommonRegister.Models.HttpJsons;
using System.Windows.Media;

namespace CommonRegister.Models
{
    class LogonViewData : ViewDataBase
    {
        LogonResponseData _userInfo;
        /// <summary>
        /// Setting UserInfo also notifies IsRegisted because that flag is derived from it; the
        /// brushes are notified only when the usage strings are set.
        /// </summary>
        public LogonResponseData UserInfo { get { return _userInfo; } set { _userInfo = value; RaisePropertyChanged("UserInfo"); RaisePropertyChanged("IsRegisted"); } }

        string _account = null;
        public string Account { get { return _account; } set { _account = value; RaisePropertyChanged("Account"); } }


        string _ExpireTime = null;
        public string ExpireTime { get { return _ExpireTime; } set { _ExpireTime = value; RaisePropertyChanged("ExpireTime"); } }

        string _UsedPCInfo = null;
        public string UsedPCInfo { get { return _UsedPCInfo; } set { _UsedPCInfo = value; RaisePropertyChanged("UsedPCInfo"); RaisePropertyChanged("UsedpcInfoBrush"); } }

        string _UsedDeviceInfo = null;
        public string UsedDeviceInfo { get { return _UsedDeviceInfo; } set { _UsedDeviceInfo = value; RaisePropertyChanged("UsedDeviceInfo"); RaisePropertyChanged("UsedDeviceInfoBrush"); } }

        /// <summary>
        /// Returns red (255,47,47) when used PCs reach or exceed the total, for example 3 used of
        /// 3. It returns black when the total is -1, and also when UserInfo or auth is null,
        /// because the access throws and the catch returns black.
        /// </summary>
        public Brush UsedpcInfoBrush
        {
            get
            {
                Brush defaultBrush = new SolidColorBrush(Colors.Black);
                try
                {
                    if (UserInfo.auth.total_pcs == -1)
                        return new SolidColorBrush(Colors.Black);

                    if (UserInfo.auth.used_pcs >= UserInfo.auth.total_pcs)
                        return new SolidColorBrush(global::System.Windows.Media.Color.FromRgb(255, 47, 47));
                }
                catch
                {
                    return new SolidColorBrush(Colors.Black);
                }
                return defaultBrush;
            }
        }

        /// <summary>
        /// Follows the same rule for devices: black for a total of -1 or on any exception, red when
        /// used_devices reaches total_devices, otherwise black.
        /// </summary>
        public Brush UsedDeviceInfoBrush
        {
            get
            {
                Brush defaultBrush = new SolidColorBrush(Colors.Black);
                try
                {
                    if (UserInfo.auth.total_devices == -1)
                        return new SolidColorBrush(Colors.Black);

                    if (UserInfo.auth.used_devices >= UserInfo.auth.total_devices)
                        return new SolidColorBrush(global::System.Windows.Media.Color.FromRgb(255, 47, 47));
                }
                catch
                {
                    return new SolidColorBrush(Colors.Black);
                }
                return defaultBrush;
            }
        }

        bool _isGettingAuth = false;
        public bool IsGettingAuth { get { return _isGettingAuth; } set { _isGettingAuth = value; RaisePropertyChanged("IsGettingAuth"); } }




        int _registerDeviceResult = 0;
        public int RegisterDeviceResult { get { return _registerDeviceResult; } set { _registerDeviceResult = value; RaisePropertyChanged("RegisterDeviceResult"); } }


        /// <summary>
        /// Returns false without UserInfo. It returns true when the stored password passes
        /// CodeHelper.IsOldVertifyCode, whatever the token. Otherwise it is true only for a
        /// non-blank access_token.
        /// </summary>
        public bool IsRegisted
        {
            get
            {
                var info = UserInfo;
                if (info == null)
                    return false;
                if (CodeHelper.IsOldVertifyCode(info.Password))
                    return true;
                if (string.IsNullOrWhiteSpace(info.access_token))
                    return false;
                return true;
            }
        }
    }
}
