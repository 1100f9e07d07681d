/*
 * Lets the player edit one hole's strokes, putts, penalties and driving accuracy through number
 * pickers and three toggle buttons, with save and cancel. The hole to edit is passed through the
 * shared course-play data container: NewInstance stores the HoleScoreChange under a fixed key, and
 * the constructor reads it back. OnCreate builds the RoundScoringInputViewModel, and OnCreateView
 * binds views, wires pickers and buttons, then initializes the view model. The view-manager
 * methods push view-model state into labels, picker ranges and selections. Picker changes and
 * accuracy taps flow back through SetStrokes, SetPutts, SetPenalties and SetFairway.
 */
using System;
using System.Collections.Generic;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.Core.Content;
using AndroidX.Core.Graphics.Drawable;
using CyleRa.Compete.Bootstrapping;
using CyleRa.Compete.CoursePlay.ViewManagers;
using CyleRa.Compete.CoursePlay.ViewModels;
using CyleRa.Compete.CoursePlay.Services;
using CyleRa.Compete.Droid.Base;
using CyleRa.Compete.Droid.Util;
using CyleRa.Compete.Services.CoursePlay.Models;
using CyleRa.Compete.Services.DataContainer.Interfaces;
using CyleRa.Compete.Util;
using CyleRa.Mobile.AppTheme.Droid;
using CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.PlayerRound;
using Debug = System.Diagnostics.Debug;

namespace CyleRa.Compete.Droid.Features.CoursePlay.Fragments.Scoring
{
    public class ScoringInputFragment : BaseFragment, IRoundScoringInputViewManager
    {
        #region IRoundScoringInputViewManager Implementation

        public RoundScoringInputViewModel ViewModel { get; set; }

        #endregion

        #region Interface Implementation

        public void UpdateUi()
        {
            HoleInfoLabel.Text = ViewModel.HoleInfoText;

            var drivingAccuracyViewStates = ViewModel.DrivingAccuracyHidden
                ? ViewStates.Gone
                : ViewStates.Visible;
            DrivingAccuracyContainerView.Visibility = drivingAccuracyViewStates;
        }

        /// <summary>
        /// Raises the range by one when the chosen strokes equal the limit, so the picker always
        /// offers one more value. Example: limit 8 with strokes 8 gives choices 1–9, while strokes
        /// 5 gives 1–8.
        /// </summary>
        public void UpdateStrokeScoreLimit()
        {
            var selectedStrokeScore =  ViewModel.Strokes;
            var scoreLimit = selectedStrokeScore != null && selectedStrokeScore == ViewModel.StrokesLimit
                ? ViewModel.StrokesLimit + 1
                : ViewModel.StrokesLimit;
            // SetScoreLimit only rebuilds the score list, so the picker range changes only after
            // ReloadNumberPicker.
            StrokesPickerModel.SetScoreLimit(scoreLimit);
            StrokesPickerModel.ReloadNumberPicker();
        }

        public void UpdateOtherScoreLimits()
        {
            PuttsPickerModel.SetScoreLimit(ViewModel.PuttsLimit);
            PuttsPickerModel.ReloadNumberPicker();

            PenaltiesPickerModel.SetScoreLimit(ViewModel.PenaltiesLimit);
            PenaltiesPickerModel.ReloadNumberPicker();
        }

        /// <summary>
        /// Call after the limits are set, because a score missing from the current list selects
        /// index 0 instead.
        /// </summary>
        public void RestoreStrokeScoreValue()
        {
            StrokesPickerModel.RestoreSelection(ViewModel.Strokes);
        }

        public void RestoreOtherScoreValues()
        {
            PuttsPickerModel.RestoreSelection(ViewModel.Putts);
            PenaltiesPickerModel.RestoreSelection(ViewModel.Penalties);
        }

