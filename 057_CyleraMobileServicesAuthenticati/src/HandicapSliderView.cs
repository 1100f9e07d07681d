/*
 * Keeps a float handicap value inside a rounded [MinValue, MaxValue] range and mirrors it on a
 * label and on a slider with integer thumb positions 0 to 1000. Dragging the slider maps the thumb
 * position linearly onto the range. The increase and decrease views add or subtract
 * ValueStepAmount. Both of these paths store the new value and invoke OnValueChanged. Assigning
 * Value from code updates the label and slider but does not invoke the callback. Changing MinValue
 * or MaxValue clamps the current value again and invokes the callback only if clamping changed it.
 */
using System;
using Android.Views;
using Android.Widget;
using Cylera.Mobile.Services.Authentication.ViewModels;
using Cylera.Mobile.Services.Authentication.Droid;
using CyleRa.Mobile.AppStyle.Droid;

namespace Cylera.Mobile.Services.Authentication.Droid
{
    public class HandicapSliderView
    {
        /// <summary>
        /// The slider works in whole steps from 0 to 1000, so the float value is resolved to 1/1000
        /// of the current range.
        /// </summary>
        const int SliderMin = 0;
        const int SliderMax = 1000;
        const int SliderRange = SliderMax - SliderMin;

        /// <summary>
        /// The defaults are a range of 0 to 1 with a step of 0.1, which apply until callers set the
        /// range properties.
        /// </summary>
        float _value = 0.0f;
        float _minValue = 0.0f;
        float _maxValue = 1.0f;
        float _valueStepAmount = 0.1f;

        /// <summary>
        /// Invoked after a slider drag, after a step button changes the value, and after a range
        /// change clamps the value, but not when Value is assigned directly.
        /// </summary>
        public Action<float> OnValueChanged;

        TextView staticLabel;
        TextView valueLabel;
        IO.Taltenix.Widget.MultiSlider valueSlider;
        View increaseValueView;
        View decreaseValueView;

        /// <summary>
        /// Reads and writes the position of the slider's first thumb, in the 0 to 1000 slider
        /// scale.
        /// </summary>
        protected int SliderValue { get => valueSlider.GetThumb(0).Value; set => valueSlider.GetThumb(0).SetValue(value); }


        #region Getters and Setters

        public float Value
        {
            get
            {
                return _value;
            }

            set
            {
                // SetValue clamps and then rounds, so the stored value can differ from what was
                // assigned. For example, 5 assigned with a range of 0 to 1 is clamped to 1 before
                // rounding.
                SetValue(value);
                UpdateTextUi();
                UpdateSliderUi();
            }
        }

        public float MinValue
        {
            get
            {
                return _minValue;
            }

            set
            {
                // The rounded minimum is capped at the current maximum, so the range can collapse
                // to a single point but never invert.
                _minValue = Math.Min(Round(value), _maxValue);
                UpdateValueAfterRangeChange();
            }
        }


        public float MaxValue
        {
            get
            {
                return _maxValue;
            }

            set
            {
                // The rounded maximum is floored at the current minimum, for the same reason as
                // the MinValue setter.
                _maxValue = Math.Max(Round(value), _minValue);
                UpdateValueAfterRangeChange();
            }
        }

        public float ValueStepAmount { get => _valueStepAmount; set => _valueStepAmount = Round(value); }

        #endregion


        #region Helpers


        float ValueRange { get => MaxValue - MinValue; }
        /// <summary>
        /// Converts the thumb position to a fraction of the slider scale. For example, thumb 250
        /// gives 0.25.
        /// </summary>
        float SliderProgress { get => SliderValue / (float)SliderRange; }


        /// <summary>
        /// float.Epsilon is the smallest positive float, so this amounts to an exact comparison
        /// rather than a tolerance.
        /// </summary>
        bool Equals(float a, float b) => Math.Abs(a - b) < float.Epsilon;

        float Constrain(float v) => Math.Min(_maxValue, Math.Max(_minValue, v));
        /// <summary>
        /// Every stored value, both range bounds and the step are passed through this rounding.
        /// </summary>
        float Round(float v) => AuthenticationModuleResource.DecimateHandicapValue(v); 

        #endregion



        #region Constructor

