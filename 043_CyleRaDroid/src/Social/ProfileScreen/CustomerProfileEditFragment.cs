/*
 * Course-app version of the customer profile edit fragment. It gets its services from the Locator
 * and inflates CustomerProfileEditingCourseAppView into the base's ContentView, with this fragment
 * as value provider and change handler. It styles the buttons, fields and spinners, and reports an
 * analytics screen view when the fragment starts or becomes visible. Spinner handlers are attached
 * in OnViewCreated and removed in OnDestroy. Closing pops a stacked fragment, finishes the
 * activity or delegates to back handling.
 */
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;

using AndroidX.AppCompat.App;

using CyleRa.Business;
using CyleRa.Business.Services.ProfileScreen;
using CyleRa.CoursePlay.Droid.Util;
using CyleRa.Mobile.GeoData.Service;
using CyleRa.Mobile.Social.Droid.ProfileScreen.Fragments;
using CyleRa.Mobile.Social.Droid.ProfileScreen.Views;
using CyleRa.Social.ViewModels.ProfileScreen;

namespace CyleRa.Droid.Social.ProfileScreen
{
    public class CustomerProfileEditFragment : BaseCustomerProfileEditFragment
    {
        /// <summary>
        /// Resolved from the Locator on each access, not cached.
        /// </summary>
        protected override CustomerProfileValidationService ValidationService =>
            Locator.Get<CustomerProfileValidationApiErrorService>();

        protected override ILocationLookupService LocationLookupService =>
            Locator.Get<ILocationLookupService>();

        public static CustomerProfileEditFragment NewInstance(
            CustomerProfileEditingMode editingMode = CustomerProfileEditingMode.All)
        {
            // Set through the object initializer, before any lifecycle method runs.
            return new CustomerProfileEditFragment()
            {
                ProfileEditingMode = editingMode
            };
        }

        protected override void DismissView(bool forceClose = false)
        {
            CloseFragmentOrActivity(forceClose);
        }

        public override void OnNotAuthenticated()
        {
        }

        public override void OnStart()
        {
            base.OnStart();
            // OnStart and the UserVisibleHint setter each call OnViewVisible, so each of these
            // events produces a separate report.
            OnViewVisible();
        }

        public override bool UserVisibleHint
        {
            get => base.UserVisibleHint;
            set
            {
                base.UserVisibleHint = value;
                // Reads the value back through base, so the test uses what was actually stored.
                if (base.UserVisibleHint)
                {
                    OnViewVisible();
                }
            }
        }

        protected virtual void OnViewVisible()
        {
            AppAnalytics.ReportEditProfileScreen();
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);
            // All three spinners share one handler that restyles the shown item each time the
            // selection changes.
            EditingView.GenderSpinner.ItemSelected += OnItemSelected;
            EditingView.CountrySpinner.ItemSelected += OnItemSelected;
            EditingView.StateSpinner.ItemSelected += OnItemSelected;

            SetStyles();
        }

        protected override CustomerProfileEditViewModel CreateCustomerProfileEditViewModel()
        {
            return new CustomerProfileEditCourseAppViewModel(this, ValidationService);
        }

        private void SetStyles()
        {
            ButtonStyles.SetPrimaryStyle(SaveButton);
            ButtonStyles.SetInversePrimaryStyleWithBorder(CancelButton);
            ActivityUtil.SetPrimaryStylesWithToolBar(Toolbar, Activity);
            EditTextStyles.SetPrimaryStyle(EditingView.FirstNameField);
            EditTextStyles.SetPrimaryStyle(EditingView.LastNameField);
            TextViewStyles.SetDarkStyle(EditingView.PhoneNumberField);
            TextViewStyles.SetDarkStyle(EditingView.DateOfBirthField);
            TextViewStyles.SetDarkStyle(EditingView.UsernameField);
            TextViewStyles.SetDarkStyle(EditingView.AddressLine1Field);
            TextViewStyles.SetDarkStyle(EditingView.CountryField);
            TextViewStyles.SetDarkStyle(EditingView.CityField);
            TextViewStyles.SetDarkStyle(EditingView.StateProvinceField);
            TextViewStyles.SetDarkStyle(EditingView.PostalCodeField);
        }

        protected virtual void OnItemSelected(object sender, AdapterView.ItemSelectedEventArgs args)
        {
            var spinner = (Spinner) sender;
            // Child 0 of a Spinner is the view showing its current selection. The cast assumes
            // that view is a TextView.
            TextViewStyles.SetDarkStyle((TextView) spinner.GetChildAt(0));
        }

        public override void OnDestroy()
        {
            // Detaches the handlers attached in OnViewCreated before the base teardown runs.
            EditingView.GenderSpinner.ItemSelected -= OnItemSelected;
            EditingView.CountrySpinner.ItemSelected -= OnItemSelected;
            EditingView.StateSpinner.ItemSelected -= OnItemSelected;
            base.OnDestroy();
        }

        protected override void SetupContentView(View view, ViewGroup container)
        {
            var inflater = LayoutInflater.FromContext(Context);
            // Full width, height fitted to content, and weight 0 (the default).
            var layoutParams = new LinearLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent, default);
            EditingView = (CustomerProfileEditingCourseAppView) inflater
                          .Inflate(Resource.Layout.fragment_customer_profile_edit, container, false);
            // The view reads its initial values from this fragment and reports edits back to it.
            EditingView.ValueProvider = this;
            EditingView.ValueChangeHandler = this;
            EditingView.LayoutParameters = layoutParams;
            ContentView.AddView(EditingView);

            // Pads all four sides by 20 density-independent pixels, converted to pixels for the
            // device's screen density.
            int contentPadding = CyleRa.Checkout.Droid.Util.DisplayMetricsUtil.DipToPx(Resources, 20);
            ContentView.SetPadding(contentPadding, contentPadding, contentPadding, contentPadding);
        }

        private void CloseFragmentOrActivity(bool forceClose)
        {
            if (Activity is AppCompatActivity activity)
            {
                // A forced close pops the top stacked fragment, or finishes the activity when
                // nothing is stacked. Otherwise normal back handling decides.
                if (forceClose)
                {
                    if (activity.SupportFragmentManager.BackStackEntryCount == 0)
                    {
                        activity.Finish();
                    }
                    else
                    {
                        activity.SupportFragmentManager.PopBackStack();
                    }
                }
                else
                {
                    activity.OnBackPressed();
                }
            }
        }
    }
}
