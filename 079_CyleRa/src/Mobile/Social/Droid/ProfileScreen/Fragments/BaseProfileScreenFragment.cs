/*
 * A shared base for profile screens that inflates a collapsing-toolbar profile layout and wires
 * the toolbar, user photo area and a single profile action button, leaving the content and the
 * action itself to subclasses. OnCreateView runs the setup steps in a fixed order, and
 * SetupContentView comes last, so subclasses can rely on the shared views already being found. The
 * app bar's offset events toggle the toolbar title between empty and the profile caption as the
 * header collapses and expands, with scrollRange and isTitleShowed carrying state between events.
 * Navigation goes back through the activity's back handling, and ShowView pushes new fragments
 * only when the host is a ProfileScreenActivity.
 */
using System;
using Android.Graphics;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.Widget;
using AndroidX.Core.Widget;
using AndroidX.Fragment.App;
using AndroidX.SwipeRefreshLayout.Widget;
using Google.Android.Material.AppBar;
using CyleRa.Mobile.AppTheme.Droid;
using CyleRa.Mobile.Social.Droid.ProfileScreen.Activities;
using CyleRa.Mobile.Social.Droid.Util;
using CyleRa.Social.Droid.Utils;
using Resource = CyleRa.Social.Droid.Resource;
using Strings = CyleRa.Social.ViewModels.ProfileScreen.Util.Resource;
using Toolbar = AndroidX.AppCompat.Widget.Toolbar;

namespace CyleRa.Mobile.Social.Droid.ProfileScreen.Fragments
{
    //To avoid high coupling from the main fragment this class is used as a base
    public abstract class BaseProfileScreenFragment : BaseSocialModuleFragment
    {
        protected Toolbar Toolbar { get; set; }
        protected SwipeRefreshLayout SwipeRefresh { get; set; }
        protected NestedScrollView ScrollView { get; set; }
        protected LinearLayout ContentView { get; set; }
        protected Button ProfileActionButton { get; set; }
        protected ImageView UserPhotoView { get; set; }
        protected Button EditUserPhotoButton { get; set; }
        protected ProgressBar EditUserPhotoProgressbar { get; set; }

        /// <summary>
        /// Looked up from the fragment's root view on every access rather than cached; yields null
        /// while View is null.
        /// </summary>
        protected CollapsingToolbarLayout CollapsingToolbarLayout =>
            View?.FindViewById<CollapsingToolbarLayout>(Resource.Id.toolbar_layout);

