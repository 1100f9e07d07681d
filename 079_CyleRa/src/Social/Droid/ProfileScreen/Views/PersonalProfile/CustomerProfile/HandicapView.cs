/*
 * Wraps the handicap inputs of a profile layout: a masked numeric field, a plus-handicap checkbox
 * with its symbol, and a message line. HandicapValue parses the field and negates the number while
 * the plus box is checked; its setter writes only the magnitude and sets the box from the sign.
 * Edits pass through an input mask that reformats the text, reports the value through
 * OnValueChangedAction and recolours the message against the gender-dependent range from
 * ResourceUtil.GetHandicapRange. GetSelectedGenderFunc must be set before any validation runs.
 */
using System;
using System.Globalization;
using Android.Graphics;
using Android.Views;
using Android.Widget;
using CyleRa.Mobile.Models.Enumerations;
using CyleRa.Social.ViewModels.ProfileScreen.Util;

namespace CyleRa.Social.Droid.ProfileScreen.Views.PersonalProfile.CustomerProfile
{
    public class HandicapView
    {


        #region Events

        /// <summary>
        /// Receives the signed value after each edit or plus toggle, or null when the field ends up
        /// empty.
        /// </summary>
        public Action<float?> OnValueChangedAction { get; set; }

        #endregion

        #region Properties

        public Func<Gender> GetSelectedGenderFunc { get; set; }
        public virtual bool PlusHandicapActive => PlusHandicapRadio?.Checked ?? false;

        public virtual bool IsValid
        {
            get
            {
                // Valid means non-blank text whose signed value lies within the range for the
                // selected gender, bounds included.
                var handicapRange = ResourceUtil.GetHandicapRange(GetSelectedGenderFunc());
                if (string.IsNullOrWhiteSpace(HandicapValueField.Text) ||
                    HandicapValue < handicapRange.Item1 || 
                    HandicapValue > handicapRange.Item2)
                {
                    return false;
                }

                return true;
            }
        }

        public virtual float? HandicapValue
        {
            get
            {
                // Parsing uses the invariant culture, so a dot is the decimal separator on any
                // device locale. For example, "5.4" with the plus box checked gives -5.4.
                if (float.TryParse(HandicapValueField.Text, NumberStyles.Any, CultureInfo.InvariantCulture, out var result))
                {
                    if (PlusHandicapActive)
                    {
                        result *= -1f;
                    }

                    return result;
                }

                return null;
            }
            set
            {
                if (value.HasValue)
                {
                    // A negative value checks the plus box; a state change raises
                    // PlusHandicapRadioCheckedChange before the text below is written.
                    PlusHandicapRadio.Checked = value < 0;
                    InitializeHandicapValues();

                    // Whole numbers get ".0" appended to keep one decimal place. For example, -3
                    // becomes "3.0" with the box checked, while 2.5 stays "2.5".
                    var strValue = Math.Abs(value.Value).ToString(CultureInfo.InvariantCulture);
                    if (Math.Abs(value.Value) % 1 == 0)
                    {
                        strValue += ".0";
                    }

                    if (HandicapValueField != null)
                    {
                        HandicapValueField.Text = strValue;
                    }
                }
                else
                {
                    if (HandicapValueField != null)
                    {
                        HandicapValueField.Text = null;
                    }
                }
            }
        }

        public TextView HandicapTitle { get;  set; }
        public EditText HandicapValueField { get; set; }
        public TextView PlusHandicapSymbol { get; set; }
        public TextView PlusHandicapTitle { get; set; }
        public CheckBox PlusHandicapRadio { get; set; }
        public TextView HandicapMessage { get; set; }
        public Color MessageDefaultColor { get; set; } = Color.Black;
        public Color MessageErrorColor { get; set; } = Color.Red;

