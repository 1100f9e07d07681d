/*
 * Defines the view holders for the competition detail form rows. Each holder exposes its widgets
 * as properties that look up the view by id on every access, and exposes Action properties that
 * the adapter assigns on each bind. Widget events are subscribed once in the constructor and
 * forwarded through whichever actions are set at the time. The edit field forwards raw text and
 * focus, the handicap row maps seek bar steps to percentages, and the entry fee row forwards
 * parsed numbers and shows or hides its fee container.
 */
using System;
using Android.OS;
using Android.Runtime;
using Android.Text;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.Widget;
using AndroidX.ConstraintLayout.Widget;
using AndroidX.RecyclerView.Widget;
using CyleRa.Compete.Droid.Common.ViewHolders;
using CyleRa.Compete.Droid.Util;
using SwitchCompat = AndroidX.AppCompat.Widget.SwitchCompat;
using View = Android.Views.View;
using ViewGroup = Android.Views.ViewGroup;

namespace CyleRa.Compete.Droid.Features.Competitions.Create
{
	public class CompDetailEditFieldViewHolder : RecyclerView.ViewHolder
	{
		/// <summary>
		/// FindViewById runs on every get; nothing is cached.
		/// </summary>
		public TextView TitleLabel => ItemView.FindViewById<TextView>(Resource.Id.textViewTitle);
		public EditText EditText => ItemView.FindViewById<EditText>(Resource.Id.editTextField);
		public Action<string> UpdateDataText { get; set; }
		public Action ResetDateTimeItemAction { get; set; }
		public Action Click { get; set; }
		public CompDetailEditFieldViewHolder(View itemView) : base(itemView)
		{
			// Subscribed once for the holder's lifetime, so after recycling only the Action
			// properties change what these handlers do.
			EditText.TextChanged += EditTextTextChanged;
			EditText.FocusChange += EditTextFocusChange;
			ItemView.Click += ItemViewClick;
		}

		void ItemViewClick(object sender,EventArgs e)
		{
			Click?.Invoke();
		}

		void EditTextFocusChange(object sender, View.FocusChangeEventArgs e)
		{
			// Fires only on gaining focus, not on losing it.
			if(e.HasFocus)
				ResetDateTimeItemAction?.Invoke();
		}

		void EditTextTextChanged(object sender, TextChangedEventArgs e)
		{
			// Also fires when the adapter sets Text during bind, sending that text to whichever
			// UpdateDataText is set at that moment.
			UpdateDataText?.Invoke(e.Text.ToString());
		}
	}

    public class CompDetailHandicapViewHolder : RecyclerView.ViewHolder, SeekBar.IOnSeekBarChangeListener
    {
        public TextView HandicapTitleLabel => ItemView.FindViewById<TextView>(Resource.Id.handicapTitleLabel);
        public SwitchCompat HandicapSwitch => ItemView.FindViewById<SwitchCompat>(Resource.Id.handicapSwitch);
        public SeekBar HandicapSeekBar => ItemView.FindViewById<SeekBar>(Resource.Id.handicapSeekBar);
        public TextView HandicapValueLabel => ItemView.FindViewById<TextView>(Resource.Id.handicapPercentLabel);
		public Action<bool> ChangeHandicapStatusAction { get; internal set; }
		public Action<int> UpdateHandicapValueAction { get; internal set; }
		public Action Click { get; set; }
		public ConstraintLayout HandicapContainer => ItemView.FindViewById<ConstraintLayout>(Resource.Id.handicapContainer);
		public CompDetailHandicapViewHolder(View itemView) : base(itemView)
        {
			// The initial visibility comes from the switch state as inflated.
			HandicapContainer.Visibility = HandicapSwitch.Checked ? ViewStates.Visible : ViewStates.Gone;
			HandicapSwitch.CheckedChange += HandicapSwitchCheckedChange;
			HandicapSeekBar.SetOnSeekBarChangeListener(this);
			// The seek bar runs from 1 to 10 steps, and each step is 10%, so the range is 10% to
			// 100%.
			HandicapSeekBar.Max = 10;
			HandicapSeekBar.Min = 1;
            ColorUtil.SetTintColor(HandicapSwitch, ItemView.Context, HandicapSwitch.Checked);
			itemView.Click += ItemViewClick;
		}