        /// <summary>
        /// Replays a tap so the highlight and ViewModel.SetFairway update together. Because the
        /// handler toggles, calling this while that same button is already selected clears it.
        /// </summary>
        public void RestoreFairwayValue()
        {
            if (ScoreChangeContext.Fairway.HasValue)
            {
                var fairway = ScoreChangeContext.Fairway.Value;
                switch (fairway)
                {
                    case FairwayHit.Left:
                        OnDrivingAccuracySelected(AccuracyLeftButton, new EventArgs());
                        break;
                    case FairwayHit.Hit:
                        OnDrivingAccuracySelected(AccuracyHitButton, new EventArgs());
                        break;
                    case FairwayHit.Right:
                        OnDrivingAccuracySelected(AccuracyRightButton, new EventArgs());
                        break;
                }
            }
        }

        #endregion

        #region Requires Binding

        protected TextView HoleInfoLabel { get; set; }
        protected View ScorePickerContainerView { get; set; }
        protected NumberPicker StrokesPickerView { get; set; }
        protected NumberPicker PuttsPickerView { get; set; }
        protected NumberPicker PenaltiesPickerView { get; set; }
        protected View DrivingAccuracyContainerView { get; set; }
        protected TextView AccuracyLeftButton { get; set; }
        protected TextView AccuracyHitButton { get; set; }
        protected TextView AccuracyRightButton { get; set; }
        protected Button CancelButton { get; set; }
        protected Button SaveButton { get; set; }

        #endregion

        #region Actions

        public Action CancelClicked { get; set; }
        public Action SaveClicked { get; set; }

        #endregion

        #region Score Pickers

        protected ScorePickerViewModel StrokesPickerModel { get; set; }
        protected ScorePickerViewModel PuttsPickerModel { get; set; }
        protected ScorePickerViewModel PenaltiesPickerModel { get; set; }

        #endregion

        #region ScoreChangeContext

        /// <summary>
        /// The context must be stored before construction, because the constructor reads it from
        /// the container rather than from parameters.
        /// </summary>
        public static ScoringInputFragment NewInstance(HoleScoreChange scoreChangeContext)
        {
            var dataContainer = Locator.Get<ICoursePlayDataContainer>();
            dataContainer.Put(scoreChangeContext, "HoleScoreChangeKey", true);

            var fragment = new ScoringInputFragment();
            return fragment;
        }

        public ScoringInputFragment()
        {
            var dataContainer = Locator.Get<ICoursePlayDataContainer>();
            dataContainer.TryGet<HoleScoreChange>("HoleScoreChangeKey", out var scoreChangeContext);
            // Construction fails if no HoleScoreChange is stored under the key.
            ScoreChangeContext = scoreChangeContext ?? throw new ArgumentNullException(nameof(scoreChangeContext));
        }

        public HoleScoreChange ScoreChangeContext { get; }

        #endregion

        #region Overrides

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            // The view model is created here so it exists before OnCreateView binds to it.
            ViewModel = CreateViewModel();
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.fragment_scoring_input, container, false);

            SetupView(view);
            SetupScorePickerViews();
            SetupAccuracyButtons();
            SetupActionButtons();

            // Runs after all setup, so the picker models and bound views used by the view-manager
            // methods are in place.
            ViewModel.Initialize();

