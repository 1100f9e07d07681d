/*
 * Drives the Android screen for setting up a competition: a fragment that builds its view model
 * through an abstract factory method, shows the view model's setup items in a RecyclerView, and
 * implements the view-manager callbacks the view model calls to open bottom-sheet pickers, date
 * and time pickers, navigate, or refresh rows. The primary button is gated by actionBtnActive,
 * which a click clears and IsBusy(false) or ActivatePrimaryBtn sets again, so further taps are
 * ignored while an action runs. A layout listener and a scroll listener share keepKeyBoard: it is
 * set while the keyboard is detected as open and cleared 800 ms after the last detection, and
 * scrolling hides the keyboard only when it is clear.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Android.Graphics;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using Cylera.Mobile.Services.AuthenticationService;
using CyleRa.Compete.Base.Models;
using CyleRa.Compete.Base.ViewManagers;
using CyleRa.Compete.Bootstrapping;
using CyleRa.Compete.CoursePlay.Models;
using CyleRa.Compete.Device.Services.Interfaces;
using CyleRa.Compete.Droid.Base;
using CyleRa.Compete.Droid.Features.CoursePlay.Fragments;
using CyleRa.Compete.Droid.Features.GolfIDAuth;
using CyleRa.Compete.Droid.Fragments;
using CyleRa.Compete.Droid.Util;
using CyleRa.Compete.Features.Competitions.ViewModels;
using CyleRa.Compete.Services.Analytics.Util;
using CyleRa.Compete.Services.Competitions.Interfaces;
using CyleRa.Compete.Services.CoursePlay.Util;
using CyleRa.Compete.Services.GraphApi.Interfaces;
using CyleRa.Compete.Util;
using CyleRa.Mobile.Models.Enumerations;
using CyleRa.Services.Graph.Abstractions.V2.Models.Competition;
using CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.GolfCourse;
using Thread = System.Threading.Thread;
using Activity = Android.App.Activity;
using ViewGroup = Android.Views.ViewGroup;

namespace CyleRa.Compete.Droid.Features.Competitions.Create
{
    /// <summary>
    /// Subclasses supply only CreateViewModel; the view-manager methods here assume OnCreateView
    /// has already run, and UpdateCardItem also assumes UpdateUi has created the adapter.
    /// </summary>
    public abstract class BaseSetupCompetitionFragment : BaseXFragment, View.IOnApplyWindowInsetsListener, ISetupCompetitionViewManager
    {
        protected SetupCompetitionViewModel viewModel;
        protected RecyclerView recyclerview;
        protected TextView actionBtn;
        protected SetupCompetitionAdapter adapter;
        /// <summary>
        /// Set by the layout listener when the keyboard is detected and cleared by keyboardAction;
        /// the scroll handler reads it to decide whether to hide the keyboard.
        /// </summary>
        protected bool keepKeyBoard;
        protected Action keyboardAction;

        #region ISetupCompetitionViewManager implementation

        /// <summary>
        /// Replaced with the open format list's update method each time the format sheet is shown;
        /// null before the first time.
        /// </summary>
        public Action<long, List<ViewItem>> UpdateCompFormatListAction { get; set; }

        public void ActivatePrimaryBtn()
        {
            actionBtnActive = true;
        }

        /// <summary>
        /// Turning busy off also re-enables the primary button that ActionBtnClick disabled;
        /// turning busy on leaves the flag as it is.
        /// </summary>
        public void IsBusy(bool isBusy)
        {
            if (!isBusy)
            {
                actionBtnActive = true;
            }
            IsBusySpinnerXDialogFragment.IsBusy(Activity, isBusy);
        }

        public void NavigateBack()
        {
            OnBackToolbar();
        }

        public void OnNotAuthenticated()
        {
            GolfIDAuthActivity.Show(Context);
        }

        public void ScrollToPosition(int position)
        {
            recyclerview.ScrollToPosition(position);
        }

        public void ShowCompetitionsDetails(int competitionId)
        {
            CompetitionDetailActivity.ShowCompetitionDetails(Context, competitionId);
            // The setup activity is finished after the details screen is started, so it is no
            // longer on the back stack.
            Activity.Finish();
        }

        public void ShowCompFormatSelectView(int formatSelected)
        {
            var competitionFormatBottomDialog = BaseBottomSheetXDialogFragment.GetInstance();
            competitionFormatBottomDialog.Title = "Competition Format";
            // Choosing a format updates the round type in the view model before the sheet is
            // closed.
            var listFragment = CompetitionFormatListXFragment.Instance(viewModel.GetGameFormatItems(), formatSelected, () =>
            {
                viewModel.UpdateRoundType();
                competitionFormatBottomDialog.CloseFragmentAction.Invoke();
            });
            UpdateCompFormatListAction = listFragment.UpdateCompFormatList;
            competitionFormatBottomDialog.Fragment = listFragment;
            competitionFormatBottomDialog.ShowNow(ChildFragmentManager, "CompetitionFormatDialog");
        }

        public void ShowCourseSelectView()
        {
            // The course sheet is hosted by the activity's fragment manager rather than
            // ChildFragmentManager, so without one the problem is reported and no sheet is shown.
            if (Activity?.SupportFragmentManager == null)
            {
                ReportingUtil.ReportException(new Exception("Activity?.SupportFragmentManager null in BaseSetupCompetitionFragment.ShowCourseSelectView"));
                return;
            }

            var dialog = BaseBottomSheetXDialogFragment.GetInstance();
            dialog.Title = "Select Course";
            var fragment = new CourseSearchXFragment();
            fragment.CourseItemSelected = viewModel.OnSelectedCourseChanged;
            fragment.CloseFragment = dialog.CloseFragmentAction;
            // The virtual-course option is offered only when the competition's visibility is
            // Virtual.
            fragment.ShowVirtualOption = viewModel.CompetitionSetupService.SelectedVisibility == CompetitionVisibility.Virtual;
            dialog.Fragment = fragment;
            dialog.ShowNow(Activity?.SupportFragmentManager, "SearchCoursesDialog");
        }

        public void ShowMarkerSelectionView(IList<TeeMarker> markers, string selected, Gender gender, Action<TeeMarker> handler)
        {
            // Tees are listed shortest first by total yardage for the given gender; for example,
            // markers of 6,400 and 5,800 yards are shown as 5,800 then 6,400.
            var teeMarkers = markers?.OrderBy(x => x.GetTotalDistanceYards(gender)).ToList();
            var teesItemList = teeMarkers?.Select(x => (ViewItem)ViewItemFactory.CreateForList<SetupTeeMarkerItem, TeeMarker>(x)).ToList();
            foreach (var item in teesItemList)
            {
                ((SetupTeeMarkerItem)item).Gender = gender;
            }
            foreach (var item in teesItemList)
            {
                item.Decoration = ViewItem.DecorationStyle.Right;
                // The current tee is matched by exact, case-sensitive name and gets the selected
                // decoration; every other row keeps the plain right decoration.
                if (selected != null && (item as SetupTeeMarkerItem).TeeNameText.Equals(selected))
                {
                    item.Decoration = ViewItem.DecorationStyle.SelectedRight;
                }
            }

            BaseBottomSheetXDialogFragment markersBottomDialog = BaseBottomSheetXDialogFragment.GetInstance();
            markersBottomDialog.Title = "Selected Tee";
            BaseListViewItemXFragment<TeesListViewItemAdapter> fragment = BaseListViewItemXFragment<TeesListViewItemAdapter>.Instance(
                teesItemList,
                teeDetail =>
                {
                    // The tapped row is mapped back to its TeeMarker by name, ignoring case; if
                    // nothing matches, the handler is not called but the sheet still closes.
                    TeeMarker teeMarker = markers.FirstOrDefault(x =>
                        x.Name.Equals((teeDetail as SetupTeeMarkerItem).TeeNameText, StringComparison.OrdinalIgnoreCase));
                    
                    if (teeMarker != null)
                    {
                        handler?.Invoke(teeMarker);
                    }
                    
                    markersBottomDialog.CloseFragmentAction?.Invoke();
                    markersBottomDialog.Dispose();
                });

            markersBottomDialog.Fragment = fragment;
            markersBottomDialog.ShowNow(ChildFragmentManager, "CompetitionTeeDialog");
        }

        public void ShowModifyDateTime(CompSetupSelectDateTimeItem item)
        { }

        public void ShowPayoutSelectView(int selected)
        {
            // Each selectable payment type is used directly as a list row, and tapping one fires
            // that item's own click handler before the sheet closes.
            var payoutlistItems = viewModel.PaymentTypes.Select<SelectableItem<PaymentType>, ViewItem>(x => x).ToList();

            var payoutBottomDialog = BaseBottomSheetXDialogFragment.GetInstance();
            payoutBottomDialog.Title = "Payout";
            var fragment = BaseListViewItemXFragment<PayoutListViewItemAdapter>.Instance(payoutlistItems,payoutItem =>
                {
                    payoutItem?.TriggerOnClick();
                    payoutBottomDialog.CloseFragmentAction?.Invoke();
                    payoutBottomDialog.Dispose();
                });
            payoutBottomDialog.Fragment = fragment;
            payoutBottomDialog.ShowNow(ChildFragmentManager, "CompetitionPayoutDialog");
        }

        public void ShowSelectDate(CompSetupSelectDateTimeItem item)
        {
            new DatePickerXFragment((date) =>
            {
                // Only the date is replaced and the item's time of day is kept, so picking a new
                // day for an item set to 14:30 gives that day at 14:30.
                var dateTime = date.Add(item.Value.TimeOfDay);
                item.DateTimeChangedAction?.Invoke(dateTime);
            },item.Value, item.Min).ShowNow(ChildFragmentManager, DatePickerFragment.TAG);
        }

        public void ShowSelectTime(CompSetupSelectDateTimeItem item)
        {
            new TimePickerXFragment((hour, min) =>
            {
                // The item's calendar day is kept and the picked hour and minute are applied with
                // seconds zeroed; for example, 9 and 5 give 09:05:00 on the same day.
                var date = new DateTime(item.Value.Year, item.Value.Month, item.Value.Day, hour, min, 0);
                item.DateTimeChangedAction?.Invoke(date);
            },item.Value, item.Min).ShowNow(ChildFragmentManager, TimePickerFragment.TAG);
        }

        public void UpdateCardItem(int position)
        {
            adapter.NotifyItemChanged(position);
        }

        public void UpdateUi()
        {
            // A new adapter is created on every refresh, so the whole list is rebound from the
            // view model's current items.
            adapter = new SetupCompetitionAdapter();
            adapter.LoadItems(viewModel.CompSetupItems);
            recyclerview.SetAdapter(adapter);
            SetToolbarTitle(viewModel.ViewTitleText);

        }
        #endregion

        #region Lifecycle

        protected abstract SetupCompetitionViewModel CreateViewModel();
        
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.fragment_create_competition, container, false);

            // The view model must exist before SetupView, which reads its button text, and before
            // InitToolbar, which reads its title.
            viewModel = CreateViewModel();

            SetupView(view);
            InitToolbar(view, viewModel.ViewTitleText);

            // Posted with a delay by the layout listener; it clears keepKeyBoard once no open
            // keyboard has been detected for 800 ms.
            keyboardAction = () =>
            {
                keepKeyBoard = false;
            };
            
            view.SetOnApplyWindowInsetsListener(this);
            return view;
        }

        public override void OnResume()
        {
            base.OnResume();
            // Pairs with ViewDeactivated in OnDestroyView.
            viewModel.ViewActivated();
            Analytics.SetScreen(this, "Competition Creation");
        }

        public override void OnDestroyView()
        {
            viewModel.ViewDeactivated();
            base.OnDestroyView();
        }

        protected virtual void SetupView(View view)
        {
            recyclerview = view.FindViewById<RecyclerView>(Resource.Id.create_competition_recyclerview);
            RecyclerView.LayoutManager mLayoutManager = new LinearLayoutManager(Context);
            recyclerview.SetLayoutManager(mLayoutManager);
            recyclerview.SetItemAnimator(new DefaultItemAnimator());

            actionBtn = view.FindViewById<TextView>(Resource.Id.action_btn);
            actionBtn.Text = viewModel.PrimaryBtnText;
            actionBtn.ApplyStyle(ControlStyle.Secondary);
            actionBtn.Click += ActionBtnClick;
            recyclerview.ScrollChange += ScrollViewScrollChange;
            var rootView = view.FindViewById<LinearLayout>(Resource.Id.main_layout);
            // Runs on every global layout pass: it reapplies the soft-input mode and treats the
            // keyboard as open when the root view is at least 200 dp taller than this layout.
            rootView.ViewTreeObserver.GlobalLayout += (sender, e) =>
            {
                SetSoftInputModeAsync();
                var heightDiff = rootView.RootView.Height - rootView.Height;
                var keyboardThreshold = GraphicsUtil.DipToPx(200);
                if (heightDiff >= keyboardThreshold)
                {
                    keepKeyBoard = true;
                    // Removing the pending callback before reposting it restarts the 800 ms timer,
                    // so keepKeyBoard is cleared only after layout passes stop detecting an open
                    // keyboard.
                    keyboardHandler.RemoveCallbacks(keyboardAction);
                    keyboardHandler.PostDelayed(keyboardAction, 800);
                }
            };
            
        }
        protected virtual async Task SetSoftInputModeAsync()
        {
            bool canSetupCompetitionAsync = await viewModel.CanSetupCompetitionAsync();
            // The window resizes for the keyboard when the view model reports that setup is
            // possible, and pans otherwise.
            Activity.Window.SetSoftInputMode(canSetupCompetitionAsync ? SoftInput.AdjustResize : SoftInput.AdjustPan);
        }

        protected virtual void ActionBtnClick(object sender, EventArgs e)
        {
            // The flag is cleared before the action runs, so repeated taps do nothing until
            // IsBusy(false) or ActivatePrimaryBtn re-enables the button.
            if (actionBtnActive)
            {
                actionBtnActive = false;
                viewModel.PerformPrimaryAction();
            }
        }

        protected virtual void ScrollViewScrollChange(object sender, View.ScrollChangeEventArgs e)
        {
            // Each scroll event posts its own callback on a new Handler, and keepKeyBoard is read
            // when that callback runs 150 ms later, not at the moment of the scroll.
            Handler handler = new Handler();
            Action runnableCode = () =>
            {
                if (keepKeyBoard)
                {
                    // skip hide keyboard if view has keyboard is set passively
                }
                else
                {
                    HideKeyboard();
                }
            };
            // delay avoids flash of keyboard untill after the view scroll
            handler.PostDelayed(runnableCode, 150);
        }

        protected override void Dispose(bool disposing)
        {
            actionBtn.Click -= ActionBtnClick;
            viewModel.Dispose();
            base.Dispose(disposing);
        }
        #endregion

        public WindowInsets OnApplyWindowInsets(View v, WindowInsets insets)
        {
            // The insets are returned unchanged when the extension returns null.
            return v.CustomApplyWindowInsets(insets) ?? insets;
        }
        protected bool actionBtnActive = true;
        protected Handler keyboardHandler = new Handler();
    }
}
