/*
 * Hosts the GPS round screen: a bottom sheet with a grid of up to 18 hole buttons, previous/next
 * navigation, hole labels and save/end-round buttons, all backed by a RoundViewModel. The view
 * model is fetched and started once the view exists. When it reports the round loaded,
 * InitializeView wires the widgets on the UI thread, embeds GpsRoundScoringFragment and restores
 * the last hole viewed. Every hole change goes through SetHoleSelection, which restyles the grid,
 * raises HoleSelectedChanged, refreshes labels through GpsScoringViewUtil and stores the hole in
 * the view model. Score, par, handicap and location queries are forwarded to the view model for
 * the selected hole.
 */
using Android.OS;
using Android.Views;
using AndroidX.GridLayout.Widget;
using AndroidX.Fragment.App;
using System;
using System.Collections.Generic;
using CyleRa.CoursePlay.Droid.Components;
using CyleRa.CoursePlay.Service.RoundScoring;
using CyleRa.CoursePlay.Service.Views;
using Android.Widget;
using Google.Android.Material.BottomSheet;
using CyleRa.CoursePlay.Scoring.Model;
using CyleRa.CoursePlay.Scoring.Score;
using CyleRa.CoursePlay.Droid.Util;
using CyleRa.CoursePlay.Service;
using CyleRa.CoursePlay.HoleGps.Model;
using CyleRa.Mobile.AppTheme.Droid;
using Cylera.Mobile.Services.Common.Droid.Util;
using Cylera.Mobile.Services.Common.Managers;
using GridLayout = AndroidX.GridLayout.Widget.GridLayout;

namespace CyleRa.CoursePlay.Droid.RoundScoring
{
    public abstract class BaseGpsRoundFragment : BaseCoursePlayModuleFragment, IGpsScoringView, IGpsRound, IRoundViewManager, IGpsBaseRoundManager, IBaseViewManager, IOnBackListener
    {
        /// <summary>
        /// Created from the bottom_sheet view in InitializeView and null until then, which is why
        /// OnBack checks it before use.
        /// </summary>
        protected BottomSheetBehavior bottomSheetBehavior;

        private TextView holeNumberTxt;
        private TextView holeNumberSubText;
        private TextView holeHcpTxt;
        private TextView holeParTxt;
        private View backBtn;
        private View nextBtn;
        private View invisibleLayer;
        private View blocker;
        private TextView saveBtn;
        private TextView endRoundBtn;
        private GridLayout gridLayout;

        /// <summary>
        /// Set only after the delayed collapse finishes, so ShowOrHideHoleNumbersView ignores taps
        /// on the hole label during the opening expand/collapse.
        /// </summary>
        private bool initialized;

        #region Properties

        /// <summary>
        /// Mirrors whether the bottom sheet last reported the collapsed state; written by the sheet
        /// callback in InitializeView.
        /// </summary>
        protected bool IsCollapsed;
        protected abstract IRoundScoringService RoundScoringService { get; }
        protected abstract ICoursePlayCache CoursePlayCache { get; }
        protected abstract CoordinatesLocationService CoordinatesLocationService { get; }
        /// <summary>
        /// Survives view recreation: OnViewCreated only asks for a new instance while this is still
        /// null.
        /// </summary>
        protected RoundViewModel viewModel;

        public int HoleNumberSelected => holeSelected;

        #endregion

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // A fragment restored from saved state does not rebuild the round; it finishes the
            // host activity instead.
            if (savedInstanceState != null)
            {
                Activity?.Finish();
            }
            // Hole 1 is the starting selection so the first SetHoleSelection call has a valid
            // previous key to reset in holesById.
            holeSelected = 1;
            // Resource ids of the 18 grid buttons in hole order; index i belongs to hole i + 1.
            holesIdBtns = new int[] { Resource.Id.hole1, Resource.Id.hole2, Resource.Id.hole3, Resource.Id.hole4, Resource.Id.hole5, Resource.Id.hole6, Resource.Id.hole7, Resource.Id.hole8, Resource.Id.hole9, Resource.Id.hole10, Resource.Id.hole11, Resource.Id.hole12, Resource.Id.hole13, Resource.Id.hole14, Resource.Id.hole15, Resource.Id.hole16, Resource.Id.hole17, Resource.Id.hole18 };
            // A view model that exists but holds no round leaves nothing to show, so the activity
            // is closed.
            if (viewModel != null && viewModel.Round == null)
            {
                Activity.Finish();
                return;
            }

        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            View view = inflater.Inflate(Resource.Layout.fragment_gps_round_view, container, false);
            // The blocker overlay is looked up here so IsBusy can toggle it before InitializeView
            // has run.
            blocker = view.FindViewById(Resource.Id.blocker);

