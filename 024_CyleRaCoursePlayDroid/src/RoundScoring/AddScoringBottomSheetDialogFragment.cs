/*
 * Bottom-sheet editor for one player's score on one hole of a GPS round. NewInstance stores the
 * player id, hole number, position and name in Arguments, and OnCreate reads them back, preferring
 * saved state. OnCreateView inflates the layout, wires labels and buttons, then fills five number
 * pickers from the round's existing scores. Changing the score picker redraws the score badge and
 * recaps the putts, bunker and penalty maxima. Done reads the visible pickers and passes the
 * values to SetPlayerScores.
 */
using System;
using Android.OS;
using Android.Views;
using Android.Widget;
using Google.Android.Material.BottomSheet;
using CyleRa.CoursePlay.Service.RoundScoring;
using CyleRa.CoursePlay.Service;
using Android.Animation;
using System.Linq;
using Android.Graphics.Drawables;
using CyleRa.CoursePlay.Scoring.Score;
using CyleRa.CoursePlay.Droid.Util;

namespace CyleRa.CoursePlay.Droid.RoundScoring
{
	public class AddScoringBottomSheetDialogFragment : BottomSheetDialogFragment
	{
		public static string TagName => "AddScoringBottomSheetDialogFragment";
		public static string IdKey => TagName + "_IdKey";
		public static string HoleNumberKey => TagName + "_HoleNumberKey";
		public static string PositionKey => TagName + "_PositionKey";
		public static string NameKey => TagName + "_NameKey";

		private int id;
		private int holeNumber;
		private int position;
		private string name;

		/// <summary>
		/// Picker ids and their maximum values are parallel arrays in the order score, putts,
		/// fairway, bunkers, penalties, and InitializeNumberPickers indexes them together.
		/// </summary>
		private int[] pickerIds;
		private int[] sizes;

		private ObjectAnimator anim;

		//Make available to prevent specific api vars from being exposed outside of this display unit:
		IGpsRound Round => ParentFragment.TargetFragment as IGpsRound;

		/// <summary>
		/// Not public, so NewInstance is the way to create the fragment with its Arguments. The
		/// putts, bunker and penalty maxima start at MaxStrokeCount plus their own limit and are
		/// narrowed later by CapPickersMax; the fairway maximum is fixed at 4.
		/// </summary>
		AddScoringBottomSheetDialogFragment() {
			pickerIds = new int[] { Resource.Id.scoreNp, Resource.Id.puttsNp, Resource.Id.fairwayNp, Resource.Id.bunkeerNp, Resource.Id.penaltiesNp };
			var s = GpsScoringResource.MaxStrokeCount;
			sizes = new int[] { s, s + GpsScoringResource.MaxPuttCount, 4, s + GpsScoringResource.MaxBunkerCount, s + GpsScoringResource.MaxPenaltiesCount };
		}

		public override void OnCreate(Bundle savedInstanceState) {
			base.OnCreate(savedInstanceState);

			// When the fragment is restored, the saved bundle supplies every field; otherwise the
			// values come from the Arguments set by NewInstance.
			id = savedInstanceState?.GetInt(IdKey) ?? Arguments.GetInt(IdKey);
			holeNumber = savedInstanceState?.GetInt(HoleNumberKey) ?? Arguments.GetInt(HoleNumberKey);
			position = savedInstanceState?.GetInt(PositionKey) ?? Arguments.GetInt(PositionKey);
			name = savedInstanceState?.GetString(NameKey) ?? Arguments.GetString(NameKey);
		}

		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState) {
			var view = inflater.Inflate(Resource.Layout.layout_gps_score, container, false);
			InitializeView(view);
			InitializeNumberPickers(view);
			return view;
		}

		protected virtual void InitializeView(View view) {
			var holeBox = view.FindViewById<TextView>(Resource.Id.holeNumber);
			var parBox = view.FindViewById<TextView>(Resource.Id.parNumber);
			var hcpBox = view.FindViewById<TextView>(Resource.Id.hcpNumber);
			var name = view.FindViewById<TextView>(Resource.Id.playerName);

			holeBox.Text = holeNumber.ToString();
			parBox.Text = Round.HolePar.ToString();
			hcpBox.Text = Round.HoleHandicap.ToString();
			name.Text = this.name;

			if (Round.HolePar == 3) {
				var fg = view.FindViewById<TextView>(Resource.Id.fairwayGreenTitleLabel);
				fg.Text = GpsScoringResource.Green.ToUpper();
			}

			var closeBtn = view.FindViewById<Button>(Resource.Id.cancelBtn);
			closeBtn.Click += delegate { Dismiss(); };

			var saveBtn = view.FindViewById<Button>(Resource.Id.doneBtn);
			// Hidden or disabled pickers yield null, so untracked stats reach SetPlayerScores as
			// null; a score picker left at 0 is sent as -1.
			saveBtn.Click += delegate {
				var score = GetSelectedIntPickerValue(Resource.Id.scoreNp);
				var putts = GetSelectedIntPickerValue(Resource.Id.puttsNp);
				var fairway = GetSelectedFairway();
				var bunkers = GetSelectedIntPickerValue(Resource.Id.bunkeerNp);
				var penalties = GetSelectedIntPickerValue(Resource.Id.penaltiesNp);

				Round.SetPlayerScores(id, position, score == 0 ? -1 : score, putts, fairway, bunkers, penalties);
				Dismiss();
			};

			closeBtn.SetInversePrimaryStyleWithBorder();
			saveBtn.SetPrimaryStyle();
		}

