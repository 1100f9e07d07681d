using Android.App;
using CyleRa.Compete.Alerts.Interfaces;
using CyleRa.Compete.Alerts.Util;
using Tests.CompeteCore;

namespace Tests.CompeteNav
{
    public static class CompeteNavHost
    {
        /// <summary>
        /// Stops the app; the alerts go back to the test presenter of the Compete core tests, if
        /// those loaded the app before (the app's start had put its own presenter in).
        /// </summary>
        public static void Stop()
        {
            ActivityThread.Stop();
            if (CompeteHost.Alerts != null)
            {
                AlertUtil.Presenter = (IAlertPresenter)CompeteHost.Alerts;
            }
        }
    }
}
