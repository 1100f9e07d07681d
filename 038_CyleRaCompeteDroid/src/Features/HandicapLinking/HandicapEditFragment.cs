/*
 * Shows a bottom sheet where the user types a handicap, with a switch that marks a plus handicap,
 * and reports the result through a callback when the sheet is dismissed. The static show method
 * builds the sheet and the fragment together and gives the sheet DismissAction as its dismiss
 * callback. Each text change goes through HandleTextChanged, which rejects a second period, blocks
 * deleting the period, and parses and range-checks the number. FormatEditText then rewrites the
 * box and places the cursor. A plus handicap is stored as a negative HandicapValue, while the box
 * shows the absolute value with a leading '+'. Code-driven writes to the box set ignoreTextChange,
 * so the change event they raise is skipped once.
 */
#nullable enable
using System;
using System.Threading.Tasks;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Text;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using AndroidX.AppCompat.Widget;
using AndroidX.Fragment.App;
using CyleRa.Compete.Droid.Base;
using CyleRa.Compete.Features.HandicapLinking;
using CyleRa.Compete.Util;
using CyleRa.Social.ViewModels.Utils;

namespace CyleRa.Compete.Droid.Features.HandicapLinking
{
    using System.Globalization;
    using Fragments;
    using Math = System.Math;
    
    public class HandicapEditFragment : BaseXFragment
    {
        /// <summary>
        /// Receives the final value on dismiss, negative for a plus handicap; it is not called
        /// while hasError is set.
        /// </summary>
        public required Action<decimal> SetHandicapAction { get; set; }
        /// <summary>
        /// Signed value where a negative number means a plus handicap; OnCreateView reads it to
        /// seed the switch and the box, and HandleTextChanged overwrites it on every processed
        /// edit, setting 0 when the text does not parse.
        /// </summary>
        public decimal HandicapValue { get; set; }
        protected BaseBottomSheetXDialogFragment? BottomSheet { get; set; }
        protected TextView? TitleTextView { get; set; }
        protected TextView? RangeTextView { get; set; }
        protected SwitchCompat? PlusHandicapSwitch { get; set; }
        protected EditText? HandicapEditText { get; set; }
        public bool IsLinkedHandicapEnabled { get; set; }

        /// <summary>
        /// One-shot flag set just before the code writes HandicapEditText.Text itself, so the
        /// AfterTextChanged event raised by that write is consumed and cleared instead of being
        /// processed again.
        /// </summary>
        private bool ignoreTextChange = false;

        /// <summary>
        /// Text of the box after the last formatting pass; it is the baseline for spotting a
        /// deleted period and for placing the cursor.
        /// </summary>
        private string oldText = string.Empty;

        /// <summary>
        /// Text as the user left it in the current change event, before formatting.
        /// </summary>
        private string rawText = string.Empty;

        /// <summary>
        /// Set by the range check in HandleTextChanged; it picks the red or black colours and
        /// blocks the callback in DismissAction, and text that fails to parse leaves it unchanged.
        /// </summary>
        private bool hasError;

        /**
         * Shows the Handicap edit fragment in a bottom sheet format
         */
        public static void ShowHandicapEditBottomSheet(FragmentManager? fragmentManager, Action<decimal> setHandicap, decimal currentValue = 0m, bool isLinkedHandicapEnabled = false)
        {
            var bottomSheet = BaseBottomSheetXDialogFragment.GetInstance();
            bottomSheet.ShowTitleSection = false;

            var fragment = new HandicapEditFragment()
            {
                SetHandicapAction = setHandicap,
                HandicapValue = currentValue,
                BottomSheet = bottomSheet,
                IsLinkedHandicapEnabled = isLinkedHandicapEnabled
            };

            bottomSheet.Fragment = fragment;
            // The sheet gets DismissAction as its dismiss callback, which is where the edited
            // value leaves this fragment.
            bottomSheet.DismissDialogAction = fragment.DismissAction;
            bottomSheet.ShowNow(fragmentManager, $"HandicapIndexInfoFragment");
        }

        public override View? OnCreateView(LayoutInflater inflater, ViewGroup? container, Bundle? savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.fragment_handicap_index_edit, container, false);

