/*
 * Declares three navigation calls: in-app, web view with optional title, and one choosing between
 * them for a path.
 */
using System.Threading.Tasks;

namespace CyleRa.Business.Common.Navigation
{
    public interface INavigationService
    {
        Task NavigateInsideAppOrOpenWebViewAsync(string pathToNavigate, string title = null);

        Task NavigateInsideAppAsync(string pathToNavigate);

        Task OpenWebViewAsync(string pathToNavigate, string title = null);
    }
}
