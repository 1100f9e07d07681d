/*
 * Turns the customer profile view into an editable form and forwards each user edit to
 * ValueChangeHandler, while reading current values such as gender and birth date from
 * ValueProvider. Text fields report trimmed text on every change, the birth date comes from a date
 * picker dialog, and the gender, country and state spinners report the selected model object, or
 * null for the empty row. The nested SpinnerAdapter classes keep adapter rows and model indexes
 * apart by inserting an optional empty row at position 0. SetupView must have found the three
 * spinners before Initialize runs SetupSpinners, and SetEditingMode hides or shows the address and
 * contact fields and then rebuilds the focus chain to match.
 */
using System;
using System.Linq;

using Android.Content;
using Android.Util;
using Android.Views;
using Android.Widget;
using Android.App;
using Android.Text;

using CyleRa.Social.Droid.ProfileScreen.Views.PersonalProfile.CustomerProfile;

using CyleRa.Social.ViewModels.ProfileScreen;
using CyleRa.Social.ViewModels.ProfileScreen.Util;
using CyleRa.Mobile.Models.Enumerations;
using CyleRa.Mobile.GeoData.Model;
using CyleRa.Mobile.Validation.Data;
using CyleRa.Mobile.Validation.Data.Validators;
using CyleRa.Mobile.AppStyle.Droid;
using CyleRa.Mobile.Social.Droid.ProfileScreen.Util;
using Resource = CyleRa.Social.ViewModels.ProfileScreen.Util.Resource;

namespace CyleRa.Mobile.Social.Droid.ProfileScreen.Views
{
    public class CustomerProfileEditingView : CustomerProfileView
    {
        public CustomerProfilePresenter.IValueProvider ValueProvider { get; set; }
        public CustomerProfilePresenter.IValueChangeHandler ValueChangeHandler { get; set; }
        public HandicapView HandicapView { get; protected set; }
        public LinearLayout HandicapContainerView { get; protected set; }
        public HandicapSliderView HandicapSliderView { get; protected set; }
        /// <summary>
        /// Read by SetTextFieldFocusIds to pick where focus goes after the gender spinner; only
        /// SetEditingMode changes it after construction.
        /// </summary>
        protected CustomerProfileEditingMode editingMode = CustomerProfileEditingMode.PreProfileRefactorStyle;
        /// <summary>
        /// Passed to each adapter as itemViewResId; the dropdown layout below is passed as
        /// spinnerViewResId.
        /// </summary>
        protected int layoutSpinnerItem = CyleRa.Social.Droid.Resource.Layout.layout_spinner_item;
        protected int layoutSpinnerDropDown = CyleRa.Social.Droid.Resource.Layout.layout_spinner_dropdown;

        public CustomerProfileEditingView(Context context) : base(context)
        {
        }

        public CustomerProfileEditingView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public CustomerProfileEditingView(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle)
        {
        }

        protected override void SetupView()
        {
            base.SetupView();
            // These three spinners are dereferenced by SetupSpinners, SetTextFieldFocusIds and
            // SetEditingMode, so they have to be assigned here before those methods run.
            GenderSpinner = FindViewById<Spinner>(CyleRa.Social.Droid.Resource.Id.genderSpinner);
            CountrySpinner = FindViewById<Spinner>(CyleRa.Social.Droid.Resource.Id.countrySpinner);
            StateSpinner = FindViewById<Spinner>(CyleRa.Social.Droid.Resource.Id.stateProvinceSpinner);
        }

        protected override void Initialize()
        {
            base.Initialize();
            SetupSpinners();
            SetupHandicapView();
            // We are in the /edit screen.
            SetReadOnly(false);
        }

        /// <summary>
        /// Every editable text field shares OnEditingChanged, which tells the fields apart by their
        /// Tag, so each field's Tag has to hold the int value of its UserProfileField.
        /// </summary>
        protected override void SetupTextFields()
        {
            base.SetupTextFields();

            // Birth date should be editable in both
            DateOfBirthField.Enabled = true;
            EditTextStyle.SetBlueStyle(DateOfBirthField, true);

            FirstNameField.TextChanged += OnEditingChanged;
            LastNameField.TextChanged += OnEditingChanged;
            
            EmailAddressField.TextChanged += OnEditingChanged;
            PhoneNumberField.TextChanged += OnEditingChanged;
            // The birth date is not typed: a click opens the picker, and the picked date reaches
            // the handler through OnDateOfBirthChanged instead of OnEditingChanged.
            DateOfBirthField.Click += OnDateOfBirthFieldClick;
            UsernameField.TextChanged += OnEditingChanged;
            AddressLine1Field.TextChanged += OnEditingChanged;
            CityField.TextChanged += OnEditingChanged;
            PostalCodeField.TextChanged += OnEditingChanged;

            UpdateUsernameInputFilter();
        }

