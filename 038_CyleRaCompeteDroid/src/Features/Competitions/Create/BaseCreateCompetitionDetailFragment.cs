/*
 * Runs the detail step of competition creation: a RecyclerView lists the competition's sections,
 * and a subclass supplies the view model through CreateViewModel. The view model is created and
 * initialized in OnCreate, loaded again on every OnResume, and drives the screen through the
 * view-manager methods here. Those methods replace the adapter, signal row inserts, removals and
 * changes, and open bottom sheets and date or time pickers whose callbacks send choices back. The
 * save button is locked by a flag that only IsBusy(false) unlocks. A layout listener and delayed
 * handlers stop scrolling from hiding the keyboard right after the keyboard appears.
 */
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.Fragment.App;
using AndroidX.RecyclerView.Widget;
using CyleRa.Compete.Base.Models;
using CyleRa.Compete.CoursePlay.Models;
using CyleRa.Compete.Droid.Base;
using CyleRa.Compete.Droid.Fragments;
using CyleRa.Compete.Droid.Util;
using CyleRa.Compete.Features.Competitions.Models;
using CyleRa.Compete.Features.Competitions.ViewModels;
using static CyleRa.Compete.Services.Analytics.Compete;
using CyleRa.Compete.Services.CoursePlay.Util;
using CyleRa.Compete.Services.Analytics.Util;
using CyleRa.Compete.Util;
using CyleRa.Services.Graph.Abstractions.V2.Models.Competition;
using CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.GolfCourse;
using System;
using System.Collections.Generic;
using System.Linq;
using ViewGroup = Android.Views.ViewGroup;

namespace CyleRa.Compete.Droid.Features.Competitions.Create
{
    /// <summary>
    /// Details regarding a competition
    /// </summary>
    public abstract class BaseCreateCompetitionDetailFragment : BaseFragment, ICreateCompetitionDetailViewManager
    {
        RecyclerView recyclerView;
        FrameLayout loading;
        TextView actionBtn;
        /// <summary>
        /// Cleared on the first save tap and set again only when IsBusy(false) is called, so
        /// repeated taps during a save reach SaveCompetition once.
        /// </summary>
        bool actionBtnActive = true;
        /// <summary>
        /// True while the keyboard was recently detected by the layout listener; the delayed scroll
        /// check reads it before hiding the keyboard.
        /// </summary>
        protected bool keepKeyBoard;
        /// <summary>
        /// Handler and action that clear keepKeyBoard 800 ms after the last layout pass that looked
        /// like an open keyboard.
        /// </summary>
        Handler keyboradHandler = new Handler();
        Action keyboradAction;
        CompDetailAdapter compDetailAdapter;
        protected CreateCompetitionDetailViewModel ViewModel { get; set; }
        /// <summary>
        /// Subclass hook, called once from OnCreate before Initialize.
        /// </summary>
        public abstract CreateCompetitionDetailViewModel CreateViewModel();

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // The view model must exist before Initialize here, and before Load in OnResume and
            // Dispose later, since all three use it without a null check.
            ViewModel = CreateViewModel();
            ViewModel.Initialize();
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.fragment_competition_detail, container, false);

            InitToolbar(view, null, true);
            SetupView(view);

            // Posted by the layout listener, so the keyboard flag drops only after layouts stop
            // reporting a keyboard-sized gap.
            keyboradAction = () =>
            {
                keepKeyBoard = false;
            };