        #endregion
        public HandicapView(View view)
        {
            HandicapTitle = view.FindViewById<TextView>(Resource.Id.handicap_title);
            HandicapValueField = view.FindViewById<EditText>(Resource.Id.handicap_value);
            PlusHandicapSymbol = view.FindViewById<TextView>(Resource.Id.plus_handicap_symbol);
            PlusHandicapTitle = view.FindViewById<TextView>(Resource.Id.plus_handicap_title);
            PlusHandicapRadio = view.FindViewById<CheckBox>(Resource.Id.plus_handicap_radio);
            HandicapMessage = view.FindViewById<TextView>(Resource.Id.handicap_message);

            InitializeHandicapValues();
            SetupMaskedField();
            PlusHandicapRadio.CheckedChange += PlusHandicapRadioCheckedChange;
        }

        protected virtual void SetupMaskedField()
        {
            const string hardCodedHandicapMask = "[09]{.}[9]";
            // The callback gets the extracted characters and the formatted text. When the
            // formatted text differs from the field, ignoring case, it is written back first, so
            // HandicapValue then reads the reformatted text.
            var listener = InputMask.MaskedTextChangedListener.Companion.InstallOn(
                                        HandicapValueField, hardCodedHandicapMask, new InputMask.ValueListener((maskFilled, extractedValue, formattedValue) => {
                                            if (string.IsNullOrWhiteSpace(extractedValue))
                                            {
                                                OnValueChangedAction?.Invoke(null);
                                            }
                                            else
                                            {
                                                if (!formattedValue.Equals(HandicapValueField.Text, StringComparison.InvariantCultureIgnoreCase))
                                                {
                                                    HandicapValueField.Text = formattedValue;
                                                }

                                                OnValueChangedAction?.Invoke(HandicapValue);
                                            }

                                            ValidateHandicap(formattedValue);
                                        }));

            // The hint shows the placeholder that the mask listener derives.
            HandicapValueField.Hint = listener.Placeholder();
        }

        protected virtual void PlusHandicapRadioCheckedChange(
            object sender,
            CompoundButton.CheckedChangeEventArgs e)
        {
            // Re-reads HandicapValue under the new checkbox state. A zero value clears the field;
            // any other value is assigned back to rewrite the text. For example, "4.0" with the
            // box now checked reads as -4, which the setter keeps checked and writes as "4.0".
            InitializeHandicapValues();
            if (HandicapValue == 0)
            {
                HandicapValue = null;
            }
            else
            {
                HandicapValue = HandicapValue;
            }
            OnValueChangedAction?.Invoke(HandicapValue);
            ValidateHandicap(HandicapValueField.Text);
        }

        protected virtual void ValidateHandicap(string value)
        {
            var midRange = ResourceUtil.GetHandicapRange(GetSelectedGenderFunc());
            // The message text depends on the plus state, and the non-plus text includes the upper
            // bound. Only the colour marks an out-of-range value, and blank input always uses the
            // default colour.
            HandicapMessage.Text = PlusHandicapActive ? ViewModels.Utils.CommonText.HandicapFieldPlusMessage : string.Format(ViewModels.Utils.CommonText.HandicapFieldMessage, midRange.Item2);
            if (string.IsNullOrWhiteSpace(value))
            {
                HandicapMessage.SetTextColor(MessageDefaultColor);
            }
            else
            {
                if (HandicapValue < midRange.Item1 || HandicapValue > midRange.Item2)
                {
                    HandicapMessage.SetTextColor(MessageErrorColor);
                }
                else
                {
                    HandicapMessage.SetTextColor(MessageDefaultColor);
                }
            }
        }

        public virtual void InitializeHandicapValues()
        {
            // The plus symbol is visible only while the box is checked.
            PlusHandicapSymbol.Visibility = PlusHandicapActive ? ViewStates.Visible : ViewStates.Gone;
        }

        public virtual void GenderUpdated()
        {
            // Re-checks the current text against the range for the newly selected gender.
            ValidateHandicap(HandicapValueField.Text);
        }
    }
}
