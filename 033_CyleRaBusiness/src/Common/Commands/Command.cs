/*
 * Synchronous ICommand built from delegates; with the one-argument constructor it can always
 * execute. CanExecute and Execute pass the parameter straight to the stored delegates.
 * CanExecuteChanged is never raised by this class, so bound controls re-query only on their own.
 */
using System;
using System.Windows.Input;

namespace CyleRa.Business.Common.Commands
{
    public class Command : ICommand
    {
        private readonly Predicate<object> _canExecute;
        private readonly Action<object> _execute;

        public event EventHandler CanExecuteChanged;

        public Command(Action<object> execute)
        {
            _canExecute = delegate { return true; };
            _execute = execute;
        }

        public Command(Action<object> execute, Predicate<object> canExecute)
        {
            _canExecute = canExecute;
            _execute = execute;
        }

        public bool CanExecute(object parameter)
        {
            return _canExecute(parameter);
        }

        public void Execute(object parameter)
        {
            _execute(parameter);
        }
    }
}
