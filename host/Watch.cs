// The watch start: dotnet run --project host -- watch. The watch is a device that is not here; its
// core (037's WatchApp) runs beside the phone app in this process. The phone is Compete started as
// the device starts it (its Application opens the phone's side of the watch link); the watch runs
// WatchModuleLoader, then its home screen and, when the phone has a golfer signed in, the quick-play
// screen, printing what each shows.
using System;
using System.IO;
using System.Text;
using Android.App;
using CyleRa.Compete.Bootstrapping;
using CyleRa.Compete.CoursePlay.Services;
using CyleRa.Compete.WatchApp.CoursePlay;
using CyleRa.Compete.WatchApp.CoursePlay.ViewManagers;
using CyleRa.Compete.WatchApp.Core.Interfaces;
using CyleRa.Compete.WatchApp.Navigation;

namespace Host
{
    public sealed class Watch : IHomeViewManager, IQuickPlayViewManager
    {
        readonly StringBuilder screen = new StringBuilder ();
        QuickPlayViewModel quickPlay;
        bool shown;

        /// <summary>Starts the phone app and the watch; gives what the watch showed.</summary>
        public static string Start (string root, string dataDirectory)
        {
            AppHost.CreateApplication ("compete", root, dataDirectory);
            // The watch starts after the phone's start has settled (its first account push sent).
            ActivityThread.RunUntilIdle ();
            System.Threading.Thread.Sleep (2000);
            WatchModuleLoader.Loader.LoadAllModulesSync ();
            var watch = new Watch ();
            var home = new HomeViewModel (watch, Locator.Get<IWatchAuthService> ());
            home.ViewActivated ();
            for (var waited = 0; waited < 100 && !watch.shown; waited++)
                ActivityThread.RunUntilIdle (100, 1000);
            return watch.screen.ToString ();
        }

        public void ShowQuickPlay ()
        {
            screen.Append ("watch home: signed in\n");
            quickPlay = new QuickPlayViewModel (this, Locator.Get<IWatchAuthService> (), Locator.Get<IWatchRoundService> (), Locator.Get<ICoursePlayDataContainer> ());
            quickPlay.ViewActivated ();
        }

        public void OnNotAuthenticated ()
        {
            screen.Append (quickPlay == null ? "watch home" : "quick play").Append (": no golfer signed in on the phone\n");
            shown = true;
        }

        public void UpdateUi ()
        {
            screen.Append ("quick play: ").Append (quickPlay.UserInitials).Append (" handicap ").Append (quickPlay.HandicapText)
                .Append ("\n  [").Append (quickPlay.PrimaryActionText).Append (']');
            if (!quickPlay.SecondaryActionHidden)
                screen.Append (" [").Append (quickPlay.SecondaryActionText).Append (']');
            if (!quickPlay.CourseNameHidden)
                screen.Append (" at ").Append (quickPlay.CourseName);
            screen.Append ('\n');
            shown = true;
        }

        public void IsBusy (bool isBusy)
        {
        }

        public void ContinueToActiveRoundView ()
        {
        }

        public void ContinueToSetupRoundView ()
        {
        }

        public void ShowRoundScorecard ()
        {
        }
    }
}
