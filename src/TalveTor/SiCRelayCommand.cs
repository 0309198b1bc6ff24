/*
 * Adapts an action and an optional predicate to WPF's ICommand, so view models can expose their
 * methods as bindable commands.
 */
using System;
using System.Windows.Input;

namespace TalveTor
{
    /// <summary>
    /// A command that runs the given action; WPF asks the predicate again whenever it requeries.
    /// </summary>
    public class SiCRelayCommand : ICommand
    {
        private readonly Action<object> _execute;
        private readonly Predicate<object> _canExecute;

        public SiCRelayCommand(Action<object> execute)
            : this(execute, null)
        {
        }

        public SiCRelayCommand(Action<object> execute, Predicate<object> canExecute)
        {
            _execute = execute ?? throw new ArgumentNullException(nameof(execute));
            // A null predicate is allowed and makes CanExecute always true.
            _canExecute = canExecute;
        }

        public event EventHandler CanExecuteChanged
        {
            // Nothing in this class raises the event. Handlers run only when CommandManager
            // requeries, as WPF does after input or on InvalidateRequerySuggested.
            add { CommandManager.RequerySuggested += value; }
            remove { CommandManager.RequerySuggested -= value; }
        }

        public bool CanExecute(object parameter)
        {
            return _canExecute == null || _canExecute(parameter);
        }

        public void Execute(object parameter)
        {
            _execute(parameter);
        }
    }
}
