/*
 * An ICommand that passes its parameter to an action typed T, converting the parameter when
 * needed. It always reports that it can execute.
 */
using System;
using System.Windows.Input;

namespace IxdeNia.Helpers.Context
{
    /// <summary>
    /// 带参数命令：CommandParameter 转为 T（如 Window、int、TextBox）
    /// </summary>
    public class RelayCommand<T> : ICommand
    {
        private readonly Action<T> _execute;

        public RelayCommand(Action<T> execute)
        {
            _execute = execute;
        }

        /// <summary>
        /// 命令始终可执行，不会触发此事件
        /// </summary>
        public event EventHandler CanExecuteChanged { add { } remove { } }

        public bool CanExecute(object parameter)
        {
            return true;
        }

        /// <summary>
        /// A parameter already of type T is passed directly, and null becomes default(T). Anything
        /// else goes through Convert.ChangeType: for example, the string "2" becomes int 2, while
        /// "abc" for int throws.
        /// </summary>
        public void Execute(object parameter)
        {
            // XAML 中写的参数是文本（如 CommandParameter="2"），需转换为 T
            _execute?.Invoke(parameter is T value ? value : parameter == null ? default(T) : (T)Convert.ChangeType(parameter, typeof(T)));
        }
    }
}
