/*
 * Tracks first-install state and asks for notification permission, reporting back through a
 * success callback or an error callback.
 */
using System;
using Newtonsoft.Json;

namespace CyleRa.Compete.Services.IntroScreen
{
    public interface IAppIntroScreenService
    {
        bool IsFirstInstall { get; }

        void SetFirstInstall();

        void RequestNotificationPermissions(Action callBack, Action<Exception> onError);
    }
}
