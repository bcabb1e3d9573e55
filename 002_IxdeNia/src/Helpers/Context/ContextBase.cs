/*
 * Base class for view models. It raises PropertyChanged with the name given and offers an empty
 * virtual Init for derived classes to override.
 */
using System.ComponentModel;

namespace IxdeNia.Helpers.Context
{
    /// <summary>
    /// ViewModel基类：属性变更通知
    /// </summary>
    public class ContextBase : INotifyPropertyChanged
    {
        /// <summary>
        /// 属性变更事件
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// 通知界面属性已变更
        /// </summary>
        protected void OnPropertyChanged(string propertyName)
        {
            // The name is passed exactly as written, so a misspelled name updates no binding and
            // raises no error.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// 初始化（派生类在构造时调用，需要时重写）
        /// </summary>
        protected virtual void Init()
        {
        }
    }
}
