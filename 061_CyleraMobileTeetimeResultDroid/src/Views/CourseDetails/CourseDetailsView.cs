/*
 * Shows a facility's course details as a pull-to-refresh list, with a toolbar and favorite icons.
 * OnCreate restores the facility id and name and creates the view model once. OnCreateView builds
 * the toolbar and list, then asks the view model to load details. The view model reports back
 * through IsBusy, OnCourseDetailsReceived and OnError, and each of these posts its UI work to the
 * main thread. The map row inside the adapter gets the fragment's pause, destroy and save-state
 * calls, and subclasses supply image URLs, review writing and favorite handling.
 */
using Android.OS;
using Android.Views;
using AndroidX.Fragment.App;
using AndroidX.RecyclerView.Widget;
using Cylera.Mobile.TeetimeResult.Droid.Helpers;
using Cylera.Mobile.TeetimeResult.Droid.Views.CourseDetails.Adapter;
using Cylera.Mobile.TeetimesResult.Models;
using Cylera.Mobile.TeetimesResult.ViewModels;
using Cylera.Mobile.TeetimesResult.ViewModels.ViewModels.CourseDetails;
using System;
using System.Collections.Generic;
using AndroidX.AppCompat.App;
using CyleRa.Mobile.Models.DataContracts;
using AndroidX.AppCompat.Widget;
using Android.Graphics;
using Cylera.Mobile.IxraNex.Api;
using Android.App;
using Android.Content;
using CyleRa.Mobile.AppStyle.Droid;
using Cylera.Mobile.Services.Common.Managers;
using AndroidX.SwipeRefreshLayout.Widget;
using Uri = Android.Net.Uri;

namespace Cylera.Mobile.TeetimeResult.Droid.Views.CourseDetails
{
	public abstract class CourseDetailsView : AndroidX.Fragment.App.Fragment, ICourseDetailsViewManager, IBaseViewManager
	{
		public const string TagId = "TagId";
		public const string TagReviewId = "TagReviewId";
		public const string TagName = "TagName";
		protected CourseDetailsAdapter adapter;
		protected SwipeRefreshLayout swipeRefresh;
		protected RecyclerView recyclerView;

		abstract public string GetImageUrl(int imgId, ListingsOrCourses listingsOrCourses, ImageResolution quality = ImageResolution.Resolution1080);

		protected CourseDetailsViewModel viewModel;
		protected int facilityId;
		protected string facilityName;

		/// <summary>
		/// Default cache age of 2 days, which subclasses may override.
		/// </summary>
		public virtual int DaysInCache => 2;

		protected virtual void ShowWriteReview(long facilityId, long reviewId)
		{
		}

		public override void OnCreate(Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);
			// On recreation the id comes from the bundle written by OnSaveInstanceState; on first
			// creation it comes from Arguments, and GetInt yields 0 if TagId is absent.
			this.facilityId = savedInstanceState != null ? savedInstanceState.GetInt(TagId) : Arguments.GetInt(TagId);
			// The saved bundle is tried first for the name, and a null there falls back to
			// Arguments.
			this.facilityName = savedInstanceState != null ? savedInstanceState.GetString(TagName) ?? Arguments.GetString(TagName) : Arguments.GetString(TagName);
			// Keeps a view model that already exists, so a repeated OnCreate on the same instance
			// does not replace it.
			this.viewModel = this.viewModel ?? this.CreateViewModel();
		}
		AndroidX.RecyclerView.Widget.LinearLayoutManager layoutManager;
		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			var view = inflater.Inflate(Resource.Layout.fragment_course_details, container, false);

            var toolbar = view.FindViewById<AndroidX.AppCompat.Widget.Toolbar>(Resource.Id.toolbar);

			// Requires the host activity to be an AppCompatActivity; otherwise the cast yields
			// null and the next line throws.
			var appCompatActivity = this.Activity as AppCompatActivity;
			appCompatActivity.SetSupportActionBar(toolbar);

			appCompatActivity.SupportActionBar.Title = this.GetString(Resource.String.course_details_title);
			appCompatActivity.SupportActionBar.SetHomeAsUpIndicator(Resource.Drawable.ic_toolbar_back_arrow_white);
			appCompatActivity.SupportActionBar.SetDisplayHomeAsUpEnabled(true);
			appCompatActivity.SupportActionBar.SetHomeButtonEnabled(true);

			toolbar.NavigationClick += (sender, e) =>
			{
				appCompatActivity.OnBackPressed();
			};

			// The light status bar flag exists only from API 23 (M), so older devices keep their
			// default status bar.
			if (Build.VERSION.SdkInt >= BuildVersionCodes.M)
			{
                toolbar.SystemUiVisibility |= StatusBarVisibility.LightStatusBar;
				var color = ColorUtil.GetColor(this.Activity, Resource.Color.primary);
				this.Activity.Window.SetStatusBarColor(color);
			}

			// Without this flag OnCreateOptionsMenu is not called and the favorite icons never
			// appear.
			HasOptionsMenu = true;

			recyclerView = view.FindViewById<RecyclerView>(Resource.Id.recyclerview);
            swipeRefresh = view.FindViewById<SwipeRefreshLayout>(Resource.Id.swiperefresh);

