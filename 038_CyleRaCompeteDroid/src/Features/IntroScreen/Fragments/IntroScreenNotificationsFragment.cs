/*
 * Defines the notifications intro page, built the same way as the GPS page: a view model is
 * created per view, the enable button requests permissions through it, and Skip moves on. The
 * concrete subclass resolves IAppIntroScreenService from the locator for its view model and
 * advances to the find-competition page. Unlike on the GPS page, NavigateToNextScreen is virtual
 * here, so a subclass can change what the view model's callback does.
 */
using System;

using AndroidX.Fragment.App;

using CyleRa.Compete.Base.ViewManagers;
using CyleRa.Compete.Bootstrapping;
using CyleRa.Compete.Features.IntroScreen.ViewManagers;
using CyleRa.Compete.Features.IntroScreen.ViewModels;
using CyleRa.Compete.Services.IntroScreen;

using Xamarin.Essentials;

namespace CyleRa.Compete.Droid.Features.IntroScreen.Fragments
{
	public abstract class BaseIntroScreenNotificationsFragment : BaseIntroScreenFragment, IAppIntroScreenViewManager
	{
		public const string TAG = "IntroScreenNotificationsFragment";

		/// <summary>
		/// Set at the top of OnCreateView, so it is null before the first view is created.
		/// </summary>
		protected AppIntroScreenNotificationsViewModel viewModel;

        protected override string TitleText { get; set; } = "Stay Connected";
        protected override string SubTitleText { get; set; } = "Enable notifications to get competition invites, tournament updates and more";
        protected override string EnableBtnText { get; set; } = "Enable Notifications";
        protected override string NextBtnText { get; set; } = "Skip";

		protected override int BgImageResource { get; set; } = Resource.Drawable.raster_screen_5;
		protected override int IntroImageResource { get; set; } = Resource.Drawable.stay_connected;
		protected override int DotsImageResource { get; set; } = Resource.Drawable.ic_intro_screen_page_5;

		protected BaseIntroScreenNotificationsFragment() : base(true)
        {

        }

        protected abstract AppIntroScreenNotificationsViewModel CreateViewModel();

        public override Android.Views.View OnCreateView(Android.Views.LayoutInflater inflater, Android.Views.ViewGroup container, Android.OS.Bundle savedInstanceState)
        {
            // Built before the base class wires the buttons, so the enable handler sees this
            // instance.
            this.viewModel = this.CreateViewModel();
            return base.OnCreateView(inflater, container, savedInstanceState);
        }

        /// <summary>
        /// Calls NavigateNext by default; override it to change where the view model's advance
        /// request leads.
        /// </summary>
        public virtual void NavigateToNextScreen()
        {
            this.NavigateNext();
        }

        protected override void OnEnableBtnClick(object sender, EventArgs e)
        {
            // Does nothing while viewModel is null.
            this.viewModel?.RequestPermissions();
        }

        /// <summary>
        /// No busy indicator is shown for this page.
        /// </summary>
        public void IsBusy(bool isBusy)
        {
        }
    }

    public class IntroScreenNotificationsFragment : BaseIntroScreenNotificationsFragment
    {
        public override void NavigateNext()
        {
            MainThread.BeginInvokeOnMainThread(() =>
            {
                // Replaces the content container with a fresh find-competition page.
                this.FragmentManager.BeginTransaction().SetCustomAnimations(
                Resource.Animation.enter_from_right, Resource.Animation.exit_to_left,
                Resource.Animation.enter_from_left, Resource.Animation.exit_to_right)
                .Replace(Android.Resource.Id.Content, new IntroScreenFindCompetitionFragment(), nameof(IntroScreenFindCompetitionFragment)).Commit(); 
            });
        }

        protected override AppIntroScreenNotificationsViewModel CreateViewModel()
        {
            // Resolved on every call, so each new view model gets whatever instance the locator
            // returns at that moment.
            var appIntroScreenService = Locator.Get<IAppIntroScreenService>();
            return new AppIntroScreenNotificationsViewModel(this, appIntroScreenService);
        }
    }
}
