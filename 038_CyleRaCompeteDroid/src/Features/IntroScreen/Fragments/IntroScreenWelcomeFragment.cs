/*
 * Defines the first intro screen, a welcome page with a title, a subtitle, a stretched background
 * and a Continue button. The base class inflates its own layout instead of the shared paged intro
 * layout, and leaves the Continue action abstract. Each time its view is created, the concrete
 * subclass marks the platform service as loaded, and on Continue it replaces itself with the GPS
 * page.
 */
using System;

using Android.OS;
using Android.Views;
using ViewGroup = Android.Views.ViewGroup;
using Android.Widget;

using AndroidX.Fragment.App;

using CyleRa.Compete.Base.Models;
using CyleRa.Compete.Bootstrapping;
using CyleRa.Compete.Droid.Base;
using CyleRa.Compete.Droid.Util;
using CyleRa.Compete.Services.Common;
using CyleRa.Compete.Util;

using Xamarin.Essentials;

namespace CyleRa.Compete.Droid.Features.IntroScreen.Fragments
{
    public abstract class BaseIntroScreenWelcomeFragment : BaseFragment
    {
        public const string TAG = "IntroScreenWelcomeFragment";

        TextView titleTextView;
        TextView subTitleTextView;


        ImageView bgImageView;

        Button continueBtn;

        /// <summary>
        /// Attached to the Continue button in OnCreateView; each subclass decides where it leads.
        /// </summary>
        protected abstract void OnContinueBtnClick(object sender, EventArgs e);


        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.IntroScreenWelcomeFragment, container, false);

            titleTextView = view.FindViewById<TextView>(Resource.Id.TitleTextView);
            titleTextView.Text = "Welcome to\nCyleRa Compete";

            subTitleTextView = view.FindViewById<TextView>(Resource.Id.SubTitleTextView);
            subTitleTextView.Text = "Challenge your friends, track your rounds and " +
                "play your best golf ever.  Are you ready? GAME ON!";

            bgImageView = view.FindViewById<ImageView>(Resource.Id.BGImageView);
            // FitXy stretches the background to the view's bounds, ignoring aspect ratio.
            bgImageView.SetScaleType(ImageView.ScaleType.FitXy);
            bgImageView.SetImageResource(Resource.Drawable.raster_screen_1);


            continueBtn = view.FindViewById<Button>(Resource.Id.continueBtn);
            continueBtn.Text = "Continue";
            // Subscribed on the button from the current inflation, so each new view gets a single
            // handler.
            continueBtn.Click += OnContinueBtnClick;
            ThemingUtil.ApplyStyle(continueBtn, CyleRa.Compete.Util.ControlStyle.Secondary, CyleRa.Compete.Util.TextStyle.Button);

            return view;
        }
    }

    public class IntroScreenWelcomeFragment : BaseIntroScreenWelcomeFragment
    {
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = base.OnCreateView(inflater, container, savedInstanceState);

            // Set after the base has inflated and bound the view, on every view creation; after
            // the first time it simply stays true.
            Locator.Get<IPlatformService>().IsLoaded = true;

            return view;
        }

        protected override void OnContinueBtnClick(object sender, EventArgs e)
        {
            // Posted to the main thread, so it runs later rather than inside the click handler.
            MainThread.BeginInvokeOnMainThread(() =>
            {
                // Replaces the content container with a new GPS page; the first animation pair
                // plays now and the second on a pop.
                this.FragmentManager.BeginTransaction().SetCustomAnimations(
                Resource.Animation.enter_from_right, Resource.Animation.exit_to_left,
                Resource.Animation.enter_from_left, Resource.Animation.exit_to_right)
                .Replace(Android.Resource.Id.Content, new IntroScreenGpsFragment(), nameof(IntroScreenGpsFragment)).Commit(); 
            });
        }
    }
}
