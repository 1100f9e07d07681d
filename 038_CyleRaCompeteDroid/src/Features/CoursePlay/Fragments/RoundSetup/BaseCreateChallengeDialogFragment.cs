/*
 * Dialog for creating a side-game challenge. OnCreate builds the view model through the abstract
 * CreateViewModel, OnCreateView inflates and wires the layout, and only then is the view model
 * initialized. User input flows into the view model through preset taps, the custom amount field
 * and the add button. The public Update and Restore methods let the view model push its state back
 * into the widgets. amountOptionSelected is the one piece of UI state kept here, tracking which of
 * the three preset buttons is highlighted.
 */
using System;
using Android.Content.Res;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.Fragment.App;
using FFImageLoading;
using FFImageLoading.Transformations;
using CyleRa.Compete.Base.ViewManagers;
using CyleRa.Compete.CoursePlay.ViewManagers;
using CyleRa.Compete.CoursePlay.ViewModels;
using CyleRa.Compete.Droid.Features.CoursePlay.ViewHolders;
using CyleRa.Compete.Droid.Util;
using Cylera.Mobile.Services.Common.Droid.Util;
using CyleRa.Compete.Util;
using static CyleRa.Compete.CoursePlay.ViewModels.CreateSideGameChallengeViewModel;

namespace CyleRa.Compete.Droid.Features.CoursePlay.Fragments.RoundSetup
{
    public abstract class BaseCreateChallengeDialogFragment : DialogFragment, ICreateSideGameChallengeViewManager
    {
        protected ImageView closeImage;
        //Challenge
        protected LinearLayout gameContainer;
        protected LinearLayout golfersContainer;
        protected TextView challengeAmountDescription;

        protected TextView addChallengeBtn;

        //Amount
        protected EditText amountValue;
        protected TextView option1;
        protected TextView option2;
        protected TextView option3;

        protected ImageView gameImage;
        protected TextView gameName;

        protected ImageView challengeImage;
        /// <summary>
        /// Currently highlighted preset button, or null before any choice. It is compared by
        /// reference against option1 to option3 to decide styling and whether the custom-amount
        /// rules apply.
        /// </summary>
        private TextView amountOptionSelected;

        /// <summary>
        /// Subclasses supply the view model; it is called once per OnCreate, before any view
        /// exists.
        /// </summary>
        protected abstract CreateSideGameChallengeViewModel CreateViewModel();

        protected CreateSideGameChallengeViewModel ViewModel { get; set; }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            ViewModel = CreateViewModel();
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.create_challenge_fragment, container, false);

            SetupView(view);
            SetupGolfersView(view);
            SetupAmountOptions(view);

            // Runs only after every Setup method has bound its fields, so anything the view model
            // pushes back through the Update methods finds the widgets already assigned.
            ViewModel.Initialize();