        /// <summary>
        /// -1 means not yet measured; the first offset event replaces it with the app bar's total
        /// scroll range.
        /// </summary>
        protected int scrollRange = -1;
        /// <summary>
        /// Tracks whether the collapsed title is currently set, so the title is cleared only once
        /// when the header starts expanding again.
        /// </summary>
        protected bool isTitleShowed = false;

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.fragment_profile_screen_view, container, false);
            SetupView(view, container);
            SetupNavigationBar(view, container);
            SetupUserPhotoView(view, container);
            SetupProfileActionButton(view, container);
            SetupContentView(view, container);
            return view;
        }

        protected virtual void SetupView(View view, ViewGroup container)
        {
            SwipeRefresh = view.FindViewById<SwipeRefreshLayout>(Resource.Id.swipeRefresh);
            ScrollView = view.FindViewById<NestedScrollView>(Resource.Id.scrollView);
            ContentView = view.FindViewById<LinearLayout>(Resource.Id.contentView);
            // Pull-to-refresh is disabled here; subclasses may enable it again.
            SwipeRefresh.Enabled = false;
        }

        protected virtual void SetupNavigationBar(View view, ViewGroup container)
        {
            Toolbar = view.FindViewById<Toolbar>(Resource.Id.toolbar);

            // The host must be an AppCompatActivity; any other host makes activity null and the
            // following calls throw.
            var activity = Activity as AndroidX.AppCompat.App.AppCompatActivity;
            // The title starts empty because the header is expanded; OnAppBayLayoutOffsetChanged
            // fills it in once the header fully collapses.
            Toolbar.Title = string.Empty;
            activity.SetSupportActionBar(Toolbar);
            activity.SupportActionBar.SetHomeAsUpIndicator(Resource.Drawable.ic_close_white_24dp);
            activity.SupportActionBar.SetDisplayHomeAsUpEnabled(true);
            activity.SupportActionBar.SetHomeButtonEnabled(true);

            Toolbar.NavigationClick += OnBackEvent;
            var appBarLayout = view.FindViewById<AppBarLayout>(Resource.Id.appBayLayout);
            appBarLayout.OffsetChanged += OnAppBayLayoutOffsetChanged;
        }

        /// <summary>
        /// VerticalOffset runs from 0 when expanded down to minus the total scroll range when fully
        /// collapsed. For example, with a range of 300, an offset of -300 gives 300 + -300 = 0 and
        /// shows the title; a later offset of -150 gives 150 and, since the title was shown, clears
        /// it.
        /// </summary>
        protected virtual void OnAppBayLayoutOffsetChanged(object sender, AppBarLayout.OffsetChangedEventArgs e)
        {
            var appBarLayout = sender as AppBarLayout;
            if (scrollRange == -1)
            {
                // Measured once, on the first offset event, and reused for every later event.
                scrollRange = appBarLayout.TotalScrollRange;
            }

            if (scrollRange + e.VerticalOffset == 0)
            {
                Toolbar.Title = Strings.Profile;
                isTitleShowed = true;
            }
            else if (isTitleShowed)
            {
                Toolbar.Title = string.Empty;
                isTitleShowed = false;
            }
        }

        protected virtual void SetupUserPhotoView(View view, ViewGroup container)
        {
            var placeholderImageView = view.FindViewById<ImageView>(Resource.Id.placeholderImageView);
            // The brand logo is passed through MaxResize with both bounds set to 120 dp converted
            // to pixels for this device's density.
            var drawable = DroidDrawables.BrandLogoCompactLight.MaxResize(Resources, DisplayMetricsUtil.DipToPx(Resources, 120), DisplayMetricsUtil.DipToPx(Resources, 120));
            placeholderImageView.SetImageDrawable(drawable);

            UserPhotoView = view.FindViewById<ImageView>(Resource.Id.userPhotoImageView);

            EditUserPhotoButton = view.FindViewById<Button>(Resource.Id.editUserPhotoButton);
            EditUserPhotoProgressbar = view.FindViewById<ProgressBar>(Resource.Id.editUserPhotoProgressbar);

            EditUserPhotoButton.Text = Strings.EditProfilePhoto;
        }

        protected virtual void SetupProfileActionButton(View view, ViewGroup container)
        {
            ProfileActionButton = view.FindViewById<Button>(Resource.Id.profileActionButton);
            ProfileActionButton.Click += OnProfileActionEvent;
        }

        /// <summary>
        /// Goes through the activity's back handling rather than popping the fragment directly.
        /// </summary>
        protected virtual void DismissView()
        {
            var activity = Activity as AndroidX.AppCompat.App.AppCompatActivity;
            activity.OnBackPressed();
        }

        protected virtual void ShowView(Fragment fragment)
        {
            // When the host is not a ProfileScreenActivity the cast yields null and the fragment
            // is silently not shown.
            var activity = Activity as ProfileScreenActivity;
            if (activity != null)
            {
                activity.PushFragment(fragment);
            }
        }

        protected virtual void OnBackEvent(object sender, EventArgs e)
        {
            DismissView();
        }

        protected abstract void OnProfileActionEvent(object sender, EventArgs e);

        protected abstract void SetupContentView(View view, ViewGroup container);

        protected virtual void SetProfileActionButtonHidden(bool hidden, bool animated = true, float duration = 0.3f)
        {
            // The button's parent view is hidden or shown rather than the button itself; if that
            // parent is not a View, only the padding changes.
            var wrapper = ProfileActionButton.Parent as View;
            if (wrapper != null)
            {
                wrapper.Visibility = hidden ? ViewStates.Gone : ViewStates.Visible;
            }

            // While the button is visible the scroll view keeps 84 dp of bottom padding (converted
            // to pixels); when hidden the padding drops to 0.
            ScrollView.SetPadding(0, 0, 0, hidden ? 0 : DisplayMetricsUtil.DipToPx(Resources, 84));
        }
    }
}