            // automatically show keyboard, just need to get the focus on the edit box with the showKeyboard = true
            Activity?.Window?.SetSoftInputMode(SoftInput.StateVisible | SoftInput.AdjustPan);

            TitleTextView = view.FindViewById<TextView>(Resource.Id.titleText);
            if (TitleTextView != null)
            {
                // Not awaited, so the view is returned at once and the title is filled in later on
                // the UI thread.
                SetTitleTextAsync();
            }

            RangeTextView = view.FindViewById<TextView>(Resource.Id.rangeText);
            if (RangeTextView != null)
            {
                // A negative stored value means a plus handicap, so the plus range text is shown
                // from the start.
                RangeTextView.Text = HandicapValue < 0 ? TextResource.PlusHandicapRangeText : TextResource.HandicapRangeText;
            }

            HandicapEditText = view.FindViewById<EditText>(Resource.Id.handicapInput);
            if (HandicapEditText != null)
            {
                // Removing each handler before adding it keeps a single subscription if the view
                // is created again for the same fragment instance.
                HandicapEditText!.AfterTextChanged -= HandleTextChanged;
                HandicapEditText!.AfterTextChanged += HandleTextChanged;
                HandicapEditText!.EditorAction -= DoneAction;
                HandicapEditText!.EditorAction += DoneAction;

                HandicapEditText.RequestFocus();
                (Activity?.GetSystemService("input_method") as InputMethodManager)?.ShowSoftInput(
                    HandicapEditText,
                    ShowFlags.Implicit
                );

                BottomSheet?.ExpandBottomSheet();
            }

            PlusHandicapSwitch = view.FindViewById<SwitchCompat>(Resource.Id.plusSwitch);
            if (PlusHandicapSwitch != null)
            {
                PlusHandicapSwitch.Text = IsLinkedHandicapEnabled ? TextResource.PlusHandicapIndexSwitchLabel : TextResource.PlusHandicapSwitchLabel;
                PlusHandicapSwitch.Checked = HandicapValue < 0;
                PlusHandicapSwitch!.CheckedChange -= UpdateRangeText;
                PlusHandicapSwitch!.CheckedChange += UpdateRangeText;
            }

            // Zero leaves the box empty so the user types without deleting a leading "0".
            // The switch carries the sign, so the box gets the absolute value.
            if (HandicapEditText != null && HandicapValue != 0)
            {
                // The handlers are already attached, so this write runs HandleTextChanged and
                // FormatEditText; with oldText still empty, 12.5 shows as "12.5" and -3 shows as
                // "+3.0", each with the cursor after the first character.
                HandicapEditText.Text = Math.Abs(HandicapValue).ToString(CultureInfo.InvariantCulture);
            }

            return view;
        }

        protected virtual async Task SetTitleTextAsync()
        {
            if (TitleTextView != null)
            {
                // The label loads asynchronously, so the text update is posted back to the UI
                // thread.
                var handicapLabel = await LinkedHandicapUtil.GetHandicapLabelAsync(true);
                ThreadingUtil.RunOnUiThread(() =>
                {
                    TitleTextView!.Text = TextResource.AddYour + handicapLabel;
                });
            }
        }

        private void UpdateRangeText(object? sender, CompoundButton.CheckedChangeEventArgs e)
        {
            if (RangeTextView != null && PlusHandicapSwitch != null)
            {
                RangeTextView.Text = PlusHandicapSwitch.Checked ? TextResource.PlusHandicapRangeText : TextResource.HandicapRangeText;
            }
            // Re-runs parsing on the current text so the sign of HandicapValue, the error state
            // and the formatting follow the new switch state; the event args are not read there.
            HandleTextChanged(null, null!);
        }

        // close the bottom sheet when done is clicked
        protected virtual void DoneAction(object? sender, TextView.EditorActionEventArgs e)
        {
            // Only the Done action closes the sheet; other editor actions are left unhandled.
            if (e.ActionId == Android.Views.InputMethods.ImeAction.Done)
            {
                BottomSheet?.Dismiss();
                e.Handled = true;
            }
        }

