/*
 * Base fragment for a statistics screen that lists summary rows produced by a
 * DataAnalysisViewModel. The view model reports back through the IDataAnalysisViewManager methods
 * here. Subclasses supply the API, converter, account service and sponsor config used to build the
 * view model and the row adapter. OnCreate restores the 18-hole flag and creates the view model,
 * and OnCreateView wires the views. OnResume and pull-to-refresh both call UpdateHoleSelection,
 * which asks the view model to load. Results land in OnRefresh, which shows the list, or in
 * RequireAuthentication or OnError. The ViewSwitcher shows the list as child 0 and a static
 * message as child 1.
 */
using System;
using System.Collections.Generic;

using Android.Content;
using Android.OS;
using Android.Widget;
using Android.Views;

using CyleRa.CoursePlay.Service;
using CyleRa.CoursePlay.Service.Account.Service;
using CyleRa.CoursePlay.Service.DataAnalysis;
using CyleRa.CoursePlay.Service.SponsorCofigs;
using Cylera.Mobile.Services.Common.Droid.Util;
using Cylera.Mobile.Services.Common.Managers;
using CyleRa.Mobile.AppStyle.Droid;
using CyleRa.CoursePlay.Droid.Util;
using CyleRa.CoursePlay.Service.RoundScoring;
using AndroidX.Fragment.App;
using Android.Content.PM;
using AndroidX.Core.App;
using AndroidX.Core.Content;
using AndroidX.RecyclerView.Widget;
using AndroidX.SwipeRefreshLayout.Widget;

namespace CyleRa.CoursePlay.Droid.DataAnalysis
{
	public abstract class BaseDataAnalysisFragment : BaseCoursePlayModuleFragment, IDataAnalysisViewManager
    {
        public const string TagId = "TagId";

        private RecyclerView recyclerview;
        private SwipeRefreshLayout swiperefresh;
        protected ViewSwitcher viewSwitcher;
        protected StaticInformationView staticInformationView;
		private DataAnalysisViewModel viewModel;
		private DataAnalysisRowAdapter adapter;

		protected abstract IDataAnalysisApi DataAnalysisApi { get; }
        protected abstract IDataAnalisysApiConverter DataAnalisysApiConverter { get; }
		protected abstract IGpsAccountService GpsAccountService { get; }
        protected abstract ICoursePlaySponsorConfigService ScorecardSponsorConfig { get; }

		protected virtual CyleRa.Mobile.ImageService.IBitmapImageService ImageService => null;

		public override void OnCreate(Android.OS.Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // Saved state wins over fragment arguments, and true is used only when both bundles
            // are null; a bundle lacking the key yields false, because Bundle.GetBoolean defaults
            // to false.
            IsEighteen = savedInstanceState?.GetBoolean(TagId) ?? Arguments?.GetBoolean(TagId) ?? true;
			// An existing view model is kept rather than rebuilt, and this fragment is passed as
			// its view manager.
			viewModel = viewModel ?? DataAnalysisViewModel.NewInstance(DataAnalysisApi, GpsAccountService, DataAnalisysApiConverter, this);

		}

        public override void OnResume()
        {
            base.OnResume();
            // Reloads on every resume, so returning to the screen always refetches for the current
            // hole selection.
            UpdateHoleSelection(IsEighteen);
            BaseCoursePlayModuleActivity.SetScreenTitle(this, CoursePlayModuleResource.StatsScreenTitle);
        }

		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            View view = inflater.Inflate(Resource.Layout.fragment_gps_data_analysis, container, false);
            viewSwitcher = view.FindViewById<ViewSwitcher>(Resource.Id.view_switcher);
            View staticView = view.FindViewById(Resource.Id.static_information_view_container);
            staticInformationView = new StaticInformationView(staticView);
            staticInformationView.OnActionEvent += OnStaticViewAction;

            swiperefresh = view.FindViewById<SwipeRefreshLayout>(Resource.Id.swiperefresh);

            SwipeRefreshUtil.SetSwipeRefreshColors(swiperefresh);
            // Pull-to-refresh repeats the load with the current selection rather than changing it.
            swiperefresh.Refresh += (sender, e) => UpdateHoleSelection(IsEighteen);

            recyclerview = view.FindViewById<RecyclerView>(Resource.Id.recyclerview);
			// The application context is used for the layout manager instead of the Activity.
			LinearLayoutManager layoutManager = new LinearLayoutManager(Activity.ApplicationContext);
            recyclerview.SetLayoutManager(layoutManager);
            recyclerview.SetItemAnimator(new DefaultItemAnimator());

            // The main action button is only styled here; no click handler is attached in this
            // class.
            var mainAction = view.FindViewById<Button>(Resource.Id.main_action);
            ButtonStyles.SetPrimaryStyle(mainAction);

            return view;
        }

        protected virtual void SwitchToContentView()
        {
            // Child 0 is the list; ShowStaticView switches to child 1.
            viewSwitcher.DisplayedChild = 0;
        }

		public bool IsEighteen { get; set; }

        public void RunOnUiThread(Action action)
        {
            // Delegates to the hosting Activity so view-manager callbacks can touch views on the
            // UI thread.
            Cylera.Mobile.Services.Common.Droid.Util.ActivityUtil.RunActionOnUiThread(Activity, action);
        }

		/// <summary>
		/// Builds a fresh adapter on each refresh with the current IsEighteen, then swaps it in
		/// with true so existing row views are removed and recycled.
		/// </summary>
		public void OnRefresh(IList<SummaryBaseItem> items)
        {
            SwitchToContentView();
            adapter = new DataAnalysisRowAdapter(items, IsEighteen, ScorecardSponsorConfig);

			// The adapter's image service is only set when a subclass overrides ImageService,
			// which is null by default.
			if(ImageService != null)
			{
				adapter.ImageService = ImageService;
			}

			recyclerview.SwapAdapter(adapter, true);
        }

		public void OnInitialized()
        { }

        public virtual void RequireAuthentication(string title, string message, string action)
        {
            ShowStaticView(title, message, action);
        }

        public virtual void OnError(Exception ex)
        {
            ShowErrorDialog(ex);
        }

        public virtual void IsBusy(bool busy)
        {
            // The refresh spinner mirrors the view model's busy state, including loads started
            // from OnResume.
            swiperefresh.Refreshing = busy;
        }

        public virtual void UpdateHoleSelection(bool isEighteen)
        {
            IsEighteen = isEighteen;
            viewModel.LoadSummary(isEighteen);
        }

        protected virtual void ShowStaticView(string title, string message, string action, int imageResId = 0)
        {
            // Shows the static panel; imageResId defaults to 0 when callers pass no image.
            viewSwitcher.DisplayedChild = 1;

            staticInformationView.ImageResId = imageResId;
            staticInformationView.Title = title;
            staticInformationView.Message = message;
            staticInformationView.Action = action;
        }

        protected virtual void OnStaticViewAction(object sender, EventArgs args)
        {
            string action = staticInformationView.Action;
            // Only the login-to-view-statistics action is handled; any other action string is
            // ignored.
            if (action == GpsText.LoginToViewStatisticsAction)
            {
                OnLoginAction();
            }
        }

        /// <summary>
        /// Empty hook; subclasses override it to start their sign-in flow.
        /// </summary>
        protected virtual void OnLoginAction()
        {

        }

        public override void OnSaveInstanceState(Bundle outState)
        {
            // Stored under TagId so OnCreate can restore the hole selection before falling back to
            // arguments.
            outState.PutBoolean(TagId, IsEighteen);
            base.OnSaveInstanceState(outState);
        }
    }
}
