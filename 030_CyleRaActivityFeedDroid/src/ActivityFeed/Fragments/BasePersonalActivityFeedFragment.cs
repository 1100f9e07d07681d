/*
 * Base fragment for a personal activity feed screen. It builds its view model in OnCreate from
 * four services that subclasses provide. Once the layout exists it wires up the refresh gesture,
 * the list, the login prompt and the loading animation, and it reloads the feed on each resume.
 * The view model gets this fragment as its first argument, and the interface methods below marshal
 * onto the UI thread before touching views. A ViewSwitcher flips between the feed and a static
 * login prompt. Busy signals drive the full-screen loading animation during the first load and the
 * pull-to-refresh spinner after it.
 */
using System;
using System.Collections.Generic;
using Android.OS;
using Android.Support.V4.Widget;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using Com.Airbnb.Lottie;
using CyleRa.ActivityFeed.Client;
using CyleRa.ActivityFeed.Droid.ActivityFeed.Helpers;
using CyleRa.ActivityFeed.Droid.ActivityFeed.Views;
using CyleRa.ActivityFeed.Droid.Base;
using CyleRa.ActivityFeed.ViewModels.Base;
using CyleRa.Mobile.AppStyle.Droid;
using CyleRa.Mobile.Social.ViewModels.ActivityFeed;
using CyleRa.Social.Media;
using CyleRa.Mobile.Social.ViewModels.ActivityFeed.DataWrappers;
using CyleRa.Mobile.Social.ViewModels.ActivityFeed.Models;
using Cylera.Mobile.Services.AuthenticationService;
using CyleRa.Social.Services;

namespace CyleRa.ActivityFeed.Droid.ActivityFeed.Fragments
{
	public abstract class BasePersonalActivityFeedFragment : BaseActivityFeedModuleFragment, IPersonalActivityFeedViewManager
	{
		protected PersonalActivityFeedViewModel ViewModel { get; set; }
		protected PersonalActivityFeedAdapter Adapter { get; set; }
		protected ViewSwitcher ViewSwitcher { get; set; }
		protected SwipeRefreshLayout RefreshLayout { get; set; }
		protected RecyclerView RecyclerView { get; set; }
		protected StaticInformationView StaticView { get; set; }
		protected LottieAnimationView LoadingView { get; set; }