            return view;
        }

        protected virtual RoundScoringInputViewModel CreateViewModel()
        {
            return new RoundScoringInputViewModel(this);
        }

        #endregion

        #region Setup

        protected void SetupView(View view)
        {
            HoleInfoLabel = view.FindViewById<TextView>(Resource.Id.hole_info_label);
            StrokesPickerView = view.FindViewById<NumberPicker>(Resource.Id.strokes_picker);
            PuttsPickerView = view.FindViewById<NumberPicker>(Resource.Id.putts_picker);
            PenaltiesPickerView = view.FindViewById<NumberPicker>(Resource.Id.penalties_picker);
            DrivingAccuracyContainerView = view.FindViewById<View>(Resource.Id.driving_accuracy_container);
            AccuracyLeftButton = view.FindViewById<TextView>(Resource.Id.driving_accuracy_left_button);
            AccuracyHitButton = view.FindViewById<TextView>(Resource.Id.driving_accuracy_hit_button);
            AccuracyRightButton = view.FindViewById<TextView>(Resource.Id.driving_accuracy_right_button);
            CancelButton = view.FindViewById<Button>(Resource.Id.cancel_button);
            SaveButton = view.FindViewById<Button>(Resource.Id.save_button);
        }

        protected void SetupScorePickerViews()
        {
            void ConfigureNumberPicker(NumberPicker numberPicker)
            {
                // Stops scrolling past either end, and blocks focus on the picker's inner text
                // field so values cannot be typed.
                numberPicker.WrapSelectorWheel = false;
                numberPicker.DescendantFocusability = DescendantFocusability.BlockDescendants;
            }

            ConfigureNumberPicker(StrokesPickerView);
            ConfigureNumberPicker(PuttsPickerView);
            ConfigureNumberPicker(PenaltiesPickerView);

            StrokesPickerModel = new ScorePickerViewModel(StrokesPickerView)
            {
                ScoreSelected = OnStrokesSelected
            };

            PuttsPickerModel = new ScorePickerViewModel(PuttsPickerView)
            {
                ScoreSelected = OnPuttsSelected,
                AllowEmptySelection = true
            };

            PenaltiesPickerModel = new ScorePickerViewModel(PenaltiesPickerView)
            {
                ScoreSelected = OnPenaltiesSelected,
                AllowEmptySelection = true
            };
        }

        protected void SetupAccuracyButtons()
        {
            AccuracyLeftButton.Clickable = true;
            AccuracyHitButton.Clickable = true;
            AccuracyRightButton.Clickable = true;
            AccuracyLeftButton.Click += OnDrivingAccuracySelected;
            AccuracyHitButton.Click += OnDrivingAccuracySelected;
            AccuracyRightButton.Click += OnDrivingAccuracySelected;
        }

        protected void SetupActionButtons()
        {
            SaveButton.ApplyStyle(ControlStyle.Primary);
            SaveButton.Click += (sender, e) => { SaveClicked?.Invoke(); };

            CancelButton.ApplyStyle(ControlStyle.Secondary);
            CancelButton.Click += (sender, e) => { CancelClicked?.Invoke(); };
        }

        #endregion

        #region Class: ScorePickerViewModel

        /// <summary>
        /// Adapts one NumberPicker to a list of scores, acting as both its label formatter and its
        /// change listener. Picker index 0 is the empty slot when AllowEmptySelection is set, so
        /// scores are shifted by one.
        /// </summary>
        protected class ScorePickerViewModel : Java.Lang.Object,
            NumberPicker.IOnValueChangeListener,
            NumberPicker.IFormatter
        {
            public Action<int?> ScoreSelected { get; set; }
            public bool AllowEmptySelection { get; set; }

            private IList<int> Scores { get; } = new List<int>();
            protected NumberPicker NumberPicker { get; }

            public ScorePickerViewModel(NumberPicker numberPicker)
            {
                NumberPicker = numberPicker;
                NumberPicker.SetFormatter(this);
                NumberPicker.SetOnValueChangedListener(this);
            }

            #region Score Updating

            /// <summary>
            /// Example: limit 5 with an empty slot gives range 0–5, where 0 shows a dash and 1–5
            /// show scores 1–5. Without the empty slot the range is 0–4.
            /// </summary>
            public void ReloadNumberPicker()
            {
                var minValue = 0;
                var maxValue = Scores.Count - 1;
                if (AllowEmptySelection)
                {
                    maxValue += 1;
                }

                NumberPicker.MinValue = minValue;
                // The displayed-values array is cleared before MaxValue changes, so labels come
                // from the formatter for the new range.
                NumberPicker.SetDisplayedValues(null);
                NumberPicker.MaxValue = maxValue;
                NumberPicker.SetFormatter(this);
                NumberPicker.Invalidate();

                // If the picker's first child is its text field, its input filters are removed.
                var nchild = NumberPicker.GetChildAt(0);
                if (nchild is EditText editText)
                {
                    editText.SetFilters(new Android.Text.IInputFilter[] { });
                }

                Debug.WriteLine($"MIN VALUE: {NumberPicker.MinValue}");
                Debug.WriteLine($"MAX VALUE: {NumberPicker.MaxValue}");
            }

            /// <summary>
            /// Fills the list with 1 to scoreLimit; a limit of 0 or less leaves it empty.
            /// </summary>
            public void SetScoreLimit(int scoreLimit)
            {
                Scores.Clear();
                for (var score = 1; score <= scoreLimit; score++)
                {
                    Scores.Add(score);
                }
            }

            /// <summary>
            /// Example: putts 2 with an empty slot selects index 2. A null or unlisted score
            /// selects index 0, which is the empty slot when allowed and otherwise the first score.
            /// </summary>
            public void RestoreSelection(int? score)
            {
                var pickerOffset = 0;
                if (AllowEmptySelection)
                {
                    pickerOffset += 1;
                }

                var selectedPickerIndex = 0;
                if (score != null)
                {
                    var scoreIndex = Scores.IndexOf(score.Value);
                    if (scoreIndex >= 0)
                    {
                        selectedPickerIndex = scoreIndex + pickerOffset;
                    }
                }

                NumberPicker.Value = selectedPickerIndex;
            }

            #endregion

            #region NumberPicker.IFormatter Implementation

            public string Format(int value)
            {
                var pickerOffset = 0;
                if (AllowEmptySelection)
                {
                    pickerOffset += 1;
                }

                // The empty slot becomes index -1, which fails the check below and shows a dash.
                value -= pickerOffset;

                if (Scores.IsIndexValid(value))
                {
                    return Scores[value].ToString();
                }

                return "—";
            }

            #endregion

            #region NumberPicker.IOnValueChangeListener Implementation

            public void OnValueChange(NumberPicker picker, int oldVal, int newVal)
            {
                var pickerOffset = 0;
                if (AllowEmptySelection)
                {
                    pickerOffset += 1;
                }
                
                // The same shift as Format, so the empty slot reports null and index k reports
                // Scores[k - offset].
                newVal -= pickerOffset;

                int? score = null;
                if (Scores.IsIndexValid(newVal))
                {
                    score = Scores[newVal];
                }

                Debug.WriteLine($"Score {score}");

                ScoreSelected?.Invoke(score);
            }

            #endregion
        }

        #endregion

        #region Selections

        protected void OnStrokesSelected(int? score)
        {
            ViewModel.SetStrokes(score);
        }

        protected void OnPuttsSelected(int? putts)
        {
            ViewModel.SetPutts(putts);
        }

        protected void OnPenaltiesSelected(int? penalties)
        {
            ViewModel.SetPenalties(penalties);
        }

        private TextView _selectedButton;

        /// <summary>
        /// Toggles a driving-accuracy choice. Tapping the highlighted button clears the fairway and
        /// the highlight, while tapping another moves both to it. The old highlight is always reset
        /// to the default colors first.
        /// </summary>
        protected void OnDrivingAccuracySelected(object sender, EventArgs e)
        {
            if (sender is TextView suppliedButton)
            {
                // Deselect current selection
                if (_selectedButton != null)
                {
                    int dayColor = ContextCompat.GetColor(this.Context, CyleRa.Mobile.AppTheme.Droid.Resource.Color.white_2f);
                    _selectedButton.SetBackgroundColor(new Android.Graphics.Color(dayColor));
                    _selectedButton.SetTextColor(Android.Graphics.Color.Black);
                }

                // Select new supplied button
                var fairway = ViewModel.Fairway;
                // The same button tapped twice means the choice is cleared.
                if (Equals(suppliedButton, _selectedButton))
                {
                    fairway = null;
                }
                else if (suppliedButton == AccuracyLeftButton)
                {
                    fairway = FairwayHit.Left;
                }
                else if (suppliedButton == AccuracyHitButton)
                {
                    fairway = FairwayHit.Hit;
                }
                else if (suppliedButton == AccuracyRightButton)
                {
                    fairway = FairwayHit.Right;
                }

                // The view model is updated before the highlight changes, with null when the
                // choice was cleared.
                ViewModel.SetFairway(fairway);
                if (!Equals(suppliedButton, _selectedButton))
                {
                    _selectedButton = suppliedButton;
                    _selectedButton.SetBackgroundColor(Android.Graphics.Color.White);
                    _selectedButton.SetTextColor(DroidColors.BrandSecondary);
                }
                else
                {
                    _selectedButton = null;
                }
            }
        }

        #endregion
    }
}
