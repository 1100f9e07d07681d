/*
 * Adds typed CanExecute and Execute overloads to System.Windows.Input.ICommand.
 */
using System.Windows.Input;

namespace CyleRa.Business.Common.Commands
{
    public interface ICommand<in TArgs> : ICommand
    {
        bool CanExecute(TArgs parameter);
        void Execute(TArgs parameter);
    }
}
