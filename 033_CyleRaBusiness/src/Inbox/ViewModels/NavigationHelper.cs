/*
 * Converts a notification direction into the ICommand bound to a notification button. Directions
 * to an in-app location resolve the in-app navigation command, and web URLs resolve the web-view
 * command. Any other direction type gets no command.
 */
using CyleRa.Business.Inbox.Commands;
using CyleRa.Business.Services.CourseAppsAPI.ApiModels.Notifications;
using System;
using System.Windows.Input;
using CyleRa.Business.Common.Commands;

namespace CyleRa.Business.Inbox.ViewModels
{
    /// <summary>
    /// Static class to get ICommand to use as a navigation command INSIDE the app, relative to main tabs host/container
    /// </summary>
    public static class NavigationHelper
    {
        public static ICommand GetNavigateCommand(NotificationDirection direction)
        {
            if (direction == null)
                throw new System.ArgumentNullException(nameof(direction));

            switch (direction.DirectionType)
            {
                case NotificationDirectionType.AppLocation:
                    return GetNavigateInsideAppCommand(direction.Url);
                case NotificationDirectionType.Url:
                    return GetNavigateToUrlCommand(direction.Url, direction.Text);
                default:
                    // Callers receive null for other direction types, and
                    // InAppNotificationViewModel assigns that null as the button command as is.
                    return null;
            }
        }

        private static ICommand GetNavigateToUrlCommand(string urlToNavigate, string title = null)
        {
            // This check runs while mapping. A blank, relative or malformed URL
            // therefore yields a command that can never execute.
            if (!Uri.TryCreate(urlToNavigate, UriKind.Absolute, out var uri)) return new Command((object o) => { }, (object o) => false);

            var commandArgs = new OpenInWebViewCommandArgs(uri, title);
            // The web-view command is resolved once, when the button is built, and is shared by
            // its execute and can-execute delegates.
            var command = Locator.Get<OpenInWebViewCommand>();
            return new Command((object o) =>
            {
                // Execute checks CanExecute again, so a button invoked after the command becomes
                // unavailable does nothing.
                if (command.CanExecute(commandArgs))
                {
                    command.ExecuteAsync(commandArgs);
                }
            }, (object o) => command.CanExecute(commandArgs));
        }

        private static ICommand GetNavigateInsideAppCommand(string relativeLinkToNavigate)
        {
            // The link is not validated here. Whether it can run is left to NavigateInAppCommand's
            // CanExecute, which is asked each time.
            var command = Locator.Get<NavigateInAppCommand>();
            return new Command((object o) =>
            {
                var url = relativeLinkToNavigate;
                if (command.CanExecute(url))
                {
                    command.ExecuteAsync(url);
                }
            }, (object o) => command.CanExecute(relativeLinkToNavigate));
        }
    }
}