            return view;
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);
            // Keeps an existing view model and only calls RoundViewModel.GetInstance, passing this
            // fragment as the view, when none is set; Start runs on every view creation.
            viewModel = viewModel ?? RoundViewModel.GetInstance(RoundScoringService, this, CoursePlayCache, CoordinatesLocationService);
            viewModel.Start();
        }


        protected virtual void TintBar()
        {
            // The status bar styling is applied only on API level 23 and above.
            if ((int)Android.OS.Build.VERSION.SdkInt >= 23)
            {
                Util.ActivityUtil.SetPrimaryStylesWithToolBar(null, Activity);
                Activity.Window.AddFlags(WindowManagerFlags.DrawsSystemBarBackgrounds);
                Activity.Window.DecorView.SystemUiVisibility = View.SystemUiVisibility;
            }
        }

        public override void OnResume()
        {
            // The tint is reapplied before the base resume each time the screen returns to the
            // foreground.
            TintBar();
            base.OnResume();
        }

        public override void OnDestroy()
        {
            base.OnDestroy();
            // Disposed after the base teardown; null-conditional because the view model is never
            // created if the view never was.
            viewModel?.Dispose();
        }

        #region Initialize Methods

        /// <summary>
        /// Runs once the round exists; the order matters because holesById and the navigation
        /// views, including invisibleLayer, must exist before the sheet callback and
        /// SetHoleSelection use them.
        /// </summary>
        protected virtual void InitializeView()
        {
            InitializeHoleGrid();
            InitializeNavigationBtn();
            holeNumberTxt = View.FindViewById<TextView>(Resource.Id.holeNumber);

            holeNumberTxt.Click += (d, e) => { ShowOrHideHoleNumbersView(); };
            holeNumberSubText = View.FindViewById<TextView>(Resource.Id.holeNumberSubText);

            var llBottomSheet = View.FindViewById(Resource.Id.bottom_sheet);

            bottomSheetBehavior = BottomSheetBehavior.From(llBottomSheet);

            var callback = new BottomSheetCallback();
            // In any state other than collapsed, the invisible layer covers the screen so a touch
            // outside the sheet can close it.
            callback.StateChanged += (sender, e) =>
            {
                IsCollapsed = e.NewState == BottomSheetBehavior.StateCollapsed;
                invisibleLayer.Visibility = IsCollapsed ? ViewStates.Gone : ViewStates.Visible;
            };
            bottomSheetBehavior.SetBottomSheetCallback(callback);
            // The sheet opens expanded so the hole grid is shown briefly before
            // DelayHideBottomSheet collapses it.
            bottomSheetBehavior.State = BottomSheetBehavior.StateExpanded;
            var gpsManager = GpsRoundScoringFragment.NewInstance(this);
            // Embeds the scoring fragment with this fragment as its host, replacing whatever is in
            // content_inner_frame.
            FragmentManager.BeginTransaction().Replace(Resource.Id.content_inner_frame, gpsManager, "GpsRoundScoringFragment").Commit();

            DelayHideBottomSheet();
            // Restores the hole stored through SaveLastHoleNumberViewed, which also sets the
            // initial labels and navigation buttons.
            SetHoleSelection(viewModel.Round.LastHoleNumberViewed);
            DevLocationCoordinatesService.SetTeeCoordinate(this);

            holeNumberTxt.SetBackgroundColor(DroidColors.Accent);
        }

        protected virtual void DelayHideBottomSheet()
        {
            // Collapses the sheet 900 ms after setup and only then marks the fragment initialized.
            new Handler().PostDelayed(() =>
            {
                bottomSheetBehavior.State = BottomSheetBehavior.StateCollapsed;
                initialized = true;
            }, 900);
        }

        protected void InitializeNavigationBtn()
        {
            backBtn = View.FindViewById(Resource.Id.backBtn);
            nextBtn = View.FindViewById(Resource.Id.nextBtn);
            saveBtn = View.FindViewById<TextView>(Resource.Id.saveBtn);
            endRoundBtn = View.FindViewById<TextView>(Resource.Id.endRoundBtn);

            SetStyles();

            // Hidden at first; EnableHoleNavigation decides its visibility after each hole change.
            backBtn.Visibility = ViewStates.Invisible;
            backBtn.Click += (d, e) =>
            {
                // Navigation stays within 1..HoleCount; on hole 1 back does nothing.
                if (HoleNumberSelected > 1)
                {
                    SetHoleSelection(HoleNumberSelected - 1);
                }
            };

            nextBtn.Click += (d, e) =>
            {
                // With 9 holes, next on hole 9 does nothing.
                if (HoleNumberSelected < HoleCount)
                {
                    SetHoleSelection(HoleNumberSelected + 1);
                }
            };

            saveBtn.Click += (d, e) =>
            {
                // Save and end round both call EndRound.
                viewModel.EndRound();
            };

            holeHcpTxt = View.FindViewById<TextView>(Resource.Id.hcpLabel);
            holeParTxt = View.FindViewById<TextView>(Resource.Id.parLabel);
            invisibleLayer = View.FindViewById(Resource.Id.invisibleLayer);
            invisibleLayer.Touch += (sender, e) =>
            {
                if (e.Event.Action == MotionEventActions.Down)
                {
                    DismissHoleNumbersView();
                }
                // Handled stays false so the touch still reaches the views beneath after the sheet
                // is closed.
                e.Handled = false;
            };
            endRoundBtn.Click += (sender, e) =>
            {
                viewModel.EndRound();
            };
        }

        private void SetStyles()
        {
            ((ViewGroup)backBtn).SetPrimaryStyleViewGroup();
            ((ViewGroup)nextBtn).SetPrimaryStyleViewGroup();
            endRoundBtn.SetPrimaryStyleWithoutBackground();
            saveBtn.SetPrimaryStyleDrawAsButton();
        }
        protected void InitializeHoleGrid()
        {
            gridLayout = View.FindViewById<GridLayout>(Resource.Id.gridLayout);

            holesById = new Dictionary<int, Func<View>>();

            for (int i = 0; i < holesIdBtns.Length; i++)
            {
                // hNum and pos are per-iteration copies, so each lambda keeps its own hole instead
                // of the loop's final i.
                int hNum = i + 1;
                int pos = i;
                // Stored as a lookup function, so every use calls FindViewById on the current
                // View.
                holesById[hNum] = () => View.FindViewById(holesIdBtns[pos]);
                // Buttons beyond the round's length leave the grid; with HoleCount 9, i = 9..17
                // (holes 10 to 18) become Gone.
                holesById[hNum]().Visibility = i > HoleCount - 1 ? ViewStates.Gone : ViewStates.Visible;

                var hole = (TextView)holesById[hNum]();
                hole.SetUnSelectedHoleStyle();

                holesById[hNum]().Click += (d, e) =>
                {
                    SetHoleSelection(hNum);
                };
            }
        }
        #endregion

        #region IRoundView

        /// <summary>
        /// Only the collapsed state counts as hidden; expanded, dragging or settling states count
        /// as shown.
        /// </summary>
        public virtual bool IsHoleNumbersHidden => bottomSheetBehavior.State == BottomSheetBehavior.StateCollapsed;
        public event EventHandler<OnHoleSelectedChangedEventArgs> HoleSelectedChanged;
        public event EventHandler<OnScoringChangedEventArgs> ScoringChanged;

        public virtual void ShowOrHideHoleNumbersView()
        {
            if (initialized)
            {
                if (IsHoleNumbersHidden)
                {
                    ShowHoleNumbers();
                }
                else
                {
                    DismissHoleNumbersView();
                }
            }
        }

        public virtual void ShowHoleNumbers()
        {
            bottomSheetBehavior.State = BottomSheetBehavior.StateExpanded;

        }

        public virtual void DismissHoleNumbersView()
        {
            bottomSheetBehavior.State = BottomSheetBehavior.StateCollapsed;
        }

        public abstract void ShowRoundScoreCard();
        #endregion

        #region IGpsScoreCardService

        public StatTracking StatTracking => viewModel.Round.StatTracking;
        public IList<IPlayer> Players => viewModel?.Round?.RoundPlayers ?? new List<IPlayer>();

        public int HoleCount => viewModel?.Round?.HoleCount ?? 0;

        public bool IsHandicapScoring => viewModel.Round.StatTracking.IsHandicapScoring;

        public int HoleHandicap => viewModel.Round.GetHoleHandicap(HoleNumberSelected);

        public int HolePar => viewModel.Round.GetHolePar(HoleNumberSelected);

        /// <summary>
        /// Maps a zero-based position to a hole number, e.g. position 0 gives hole 1.
        /// </summary>
        public virtual int GetHoleNumberByPos(int pos)
        {
            return pos + 1;
        }

        public virtual void SetHoleSelection(int holeNumber)
        {
            // A view model without a round means there is no round to show, so the screen closes
            // instead of selecting.
            if (viewModel != null && viewModel.Round == null)
            {
                Activity?.Finish();
                return;
            }
            // The previously selected button is re-enabled and unstyled before holeSelected
            // changes.
            holesById[holeSelected]().Enabled = true;
            var hole = (TextView)holesById[holeSelected]();
            hole.SetUnSelectedHoleStyle();
            holeSelected = holeNumber;
            // Carries the hole number and its zero-based position, e.g. hole 4 gives (4, 3).
            var args = new OnHoleSelectedChangedEventArgs(holeNumber, holeNumber - 1);

            OnHoleSelectedChanged(args);
            // Labels and navigation are refreshed after listeners have seen the new hole.
            GpsScoringViewUtil.UpdateHoleUi(this, this);

            // The current hole's button is disabled so tapping it again does nothing; the
            // selection is then persisted.
            holesById[holeSelected]().Enabled = false;
            var hole2 = (TextView)holesById[holeSelected]();
            hole2.SetSelectedHoleStyle();
            viewModel.SaveLastHoleNumberViewed(HoleNumberSelected);
        }

        protected virtual void OnHoleSelectedChanged(OnHoleSelectedChangedEventArgs e)
        {
            HoleSelectedChanged?.Invoke(this, e);
            // The development tee coordinate is set again for every new hole, after listeners run.
            DevLocationCoordinatesService.SetTeeCoordinate(this);
        }

        protected virtual void OnScoringChanged(int id, int pos)
        {
            ScoringChanged?.Invoke(this, new OnScoringChangedEventArgs(id, pos));
        }

        public void SetHoleNumberText(string main, string subText)
        {
            holeNumberTxt.Text = main;
            holeNumberSubText.Text = subText;
        }

        public void EnableHoleNavigation(bool enablePreviousHole, bool enableNextHole)
        {
            backBtn.Visibility = enablePreviousHole ? ViewStates.Visible : ViewStates.Invisible;
            nextBtn.Visibility = enableNextHole ? ViewStates.Visible : ViewStates.Invisible;
        }

        public string HoleParText { set => holeParTxt.Text = value; }
        public string HoleHandicapText { set => holeHcpTxt.Text = value; }
        public string EndRoundButtonText { set => endRoundBtn.Text = value; }

        public string SaveRoundButtonText
        {
            set
            {
                saveBtn.Text = value;
                // A null or blank label hides the save button entirely instead of showing it
                // empty.
                saveBtn.Visibility = string.IsNullOrWhiteSpace(value) ? ViewStates.Gone : ViewStates.Visible;
            }
        }
        #endregion

        /// <summary>
        /// Selected hole number, 1-based, and the key into holesById.
        /// </summary>
        int holeSelected;
        int[] holesIdBtns;
        private IDictionary<int, Func<View>> holesById;

        #region IRoundGpsScoringCache

        public void OnRoundLoaded(RoundGame round)
        {
            // View setup touches widgets, so it runs through RunActionOnUiThread.
            RunActionOnUiThread(() =>
            {
                InitializeView();
            });
        }

        public virtual void OnRoundActionFail(Exception ex)
        {
            ShowErrorPopUp(ex);
        }

        public void OnInitialized()
        {
            RunActionOnUiThread(() =>
            {

            });
        }

        public virtual void OnError(Exception ex)
        {
            ShowErrorPopUp(ex);
        }

        public virtual void IsBusy(bool busy)
        {
            // Shows the full-screen blocker while busy; the change is posted to the UI thread.
            RunActionOnUiThread(() => { blocker.Visibility = busy ? ViewStates.Visible : ViewStates.Gone; });
        }
        protected virtual void ShowErrorPopUp(Exception e)
        {
            RunActionOnUiThread(() =>
            {
                ShowErrorDialog(e);
            });
        }
        #endregion

        #region IGpsScoreCardView

        public int GetToPar(int playerId) => viewModel.Round.GetToParPerId(playerId);
        public Tuple<int?, int?, string, int?, int?> GetPlayerScores(int holeNumber, int playerId) =>
            viewModel.Round.GetScoresPerHoleAndId(holeNumber, playerId);
        public void SetPlayerScores(int playerId, int pos, int? strokes, int? putts, string fairway, int? bunkers, int? penalties)
        {
            viewModel.SaveScoresPerHoleAndId(HoleNumberSelected, playerId, strokes, putts, fairway, bunkers, penalties);
            OnScoringChanged(playerId, pos);
        }
        /// <summary>
        /// Reads holeSelected, so the stroke type always refers to the hole currently shown.
        /// </summary>
        public StrokeType GetStrokeType(int strokes) => viewModel.Round.GetStrokeTypePerHoleAndValue(holeSelected, strokes);
        public virtual void OnRoundEnded()
        {
            // Ending the round closes the host activity.
            Activity.Finish();
        }

        public virtual void OnSavingRoundError(Exception ex)
        {
            RunActionOnUiThread(() =>
            {
                ShowErrorDialog(ex);
            });
        }

        public void SaveRoundPopUp(string title, string message, string saveBtn, string cancelBtn, Action<bool> saveBtnAction)
        {
            RunActionOnUiThread(() =>
            {
                // The callback gets true for the save button and false for cancel; closing the
                // dialog any other way calls neither.
                new AndroidX.AppCompat.App.AlertDialog.Builder(Activity).SetTitle(title).SetMessage(message).SetPositiveButton(saveBtn, (s, ev) =>
                {
                    saveBtnAction(true);
                }).SetNegativeButton(cancelBtn, (s, ev) =>
                {
                    saveBtnAction(false);
                }).Create().Show();
            });
        }

        public void CancelRoundPopUp(string title, string message, string cancelBtn, string endRoundBtn, Action endRoundBtnAction)
        {
            // Only the end-round button runs the action; the cancel button just closes the dialog.
            Activity.RunActionOnUiThread(
                    () =>
                        new AndroidX.AppCompat.App.AlertDialog.Builder(Activity).SetTitle(title)
                            .SetMessage(message)
                            .SetPositiveButton(endRoundBtn, (s, ev) =>
                            {
                                endRoundBtnAction();
                            })
                            .SetNegativeButton(cancelBtn, (s, ev) =>
                            {
                            })
                            .Create()
                            .Show());
        }


        #endregion

        /// <summary>
        /// Feature coordinates, distance features and shot location are all looked up for the
        /// selected hole.
        /// </summary>
        public HoleFeaturesInfo HoleFeatureCoordinates => viewModel.GetHoleFeatureCoordinates(HoleNumberSelected);

        public DistanceUnit DistanceUnit => viewModel.DistanceUnit;

        public IList<DistanceFeature> DistanceFeatures => viewModel.GetDistanceFeatures(HoleNumberSelected);

        public GeoCoordinate GetHoleShotLocation()
        {
            return viewModel.GetHoleShotLocation(HoleNumberSelected);
        }

        #region IGpsRoundHoleWidgetService

        public virtual void SetUserLocationListener(ILocationCoordinatesListener listener)
        {
            // Replaces any listener previously set on the location service.
            CoordinatesLocationService.CoordinatesListener = listener;
        }

        public virtual GeoCoordinate CalculateHoleCenterCoordinates(int holeNumber)
        {
            return viewModel.CalculateHoleCenterCoordinates(holeNumber);
        }

        public virtual bool ShouldSnapToGreenCenter(GeoCoordinate proposedCenter, out GeoCoordinate adjustedCenter)
        {
            var greenCoordinates = HoleFeatureCoordinates?.GreenCenter;
            return RoundViewModel.ShouldSnapToGreenCenter(
                greenCoordinates.GeoCoordinate, proposedCenter, out adjustedCenter);
        }

        public virtual bool IsLocationPermissionGranted()
        {
            // True only when fine location is granted; coarse location alone gives false.
            return AndroidX.Core.Content.ContextCompat.CheckSelfPermission(Activity,
                       Android.Manifest.Permission.AccessFineLocation) == Android.Content.PM.Permission.Granted;
        }
        #endregion

        #region IOnBackPressed

        public virtual bool OnBack()
        {
            bool ret = false;

            // Back closes an open hole sheet and reports the press as handled; otherwise false
            // leaves back handling to the caller.
            if (bottomSheetBehavior != null && !IsHoleNumbersHidden)
            {
                DismissHoleNumbersView();
                ret = true;
            }

            return ret;
        }
        #endregion
    }
}
