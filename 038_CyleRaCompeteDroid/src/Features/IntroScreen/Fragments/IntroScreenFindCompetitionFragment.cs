/*
 * Defines the "Enter Competitions and Play to Win" intro page, with its enable button hidden, and
 * its concrete subclass, which advances to the create-competition page. Title, subtitle and Next
 * text are get-only overrides that return constant strings, while the drawables keep settable
 * overrides.
 */
using System;

using AndroidX.Fragment.App;


using Xamarin.Essentials;

namespace CyleRa.Compete.Droid.Features.IntroScreen.Fragments
{
	public abstract class BaseIntroScreenFindCompetitionFragment : BaseIntroScreenFragment
	{
		public const string TAG = "IntroScreenFindCompetitionFragment";

        protected override string EnableBtnText { get; set; } = string.Empty;
		/// <summary>
		/// These expression-bodied overrides return the same string on every read. An assignment
		/// goes to the base setter and never shows up through these getters.
		/// </summary>
		protected override string TitleText => "Enter Competitions and Play to Win";
		protected override string SubTitleText => "Find competitions and events near you and register right through the app";
		protected override string NextBtnText => "Next";


		protected override int BgImageResource { get; set; } = Resource.Drawable.raster_screen_3;
		protected override int IntroImageResource { get; set; } = Resource.Drawable.find_enter_competitions;
		protected override int DotsImageResource { get; set; } = Resource.Drawable.ic_intro_screen_page_3;

		protected BaseIntroScreenFindCompetitionFragment() : base(true)
        {
        }

        protected override void OnEnableBtnClick(object sender, EventArgs e)
        {
        }

        public override Android.Views.View OnCreateView(Android.Views.LayoutInflater inflater, Android.Views.ViewGroup container, Android.OS.Bundle savedInstanceState)
        {
            var view = base.OnCreateView(inflater, container, savedInstanceState);

            // Follows the same pattern as the other single-button pages: it must run after
            // base.OnCreateView, which assigns EnableButton.
            this.EnableButton.Visibility = Android.Views.ViewStates.Gone;

            return view;
        }
    }

    public class IntroScreenFindCompetitionFragment : BaseIntroScreenFindCompetitionFragment
    {
        public override void NavigateNext()
        {
            MainThread.BeginInvokeOnMainThread(() =>
            {
                // Replaces the whole activity content with a new create-competition page, tagged
                // with its class name.
                this.FragmentManager.BeginTransaction().SetCustomAnimations(
                Resource.Animation.enter_from_right, Resource.Animation.exit_to_left,
                Resource.Animation.enter_from_left, Resource.Animation.exit_to_right)
                .Replace(Android.Resource.Id.Content, new IntroScreenCreateCompetitionFragment(), nameof(IntroScreenCreateCompetitionFragment)).Commit();
            });
        }
    }
}