		public override void OnCreate(Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);
			// Created here rather than with the view, so one view model serves every view this
			// fragment instance creates and is disposed only in OnDestroy; the abstract service
			// properties must already return values at this point.
			ViewModel = CreateViewModel();
		}
		
		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			return inflater.Inflate(Resource.Layout.fragment_personal_activity_feed, container, false);
		}

		public override void OnViewCreated(View view, Bundle savedInstanceState)
		{
			base.OnViewCreated(view, savedInstanceState);
			ViewSwitcher = view.FindViewById<ViewSwitcher>(Resource.Id.viewSwitcher);
			RefreshLayout = view.FindViewById<SwipeRefreshLayout>(Resource.Id.swipeRefresh);
			RecyclerView = view.FindViewById<RecyclerView>(Resource.Id.recyclerView);
			LoadingView = view.FindViewById<LottieAnimationView>(Resource.Id.loadingAnimationView);

			// The setup steps run after the four lookups above because they use those views.
			SetupView(view);
			SetupRecyclerView(view);
			SetupStaticView(view);
			SetupAnimations(view);

			// Initialize runs only on a fresh start; a restored state skips it, and the reload in
			// OnResume still fetches the feed either way.
			if (savedInstanceState == null)
			{
				ViewModel.Initialize();
			}
		}

		public override void OnResume()
		{
			base.OnResume();
			ViewModel.ReloadActivityFeed();
		}

		public override void OnDestroy()
		{
			base.OnDestroy();
			ViewModel.Dispose();
		}

		protected virtual PersonalActivityFeedViewModel CreateViewModel()
		{
			// Passing this fragment, which implements the view manager interface, lets the view
			// model call back into the methods in the interface region; the services come from the
			// abstract properties.
			var viewModel = new PersonalActivityFeedViewModel(this, AuthenticationService, SocialProfileService, ActivityFeedService, BitmapPhotoRepository, 10);
			return viewModel;
		}

		protected virtual void SetupView(View rootView)
		{
			// Pulling down reloads the feed the same way a resume does.
			this.RefreshLayout.Refresh += (sender, e) => ViewModel.ReloadActivityFeed();
			SwipeRefreshUtil.SetSwipeRefreshColors(this.RefreshLayout);
		}

		protected virtual void SetupRecyclerView(View rootView)
		{
			this.RecyclerView.SetLayoutManager(new LinearLayoutManager(this.Context));
			this.RecyclerView.AddItemDecoration(new DividerItemDecoration(this.Activity, DividerItemDecoration.Vertical));
		}

		protected virtual void SetupStaticView(View rootView)
		{
			View staticContentContainer = rootView.FindViewById(Resource.Id.static_information_view_container);
			// BottomSpace is 200 dp converted to pixels, e.g. 400 px at a density of 2.
			this.StaticView = new StaticInformationView(staticContentContainer)
			{
				BottomSpace = (int)(200 * this.Resources.DisplayMetrics.Density),
				Title = CyleRa.Mobile.Social.ViewModels.ActivityFeed.Util.Resource.LogInToSeeActivity,
				Message = CyleRa.Mobile.Social.ViewModels.ActivityFeed.Util.Resource.YouMustBeLoggedInToView,
				Action = CyleRa.Mobile.Social.ViewModels.ActivityFeed.Util.Resource.LogIn
			};
			// The prompt's button hands off to the subclass's login view; the prompt starts hidden
			// and unanimated so the feed child shows first.
			this.StaticView.OnActionEvent += (object sender, EventArgs e) => this.OnShowLoginView();
			this.SetStaticViewVisible(visible: false, animate: false);
		}

		protected virtual void SetupAnimations(View rootView)
		{
			LoadingView.SetAnimation("skeleton_frame_loading.json");
			SetLoadingAnimationVisible(false, false);
		}

		protected virtual void SetStaticViewVisible(bool visible, bool animate = true)
		{
			// Child 1 of the switcher is the static prompt and child 0 is the feed.
			ViewSwitcher.DisplayedChild = visible ? 1 : 0;
		}

		protected virtual void SetLoadingAnimationVisible(bool visible, bool animate = true)
		{
			if (visible)
			{
				LoadingView.PlayAnimation();
			}
			else
			{
				LoadingView.CancelAnimation();
			}
			// Gone rather than Invisible, so the stopped animation also gives up its layout space.
			LoadingView.Visibility = visible ? ViewStates.Visible : ViewStates.Gone;
		}

		protected virtual void CreateAdapterIfNeeded()
		{
			// A new adapter is also built when the RecyclerView holds a different one, as after
			// the view is recreated: the new RecyclerView starts without an adapter while the
			// Adapter property still points at the old one.
			if (Adapter == null || RecyclerView.GetAdapter() != Adapter)
			{
				Adapter = new PersonalActivityFeedAdapter(this.RecyclerView, this.ViewModel);
				RecyclerView.SetAdapter(Adapter);
			}
		}

		#region IPersonalActivityFeedViewManager Interface
		#pragma warning disable CS0067

		/// <summary>
		/// isFirstLoad picks which busy indicator is used; isBusyCount counts the busy periods
		/// still open during the first load.
		/// </summary>
		private bool isFirstLoad = true;
		private int isBusyCount = 0;

		public override void IsBusy(object sender, bool isBusy)
		{
			if (isFirstLoad)
			{
				// Counting keeps overlapping work inside the first load: the signals true, true,
				// false, false give counts 1, 2, 1, 0, and only at 0 does the first load end,
				// after which busy state drives the refresh spinner.
				isBusyCount += isBusy ? 1 : -1;
				InvokeActionOnMainThread(() =>
				{
					SetLoadingAnimationVisible(isBusy);
				});

				if (isBusyCount == 0)
				{
					isFirstLoad = false;
				}
			}
			else
			{
				IsBusyDefault(sender, isBusy);
			}
		}

		protected virtual void IsBusyDefault(object sender, bool isBusy)
		{
			InvokeActionOnMainThread(() =>
			{
				// The spinner change is posted to the refresh layout rather than set directly
				// inside this callback.
				RefreshLayout.Post(() => RefreshLayout.Refreshing = isBusy);
			});
		}

		public virtual void OnError(Exception e)
		{
			InvokeActionOnMainThread(() =>
			{
				ShowActionDialog(Mobile.Social.ViewModels.ActivityFeed.Util.Resource.Error, Mobile.Social.ViewModels.ActivityFeed.Util.Resource.PullToRefresh, Mobile.Social.ViewModels.ActivityFeed.Util.Resource.Close, 0);
				// Resetting the flag means the next busy cycle shows the full loading animation
				// again.
				isFirstLoad = true;
			});
		}

		public virtual void OnNotAuthenticated()
		{
			InvokeActionOnMainThread(() =>
			{
				this.SetStaticViewVisible(visible: true);
			});
		}

		public virtual void OnActivityFeedUpdated(IList<ActivityFeedItem> items, CollectionChange collectionChange)
		{
			InvokeActionOnMainThread(() =>
			{
				this.SetStaticViewVisible(visible: false);
				// The adapter is created here, not during setup, so the list gets one only after
				// the view model reports data or an empty feed.
				CreateAdapterIfNeeded();
				Adapter.Update(collectionChange);
			});
		}

		public virtual void OnActivityFeedEmpty()
		{
			InvokeActionOnMainThread(() =>
			{
				this.SetStaticViewVisible(visible: false);
				CreateAdapterIfNeeded();
				// With no change given, the adapter does a full reload, which lets the footer show
				// its no-recent-activity text.
				Adapter.Update();
			});
		}

		public abstract void OnOpenDestination(string destinationUrl);
		public abstract void OnShowLoginView();
		#endregion
		
		/// <summary>
		/// Subclasses supply these services; they are read in CreateViewModel during OnCreate.
		/// </summary>
		protected abstract IAuthenticationService AuthenticationService { get; }
		protected abstract IActivityFeedService ActivityFeedService { get; }
		protected abstract ISocialProfileService SocialProfileService { get; }
		protected abstract IBitmapPhotoRepository BitmapPhotoRepository { get; }
	}
}
