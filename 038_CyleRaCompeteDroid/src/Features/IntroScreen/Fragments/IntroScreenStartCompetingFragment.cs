/*
 * Defines the last intro screen, which offers Create Account, Login and Explore as Guest, plus a
 * background check that skips the screen for users who are already signed in. Unlike the paged
 * intro screens, it inflates its own layout and sets up its buttons directly. Every OnResume
 * starts the authentication check on a worker task and records the first install through
 * IAppIntroScreenService. If the check succeeds, it opens MainActivity on the main thread and
 * finishes the hosting activity. The concrete subclass maps the three buttons to account creation,
 * the main activity's MyGolf feature and the login screen.
 */
using System;
using System.Threading.Tasks;

using Android.Content;
using Android.OS;
using Android.Widget;

using AndroidX.Core.Content;
using AndroidX.Fragment.App;

using CyleRa.Compete.Bootstrapping;
using CyleRa.Compete.Droid.Account;
using CyleRa.Compete.Droid.Features.IntroScreen.Util;
using CyleRa.Compete.Droid.Util;
using CyleRa.Compete.Util;
using CyleRa.Compete.Navigation.Models;
using CyleRa.Compete.Services.IntroScreen;


using Cylera.Mobile.Services.AuthenticationService;

using Xamarin.Essentials;

namespace CyleRa.Compete.Droid.Features.IntroScreen.Fragments
{
    public abstract class BaseIntroScreenStartCompetingFragment : Fragment
    {
        public const string TAG = "IntroScreenStartCompetingFragment";

        Button CreateBtn;
        Button LoginBtn;
        Button ExploreBtn;

        TextView TitleTextView;

        ImageView CompeteLogo;
        ImageView BGImageView;

        public override Android.Views.View OnCreateView(Android.Views.LayoutInflater inflater, 
            Android.Views.ViewGroup container, Android.OS.Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.IntroScreenStartCompetingFragment, container, false);


            this.CreateBtn = view.FindViewById<Button>(Resource.Id.CreateBtn);
            this.CreateBtn.Click += OnCreateBtnClick;
            ThemingUtil.ApplyStyle(this.CreateBtn, CyleRa.Compete.Util.ControlStyle.Primary, TextStyle.Button);
            // Applied after ApplyStyle so this tint is the final one, even if the style sets its
            // own.
            this.CreateBtn.BackgroundTintList = Android.Content.Res.ColorStateList.ValueOf(
                new Android.Graphics.Color(ContextCompat.GetColor(this.Context, CyleRa.Compete.Droid.Resource.Color.navigation_buttons_color)));
            this.CreateBtn.Text = "Create Account";

            this.LoginBtn = view.FindViewById<Button>(Resource.Id.LoginBtn);
            this.LoginBtn.Click += OnLoginBtnClick;
            ThemingUtil.ApplyStyle(this.LoginBtn, CyleRa.Compete.Util.ControlStyle.Secondary, TextStyle.Button);
            this.LoginBtn.Text = "Login";
            
            this.ExploreBtn = view.FindViewById<Button>(Resource.Id.ExploreBtn);
            this.ExploreBtn.Click += OnExploreBtnClick;
            ThemingUtil.ApplyStyle(this.ExploreBtn, CyleRa.Compete.Util.ControlStyle.Explore, TextStyle.Button);
            this.ExploreBtn.Text = "Explore as Guest";


            this.TitleTextView = view.FindViewById<TextView>(Resource.Id.TitleTextView);
            this.TitleTextView.Text = "Start Competing!";



            this.CompeteLogo = view.FindViewById<ImageView>(Resource.Id.CompeteLogo);
            this.CompeteLogo.SetImageResource(Resource.Drawable.LaunchIconLarge);

            this.BGImageView = view.FindViewById<ImageView>(Resource.Id.introScreenStartBg);
            this.BGImageView.SetScaleType(ImageView.ScaleType.FitXy);
            this.BGImageView.SetImageResource(Resource.Drawable.intro_start_compete_bg);
            

            return view;
        }

        /// <summary>
        /// Runs on every resume, not only the first, so returning from login or account creation
        /// triggers a fresh authentication check.
        /// </summary>
        public override void OnResume()
        {
            base.OnResume();
            this.CheckIfAuthenticated();
            // Also called on every resume, so the first-install mark is set again each time the
            // screen is shown.
            this.SetInstalled();
        }

        protected virtual void SetInstalled()
        {
            Locator.Get<IAppIntroScreenService>().SetFirstInstall();
        }

        protected virtual void CheckIfAuthenticated()
        {
            // Runs on a thread-pool task so that awaiting the authentication service does not
            // block the UI thread; only the navigation is posted back to the main thread.
            Task.Run(async () =>
            {
                var isAuthenticated = await this.IsAuthenticatedAsync();
                // When the user is not authenticated nothing happens, and the screen stays up for
                // the user to choose.
                if (isAuthenticated)
                {
                    MainThread.BeginInvokeOnMainThread(() =>
                    {
                        // This starts MainActivity and finishes this activity; by the time the
                        // task completes, the fragment may already be detached, so it is skipped then.
                        var activity = this.Activity;
                        if (!this.IsAdded || activity == null)
                        {
                            return;
                        }
                        this.StartActivity(new Intent(activity, typeof(MainActivity)));
                        // Finishing the activity takes the intro flow out of the task, so pressing
                        // back in MainActivity does not return here.
                        activity.Finish();
                    });
                }
            });
        }

        /// <summary>
        /// Virtual so subclasses can replace the lookup; by default it resolves
        /// IAuthenticationService and awaits IsAuthenticated.
        /// </summary>
        protected virtual async Task<bool> IsAuthenticatedAsync()
        {
            var authenticationService = Locator.Get<IAuthenticationService>();
            var isAuthenticated = await authenticationService.IsAuthenticated();
            return isAuthenticated;
        }

        /// <summary>
        /// These abstract handlers, attached in OnCreateView, let the concrete subclass choose
        /// where each button leads.
        /// </summary>
        protected abstract void OnLoginBtnClick(object sender, EventArgs e);

        protected abstract void OnCreateBtnClick(object sender, EventArgs e);

        protected abstract void OnExploreBtnClick(object sender, EventArgs e);

    }

    public class IntroScreenStartCompetingFragment : BaseIntroScreenStartCompetingFragment
    {

        protected override void OnCreateBtnClick(object sender, EventArgs e)
        {
            // Starts account creation on top of this screen without finishing it, so back returns
            // here and OnResume checks authentication again.
            this.StartActivity(new Intent(this.Context, typeof(AccountCreationActivity)));
        }

        protected override void OnExploreBtnClick(object sender, EventArgs e)
        {
            // Guest entry: opens MainActivity on FeatureItem.MyGolf without checking
            // authentication.
            MainActivity.ShowMainActivity(this.Context, FeatureItem.MyGolf, true);
        }

        protected override void OnLoginBtnClick(object sender, EventArgs e)
        {
            // Opens the login screen through LoginActivity.Show, passing this fragment's context.
            LoginActivity.Show(this.Context, true);
        }
    }
}
