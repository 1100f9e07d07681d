using System;
using CyleRa.Compete.Alerts.Models;
using CyleRa.Compete.Alerts.Util;
using CyleRa.Compete.Util;

namespace CyleRa.Compete.Errors
{
    /// <summary>
    /// The app's fallback for an error no screen handles: an alert with the error's title (a
    /// GeneralException carries one) and message.
    /// </summary>
    public static class ErrorUtil
    {
        public const string DefaultTitle = "Error";
        public const string UnknownErrorText = "An unknown error occurred, please try again later.";

        public static void HandleError(Exception error)
        {
            if (error == null) return;

            var title = (error as GeneralException)?.Title ?? DefaultTitle;
            var message = string.IsNullOrWhiteSpace(error.Message) ? UnknownErrorText : error.Message;

            var alert = new Alert.Builder()
                .SetTitle(title)
                .SetMessage(message)
                .AddAction(TextResource.DialogActionOK)
                .Build();

            AlertUtil.PresentAlert(alert);
        }
    }
}
