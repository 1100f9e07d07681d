/*
 * Runs the first step of account creation: two name fields, a gender picker opened through the
 * view model, and a handicap slider whose range follows the chosen gender. OnCreateView looks up
 * the views, fills their fixed texts, wires keyboard actions and the slider, then hooks click
 * handlers and two NavController callbacks. The gender choice comes back through
 * NavController.OnGenderSelectedAction, which relabels the button and re-clamps the slider.
 * Continue disables its button and passes the names and slider value to the view model. IsBusy
 * turns the button back on when NavController reports it is no longer busy.
 */
using System;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using CyleRa.Compete.Features.AccountCreation.ViewModels;
using CyleRa.Compete.Util.UI;
using CyleRa.Mobile.AppStyle.Droid;
using CyleRa.Mobile.Models.Enumerations;
using CyleRa.Mobile.Social.Droid.ProfileScreen.Views;
using CyleRa.Social.ViewModels.ProfileScreen.Util;

namespace CyleRa.Compete.Droid
{
    public class AccountCreationUserInfoFragment : BaseAccountCreationFragment
    {
        public const string TAG = "AccountCreationUserInfoFragment";

        protected TextView titleTextView;
        protected TextView subTitleTextView;
        protected EditText firstNameEditText;
        protected EditText lastNameEditText;
        protected EditText handicapEditText;
        protected Button continueButton;
        protected Button genderSelectionButton;
        public HandicapSliderView HandicapSliderView { get; protected set; }
        public LinearLayout HandicapContainerView { get; protected set; }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.NewAccountUserInfoFragment, container, false);

            titleTextView = view.FindViewById<TextView>(Resource.Id.titleTextView);
            subTitleTextView = view.FindViewById<TextView>(Resource.Id.subTitleTextView);
            firstNameEditText = view.FindViewById<EditText>(Resource.Id.firstNameEditText);
            lastNameEditText = view.FindViewById<EditText>(Resource.Id.lastNameEditText);
            handicapEditText = view.FindViewById<EditText>(Resource.Id.handicapEditText);
            genderSelectionButton = view.FindViewById<Button>(Resource.Id.genderSelectionButton);
            continueButton = view.FindViewById<Button>(Resource.Id.continueButton);

            SetBackground(view);

            SetUi();

            SetEditTextActions();

            SetupHandicapView(view);

            genderSelectionButton.Click += GenderSelectionButtonClick;
            // Assigned with = rather than +=, so it replaces any handler NavController already
            // held and this fragment becomes the one that receives the gender choice.
            NavController.OnGenderSelectedAction = (gender) => OnGenderSelected(gender);
            continueButton.Click += (sender, e) => ContinueButtonClick();

            view.Click += ViewClick;

            // Paired with the removal in OnDestroy so NavController stops calling into this
            // fragment once it is destroyed.
            NavController.IsBusyAction += IsBusy;