            return view;
        }

        protected override void Dispose(bool disposing)
        {
            // If the view was never created, the fields are still null and unsubscribing throws;
            // the catch swallows that so base disposal and view model disposal still run.
            try
            {
                closeImage.Click -= CloseImageClick;
                addChallengeBtn.Click -= AddChallengeBtnClick;
                amountValue.AfterTextChanged -= AmountValueAfterTextChanged;
                option1.Click -= OnAmountPresetButtonSelected;
                option2.Click -= OnAmountPresetButtonSelected;
                option3.Click -= OnAmountPresetButtonSelected;
            }
            catch
            {
                //All events are disposed already
            }

            base.Dispose(disposing);

            ViewModel?.Dispose();
            // Cleared so a second Dispose call skips disposing the view model again.
            ViewModel = null;
        }

        public override void OnDestroyView()
        {
            // Hides the keyboard before the base tears the view down, while amountValue is still
            // attached.
            ScreenKeyboardUtil.HideKeyboard(amountValue);
            base.OnDestroyView();
        }

        protected virtual void SetupView(View view)
        {
            // Transparent window, so only the inflated layout's own background is drawn around the
            // dialog.
            Dialog.Window.SetBackgroundDrawableResource(Android.Resource.Color.Transparent);

            challengeImage = view.FindViewById<ImageView>(Resource.Id.image);
            var backButton = view.FindViewById<ImageView>(Resource.Id.closeImage);
            backButton.Click += CloseImageClick;

            var gameSectionTitle = view.FindViewById<TextView>(Resource.Id.gameSectionTitle);
            gameSectionTitle.Text = TextResource.CreateChallengeGameSectionTitle;

            gameContainer = view.FindViewById<LinearLayout>(Resource.Id.gameContainer);
            gameImage = view.FindViewById<ImageView>(Resource.Id.gameImage);
            gameName = view.FindViewById<TextView>(Resource.Id.gameName);

            var amountSectionTitle = view.FindViewById<TextView>(Resource.Id.amountSectionTitle);
            amountSectionTitle.Text = TextResource.CreateChallengeAmountSectionTitle;

            challengeAmountDescription = view.FindViewById<TextView>(Resource.Id.challengeAmountDescription);

            addChallengeBtn = view.FindViewById<TextView>(Resource.Id.addChallengeButton);
            addChallengeBtn.Text = TextResource.CreateChallengePrimaryActionText;
            ThemingUtil.ApplyStyle(addChallengeBtn, ControlStyle.Orange, TextStyle.OpenSansBold);
            addChallengeBtn.Click += AddChallengeBtnClick;
        }

        protected virtual void SetupGolfersView(View view)
        {
            golfersContainer = view.FindViewById<LinearLayout>(Resource.Id.golfersContainer);
            // Virtual, so a subclass can bind this container differently; here it is simply
            // hidden.
            golfersContainer.Visibility = ViewStates.Gone;
        }

        protected virtual void SetupAmountOptions(View view)
        {
            amountValue = view.FindViewById<EditText>(Resource.Id.amount_value);
            amountValue.AfterTextChanged += AmountValueAfterTextChanged;
            // No input type at first, so the field shows no keyboard; UpdateAmountValue switches
            // it to numeric when the view model marks the amount editable.
            amountValue.InputType = Android.Text.InputTypes.Null;

            option1 = view.FindViewById<TextView>(Resource.Id.option1);
            option2 = view.FindViewById<TextView>(Resource.Id.option2);
            option3 = view.FindViewById<TextView>(Resource.Id.option3);

            // All three start unselected; the highlight is applied only when a preset is tapped or
            // restored.
            SetStyleToAmountOption(option1, false);
            SetStyleToAmountOption(option2, false);
            SetStyleToAmountOption(option3, false);

            option1.Click += OnAmountPresetButtonSelected;
            option2.Click += OnAmountPresetButtonSelected;
            option3.Click += OnAmountPresetButtonSelected;
        }

        private void AmountValueAfterTextChanged(object sender, Android.Text.AfterTextChangedEventArgs e)
        {
            // Validation runs only while the custom option is active; preset amounts set by the
            // view model are left alone.
            if (amountOptionSelected == option3)
            {
                // A failed parse, such as empty text or a number too large for int, leaves 0.
                int.TryParse(amountValue.Text, out int iVolumn);

                // Normalizes the text, e.g. "007" becomes "7" and "" becomes "0". Setting Text
                // fires this handler again, but on that pass the text already matches, so it stops
                // after one rewrite.
                if (iVolumn.ToString() != amountValue.Text)
                {
                    amountValue.Text = iVolumn.ToString();
                }

                // Only positive whole amounts enable the add button; 0 greys it out.
                if (iVolumn > 0)
                {
                    addChallengeBtn.Enabled = true;
                    addChallengeBtn.Clickable = true;
                    ThemingUtil.ApplyStyle(addChallengeBtn, ControlStyle.Orange, TextStyle.OpenSansBold);
                }
                else
                {
                    addChallengeBtn.Enabled = false;
                    addChallengeBtn.Clickable = false;
                    ThemingUtil.ApplyStyle(addChallengeBtn, ControlStyle.Gray, TextStyle.OpenSansBold);
                }

                // Setting Text moves the cursor, so it is put back at the end for continued
                // typing.
                amountValue.SetSelection(amountValue.Text.Length);
            }
        }

        private void OnAmountPresetButtonSelected(object sender, EventArgs e)
        {
            var amountSelected = sender as TextView;
            if (amountSelected != null)
            {
                // Restyling is skipped when the already-highlighted button is tapped again, but
                // the preset is still sent to the view model below.
                if (amountSelected != null && amountSelected != amountOptionSelected)
                {
                    SetStyleToAmountOption(amountSelected, true);
                    if (amountOptionSelected != null)
                    {
                        SetStyleToAmountOption(amountOptionSelected, false);
                    }

                    amountOptionSelected = amountSelected;
                }

                // Fixed presets hide the keyboard; the custom option instead focuses the field,
                // moves the cursor to the end and opens the keyboard.
                if (amountSelected == option1)
                {
                    ScreenKeyboardUtil.HideKeyboard(amountValue);
                    ViewModel.SetChallengeAmountPreset(AmountPreset.Penny);
                }
                else if (amountSelected == option2)
                {
                    ScreenKeyboardUtil.HideKeyboard(amountValue);
                    ViewModel.SetChallengeAmountPreset(AmountPreset.Nickel);
                }
                else if (amountSelected == option3)
                {
                    ViewModel.SetChallengeAmountPreset(AmountPreset.Custom);
                    amountValue.RequestFocus();
                    amountValue.SetSelection(amountValue.Text.Length);
                    ScreenKeyboardUtil.ShowKeyboard(amountValue);
                }
            }
        }

        private void SetStyleToAmountOption(TextView option, bool selected)
        {
            option.SetTextColor(ColorUtil.GetColorFromResource(Activity,
                                       selected ? Resource.Color.white : Resource.Color.asphalt_gray));
            option.SetBackgroundResource(
                selected ? Resource.Drawable.square_button_filled_orange : Resource.Drawable.square_button_outline);
        }

        private void AddChallengeBtnClick(object sender, EventArgs e)
        {
            ScreenKeyboardUtil.HideKeyboard(amountValue);
            // The current text is passed to the view model just before SaveChallenge, so the save
            // sees the latest typed value.
            ViewModel.SetChallengeAmountValue(amountValue.Text);
            ViewModel.SaveChallenge();
        }

        private void CloseImageClick(object sender, EventArgs e)
        {
            CloseView();
        }

        /// <summary>
        /// Public as part of the view-manager interface; the state-loss-allowing dismiss also works
        /// after the host has saved its state.
        /// </summary>
        public void CloseView()
        {
            ScreenKeyboardUtil.HideKeyboard(amountValue);
            DismissAllowingStateLoss();
        }

        /// <summary>
        /// Replays the click handler for the view model's stored preset so highlight, focus and
        /// keyboard match it; any other preset value leaves the buttons untouched.
        /// </summary>
        public void RestoreAmountPreset()
        {
            switch (ViewModel.SelectedAmountPreset)
            {
                case AmountPreset.Penny:
                    OnAmountPresetButtonSelected(option1, new EventArgs());
                    break;
                case AmountPreset.Nickel:
                    OnAmountPresetButtonSelected(option2, new EventArgs());
                    break;
                case AmountPreset.Custom:
                    OnAmountPresetButtonSelected(option3, new EventArgs());
                    break;
            }
        }

        public void UpdateAmountValue()
        {
            amountValue.Text = ViewModel.ChallengeAmountText;
            // Editable amounts take digits through a numeric keyboard; otherwise the field accepts
            // no typed input and gets a solid orange background instead of an outline.
            amountValue.InputType =
                ViewModel.ChallengeAmountEditable ? Android.Text.InputTypes.ClassNumber : Android.Text.InputTypes.Null;
            amountValue.SetBackgroundResource(ViewModel.ChallengeAmountEditable
                                                  ? Resource.Drawable.rectangle_outline
                                                  : Resource.Color.action_view_orange);
        }

        public void UpdatePrimaryAction()
        {
            // Applies the same enabled and gray styling rules as the custom-amount handler, but
            // driven by the view model's flag.
            addChallengeBtn.Enabled = ViewModel.PrimaryActionEnabled;
            addChallengeBtn.Clickable = ViewModel.PrimaryActionEnabled;

            if (ViewModel.PrimaryActionEnabled)
            {
                ThemingUtil.ApplyStyle(addChallengeBtn, ControlStyle.Orange, TextStyle.OpenSansBold);
            }
            else
            {
                ThemingUtil.ApplyStyle(addChallengeBtn, ControlStyle.Gray, TextStyle.OpenSansBold);
            }
        }

        public void UpdateUi()
        {
            // Fills the header image, game name, circular-cropped game icon loaded from its URL,
            // and amount description from the view model's current values.
            challengeImage.SetImageResource(ChallengeUtil.GetImageResource(ViewModel.ChallengeType));

            var gameSelectedLayout = LayoutInflater.From(Activity).Inflate(Resource.Layout.side_game_selected_holder, null, false);

            var gameVh = new SideGameSelectedViewHolder(gameSelectedLayout);

            gameName.Text = ViewModel.GameNameText;
            ImageService.Instance
                .LoadUrl(ViewModel.GameIconUrl)
                .Transform(new CircleTransformation())
                .Into(gameImage);
            challengeAmountDescription.Text = ViewModel.AmountDescriptionText;
        }
    }
}
