/*
 * Abstract Android fragment for the user's own profile screen: subclasses supply the services and
 * edit fragments, and this class wires them into three view models and a country/state lookup
 * service, all of which report back to it through the manager and handler interfaces it
 * implements. OnCreate builds the view models, SetupContentView inflates an account section and a
 * social section, and OnViewCreated starts loading both profiles. The loaded customer profile
 * starts the country and state lookups, whose callbacks replace stored codes with display names.
 * The social profile leads to the photo being loaded, and the photo can be replaced through an
 * image picker. Saved edits and photo changes raise OnProfileUpdated for outside listeners.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Net;
using Android.OS;
using Android.Util;
using Android.Views;
using Android.Widget;

using FFImageLoading;
using Com.Nguyenhoanglam.Imagepicker.UI.Imagepicker;

using Splat;

using CyleRa.Mobile.GeoData.Model;
using Cylera.Mobile.Services.Authentication.Models;
using CyleRa.Services.CountryStateDataService;
using CyleRa.Social.Media;
using Cylera.Social.Model;
using CyleRa.Social.Services;
using CyleRa.Social.ViewModels.ProfileScreen;
using CyleRa.Social.ViewModels.ProfileScreen.Util;
using CyleRa.Social.Droid.ProfileScreen;

using CyleRa.Mobile.Social.Droid.ProfileScreen.Helpers;
using CyleRa.Mobile.Social.Droid.ProfileScreen.Views;



namespace CyleRa.Mobile.Social.Droid.ProfileScreen.Fragments
{
    /// <summary>
    /// Subclasses must return the four services and both edit fragments; the services are read
    /// during OnCreate, so they have to be usable by then.
    /// </summary>
    public abstract class BasePersonalProfileFragment : BaseProfileScreenFragment, IUserProfilePhotoEditViewManager, ICustomerProfileViewManager, ISocialProfileViewManager, ICountryStateDataHandler, IAndroidImageLoader
    {
        //----------------------------------------------------------------------
        // Action definitions
        //----------------------------------------------------------------------

        public Action OnProfileUpdated;


        //----------------------------------------------------------------------
        // Abstract methods
        //----------------------------------------------------------------------

        public abstract void OnNotAuthenticated();


        /// <summary>
        /// Called on every tap of an Edit button; OnEditAccountInfo overwrites the returned
        /// fragment's OnSaveSuccess before showing it.
        /// </summary>
        protected abstract BaseCustomerProfileEditFragment GetCustomerProfileEditFragment();
        protected abstract BaseSocialProfileEditFragment GetSocialProfileEditFragment();


        //----------------------------------------------------------------------
        // Services
        //----------------------------------------------------------------------

        protected abstract global::Cylera.Mobile.Services.AuthenticationService.IAuthenticationService AuthenticationService { get; }
        /// <summary>
        /// Passed to both the photo view model and the social profile view model.
        /// </summary>
        protected abstract ISocialProfileService SocialProfileService { get; }
        /// <summary>
        /// Used only to build CountryStateService in OnCreate.
        /// </summary>
        protected abstract GeoData.Service.ILocationLookupService LocationLookupService { get; }
        /// <summary>
        /// Used only by the photo view model created in CreateProfilePhotoViewModel.
        /// </summary>
        protected abstract IBitmapPhotoRepository BitmapPhotoRepository { get; }


        //----------------------------------------------------------------------
        // View Models
        //----------------------------------------------------------------------

        protected UserProfilePhotoEditViewModel ProfilePhotoViewModel { get; set; }
        /// <summary>
        /// The address in this view model's Profile is where every country and state lookup in this
        /// class gets its codes.
        /// </summary>
        protected CustomerProfileViewModel CustomerProfileViewModel { get; set; }
        protected SocialProfileViewModel SocialProfileViewModel { get; set; }
        /// <summary>
        /// Built with this fragment as its handler, so its results arrive in OnCountryDataReceived
        /// and OnStateProvinceDataReceivedForCountry.
        /// </summary>
        protected CountryStateDataService CountryStateService { get; set; }


        //----------------------------------------------------------------------
        // View properties
        //----------------------------------------------------------------------

        protected ProfileSectionHeaderView CustomerProfileHeaderView { get; set; }
        /// <summary>
        /// Null until SetupContentView runs; the binding and country callbacks write into it.
        /// </summary>
        protected CustomerProfileView CustomerProfileView { get; set; }

        protected ProfileSectionHeaderView SocialProfileHeaderView { get; set; }
        /// <summary>
        /// Null until SetupContentView runs; OnSocialProfileReceived binds into it.
        /// </summary>
        protected SocialProfileView SocialProfileView { get; set; }


        //----------------------------------------------------------------------
        // Event handling
        //----------------------------------------------------------------------

        public override void OnCreate(Bundle savedInstanceState)
        {
            // The base setup runs before the overridable Create methods, which read the abstract
            // service properties.
            base.OnCreate(savedInstanceState);

            // Create view models and services
            ProfilePhotoViewModel = CreateProfilePhotoViewModel();
            CustomerProfileViewModel = CreateCustomerProfileViewModel();
            SocialProfileViewModel = CreateSocialProfileViewModel();
            // The fragment passes itself as the ICountryStateDataHandler that receives the lookup
            // results.
            CountryStateService = new CountryStateDataService(this, LocationLookupService);
        }

        /// <summary>
        /// Loading starts here, once the fragment's view exists, because the profile callbacks bind
        /// data into the section views.
        /// </summary>
        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            // Update profile data
            CustomerProfileViewModel.Initialize();
            // A successful load reaches OnSocialProfileReceived, which also loads the profile
            // photo.
            SocialProfileViewModel.Initialize();
        }


        //----------------------------------------------------------------------
        // View model creation
        //----------------------------------------------------------------------

        protected virtual UserProfilePhotoEditViewModel CreateProfilePhotoViewModel()
        {
            // The fragment is passed as the IUserProfilePhotoEditViewManager that receives upload
            // progress, upload, deletion and error callbacks.
            return new UserProfilePhotoEditViewModel(
                this,
                BitmapPhotoRepository,
                SocialProfileService
            );
        }

        /// <summary>
        /// Virtual so a subclass can supply a differently configured view model; the fragment
        /// receives its results as ICustomerProfileViewManager.
        /// </summary>
        protected virtual CustomerProfileViewModel CreateCustomerProfileViewModel()
        {
            return new CustomerProfileViewModel(
                this,
                AuthenticationService
            );
        }

        protected virtual SocialProfileViewModel CreateSocialProfileViewModel()
        {
            return new SocialProfileViewModel(
                this,
                AuthenticationService,
                SocialProfileService
            );
        }




        //----------------------------------------------------------------------
        // UI
        //----------------------------------------------------------------------


        //----------------------------------------------------------------------
        // Profile screen UI

        protected override void SetupUserPhotoView(View view, ViewGroup container)
        {
            base.SetupUserPhotoView(view, container);

            // By default the user photo in the personal profile screen can be edited by the user
            EditUserPhotoButton.Visibility = ViewStates.Visible;
            // A tap opens the image picker configured in OnImageSelectorOptionClicked.
            EditUserPhotoButton.Click += (object sender, EventArgs e) => OnImageSelectorOptionClicked();
        }

        protected override void SetupContentView(View view, ViewGroup container)
        {
            LayoutInflater inflater = LayoutInflater.FromContext(Context);
            // Weight 0 with full width and content height; this one instance is shared by both
            // section headers.
            LinearLayout.LayoutParams defaultLayoutParams = new LinearLayout.LayoutParams(LinearLayout.LayoutParams.MatchParent, LinearLayout.LayoutParams.WrapContent, 0);

            // Customer profile header
            CustomerProfileHeaderView = (ProfileSectionHeaderView)inflater.Inflate(global::CyleRa.Social.Droid.Resource.Layout.layout_profile_section_header_view, container, false);
            CustomerProfileHeaderView.TitleLabel.Text = global::CyleRa.Social.ViewModels.ProfileScreen.Util.Resource.AccountInformation;
            CustomerProfileHeaderView.DetailButton.Text = global::CyleRa.Social.ViewModels.ProfileScreen.Util.Resource.Edit;
            // The Edit button of the account section opens the customer profile edit fragment.
            CustomerProfileHeaderView.OnDetailButtonAction = OnEditAccountInfo;

            CustomerProfileHeaderView.LayoutParameters = defaultLayoutParams;

            // Customer profile
            LinearLayout.LayoutParams customerProfileLayoutParams = new LinearLayout.LayoutParams(LinearLayout.LayoutParams.MatchParent, LinearLayout.LayoutParams.WrapContent, 0);
            // Each section view gets its own layout parameters, unlike the two headers.
            CustomerProfileView = (CustomerProfileView)inflater.Inflate(global::CyleRa.Social.Droid.Resource.Layout.layout_profile_customer_view, container, false);
            CustomerProfileView.LayoutParameters = customerProfileLayoutParams;

            // Social profile header
            SocialProfileHeaderView = (ProfileSectionHeaderView)inflater.Inflate(global::CyleRa.Social.Droid.Resource.Layout.layout_profile_section_header_view, container, false);
            SocialProfileHeaderView.TitleLabel.Text = global::CyleRa.Social.ViewModels.ProfileScreen.Util.Resource.SocialBio;
            SocialProfileHeaderView.DetailButton.Text = global::CyleRa.Social.ViewModels.ProfileScreen.Util.Resource.Edit;
            // The Edit button of the social section opens the social profile edit fragment.
            SocialProfileHeaderView.OnDetailButtonAction = OnEditSocialBio;

            SocialProfileHeaderView.LayoutParameters = defaultLayoutParams;

            // Social profile
            LinearLayout.LayoutParams socialProfileLayoutParams = new LinearLayout.LayoutParams(LinearLayout.LayoutParams.MatchParent, LinearLayout.LayoutParams.WrapContent, 0);
            SocialProfileView = (SocialProfileView)inflater.Inflate(global::CyleRa.Social.Droid.Resource.Layout.layout_profile_social_view, container, false);
            SocialProfileView.LayoutParameters = socialProfileLayoutParams;

            // Add views to layout
            ContentView.AddView(CustomerProfileHeaderView);
            // The order of the AddView calls puts each header directly above its own section.
            ContentView.AddView(CustomerProfileView);
            ContentView.AddView(SocialProfileHeaderView);
            ContentView.AddView(SocialProfileView);

            int edgeMarginDims = global::CyleRa.Mobile.Social.Droid.Util.DisplayMetricsUtil.DipToPx(this.Resources, 20);
            // Padding on the left, right and bottom only; the top edge keeps zero padding.
            ContentView.SetPadding(edgeMarginDims, 0, edgeMarginDims, edgeMarginDims);
        }




        /// <summary>
        /// The personal profile screen has no use for the action button, so it is hidden;
        /// subclasses can override to show it.
        /// </summary>
        protected override void SetupProfileActionButton(View view, ViewGroup container)
        {
            // Base call
            base.SetupProfileActionButton(view, container);

            // Hide button by default
            this.SetProfileActionButtonHidden(true, false, 0.3f);
        }


        /// <summary>
        /// Intentionally empty; subclasses that show the action button override this to handle its
        /// taps.
        /// </summary>
        protected override void OnProfileActionEvent(object sender, EventArgs e)
        {
            // Do nothing in the base implementation
        }

        protected virtual void OnImageSelectorOptionClicked()
        {
            // The picker's color setters take strings, so the color resources are read through
            // GetString.
            string primaryColor = Activity.GetString(global::CyleRa.Social.Droid.Resource.Color.primary);
            string primaryContentColor = Activity.GetString(Android.Resource.Color.White);
            string accentColor = Activity.GetString(global::CyleRa.Social.Droid.Resource.Color.accent);
            string backgroundColor = Activity.GetString(global::CyleRa.Social.Droid.Resource.Color.grey_900);
            string galleryTabText = global::CyleRa.Social.ViewModels.ProfileScreen.Util.Resource.ImageCaptureFolderTitle;
            string imageTabText = global::CyleRa.Social.ViewModels.ProfileScreen.Util.Resource.ImageCaptureImageTitle;
            string doneButtonText = global::CyleRa.Social.ViewModels.ProfileScreen.Util.Resource.ImageCaptureDoneTitle;
            string savePath = global::CyleRa.Social.ViewModels.ProfileScreen.Util.Resource.ImageCaptureSavePath;

            // Configures the picker for a single image, browsing by folder, with a camera option
            // and localized titles.
            var intent = Com.Nguyenhoanglam.Imagepicker.UI.Imagepicker.ImagePicker
                .With(Activity)
                .SetToolbarColor(primaryColor)
                .SetStatusBarColor(primaryColor)
                .SetToolbarTextColor(primaryContentColor)
                .SetToolbarIconColor(primaryContentColor)
                .SetProgressBarColor(accentColor)
                .SetBackgroundColor(backgroundColor)
                .SetMultipleMode(false)
                .SetFolderMode(true)
                .SetShowCamera(true)
                .SetFolderTitle(galleryTabText)
                .SetImageTitle(imageTabText)
                .SetDoneTitle(doneButtonText)
                .SetMaxSize(10)
                .SetSavePath(savePath);

            // Starts the picker; the fragment itself does not wait for its result.
            intent.Start();
        }

        //----------------------------------------------------------------------
        // Customer profile edit UI

        protected virtual void OnEditAccountInfo()
        {
            // A fresh fragment is requested for every edit, so the save callback is attached each
            // time.
            var fragment = GetCustomerProfileEditFragment();
            fragment.OnSaveSuccess = () =>
            {
                // Listeners are told first; then only the customer section is reloaded.
                TriggerOnProfileUpdated();
                CustomerProfileViewModel.ReloadProfile(true);
            };

            ShowView(fragment);
        }

        protected virtual void OnEditSocialBio()
        {
            // Same pattern as OnEditAccountInfo, but only the social profile is reloaded after a
            // save.
            var fragment = GetSocialProfileEditFragment();
            fragment.OnSaveSuccess = () =>
            {
                TriggerOnProfileUpdated();
                SocialProfileViewModel.ReloadProfile(true);
            };

            ShowView(fragment);
        }


        //----------------------------------------------------------------------
        // Utility

        protected virtual void TriggerOnProfileUpdated()
        {
            // With no subscriber this does nothing; because OnProfileUpdated is a public field,
            // assigning to it replaces any earlier listener.
            OnProfileUpdated?.Invoke();
        }


        //----------------------------------------------------------------------
        // Profile data handling

        protected virtual void UpdateCountryDependentUi()
        {
            // Any missing link from view model to country gives an empty code, so the lookups
            // below still run.
            string countryCode = CustomerProfileViewModel?.Profile?.Address?.Country ?? string.Empty;
            // The state field ends up visible only for countries listed in
            // StateProvinceEnabledForCountries, because a true value here is mapped to Gone below;
            // an empty code hides it unless the list contains an empty entry.
            bool showStateProvinceField = !global::CyleRa.Social.ViewModels.ProfileScreen.Util.ResourceUtil.StateProvinceEnabledForCountries.Contains(countryCode);
            bool showPostalCodeField = !global::CyleRa.Social.ViewModels.ProfileScreen.Util.ResourceUtil.PostalCodeDisabledForCountries.Contains(countryCode);

            // Set visibility of fields
            CustomerProfileView.StateProvinceFieldLayout.Visibility = showStateProvinceField ? ViewStates.Gone : ViewStates.Visible;
            // The postal code field is visible unless the country appears in
            // PostalCodeDisabledForCountries.
            CustomerProfileView.PostalCodeFieldLayout.Visibility = showPostalCodeField ? ViewStates.Visible : ViewStates.Gone;
        }

        /// <summary>
        /// All UI work from callbacks goes through here; if the fragment has no Activity, the
        /// action is dropped without running.
        /// </summary>
        public override void InvokeActionOnMainThread(Action action)
        {
            Activity?.RunOnUiThread(action);
        }


        //----------------------------------------------------------------------
        // IBaseUserProfileViewManager
        // IBaseSocialViewManager

        public virtual void OnError(object sender, Exception error)
        {
            // The exception is not shown; the user always gets the same generic profile error
            // message.
            InvokeActionOnMainThread(() =>
            {
                Util.AlertUtil.ShowErrorMessage(
                    this,
                    global::CyleRa.Social.ViewModels.ProfileScreen.Util.Resource.ProfileError
                );
            });
        }

        /// <summary>
        /// The busy state from either view model drives the swipe refresh spinner.
        /// </summary>
        public virtual void IsBusy(object sender, bool isBusy) => InvokeActionOnMainThread(() =>
        {
            SwipeRefresh.Refreshing = isBusy;
        });


        //----------------------------------------------------------------------
        // ICustomerProfileViewManager

        public virtual void OnCustomerProfileReceived(UserProfile userProfile)
        {
            // Start retrieving country data
            CountryStateService.GetCountryData();

            // Get state data for the user's country (if it has been set in their profile)
            string country = userProfile?.Address?.Country;
            // The country list is requested every time, but a state list is requested only when
            // the profile has a country code.
            if (!string.IsNullOrEmpty(country))
            {
                CountryStateService.GetStateData(country);
            }

            // Binding and field visibility are applied together on the UI thread once the profile
            // has arrived.
            InvokeActionOnMainThread(() =>
            {
                ViewBindingHelper.Bind(CustomerProfileView, CustomerProfileViewModel);
                this.UpdateCountryDependentUi();
            });
        }

        public virtual void OnSocialProfileReceived(SocialProfile socialProfile)
        {
            // Runs before binding, using the AvatarUrl of the profile just received.
            GetProfilePhoto();

            InvokeActionOnMainThread(() =>
            {
                ViewBindingHelper.Bind(SocialProfileView, SocialProfileViewModel);
            });
        }


        //----------------------------------------------------------------------
        // ICountryStateDataHandler

        public virtual void OnCountryDataReceived(IList<Country> countryList, IDictionary<string, Country> countryMap)
        {
            // Starts as the stored code and is replaced by the country's name when a match is
            // found.
            string countryCode = CustomerProfileViewModel?.Profile?.Address?.Country;

            // Convert to displayable value
            if (!string.IsNullOrEmpty(countryCode))
            {
                // A code missing from countryList is shown as it is, not cleared.
                Country country = CountryStateDataUtil.GetCountry(countryCode, countryList);
                countryCode = country != null ? country.Name : countryCode;
            }

            // Set the country in the UI
            InvokeActionOnMainThread(() =>
            {
                // With no country in the profile, the field is set to that null or empty value.
                CustomerProfileView.CountryField.Text = countryCode;
            });
        }

        public virtual void OnStateProvinceDataReceivedForCountry(string countryCode, IList<StateProvince> stateProvinceList)
        {
            // Check if data received matches the used profile country
            string selectedCountry = CustomerProfileViewModel?.Profile?.Address?.Country;
            // Responses for any country other than the profile's current one are ignored; the
            // static Equals also treats two null codes as a match.
            if (!Equals(selectedCountry, countryCode))
            {
                // Not the right data; do nothing
                return;
            }

            // Get state code from user profile
            string stateProvinceCode = CustomerProfileViewModel?.Profile?.Address?.StateProvinceCode;

            // Convert to displayable value
            if (!string.IsNullOrEmpty(stateProvinceCode))
            {
                // As with countries, an unmatched code is kept and shown unchanged.
                StateProvince state = CountryStateDataUtil.GetState(stateProvinceCode, stateProvinceList);
                stateProvinceCode = state != null ? state.Name : stateProvinceCode;
            }

            // Set the state in the UI
            InvokeActionOnMainThread(() =>
            {
                // Written even when no code exists, which clears the field.
                CustomerProfileView.StateProvinceField.Text = stateProvinceCode;
            });
        }

        /// <summary>
        /// Lookup failures are ignored, so the country field keeps whatever text it already had.
        /// </summary>
        public virtual void OnCountryDataError(Exception error)
        {
        }

        /// <summary>
        /// Also ignored; the state field keeps its existing text.
        /// </summary>
        public virtual void OnStateProvinceDataError(Exception error)
        {
        }


        //----------------------------------------------------------------------
        // IUserProfilePhotoEditViewManager

        public virtual void GetProfilePhoto(string photoFilename = null)
        {
            // Use the input filename if provided; otherwise use the filename stored in the user profile
            photoFilename = photoFilename ?? SocialProfileViewModel?.Profile?.AvatarUrl;

            // Convert to remote URL
            photoFilename = ProfilePhotoViewModel.GetUserPhotoUrl(photoFilename);

            // Load photo
            if (!string.IsNullOrWhiteSpace(photoFilename))
            {
                // An explicit filename takes priority over the profile's AvatarUrl, and the view
                // model turns either into a URL; a blank result leaves the current image
                // untouched.
                ImageService.Instance.LoadUrl(photoFilename).Into(UserPhotoView);
            }
        }

        public virtual void OnProfilePhotoUploadProgress(int uploadPercent)
        {
            InvokeActionOnMainThread(() =>
            {
                // The progress change is animated except at zero percent.
                EditUserPhotoProgressbar.SetProgress(uploadPercent, uploadPercent != 0);

                // Make progress bar visible if still hidden
                if (EditUserPhotoProgressbar.Visibility == ViewStates.Gone)
                {
                    // The first progress event makes the hidden bar visible; HideProgressbar hides
                    // it again on success or error.
                    EditUserPhotoProgressbar.Visibility = ViewStates.Visible;
                }
            });
        }

        public virtual void OnProfilePhotoUploaded(string photoFilename)
        {
            // Hide the progress bar
            InvokeActionOnMainThread(() => this.HideProgressbar());

            // Set the user photo
            SocialProfileViewModel.Profile.AvatarUrl = photoFilename;
            // Called without an argument, so it reloads from the AvatarUrl just stored.
            GetProfilePhoto();

            // Broadcast event so the profile header element can update the photo too
            TriggerOnProfileUpdated();
        }

        public virtual void OnProfilePhotoDeleted(bool deletionSuccesful)
        {
            // Success clears the stored avatar and the displayed image before listeners are
            // notified.
            if (deletionSuccesful)
            {
                // Delete photo from social profile
                SocialProfileViewModel.Profile.AvatarUrl = string.Empty;

                // Reset so placeholder (default) image is displayed
                InvokeActionOnMainThread(() =>
                {
                    // A null drawable removes the old photo so the placeholder shows.
                    UserPhotoView.SetImageDrawable(null);
                });

                // Broadcast event so the profile header element can update the photo too
                TriggerOnProfileUpdated();
            }
            else
            {
                // Error
                InvokeActionOnMainThread(() =>
                {
                    // A failed deletion leaves the profile and the displayed photo unchanged.
                    Util.AlertUtil.ShowErrorMessage(
                        this,
                        global::CyleRa.Social.ViewModels.ProfileScreen.Util.Resource.ProfilePhotoUpdateError
                    );
                });
            }
        }

        public virtual void OnProfilePhotoOperationError(Exception error)
        {
            InvokeActionOnMainThread(() =>
            {
                // The progress bar is hidden after the message, so a failed upload does not leave
                // it on screen.
                Util.AlertUtil.ShowErrorMessage(
                    this,
                    global::CyleRa.Social.ViewModels.ProfileScreen.Util.Resource.ProfilePhotoUpdateError
                );

                this.HideProgressbar();
            });
        }


        protected virtual void HideProgressbar()
        {
            // Gone rather than Invisible, which is also the state OnProfilePhotoUploadProgress
            // checks before showing it again.
            EditUserPhotoProgressbar.Visibility = ViewStates.Gone;
        }

        public virtual void OnImageSelected(Android.Net.Uri uri, Bitmap bitmap)
        {
            // Update profile photo
            IBitmap photo = bitmap.FromNative();
            // The Android bitmap is converted to Splat's IBitmap; if the conversion yields null,
            // no upload is started.
            if (photo != null)
            {
                // Upload progress and the result come back through OnProfilePhotoUploadProgress,
                // OnProfilePhotoUploaded or OnProfilePhotoOperationError.
                ProfilePhotoViewModel.UpdateProfilePhoto(photo);
            }
        }

        public virtual void OnImageError(Exception ex)
        {
            // Image errors are shown with the base class's error dialog, unlike profile errors,
            // which use a fixed message.
            ShowErrorDialog(ex);
        }
    }
}
