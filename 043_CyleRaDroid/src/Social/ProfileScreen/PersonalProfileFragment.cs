/*
 * The signed-in user's own profile screen in the course app. It resolves its services through the
 * Locator, hides the photo, social profile and several customer fields, and keeps the app bar
 * collapsed and undraggable. The action button opens account editing. A profile update sets the
 * host activity's result to Ok. Profile-owner analytics are reported whenever the screen starts or
 * becomes visible to the user. Styling happens in two stages: once when the view is created, and
 * again after the social profile arrives.
 */
using Android.App;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.Widget;
using AndroidX.CoordinatorLayout.Widget;
using Google.Android.Material.AppBar;
using CyleRa.Business;
using CyleRa.Business.Resources;
using CyleRa.CoursePlay.Droid.Util;
using CyleRa.Droid.Util;
using CyleRa.Mobile.AppTheme.Droid;
using CyleRa.Mobile.GeoData.Service;
using Cylera.Mobile.Services.AuthenticationService;
using CyleRa.Mobile.Social.Droid.ProfileScreen.Fragments;
using CyleRa.Social.Media;
using CyleRa.Social.Services;
using CyleRa.Social.ViewModels.ProfileScreen;
using Context = Android.Content.Context;
using Intent = Android.Content.Intent;
using Toolbar = AndroidX.AppCompat.Widget.Toolbar;
using SocialResource = CyleRa.Social.ViewModels.ProfileScreen.Util.Resource;
using ActivityUtil = CyleRa.Droid.Util.ActivityUtil;

namespace CyleRa.Droid.Social.ProfileScreen
{
    public class PersonalProfileFragment : BasePersonalProfileFragment
    {
        private Toolbar toolbar;
        private CollapsingToolbarLayout collapsingT;

        /// <summary>
        /// Each property asks the Locator on every read; nothing is cached in this class.
        /// </summary>
        protected override IAuthenticationService AuthenticationService => Locator.Get<IAuthenticationService>();
        protected override ISocialProfileService SocialProfileService => Locator.Get<ISocialProfileService>();
        protected override ILocationLookupService LocationLookupService => Locator.Get<ILocationLookupService>();
        protected override IBitmapPhotoRepository BitmapPhotoRepository => Locator.Get<IBitmapPhotoRepository>();

        /// <summary>
        /// The customer profile editor always opens in the CoursePlayReadOnly mode.
        /// </summary>
        protected override BaseCustomerProfileEditFragment GetCustomerProfileEditFragment() =>
            CustomerProfileEditFragment.NewInstance(CustomerProfileEditingMode.CoursePlayReadOnly);

        protected override BaseSocialProfileEditFragment GetSocialProfileEditFragment() => SocialProfileEditFragment.NewInstance();

        public static PersonalProfileFragment NewInstance()
        {
            return new PersonalProfileFragment();
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            
            // Marks the host activity's result as Ok, so a caller that started it for a result can
            // reload the profile. The null-conditional skips this if the fragment is detached.
            OnProfileUpdated = () =>
            {
                Activity?.SetResult(Result.Ok);
            };
        }

        public override void OnStart()
        {
            base.OnStart();
            // Reports visibility on every start as well as from the UserVisibleHint setter below.
            OnViewVisible();
        }

        public override bool UserVisibleHint
        {
            get => base.UserVisibleHint;
            set
            {
                base.UserVisibleHint = value;
                // Only a change to visible triggers the report; setting false does nothing more
                // than the base.
                if (UserVisibleHint)
                {
                    OnViewVisible();
                }
            }
        }

        protected virtual void OnViewVisible()
        {
            AppAnalytics.ReportProfileOwnerScreen();
        }