            return view;
        }
        
        public override void OnDestroy()
        {
            NavController.IsBusyAction -= IsBusy;
            base.OnDestroy();
        }

        /// <summary>
        /// Only the not-busy case is handled; disabling is already done in ContinueButtonClick
        /// before the request starts.
        /// </summary>
        protected virtual void IsBusy(object sender, bool isBusy)
        {
            if (!isBusy)
            {
                continueButton.Clickable = true;
                continueButton.Enabled = true;
            }
        }

        protected virtual void GenderSelectionButtonClick(object sender, EventArgs e)
        {
            // Blocks a second tap while the drop-down is open; the close callback passed to Show
            // restores it in BottomViewSelectionClosed.
            genderSelectionButton.Clickable = false;
            ViewModel.Show(DropDownType.Gender, BottomViewSelectionClosed);

        }

        protected virtual void BottomViewSelectionClosed()
        {
            genderSelectionButton.Clickable = true;
        }

        protected virtual void ViewClick(object sender, EventArgs e)
        {
            HideKeyboard();
        }

        /// <summary>
        /// Set to false by the first OnGenderSelected call, so the first selection leaves focus
        /// alone and every later one moves focus to the handicap field.
        /// </summary>
        protected bool InitLoad = true;


        public override void OnResume()
        {
            base.OnResume();
            // Runs on every resume, so returning to this step always puts focus on the first name
            // field with the keyboard shown.
            firstNameEditText.RequestFocus();

            ShowKeyboard(View);
        }

        protected virtual void OnGenderSelected(Gender gender)
        {
            genderSelectionButton.Text = ViewModel.GetGenderLabel(gender);
            SetHandicapSliderRange(gender);

            if (!InitLoad)
            {
                handicapEditText.RequestFocus();
            }

            InitLoad = false;
        }

        protected virtual void SetUi()
        {
            titleTextView.Text = "Create an Account";
            subTitleTextView.Text = "Step 1 of 3";

            firstNameEditText.Hint = "First Name";
            lastNameEditText.Hint = "Last Name";
            handicapEditText.Hint = "Handicap";
            genderSelectionButton.Text = "Gender";
            continueButton.Text = "Continue";
        }

        protected virtual void SetupHandicapView(View view)
        {
            HandicapContainerView = view.FindViewById<LinearLayout>(Resource.Id.handicap_container);
            HandicapSliderView = new HandicapSliderView(view);
            HandicapSliderView.StaticLabel.Text = "Handicap";
            HandicapSliderView.StaticLabel.SetTextColor(Android.Graphics.Color.White);
            HandicapSliderView.ValueLabel.SetTextColor(Android.Graphics.Color.White);

            // Passes the resource id of the accent color, not a resolved color value, to the tint
            // helper.
            var tintColor = Resource.Color.accentColor;
            DrawableModifier.TintDrawable(HandicapSliderView.IncreaseValueImage, tintColor);
            DrawableModifier.TintDrawable(HandicapSliderView.DecreaseValueImage, tintColor);

            // Starts at 0 and then clamps, so if 0 is outside the default range the value moves to
            // the nearest bound.
            HandicapSliderView.Value = 0;
            SetHandicapSliderRange();
        }

        /// <summary>
        /// A null gender is replaced with default(Gender) before the range lookup. The current
        /// value is then clamped: with min 2 and max 10, a value of 0 becomes 2 and a value of 12
        /// becomes 10, while 5 stays.
        /// </summary>
        public virtual void SetHandicapSliderRange(Gender? gender = null)
        {
            (float min, float max) = ResourceUtil.GetHandicapRange(gender ?? default);

            HandicapSliderView.MinValue = min;
            HandicapSliderView.MaxValue = max;

            if (HandicapSliderView.Value < min)
            {
                HandicapSliderView.Value = min;
            }
            if (HandicapSliderView.Value > max)
            {
                HandicapSliderView.Value = max;
            }
        }


        protected virtual void SetEditTextActions()
        {
            // On Next, Handled is left unchanged and the gender drop-down opens with no close
            // callback, so the gender button's clickable state is not touched. Any other action
            // sets Handled to false so the default editor handling runs.
            lastNameEditText.EditorAction += (sender, e) =>
            {
                if (e.ActionId == Android.Views.InputMethods.ImeAction.Next)
                {
                    ViewModel.Show(DropDownType.Gender, null);
                }
                else
                {
                    e.Handled = false;
                }
            };

            // Done only hides the keyboard; other actions fall through to default handling with
            // Handled set to false.
            handicapEditText.EditorAction += (sender, e) =>
            {
                if (e.ActionId == Android.Views.InputMethods.ImeAction.Done)
                {
                    HideKeyboard();
                }
                else
                {
                    e.Handled = false;
                }
            };
        }

        protected virtual void ContinueButtonClick()
        {
            // Prevents repeat submissions until NavController reports not busy through IsBusy.
            continueButton.Clickable = false;
            continueButton.Enabled = false;
            HideKeyboard();

            // Field texts are passed as typed with no checks here, and the slider's float value is
            // sent as a string.
            ViewModel.AddAccountUserDataAndNavigate(new NewAccountUserData
            {
                FirstName = firstNameEditText.Text,
                LastName = lastNameEditText.Text,
                HandicapValue = HandicapSliderView.Value.ToString(),
            });
        }
    }
}
