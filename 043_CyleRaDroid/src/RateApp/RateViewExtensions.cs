/*
 * Drives the rate-the-app flow for activities. ShowRateMessage hands a UI-thread popup action to
 * RateThisAppHelper on a background task. The popup's sure button records the rating and opens the
 * store listing. A broadcast path lets other code trigger the prompt through one receiver kept in
 * a static field.
 */
using Android.App;
using Android.Content;
using Uri = Android.Net.Uri;
using SolreZo.AppConfig;
using CyleRa.Business.Helpers;
using CyleRa.Business.Service;
using CyleRa.Business.Services.AppConfig;
using CyleRa.Model;
using Cylera.Mobile.Services.Common.Droid.Util;
using System;
using System.Threading.Tasks;
using FragmentManager = AndroidX.Fragment.App.FragmentManager;
using FragmentTransaction = AndroidX.Fragment.App.FragmentTransaction;
using AndroidX.AppCompat.App;

namespace CyleRa.Droid.RateApp
{
    public static class RateViewExtensions
    {
        /// <summary>
        /// Read on every access, so the current config is used. It is null when the configs or the
        /// RateApp section are missing, and the two URL properties below are then null too.
        /// </summary>
        public static RateAppConfig RateAppConfig => AppConfigService.Configs?.RateApp;
        public static string DirectAppStoreUrl => RateAppConfig?.DirectAppStoreUrl;
        public static string AppStoreUrl => RateAppConfig?.RateAppUrlDroid;

        public const string RATE_THIS_APP_TAG = "RATE_THIS_APP_TAG";
        /// <summary>
        /// Only one receiver is kept, so registering again replaces the reference and Unregister
        /// reaches only the latest one.
        /// </summary>
        static RateAppBroadcastReceiver rateAppReceiver;

        public static void ShowRateMessage(this Activity context, Action customAction = null)
        {
            Action ShowPopUpAction = () =>
            {
                context.RunActionOnUiThread(() =>
                {

               CustomRateThisAppDialog customRateThisAppDialog = new CustomRateThisAppDialog();
               customRateThisAppDialog.OnClickBtnSure = () =>
               {
                   RateThisAppHelper.SaveRateThisAppInfo(true);
                   context.RateAppInGooglePlay();
                   customAction?.Invoke();
               };
                customRateThisAppDialog.OnClickBtnNotNow = customAction;
                if (customRateThisAppDialog?.Dialog?.IsShowing != true)
                {
                    // Only AppCompat activities have the support fragment manager, so no dialog is
                    // shown on any other activity.
                    if (context is AppCompatActivity activity)
                    {
                        FragmentManager fragmentManager = activity.SupportFragmentManager;
                        FragmentTransaction transaction = fragmentManager.BeginTransaction().Add(customRateThisAppDialog, RATE_THIS_APP_TAG);
                        // CommitAllowingStateLoss lets the add go through even after the activity
                        // has saved its state, where Commit would throw.
                        transaction.CommitAllowingStateLoss();
                    }
                }
                });
    };
            // RateThisAppHelper is given both the popup action and the caller's action and decides
            // whether the popup is shown.
            Task.Run(() => RateThisAppHelper.ShowRateThisAppAsync(ShowPopUpAction, customAction));

        }

        public static void RateAppInGooglePlay(this Activity context)
        {
          context.OpenAppInGooglePlay();
        }

        public static void OpenAppInGooglePlay(this Activity context, string pkg = null)
        {
            pkg = pkg ?? context.PackageName;
            // Both config URLs are format strings with the package name at {0}; a null config URL
            // stays null, and nothing is opened when neither is available.
            var directFormat = DirectAppStoreUrl;
            var appFormat = AppStoreUrl;
            var directAppStoreUrl = directFormat == null ? null : string.Format(directFormat, pkg);
            var appStoreUrl = appFormat == null ? null : string.Format(appFormat, pkg);
            if (directAppStoreUrl == null && appStoreUrl == null)
                return;
       
            context.OpenAppInGooglePlay(directAppStoreUrl, appStoreUrl);
        }

        public static void OpenAppInGooglePlay(this Activity context, string directAppStoreUrl, string appStoreUrl)
        {
            // NoHistory keeps the store screen out of the back stack once it is left. NewDocument
            // with MultipleTask opens it as its own task.
            const ActivityFlags intentFlags = ActivityFlags.NoHistory | ActivityFlags.NewDocument | ActivityFlags.MultipleTask;

            try
            {
                var uri = Uri.Parse(directAppStoreUrl);
                var intent = new Intent(Intent.ActionView, uri);
                intent.AddFlags(intentFlags);
                context.StartActivity(intent);
            }
            catch
            {
                // Reached when parsing or starting the direct link throws, for example when no app
                // can handle it. The web URL is then tried with the same flags.
                var uri = Uri.Parse(appStoreUrl);
                var intent = new Intent(Intent.ActionView, uri);
                intent.AddFlags(intentFlags);
                context.StartActivity(intent);
            }
        }


        public static void SendRateAppBroadcast(Context context)
        {
            // An implicit broadcast that carries only the action. The receiver registered by
            // RegisterRateAppReceiver answers it by running ShowRateApp.
            Intent intent = new Intent(RateAppBroadcastReceiver.ActionName);
            context.SendBroadcast(intent);
        }

       
        
        public static void RegisterRateAppReceiver(Activity activity)
        {
            rateAppReceiver = new RateAppBroadcastReceiver();
            // The callback captures this activity, so the prompt opens on it until Unregister
            // clears the callback.
            rateAppReceiver.ShowRateApp = () => activity.ShowRateMessage();
          
            activity?.RegisterReceiver(rateAppReceiver, new IntentFilter(RateAppBroadcastReceiver.ActionName));
        }


        public static void UnregisterRateAppReceiver(Activity activity)
        {
            // Clearing the callback first means a late broadcast does nothing, even if
            // unregistering fails below.
            if (rateAppReceiver != null)
                rateAppReceiver.ShowRateApp = null;

            try
            {
                if (activity == null)
                    return;
                activity.UnregisterReceiver(rateAppReceiver);
            }
            catch (Exception ex)
            {
                // Unregistering a receiver that is not registered on this activity throws. The
                // exception is logged here instead of reaching the caller.
                ExceptionService.LogException(ex, nameof(RateViewExtensions), nameof(UnregisterRateAppReceiver));
            }

        }
    }
}
