// Stand-in for the host framework assembly TS.MvvmLight, written from its callers in CommonRegister.
using System.ComponentModel;

namespace TS.MvvmLight
{
    public class BindBase : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }

    public class ViewModelBase : BindBase
    {
        public static bool IsInDesignModeStatic => LicenseManager.UsageMode == LicenseUsageMode.Designtime;
    }
}
