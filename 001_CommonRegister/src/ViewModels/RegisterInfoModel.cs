/*
 * Holds the registration details shown to the user as bindable properties: email, version, expiry
 * date, device and PC limit and usage text, and visibility flags. Each writable property stores
 * its value in a backing field and then calls RaisePropertyChanged with its own name, so a bound
 * view refreshes after every set. The values are plain strings and flags with no parsing or
 * checks, so whoever fills the model decides their format.
 */
using CommonRegister.Helpers;
using TS.MvvmLight;

namespace CommonRegister.ViewModels
{
    public class RegisterInfoModel : BindBase
    {
        private string _registerEmail;
        public string RegisterEmail
        {
            get { return _registerEmail; }
            // The setter raises the change notice even when the new value equals the old one, so
            // repeated assignments still make the view re-read it; the same holds for every setter
            // here.
            set
            {
                _registerEmail = value;
                // The name is passed as a literal string, so renaming the property without
                // changing this text leaves bound views without updates.
                RaisePropertyChanged("RegisterEmail");
            }
        }

        private string _registerVersion;
        public string RegisterVersion
        {
            get { return _registerVersion; }
            set
            {
                _registerVersion = value;
                RaisePropertyChanged("RegisterVersion");
            }
        }

        private string _registerExpDate;
        public string RegisterExpDate
        {
            get { return _registerExpDate; }
            set
            {
                _registerExpDate = value;
                RaisePropertyChanged("RegisterExpDate");
            }
        }

        /// <summary>
        /// Has no backing field and never raises a change notice: it reads the flag from
        /// ResourceDictionaryHelper on each get, so a view sees a changed flag only when it reads
        /// the property again.
        /// </summary>
        public bool IsRegisterDeviceInfoVisible
        {
            get { return ResourceDictionaryHelper.IsShowDeviceLimit; }
        }

        private bool _isRegisterPCInfoVisible;
        public bool IsRegisterPCInfoVisible
        {
            get { return _isRegisterPCInfoVisible; }
            set
            {
                _isRegisterPCInfoVisible = value;
                RaisePropertyChanged("IsRegisterPCInfoVisible");
            }
        }

        private bool _isRegisterDeviceUnlimitedVisible;
        public bool IsRegisterDeviceUnlimitedVisible
        {
            get { return _isRegisterDeviceUnlimitedVisible; }
            set
            {
                _isRegisterDeviceUnlimitedVisible = value;
                RaisePropertyChanged("IsRegisterDeviceUnlimitedVisible");
            }
        }

        private bool _isRegisterPCUnlimitedVisible;
        public bool IsRegisterPCUnlimitedVisible
        {
            get { return _isRegisterPCUnlimitedVisible; }
            set
            {
                _isRegisterPCUnlimitedVisible = value;
                RaisePropertyChanged("IsRegisterPCUnlimitedVisible");
            }
        }

        private string _registerDeviceLimitInfo;
        public string RegisterDeviceLimitInfo
        {
            get { return _registerDeviceLimitInfo; }
            set
            {
                _registerDeviceLimitInfo = value;
                RaisePropertyChanged("RegisterDeviceLimitInfo");
            }
        }

        private string _registerDeviceUsedInfo;
        public string RegisterDeviceUsedInfo
        {
            get { return _registerDeviceUsedInfo; }
            set
            {
                _registerDeviceUsedInfo = value;
                RaisePropertyChanged("RegisterDeviceUsedInfo");
            }
        }

        private string _registerPCLimitInfo;
        public string RegisterPCLimitInfo
        {
            get { return _registerPCLimitInfo; }
            set
            {
                _registerPCLimitInfo = value;
                RaisePropertyChanged("RegisterPCLimitInfo");
            }
        }

        private string _registerPCUsedInfo;
        public string RegisterPCUsedInfo
        {
            get { return _registerPCUsedInfo; }
            set
            {
                _registerPCUsedInfo = value;
                RaisePropertyChanged("RegisterPCUsedInfo");
            }
        }
    }
}