        /// <summary>
        /// The given view must contain all the listed child ids. The handlers are attached here,
        /// once, for the lifetime of the object.
        /// </summary>
        public HandicapSliderView(View view)
        {
            staticLabel = view.FindViewById<TextView>(Resource.Id.handicapStaticLabel);
            valueLabel = view.FindViewById<TextView>(Resource.Id.handicapValueLabel);
            valueSlider = view.FindViewById<IO.Taltenix.Widget.MultiSlider>(Resource.Id.handicapSlider);
            increaseValueView = view.FindViewById<View>(Resource.Id.handicapIncreaseValueView);
            decreaseValueView = view.FindViewById<View>(Resource.Id.handicapDecreaseValueView);
            var increaseValueImage = view.FindViewById<ImageView>(Resource.Id.handicapIncreaseValueImage);
            var decreaseValueImage = view.FindViewById<ImageView>(Resource.Id.handicapDecreaseValueImage);


            staticLabel.Text = AuthenticationModuleResource.GolfHandicap;


            var tintColor = Resource.Color.golf_new_blue;
            DrawableModifier.TintDrawable(increaseValueImage, tintColor);
            DrawableModifier.TintDrawable(decreaseValueImage, tintColor);

            // These bounds stay fixed. Changes to the value range only change how thumb positions
            // are converted.
            valueSlider.SetMin(SliderMin);
            valueSlider.SetMax(SliderMax);

            valueSlider.ValueChanged += OnSliderValueChanged;
            increaseValueView.Click += OnUserAction;
            decreaseValueView.Click += OnUserAction;
        }

        #endregion

        protected void UpdateTextUi()
        {
            // Shows one decimal place, so 1.25 is displayed with a single fractional digit.
            valueLabel.Text = $"{Value:0.0}";
        }

        protected void UpdateSliderUi()
        {
            // Without detaching, moving the thumb would run OnSliderValueChanged. That would
            // recompute the value from the truncated thumb position and invoke the callback for a
            // change made in code.
            valueSlider.ValueChanged -= OnSliderValueChanged;
            // Example: Value 1.2 with range 0..3 gives progress 0.4 and thumb position 400. The
            // offset from MinValue is divided by the range.
            var sliderProgress = (Value - MinValue) / ValueRange;
            // The cast truncates toward zero. For example, a progress of 0.4567 becomes thumb 456.
            SliderValue = (int)(sliderProgress * SliderRange);
            valueSlider.ValueChanged += OnSliderValueChanged;
        }

        /// <summary>
        /// The slider is re-positioned even when the value is unchanged, because the same value
        /// maps to a different thumb position in the new range.
        /// </summary>
        protected void UpdateValueAfterRangeChange()
        {
            var clipped = Constrain(Value);
            if (!Equals(clipped, Value))
            {
                SetValue(clipped);
                TriggerValueChanged();
                UpdateTextUi();
            }
            UpdateSliderUi();
        }

        protected virtual void OnSliderValueChanged(object sender, EventArgs args)
        {
            // Example: with a range of 0 to 3 and the thumb at 400, the value becomes 0 + 0.4 × 3
            // = 1.2 before rounding. The thumb is not moved back to the rounded value.
            SetValue(MinValue + SliderProgress * ValueRange);
            TriggerValueChanged();
            UpdateTextUi();
        }

        protected virtual void OnUserAction(object sender, EventArgs args)
        {
            // The sender is compared by reference against the two views whose Click events were
            // attached in the constructor.
            if(sender == increaseValueView)
            {
                DeltaValue(ValueStepAmount);
            }
            else if(sender == decreaseValueView)
            {
                DeltaValue(-ValueStepAmount);
            }
        }

        protected virtual void DeltaValue(float delta)
        {
            // At a bound, the clamped value equals the current one, so pressing a step button
            // there neither changes anything nor invokes the callback.
            var clipped = Constrain(Value + delta);
            if(!Equals(clipped, Value))
            {
                Value = clipped;
                TriggerValueChanged();
            }
        }

        protected virtual void TriggerValueChanged()
        {
            OnValueChanged?.Invoke(Value);
        }

        /// <summary>
        /// This only stores the value. Callers decide whether to refresh the label and slider and
        /// whether to invoke the callback.
        /// </summary>
        void SetValue(float v) => _value = Round(Constrain(v));
    }
}
