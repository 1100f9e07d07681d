/*
 * Binds a float handicap to a MultiSlider, a text label and increase/decrease tap targets, all
 * found inside an already inflated view. Every stored value is clamped to [MinValue, MaxValue] and
 * passed through ResourceUtil.DecimateHandicapValue. The slider works on an integer scale of 0 to
 * 1000 that maps linearly onto that range. Setting Value from code refreshes the label and slider
 * without raising OnValueChanged. Slider drags, button taps and range changes that move the value
 * do raise it.
 */
using System;
using Android.Widget;
using Android.Views;
using IO.Taltenix.Widget;
using CyleRa.Mobile.AppStyle.Droid;
using DroidResource = CyleRa.Social.Droid.Resource;
using CyleRa.Social.ViewModels.ProfileScreen.Util;
using Resource = CyleRa.Social.ViewModels.ProfileScreen.Util.Resource;

namespace CyleRa.Mobile.Social.Droid.ProfileScreen.Views
{
	[Obsolete("Use `HandicapView` instead")]
	public class HandicapSliderView
	{
		private float _value = default;
		private float _minValue = default;
		private float _maxValue = 1f;
		private float _valueStepAmount = 0.1f;
		private const int SliderMin = 0;
		/// <summary>
		/// The slider's integer scale. For example, with a range of 0 to 36 and a value of 18, the
		/// progress is 0.5 and the thumb sits at 500.
		/// </summary>
		private const int SliderMax = 1000;
		private const int SliderRange = SliderMax - SliderMin;

		public Action<float> OnValueChanged;

		public float Value
		{
			get => _value;
			set
			{
				SetValue(value);
				UpdateTextUi();
				UpdateSliderUi();
			}
		}

		/// <summary>
		/// Decimates value
		/// </summary>
		public float MinValue
		{
			get => _minValue;
			set
			{
				// Clamping against _maxValue keeps min <= max. The current value is then
				// re-clamped into the new range.
				_minValue = Math.Min(Round(value), _maxValue);
				UpdateValueAfterRangeChange();
			}
		}

		/// <summary>
		/// Decimates value
		/// </summary>
		public float MaxValue
		{
			get => _maxValue;
			set
			{
				// Mirrors MinValue: the new max can never drop below the current min.
				_maxValue = Math.Max(Round(value), _minValue);
				UpdateValueAfterRangeChange();
			}
		}

		/// <summary>
		/// Decimates value
		/// </summary>
		public float ValueStepAmount
		{
			get => _valueStepAmount;
			set => _valueStepAmount = Round(value);
		}

		public TextView StaticLabel { get; set; }
		public TextView ValueLabel { get; set; }
		public MultiSlider ValueSlider { get; set; }
		public View IncreaseValueView { get; set; }
		public View DecreaseValueView { get; set; }
		public ImageView IncreaseValueImage { get; set; }
		public ImageView DecreaseValueImage { get; set; }

		public HandicapSliderView(View view)
		{
			StaticLabel = view.FindViewById<TextView>(DroidResource.Id.handicapStaticLabel);
			ValueLabel = view.FindViewById<TextView>(DroidResource.Id.handicapValueLabel);
			ValueSlider = view.FindViewById<MultiSlider>(DroidResource.Id.handicapSlider);
			IncreaseValueView = view.FindViewById<View>(DroidResource.Id.handicapIncreaseValueView);
			DecreaseValueView = view.FindViewById<View>(DroidResource.Id.handicapDecreaseValueView);
			IncreaseValueImage = view.FindViewById<ImageView>(DroidResource.Id.handicapIncreaseValueImage);
			DecreaseValueImage = view.FindViewById<ImageView>(DroidResource.Id.handicapDecreaseValueImage);
			StaticLabel.Text = Resource.GolfHandicap;
			var tintColor = DroidResource.Color.golf_new_blue;
			IncreaseValueImage.TintDrawable(tintColor);
			DecreaseValueImage.TintDrawable(tintColor);

			ValueSlider.SetMin(SliderMin);
			ValueSlider.SetMax(SliderMax);
			// Drags reach OnSliderValueChanged. Both tap targets share OnUserAction, which tells
			// them apart by the sender.
			ValueSlider.ValueChanged += OnSliderValueChanged;
			IncreaseValueView.Click += OnUserAction;
			DecreaseValueView.Click += OnUserAction;
		}

