/*
 * An ICommand that runs a parameterless action. It always reports that it can execute and ignores
 * the command parameter.
 */
using System;
using System.Windows.Input;

namespace IxdeNia.Helpers.Context
{
    /// <summary>
    /// 无参数命令
    /// </summary>
    public class RelayCommand : ICommand
    {
        private readonly Action _execute;

        public RelayCommand(Action execute)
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

        public void Execute(object parameter)
        {
            // A null action makes Execute do nothing instead of throwing.
            _execute?.Invoke();
        }
    }
}
