/*
 * Wraps a predicate and an action as a WPF command; each call casts its object parameter to T, and
 * WPF re-checks whether the command is enabled whenever CommandManager suggests a requery.
 */
using System;
using System.Windows.Input;

namespace LabelingApp.ViewModel
{
    /// <summary>
    /// Command built from a can-execute predicate and an action, both taking the parameter as T.
    /// </summary>
    public class RelayCommand<T> : ICommand
    {
        private readonly Predicate<T> _canExecute;
        private readonly Action<T> _execute;

        public RelayCommand(Predicate<T> canExecute, Action<T> execute)
        {
            _canExecute = canExecute;
            _execute = execute;
        }

        public bool CanExecute(object parameter)
        {
            // With a null predicate the command is always enabled.
            return _canExecute == null || _canExecute((T)parameter);
        }

        public void Execute(object parameter)
        {
            _execute((T)parameter);
        }

        public event EventHandler CanExecuteChanged
        {
            // Handlers subscribe to CommandManager.RequerySuggested, so enablement refreshes on
            // WPF's own requery cycle and not through an event this class raises.
            add { CommandManager.RequerySuggested += value; }
            remove { CommandManager.RequerySuggested -= value; }
        }
    }
}
