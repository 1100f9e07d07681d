/*
 * Result of a finished web view navigation; Success is true exactly when no error was supplied, so
 * the parameterless constructor means success.
 */
using System;

namespace CyleRa.Business.Common.WebView.Managers
{
    public class NavigationEventArgs : EventArgs
    {
        public Exception Error { get; }

        public bool Success => Error == null;

        public NavigationEventArgs()
        {
        }

        public NavigationEventArgs(Exception error)
        {
            Error = error;
        }
    }
}