		View _preCreateView;

		protected virtual void InitializeNumberPickers(View view) {
			var existingScores = Round.GetPlayerScores(holeNumber, id);
			var scoreScore = existingScores.Item1;
			var scorePutts = existingScores.Item2;
			var scoreFairway = existingScores.Item3;
			var scoreBunkers = existingScores.Item4;
			var scorePenalties = existingScores.Item5;

			// The first player (position 0) gets every picker, and later players get only the
			// score picker; each stat picker also needs its StatTracking flag. A picker that fails
			// either test is set to Gone, and the setters and getters below then ignore it.
			for (var i = 0; i < pickerIds.Length; i++) {
				var pickerId = pickerIds[i];
				var picker = view.FindViewById<NumberPicker>(pickerId);

				//Only the score picker is shown for players after the first
				var enable = position < 1 || i == 0;
				//Disable those we don't want tracked
				if (pickerId == Resource.Id.puttsNp)
					enable &= Round.StatTracking.IsTrackPutts;
				else if (pickerId == Resource.Id.fairwayNp)
					enable &= Round.StatTracking.IsTrackFairways;
				else if (pickerId == Resource.Id.penaltiesNp)
					enable &= Round.StatTracking.IsTrackPenalties;
				else if (pickerId == Resource.Id.bunkeerNp)
					enable &= Round.StatTracking.IsTrackBunkers;

				if (!enable) {
					picker.Visibility = ViewStates.Gone;
					continue;
				}

				// Every shown picker runs from 0 with no wrap-around; only changes to the score
				// picker trigger the badge and the recapping.
				var formatter = new ScoringNumberPickerFormatter(pickerId);
				formatter.FairwayValues = GpsScoringResource.FairwayOptions;
				picker.SetFormatter(formatter);
				picker.MinValue = 0;
				picker.MaxValue = sizes[i];
				picker.WrapSelectorWheel = false;
				NumberPickerBugHack(picker);
				picker.ValueChanged += (sender, e) => {
					if (e.Picker.Id == Resource.Id.scoreNp) {
						DecorateScore(view, e.NewVal, e.OldVal);
						CapPickersMax(e.NewVal);
					}
				};
			}

			// View is still null inside OnCreateView, so the setters below find pickers through
			// this temporary reference, which is cleared once the initial values are set.
			_preCreateView = view;
			//Bind build variables to view after everything is build for consistent access
			var vScore = scoreScore > 0 ? scoreScore.Value : Round.HolePar;
			// A stored score above 0 is shown as it is; otherwise the picker starts at the hole's
			// par.
			SetPickerValue(Resource.Id.scoreNp, vScore);
			//Cap BEFORE putts
			CapPickersMax(vScore);

			SetPickerValue(Resource.Id.puttsNp, scorePutts ?? GpsScoringResource.DefaultPuttCount);
			// A blank fairway defaults to Hit; a value not in FairwayOptions leaves the fairway
			// picker where it was.
			if (string.IsNullOrWhiteSpace(scoreFairway))
				scoreFairway = GpsScoringResource.Hit;
			var fairwayIndex = GpsScoringResource.FairwayOptions.IndexOf(scoreFairway);
			if (fairwayIndex >= 0)
				SetPickerValue(Resource.Id.fairwayNp, fairwayIndex);
			SetPickerValue(Resource.Id.bunkeerNp, scoreBunkers ?? 0);
			SetPickerValue(Resource.Id.penaltiesNp, scorePenalties ?? 0);
			_preCreateView = null;
		}

		/// <summary>
		/// Hidden pickers are never written, so values for untracked stats are dropped.
		/// </summary>
		protected virtual void SetPickerValue(int pickerId, int value) {
			var picker = GetPicker(pickerId);
			if (picker.Visibility == ViewStates.Visible)
				picker.Value = value;
		}

		protected virtual void CapPickersMax(int strokes) {
			SetNumberPickerMax(Resource.Id.puttsNp, strokes, GpsScoringResource.MaxPuttCount);
			SetNumberPickerMax(Resource.Id.bunkeerNp, strokes, GpsScoringResource.MaxBunkerCount);
			SetNumberPickerMax(Resource.Id.penaltiesNp, strokes, GpsScoringResource.MaxPenaltiesCount);
		}