        /// <summary>
        /// Each adapter is assigned inside IgnoreSpinnerChanges, and OnSpinnerItemChanged returns
        /// early while ShouldIgnoreSpinnerChanges is true for that spinner.
        /// </summary>
        protected virtual void SetupSpinners()
        {
            SetupGenderSpinner();
            SetupCountrySpinner();
            SetupStateSpinner();

            GenderSpinner.Prompt = Resource.Gender;
            GenderSpinner.ItemSelected += OnSpinnerItemChanged;
            IgnoreSpinnerChanges(GenderSpinner, () => GenderSpinner.Adapter = GenderAdapter);

            CountrySpinner.Prompt = Resource.Country;
            CountrySpinner.ItemSelected += OnSpinnerItemChanged;
            IgnoreSpinnerChanges(CountrySpinner, () => CountrySpinner.Adapter = CountryAdapter);

            StateSpinner.Prompt = Resource.StateOrProvince;
            StateSpinner.ItemSelected += OnSpinnerItemChanged;
            IgnoreSpinnerChanges(StateSpinner, () => StateSpinner.Adapter = StateAdapter);
        }

        protected virtual void SetupHandicapView()
        {
            HandicapContainerView = FindViewById<LinearLayout>(CyleRa.Social.Droid.Resource.Id.handicapContainerView);

            HandicapView = new HandicapView(this);
            // The handicap value goes straight to ValueChangeHandler; if no handler is set, the
            // change is dropped.
            HandicapView.OnValueChangedAction = value =>
            {
                ValueChangeHandler?.OnGolfHandicapChanged(value);
            };
            // The handicap view asks for the gender through this delegate instead of keeping a
            // copy, so it always reads the ValueProvider's current gender.
            HandicapView.GetSelectedGenderFunc = HandicapGenderProvider;
            
            // Populate complete state
            HandicapView.GenderUpdated();
        }
        
        /// <summary>
        /// Sets the slider's range for the provider's gender; the slider pulls its value back inside.
        /// </summary>
        protected virtual void SetHandicapSliderRange()
        {
            // The range depends on gender, so this is rerun after the gender changes.
            var (min, max) = ResourceUtil.GetHandicapRange(HandicapGenderProvider());
            HandicapSliderView.MinValue = min;
            HandicapSliderView.MaxValue = max;
        }

        public virtual Gender HandicapGenderProvider()
        {
            // Falls back to default(Gender), the enum's zero value, when there is no ValueProvider
            // or it has no gender yet.
            return ValueProvider?.Gender ?? default;
        }

        public virtual void SetEditingMode(CustomerProfileEditingMode editingMode)
        {
            // PostProfileRefactorStyle hides the eight contact and address views. Any other mode,
            // including PreProfileRefactorStyle, takes the check below and shows them again, so
            // switching back and forth restores the layout.
            switch (editingMode)
            {
                case CustomerProfileEditingMode.PreProfileRefactorStyle:
                    break;
                case CustomerProfileEditingMode.PostProfileRefactorStyle:
                    PhoneNumberFieldLayout.Visibility = ViewStates.Gone;
                    DateOfBirthFieldLayout.Visibility = ViewStates.Gone;
                    UsernameFieldLayout.Visibility = ViewStates.Gone;
                    AddressLine1FieldLayout.Visibility = ViewStates.Gone;
                    CountrySpinner.Visibility = ViewStates.Gone;
                    StateSpinner.Visibility = ViewStates.Gone;
                    CityFieldLayout.Visibility = ViewStates.Gone;
                    PostalCodeFieldLayout.Visibility = ViewStates.Gone;
                    break;
            }
            
            if (editingMode != CustomerProfileEditingMode.PostProfileRefactorStyle)
            {
                PhoneNumberFieldLayout.Visibility = ViewStates.Visible;
                DateOfBirthFieldLayout.Visibility = ViewStates.Visible;
                UsernameFieldLayout.Visibility = ViewStates.Visible;
                AddressLine1FieldLayout.Visibility = ViewStates.Visible;
                CountrySpinner.Visibility = ViewStates.Visible;
                StateSpinner.Visibility = ViewStates.Visible;
                CityFieldLayout.Visibility = ViewStates.Visible;
                PostalCodeFieldLayout.Visibility = ViewStates.Visible;
            }

            // Stored before SetTextFieldFocusIds, which reads the field to decide where focus goes
            // after the gender spinner.
            this.editingMode = editingMode;
            SetTextFieldFocusIds();
        }

