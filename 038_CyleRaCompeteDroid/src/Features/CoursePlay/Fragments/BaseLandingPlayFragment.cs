/*
 * Abstract base for the course-play landing screen: it inflates the layout, wires the profile
 * header, a dismissible toast and a vertical list, and carries out the view-manager callbacks that
 * the view model drives. OnCreateView gets the view model from the subclass's CreateViewModel, but
 * only when none exists yet, and then runs SetupView. So every view lookup and handler hookup is
 * done before OnResume tells the view model that the screen is active. The view model later pushes
 * rows through UpdateUi, which stores them, refreshes the header from view-model properties, gives
 * the rows to the LandingPlayAdapter and hides the login view. Navigation, login and the toast's
 * show and close are left abstract for subclasses.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.CardView.Widget;
using AndroidX.RecyclerView.Widget;
using FFImageLoading;
using FFImageLoading.Transformations;
using FFImageLoading.Views;
using CyleRa.Compete.Base.Models;
using CyleRa.Compete.CoursePlay.Util;
using CyleRa.Compete.CoursePlay.ViewManagers;
using CyleRa.Compete.CoursePlay.ViewModels;
using CyleRa.Compete.Droid.Base;
using CyleRa.Compete.Droid.Fragments;
using CyleRa.Compete.Droid.Util;
using CyleRa.Compete.Navigation.Models;
using CyleRa.Compete.Services.Analytics.Util;
using CyleRa.Compete.Services.AppSettings.Model;
using CyleRa.Compete.Services.CoursePlay.Interfaces;
using Cylera.AmazingViews.Droid;
using Q.Rorbin.Badgeview;
using CyleRa.Mobile.AppTheme.Droid;
using static Android.Views.View;
using CyleRa.Compete.Util;
using CyleRa.Compete.Droid.Features.Settings;
using CyleRa.Compete.Features.CoursePlay.Models;
using System.Linq;
using CyleRa.Compete.Droid.Features.WebView;
using ViewGroup = Android.Views.ViewGroup;

namespace CyleRa.Compete.Droid.Features.CoursePlay.Fragments
{
	public abstract class BaseLandingPlayFragment : BaseXFragment, ICoursePlayLandingViewManager
	{
		protected RecyclerView recyclerview;
		/// <summary>
		/// Created once in SetupView and reused by SetupActions, so each UpdateUi replaces its rows
		/// instead of building a new adapter.
		/// </summary>
		protected LandingPlayAdapter adapter;

		protected abstract CoursePlayLandingViewModel CreateViewModel();
		/// <summary>
		/// Kept across view recreation: OnCreateView builds one only while this is null, so a later
		/// OnCreateView on the same fragment reuses the existing view model.
		/// </summary>
		protected CoursePlayLandingViewModel ViewModel { get; set; }
		protected DateTime? LastRefresh { get; set; }

		protected CardView UserImageCardView { get; set; }

		protected ImageView BackgroundImage { get; set; }
		protected ImageView UserPhotoView { get; set; }
		protected LinearLayout UserPhotoContainerView { get; set; }
		protected TextCircleView UserInitialsView { get; set; }
		protected TextView HandicapLabel { get; set; }
		protected TextView UserNameLabel { get; set; }

		protected Button FindFriendsBtn { get; set; }
		protected int resumeCooldownMs = 15000;

		protected FrameLayout ToastFrameLayout { get; set; }
		protected ImageView ImageView { get; set; }
		protected Button CloseButton { get; set; }
		protected TextView HeaderText { get; set; }
		protected TextView AccountSettingsLink { get; set; }

		/// <summary>
		/// Replaced by a new badge on each ShowProfileBadge call; HideProfileBadge hides only the
		/// latest one and does nothing if no badge was ever shown.
		/// </summary>
		QBadgeView _profileUpdateBadgeView;

		/// <summary>
		/// The last list given to UpdateUi; the adapter holds the same list reference.
		/// </summary>
		public List<ViewItem> Items { get; set; }

		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			View view = inflater.Inflate(Resource.Layout.fragment_landing_play, container, false);

			if (ViewModel == null)
			{
				ViewModel = CreateViewModel();
			}

			// SetupView reads ViewModel.ShowToast, so the view model has to exist before this
			// call.
			SetupView(view);

			return view;
		}

		public override void OnResume()
		{
			base.OnResume();

			// Runs on every resume, the first one included; it relies on OnCreateView having set
			// ViewModel.
			ViewModel.ViewActivated();
			Analytics.SetScreen(this, "GPS Home");
		}

		protected void SetupView(View view)
		{
			BackgroundImage = view.FindViewById<ImageView>(Resource.Id.imageBackground);
			UserImageCardView = view.FindViewById<CardView>(Resource.Id.cardViewProfileUser);
			UserInitialsView = view.FindViewById<TextCircleView>(Resource.Id.userPhotoInitialsView);
			UserPhotoView = view.FindViewById<ImageView>(Resource.Id.imageViewPhoto);
			UserPhotoContainerView = view.FindViewById<LinearLayout>(Resource.Id.linearLayoutUserPhotoContainer);
			UserNameLabel = view.FindViewById<TextView>(Resource.Id.playingWithFavorite);
			HandicapLabel = view.FindViewById<TextView>(Resource.Id.GolfLeagueName);
			FindFriendsBtn = view.FindViewById<Button>(Resource.Id.btnFindFriends);
			FindFriendsBtn.Click += OpenFindFriendsBtn;

			recyclerview = view.FindViewById<RecyclerView>(Resource.Id.recyclerview);
			// LinearLayoutManager built from a Context alone lays rows out vertically, one under
			// another.
			RecyclerView.LayoutManager mLayoutManager = new LinearLayoutManager(Context);
			recyclerview.SetLayoutManager(mLayoutManager);
			recyclerview.SetItemAnimator(new DefaultItemAnimator());

			UserImageCardView.Click += UserPhotoViewClick;

			// The adapter starts with no list, so its ItemCount is 0 and the list stays empty
			// until UpdateUi passes rows.
			adapter = new LandingPlayAdapter();
			recyclerview.SetAdapter(adapter);

			ToastFrameLayout = view.FindViewById<FrameLayout>(Resource.Id.fl_toast);
			ImageView = view.FindViewById<ImageView>(Resource.Id.imgCheck);
			CloseButton = view.FindViewById<Button>(Resource.Id.btn_close);
			HeaderText = view.FindViewById<TextView>(Resource.Id.toast_header);
			AccountSettingsLink = view.FindViewById<TextView>(Resource.Id.tv_account_settings);
			AccountSettingsLink = view.FindViewById<TextView>(Resource.Id.tv_account_settings);

			HeaderText.Text = "You can link your Handicap Index® later from Account Settings.";

			// Read only once, at setup; later changes to the toast go through the abstract
			// ShowToast and CloseToast.
			ToastFrameLayout.Visibility = ViewModel.ShowToast ? ViewStates.Visible : ViewStates.Gone;

			// A clickable view takes the touches on it, so taps on the toast do not reach the
			// views behind it.
			ToastFrameLayout.Clickable = true;
			CloseButton.Click += CloseToast;
			AccountSettingsLink.Click += ShowConnectedAccounts;


			TextViewUtil.SetHtmlText(AccountSettingsLink, "<u>View Account Settings</u>");
			AccountSettingsLink.SetTextColor(Android.Graphics.Color.Blue);
		}

		private void ShowConnectedAccounts(object sender, EventArgs e)
		{
			ConnectedAccountsActivity.Show(this.Context);
		}

		/// <summary>
		/// Matches the click-event signature and forwards to the subclass's parameterless
		/// CloseToast.
		/// </summary>
		void CloseToast(object sender, EventArgs e)
		{
			CloseToast();
		}

		public virtual void OpenFindFriendsBtn(object sender, EventArgs e)
		{
			FeatureExtensions.ShowFeature(FeatureItem.FriendsList, Context);
		}
		protected void UserPhotoViewClick(object sender, EventArgs e)
		{
			MainActivity.ShowMainActivity(Context, FeatureItem.Settings);
		}

		/// <summary>
		/// Handlers are detached and the view model disposed inside a try block, so an exception
		/// here, such as one from a view that SetupView never looked up, is ignored and
		/// base.Dispose still runs.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			try
			{
				FindFriendsBtn.Click -= OpenFindFriendsBtn;
				CloseButton.Click -= CloseToast;
				AccountSettingsLink.Click -= ShowConnectedAccounts;

				ViewModel.Dispose();
			}
			catch (Exception)
			{

			}

			base.Dispose(disposing);
		}

		public void IsBusy(bool isBusy)
		{
			IsBusySpinnerXDialogFragment.IsBusy(Activity, isBusy);
		}

		public void OnNotAuthenticated()
		{
			ShowLoginView();
		}

		/// <summary>
		/// Order: the rows are stored first, then the header is refreshed, the adapter is reloaded,
		/// and last the login view is hidden.
		/// </summary>
		public void UpdateUi(List<ViewItem> items)
		{
			Items = items;

			SetupUserProfile();

			SetupActions(items);

			HideLoginView();
		}

		public void ShowPermissionAppSettings()
		{
		}

		public void SetupUserProfile()
		{
			// The handicap shows only when both flags are true. Invisible, unlike Gone, keeps the
			// label's space in the layout, so the header does not shift when it hides.
			if (ViewModel.HasLinkedHandicap && ViewModel.LinkedHandicapEnabled)
			{
				// For example, HandicapText "12.4" and HandicapLabel "Index" give "12.4 Index".
				HandicapLabel.Text = ViewModel.HandicapText + " " + ViewModel.HandicapLabel;
				HandicapLabel.Visibility = ViewStates.Visible;
			}
			else
			{
				HandicapLabel.Text = string.Empty;
				HandicapLabel.Visibility = ViewStates.Invisible;
			}

			UserNameLabel.Text = ViewModel.NameText;

			// The initials are always shown. The photo view is cleared first so the previous
			// bitmap is not left behind. With a blank URL it keeps its current visibility but has
			// no image.
			UserInitialsView.Visibility = ViewStates.Visible;
			UserInitialsView.SetValue(ViewModel.InitialsText);

			UserPhotoView.SetImageBitmap(null);
			if (!string.IsNullOrWhiteSpace(ViewModel.UserPhotoUrl))
			{
				// On success the circular photo is made visible, and on error its view is hidden.
				ImageService.Instance.LoadUrl(ViewModel.UserPhotoUrl)
										.Success(() => UserPhotoView.Visibility = ViewStates.Visible)
										.Error((e) => UserPhotoView.Visibility = ViewStates.Gone)
										.Transform(new CircleTransformation()).Into(UserPhotoView);
			}

		}

		public void ShowProfileBadge()
		{
			// The work is posted with RunOnUiThread, so these methods may be called from any
			// thread.
			Activity.RunOnUiThread(() =>
			{
				_profileUpdateBadgeView = new QBadgeView(Context);
				// The badge is attached to the photo container, placed at its top-end corner and
				// shows the count 1.
				_profileUpdateBadgeView.BindTarget(UserPhotoContainerView)
				   .SetBadgeGravity((int)GravityFlags.End | (int)GravityFlags.Top)
				   .SetGravityOffset(9, 9, true);

				_profileUpdateBadgeView.Visibility = ViewStates.Visible;
				_profileUpdateBadgeView.SetBadgeNumber(1);


			});
		}

		public void HideProfileBadge()
		{
			Activity.RunOnUiThread(() =>
			{
				if (_profileUpdateBadgeView != null)
				{
					_profileUpdateBadgeView.Visibility = ViewStates.Gone;
				}
			});
		}

		/// <summary>
		/// Replaces the adapter's whole list, which redraws every row.
		/// </summary>
		public void SetupActions(List<ViewItem> items)
		{
			adapter.LoadItems(items);
		}

		public void OpenUrl(string url)
		{
			CompeteSponsorsWebViewFragment.Show(Context, string.Empty, url);
		}

		/// <summary>
		/// The steps below are left for each subclass: scorecard display, round, competition and
		/// wager navigation, the login view, the handicap prompt and the toast.
		/// </summary>
		public abstract void ShowRoundScorecard(IScoresGamesProvider scorecardProvider);

		public abstract void ContinueToSetupRoundView();

		public abstract void ContinueToActiveRoundView(RoundStartingView startingView);

		public abstract void ShowCourseSelectView();

		public abstract void ContinueToSetupCompetitionView();

		public abstract void ContinueToWagerView();

		public abstract void ShowLoginView();

		public abstract void HideLoginView();

		public abstract void ShowLinkHandicapPrompt();

		public abstract void ShowToast();

		public abstract void CloseToast();
	}
}