        protected virtual void HandleTextChanged(object? sender, AfterTextChangedEventArgs e)
        {
            if (HandicapEditText == null)
            {
                return;
            }

            // if ignore flag is set, skip processing
            if (ignoreTextChange)
            {
                // Cleared here so that only the single event raised by the code's own write is
                // skipped.
                ignoreTextChange = false;
                return;
            }

            rawText = HandicapEditText.Text ?? string.Empty;
 
            // don't accept more than one period
            if (rawText.IndexOf('.') != rawText.LastIndexOf('.'))
            {
                // revert to old text if user entered another decimal
                ignoreTextChange = true;
                // Because ignoreTextChange is set first, this revert triggers no further
                // processing and oldText stays as it was.
                HandicapEditText.Text = oldText;

                // reset the cursor to before the '.'
                HandicapEditText.SetSelection(rawText.IndexOf('.') + 1);
                // Returning here skips parsing, so HandicapValue keeps the value from the last
                // accepted text.
                return;
            }

            // don't allow removal of the period
            if (oldText.Contains('.') && !rawText.Contains('.'))
            {
                // Get rid of the decimal and the char before to revert to old amount (only the
                // decimal when nothing stands before it)
                int indexOfDecimal = Math.Max(oldText.IndexOf('.') - 1, 0);
                ignoreTextChange = true;
                // For oldText "12.5" the index is 1, so the digit '2' is dropped and the box shows
                // "1.5"; for ".5" the index is 0, so the period itself goes and the box shows "5".
                HandicapEditText.Text = oldText.Substring(0, indexOfDecimal) + oldText.Substring(indexOfDecimal + 1);
                // rawText follows the rebuilt text so that the cursor logic in FormatEditText
                // compares against it.
                rawText = HandicapEditText.Text ?? string.Empty;
            }

            var handicapIndex = HandicapEditText.Text ?? string.Empty;
            var isPlusHandicap = PlusHandicapSwitch?.Checked ?? false;
            // Removes a leading '+' left by an earlier formatting pass before parsing; the switch,
            // not the text, decides the sign.
            if (handicapIndex.StartsWith("+"))
                handicapIndex = handicapIndex.Substring(1);

            if (decimal.TryParse(handicapIndex, out decimal value))
            {
                // Truncates to one decimal place without rounding up: for 12.57, value % 0.1 is
                // 0.07, leaving 12.50.
                if (value % 0.1m != 0)
                {
                    value -= value % 0.1m;
                }

                if (isPlusHandicap)
                {
                    // Plus handicaps are valid from 0 to 9.9 and others from 0 to 54; a value
                    // outside its range is still stored, but flagged.
                    hasError = value > 9.9m || value < 0;
                }
                else
                {
                    hasError = value > 54m || value < 0;
                }

                HandicapValue = isPlusHandicap ? -Math.Abs(value) : Math.Abs(value);
            }
            else
            {
                // Text that does not parse stores 0 but leaves hasError as it was.
                HandicapValue = 0;
            }

            // An empty box stays empty instead of being rewritten as "0.0", and oldText is not
            // updated in that case.
            if (handicapIndex.Equals(""))
            {
                return;
            }

            FormatEditText();
        }

        public virtual void DismissAction()
        {
            // With an out-of-range value nothing is reported through the callback.
            if (!hasError)
            {
                SetHandicapAction?.Invoke(HandicapValue);
            }

            // restore original window flags of the fragment's parent activity
            Activity?.Window?.SetSoftInputMode(SoftInput.StateAlwaysHidden);
        }

