/*
 * Wraps an execute delegate and an optional can-execute predicate as an ICommand for binding.
 */
using System;
using System.Windows.Input;

namespace CommonRegister.ViewModels
{
    internal class VMCommand : ICommand
    {
        private Func<object, bool> _canExecute;
        private Action<object> _execute;

        /// <summary>
        /// cotr
        /// </summary>
        /// <param name="execute"></param>
        public VMCommand(Action<object> execute) : this(execute, null) { }

        /// <summary>
        /// cotr
        /// </summary>
        /// <param name="execute"></param>
        /// <param name="canExecute"></param>
        public VMCommand(Action<object> execute, Func<object, bool> canExecute)
        {
            _execute = execute;
            _canExecute = canExecute;
        }

        public bool CanExecute(object parameter)
        {
            // With no predicate the command is always enabled.
            if (_canExecute == null)
            {
                return true;
            }

            return _canExecute(parameter);
        }

        public event EventHandler CanExecuteChanged
        {
            add
            {
                // Only commands with a predicate subscribe to CommandManager.RequerySuggested,
                // since a command without one never changes its enabled state.
                if (_canExecute != null)
                    CommandManager.RequerySuggested += value;
            }
            remove
            {
                if (_canExecute != null)
                    CommandManager.RequerySuggested -= value;
            }
        }

        public void Execute(object parameter)
        {
            // Execute checks CanExecute again and does nothing when no execute delegate was given,
            // so calling it directly on a disabled command has no effect.
            if (_execute != null && CanExecute(parameter))
                _execute(parameter);
        }
    }
}
