/*
 * Hosts a GolfIDAuthFragment in a portrait activity. Show writes the caller's success callback
 * into the shared IAuthDataContainer and then starts the activity. OnCreate reads the callback
 * back and gives it to the fragment, so Show must run first for the callback to arrive. Back
 * presses go to the fragment.
 */
using System;
using Android.App;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.App;
using Splat;
using CyleRa.Compete.Bootstrapping;
using CyleRa.Compete.Droid.Util;
using CyleRa.Compete.Util;
using Locator = CyleRa.Compete.Bootstrapping.Locator;

namespace CyleRa.Compete.Droid.Features.GolfIDAuth
{
    [Activity(Label = "GolfIDAuthActivity", Theme = "@style/GolfIDAuthTheme")]
    public class GolfIDAuthActivity : AppCompatActivity, View.IOnApplyWindowInsetsListener
    {
        /// <summary>
        /// Shared by Show and GetOnSuccessAction; the Intent carries no extras, so the callback
        /// reaches OnCreate only through the container under this key.
        /// </summary>
        protected static string OnSuccessActionKey = "OnSuccessActionKey";

        protected GolfIDAuthFragment Fragment { get; set; }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.activity);

            if (SupportFragmentManager is null)
            {
                ReportingUtil.ReportException(new Exception("SupportFragmentManager null in GolfIDAuthActivity.OnCreate"));
                // Returning here leaves the inflated layout with no fragment, no status-bar colour
                // and no orientation lock.
                return;
            }

            SetStatusBarColor();
            RequestedOrientation = Android.Content.PM.ScreenOrientation.Portrait;

            Fragment = GolfIDAuthFragment.NewInstance();

            Action onSuccessAction = GetOnSuccessAction();
            if (onSuccessAction != null)
            {
                Fragment.OnSuccessAction = onSuccessAction;
            }

            SupportFragmentManager.BeginTransaction().Replace(Resource.Id.container, Fragment).Commit();
        }

        public static void Show(Android.Content.Context context, Action onSuccess = null)
        {
            Android.Content.Intent intent = new Android.Content.Intent(context, typeof(GolfIDAuthActivity));

            // Written before the null-conditional start below, so the entry is stored even when
            // context is null and no activity starts.
            Locator.Get<IAuthDataContainer>().Put(onSuccess, OnSuccessActionKey);

            context?.StartActivity(intent);
        }

        public virtual Action GetOnSuccessAction()
        {
            Locator.Get<IAuthDataContainer>().TryGet(OnSuccessActionKey, out Action onSuccess);

            return onSuccess;
        }

        public virtual void SetStatusBarColor()
        {
            // Above API 34 (35 and later) the decor view's background is painted from the insets
            // callback; API 34 and below set the window's status-bar colour directly.
            if ((int)Build.VERSION.SdkInt > 34)
            {
                Window?.DecorView.SetOnApplyWindowInsetsListener(this);
                return;
            }

            Window?.SetStatusBarColor(ColorUtil.GetColorFromHex("#002F47").ToNative());
        }

        public override void OnBackPressed()
        {
            // Back navigation goes entirely to the fragment's back-button handler;
            // base.OnBackPressed is never called here.
            Fragment?.BackBtnClick(null, null);
        }

        public WindowInsets OnApplyWindowInsets(View v, WindowInsets insets)
        {
            insets?.GetInsets(WindowInsets.Type.StatusBars());
            v?.SetBackgroundColor(ColorUtil.GetColorFromHex("#002F47").ToNative());

            return insets;
        }
    }
}
