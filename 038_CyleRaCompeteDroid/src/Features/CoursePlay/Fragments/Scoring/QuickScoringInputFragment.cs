/*
 * Shows a numeric keypad for entering a hole score, with back, next and done controls. Each digit
 * tap goes through a small two-step state: a lone 1 is sent as a provisional score and arms
 * two-digit mode, and the next digit completes a score from 10 to 19. Back and next clear that
 * pending state before raising their hole navigation callbacks. The host wires up all the Action
 * properties, and tearing down the view raises CancelView.
 */
using System;
using Android.OS;
using AndroidX.Fragment.App;
using Android.Views;
using Android.Widget;
using CyleRa.Compete.Droid.Base;
using System.Collections.Generic;

namespace CyleRa.Compete.Droid.Features.CoursePlay.Fragments.Scoring
{
    public class QuickScoringInputFragment : BaseFragment
    {
        /// <summary>
        /// Digit values come from each button's text when tapped, not from its position in this
        /// list.
        /// </summary>
        protected List<TextView> keyPadBtns;
        protected RelativeLayout backBtn;
        protected RelativeLayout nextBtn;
        protected TextView doneBtn;

        /// <summary>
        /// True only after a lone 1 has been sent provisionally, so the next digit is read as the
        /// units of a score from 10 to 19.
        /// </summary>
        protected bool twoDigitsActive;

        public Action CancelView { get; set; }
        public Action DoneClicked { get; set; }

        public Action HoleBack { get; set; }
        public Action NextHole { get; set; }
        /// <summary>
        /// Receives the score and a flag that is false only when the value may still grow into a
        /// two-digit score.
        /// </summary>
        public Action<int, bool> SendScoreAction { get; set; }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.fragment_quick_scoring_input, container, false);

            SetupView(view);

            return view;
        }

        #region Setup

        /// <summary>
        /// Must run before ShowOrHideNextHoleBtn or ShowOrHidePreviousHoleBtn, since those use the
        /// buttons bound here.
        /// </summary>
        protected void SetupView(View view)
        {
            this.keyPadBtns = new List<TextView>() { view.FindViewById<TextView>(Resource.Id.quick_num_0_btn),
                view.FindViewById<TextView>(Resource.Id.quick_num_1_btn),
                view.FindViewById<TextView>(Resource.Id.quick_num_2_btn),
                view.FindViewById<TextView>(Resource.Id.quick_num_3_btn),
                view.FindViewById<TextView>(Resource.Id.quick_num_4_btn),
                view.FindViewById<TextView>(Resource.Id.quick_num_5_btn),
                view.FindViewById<TextView>(Resource.Id.quick_num_6_btn),
                view.FindViewById<TextView>(Resource.Id.quick_num_7_btn),
                view.FindViewById<TextView>(Resource.Id.quick_num_8_btn),
                view.FindViewById<TextView>(Resource.Id.quick_num_9_btn) };

            this.backBtn = view.FindViewById<RelativeLayout>(Resource.Id.quick_back);
            this.nextBtn = view.FindViewById<RelativeLayout>(Resource.Id.quick_next);
            this.doneBtn = view.FindViewById<TextView>(Resource.Id.quick_done);

            foreach (var button in this.keyPadBtns)
            {
                button.Click += KeyBtnClick;
            }

            this.backBtn.Click += BackBtnClick;
            this.nextBtn.Click += NextBtnClick;
            this.doneBtn.Click += DoneBtnClick;
        }

        public override void OnDestroyView()
        {
            this.CancelView?.Invoke();
            base.OnDestroyView();
        }

        protected void DoneBtnClick(object sender, EventArgs e)
        {
            this.DoneClicked?.Invoke();
        }

        protected void NextBtnClick(object sender, EventArgs e)
        {
            // Clearing the pending 1 here stops it from combining with the first digit entered on
            // the next hole.
            this.twoDigitsActive = false;
            this.NextHole?.Invoke();
        }

        protected void BackBtnClick(object sender, EventArgs e)
        {
            this.twoDigitsActive = false;
            this.HoleBack?.Invoke();
        }

        protected void KeyBtnClick(object sender, EventArgs e)
        {
            // Text that is not a number is ignored, and the two-digit state is left unchanged.
            if (int.TryParse((sender as TextView).Text, out int value))
            {
                // Example: tapping 1 sends (1, false); tapping 4 next sends (14, true). Tapping 5
                // with nothing pending sends (5, true).
                if (value == 1 && !this.twoDigitsActive)
                {
                    this.twoDigitsActive = true;
                    this.SendScoreAction?.Invoke(value, false);
                }
                else
                {
                    if (this.twoDigitsActive)
                    {
                        // A 0 after a pending 1 gives 10, and a second 1 gives 11.
                        value = 10 + value;
                        this.twoDigitsActive = false;
                        this.SendScoreAction?.Invoke(value, true);
                    }
                    else
                    {
                        this.twoDigitsActive = false;
                        this.SendScoreAction?.Invoke(value, true);
                    }
                }
            }
        }

        public void ShowOrHideNextHoleBtn(bool show)
        {
            // Invisible keeps the button's layout space. Disabling it also blocks clicks while it
            // is hidden.
            this.nextBtn.Visibility = show ? ViewStates.Visible : ViewStates.Invisible;
            this.nextBtn.Enabled = show;
        }

        public void ShowOrHidePreviousHoleBtn(bool show)
        {
            this.backBtn.Visibility = show ? ViewStates.Visible : ViewStates.Invisible;
            this.backBtn.Enabled = show;
        }
        #endregion
    }
}