            SwipeRefreshUtil.SetSwipeRefreshColors(swipeRefresh);
            // A pull reloads the same facility, and the spinner is then driven by the view model's
            // IsBusy calls.
            swipeRefresh.Refresh += (sender, e) =>
            {
                viewModel.LoadDetails(facilityId);
            };

            // Kept in a field so the GoToReviews callback can scroll the list later.
            layoutManager = new AndroidX.RecyclerView.Widget.LinearLayoutManager(this.Activity.ApplicationContext);
            recyclerView.SetLayoutManager(layoutManager);
            recyclerView.SetItemAnimator(new DefaultItemAnimator());

			// Loading starts only after swipeRefresh and recyclerView exist, because the callbacks
			// use them.
			viewModel.LoadDetails(this.facilityId);

			return view;
		}

		protected virtual CourseDetailsViewModel CreateViewModel() => new CourseDetailsViewModel(this);

		public virtual void IsBusy(bool busy)
        {
	        this.Activity.InvokeActionOnUiThread(() =>
			{
				swipeRefresh.Refreshing = busy;
            });
		}

		/// <summary>
		/// Builds a new adapter for each result. When sorting, it passes false so existing views
		/// are not recycled, and the item animator can treat the new list as changes.
		/// </summary>
		public virtual void OnCourseDetailsReceived(List<ItemCourseDetailBase> items, bool isSorting)
		{
            this.Activity.InvokeActionOnUiThread(() =>
			{
                adapter = new CourseDetailsAdapter(this, items);
				recyclerView.SwapAdapter(adapter, !isSorting);

                // Scrolls so that row index lands at the very top (offset 0).
                adapter.GoToReviews = new Action<int>((index) => { layoutManager?.ScrollToPositionWithOffset(index, 0); });
                adapter.GoToWrite = new Action(() => 
                {
                    // Either id becomes 0 when the details have not loaded yet.
                    var reviewId = viewModel?.FacilityDetail?.RatingSummary?.Value?.ProductReviewID ?? 0;
                    var facilityId = viewModel?.FacilityDetail?.ID ?? 0;
                    this.ShowWriteReview(facilityId, reviewId);
                });
			});
		}


		/// <summary>
		/// Ignores the exception's content and shows a fixed dialog that can only be closed with
		/// OK.
		/// </summary>
		public virtual void OnError(Exception ex)
		{
			this.Activity.InvokeActionOnUiThread(() =>
			{
                Android.App.AlertDialog.Builder builder = new Android.App.AlertDialog.Builder(this.Activity);
                builder.SetTitle(Resource.String.error_message_title_ttr);
                builder.SetMessage(Resource.String.error_message_ttr);
                builder.SetCancelable(false);
                builder.SetPositiveButton(Resource.String.error_message_ok_ttr, (sender, e) =>
                {
                });

                builder.Show();
				
			});
		}

		public virtual void OnInitialized()
		{
		}
        public override void OnPause()
        {
            this.adapter?.CourseDetailMapViewHolder?.MapView?.OnPause();
            base.OnPause();
        }

        public override void OnDestroy()
        {
            adapter?.CourseDetailMapViewHolder?.MapView?.OnDestroy();
            base.OnDestroy();
        }

        public override void OnSaveInstanceState(Bundle outState)
        {
            // Also stores facilityId under TagId, which is what OnCreate reads back on recreation.
            this.adapter?.CourseDetailMapViewHolder?.MapView?.OnSaveInstanceState(outState);
            outState.PutInt(TagId, this.facilityId);
            base.OnSaveInstanceState(outState);
        }

		public virtual void SortBy(FilterOptions filter) => viewModel.SortBy(filter);

		IMenu Menu { get; set; }

		public override void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater)
		{
			inflater.Inflate(Resource.Menu.teetime_details_toolbar_menu, menu);
			base.OnCreateOptionsMenu(menu, inflater);
			// Stored so ChangeAddOrRemoveFavoriteIcon can toggle the items; until this runs, that
			// method returns early.
			this.Menu = menu;
		}

		public override bool OnOptionsItemSelected(IMenuItem item)
		{
			// The outline icon (action_fav) means add and the filled one means remove.
			if (item.ItemId == Resource.Id.action_fav)
			{
				OnAddOrRemoveFavorite(true, this.facilityId.ToString());
			}
			else if (item.ItemId == Resource.Id.action_fav_fill)
			{
				OnAddOrRemoveFavorite(false, this.facilityId.ToString());
			}

			return base.OnOptionsItemSelected(item);
		}

		/// <summary>
		/// Shows exactly one of the two icons: fill=true shows the filled icon and hides the
		/// outline.
		/// </summary>
		protected virtual void ChangeAddOrRemoveFavoriteIcon(bool fill)
		{
			if (this.Menu == null)
			{
				return;
			}

			Menu.FindItem(Resource.Id.action_fav).SetVisible(!fill);
			Menu.FindItem(Resource.Id.action_fav_fill).SetVisible(fill);
		}

		protected virtual void OnAddOrRemoveFavorite(bool adding, string facilityId)
		{
		}

		public virtual void OnFacilityDetailReceived(FacilityDetail facilityDetail)
		{
		}
	}
}