		void ItemViewClick(object sender, EventArgs e)
		{
			Click?.Invoke();
		}

		void HandicapSwitchCheckedChange(object sender, CompoundButton.CheckedChangeEventArgs e)
		{
			HandicapContainer.Visibility = HandicapSwitch.Checked ? ViewStates.Visible : ViewStates.Gone;
			// Checking sets progress 10, so the label reads "100%" and OnProgressChanged reports
			// 100. The status action runs after the value is reset.
			HandicapSeekBar.Progress = HandicapSwitch.Checked ? 10 : 0;
			HandicapValueLabel.Text = $"{HandicapSeekBar.Progress * 10}%";
			ChangeHandicapStatusAction?.Invoke(HandicapSwitch.Checked);
            ColorUtil.SetTintColor(HandicapSwitch, ItemView.Context, e.IsChecked);
		}

		public void OnProgressChanged(SeekBar seekBar, int progress, bool fromUser)
		{
			// Progress 7 shows "70%" and reports 70.
			HandicapValueLabel.Text = $"{progress * 10}%";
			UpdateHandicapValueAction?.Invoke(progress * 10);
		}

		public void OnStartTrackingTouch(SeekBar seekBar)
		{
		}

		public void OnStopTrackingTouch(SeekBar seekBar)
		{
		}
	}

	public class CompDetailEntryFeeViewHolder : RecyclerView.ViewHolder
	{
		public TextView EntryFeeTitleLabel => ItemView.FindViewById<TextView>(Resource.Id.entryFeeTitleLabel);
		public SwitchCompat EntryFeeSwitch => ItemView.FindViewById<SwitchCompat>(Resource.Id.entryFeeSwitch);
		public LinearLayout EntryFeeContainer => ItemView.FindViewById<LinearLayout>(Resource.Id.entryFeeContainer);
		public EditText EntryFeeValue => ItemView.FindViewById<EditText>(Resource.Id.entryFeeValue);
		public Action<bool> ChangeEntryFeeStatusAction { get; internal set; }
		public Action<int> UpdateDataText { get; set; }
		public Action CLick { get; set; }
		/// <summary>
		/// Reads and writes the currency label's text.
		/// </summary>
		public string CurrencySymbol { get => EntryFeeCurrencyLabel.Text; set => EntryFeeCurrencyLabel.Text = value; }
		public TextView EntryFeeCurrencyLabel => ItemView.FindViewById<TextView>(Resource.Id.entryFeeCurrencyLabel);
		public CompDetailEntryFeeViewHolder(View itemView) : base(itemView)
		{
			EntryFeeContainer.Visibility = EntryFeeSwitch.Checked ? ViewStates.Visible : ViewStates.Gone;
			EntryFeeSwitch.CheckedChange += EntryFeeSwitchCheckedChange;
            ColorUtil.SetTintColor(EntryFeeSwitch, ItemView.Context, EntryFeeSwitch.Checked);

            EntryFeeValue.TextChanged += EditTextTextChanged;
			EntryFeeValue.ImeOptions = Android.Views.InputMethods.ImeAction.Done;
			EntryFeeValue.InputType = Android.Text.InputTypes.ClassNumber;
			ItemView.Click += ItemViewClick;
		}

		void ItemViewClick(object sender,EventArgs e)
		{
			CLick?.Invoke();
		}

		void EditTextTextChanged(object sender, TextChangedEventArgs e)
		{
			// Only text that parses is forwarded; clearing the field sends nothing, so the
			// receiver keeps its last number.
			if (int.TryParse(e.Text.ToString(), out var number))
				UpdateDataText?.Invoke(number);
		}

		void EntryFeeSwitchCheckedChange(object sender, CompoundButton.CheckedChangeEventArgs e)
		{
			EntryFeeContainer.Visibility = e.IsChecked ? ViewStates.Visible : ViewStates.Gone;
			// The status callback runs before the text is cleared. Clearing to empty then fires
			// TextChanged, which does not parse, so no number is forwarded.
			ChangeEntryFeeStatusAction?.Invoke(EntryFeeSwitch.Checked);
            ColorUtil.SetTintColor(EntryFeeSwitch, ItemView.Context, e.IsChecked);
            if (e.IsChecked == false)
				EntryFeeValue.Text = string.Empty;
		}
	}
}
