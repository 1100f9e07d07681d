/*
 * Shows a charity donation picker with $1, $5, optional round-up and custom-amount buttons, keeps
 * the total due in step with the current choice, and on Donate passes the chosen amount to the
 * charity item before running the dismiss callback. OnCreateView closes the parent dialog when no
 * charity item is present. Otherwise OnViewCreated runs SetButtons, which styles the buttons,
 * wires the handlers and restores an earlier custom choice, and then UpdateUI. Every amount button
 * sets SelectedDonationType and calls UpdateUI again. Typed digits are read as cents into
 * CustomAmt, which UpdateUI, ApplyCharity and DonateButton_Click all read.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Text;
using Android.Util;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using CyleRa.Checkout.Droid.ViewHolders;
using CyleRa.Checkout.Model;
using Cylera.Currency;
using Money = Cylera.Mobile.TeetimesResult.ViewModels.Money;
using Color = Android.Graphics.Color;
using Math = System.Math;
using Debug = System.Diagnostics.Debug;

namespace CyleRa.Checkout.Droid.TeeTimeCheckoutView
{
    public class CharityCustomFragment : BaseCheckoutModuleFragment {
        protected RadioButton OneDollarButton => View.FindViewById<RadioButton>(Resource.Id.OneDollarButton);
        protected RadioButton FiveDollarButton => View.FindViewById<RadioButton>(Resource.Id.FiveDollarButton);
        protected RadioButton RoundUpButton => View.FindViewById<RadioButton>(Resource.Id.RoundUpButton);
        protected RadioButton CustomAmountButton => View.FindViewById<RadioButton>(Resource.Id.CustomButton);
        protected RadioButton DonateButton => View.FindViewById<RadioButton>(Resource.Id.DonateButton);
        protected EditText CustomAmountEditText => View.FindViewById<EditText>(Resource.Id.input);
        protected TextView TotalDueTextView => View.FindViewById<TextView>(Resource.Id.AmountDueTextView);
        /// <summary>
        /// Fills a checked amount button's background, colours an unchecked amount button's text,
        /// and fills the Donate button when it is checked.
        /// </summary>
        protected Color PrimaryColor;
        /// <summary>
        /// Total before any donation, taken from the constructor; both the shown total and the
        /// round-up amount start from it.
        /// </summary>
        protected decimal DueNow;
        /// <summary>
        /// Set only in SetButtons when round-up is enabled, so it stays 0 otherwise.
        /// </summary>
        protected decimal RoundUpAmt;
        protected CharityConfig Item { get; set; }
        protected CharitableDonation.SelectedDonation SelectedDonationType = CharitableDonation.SelectedDonation.None;
        /// <summary>
        /// Amount parsed from the custom field; 0 means nothing usable was typed, and Donate then
        /// does nothing while Custom is selected.
        /// </summary>
        protected decimal CustomAmt = 0m;
        /// <summary>
        /// Run after the donation is applied; it may be null, so it is invoked with a null check.
        /// </summary>
        protected Action Dismiss;

        /// <summary>
        /// Android makes the picker again through this constructor after a rotation or restore;
        /// without its charity and callback it closes its sheet.
        /// </summary>
        public CharityCustomFragment() {
        }

        /// <summary>
        /// Takes the preselected type so that reopening the picker can show an earlier choice, and
        /// the amount due before any donation.
        /// </summary>
        public CharityCustomFragment(Color color, CharityConfig item, CharitableDonation.SelectedDonation type, decimal due, Action dismiss) {
            Item = item;
            PrimaryColor = color;
            SelectedDonationType = type;
            DueNow = due;
            Dismiss = dismiss;
        }

        public override void OnCreate(Bundle savedInstanceState) {
            base.OnCreate(savedInstanceState);
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState) {
            // Item is null only when the parameterless constructor was used. Returning null means
            // no view is created, so OnViewCreated, which reads Item, does not run.
            if (Item == null) {
                (ParentFragment as AndroidX.Fragment.App.DialogFragment)?.DismissAllowingStateLoss();
                return null;
            }
            return inflater.Inflate(Resource.Layout.fragment_charity_custom, container, false);
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState) {
            SetButtons();
            UpdateUI();
        }

        protected virtual void SetButtons() {
            Debug.WriteLine("Charity - SetButtons");
            // Index 0 matches an unchecked button and index 1 a checked one, so every colour array
            // below lists its unchecked colour first.
            int[][] states = new int[][] {
                new int[] { -global::Android.Resource.Attribute.StateChecked },
                new int[] { global::Android.Resource.Attribute.StateChecked }
            };
            int[] btnColors = new int[] { Color.White, PrimaryColor };
            // The reversed array gives unchecked buttons PrimaryColor text and checked buttons
            // white text, set over a white or PrimaryColor background.
            ColorStateList textColors = new ColorStateList(states, btnColors.Reverse().ToArray());
            UpdateButtonUi(OneDollarButton, true, true);
            UpdateButtonUi(FiveDollarButton, true, true);
            UpdateButtonUi(CustomAmountButton, true, true);
            if (Item.IsRoundUp) {
                UpdateButtonUi(RoundUpButton, true, true);
                // DueNow 42.30 gives a ceiling of 43 and RoundUpAmt 0.70; a whole amount such as
                // 40.00 gives 0.
                RoundUpAmt = Math.Ceiling(DueNow) - DueNow;
                RoundUpButton.TextFormatted = Html.FromHtml($"<b>{FormatCurrecy(Item.ZeroMoney + RoundUpAmt)}</b><br><small>Round Up</small>", FromHtmlOptions.ModeCompact);
            } else {
                RoundUpButton.Visibility = ViewStates.Gone;
            }
            OneDollarButton.Click += OneDollarButton_Click;
            FiveDollarButton.Click += FiveDollarButton_Click;
            RoundUpButton.Click += RoundUpButton_Click;
            CustomAmountButton.Click += CustomAmountButton_Click;
            DonateButton.Click += DonateButton_Click;
            CustomAmountEditText.Hint = "$0.00";
            // The handler is attached before the Text assignment below, so restoring a custom
            // amount runs the handler, which sets CustomAmt.
            CustomAmountEditText.TextChanged += CustomAmountEditText_TextChanged;
            // A stored custom amount of exactly 1 or 5 is shown as that preset button; any other
            // positive amount goes into the field and the keyboard opens.
            if (SelectedDonationType == CharitableDonation.SelectedDonation.Custom && Item.Money?.Value > 0m) {
                if (Item.Money.Value == 1) {
                    SelectedDonationType = CharitableDonation.SelectedDonation.One;
                } else if (Item.Money.Value == 5) {
                    SelectedDonationType = CharitableDonation.SelectedDonation.Five;
                } else {
                    CustomAmountEditText.Text = $"{Item.Money.Value}";
                    ShowKeyboard(CustomAmountEditText);
                }
            }
            // UpdateButtonUi reads this variable when it runs, so the Donate button, styled after
            // this line, gets a grey background when unchecked and PrimaryColor when checked, and
            // no border.
            btnColors = new int[] { Color.ParseColor("#C4C4C4"), PrimaryColor };
            UpdateButtonUi(DonateButton, false, false);

            // Gives a button a rounded background whose fill follows its checked state, and
            // optionally a border and the checked-state text colours.
            void UpdateButtonUi(Button button, bool addBorder, bool addText) {
                if (addText) {
                    button.SetTextColor(textColors);
                }
                GradientDrawable shape = new GradientDrawable();
                shape.SetShape(ShapeType.Rectangle);
                shape.SetColor(new ColorStateList(states, btnColors));
                shape.SetCornerRadius(25f);
                if (addBorder) {
                    shape.SetStroke(2, Color.ParseColor("#E5E5E5"));
                }
                button.Background = shape;
            }
        }

        protected virtual void UpdateUI() {
            Debug.WriteLine($"Charity - UpdateUI: {SelectedDonationType} | {CustomAmt}");
            OneDollarButton.Checked = SelectedDonationType == CharitableDonation.SelectedDonation.One;
            FiveDollarButton.Checked = SelectedDonationType == CharitableDonation.SelectedDonation.Five;
            RoundUpButton.Checked = SelectedDonationType == CharitableDonation.SelectedDonation.RoundUp;
            CustomAmountButton.Checked = SelectedDonationType == CharitableDonation.SelectedDonation.Custom;
            // Invisible rather than Gone keeps the field's space, so the layout does not shift
            // when Custom is chosen.
            CustomAmountEditText.Visibility = SelectedDonationType == CharitableDonation.SelectedDonation.Custom ? ViewStates.Visible : ViewStates.Invisible;
            // DueNow 42.30 with Five selected shows 47.30, and with RoundUp (0.70) shows 43.00.
            decimal due = DueNow;
            switch (SelectedDonationType) {
                case CharitableDonation.SelectedDonation.One:
                    DonateButton.Checked = true;
                    due += 1m;
                    break;
                case CharitableDonation.SelectedDonation.Five:
                    DonateButton.Checked = true;
                    due += 5m;
                    break;
                case CharitableDonation.SelectedDonation.RoundUp:
                    DonateButton.Checked = true;
                    due += RoundUpAmt;
                    break;
                case CharitableDonation.SelectedDonation.Custom:
                    // With Custom selected, the Donate button looks active only once a positive
                    // amount has been typed.
                    DonateButton.Checked = CustomAmt > 0m;
                    due += CustomAmt;
                    break;
                case CharitableDonation.SelectedDonation.None:
                    DonateButton.Checked = false;
                    break;
            }
            TotalDueTextView.Text = FormatCurrecy(Item.ZeroMoney + due);
        }

        protected virtual void ShowKeyboard(EditText edittext) {
            var manager = (Android.Views.InputMethods.InputMethodManager)Context.GetSystemService(Context.InputMethodService);
            manager.ShowSoftInput(edittext, ShowFlags.Implicit);
        }

        /// <summary>
        /// Reads a string of digits as cents. "5" becomes "005" and then "0.05"; "0123" loses its
        /// leading zero and becomes "1.23".
        /// </summary>
        public Java.Lang.StringBuilder GetTextFormated(string userInput)
        {
            // remove extra zero digits
            Java.Lang.StringBuilder cashAmountBuilder = new Java.Lang.StringBuilder(userInput);
            // Strips leading zeros but keeps at least three characters, so "00012" stops at "012"
            // and becomes "0.12".
            while (cashAmountBuilder.Length() > 3 && cashAmountBuilder.CharAt(0) == '0') {
                cashAmountBuilder.DeleteCharAt(0);
            }

            // add extra zero before cash amount
            // if cash amount digits is less than 3
            while (cashAmountBuilder.Length() < 3) {
                cashAmountBuilder.Insert(0, '0');
            }

            // The point goes before the last two digits, so the result always has exactly two
            // decimal places.
            cashAmountBuilder.Insert(cashAmountBuilder.Length() - 2, '.');
            return cashAmountBuilder;
        }

        /// <summary>
        /// With full false, the symbol goes on whichever side MoneyUtil reports for the currency,
        /// next to the main currency value.
        /// </summary>
        protected virtual string FormatCurrecy(Money value, bool full = true) {
            if (full) {
                return MoneyUtil.FormatedString(value);
            } else {
                string symbol = MoneyUtil.GetCurrencySymbol(value);
                if (MoneyUtil.IsSymbolOrientedToRight(value)) {
                    return $"{MoneyUtil.GetMainCurrencyValue(value)}{symbol}";
                }
                return $"{MoneyUtil.GetCurrencySymbol(value)}{MoneyUtil.GetMainCurrencyValue(value)}";
            }
        }

        /// <summary>
        /// Starts from the charity's zero amount, adds the chosen donation and hands the result to
        /// Item.ApplyCharity; with None, the zero amount is passed unchanged.
        /// </summary>
        protected virtual void ApplyCharity() {
            Money amount = Item.ZeroMoney;
            switch (SelectedDonationType) {
                case CharitableDonation.SelectedDonation.RoundUp:
                    amount--;
                    break;
                case CharitableDonation.SelectedDonation.One:
                    amount++;
                    break;
                case CharitableDonation.SelectedDonation.Five:
                    amount += 5m;
                    break;
                case CharitableDonation.SelectedDonation.Custom:
                    amount += CustomAmt;
                    break;
            }
            Debug.WriteLine($"Charity - ApplyCharity: {SelectedDonationType} | {amount}");
            Item.ApplyCharity(amount);
        }

        protected virtual void CustomAmountEditText_TextChanged(object sender, Android.Text.TextChangedEventArgs e) {
            Debug.WriteLine($"Charity - CustomAmountEditText_TextChanged: {e.Text}");
            string input = e.Text.ToString();
            // Text that already reads like "$12.34" or "$1,234.56" is left alone, so the handler's
            // own formatted text does not run the handler again.
            if (!Regex.IsMatch(input, @"^\$(\d{1,3}(\,\d{3})*|(\d+))(\.\d{2})?$")) {
                string formattedInput = Regex.Replace(input, "[^\\d]", string.Empty);
                // The handler is detached while the text is rewritten, because each assignment to
                // Text would otherwise run it again.
                CustomAmountEditText.TextChanged -= CustomAmountEditText_TextChanged;
                // decimal.TryParse fails on more digits than a decimal holds, and the field is then cleared.
                if (!string.IsNullOrWhiteSpace(formattedInput) && decimal.TryParse(formattedInput, NumberStyles.Any, CultureInfo.InvariantCulture, out decimal typedDigits) && typedDigits > 0) {
                    // If the field shows $1.23 and a 4 is typed, the digits "1234" become "12.34",
                    // and CustomAmt becomes 12.34.
                    Java.Lang.StringBuilder builder = GetTextFormated(formattedInput);
                    input = builder.ToString();
                    CustomAmountEditText.Text = input;
                    CustomAmt = decimal.Parse(input, NumberStyles.Any, CultureInfo.InvariantCulture);
                    input = FormatCurrecy(Item.ZeroMoney + CustomAmt);
                    // The currency-formatted text replaces the plain number, and the cursor moves
                    // to its end so that the next digit is typed last.
                    CustomAmountEditText.SetTextKeepState(input);
                    ISpannable spanText = CustomAmountEditText.TextFormatted as ISpannable;
                    Android.Text.Selection.SetSelection(spanText, input.Length);
                } else {
                    // No digits, a zero value or a number too large to parse clears both the field
                    // and CustomAmt.
                    CustomAmountEditText.Text = string.Empty;
                    CustomAmt = default;
                }
                CustomAmountEditText.TextChanged += CustomAmountEditText_TextChanged;
                // Runs on both branches so that the total and the Donate button state follow the
                // new amount.
                UpdateUI();
            }
        }

        protected virtual void DonateButton_Click(object sender, EventArgs e) {
            // Clicking the Donate radio button checks it, so the check is undone here; UpdateUI
            // alone decides how the button looks.
            DonateButton.Checked = false;
            Debug.WriteLine($"Charity - DonateButton_Click: {SelectedDonationType} | {CustomAmt}");
            // Because && binds tighter than ||, this returns for None, or for Custom with no
            // positive amount; every other choice applies the donation.
            if (SelectedDonationType == CharitableDonation.SelectedDonation.None || SelectedDonationType == CharitableDonation.SelectedDonation.Custom && CustomAmt <= 0m) return;
            ApplyCharity();
            Dismiss?.Invoke();
        }

        protected virtual void CustomAmountButton_Click(object sender, EventArgs e) {
            Debug.WriteLine($"Charity - CustomAmountButton_Click");
            SelectedDonationType = CharitableDonation.SelectedDonation.Custom;
            UpdateUI();
            // The keyboard opens for the field that UpdateUI has just made visible.
            ShowKeyboard(CustomAmountEditText);
        }

        protected virtual void RoundUpButton_Click(object sender, EventArgs e) {
            Debug.WriteLine($"Charity - RoundUpButton_Click");
            SelectedDonationType = CharitableDonation.SelectedDonation.RoundUp;
            UpdateUI();
        }

        protected virtual void FiveDollarButton_Click(object sender, EventArgs e) {
            Debug.WriteLine($"Charity - FiveDollarButton_Click");
            SelectedDonationType = CharitableDonation.SelectedDonation.Five;
            UpdateUI();
        }

        protected virtual void OneDollarButton_Click(object sender, EventArgs e) {
            Debug.WriteLine($"Charity - OneDollarButton_Click");
            SelectedDonationType = CharitableDonation.SelectedDonation.One;
            UpdateUI();
        }
    }
}
