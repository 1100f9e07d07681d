/*
 * Defines the GPS intro page, whose enable button asks a view model for permissions and whose Skip
 * button moves on. The fragment also serves as the view manager passed into
 * AppIntroScreenGpsViewModel, which lets the view model call back into NavigateToNextScreen and
 * IsBusy. The view model is built through the abstract CreateViewModel at the start of each
 * OnCreateView, before the buttons exist.
 */
using System;

using AndroidX.Fragment.App;

using CyleRa.Compete.Base.ViewManagers;
using CyleRa.Compete.Features.IntroScreen.ViewManagers;
using CyleRa.Compete.Features.IntroScreen.ViewModels;

using Xamarin.Essentials;

namespace CyleRa.Compete.Droid.Features.IntroScreen.Fragments
{
	public abstract class BaseIntroScreenGpsFragment : BaseIntroScreenFragment, IAppIntroScreenViewManager
	{
		public const string TAG = "IntroScreenGpsFragment";

		/// <summary>
		/// Replaced with a fresh instance every time the view is created.
		/// </summary>
		protected AppIntroScreenGpsViewModel viewModel;


		protected override string TitleText { get; set; } = "GPS, Scoring, and Stats";
		protected override string SubTitleText { get; set; } = "Pick the perfect club for every shot, and track every round with GPS maps for 30,000+ golf courses";
		protected override string EnableBtnText { get; set; } = "Enable GPS";
		/// <summary>
		/// Labelled "Skip" because Next leaves this page without enabling GPS.
		/// </summary>
		protected override string NextBtnText { get; set; } = "Skip";

		protected override int DotsImageResource { get; set; } = Resource.Drawable.ic_intro_screen_page_4;
		protected override int BgImageResource { get; set; } = Resource.Drawable.raster_screen_4;
		protected override int IntroImageResource { get; set; } = Resource.Drawable.gps_scoring_stats;


		protected BaseIntroScreenGpsFragment() : base(true)
        {
        }

        protected abstract AppIntroScreenGpsViewModel CreateViewModel();

        public override Android.Views.View OnCreateView(Android.Views.LayoutInflater inflater, Android.Views.ViewGroup container, Android.OS.Bundle savedInstanceState)
        {
            // Created before base.OnCreateView wires the enable button, so the field is already
            // set by the time the button can be clicked.
            this.viewModel = this.CreateViewModel();
            return base.OnCreateView(inflater, container, savedInstanceState);
        }

        /// <summary>
        /// Public route into NavigateNext for the view model, which holds this fragment as its
        /// manager.
        /// </summary>
        public void NavigateToNextScreen()
        {
            NavigateNext();
        }

        protected override void OnEnableBtnClick(object sender, EventArgs e)
        {
            // The null-conditional skips the request if no view model has been created yet.
            this.viewModel?.RequestPermissions();
        }

        /// <summary>
        /// Empty body, so busy changes show no indicator on this page.
        /// </summary>
        public void IsBusy(bool isBusy)
        {
        }
    }

    public class IntroScreenGpsFragment : BaseIntroScreenGpsFragment
    {
        public override void NavigateNext()
        {
            MainThread.BeginInvokeOnMainThread(() =>
            {
                this.FragmentManager.BeginTransaction().SetCustomAnimations(
                Resource.Animation.enter_from_right, Resource.Animation.exit_to_left,
                Resource.Animation.enter_from_left, Resource.Animation.exit_to_right)
                .Replace(Android.Resource.Id.Content, new IntroScreenNotificationsFragment(), nameof(IntroScreenNotificationsFragment)).Commit(); 
            });
        }


        protected override AppIntroScreenGpsViewModel CreateViewModel()
        {
            // Passes this fragment as the view model's manager. No services are injected here,
            // unlike on the notifications page.
            return new AppIntroScreenGpsViewModel(this);
        }
    }
}