        public virtual void UpdateUsernameInputFilter()
        {
            // SetFilters replaces the field's whole filter list, so after this call the maximum
            // length is the only filter.
            var lengthFilter = new InputFilterLengthFilter(UsernameValidator.UsernameMaxLength);
            UsernameField.SetFilters(new IInputFilter[] { lengthFilter });
        }

        // SetFocusId does not seem to work but this does. Could set these previously when views were expected to RE-appear
        protected virtual void SetTextFieldFocusIds()
        {
            // Builds one loop from FirstName down to PostalCode and back to FirstName. Only the
            // gender spinner's next target depends on the mode.
            FirstNameField.NextFocusDownId = LastNameField.Id;
            LastNameField.NextFocusDownId = GenderSpinner.Id;
            PhoneNumberField.NextFocusDownId = DateOfBirthField.Id;
            DateOfBirthField.NextFocusDownId = UsernameField.Id;
            UsernameField.NextFocusDownId = AddressLine1Field.Id;
            AddressLine1Field.NextFocusDownId = CountrySpinner.Id;
            CountrySpinner.NextFocusDownId = StateSpinner.Id;
            StateSpinner.NextFocusDownId = CityField.Id;
            CityField.NextFocusDownId = PostalCodeField.Id;
            PostalCodeField.NextFocusDownId = FirstNameField.Id;

            switch (editingMode)
            {
                default:
                    GenderSpinner.NextFocusDownId = PhoneNumberField.Id;
                    break;
                
                case CustomerProfileEditingMode.PostProfileRefactorStyle:
                    // In PostProfileRefactorStyle the fields after gender are hidden, so focus
                    // wraps straight back to the first name.
                    GenderSpinner.NextFocusDownId = FirstNameField.Id;
                    break;
            }
        }
        
        protected virtual void OnEditingChanged(object sender, EventArgs e)
        {
            // The sender must be an EditText whose Tag holds an int, because the cast on the next
            // line is not guarded.
            var textField = sender as EditText;
            var userProfileField = (UserProfileField)(int)textField.Tag;
            
            if (ShouldIgnoreTextChanges) {
                return;
            }
            
            // Leading and trailing spaces are trimmed before the value reaches the handler, so "
            // Ann " is reported as "Ann".
            var value = textField.Text?.Trim();
            ValueChangeHandler?.OnFieldChanged(userProfileField, value);
        }

        protected void OnDateOfBirthChanged(object sender, DatePickerDialog.DateSetEventArgs e)
        {
            ValueChangeHandler?.OnDateOfBirthChanged(e.Date);
        }

        /// <summary>
        /// Selections made while ShouldIgnoreSpinnerChanges is true for the spinner are not
        /// forwarded.
        /// </summary>
        protected void OnSpinnerItemChanged(object sender, EventArgs e)
        {            
            var spinner = sender as Spinner;

            if (ShouldIgnoreSpinnerChanges(spinner)) {
                return;
            }
            
            // SelectedItemPosition counts adapter rows, including any empty row, so each branch
            // maps it to a Data index before indexing.
            var itemIndex = spinner.SelectedItemPosition;
            
            
            // The branch is chosen by comparing adapter references, so a spinner whose adapter is
            // none of the three reports nothing.
            if (spinner.Adapter == GenderAdapter)
            {
                itemIndex = GenderAdapter.GetItemPosition(itemIndex);
                ValueChangeHandler?.OnGenderChanged(GenderAdapter.Data[itemIndex]);
            }
            
            else if (spinner.Adapter == CountryAdapter)
            {
                // Row 0 is the empty row and reports null. For example, with the empty row shown,
                // row 3 maps through GetItemPosition to Data[2].
                if (CountryAdapter.ShowsEmptySelection && itemIndex == 0)
                {
                    ValueChangeHandler?.OnCountryChanged(null);
                }
                else
                {
                    itemIndex = CountryAdapter.GetItemPosition(itemIndex);
                    ValueChangeHandler?.OnCountryChanged(CountryAdapter.Data[itemIndex]);
                }
            }
            
            else if (spinner.Adapter == StateAdapter)
            {
                if (StateAdapter.ShowsEmptySelection && itemIndex == 0)
                {
                    ValueChangeHandler?.OnStateProvinceChanged(null);
                }
                else
                {
                    itemIndex = StateAdapter.GetItemPosition(itemIndex);
                    ValueChangeHandler?.OnStateProvinceChanged(StateAdapter.Data[itemIndex]);
                }
            }
        }

