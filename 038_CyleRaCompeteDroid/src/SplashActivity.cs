/*
 * Decides where the app goes at launch: once the service Locator reports ready, it opens the intro
 * screen on a first install, or otherwise opens the main screen on Home with any deep link URL.
 * Readiness is handled in two places, a ready listener set in OnCreate and cleared in OnDestroy,
 * and a direct IsReady check in OnResume. The URL comes from the launching Intent, which is
 * checked for push-notification extras first, then a view action's data, then a Marketing Cloud
 * notification message. The activity finishes itself after routing.
 */
using System;
using Android.App;
using Android.Content;
using Android.OS;
using Com.Salesforce.Marketingcloud;
using Com.Salesforce.Marketingcloud.Notifications;
using CyleRa.Compete.Bootstrapping;
using CyleRa.Compete.Droid.Base;
using CyleRa.Compete.Droid.Features.IntroScreen;
using CyleRa.Compete.Droid.Util;
using CyleRa.Compete.DeepLinking.Util;
using CyleRa.Compete.Navigation.Models;
using CyleRa.Compete.Services.IntroScreen;

namespace CyleRa.Compete.Droid
{
    /// <summary>
    /// The two intent filters let links on host compete.example open the app, one for the https
    /// scheme and one for the custom compete scheme, and each arrives as an ActionView intent.
    /// </summary>
    [Activity(MainLauncher = true, NoHistory = true, ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait
          , Theme = "@style/SplashTheme", LaunchMode = Android.Content.PM.LaunchMode.SingleTask)]
    [IntentFilter(new string[] { Android.Content.Intent.ActionView },
          DataScheme = "https", DataHost = "compete.example", Categories = new string[]
          {
         Android.Content.Intent.CategoryDefault,
         Android.Content.Intent.CategoryBrowsable
          })]
    [IntentFilter(new[] { Android.Content.Intent.ActionView },
          DataScheme = "compete", DataHost = "compete.example", Categories = new[]
          {
         Android.Content.Intent.CategoryDefault,
         Android.Content.Intent.CategoryBrowsable
          })]
    public class SplashActivity : BaseActivity
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            // The true here is paired with false in OnDestroy, so the listener is set only for
            // this activity's lifetime.
            Locator.SetReadyEventListener(OnLocatorIsReadyListener, true);
        }

        public override void SetStatusBarColor()
        {
            ActivityUtil.SetStatusBarColor(this, ColorUtil.GetColorFromResource(this, Resource.Color.colorPrimary));
        }

        protected override void OnResume()
        {
            base.OnResume();

            // Covers the case where the Locator was already ready before the listener could fire.
            if (Locator.Instance.IsReady)
            {
                LaunchMainActivity();
            }
        }

        protected override void OnDestroy()
        {
            Locator.SetReadyEventListener(OnLocatorIsReadyListener, false);

            base.OnDestroy();
        }

        protected void OnLocatorIsReadyListener(object sender, EventArgs e)
        {
            LaunchMainActivity();
        }

        protected void LaunchMainActivity()
        {
            string url = GetDeepLinkUrl();

            var service = Locator.Get<IAppIntroScreenService>();
            bool firstInstall = service.IsFirstInstall;

            // On a first install the intro screen opens and the deep link URL is not passed on.
            if (firstInstall)
            {
                StartActivity(new Intent(this, typeof(IntroActivity)));
            }
            else
            {
                MainActivity.ShowMainActivity(this, FeatureItem.Home, false, url);
            }

            Finish();
        }

        /// <summary>
        ///  handling deeplinks from native
        ///     * From push notifications
        ///     * From App links
        /// </summary>
        /// <returns></returns>
        protected string GetDeepLinkUrl()
        {
            if (Intent == null)
            {
                return null;
            }

            string url = null;
            // Either extra marks a push notification, and CompeteAppLink then supplies the target;
            // without it the notifications screen URL is used.
            if (Intent.HasExtra("pushNotification") || Intent.HasExtra("google.message_id"))
            {
                if (Intent.HasExtra("CompeteAppLink"))
                {
                    url = Intent.GetStringExtra("CompeteAppLink");
                }
                else
                {
                    // default to notifications if not specified
                    url = DeepLinkUtil.GetNotificationsUrl();
                }
            }
            else if (Intent.ActionView.Equals(Intent.Action))
            {
                // App links matching the filters land here. Equals on the constant returns false
                // when Intent.Action is null, so those intents fall through to the Marketing Cloud
                // check.
                url = Intent.DataString;
            }
            else
            {
                NotificationMessage msg = Com.Salesforce.Marketingcloud.Notifications.NotificationManager.ExtractMessage(Intent);
                // Only OpenDirect messages yield a URL. Otherwise url stays null and the main
                // screen opens without a deep link.
                if (msg != null && msg.InvokeType() == NotificationMessage.Type.OpenDirect)
                {
                    string notificationUrl = msg.Url();
                    url = notificationUrl;
                }
            }

            return url;
        }
    }
}