		/// <summary>
		/// A negative max is an offset from the reference stroke count, floored at 0. For example,
		/// reference 5 with max -1 gives 4, and reference 0 with max -1 gives 0. A non-negative max
		/// is used as given.
		/// </summary>
		protected void SetNumberPickerMax(int pickerResId, int reference, int max) {
			var npPutts = GetPicker(pickerResId);

			//Do not adjust values on disabled pickers
			if (npPutts.Visibility != ViewStates.Visible)
				return;

			max = max < 0 ? reference + max : max;
			npPutts.MaxValue = max < 0 ? 0 : max;
			//Must invalidate here to force a view refresh since Putts currently has focus. This occures when score changes.
			npPutts.Invalidate();
		}

		protected NumberPicker GetPicker(int pickerId) {
			//During initialization View is still null, so the temporary reference is used
			var pView = View ?? _preCreateView;
			return pView.FindViewById<NumberPicker>(pickerId);
		}

		/// <summary>
		/// Returns null for a hidden or disabled picker, which separates an untracked stat from a
		/// value of 0.
		/// </summary>
		protected int? GetSelectedIntPickerValue(int pickerId) {
			int? result = null;
			var picker = GetPicker(pickerId);
			if (picker.Visibility == ViewStates.Visible && picker.Enabled) {
				result = picker.Value;
			}
			return result;
		}

		/// <summary>
		/// Maps the picker position back to its text in FairwayOptions, the reverse of the IndexOf
		/// lookup used at setup.
		/// </summary>
		protected string GetSelectedFairway() {
			string result = null;
			var picker = GetPicker(Resource.Id.fairwayNp);
			if (picker.Visibility == ViewStates.Visible && picker.Enabled) {
				var index = picker.Value;
				if (index >= 0)
					result = GpsScoringResource.FairwayOptions[index];
			}
			return result;
		}

		/// <summary>
		/// Any running fade is cancelled and the badge is made transparent before a new badge is
		/// chosen. The new drawable fades in over 600 ms after a 100 ms delay, but only when one
		/// was picked; no-score, par, unknown and unlisted results leave the badge empty.
		/// </summary>
		protected virtual void DecorateScore(View view, int newValue, int oldValue) {
			var decoration = view.FindViewById<ImageView>(Resource.Id.scoreDecoration);
			if (anim != null)
				anim.Cancel();
			decoration.Alpha = 0;

			anim = ObjectAnimator.OfFloat(decoration, "alpha", 0f, 1f);
			anim.SetDuration(600);
			anim.StartDelay = 100;

			var score = Round.GetStrokeType(newValue);

			Drawable resource = null;
			switch (score) {
				case StrokeType.NoScore:
				case StrokeType.Par:
				case StrokeType.Unknown:
					resource = null;
					break;
				case StrokeType.Albatross:
				case StrokeType.Condor:
				case StrokeType.DoubleEagle:
				case StrokeType.TripleEagle:
					resource = Activity.GetDrawable(Resource.Drawable.ic_score_eagle);
					break;
				case StrokeType.Birdie:
					resource = Activity.GetDrawable(Resource.Drawable.ic_score_birdie);
					break;
				case StrokeType.Bogey:
					resource = Activity.GetDrawable(Resource.Drawable.ic_score_bogey);
					break;
				case StrokeType.DoubleBogey:
				case StrokeType.TripleBogeyOrPlus:
				case StrokeType.Ozone:
					resource = Activity.GetDrawable(Resource.Drawable.ic_score_double_b);
					break;
			}
			decoration.SetImageDrawable(resource);
			if (resource != null)
				anim.Start();
		}

		/// <summary>
		/// Calls the picker's non-public changeValueByOne(true) through Java reflection once during
		/// setup; any exception is swallowed, so a failed lookup or call does not stop setup.
		/// </summary>
		protected virtual void NumberPickerBugHack(NumberPicker np) {
			try {
				var method = np.Class.GetDeclaredMethod("changeValueByOne", Java.Lang.Boolean.Type);
				method.Accessible = true;
				method.Invoke(np, true);
			} catch { } //Don't crash the app over some reflection trouble
		}

		/// <summary>
		/// Saves the four fields under the same keys OnCreate reads, so a recreated sheet edits the
		/// same player and hole.
		/// </summary>
		public override void OnSaveInstanceState(Bundle outState) {
			base.OnSaveInstanceState(outState);
			outState.PutInt(IdKey, id);
			outState.PutInt(HoleNumberKey, holeNumber);
			outState.PutInt(PositionKey, position);
			outState.PutString(NameKey, name);
		}

		public static AddScoringBottomSheetDialogFragment NewInstance(int pId, int pHolenumber, int pPosition, string pname) {
			var fragment = new AddScoringBottomSheetDialogFragment();
			fragment.Arguments = new Bundle();
			fragment.Arguments.PutInt(IdKey, pId);
			fragment.Arguments.PutInt(HoleNumberKey, pHolenumber);
			fragment.Arguments.PutInt(PositionKey, pPosition);
			fragment.Arguments.PutString(NameKey, pname);
			return fragment;
		}
	}
}