		protected void UpdateTextUi()
		{
			// Negative values are shown with a leading "+" and their absolute value. For example,
			// -2.5 displays as "+2.5" and 3 displays as "3.0".
			if (Value >= 0)
			{
				ValueLabel.Text = string.Format("{0:0.0}", Value);
				return;
			}
			ValueLabel.Text = string.Format("+{0:0.0}", Math.Abs(Value));
		}

		protected void UpdateSliderUi()
		{
			// The handler is detached while the thumb is written, so a programmatic update cannot
			// feed back into OnSliderValueChanged and raise the event again.
			ValueSlider.ValueChanged -= OnSliderValueChanged;
			var progress = Math.Abs((Value - MinValue) / ValueRange);
			// The cast truncates, so a progress of 0.4999 places the thumb at 499.
			SliderValue = (int)(progress * SliderRange);
			ValueSlider.ValueChanged += OnSliderValueChanged;
		}

		protected void UpdateValueAfterRangeChange()
		{
			var newValue = Constrain(Value);
			// The event fires only when the narrower range actually moved the value. The slider is
			// always redrawn because the same value maps to a new thumb position.
			if (!Equals(newValue, Value))
			{
				SetValue(newValue);
				TriggerValueChanged();
				UpdateTextUi();
			}
			UpdateSliderUi();
		}

		protected int SliderValue
		{
			get => ValueSlider.GetThumb(0).Value;
			set => ValueSlider.GetThumb(0).SetValue(value);
		}

		protected virtual void OnSliderValueChanged(object sender, EventArgs args)
		{
			// Inverse of UpdateSliderUi. For example, thumb 250 with a range of 0 to 40 gives 0.25
			// * 40 + 0 = 10, which is then clamped and rounded.
			SetValue((SliderProgress * ValueRange) + MinValue);
			TriggerValueChanged();
			UpdateTextUi();
		}
		
		protected virtual void OnUserAction(object sender, EventArgs args)
		{
			if (sender == IncreaseValueView)
			{
				DeltaValue(ValueStepAmount);
				return;
			}
			if (sender == DecreaseValueView)
			{
				DeltaValue(-ValueStepAmount);
				return;
			}
		}

		protected virtual void DeltaValue(float delta)
		{
			// The sum is clamped before the comparison, so a tap at either bound changes nothing
			// and raises no event.
			var newValue = Constrain(Value + delta);
			if (!Equals(newValue, Value))
			{
				// The Value setter refreshes the label and slider before listeners hear of the
				// change.
				Value = newValue;
				TriggerValueChanged();
			}
		}

		protected virtual void TriggerValueChanged()
		{
			OnValueChanged?.Invoke(Value);
		}

		private void SetValue(float v)
			=> _value = Round(Constrain(v));

		private float ValueRange => MaxValue - MinValue;
		private float SliderProgress => SliderValue / (float)SliderRange;
		/// <summary>
		/// Compares against float.Epsilon, so this is equality in practice.
		/// </summary>
		private bool Equals(float a, float b) => Math.Abs(a - b) < float.Epsilon;
		/// <summary>
		/// Reads the fields directly, so the bounds it uses are exactly the rounded values stored
		/// by MinValue and MaxValue.
		/// </summary>
		private float Constrain(float v) => Math.Min(_maxValue, Math.Max(_minValue, v));
		private float Round(float v) => ResourceUtil.DecimateHandicapValue(v);
	}
}
