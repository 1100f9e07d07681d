/*
 * Drives the menu screen: a header with a greeting and VIP badge, a RecyclerView of feature items,
 * and login and create-account buttons. MenuViewModel is created in OnCreate, initialized and
 * subscribed in OnStart, and unsubscribed in OnStop. It pushes items through OnRefresh and reports
 * sign-in state through OnToggleBottomCTASection. UserProfileViewModel reports profile and VIP
 * changes, which update the greeting and the badge. Click handlers first ask the view model
 * whether the user is signed in, then open login, settings, the profile or a logout confirmation.
 * That dialog answers through OnDialogAction, and callback-driven view changes are posted to the
 * activity's UI thread.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Android.Animation;
using Android.Content;
using Android.OS;
using AndroidX.RecyclerView.Widget;
using AndroidX.SwipeRefreshLayout.Widget;
using Android.Views;
using CyleRa.Business;
using CyleRa.Business.ViewModels;
using CyleRa.Droid.CheckoutFlow;
using CyleRa.Droid.MenuScreen;
using CyleRa.Droid.QuickLinks;
using MenuSettings = CyleRa.Business.ViewModels.MenuSettings;
using CyleRa.Mobile.AppStyle.Droid;
using Cylera.Mobile.Services.AuthenticationService;
using CyleRa.Droid.AccountCreation;
using Cylera.Mobile.TeetimeResult.Droid.Helpers;
using Android.Runtime;
using Android.Widget;
using CyleRa.Business.Features;
using CyleRa.Droid.Base;
using CyleRa.Droid.Login;
using CyleRa.Droid.Social.ProfileScreen;
using CyleRa.Checkout.VIP.Droid;
using Cylera.Mobile.Services.Common.Droid.Util;
using CyleRa.Droid.Setup;
using Android.App;
using CyleRa.CoursePlay.Droid.Util;

namespace CyleRa.Droid.Fragments
{
    public class MenuFragment : BaseFragment, IMenuViewManager, IDialogActionListener, IUserProfileViewManager, IFeatureFragment
    {
        /// <summary>
        /// Request code of the logout confirmation dialog. The error dialog uses 0, so
        /// OnDialogAction ignores its buttons.
        /// </summary>
        public const int LogoutDialogCode = 251;

        public GnFeatureZone Zone { get; set; }

        protected MenuViewModel viewModel;
        protected View fadeView;
        protected TextView greetingTextView;
        protected VipBadgeView greetingVipBadge;
        protected TextView showLoginButtonView;
        protected RecyclerView recyclerView;
        protected SwipeRefreshLayout swipeRefreshView;
        protected AdFragment adViewFragment;
        protected Button createAccountCtaButtonView;
        protected Button loginCtaButtonView;

        protected UserProfileViewModel userProfileViewModel;

        public AdFragment AdViewFragment => adViewFragment;

        /// <summary>
        /// Resolved from the Locator on every access, not cached.
        /// </summary>
        protected IAuthenticationService AuthenticationService => Locator.Get<IAuthenticationService>();

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            // A new profile view model is made on every OnCreate, while an already assigned menu
            // view model is kept.
            this.userProfileViewModel = new UserProfileViewModel(this, this.AuthenticationService);

            if (this.viewModel == null)
            {
                this.viewModel = new MenuViewModel(this);
            }
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            View view = inflater.Inflate(Resource.Layout.MenuFragment, container, false);

            this.createAccountCtaButtonView = view.FindViewById<Button>(Resource.Id.menu_create_account_button_view);
            this.loginCtaButtonView = view.FindViewById<Button>(Resource.Id.menu_login_button_view);
            this.fadeView = view.FindViewById(Resource.Id.ProgressViewBackground);
            this.swipeRefreshView = view.FindViewById<SwipeRefreshLayout>(Resource.Id.Swipeable);
            CyleRa.Mobile.AppStyle.Droid.SwipeRefreshUtil.SetSwipeRefreshColors(this.swipeRefreshView);
            // Pull-to-refresh gestures are off; the layout is used only as a busy spinner by
            // IsBusy.
            this.swipeRefreshView.Enabled = false;

            this.recyclerView = view.FindViewById<RecyclerView>(Resource.Id.menu_list_view);
            this.recyclerView.SetLayoutManager(new LinearLayoutManager(this.recyclerView.Context));
            // The adapter starts without data; OnRefresh fills it once the profile lookup
            // finishes.
            this.recyclerView.SetAdapter(new MenuViewAdapter(this));

            // Only creates the ad fragment; AddContainedRewardGaugeFragment places a fragment in a
            // container.
            this.SetAdView();
            this.greetingTextView = view.FindViewById<TextView>(Resource.Id.greeting_text);
            this.greetingVipBadge = view.FindViewById<VipBadgeView>(Resource.Id.greeting_vip_badge);
            this.showLoginButtonView = view.FindViewById<TextView>(Resource.Id.toggle_login_button);

            this.SetHeaderColors(view);

            View showProfileView = view.FindViewById(Resource.Id.user_greeting_block);
            // When signed in, this button acts as logout: OnToggleBottomCTASection relabels it and
            // the tap asks for confirmation.
            this.loginCtaButtonView.Click += async (object sender, EventArgs e) =>
            {
                if (await this.viewModel.IsAuthAsync())
                {
                    ShowLogOutPopUp();
                }
                else
                {
                    this.ShowLoginView();
                }
            };
            this.createAccountCtaButtonView.Click += (object sender, EventArgs e) =>
            {
                this.ShowCreateAccountView();
            };
            // Its label offers the account to a signed-in user (the settings screen) and log-in
            // to anyone else.
            this.showLoginButtonView.Click += async (c, e) =>
            {
                if (await this.viewModel.IsAuthAsync())
                {
                    this.StartActivity(typeof(SettingsActivity));
                }
                else
                {
                    this.ShowLoginView();
                }
            };
            // The greeting block opens the user's own profile when signed in and the login screen
            // otherwise.
            showProfileView.Click += async (c, e) =>
            {
                bool isAuthenticated = await this.viewModel.IsAuthAsync();
                if (isAuthenticated)
                {
                    this.ShowProfileView();
                }
                else
                {
                    this.ShowLoginView();
                }
            };

            // Starts profile loading before the view is returned; the header is updated later
            // through OnUserProfileUpdated and OnVipStatusUpdated.
            this.userProfileViewModel.Initialize(false);
            return view;
        }

        private void SetHeaderColors(View view)
        {
            FrameLayout menusLayout = view.FindViewById<FrameLayout>(Resource.Id.menu_layout_top_color);
            menusLayout.SetBackgroundColor(CyleRa.Mobile.AppTheme.Droid.DroidColors.BrandPrimary);
        }

        public override void OnStart()
        {
            base.OnStart();
            // Initialize and Subscribe run on every start and are paired with Unsubscribe in
            // OnStop, so no list updates arrive while the fragment is stopped.
            this.viewModel.Initialize();
            this.viewModel.Subscribe();
            this.userProfileViewModel?.Refresh(false);
        }

        public override void OnStop()
        {
            this.viewModel.Unsubscribe();
            base.OnStop();
        }

        public override void IsBusy(bool busy)
        {
			var activity = this.Activity;
			// Does nothing once the fragment is detached from its activity.
			if (activity == null)
				return;			

			activity.InvokeActionOnUiThread(() =>
			{
				// Without the overlay view, neither the overlay nor the spinner is changed.
				if (this.fadeView != null)
				{
					// Post defers the spinner change until the refresh layout handles its message
					// queue.
					this.swipeRefreshView.Post(() => this.swipeRefreshView.Refreshing = busy);
					if (busy)
					{
                        this.fadeView.Alpha = 1.0f;
                        this.fadeView.Visibility = ViewStates.Visible;
					}
					else
					{
						// The overlay is hidden at once. The 300 ms alpha fade from 1 to 0 then
						// runs on the already hidden view, and its end handler sets Gone again if
						// the view still exists.
						this.fadeView.Alpha = 0.0f;
                        this.fadeView.Visibility = ViewStates.Gone;
						var animation = ObjectAnimator.OfFloat(this.fadeView, "alpha", 1.0f, 0.0f).SetDuration(300);
						animation.AnimationEnd += (object c, EventArgs e) =>
						{
							if (this.fadeView != null)
							{
								this.fadeView.Visibility = ViewStates.Gone;
							}
						};
						
						animation.Start();
					}
				}
			});
        }

        public override void OnError(Exception ex)
        {
            // Shows the exception message with an OK button and an empty second label, under code
            // 0, which OnDialogAction does not act on.
            ActionDialogFragment actionDialogFragment = ActionDialogFragment.NewInstance(
                "Error",
                ex.Message,
                0,
                MenuSettings.MenuResource.OkAction,
                string.Empty
                );

            actionDialogFragment.Show(this.FragmentManager, "errorDialog");
        }

        /// <summary>
        /// Called with no argument, the greeting reads "Guest".
        /// </summary>
        protected void SetGreetingUi(string name = "Guest")
        {
            this.greetingTextView.Text = name;
        }
        #region IMenuViewManager

        public void OnInitialized()
        {
        }

        /// <summary>
        /// The list data is replaced and the adapter notified only after the profile lookup,
        /// together with the greeting and the login label.
        /// </summary>
        public void OnRefresh(System.Collections.Generic.IEnumerable<GnFeatureItemBase> menuItems)
        {
            // The adapter is fetched and the items are copied with ToList now, so later changes to
            // the source sequence do not reach the list; null stays null.
            MenuViewAdapter viewAdapter = this.recyclerView.GetAdapter() as MenuViewAdapter;
            var menuData = menuItems?.ToList();
            Task.Run(async () =>
            {
                // ConfigureAwait(false) resumes on a pool thread, so every view change below goes
                // through RunActionOnUiThread.
                Cylera.Mobile.Services.Authentication.Models.UserProfile user = await Locator.Get<IAuthenticationService>().GetUserProfileAsync(false).ConfigureAwait(false);
                // A null profile counts as signed out: the greeting reads "Guest" and the label
                // offers log-in.
                bool IsAuthenticated = (user != null);
                string name = IsAuthenticated ? user.FirstName : "Guest";
                this.Activity.RunActionOnUiThread(
                    () =>
                    {
                        this.showLoginButtonView.Text = IsAuthenticated ? MenuSettings.MenuResource.EditProfile.ToUpper() : MenuSettings.MenuResource.LoginText.ToUpper();
                        this.SetGreetingUi(name: name);
                        viewAdapter.Data = menuData;
                        viewAdapter.NotifyDataSetChanged();
                    });
            });
        }

        public void ShowCreateAccountView()
        {
            this.StartActivity(typeof(AccountCreationActivity));
        }

        public void ShowLoginView()
        {
			LoginActivity.Show(this.Activity,null);
        }

        public void ShowLogOutPopUp()
        {
            const string Tag = "logoutDialog";
            // The tag lookup keeps repeated taps from stacking a second confirmation dialog.
            if (this.FragmentManager.FindFragmentByTag(Tag) == null)
            {
                ActionDialogFragment actionDialogFragment = ActionDialogFragment.NewInstance(
                    string.Empty,
                    MenuSettings.MenuResource.ConfirmLogout,
                    LogoutDialogCode,
                    MenuSettings.MenuResource.OkAction,
                    MenuSettings.MenuResource.CancelAction);
                // Registers this fragment as the dialog's target fragment.
                actionDialogFragment.SetTargetFragment(this, 0);
                actionDialogFragment.Show(this.FragmentManager, Tag);
            }
        }
        public void ShowProfileView()
        {
            this.StartActivity(typeof(PersonalProfileActivity));
        }

        public void ShowPaymentView()
        {
            FeatureExtensions.ShowFeature(GnFeatureType.GnPayPillSummary, this.Context, null);
        }

        /// <summary>
        /// Builds an explicit intent from the host activity for the given activity type.
        /// </summary>
        public void StartActivity(Type activityType)
        {
            this.StartActivity(new Intent(this.Activity, activityType));
        }
        public void OnDialogAction(int errorCode, Android.Content.DialogButtonType buttonType)
        {
            // Logs out only for the logout dialog's positive button; any other code or button is
            // ignored.
            if (errorCode == MenuFragment.LogoutDialogCode)
            {
                if (buttonType == Android.Content.DialogButtonType.Positive) this.viewModel.LogOut();
            }
        }

        public void OnDialogCancel(int dialogCode)
        {
        }
        #endregion
        #region IUserProfileViewManager
        public void OnUserProfileUpdated()
        {
            // The name is read on the calling thread, with "Guest" when there is no profile or
            // first name, and only the label update is posted to the UI thread.
            Cylera.Mobile.Services.Authentication.Models.UserProfile user = this.userProfileViewModel.UserProfile;
            string userFirstName = user?.FirstName ?? "Guest";

            this.Activity.RunActionOnUiThread(() => this.SetGreetingUi(userFirstName));
        }

        public void OnVipStatusUpdated()
        {
            bool isActive = this.userProfileViewModel.IsVip;

            // The VIP flag is read before posting, and the badge is shown when active and removed
            // from layout otherwise.
            this.Activity.RunActionOnUiThread(() => this.RefreshVipStatus(isActive));
        }

        private void RefreshVipStatus(bool active)
        {
            this.greetingVipBadge.Visibility = active ? ViewStates.Visible : ViewStates.Gone;
        }

        #endregion
        #region Lifecycle
        public override void OnDestroy()
        {
            base.OnDestroy();
            // The profile view model is disposed after the base OnDestroy; the null check covers a
            // fragment whose OnCreate never ran.
            this.userProfileViewModel?.Dispose();
        }
        #endregion
        public void OnToggleBottomCTASection(bool isAuthenticated)
        {
            this.Activity.RunActionOnUiThread(() =>
            {
                // Re-checks the activity when the posted action runs, since the fragment may have
                // detached by then.
                if (this.Activity == null) return;
                // Signed in: the create-account button is hidden and the login button is restyled
                // and relabeled Logout. Signed out: both buttons are shown with primary styles.
                // Only the signed-out branch sets the login button to visible.
                if (isAuthenticated)
                {
                    this.loginCtaButtonView.SetBackgroundColor(CyleRa.Mobile.AppTheme.Droid.DroidColors.ControlNormalSecondary);
                    this.loginCtaButtonView.SetTextColor(CyleRa.Mobile.AppTheme.Droid.DroidColors.ControlTextNormalTertiary);
                    this.createAccountCtaButtonView.Visibility = ViewStates.Gone;
                    this.loginCtaButtonView.SetText(MenuSettings.MenuResource.Logout, TextView.BufferType.Normal);
                }

                else
                {
                    this.loginCtaButtonView.Visibility = ViewStates.Visible;
                    ButtonStyles.SetInversePrimaryStyleWithBorder(this.loginCtaButtonView);
                    this.loginCtaButtonView.SetText(MenuSettings.MenuResource.Login, TextView.BufferType.Normal);
                    this.createAccountCtaButtonView.Visibility = ViewStates.Visible;

                    ButtonStyles.SetPrimaryStyle(createAccountCtaButtonView);
                    this.createAccountCtaButtonView.SetTextColor(CyleRa.Mobile.AppTheme.Droid.DroidColors.ControlTextNormalTertiary);
                }
            });
        }
        /// <summary>
        /// Overridable hook that runs an action through the host activity's UI-thread helper.
        /// </summary>
        public virtual void ExecuteActionOnUiThread(Action action) => this.Activity.InvokeActionOnUiThread(action);
        protected virtual void SetAdView()
        {
            // The ad fragment is created only once per fragment instance and is placed in the
            // carousel after its first element.
            if (this.adViewFragment == null)
            {
                this.adViewFragment = AdFragment.NewInstance(this.Context);
                this.adViewFragment.QuickLinkLocation = CyleRa.Business.QuickLinks.QuickLinkLocations.FrontCarouselAfterFirstElement;
            }
        }

        public void AddContainedRewardGaugeFragment(AdFragment containedFragment, int containerResourceId)
        {
            // Replaces whatever fragment is in the container without a back-stack entry, so back
            // does not restore the previous one.
            this.FragmentManager.BeginTransaction()
                .Replace(containerResourceId, containedFragment)
                .Commit();
        }
    }
}