        /// <summary>
        /// Overridden with no body, so losing authentication causes no action on this screen.
        /// </summary>
        public override void OnNotAuthenticated()
        {
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);
            // The toolbar and collapsing layout must be found before SetStyles, which reads both.
            toolbar = view.FindViewById<Toolbar>(Resource.Id.toolbar);
            collapsingT = view.FindViewById<CollapsingToolbarLayout>(Resource.Id.collapsingToolbar);
            SetStyles();
            this.UpdateProfileActionButton();
            // The title is set here and again in SetupNavigationBar, through the Toolbar property
            // rather than the toolbar field.
            Toolbar.Title = CourseAppsResources.SocialProfileViewTitle;
        }

        public override void OnSocialProfileReceived(Cylera.Social.Model.SocialProfile socialProfile)
        {
            base.OnSocialProfileReceived(socialProfile);
            SetStyles(true);
        }

        protected virtual void UpdateProfileActionButton()
        {
            ProfileActionButton.Enabled = true;
            ProfileActionButton.Text = CourseAppsResources.SocialProfileEdit;

            ButtonStyles.SetPrimaryStyle(ProfileActionButton);
            // A new Click handler is added on each call, and every one of them calls
            // OnEditAccountInfo.
            ProfileActionButton.Click += (sender, e) =>
            {
                OnEditAccountInfo();
            };
            this.SetProfileActionButtonHidden(false);
        }

        /// <summary>
        /// With false, it styles the toolbar, header buttons, collapsing bar and photo button. With
        /// true, it only restyles the play-style options once the profile has loaded.
        /// </summary>
        private void SetStyles(bool afterProfileLoaded = false)
        {
            if (!afterProfileLoaded)
            {
                ActivityUtil.SetPrimaryStylesWithToolBar(toolbar, Activity);
                TextViewStyles.SetPrimaryStyleWithoutBackground(CustomerProfileHeaderView.DetailButton);
                TextViewStyles.SetPrimaryStyleWithoutBackground(SocialProfileHeaderView.DetailButton);
                collapsingT.SetBackgroundColor(DroidColors.BrandPrimary);
                ButtonStyles.SetInversePrimaryStyleWithBorder(EditUserPhotoButton);
                ActivityUtil.SetPrimaryStylesWithToolBar(toolbar, Activity);
            }
            else
            {
                // Profile data can arrive off the main thread, so the options view is touched only
                // on the main thread.
                InvokeActionOnMainThread(() =>
                {
                    SocialProfileView.PlayStyleOptionsView.OptionsPlayStyle();
                });
            }
        }
        protected override void OnImageSelectorOptionClicked()
        {
            // Each colour is "#" plus the ARGB integer in hex. For example, opaque black is
            // -16777216, and "X" formats it as "FF000000", giving "#FF000000". An alpha below 0x10
            // drops leading digits, so 0x00123456 becomes "#123456".
            string folderColor = "#" + DroidColors.BrandPrimary.ToArgb().ToString("X");
            string toolbarIconColor = "#" + DroidColors.ControlNormalTertiary.ToArgb().ToString("X");
            string accentColor = "#" + DroidColors.Accent.ToArgb().ToString("X");
            string backgroundColor = "#" + DroidColors.ControlDisabled.ToArgb().ToString("X");
            string folderTitle = SocialResource.ImageCaptureFolderTitle;
            string imageTitle = SocialResource.ImageCaptureImageTitle;
            string doneTitle = SocialResource.ImageCaptureDoneTitle;
            string savePath = SocialResource.ImageCaptureSavePath;

            // Opens the picker for one image in folder mode with the camera shown, using the brand
            // colours and resource strings above.
            Com.Nguyenhoanglam.Imagepicker.UI.Imagepicker.ImagePicker.With(Activity)
                .SetToolbarColor(folderColor)
                .SetStatusBarColor(folderColor)
                .SetToolbarTextColor(toolbarIconColor)
                .SetToolbarIconColor(toolbarIconColor)
                .SetProgressBarColor(accentColor)
                .SetBackgroundColor(backgroundColor)
                .SetMultipleMode(false)
                .SetFolderMode(true)
                .SetShowCamera(true)
                .SetFolderTitle(folderTitle)
                .SetImageTitle(imageTitle)
                .SetDoneTitle(doneTitle)
                .SetMaxSize(10)
                .SetSavePath(savePath)
                .Start();
        }
        protected override void SetupNavigationBar(View view, ViewGroup container)
        {
            base.SetupNavigationBar(view, container);
            Toolbar.Title = CourseAppsResources.SocialProfileViewTitle;
            // Runs after the base sets up the navigation bar, so the title and drag lock replace
            // its settings.
            DisableCollpasingToolbar(view);
        }