            return view;
        }

        protected void SetupView(View view)
        {

            recyclerView = view.FindViewById<RecyclerView>(Resource.Id.recyclerView);
            loading = view.FindViewById<FrameLayout>(Resource.Id.loading);
            actionBtn = view.FindViewById<TextView>(Resource.Id.action_btn);


            RecyclerView.LayoutManager layoutManager = new LinearLayoutManager(Context);
            recyclerView.SetLayoutManager(layoutManager);
            recyclerView.SetItemAnimator(new DefaultItemAnimator());


            actionBtn.Text = "Save & Continue";
            ThemingUtil.ApplyStyle(actionBtn, ControlStyle.Primary);

            actionBtn.Click += ActionBtnClick;
            recyclerView.ScrollChange += ScrollViewScrollChange;

            var rootView = view.FindViewById<FrameLayout>(Resource.Id.root_view);
            // Treats the window being at least 200dp taller than this frame as an open keyboard.
            // For example, at 3 px per dp the threshold is 600 px, so a 2000 px window over a 1400
            // px frame counts. Each match cancels the pending reset and posts a new one, keeping
            // the flag true until 800 ms after the last match.
            rootView.ViewTreeObserver.GlobalLayout += (sender, e) =>
            {
                var heightDiff = rootView.RootView.Height - rootView.Height;
                var defaultHititDiff = 200.DipToPx();
                if (heightDiff >= defaultHititDiff)
                {
                    this.keepKeyBoard = true;
                    keyboradHandler.RemoveCallbacks(keyboradAction);
                    keyboradHandler.PostDelayed(keyboradAction, 800);
                }
            };
        }

        /// <summary>
        /// Every scroll event posts a check 150 ms later, and the keyboard is hidden only if the
        /// flag is still false then. A scroll caused by the keyboard resizing the layout therefore
        /// does not close the keyboard.
        /// </summary>
        void ScrollViewScrollChange(object sender, View.ScrollChangeEventArgs e)
        {
            Handler handler = new Handler();
            Action action = () =>
            {
                if (!this.keepKeyBoard)
                {
                    this.HideKeyboard();
                }
            };
            handler.PostDelayed(action, 150);
        }

        void ActionBtnClick(object sender, EventArgs e)
        {
            if (this.actionBtnActive)
            {
                this.actionBtnActive = false;
                ViewModel.SaveCompetition();
            }
        }

        /// <summary>
        /// Set by ShowRoundTypeSelectView to the open format list's update method, so the list can
        /// be refreshed while its sheet is shown.
        /// </summary>
        public Action <long, List< ViewItem> > UpdateCompFormatListAction { get; set; }

        public override void OnResume()
        {
            base.OnResume();
            // Runs on every resume, not only the first, so returning to the screen reloads its
            // data.
            ViewModel.Load();
            Analytics.SetScreen(ScreenName.CompetitionCreationDetails);
        }

        protected override void Dispose(bool disposing)
        {
            // Unhooks the click handler and disposes the view model along with the fragment.
            actionBtn.Click -= ActionBtnClick;
            ViewModel.Dispose();

            base.Dispose(disposing);
        }

		/// <summary>
		/// The spinner follows isBusy both ways, but the save button is re-enabled only when busy
		/// work ends.
		/// </summary>
		public void IsBusy(bool isBusy)
		{
			if (!isBusy)
			{
                actionBtnActive = true;
			}
            IsBusySpinnerDialogFragment.IsBusy(Activity, isBusy);
		}

		public void ShowCompetitionConfirmDetail()
        {
            CreateCompetitionConfirmDetailActivity.ShowCompetitionConfirmDetail(Activity);
        }

        /// <summary>
        /// Show marker selection view
        /// </summary>
        public void ShowMarkerSelectionView(IList<TeeMarker> markers, string selected, Action <TeeMarker> handler)
        {
            // Orders tees shortest first by total yards.
            var sortedMarkers = markers?.OrderBy(x => x.GetTotalDistanceYards()).ToList();

            var teeCardItems = sortedMarkers.Select<TeeMarker, ViewItem>(x => ViewItemFactory.CreateForList<SetupTeeMarkerItem, TeeMarker>(x, null)).ToList();
            // Every row gets the unchecked decoration, and the row whose TeeNameText exactly
            // equals the selected name gets the filled check.
            foreach (var teeCardItem in teeCardItems)
            {
                teeCardItem.Decoration = ViewItem.DecorationStyle.CheckOnRight;
                if (selected != null && (teeCardItem as SetupTeeMarkerItem).TeeNameText.Equals(selected))
                {
                    teeCardItem.Decoration = ViewItem.DecorationStyle.CheckCircleFilled;
                }
            }

            var markersBottomDialog = BaseBottomSheetDialogFragment.GetInstance();
            markersBottomDialog.Title = "Selected Tee";
            markersBottomDialog.Fragment = BaseListViewItemFragment<TeesListViewItemAdapter>.Instance(teeCardItems, (teeDetail) =>
            {
                // Maps the tapped row back to a marker by Name, ignoring case. The handler runs
                // only on a match; the sheet is then closed and disposed, and the marker rows are
                // refreshed.
                var teeCard = markers.FirstOrDefault(x => x.Name.Equals((teeDetail as SetupTeeMarkerItem).TeeNameText, StringComparison.OrdinalIgnoreCase));
                if (teeCard != null) handler?.Invoke(teeCard);
                markersBottomDialog.CloseFragmentAction?.Invoke();
                markersBottomDialog.Dispose();
                UpdateMarkers();
            });
            markersBottomDialog.ShowNow(this.ChildFragmentManager, "CompetitionTeeDialog");
        }

        public void UpdateMarkers()
        {
            // Takes a snapshot of the marker rows now, but looks up their positions on the main
            // thread, when the notifications are sent.
            var markers = compDetailAdapter.Items.Where((x) => x is CompetitionSelectMarkerItem).ToList();

            InvokeActionOnMainThread(() =>
            {
                foreach (var marker in markers)
                {
                    int itemPos = compDetailAdapter.Items.IndexOf(marker);
                    UpdateRowData(itemPos);
                }
            });
        }

        /// <summary>
        /// Show payout selection view
        /// </summary>
        public void ShowPayoutSelectView(int selected)
        {
            var payoutItems = ViewModel.PaymentTypes.Select(x => x as ViewItem).ToList();

            var payoutBottomDialog = BaseBottomSheetDialogFragment.GetInstance();
            payoutBottomDialog.Title = "Payout";
            // A tapped payout item runs its own click trigger (with false); the sheet then closes
            // and is disposed.
            payoutBottomDialog.Fragment = BaseListViewItemFragment<PayoutListViewItemAdapter>.Instance(payoutItems, (payoutItem) =>
            {
                payoutItem?.TriggerOnClick(false);
                payoutBottomDialog.CloseFragmentAction?.Invoke();
                payoutBottomDialog.Dispose();
            });
            payoutBottomDialog.ShowNow(this.ChildFragmentManager, "CompetitionPayoutDialog");
        }

        /// <summary>
        /// Show round type selection view
        /// </summary>
        public void ShowRoundTypeSelectView(int selected)
        {
            var competitionFormatBottomDialog = BaseBottomSheetDialogFragment.GetInstance();
            competitionFormatBottomDialog.Title = "Competition Format";

            // When the format list completes, the view model updates the round type before the
            // sheet closes.
            var competitionFormatListFragment = CompetitionFormatListFragment.Instance(ViewModel.GetGameFormatItems(), selected, () =>
            {
                ViewModel.UpdateRoundType();
                competitionFormatBottomDialog.CloseFragmentAction();
            });
            UpdateCompFormatListAction = competitionFormatListFragment.UpdateCompFormatList;
            competitionFormatBottomDialog.Fragment = competitionFormatListFragment;
            competitionFormatBottomDialog.ShowNow(this.ChildFragmentManager, "CompetitionFormatDialog");
        }

        /// <summary>
        /// Add or update individual section
        /// </summary>
        public void UpdateCellItem(int itemPos, bool added)
        {
            // The caller must already have changed the adapter's list; this only notifies it. The
            // keyboard is hidden before a row is inserted.
            if (added)
            {
                HideKeyboard();
                compDetailAdapter.NotifyItemInserted(itemPos);
            }
            else
            {
                compDetailAdapter.NotifyItemRemoved(itemPos);
            }
        }

        /// <summary>
        /// Update the competition detail. Show the required items in the list and setup children action
        /// </summary>
        public void UpdateCompetitionDetail(List<ViewItem> sections)
        {
            // Adapter
            compDetailAdapter = new CompDetailAdapter(Activity, sections);
            // Replaces the adapter on each call and lets it call back to remove the date-time row.
            compDetailAdapter.ResetDateTimeItemAction = ResetCompetitionSelectDateTime;
            recyclerView.SetAdapter(compDetailAdapter);
        }

        /// <summary>
        /// Update the competition format list handicap percentage
        /// </summary>
        public void UpdateCompetitionFormat(float? handicapPercentage)
        {
            // A null percentage changes nothing. The cast truncates, so 85.7 is shown as 85.
            if (handicapPercentage != null)
            {
                var compRoundTypeItem = compDetailAdapter?.Items?.FirstOrDefault(x => x is CompetitionRoundTypeItem) as CompetitionRoundTypeItem;
                if (compRoundTypeItem != null)
                {
                    compRoundTypeItem.HandicapValue = (int)handicapPercentage;
                    // The adapter is known to be non-null here because the item was found in it.
                    int itemPos = compDetailAdapter?.Items?.IndexOf(compRoundTypeItem) ?? 0;
                    UpdateRowData(itemPos);
                }
            }
        }


        /// <summary>
        /// Update the row data changes
        /// </summary>
        public void UpdateRowData(int itemPos)
        {
            /* Crash happen for Google Pixel3A when navigate from group planning view and user scroll the picker.
             When recyclerView is computing layout, then it very likely become crash 
*/
            if (!recyclerView.IsComputingLayout)
            {
                // A change requested while the list is laying itself out is skipped, not queued,
                // so that row keeps its old contents until it is next bound.
                compDetailAdapter.NotifyItemChanged(itemPos); 
            }
        }


        /// <summary>
        /// To update your own screen title after loaded.
        /// </summary>
        public void UpdateScreenTitle(string visibility)
        {
            SetToolbarTitle(visibility);
        }

        public void ResetCompetitionSelectDateTime()
        {
            try
            {
                // Removes only the first date-time row, from the list and then from the view; any
                // exception is swallowed and leaves the list as it was at that point.
                var itemSelectDateTimeItem = compDetailAdapter?.Items?.FirstOrDefault(x => x is CompetitionSelectDateTimeItem);
                if (itemSelectDateTimeItem != null)
                {
                    var itemPosition = compDetailAdapter.Items.IndexOf(itemSelectDateTimeItem);
                    compDetailAdapter.Items.RemoveAt(itemPosition);
                    compDetailAdapter.NotifyItemRemoved(itemPosition);
                }
            }
            catch (Exception)
            {
                
            }
        }

        public void DateTimeItemSelected(CompetitionSelectDateTimeItem item)
        {
          
        }

        public void ShowSelectTime(CompetitionSelectDateTimeItem item)
        {
            var fragment = new TimePickerFragment((hour, min) =>
            {
                // Keeps the item's date and replaces only the time, with seconds set to zero;
                // picking 14 and 30 gives 14:30:00 on the same day.
                var mergedDateTime = new DateTime(item.DateTime.Year, item.DateTime.Month, item.DateTime.Day, hour, min, 0);
                item.DateTimeChangedAction?.Invoke(mergedDateTime);
            }, item.DateTime, item.Min);

            // The item's current value and Min are passed to the picker along with the callback.
            fragment.ShowNow(ChildFragmentManager, TimePickerFragment.TAG);
        }

        public void ShowSelectDate(CompetitionSelectDateTimeItem item)
        {
            var fragment = new DatePickerFragment((date) =>
            {
                // Adds the item's existing time of day to the picked date; if the picker returns
                // the day at midnight, 09:15 carries over to 09:15 on the new day.
                date = date.Add(item.DateTime.TimeOfDay);
                item.DateTimeChangedAction?.Invoke(date);
            }, item.DateTime, item.Min);
            fragment.ShowNow(ChildFragmentManager, DatePickerFragment.TAG);
        }
    }
}