        protected virtual void OnDateOfBirthFieldClick(object sender, EventArgs e)
        {
            ShowDatePickerDialog();
        }
        
        protected virtual void ShowDatePickerDialog()
        {
            var timestamp = new Func<DateTime, long>((date) =>
            {
                // Converts a DateTime into milliseconds since 1970-01-01, the unit
                // DatePicker.MinDate and MaxDate take. For example, 1970-01-02 gives 86,400,000.
                var origin = new DateTime(1970, 1, 1);
                return (long)(date - origin).TotalMilliseconds;
            });

            var activity = GetActivity();
            // Opens on the stored birth date, or on the view model's default date if there is
            // none.
            var defaultDate = ValueProvider?.DateOfBirth ?? CustomerProfileEditViewModel.DateOfBirthDefault;
            // Android's DatePickerDialog counts months from 0, hence Month - 1.
            var dialog = new DatePickerDialog(activity, OnDateOfBirthChanged, defaultDate.Year, defaultDate.Month - 1, defaultDate.Day);
            // The earliest pickable date comes from the maximum-age date and the latest from the
            // minimum-age date, since an older age means an earlier birth date.
            dialog.DatePicker.MinDate = timestamp(CustomerProfileEditViewModel.DateOfBirthMaximumAge);
            dialog.DatePicker.MaxDate = timestamp(CustomerProfileEditViewModel.DateOfBirthMinimumAge);
            dialog.Show();
        }
        
        public Spinner GenderSpinner { get; protected set; }
        public GenderSpinnerAdapter GenderAdapter { get; protected set; }
        
        protected virtual void SetupGenderSpinner()
        {
            // The adapter is created only once. A later call keeps the existing adapter, its data
            // and its titles.
            if (GenderAdapter is null)
            {
                GenderAdapter = new GenderSpinnerAdapter(Context, layoutSpinnerDropDown, layoutSpinnerItem);
                GenderAdapter.EmptySelectionTitle = Resource.GenderPickerEmptyValue;
            }
        }
        
        public Spinner CountrySpinner { get; protected set; }
        public CountrySpinnerAdapter CountryAdapter { get; protected set; }
        
        protected virtual void SetupCountrySpinner()
        {
            if (CountryAdapter is null)
            {
                CountryAdapter = new CountrySpinnerAdapter(Context, layoutSpinnerDropDown, layoutSpinnerItem);
                // Country and state get a leading empty row, so the user can choose no country or
                // no state. The gender adapter keeps the default false and has no empty row.
                CountryAdapter.ShowsEmptySelection = true;
                CountryAdapter.EmptySelectionTitle = Resource.CountryPickerEmptyValue;
            }
        }
        
        public Spinner StateSpinner { get; protected set; }
        public StateSpinnerAdapter StateAdapter { get; protected set; }
        
        protected virtual void SetupStateSpinner()
        {
            if (StateAdapter is null)
            {
                StateAdapter = new StateSpinnerAdapter(Context, layoutSpinnerDropDown, layoutSpinnerItem);
                StateAdapter.ShowsEmptySelection = true;
                StateAdapter.EmptySelectionTitle = Resource.StatePickerEmptyValue;
            }
        }

        #region SpinnerAdapter Subclasses

        /// <summary>
        /// Maps spinner rows to Data indexes around an optional leading empty row. The row count is
        /// ItemCount + ItemPositionOffset, where the offset is 1 only when there is data and
        /// ShowsEmptySelection is true.
        /// </summary>
        public abstract class SpinnerAdapter<T> : SimpleTextAdapter<T>
        {
            public bool ShowsEmptySelection { get; set; } = false;
            public const string DefaultItemTitle = "[Item]";
            public const string DefaultEmptySelectionTitle = "[No Selection]";

