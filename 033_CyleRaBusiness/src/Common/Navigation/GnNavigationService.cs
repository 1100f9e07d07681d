/*
 * Routes a navigation target either to in-app navigation or to a web view, each carried out by an
 * injected async command. A path that begins with "/" counts as in-app; anything else is parsed as
 * an absolute URI for the web view. When a command's CanExecute refuses, the call returns a
 * completed task and does nothing.
 */
using System;
using System.Threading.Tasks;
using CyleRa.Business.Common.Commands;
using CyleRa.Business.Inbox.Commands;

namespace CyleRa.Business.Common.Navigation
{
    public class GnNavigationService : INavigationService
    {
        private readonly AsyncCommand<string> _navigateInsideAppCommand;
        private readonly AsyncCommand<OpenInWebViewCommandArgs> _openInWebViewCommand;

        public GnNavigationService(NavigateInAppCommand navigateInsideAppCommand, OpenInWebViewCommand openInWebViewCommand)
        {
            // Both commands are required; a null one throws at construction.
            _navigateInsideAppCommand = navigateInsideAppCommand ?? throw new ArgumentNullException(nameof(navigateInsideAppCommand));
            _openInWebViewCommand = openInWebViewCommand ?? throw new ArgumentNullException(nameof(openInWebViewCommand));
        }

        public Task NavigateInsideAppOrOpenWebViewAsync(string pathToNavigate, string title=null)
        {
            if (string.IsNullOrWhiteSpace(pathToNavigate)) throw new ArgumentNullException(nameof(pathToNavigate));

            // For example "/account" goes in-app, while a full URL with a scheme opens in the web
            // view.
            var isNativeNavPath = pathToNavigate.StartsWith("/");
            if (isNativeNavPath)
            {
                return NavigateInsideAppAsync(pathToNavigate);
            }
            else
            {
                return OpenWebViewAsync(pathToNavigate, title);
            }
        }

        public Task NavigateInsideAppAsync(string pathToNavigate)
        {
            if (_navigateInsideAppCommand.CanExecute(pathToNavigate))
            {
                // ExecuteAsync checks CanExecute again inside ExecuteCore and throws if the state
                // changed in between.
                return _navigateInsideAppCommand.ExecuteAsync(pathToNavigate);
            }

            return Task.CompletedTask;
        }

        public Task OpenWebViewAsync(string pathToNavigate, string title = null)
        {
            // new Uri throws UriFormatException for a relative or malformed string, so a path that
            // lacks both a leading "/" and a scheme fails here.
            var commandArg = new OpenInWebViewCommandArgs(new Uri(pathToNavigate), title);
            if (_openInWebViewCommand.CanExecute(commandArg))
            {
                return _openInWebViewCommand.ExecuteAsync(commandArg);
            }

            return Task.CompletedTask;
        }
    }
}
