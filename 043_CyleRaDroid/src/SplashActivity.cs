using System;
using Android.App;
using Android.Content;
using Android.OS;
using CyleRa.Business;
using CyleRa.Business.Service;
using CyleRa.Business.Services.DeepLinks;
using CyleRa.Business.Services.AppEntryFlow.Service;
using CyleRa.Droid.AppEntry;
using CyleRa.Droid.Base;

namespace CyleRa.Droid
{
    /// <summary>
    /// The launcher: waits until the modules are loaded, then shows the intro when it is due and
    /// the main screen otherwise. NoHistory and Finish keep it off the back stack.
    /// </summary>
    [Activity(MainLauncher = true, NoHistory = true, ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]
    public class SplashActivity : BaseActivity
    {
        private bool launched;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            Locator.SetReadyEventListener(OnLocatorIsReadyListener, true);
        }

        protected override void OnResume()
        {
            base.OnResume();

            // The locator may have become ready before this activity subscribed.
            if (Locator.IsReady)
            {
                LaunchNextScreen();
            }
        }

        protected override void OnDestroy()
        {
            Locator.SetReadyEventListener(OnLocatorIsReadyListener, false);

            base.OnDestroy();
        }

        protected void OnLocatorIsReadyListener(object sender, EventArgs e)
        {
            if (Locator.IsReady)
            {
                RunOnUiThread(LaunchNextScreen);
            }
        }

        protected void LaunchNextScreen()
        {
            if (launched) return;
            launched = true;

            // A link the app was opened with waits in the deep-link service until the main screen
            // is ready for it.
            if (!string.IsNullOrEmpty(Intent?.DataString))
            {
                Locator.Get<IDeepLinkService>().TryOpenDeepLink(Intent.DataString);
            }

            var presenter = Locator.Get<IAppEntryPresenterService>();
            presenter.AppEntryPresentHandler = () => RunOnUiThread(() => Launch(typeof(AppEntryActivity)));
            presenter.AppEntryNotPresentHandler = () => RunOnUiThread(() => Launch(typeof(MainActivity)));
            presenter.AppEntryErrorHandler = e =>
            {
                ExceptionService.LogException(e, nameof(SplashActivity), nameof(LaunchNextScreen));
                RunOnUiThread(() => Launch(typeof(MainActivity)));
            };
            presenter.PresentAppEntryIfNeeded();
        }

        private void Launch(Type activityType)
        {
            var intent = new Intent(this, activityType);
            // A link from a notification goes on to the screen that opens it.
            if (Intent?.Extras != null)
            {
                intent.PutExtras(Intent.Extras);
            }
            StartActivity(intent);
            Finish();
        }
    }
}
