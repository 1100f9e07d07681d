/*
 * Defines the "Join or Create Competitions" intro page, which shows only a Next button, and its
 * concrete subclass, which moves on to the start-competing screen. The page's content comes from
 * the property overrides that the base OnCreateView reads.
 */
using System;
using AndroidX.Fragment.App;
using Xamarin.Essentials;

namespace CyleRa.Compete.Droid.Features.IntroScreen.Fragments
{
    public abstract class BaseIntroScreenCreateCompetitionFragment : BaseIntroScreenFragment
	{
		public const string TAG = "IntroScreenCreateCompetitionFragment";

        protected override string TitleText { get; set; } = "Join or Create\nCompetitions";
        protected override string SubTitleText { get; set; } = "Set up events, charity tournaments, virtual competitions and side games with your friends";
        /// <summary>
        /// Left empty because the enable button is hidden on this page.
        /// </summary>
        protected override string EnableBtnText { get; set; } = string.Empty;
        protected override string NextBtnText { get; set; } = "Next";

		protected override int DotsImageResource { get; set; } = Resource.Drawable.ic_intro_screen_page_2;
		protected override int BgImageResource { get; set; } = Resource.Drawable.raster_screen_2;
		protected override int IntroImageResource { get; set; } = Resource.Drawable.join_or_create_competition;

		protected BaseIntroScreenCreateCompetitionFragment() : base(true)
        {
        }

        /// <summary>
        /// Does nothing, since the enable button is hidden in OnCreateView.
        /// </summary>
        protected override void OnEnableBtnClick(object sender, EventArgs e)
        {
        }

        public override Android.Views.View OnCreateView(Android.Views.LayoutInflater inflater, Android.Views.ViewGroup container, Android.OS.Bundle savedInstanceState)
        {
            var view = base.OnCreateView(inflater, container, savedInstanceState);
            // Must come after base.OnCreateView, which is where EnableButton is assigned; touching
            // it earlier would throw a NullReferenceException.
            this.EnableButton.Visibility = Android.Views.ViewStates.Gone;
            return view;
        }
    }

    public class IntroScreenCreateCompetitionFragment : BaseIntroScreenCreateCompetitionFragment
    {
        public override void NavigateNext()
        {
            // Posted to the main thread so the fragment transaction runs on the UI looper, even if
            // NavigateNext is called from another thread.
            MainThread.BeginInvokeOnMainThread(() =>
            {
                // The first animation pair plays on this replace; the second pair belongs to
                // popping the transaction from the back stack.
                this.FragmentManager.BeginTransaction().SetCustomAnimations(
                Resource.Animation.enter_from_right, Resource.Animation.exit_to_left,
                Resource.Animation.enter_from_left, Resource.Animation.exit_to_right)
                .Replace(Android.Resource.Id.Content, new IntroScreenStartCompetingFragment(), nameof(IntroScreenStartCompetingFragment)).Commit();
            });
        }
    }
}
