/*
 * Bindable view state for the UI: running and stopping flags, an integer result also exposed as an
 * enum, run info and the current operation type. Each setter except CurrentOperate raises a change
 * notification through the base class, even when the value is unchanged.
 */
using CommonRegister.Enums;
using CommonRegister.Models.HttpJsons;

namespace CommonRegister.Models
{
    /// <summary>
    /// 用于UI显示的数据
    /// </summary>
    internal class ViewDataBase : TS.MvvmLight.BindBase
    {
        #region Stopping
        private bool _isStopping;
        public bool IsStopping
        {
            get => _isStopping;
            set
            {
                this._isStopping = value;
                RaisePropertyChanged("IsStopping");
            }
        }
        #endregion

        #region Running
        private bool _isRunning;
        public bool IsRunning
        {
            get => _isRunning;
            set
            {
                this._isRunning = value;
                RaisePropertyChanged("IsRunning");
            }
        }
        #endregion

        #region Result
        /// <summary>
        /// ResultType is computed from this field, so the setter also notifies ResultType; without
        /// that, bindings to the enum would show a stale value.
        /// </summary>
        private int _resultValue;
        public int ResultValue
        {
            get => _resultValue;
            set
            {
                _resultValue = value;
                RaisePropertyChanged("ResultValue");
                RaisePropertyChanged("ResultType");
            }
        }
        /// <summary>
        /// A plain cast, so an integer with no matching enum member still yields that numeric value
        /// rather than failing.
        /// </summary>
        public EnumResultType ResultType
        {
            get => (EnumResultType)_resultValue;
        }
        private RunInfo _resultInfo;
        public RunInfo ResultInfo
        {
            get => _resultInfo;
            set
            {
                this._resultInfo = value;
                RaisePropertyChanged("ResultInfo");
            }
        }
        #endregion

        #region CurrentOperate
        private EnumCommonRegisterOperateType _currentOperate;

        public EnumCommonRegisterOperateType CurrentOperate { get => _currentOperate; internal set => _currentOperate = value; }
        #endregion

        public ViewDataBase()
        {
        }
    }
}
