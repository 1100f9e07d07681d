/*
 * Declares awaitable command contracts, one parameterless and one whose argument type is
 * contravariant.
 */
using System.Threading.Tasks;

namespace CyleRa.Business.Common.Commands
{
    public interface IAsyncCommand
    {
        bool CanExecute();
        Task ExecuteAsync();
    }

    public interface IAsyncCommand< in TArg >
    {
        bool CanExecute(TArg argument);
        Task ExecuteAsync(TArg argument);
    }
}
