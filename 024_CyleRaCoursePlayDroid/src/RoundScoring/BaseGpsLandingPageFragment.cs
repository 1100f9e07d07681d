/*
 * An abstract fragment and its list adapter that together render the GPS landing page as a
 * vertical list of rows produced by GpsLandingPageViewModel. OnCreate builds the view model from
 * services that subclasses supply and passes the fragment itself as the view manager. OnCreateView
 * sets up the toolbar and RecyclerView, and OnResume starts the view model and reapplies the
 * loading state. The IGpsLandingPageViewManager methods that the view model can reach run their
 * work on the UI thread, and navigation goes to abstract Show methods that subclasses implement.
 * LandingPageAdapter uses each row's layout resource id as its view type and keeps the action
 * buttons it creates, so the loading state can enable or disable them together.
 */
using System;
using System.Collections.Generic;
using AndroidX.AppCompat.App;
using AndroidX.AppCompat.Widget;
using AndroidX.RecyclerView.Widget;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using CyleRa.CoursePlay.CourseSearch.Service;
using CyleRa.CoursePlay.Service;
using CyleRa.CoursePlay.Service.RoundScoring;
using CyleRa.Mobile.Models.DataContracts;
using Cylera.Mobile.Services.Common.Droid.Util;
using CyleRa.Mobile.AppTheme.Droid;
using Android.Content.Res;
using CyleRa.Model;
using Cylera.Mobile.Services.Common.Managers;
using System.Threading.Tasks;
using Toolbar = AndroidX.AppCompat.Widget.Toolbar;

namespace CyleRa.CoursePlay.Droid.RoundScoring {
    public abstract class BaseGpsLandingPageFragment : BaseCoursePlayModuleFragment, IGpsLandingPageViewManager
    {
        /// <summary>
        /// Assigned in OnCreate; OnResume and the loading-UI update read it without a null check,
        /// so they rely on OnCreate having run first.
        /// </summary>
        protected GpsLandingPageViewModel viewModel;
        RecyclerView recyclerView;
        /// <summary>
        /// Stays null until the first RefreshList and is reused afterwards; while it is null,
        /// loading-state updates do nothing.
        /// </summary>
        LandingPageAdapter adapter;

