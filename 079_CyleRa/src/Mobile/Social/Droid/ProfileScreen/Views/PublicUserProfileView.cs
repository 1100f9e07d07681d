/*
 * Exposes the labels and containers of a public profile layout, looked up once inflation finishes.
 * Taps on the friend-count, average-score and round-count labels are forwarded to settable Action
 * callbacks. SetupView also puts several parts into their starting state: the play-style options
 * are disabled, the footer text is greyed and the username is hidden. Callers fill in the text and
 * visibility afterwards through the exposed properties.
 */
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using CyleRa.Mobile.Social.Droid.ProfileScreen.Controls;
using Resource = CyleRa.Social.Droid.Resource;

namespace CyleRa.Mobile.Social.Droid.ProfileScreen.Views
{
	public class PublicUserProfileView : LinearLayout
	{
		public TextView NameLabel { get; protected set; }
		public View BadgeImageView { get; protected set; }
		public TextView LocationLabel { get; protected set; }
		public TextView UsernameLabel { get; protected set; }
		public TextView AboutMeLabel { get; protected set; }
		public TextView FriendCountLabel { get; protected set; }
		public Action OnFriendCountTapped { get; set; }
		public TextView AverageScoreLabel { get; protected set; }
		public Action OnAverageScoreTapped { get; set; }
		public TextView RoundPlayCountLabel { get; protected set; }
		public Action OnRoundPlayCountTapped { get; set; }
		public TextView SkillLevelLabel { get; protected set; }
		public View SkillLevelContainerView { get; protected set; }
		public TextView GolfFrequencyLabel { get; protected set; }
		public View GolfFrequencyContainerView { get; protected set; }
		public TextView BestRoundScoredLabel { get; protected set; }
		public View BestRoundScoredContainerView { get; protected set; }
		public PlayStyleOptionsView PlayStyleOptionsView { get; protected set; }
		public View PlayStyleContainerView { get; protected set; }
		public TextView FooterLabel { get; protected set; }
		public View FooterContainerView { get; protected set; }

		public PublicUserProfileView(Context context) : base(context)
		{
		}

		public PublicUserProfileView(Context context, IAttributeSet attrs) : base(context, attrs)
		{
		}

		public PublicUserProfileView(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle)
		{
		}

		/// <summary>
		/// Sealed so that subclasses change lookup by overriding SetupView, which runs once the XML
		/// children exist.
		/// </summary>
		protected sealed override void OnFinishInflate()
		{
			base.OnFinishInflate();
			SetupView();
		}

		protected virtual void SetupView()
		{
			NameLabel = FindViewById<TextView>(Resource.Id.nameLabel);
			// Looked up as a plain View, so any widget type can back the badge.
			BadgeImageView = FindViewById(Resource.Id.badgeView);
			LocationLabel = FindViewById<TextView>(Resource.Id.locationLabel);
			UsernameLabel = FindViewById<TextView>(Resource.Id.usernameLabel);
			AboutMeLabel = FindViewById<TextView>(Resource.Id.aboutMeLabel);
			SkillLevelLabel = FindViewById<TextView>(Resource.Id.skillLevelLabel);
			GolfFrequencyLabel = FindViewById<TextView>(Resource.Id.golfFrequencyLabel);
			BestRoundScoredLabel = FindViewById<TextView>(Resource.Id.bestRoundScoredLabel);
			PlayStyleOptionsView = FindViewById<PlayStyleOptionsView>(Resource.Id.playStyleOptionsView);
			FooterLabel = FindViewById<TextView>(Resource.Id.footerLabel);
			
			FriendCountLabel = FindViewById<TextView>(Resource.Id.friendCountLabel);
			// Each tappable label gets a handler that reads its callback at tap time. A null
			// callback means the tap is ignored.
			FriendCountLabel.Clickable = false;
			FriendCountLabel.Click += (sender, e) =>
			{
				OnFriendCountTapped?.Invoke();
			};

			// Same pattern as the friend count, forwarding to OnAverageScoreTapped.
			AverageScoreLabel = FindViewById<TextView>(Resource.Id.averageScoreLabel);
			AverageScoreLabel.Clickable = false;
			AverageScoreLabel.Click += (sender, e) =>
			{
				OnAverageScoreTapped?.Invoke();
			};

			// Same pattern again, forwarding to OnRoundPlayCountTapped.
			RoundPlayCountLabel = FindViewById<TextView>(Resource.Id.roundPlayCountLabel);
			RoundPlayCountLabel.Clickable = false;
			RoundPlayCountLabel.Click += (sender, e) =>
			{
				OnRoundPlayCountTapped?.Invoke();
			};

			// The containers are exposed alongside their labels, so a whole row can be shown or
			// hidden as a unit.
			SkillLevelContainerView = FindViewById<View>(Resource.Id.skillLevelContainerView);
			GolfFrequencyContainerView = FindViewById<View>(Resource.Id.golfFrequencyContainerView);
			BestRoundScoredContainerView = FindViewById<View>(Resource.Id.bestRoundScoredContainerView);
			PlayStyleContainerView = FindViewById<View>(Resource.Id.playStyleContainerView);
			FooterContainerView = FindViewById<View>(Resource.Id.footerContainerView);
			// The play-style options start disabled on this profile.
			PlayStyleOptionsView.Enabled = false;

			// A color state list rather than a single color is applied, so the footer text stays
			// grey in every view state.
			var notificationTitleColor = FooterLabel.Context.GetColorStateList(Resource.Color.grey_400);
			FooterLabel.SetTextColor(notificationTitleColor);
			// The username starts out Gone, so it takes no layout space until a caller shows it.
			UsernameLabel.Visibility = ViewStates.Gone;
		}
	}
}