        public virtual void FormatEditText(object? sender = null, CompoundButton.CheckedChangeEventArgs? e = null)
        {
            HandleErrorDisplay();
            var plusSwitchOn = PlusHandicapSwitch?.Checked ?? false;

            // Limits character length to 4 characters (XX.X) - 5 if there is a "+" symbol
            int maxLength = plusSwitchOn ? 5 : 4;
            // Builds the display from the parsed value, not the typed text, so the sign comes only
            // from the switch.
            var text = Math.Abs(HandicapValue).ToString(CultureInfo.InvariantCulture);
            if (plusSwitchOn)
            {
                text = "+" + text; // add the plus symbol
            }

            // append a ".0" to whole number inputs
            if (!text.Contains('.'))
            {
                text += ".0";
            }

            // if the length of the characters after the period is greater than one, remove last character (truncate to 1 decimal place)
            if (text.IndexOf('.') != text.Length - 2)
            {
                // Drops one trailing character, so the truncated value 12.50 shows as "12.5"
                // instead of "12.50".
                text = text.Substring(0, text.Length - 1);
            }

            // trim allowed number of characters
            if (text.Length > maxLength)
            {
                // For example 100 becomes "100.0" and is cut to "100."; the range check has
                // already flagged such a value.
                text = text.Substring(0, Math.Min(text.Length, maxLength));
            }

            if (HandicapEditText?.Text != null)
            {
                // store the pointer to cursor position
                var index = HandicapEditText.SelectionStart;

                // Marks the next change event as code-driven, so this write does not re-enter
                // HandleTextChanged.
                ignoreTextChange = true;

                HandicapEditText.Text = text;
                // Puts the cursor at the end by default; the loop below moves it only when it
                // finds a case to handle.
                HandicapEditText.SetSelection(text.Length);

                // Scans for the first position where the new text differs from oldText or rawText
                // and places the cursor relative to it.
                for (int i = 0; i < HandicapEditText.Text.Length; i++)
                {
                    if (oldText.Equals(string.Empty))
                    {
                        // On the first formatting pass the cursor goes after the first character.
                        HandicapEditText.SetSelection(i + 1);
                        break;
                    }

                    if (i >= oldText.Length || i >= rawText.Length)
                    {
                        // When the scan runs past the end of the old or the typed text, the cursor
                        // sits at that position.
                        HandicapEditText.SetSelection(i);
                        break;
                    }

                    if (HandicapEditText.Text.Contains('+') && !oldText.Contains('+'))
                    {
                        // This pass added a '+', so the cursor position saved before the write
                        // moves one step right to stay on the same digit.
                        HandicapEditText.SetSelection(index + 1);
                        break;
                    }

                    if (!HandicapEditText.Text.Contains('+') && oldText.Contains('+') && index > 0)
                    {
                        // This pass removed a '+', so the saved cursor position moves one step
                        // left.
                        HandicapEditText.SetSelection(index - 1);
                        break;
                    }

                    if (HandicapEditText.Text[i] != oldText[i] || HandicapEditText.Text[i] != rawText[i])
                    {
                        // After a deletion the cursor stays where the character was, except at the
                        // first digit (after any '+'), where it moves one step right.
                        if (rawText.Length < oldText.Length && !oldText.Equals("00.0"))
                        {
                            if (i == (rawText.Contains('+') ? 1 : 0))
                            {
                                HandicapEditText.SetSelection(i + 1);
                                break;
                            }
                            HandicapEditText.SetSelection(i);
                            break;
                        }
                        // When the changed digit sits just before the period, the cursor jumps
                        // over the period: typing 2 after the 1 in "1.5" gives "12.5" with the
                        // cursor after the period.
                        if (i > 0 && i + 1 < HandicapEditText.Text.Length && HandicapEditText.Text[i + 1] == '.')
                        {
                            HandicapEditText.SetSelection(i + 2);
                            break;
                        }
                        // Otherwise the cursor goes just after the changed character.
                        HandicapEditText.SetSelection(i + 1);
                        break;
                    }
                }

                // The formatted text becomes the baseline for the next edit.
                oldText = HandicapEditText.Text;
            }
        }

        protected virtual void HandleErrorDisplay()
        {
            if (HandicapEditText == null || RangeTextView == null)
            {
                return;
            }

            if (hasError)
            {
                // Both the input and the range hint turn red while the value is out of range.
                HandicapEditText.SetTextColor(Color.Red);
                RangeTextView.SetTextColor(Color.Red);
            }
            else
            {
                HandicapEditText.SetTextColor(Color.Black);
                RangeTextView.SetTextColor(Color.Black);
            }
        }
    }
}