        /// <summary>
        /// These four members are read once in OnCreate to build the view model, so a subclass must
        /// be able to return them at that point.
        /// </summary>
        protected abstract IRoundScoringService RoundScoringService { get; }
        protected abstract ICourseAppsScoringService CourseAppsScoringService { get; }
        protected abstract CourseHoleLookupService CourseHoleLookupService { get; }
        protected abstract ICourseServiceApiKeyProvider CourseServiceApiKeyProvider { get; }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            viewModel = GpsLandingPageViewModel.NewInstance(CourseHoleLookupService, RoundScoringService, this, CourseAppsScoringService, CourseServiceApiKeyProvider.ApplicationId, 5);
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.fragment_gps_landing_page, container, false);
            var toolbar = view.FindViewById<Toolbar>(Resource.Id.toolbar);
            SetupToolbar(toolbar);
            recyclerView = view.FindViewById<RecyclerView>(Resource.Id.recyclerView);
            recyclerView.SetLayoutManager(new LinearLayoutManager(recyclerView.Context));
            recyclerView.SetItemAnimator(new DefaultItemAnimator());
            return view;
        }

        public override void OnResume()
        {
            base.OnResume();
            // The argument is true when no adapter exists yet or the adapter has zero rows, for
            // example on the first resume.
            viewModel.Start((adapter?.ItemCount ?? 0) == 0);
            OnUiThreadUpdateLoadingUi();
        }

        protected virtual void SetupToolbar(Toolbar toolbar)
        {
            // A layout without a toolbar view skips all action bar setup.
            if (toolbar == null)
            {
                return;
            }

            var title = GetString(Resource.String.gps_main_title);
            // The host must be an AppCompatActivity, because the calls below use the cast result
            // directly.
            var context = Activity as AppCompatActivity;
            context.SetSupportActionBar(toolbar);
            context.SupportActionBar.Title = title;
            context.SupportActionBar.SetDisplayHomeAsUpEnabled(true);
            context.SupportActionBar.SetHomeButtonEnabled(true);
            // The toolbar's up arrow is routed to the activity's normal back handling.
            toolbar.NavigationClick += (sender, e) => context.OnBackPressed();
        }

        /// <summary>
        /// The first call creates the adapter through the overridable factory, and later calls only
        /// replace its row list. Re-attaching the same adapter with removeAndRecycleExistingViews
        /// set to true makes the list discard its current item views and bind the new rows, because
        /// no notify call follows the ViewRows change.
        /// </summary>
        public virtual void RefreshList(List<GpsLandingPageRow> rows)
        {
            ActivityUtil.RunActionOnUiThread(Activity, () =>
            {
                if (adapter == null)
                {
                    adapter = GetLandingPageAdapter(rows);
                }
                else
                {
                    adapter.ViewRows = rows;
                }
                recyclerView.SwapAdapter(adapter, true);
                // Rebinding can create new holders whose buttons start enabled, so the current
                // loading state is applied again afterwards.
                OnUiThreadUpdateLoadingUi();
            });
        }

        /// <summary>
        /// Hook for subclasses that need a derived adapter type; it is called only once for each
        /// fragment instance.
        /// </summary>
        protected virtual LandingPageAdapter GetLandingPageAdapter(List<GpsLandingPageRow> rows)
        {
            var newAdapter = new LandingPageAdapter(rows);
            return newAdapter;
        }

        /// <summary>
        /// Reads the state from the view model and, when loading, disables every collected action
        /// button.
        /// </summary>
        protected virtual void OnUiThreadUpdateLoadingUi()
        {
            var loading = viewModel.IsLoading();
            adapter?.UpdateLoadingUi(loading);
        }

        public void GoToScorecardView()
        {
            ActivityUtil.RunActionOnUiThread(Activity, () =>
            {
                // The course id comes from the view model when the action runs, not when it is
                // queued.
                ShowScorecardView(viewModel.CourseId);
            });
        }

        public void GoToSearchView(string courseId)
        {
            ActivityUtil.RunActionOnUiThread(Activity, () =>
            {
                ShowSearchView(courseId);
            });
        }

        public void GoToSettingsView()
        {
            ActivityUtil.RunActionOnUiThread(Activity, () => ShowSettingsView());
        }

        public virtual void GoToStatisticsView()
        {
            ActivityUtil.RunActionOnUiThread(Activity, () => ShowStatisticsView());
        }

        /// <summary>
        /// The busy argument is not read; the state shown comes from viewModel.IsLoading().
        /// </summary>
        public virtual void IsBusy(bool busy)
        {
            RunActionOnUiThread(() => OnUiThreadUpdateLoadingUi());
        }

        public virtual void OnError(Exception ex)
        {
            RunActionOnUiThread(() => ShowErrorDialog(ex));
        }

        public void OnInitialized()
        {
            ActivityUtil.RunActionOnUiThread(Activity, () =>
            {
            });
        }

        /// <summary>
        /// Subclasses supply the navigation targets; the GoTo methods call the matching Show or
        /// Start method on the UI thread.
        /// </summary>
        public abstract Task<FacilityDetail> GetLocationAsync();
        public abstract void ShowScorecardView(string courseId);
        public abstract void ShowSearchView(string courseId);
        public abstract void ShowSettingsView();
        public abstract void ShowStatisticsView();
        public abstract void ShowResumeRound();
        public abstract void StartNewRound(string courseId);

        public virtual void GoToResumeRound()
        {
            ActivityUtil.RunActionOnUiThread(Activity, () => ShowResumeRound());
        }

        public virtual void GoToStartRound(string courseId)
        {
            ActivityUtil.RunActionOnUiThread(Activity, () => StartNewRound(courseId));
        }

        /// <summary>
        /// Only the positive button runs endRoundBtnAction; the negative button closes the dialog
        /// without a callback.
        /// </summary>
        public void CancelRoundPopUp(string title, string message, string cancelBtn, string endRoundBtn, System.Action endRoundBtnAction)
        {
            RunActionOnUiThread(() =>
            {
                var ad = new AndroidX.AppCompat.App.AlertDialog.Builder(Activity)
                    .SetTitle(title)
                    .SetMessage(message)
                    .SetPositiveButton(endRoundBtn, (s, ev) =>
                    {
                        endRoundBtnAction.Invoke();
                    })
                    .SetNegativeButton(cancelBtn, (s, ev) =>
                    {
                    })
                    .Create();
                ad.Show();
            });
        }

        /// <summary>
        /// saveBtnAction receives true from the save button and false from the cancel button. Only
        /// these two buttons call back, because no cancel listener is set.
        /// </summary>
        public void SaveRoundPopUp(string title, string message, string saveBtn, string cancelBtn, System.Action<bool> saveBtnAction)
        {
            RunActionOnUiThread(() =>
            {
                var ad = new AndroidX.AppCompat.App.AlertDialog.Builder(Activity)
                    .SetTitle(title)
                    .SetMessage(message)
                    .SetPositiveButton(saveBtn, (s, ev) =>
                    {
                        saveBtnAction.Invoke(true);
                    })
                    .SetNegativeButton(cancelBtn, (s, ev) =>
                    {
                        saveBtnAction.Invoke(false);
                    })
                    .Create();
                ad.Show();
            });
        }

        public virtual void OnSavingRoundError(Exception ex)
        {
            RunActionOnUiThread(() => ShowErrorDialog(ex));
        }

        /// <summary>
        /// Returns the value configured in CyleraConfigConstant, not a value looked up from the
        /// view model.
        /// </summary>
        public long? GetMainFacilityId()
        {
            return CyleraConfigConstant.MainFacilityId;
        }
    }

    /// <summary>
    /// Binds a mixed list of GpsLandingPageRow subtypes, and each row's Type decides its layout and
    /// view holder.
    /// </summary>
    public class LandingPageAdapter : RecyclerView.Adapter
    {
        List<GpsLandingPageRow> rows;
        /// <summary>
        /// A null row list counts as zero items.
        /// </summary>
        public override int ItemCount => rows?.Count ?? 0;
        /// <summary>
        /// The setter swaps the list without notifying observers; RefreshList re-attaches the
        /// adapter to show the change.
        /// </summary>
        public List<GpsLandingPageRow> ViewRows
        {
            get=> rows;
            set { rows = value; }
        }

        /// <summary>
        /// Holds the start, resume and cancel buttons of each holder that OnCreateViewHolder
        /// creates. Recycled holders are not removed from it.
        /// </summary>
        IList<View> actionViews = new List<View>();

        public LandingPageAdapter(List<GpsLandingPageRow> rows)
        {
            this.rows = rows;
        }

        /// <summary>
        /// isLoading true disables every collected button, and false enables them again.
        /// </summary>
        public virtual void UpdateLoadingUi(bool isLoading)
        {
            var enable = isLoading ? false : true;
            foreach (var v in actionViews)
            {
                v.Enabled = enable;
            }
        }

        /// <summary>
        /// Nearby and resume holders both derive from CourseViewHolder, so that branch first fills
        /// the name and address from the row cast to GpsCourseInfoRow. It then checks the row's
        /// Type to decide which subclass-specific wiring applies.
        /// </summary>
        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            var row = rows[position];
            if (holder is CourseViewHolder)
            {
                var courseViewHolder = holder as CourseViewHolder;
                var courseRow = row as GpsCourseInfoRow;
                courseViewHolder.CourseName.Text = courseRow.Title;
                courseViewHolder.CourseAddress.Text = courseRow.Description;
                if (row.Type == GpsLandingPageViewTypes.Nearby)
                {
                    var nearByHolder = holder as NearByCourseViewHolder;
                    // An empty nearby row shows the blocker and hides the start button without
                    // setting a click action.
                    if (row is GpsEmptyCourseInfoRow)
                    {
                        nearByHolder.ShowOrHideBlocker(true);
                        return;
                    }

                    nearByHolder.ClickStartRound = row.NavigateTo;
                    nearByHolder.ShowOrHideBlocker(false);
                    return;
                }
                else
                {
                    // Any course holder that is not Nearby is treated as a resume row, so its row
                    // must be a GpsResumeCourseInfoRow.
                    var resumeHolder = holder as ResumeRoundViewHolder;
                    resumeHolder.ClickResumeRound = (row as GpsResumeCourseInfoRow).NavigateTo;
                    resumeHolder.ClickCancelRound = (row as GpsResumeCourseInfoRow).CancelRound;
                    return;
                }
            }
            // A search row only needs its click action; it has no title or icon.
            if (row.Type == GpsLandingPageViewTypes.Search)
            {
                var courseViewHolder = holder as SearchViewHolder;
                courseViewHolder.Click = row.NavigateTo;
                return;
            }

            // Every remaining type uses the option layout. Scorecards picks the scorecard icon,
            // Stats picks the stats icon, and any other type falls through to the settings icon.
            var optionHolder = holder as OptionsViewHolder;
            optionHolder.Title.Text = row.Title;
            optionHolder.Description.Text = row.Description;
            optionHolder.Click = row.NavigateTo;
            int icon = 0;
            if (row.Type == GpsLandingPageViewTypes.Scorecards)
                icon = Resource.Drawable.ic_scorecard_large_white;
            else if (row.Type == GpsLandingPageViewTypes.Stats)
                icon = Resource.Drawable.ic_gps_stats_large_white;
            else
                icon = Resource.Drawable.ic_settings_large_white;

            optionHolder.Icon.SetImageResource(icon);
        }

        /// <summary>
        /// The view type is the layout resource id from GetItemViewType, so it can be inflated
        /// directly.
        /// </summary>
        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            var itemView = LayoutInflater.From(parent.Context).Inflate(viewType, parent, false);
            if (viewType == Resource.Layout.layout_gps_nearby_course)
            {
                var navHolder = new NearByCourseViewHolder(itemView);
                // New action buttons are registered here so that UpdateLoadingUi reaches them.
                actionViews.Add(navHolder.StartRoundBtn);
                return navHolder;
            }
            if (viewType == Resource.Layout.layout_gps_ongoing_round)
            {
                var navHolder = new ResumeRoundViewHolder(itemView);
                actionViews.Add(navHolder.ResumeRoundBtn);
                actionViews.Add(navHolder.CancelRoundBtn);
                return navHolder;
            }
            // Any layout not matched above, which is the option layout, gets an OptionsViewHolder.
            if (viewType == Resource.Layout.layout_gps_search_btn)
                return new SearchViewHolder(itemView);
            return new OptionsViewHolder(itemView);
        }

        /// <summary>
        /// Maps Nearby to the nearby-course layout, Resume to the ongoing-round layout and Search
        /// to the search button layout; any other type gets the option layout.
        /// </summary>
        public override int GetItemViewType(int position)
        {
            var row = rows[position];
            if (row.Type == GpsLandingPageViewTypes.Nearby)
                return Resource.Layout.layout_gps_nearby_course;
            if (row.Type == GpsLandingPageViewTypes.Resume)
                return Resource.Layout.layout_gps_ongoing_round;
            if (row.Type == GpsLandingPageViewTypes.Search)
                return Resource.Layout.layout_gps_search_btn;

            return Resource.Layout.layout_gps_option;
        }
    }

    /// <summary>
    /// Shared base for the nearby and resume holders, holding the course name and address fields.
    /// </summary>
    public class CourseViewHolder : RecyclerView.ViewHolder
    {
        public TextView CourseName { get; protected set; }
        public TextView CourseAddress { get; protected set; }

        public CourseViewHolder(View itemView) : base(itemView)
        {
            CourseName = itemView.FindViewById<TextView>(Resource.Id.courseName);
            CourseAddress = itemView.FindViewById<TextView>(Resource.Id.courseAddress);
        }
    }

    public class NearByCourseViewHolder : CourseViewHolder
    {
        public Button StartRoundBtn { get; protected set; }
        /// <summary>
        /// Set during binding and read only by the button's click handler; a null action makes the
        /// click do nothing.
        /// </summary>
        public Action ClickStartRound { private get; set; }
        public View Blocker { get; protected set; }

        public NearByCourseViewHolder(View itemView) : base(itemView)
        {
            StartRoundBtn = itemView.FindViewById<Button>(Resource.Id.startRoundBtn);
            Blocker = itemView.FindViewById(Resource.Id.blocker);
            var progress = itemView.FindViewById<ProgressBar>(Resource.Id.progressBar);
            // The progress bar must exist in the layout, because it is tinted without a null
            // check.
            progress.IndeterminateTintList = ColorStateList.ValueOf(DroidColors.Accent);
            // The start button may be missing from the layout, so the click and style are wired
            // only when it is present.
            if (StartRoundBtn != null)
            {
                StartRoundBtn.Click += (d, e) => { ClickStartRound?.Invoke(); };
                Droid.Util.ButtonStyles.SetPrimaryStyle(StartRoundBtn);
            }
        }

        /// <summary>
        /// Show true makes the blocker visible and the button Invisible, which keeps its space in
        /// the layout; show false removes the blocker entirely with Gone.
        /// </summary>
        public void ShowOrHideBlocker(bool show)
        {
            Blocker.Visibility = show ? ViewStates.Visible : ViewStates.Gone;
            StartRoundBtn.Visibility = show ? ViewStates.Invisible : ViewStates.Visible;
        }
    }

    public class ResumeRoundViewHolder : CourseViewHolder
    {
        public Button ResumeRoundBtn { get; protected set; }
        public Button CancelRoundBtn { get; protected set; }
        public Action ClickResumeRound { private get; set; }
        public Action ClickCancelRound { private get; set; }

        public ResumeRoundViewHolder(View itemView) : base(itemView)
        {
            ResumeRoundBtn = itemView.FindViewById<Button>(Resource.Id.resumeRoundBtn);
            // The cancel action is bound to the view with the id endRoundBtn.
            CancelRoundBtn = itemView.FindViewById<Button>(Resource.Id.endRoundBtn);
            if (ResumeRoundBtn != null)
            {
                ResumeRoundBtn.Click += (d, e) => { ClickResumeRound?.Invoke(); };
                Droid.Util.ButtonStyles.SetPrimaryStyle(ResumeRoundBtn);
            }
            if (CancelRoundBtn != null)
            {
                CancelRoundBtn.Click += (d, e) => { ClickCancelRound?.Invoke(); };
                Droid.Util.ButtonStyles.SetInversePrimaryStyle(CancelRoundBtn);
            }
        }
    }

    public class SearchViewHolder : BaseScoringPayerViewHolder
    {
        /// <summary>
        /// Passes the search button's id to the base holder, and the adapter assigns the holder's
        /// Click action during binding.
        /// </summary>
        public SearchViewHolder(View itemView) : base(itemView, Resource.Id.searchCoursesBtn)
        {
        }
    }

    public class OptionsViewHolder : BaseScoringPayerViewHolder
    {
        public TextView Title { get; protected set; }
        public TextView Description { get; protected set; }
        public ImageView Icon { get; protected set; }
        public OptionsViewHolder(View itemView) : base(itemView, Resource.Id.clickableView)
        {
            Title = itemView.FindViewById<TextView>(Resource.Id.title);
            Description = itemView.FindViewById<TextView>(Resource.Id.subTitle);
            Icon = itemView.FindViewById<ImageView>(Resource.Id.imageView);
            // The icon is tinted once here, so every drawable set during binding shows the same
            // tint.
            Icon.SetColorFilter(DroidColors.ControlActiveSecondary);
        }
    }

    
}
