/*
 * Wraps a slider layout with a title, a value label, step buttons and Clear, Cancel and Set
 * actions, keeping a nullable integer Value in step with the slider thumb. Setting Value refreshes
 * the label and moves the thumb; moving the thumb writes back to Value. Set and Clear raise
 * OnSetValueEvent and Cancel raises OnCancelEvent, and the owner subscribes to both.
 */
using System;
using Android.Views;
using Android.Widget;
using CyleRa.CoursePlay.Service;
using CyleRa.CoursePlay.Droid.Util;
using Cylera.Mobile.Services.Common.EventArguments;
using IO.Taltenix.Widget;

namespace CyleRa.CoursePlay.Droid
{
	public class SliderActionView
	{
		private int? _value;


		public Func<int?, string> ValueText;


        public int? Value
		{
			get { return _value; }
            set
            {
                _value = value;
                // Without a formatter the number's own ToString is used for the label.
                ValueView.Text = ValueText == null ? _value.ToString() : ValueText(_value);
                // A null value leaves the thumb where it is, since UpdateSliderUi moves it only
                // for a value.
                UpdateSliderUi();
            }
        }


        /// <summary>
        /// Each bound change applies the current value to the thumb again.
        /// </summary>
        public int MinValue  { set { Slider.SetMin(value); UpdateSliderUi(); } }
		public int MaxValue  { set { Slider.SetMax(value); UpdateSliderUi(); } }


		//manage data ui

		public static string WholeNumberValue(int? d)
		{
			// Can serve as a ValueText formatter that prints the plain integer.
			return d.HasValue ? d.Value.ToString() : "";
		}


        public void SetValues(string title, Func<int?, string> valueText, int? value, int min = 0, int max = 100)
        {
            TitleView.Text = title;
            ValueText = valueText;
			// The range is set before the value so that the thumb is placed within the new bounds.
			MinValue = min;
            MaxValue = max;
			Value = value;
        }


        //outgoing events


		public EventHandler<IntEventArgs> OnSetValueEvent;
		public EventHandler OnCancelEvent;


	    //ui

		readonly TextView TitleView, ValueView;
		readonly View IncreaseValueView, DecreaseValueView;
		readonly MultiSlider Slider;
		public readonly TextView ClearButton;
		readonly TextView CancelButton, SaveButton;
        private ImageView increaseImage;
        private ImageView decreaseImage;


        public SliderActionView(View view)
        {
			TitleView = view.FindViewById<TextView>(Resource.Id.title_view);
			ValueView = view.FindViewById<TextView>(Resource.Id.value_view);
			IncreaseValueView = view.FindViewById(Resource.Id.increase_value);
			DecreaseValueView = view.FindViewById(Resource.Id.decrease_value);
            increaseImage = view.FindViewById<ImageView>(Resource.Id.increase_value_image);
            decreaseImage = view.FindViewById<ImageView>(Resource.Id.decrease_value_image);
            Slider = view.FindViewById<MultiSlider>(Resource.Id.slider);
			ClearButton = view.FindViewById<TextView>(Resource.Id.start_action);
			CancelButton = view.FindViewById<TextView>(Resource.Id.middle_action);
			SaveButton = view.FindViewById<TextView>(Resource.Id.end_action);

            ClearButton.Text = EditGolferResource.ClearAction;
            CancelButton.Text = EditGolferResource.CancelAction;
            SaveButton.Text = EditGolferResource.SetAction;

            SetStyles();

            Slider.ValueChanged += OnSliderValueChange;
			UpdateSliderUi();

			IncreaseValueView.Click += OnUserAction;
            DecreaseValueView.Click += OnUserAction;
            ClearButton.Click += OnUserAction;
            CancelButton.Click += OnUserAction;
            SaveButton.Click += OnUserAction;
        }


        private void SetStyles()
        {
            increaseImage.SetLinkStyleImageView();
            decreaseImage.SetLinkStyleImageView();
            ClearButton.SetPrimaryStyleWithoutBackground();
            CancelButton.SetPrimaryStyleWithoutBackground();
            SaveButton.SetPrimaryStyleWithoutBackground();
            Slider.SetPrimaryStyle(false);
        }


		//ui logic


		protected int SliderValue 
		{
			// Only the first thumb is read and written.
			get { return Slider.GetThumb(0).Value; }
			set { Slider.GetThumb(0).SetValue(value); }
		}


		protected void UpdateSliderUi()
		{
			if (Value.HasValue)
				SliderValue = Value.Value;
		}


		protected virtual void OnSliderValueChange(object sender, EventArgs args)
		{
			// Detached while Value is written, because the setter moves the thumb again, which
			// could raise ValueChanged and re-enter this method.
			Slider.ValueChanged -= OnSliderValueChange;
			
			Value = SliderValue;

			Slider.ValueChanged += OnSliderValueChange;
		}


		protected virtual void DeltaValue(int delta)
		{
			// Moves the thumb first and then reads it back, so Value takes whatever the slider
			// holds after the step; for example, Value 120 with Increase gives 121.
			var val = SliderValue + delta;
            SliderValue = val;
			Value = SliderValue;
		}


		protected virtual void OnUserAction(object sender, EventArgs args)
		{
			// Clear reports null, which TriggerSetValue sends as int.MinValue, and Save reports
			// the current Value.
			if (sender == ClearButton)
			{
				TriggerSetValue(null);
			}
			else if (sender == SaveButton)
			{
				TriggerSetValue(Value);
			}
			else if (sender == CancelButton)
                OnCancelEvent?.Invoke(null, null);
            else
            {
                // A sender other than the two step views leaves delta null, and nothing happens.
                int? delta = null;

                if (sender == IncreaseValueView)
                    delta = 1;
                else if (sender == DecreaseValueView)
                    delta = -1;

                if (delta.HasValue)
                    DeltaValue(delta.Value);
            }
		}


		protected void TriggerSetValue(int? value)
		{
			// Null is sent as int.MinValue, and SetHandicapFragment reads any negative value as no
			// handicap.
			OnSetValueEvent?.Invoke(null, new IntEventArgs(value ?? int.MinValue));
		}
	}
}