        /// <summary>
        /// Keeps the app bar fixed. It collapses the bar and stops the scroll view from driving it.
        /// Then it fits a drag callback that always refuses dragging.
        /// </summary>
        protected virtual void DisableCollpasingToolbar(View view)
        {
            var app_bar = view.FindViewById<AppBarLayout>(Resource.Id.app_bar);

            app_bar.SetExpanded(false);
            ScrollView.NestedScrollingEnabled = false;

            var appbarParameters = app_bar.LayoutParameters as CoordinatorLayout.LayoutParams;
            // A Behavior is created when none is set, so the cast below always has an
            // AppBarLayout.Behavior to receive the drag callback.
            if (appbarParameters.Behavior == null)
            {
                appbarParameters.Behavior = new AppBarLayout.Behavior();
            }

            var appbarBehavior = appbarParameters.Behavior as AppBarLayout.Behavior;
            appbarBehavior.SetDragCallback(new CustomDragCallback(false));
        }
        /// <summary>
        /// Looks up the photo views so the base keeps valid references, then hides all four, so no
        /// photo area shows on this screen.
        /// </summary>
        protected override void SetupUserPhotoView(View view, ViewGroup container)
        {
            var defaultPhotoView = view.FindViewById<ImageView>(Resource.Id.png_defaultProfile);
            UserPhotoView = view.FindViewById<ImageView>(Resource.Id.iv_userPhoto);
            EditUserPhotoButton = view.FindViewById<Button>(Resource.Id.btn_editPhoto);
            EditUserPhotoProgressbar = view.FindViewById<ProgressBar>(Resource.Id.pb_editPhoto);
            UserPhotoView.Visibility = ViewStates.Gone;
            EditUserPhotoButton.Visibility = ViewStates.Gone;
            EditUserPhotoProgressbar.Visibility = ViewStates.Gone;
            defaultPhotoView.Visibility = ViewStates.Gone;
        }
        protected override void SetupContentView(View view, ViewGroup container)
        {
            // Hiding runs after the base builds the content, because that is when the
            // CustomerProfileView and social views exist.
            base.SetupContentView(view, container);
            CustomerProfileView.GenderFieldLayout.Visibility = ViewStates.Gone;
            CustomerProfileView.DateOfBirthFieldLayout.Visibility = ViewStates.Gone;
            CustomerProfileView.GolfHandicapFieldLayout.Visibility = ViewStates.Gone;
            CustomerProfileView.UsernameFieldLayout.Visibility = ViewStates.Gone;
            SocialProfileView.Visibility = ViewStates.Gone;
            SocialProfileHeaderView.Visibility = ViewStates.Gone;
        }
        protected override void OnAppBayLayoutOffsetChanged(object sender, AppBarLayout.OffsetChangedEventArgs e)
        {
            var app_bar = sender as AppBarLayout;
            // -1 marks the scroll range as not yet known. The first offset event records
            // TotalScrollRange, and later events change nothing.
            if (scrollRange == -1)
            {
                scrollRange = app_bar.TotalScrollRange;
            }
        }
    }

    /// <summary>
    /// A drag callback whose answer is fixed when it is built, whatever view it is asked about.
    /// </summary>
    public class CustomDragCallback : AppBarLayout.Behavior.DragCallback
    {
        readonly bool _enabled;

        public CustomDragCallback(bool enable)
        {
            _enabled = enable;
        }

        public override bool CanDrag(Java.Lang.Object @object)
        {
            return _enabled;
        }
    }

}