            public SpinnerAdapter(Context context, int spinnerViewResId, int itemViewResId, System.Collections.Generic.IList<T> data = null)
                : base(context, spinnerViewResId, itemViewResId, data)
            {
            }

            public string EmptySelectionTitle { get; set; }

            /// <summary>
            /// Takes a Data index and selects the matching row. For example, with 3 items and the
            /// empty row, index 1 selects row 2.
            /// </summary>
            public virtual void SelectItemAtIndex(Spinner spinner, int itemIndex, bool animated = false)
            {
                itemIndex = GetAdjustedAdapterPosition(itemIndex);
                spinner.SetSelection(itemIndex, animated);
            }

            public virtual int ItemCount => Data?.Count ?? 0;
            /// <summary>
            /// With no data the offset stays 0, so an empty list shows no empty row and Count is 0.
            /// </summary>
            protected virtual int ItemPositionOffset => (ItemCount > 0 && ShowsEmptySelection) ? 1 : 0;
            protected virtual bool IsEmptySelectionPosition(int position) => (ItemPositionOffset == 1 && position == 0);
            /// <summary>
            /// Turns an adapter row into a Data index: with offset 1, row 2 gives index 1, and row
            /// 0 is clamped to 0 instead of going negative.
            /// </summary>
            public virtual int GetItemPosition(int position) => Math.Max(0, position - ItemPositionOffset);
            /// <summary>
            /// Turns a Data index into a row, capped at ItemCount. With 3 items and offset 1, index
            /// 2 gives Min(3, 3) = 3, the last row.
            /// </summary>
            protected virtual int GetAdjustedAdapterPosition(int position) => Math.Min(position + ItemPositionOffset, ItemCount);
            
            /// <summary>
            /// Sealed, so subclasses can't break the row-to-index mapping. They only supply titles
            /// through GetTitleForItem.
            /// </summary>
            public sealed override int Count => ItemCount + ItemPositionOffset;
            protected abstract string GetTitleForItem(int position);

            /// <summary>
            /// Row titles fall back to "[Item]". The empty row uses EmptySelectionTitle, or "[No
            /// Selection]" if that is null, and every other row is mapped to its Data index before
            /// GetTitleForItem is called.
            /// </summary>
            protected sealed override string GetItemText(int position)
            {
                var title = DefaultItemTitle;

                if (IsEmptySelectionPosition(position))
                {
                    title = EmptySelectionTitle ?? DefaultEmptySelectionTitle;
                }

                else if (ItemCount > 0)
                {
                    title = GetTitleForItem(GetItemPosition(position));
                }
                
                return title;
            }
        }

        public class GenderSpinnerAdapter : SpinnerAdapter<Gender>
        {
            public GenderSpinnerAdapter(Context context, int spinnerViewResId, int itemViewResId)
                : base(context, spinnerViewResId, itemViewResId)
            {
            }

            /// <summary>
            /// The position here is already a Data index, because GetItemText removes the offset
            /// before calling it.
            /// </summary>
            protected override string GetTitleForItem(int position) => Data[position].GetGenderString();
        }

        public class CountrySpinnerAdapter : SpinnerAdapter<Country>
        {
            public CountrySpinnerAdapter(Context context, int spinnerViewResId, int itemViewResId, System.Collections.Generic.IList<Country> data = null)
                : base(context, spinnerViewResId, itemViewResId, data)
            {
            }

            /// <summary>
            /// Rows show the country's Name, and the position is already a Data index.
            /// </summary>
            protected override string GetTitleForItem(int position) => Data[position].Name;
        }

        public class StateSpinnerAdapter : SpinnerAdapter<StateProvince>
        {
            public StateSpinnerAdapter(Context context, int spinnerViewResId, int itemViewResId, System.Collections.Generic.IList<StateProvince> data = null)
                : base(context, spinnerViewResId, itemViewResId, data)
            {
            }

            /// <summary>
            /// Rows show the state or province's Name, and the position is already a Data index.
            /// </summary>
            protected override string GetTitleForItem(int position) => Data[position].Name;
        }

        #endregion
    }
}
