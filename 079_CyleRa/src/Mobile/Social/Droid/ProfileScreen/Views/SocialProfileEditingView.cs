/*
 * Editable form of the social profile view: text fields, two spinners and play-style options
 * report every user edit to ValueChangeHandler. Initialize runs the base setup, builds the
 * adapters and attaches them to the spinners, then makes the view editable. Programmatic changes
 * are filtered out through ShouldIgnoreTextChanges and ShouldIgnoreSpinnerChanges. The current
 * play style is read from ValueProvider so that one toggled option can be merged into it.
 */
using System;
using Android.Content;
using Android.Text;
using Android.Util;
using Android.Widget;
using Cylera.Social.Model;
using CyleRa.Mobile.AppStyle.Droid;
using CyleRa.Social.Droid;
using CyleRa.Social.ViewModels.ProfileScreen;
using CyleRa.Social.ViewModels.ProfileScreen.Util;
using Resource = CyleRa.Social.Droid.Resource;

namespace CyleRa.Mobile.Social.Droid.ProfileScreen.Views
{
    public class SocialProfileEditingView : SocialProfileView,
        PlayStyleOptionsPresenter.IValueChangeHandler
    {

        public SocialProfilePresenter.IValueProvider ValueProvider { get; set; }
        public SocialProfilePresenter.IValueChangeHandler ValueChangeHandler { get; set; }

        public TextView AboutMeCharCountLabel { get; protected set; }
        /// <summary>
        /// The value is read only when the input filter is built, so after changing it call
        /// UpdateAboutMeInputFilter.
        /// </summary>
        public int AboutMeCharCountMax { get; set; } = ResourceUtil.AboutMeFieldMaxCharCount;

        /// <summary>
        /// These layouts are used only when the adapters are first created, so changing them later
        /// does not affect existing adapters.
        /// </summary>
        protected int layoutSpinnerItem = Resource.Layout.layout_spinner_item;
        protected int layoutSpinnerDropDown = Resource.Layout.layout_spinner_dropdown;

        public SocialProfileEditingView(Context context) : base(context)
        {
        }

        public SocialProfileEditingView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public SocialProfileEditingView(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle)
        {
        }

        protected override void SetupView()
        {
            base.SetupView();

            // SetupSpinners dereferences both spinners, so they must be found before it runs.
            SkillLevelSpinner = FindViewById<Spinner>(Resource.Id.skillLevelSpinner);
            GolfFrequencySpinner = FindViewById<Spinner>(Resource.Id.golfFrequencySpinner);

            // Routes option toggles to OnPlayStyleOptionToggled.
            PlayStyleOptionsView.ValueChangedHandler = this;
        }

        protected override void Initialize()
        {
            base.Initialize();

            SetupSpinners();
            SetReadOnly(false);
        }

        protected override void SetupTextFields()
        {
            base.SetupTextFields();

            // Both fields share one handler; the Tag on each field tells which profile field
            // changed.
            AboutMeField.TextChanged += OnEditingChanged;
            AverageScoreField.TextChanged += OnEditingChanged;

            UpdateAboutMeInputFilter();
            UpdateAboutMeCharCountLabel();
        }

        protected virtual void SetupSpinners()
        {
            SetupSkillLevelSpinner();
            SetupGolfFrequencySpinner();

            SkillLevelSpinner.Prompt = CyleRa.Social.ViewModels.ProfileScreen.Util.Resource.SkillLevel;
            SkillLevelSpinner.ItemSelected += OnSpinnerItemChanged;
            // The handler is attached before the adapter is set, so the assignment runs inside
            // IgnoreSpinnerChanges, which OnSpinnerItemChanged checks through
            // ShouldIgnoreSpinnerChanges.
            IgnoreSpinnerChanges(SkillLevelSpinner, () =>
                                 SkillLevelSpinner.Adapter = SkillLevelAdapter);

            GolfFrequencySpinner.Prompt = CyleRa.Social.ViewModels.ProfileScreen.Util.Resource.GolfFrequency;
            GolfFrequencySpinner.ItemSelected += OnSpinnerItemChanged;
            IgnoreSpinnerChanges(GolfFrequencySpinner, () =>
                                 GolfFrequencySpinner.Adapter = GolfFrequencyAdapter);
        }

        protected virtual void OnEditingChanged(object sender, EventArgs e)
        {
            var editText = sender as EditText;
            // Any field routed here must carry a boxed int Tag matching a UserProfileField. The
            // cast runs even when changes are being ignored.
            var profileField = (UserProfileField)(int)editText.Tag;

            // Programmatic text updates change neither the label nor the model.
            if (ShouldIgnoreTextChanges) return;

            if (editText == AboutMeField)
                UpdateAboutMeCharCountLabel();

            // Surrounding whitespace is dropped before reporting, so "  par 72 " is reported as
            // "par 72".
            var newValue = editText.Text.Trim();
            ValueChangeHandler?.OnFieldChanged(profileField, newValue);
        }

        protected void OnSpinnerItemChanged(object sender, EventArgs e)
        {
            var spinner = sender as Spinner;
            if (ShouldIgnoreSpinnerChanges(spinner)) return;

            // The spinner position indexes the adapter's Data directly, so the two must stay in
            // the same order.
            var selectedPosition = spinner.SelectedItemPosition;

            if (spinner.Adapter == SkillLevelAdapter)
            {
                ValueChangeHandler?.OnSkillLevelChanged(SkillLevelAdapter.Data[selectedPosition]);
            }
            else if (spinner.Adapter == GolfFrequencyAdapter)
            {
                ValueChangeHandler?.OnGolfFrequencyChanged(GolfFrequencyAdapter.Data[selectedPosition]);
            }
        }

        public virtual void OnPlayStyleOptionToggled(PlayStyle.Option option, bool selected)
        {
            // Falls back to PlayStyle.New when there is no provider or it returns null. The single
            // option is then set or cleared on that object before it is reported.
            var newPlayStyle = ValueProvider?.PlayStyle ?? PlayStyle.New;
            if (selected)
                newPlayStyle.SetOption(option);
            else
                newPlayStyle.ClearOption(option);

            ValueChangeHandler?.OnPlayStyleChanged(newPlayStyle);
        }

        public virtual void UpdateAboutMeInputFilter()
        {
            // The Android length filter stops the text from growing past the limit. Setting the
            // filter array replaces any filters the field had before.
            var filterCharCount = new InputFilterLengthFilter(AboutMeCharCountMax);
            AboutMeField.SetFilters(new IInputFilter[] { filterCharCount });
        }

        /// <summary>
        /// Does nothing in this class. It is a virtual hook called from SetupTextFields and after
        /// each About Me edit.
        /// </summary>
        public virtual void UpdateAboutMeCharCountLabel()
        {
        }

        #region Skill level spinner

        public Spinner SkillLevelSpinner { get; protected set; }
        public SkillLevelSpinnerAdapter SkillLevelAdapter { get; protected set; }

        protected virtual void SetupSkillLevelSpinner()
        {
            // An adapter that already exists is kept, so one assigned earlier is not replaced.
            if (SkillLevelAdapter == null)
            {
                SkillLevelAdapter = new SkillLevelSpinnerAdapter(
                    Context, layoutSpinnerDropDown, layoutSpinnerItem);
            }
        }

        /// <summary>
        /// Shows each SkillLevel in Data as its localized string from ResourceUtil.
        /// </summary>
        public class SkillLevelSpinnerAdapter : SimpleTextAdapter<SkillLevel>
        {
            public SkillLevelSpinnerAdapter(Context context, int spinnerViewResId, int itemViewResId)
                : base(context, spinnerViewResId, itemViewResId)
            {
            }

            protected override string GetItemText(int position)
            {
                return ResourceUtil.GetSkillLevelString(Data[position]);
            }

        }
        #endregion

        #region Golf frequency spinner

        public Spinner GolfFrequencySpinner { get; protected set; }
        public GolfFrequencySpinnerAdapter GolfFrequencyAdapter { get; protected set; }

        protected virtual void SetupGolfFrequencySpinner()
        {
            // An adapter that already exists is kept.
            if (GolfFrequencyAdapter == null)
            {
                GolfFrequencyAdapter = new GolfFrequencySpinnerAdapter(
                    Context, layoutSpinnerDropDown, layoutSpinnerItem);
            }
        }

        /// <summary>
        /// Shows each GolfFrequency in Data as its localized string.
        /// </summary>
        public class GolfFrequencySpinnerAdapter : SimpleTextAdapter<GolfFrequency>
        {
            public GolfFrequencySpinnerAdapter(Context context, int spinnerViewResId, int itemViewResId)
                : base(context, spinnerViewResId, itemViewResId)
            {
            }

            protected override string GetItemText(int position)
            {
                return ResourceUtil.GetGolfFrequencyString(Data[position]);
            }
        }
        #endregion
    }
}
