/*
 * Shows the detail screen for one side game, where the user picks a variant and a challenge amount
 * and then adds the game. A subclass supplies the view model through CreateViewModel, which
 * OnCreate calls after it reads EditMode from the fragment arguments. OnCreateView then wires the
 * layout, and OnResume initializes the view model and starts watching keyboard visibility. User
 * input goes to the view model through UpdateChallengeAmount and AddSideGameAndChallenge, and
 * UpdateSideGameUi and UpdateTotalAmountView redraw the screen from view model state. The preset
 * amount buttons and the custom amount field share one amount value, and hiding the keyboard swaps
 * the field back to the preset buttons.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Text;
using Android.Util;
using Android.Views;
using Android.Widget;
using AndroidX.ConstraintLayout.Widget;
using AndroidX.Fragment.App;
using CyleRa.Compete.Base.Models;
using CyleRa.Compete.Base.ViewManagers;
using CyleRa.Compete.Bootstrapping;
using CyleRa.Compete.CoursePlay.Models;
using CyleRa.Compete.CoursePlay.ViewManagers;
using CyleRa.Compete.Droid.Common.Views;
using CyleRa.Compete.Droid.Base;
using CyleRa.Compete.Droid.Util;
using CyleRa.Compete.Features.CoursePlay.ViewModels.RoundSetup.NewRoundFlow;
using CyleRa.Compete.Services.DataContainer.Interfaces;
using CyleRa.Compete.Util;
using CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.SideGame;
using ViewGroup = Android.Views.ViewGroup;

namespace CyleRa.Compete.Droid.Features.CoursePlay.Fragments.RoundSetup
{
    /// <summary>
    /// The view-manager and keyboard listener interfaces are all implemented here, so a subclass
    /// only has to provide CreateViewModel.
    /// </summary>
    public abstract class BaseSideGameChallengeDetailFragment : BaseXFragment, OnKeyboardVisibilityListener, Android.Views.ViewTreeObserver.IOnGlobalLayoutListener, ISideGameDetailChallengeViewManager, IBaseViewManager
    {
        /// <summary>
        /// Key of the boolean argument that OnCreate reads into EditMode; the host activity puts it
        /// into the intent extras, which become this fragment's arguments.
        /// </summary>
        public const string EditModeParamName = "EditModeParamName";
        /// <summary>
        /// Last keyboard state reported by OnGlobalLayout, so OnVisibilityChanged fires only when
        /// the state flips and not on every layout pass.
        /// </summary>
        private bool alreadyOpen;

        protected SideGameDetailChallengeViewModel ViewModel { get; set; }
        protected TextView GameNameLabel { get; set; }
        protected TextView GameLongDescriptionLabel { get; set; }
        protected TextView GameDescriptionLabel { get; set; }
        protected TextView PrimaryActionBtn { get; set; }
        protected ImageView SideGameImage { get; set; }
        protected TextView ChallengeCustomAmountBtn { get; set; }
        /// <summary>
        /// Preset amount buttons in the order none, option 1, option 2, option 3; each button's Tag
        /// holds its amount as an int.
        /// </summary>
        protected List<TextView> ChallengeButtons { get; set; }
        protected CustomEditText ChallengeCustomAmountField { get; set; }
        /// <summary>
        /// Digit labels where index 0 is the rightmost (ones) digit and index 3 is the leftmost,
        /// matching how UpdateTotalAmountView fills them from a reversed digit string.
        /// </summary>
        protected List<TextView> ChallengeTotalAmountDigits { get; set; }
        protected LinearLayout SideGameVariantsContainerView { get; set; }
        protected TextView ChallengeTotalAmountDescriptionLabel { get; set; }
        protected LinearLayout ChallengerContainerView { get; set; }
        protected TextView challengeAmountNoneBtn;
        protected TextView challengeAmountOption1Btn;
        protected TextView challengeAmountOption2Btn;
        protected TextView challengeAmountOption3Btn;
        protected LinearLayout ChallengePreselectedAmountContainer { get; set; }
        protected TextView totalAmountDigit0Label;
        protected TextView totalAmountDigit1Label;
        protected TextView totalAmountDigit2Label;
        protected TextView totalAmountDigit3Label;
        public bool EditMode { get; set; }

        /// <summary>
        /// Called once from OnCreate after EditMode has been read, so the returned view model can
        /// take that flag.
        /// </summary>
        protected abstract SideGameDetailChallengeViewModel CreateViewModel();

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            // Without arguments, EditMode stays false.
            if (Arguments != null)
            {
                EditMode = Arguments.GetBoolean(EditModeParamName, false);
            }

            // This must run here, before OnCreateView, because SetupView reads
            // ViewModel.SideGameItem to pick colors and the image.
            ViewModel = CreateViewModel();
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Droid.Resource.Layout.FragmentSideGameChallengeDetail, container, false);

            // SetupView styles by game category first; SetupChallengeView then finds the amount
            // controls that the update methods rely on later.
            SetupView(view);

            SetupChallengeView(view);

            return view;
        }

        public override void OnResume()
        {
            base.OnResume();

            // Initialize runs on each resume, after the views exist, so any UI refresh it triggers
            // finds its controls.
            ViewModel.Initialize();
            SetKeyboardVisibilityListener(this);
        }

        protected virtual void SetupView(View view)
        {
            var closeImg = view.FindViewById<ImageView>(Droid.Resource.Id.CloseImg);
            closeImg.Click += CloseImgBtnClick;

            GameNameLabel = view.FindViewById<TextView>(Droid.Resource.Id.GameNameLbl);
            GameLongDescriptionLabel = view.FindViewById<TextView>(Droid.Resource.Id.GameLongDescriptionLbl);
            GameDescriptionLabel = view.FindViewById<TextView>(Droid.Resource.Id.GameDescriptionLbl);

            PrimaryActionBtn = view.FindViewById<TextView>(Droid.Resource.Id.PrimaryActionBtn);
            PrimaryActionBtn.Text = TextResource.SideGamePrimaryAction;
            PrimaryActionBtn.Click += PrimaryActionBtnClick;

            var titleContainer = view.FindViewById<ConstraintLayout>(Droid.Resource.Id.TitleContainer);
            var titleFooter = view.FindViewById<ConstraintLayout>(Droid.Resource.Id.TitleFooter);

            // Only the Challenge and Quick categories get their own colors and button style; any
            // other category keeps the layout defaults.
            switch (ViewModel.SideGameItem.Data.SideGameCategory)
            {
                case SideGameCategory.Challenge:
                    titleContainer.SetBackgroundColor(ColorUtil.GetColorFromResource(Activity, Droid.Resource.Color.challenge_titlecontainer_challenge_sidegames_bg_color));
                    titleFooter.SetBackgroundResource(Droid.Resource.Drawable.challenge_sidegames_titlefooter_drawable);
                    PrimaryActionBtn.ApplyStyle(ControlStyle.DarkModal);
                    break;

                case SideGameCategory.Quick:
                    titleContainer.SetBackgroundColor(ColorUtil.GetColorFromResource(Activity, Droid.Resource.Color.challenge_titlecontainer_quick_sidegames_bg_color));
                    titleFooter.SetBackgroundResource(Droid.Resource.Drawable.quick_sidegames_titlefooter_drawable);
                    PrimaryActionBtn.ApplyStyle(ControlStyle.PrimaryDark);
                    break;
            }

            SideGameImage = view.FindViewById<ImageView>(Droid.Resource.Id.SideGameImg);
            SideGameImage.SetImageResource(ViewModel.SideGameItem.Data.GetSideGameImageBg());

            ChallengerContainerView = view.FindViewById<LinearLayout>(Droid.Resource.Id.ChallengeContainerView);
            ChallengerContainerView.SetBackgroundResource(Droid.Resource.Drawable.white_smooth_drawable);

            SideGameVariantsContainerView = view.FindViewById<LinearLayout>(Droid.Resource.Id.SideGameVariantsContainerView);
        }

        protected virtual void SetupChallengeView(View view)
        {
            var challengeSectionTitle = view.FindViewById<TextView>(Droid.Resource.Id.ChallengerLabel);
            challengeSectionTitle.Text = TextResource.ChallengeSectionTitle;

            var challengeSectionDescription = view.FindViewById<TextView>(Droid.Resource.Id.ChallengeDescLabel);
            challengeSectionDescription.Text = TextResource.ChallengeSectionDescription;

            ChallengePreselectedAmountContainer = view.FindViewById<LinearLayout>(Droid.Resource.Id.ChallengePreselectedAmountContainer);

            challengeAmountNoneBtn = view.FindViewById<TextView>(Droid.Resource.Id.ChallengeNoUnitsBtn);
            challengeAmountNoneBtn.ApplyStyle(ControlStyle.PrimaryDark);
            // The Tags carry each button's amount. ChallengeAmountBtnClick sends the Tag to the
            // view model, and UpdateChallengeButtons matches it against the current amount.
            challengeAmountNoneBtn.Tag = 0;

            challengeAmountOption1Btn = view.FindViewById<TextView>(Droid.Resource.Id.Challenge5DollarBtn);
            challengeAmountOption1Btn.ApplyStyle(ControlStyle.Secondary);
            challengeAmountOption1Btn.Tag = 5;

            challengeAmountOption2Btn = view.FindViewById<TextView>(Droid.Resource.Id.Challenge10DollarBtn);
            challengeAmountOption2Btn.ApplyStyle(ControlStyle.Secondary);
            challengeAmountOption2Btn.Tag = 10;

            challengeAmountOption3Btn = view.FindViewById<TextView>(Droid.Resource.Id.Challenge15DollarBtn);
            challengeAmountOption3Btn.ApplyStyle(ControlStyle.Secondary);
            challengeAmountOption3Btn.Tag = 15;

            // All four presets share one handler, which tells them apart by sender and Tag.
            challengeAmountNoneBtn.Click += ChallengeAmountBtnClick;
            challengeAmountOption1Btn.Click += ChallengeAmountBtnClick;
            challengeAmountOption2Btn.Click += ChallengeAmountBtnClick;
            challengeAmountOption3Btn.Click += ChallengeAmountBtnClick;

            ChallengeCustomAmountBtn = view.FindViewById<TextView>(Droid.Resource.Id.ChallengeCustomAmountBtn);
            ChallengeCustomAmountBtn.ApplyStyle(ControlStyle.Secondary);
            ChallengeCustomAmountBtn.Click += ChallengeCustomAmountBtnClick;

            totalAmountDigit0Label = view.FindViewById<TextView>(Droid.Resource.Id.TotalAmountDigit0Lbl);
            totalAmountDigit1Label = view.FindViewById<TextView>(Droid.Resource.Id.TotalAmountDigit1Lbl);
            totalAmountDigit2Label = view.FindViewById<TextView>(Droid.Resource.Id.TotalAmountDigit2Lbl);
            totalAmountDigit3Label = view.FindViewById<TextView>(Droid.Resource.Id.TotalAmountDigit3Lbl);

            // All four digits start as a dim zero on a transparent background until
            // UpdateTotalAmountView shows a real total.
            totalAmountDigit0Label.Text = "0";
            totalAmountDigit0Label.SetTextColor(ColorUtil.GetColorFromResource(Activity, Droid.Resource.Color.challenge_digit_textcolor));
            totalAmountDigit0Label.SetBackgroundColor(Color.Transparent);

            totalAmountDigit1Label.Text = "0";
            totalAmountDigit1Label.SetTextColor(ColorUtil.GetColorFromResource(Activity, Droid.Resource.Color.challenge_digit_textcolor));
            totalAmountDigit1Label.SetBackgroundColor(Color.Transparent);

            totalAmountDigit2Label.Text = "0";
            totalAmountDigit2Label.SetTextColor(ColorUtil.GetColorFromResource(Activity, Droid.Resource.Color.challenge_digit_textcolor));
            totalAmountDigit2Label.SetBackgroundColor(Color.Transparent);

            totalAmountDigit3Label.Text = "0";
            totalAmountDigit3Label.SetTextColor(ColorUtil.GetColorFromResource(Activity, Droid.Resource.Color.challenge_digit_textcolor));
            totalAmountDigit3Label.SetBackgroundColor(Color.Transparent);

            ChallengeCustomAmountField = view.FindViewById<CustomEditText>(Droid.Resource.Id.ChallengeCustomAmountField);
            // Every edit pushes the new amount to the view model at once. The back-press handler
            // leaves custom entry.
            ChallengeCustomAmountField.TextChanged += ChallengeCustomAmountFieldTextChanged;
            ChallengeCustomAmountField.BackPressed += ChallengeCustomAmountFieldBackPressed;

            ChallengeTotalAmountDescriptionLabel = view.FindViewById<TextView>(Droid.Resource.Id.ChallengeTotalAmountDescriptionLabel);

            ChallengeTotalAmountDigits = new List<TextView>
            {
                totalAmountDigit0Label,
                totalAmountDigit1Label,
                totalAmountDigit2Label,
                totalAmountDigit3Label
            };

            ChallengeButtons = new List<TextView>
            {
                challengeAmountNoneBtn,
                challengeAmountOption1Btn,
                challengeAmountOption2Btn,
                challengeAmountOption3Btn
            };
        }

        /// <summary>
        /// Leaves custom entry: hides the field, shows the presets again and restyles them from the
        /// current amount, so a custom value that matches no preset stays highlighted on the custom
        /// button. OnVisibilityChanged also calls it, with a null sender, when the keyboard closes.
        /// </summary>
        protected virtual void ChallengeCustomAmountFieldBackPressed(object sender, EventArgs e)
        {
            ChallengeCustomAmountBtn.Visibility = ViewStates.Visible;
            ChallengeCustomAmountField.Visibility = ViewStates.Gone;

            ChallengePreselectedAmountContainer.Visibility = ViewStates.Visible;

            UpdateChallengeButtons();
        }

        protected virtual void ChallengeCustomAmountFieldTextChanged(object sender, TextChangedEventArgs e)
        {
            // NumberStyles.Any with the invariant culture accepts input such as "1,000" as 1000.
            // Empty or unparsable text sets the amount to 0, so clearing the field clears the
            // challenge.
            if (int.TryParse(ChallengeCustomAmountField.Text, NumberStyles.Any, CultureInfo.InvariantCulture, out var amount))
            {
                ViewModel.UpdateChallengeAmount(amount);
            }
            else
            {
                ViewModel.UpdateChallengeAmount(0);
            }
        }

        protected virtual void ChallengeCustomAmountBtnClick(object sender, EventArgs e)
        {
            // Swaps the custom button and the presets for the input field and opens the keyboard
            // on it.
            ChallengeCustomAmountBtn.Visibility = ViewStates.Gone;
            ChallengeCustomAmountField.Visibility = ViewStates.Visible;
            ChallengePreselectedAmountContainer.Visibility = ViewStates.Gone;

            ShowKeyboard(ChallengeCustomAmountField);
            ChallengeCustomAmountField.RequestFocus();
            // These values mirror the preset button Tags. If the current amount is one of them,
            // the field opens empty; otherwise it opens with that amount, so a current amount of
            // 20 shows "20".
            var previousPredefinedAmount = new List<int>() { 0, 5, 10, 15 };

            if (previousPredefinedAmount.Contains(ViewModel.ChallengeAmountValue))
            {
                ChallengeCustomAmountField.Text = string.Empty;
            }
            else
            {
                ChallengeCustomAmountField.Text = ViewModel.ChallengeAmountValue.ToString();
            }
        }

        protected virtual void ChallengeAmountBtnClick(object sender, EventArgs e)
        {
            // The Tag is unboxed straight to int, so this handler depends on the int Tags set in
            // SetupChallengeView.
            ViewModel.UpdateChallengeAmount((int)(sender as TextView).Tag);

            // Only the pressed button is highlighted. The custom button drops back to its plain
            // label, because a preset now holds the amount.
            foreach (var button in ChallengeButtons)
            {
                if (sender == button)
                {
                    button.ApplyStyle(ControlStyle.PrimaryDark);
                }
                else
                {
                    button.ApplyStyle(ControlStyle.Secondary);
                }
            }

            ChallengeCustomAmountBtn.Text = "Custom Amount";
            ChallengeCustomAmountBtn.ApplyStyle(ControlStyle.Secondary);
        }

        /// <summary>
        /// Highlights the preset whose Tag equals ChallengeAmountValue. If none matches, the amount
        /// is custom, and the custom button is highlighted with the value in its label. For
        /// example, 10 highlights option 2, while 20 highlights the custom button as "Custom Amount
        /// (20)".
        /// </summary>
        protected virtual void UpdateChallengeButtons()
        {
            bool setCustomAmount = true;
            foreach (var challengeButton in ChallengeButtons)
            {
                if ((int)challengeButton.Tag == ViewModel.ChallengeAmountValue)
                {
                    setCustomAmount = false;
                    challengeButton.ApplyStyle(ControlStyle.PrimaryDark);
                }
                else
                {
                    challengeButton.ApplyStyle(ControlStyle.Secondary);
                }
            }

            ChallengeCustomAmountBtn.Text = setCustomAmount ? $"Custom Amount ({ViewModel.ChallengeAmountValue})" : "Custom Amount";
            if (setCustomAmount)
            {
                ChallengeCustomAmountBtn.ApplyStyle(ControlStyle.PrimaryDark);
            }
            else
            {
                ChallengeCustomAmountBtn.ApplyStyle(ControlStyle.Secondary);
            }
        }

        /// <summary>
        /// Rebuilds the variant rows from scratch on each call. The row whose Data equals
        /// SelectedVariant gets the stroke background and a checkmark, tinted by category; the
        /// other rows get white text on the semi background.
        /// </summary>
        protected virtual void SetupVariantStackView()
        {
            SideGameVariantsContainerView.RemoveAllViews();
            var inflater = LayoutInflater.From(Activity);

            foreach (var item in ViewModel.VariantSelectionItems)
            {
                var variantView = inflater.Inflate(Droid.Resource.Layout.SideGameVariantLinearLayout, SideGameVariantsContainerView, false);
                var label = variantView.FindViewById<TextView>(Droid.Resource.Id.VariantNameLabel);
                var checkmarkImg = variantView.FindViewById<ImageView>(Droid.Resource.Id.CheckmarkImageView);

                label.Text = item.Name;
                var isSelectedItem = item.Data == ViewModel.SelectedVariant;

                variantView.SetBackgroundResource(isSelectedItem ? Droid.Resource.Drawable.white_stroke_drawable : Droid.Resource.Drawable.white_smooth_semi_drawable);
                checkmarkImg.Visibility = isSelectedItem ? ViewStates.Visible : ViewStates.Gone;
                if (isSelectedItem)
                {
                    if (ViewModel.SideGameItem.Data.SideGameCategory == SideGameCategory.Challenge)
                    {
                        checkmarkImg.SetColorFilter(Mobile.AppTheme.Droid.DroidColors.BrandSecondary);
                        label.SetTextColor(Mobile.AppTheme.Droid.DroidColors.BrandSecondary);
                    }
                    else
                    {
                        checkmarkImg.SetColorFilter(ColorUtil.GetColorFromResource(Activity, Droid.Resource.Color.black));
                        label.SetTextColor(ColorUtil.GetColorFromResource(Activity, Droid.Resource.Color.black));
                    }
                }
                else
                {
                    label.SetTextColor(Color.White);
                    // Only unselected rows get a handler, which runs the item's own Click action;
                    // tapping the current variant does nothing.
                    variantView.Click += (sender, e) =>
                    {
                        item.Click?.Invoke();
                    };
                }

                SideGameVariantsContainerView.AddView(variantView);
            }
        }

        /// <summary>
        /// The close button finishes the host activity rather than popping the fragment.
        /// </summary>
        protected virtual void CloseImgBtnClick(object sender, EventArgs e)
        {
           Activity.Finish();
        }

        protected virtual void PrimaryActionBtnClick(object sender, EventArgs e)
        {
            ViewModel.AddSideGameAndChallenge();
        }

        /// <summary>
        /// Listens on the first child of the fragment's root view. If the root is not a ViewGroup
        /// or has no child, keyboard tracking is skipped.
        /// </summary>
        protected virtual void SetKeyboardVisibilityListener(OnKeyboardVisibilityListener onKeyboardVisibilityListener)
        {
            var parentView = (View as ViewGroup)?.GetChildAt(0);
            if (parentView == null)
                return;
            parentView.ViewTreeObserver.AddOnGlobalLayoutListener(this);
        }

        public void OnGlobalLayout()
        {
            // The keyboard counts as open when the root view is taller than the visible window
            // frame by at least 100 dp, or 148 dp on Lollipop and later. For example, at 3x
            // density 148 dp is 444 px; a 2000 px root with a 1200 px visible frame differs by 800
            // px, so the keyboard is open.
            var heightDiff = 100 + (Build.VERSION.SdkInt >= BuildVersionCodes.Lollipop ? 48 : 0);
            var rect = new Rect();
            var parentView = (View as ViewGroup)?.GetChildAt(0);
            var actionBarHeight = (int)TypedValue.ApplyDimension(ComplexUnitType.Dip, heightDiff, parentView.Resources.DisplayMetrics);
            parentView.GetWindowVisibleDisplayFrame(rect);

            var heightDiffFromWindow = parentView.RootView.Height - (rect.Bottom - rect.Top);
            var newValue = heightDiffFromWindow >= actionBarHeight;

            // Layout passes fire often, so only a change of state goes on to OnVisibilityChanged.
            if (newValue == alreadyOpen) return;

            alreadyOpen = newValue;
            OnVisibilityChanged(newValue);
        }

        /// <summary>
        /// Only the keyboard closing matters here: it returns the screen from custom entry to the
        /// preset buttons, just as the field's back press does.
        /// </summary>
        public void OnVisibilityChanged(bool visible)
        {
            if (!visible)
            {
                ChallengeCustomAmountFieldBackPressed(null, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Finishes the host activity, the same as the close button.
        /// </summary>
        public void CloseView()
        {
            Activity.Finish();
        }

        /// <summary>
        /// Full refresh from view model state: status bar color by category, the three texts, the
        /// variant rows, the amount button styles and the total amount.
        /// </summary>
        public void UpdateSideGameUi()
        {
            if (ViewModel.SideGameItem.Data.SideGameCategory == SideGameCategory.Challenge)
            {
                ActivityUtil.SetStatusBarColor(Activity, ColorUtil.GetColorFromResource(Activity, Droid.Resource.Color.status_bar_challenge));
            }
            else if (ViewModel.SideGameItem.Data.SideGameCategory == SideGameCategory.Quick)
            {
                ActivityUtil.SetStatusBarColor(Activity, ColorUtil.GetColorFromResource(Activity, Droid.Resource.Color.status_bar_quick));
            }
            GameNameLabel.Text = ViewModel.NameText;
            GameDescriptionLabel.Text = ViewModel.DescriptionText;
            GameLongDescriptionLabel.Text = ViewModel.DetailsText;

            SetupVariantStackView();

            UpdateChallengeButtons();

            UpdateTotalAmountView();
        }

        /// <summary>
        /// Shows the total in four digit boxes, lowest digit first. For 125 the reversed digits are
        /// 5, 2, 1: box 0 shows 5 with the right-edge highlight, boxes 1 and 2 show 2 and 1 with
        /// the middle background, and box 3 stays a dim transparent 0. Only a four-digit total
        /// reaches box 3 and its left-edge highlight; a total above 9999 shows its last four
        /// digits.
        /// </summary>
        public void UpdateTotalAmountView()
        {
            if (ViewModel.TotalChallengeAmountValue > 0)
            {
                var digits = ViewModel.TotalChallengeAmountValue.ToString().ToList();
                digits.Reverse();

                for (int i = 0; i < 4; i++)
                {
                    if (i < digits.Count)
                    {
                        ChallengeTotalAmountDigits[i].Text = digits[i].ToString();
                        ChallengeTotalAmountDigits[i].SetTextColor(ColorUtil.GetColorFromResource(Activity, Droid.Resource.Color.white));

                        if (i == 0)
                        {
                            ChallengeTotalAmountDigits[i].SetBackgroundResource(Droid.Resource.Drawable.challenge_digit_right_highlight_drawable);
                        }
                        else if (i == 3)
                        {
                            ChallengeTotalAmountDigits[i].SetBackgroundResource(Droid.Resource.Drawable.challenge_digit_left_highlight_drawable);
                        }
                        else
                        {
                            ChallengeTotalAmountDigits[i].SetBackgroundResource(Droid.Resource.Color.challenge_digit_textcolor);
                        }
                    }
                    else
                    {
                        ChallengeTotalAmountDigits[i].Text = "0";
                        ChallengeTotalAmountDigits[i].SetBackgroundColor(Color.Transparent);
                        ChallengeTotalAmountDigits[i].SetTextColor(ColorUtil.GetColorFromResource(Activity, Droid.Resource.Color.challenge_digit_textcolor));
                    }
                }
            }
            else
            {
                // A total of zero or less resets all four boxes to the dim zero look from
                // SetupChallengeView.
                for (int i = 0; i < 4; i++)
                {
                    ChallengeTotalAmountDigits[i].Text = "0";
                    ChallengeTotalAmountDigits[i].SetBackgroundColor(Color.Transparent);
                    ChallengeTotalAmountDigits[i].SetTextColor(ColorUtil.GetColorFromResource(Activity, Droid.Resource.Color.challenge_digit_textcolor));
                }
            }

            // The description and the primary button text come from the view model and are
            // refreshed with every total update.
            ChallengeTotalAmountDescriptionLabel.Text = ViewModel.TotalAmountDescriptionText;
            PrimaryActionBtn.Text = ViewModel.PrimaryActionText;
        }
    }
}
