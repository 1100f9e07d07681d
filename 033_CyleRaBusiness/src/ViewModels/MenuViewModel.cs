/*
 * Builds the side-menu feature list and keeps it current. Initialize starts two background jobs, a
 * membership check that ends by rebuilding the menu and an immediate rebuild, so the menu can be
 * built twice. Each rebuild reads the sign-in state, takes the active menu features, relabels the
 * rewards and debug entries, adds a memberships entry for members, and drops advertisement entries
 * when config or location rules out ads. Subscribe hooks four auth events to the same rebuild, and
 * Dispose or Unsubscribe removes them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Cylera.Mobile.Services.AuthenticationService;
using Cylera.Mobile.Services.Authentication.Models;
using Cylera.Mobile.TeetimesResult.Providers;
using CyleRa.Business.Features;
using CyleRa.Business.Helpers;
using CyleRa.Business.Resources;
using CyleRa.Business.Services.AppConfig;
using CyleRa.Business.Services.AboutPage;
using CyleRa.Business.Service;
using CyleRa.Business.Store;
using CyleRa.Model;
using SolreZo.AppConfig;

namespace CyleRa.Business.ViewModels
{
    public class MenuViewModel : IDisposable
    {
        protected readonly IMenuViewManager viewManager;

        protected readonly IAuthenticationService _authService;
        protected readonly IMembershipsStoreService _membershipsStoreService;
        /// <summary>
        /// Uses an as-cast, so this field is null when the registered IGeolocatorProvider is some
        /// other type.
        /// </summary>
        protected readonly CrossGeolocatorProvider _geolocatorProvider;

        protected MenuAdConfig MenuAdConfig
        {
            // Read from AppConfigService on every access, so each rebuild sees the current config.
            get => AppConfigService.Configs.MenuAdConfig;
        }
        
        protected bool UserHasMemberships => _membershipsStoreService.IsUserHasMemberships;

        public MenuViewModel(IMenuViewManager viewManager)
        {
            this.viewManager = viewManager;
            _geolocatorProvider = Locator.Get<IGeolocatorProvider>() as CrossGeolocatorProvider;
            _membershipsStoreService = Locator.Get<IMembershipsStoreService>();
            _authService = Locator.Get<IAuthenticationService>();
        }

        public async Task<bool> IsAuthAsync()
        {
            bool isAutheticated = await _authService.IsAuthenticated().ConfigureAwait(false);
            return isAutheticated;
        }

        public void Subscribe()
        {
            _authService.AuthenticationSuccess += TriggerRefreshMenu;
            _authService.AuthenticationError += TriggerRefreshMenu;
            _authService.LogOutSuccess += TriggerRefreshMenu;
            _authService.OnAccountUpdatedEvent += TriggerRefreshMenu;
        }

        public void Unsubscribe()
        {
            _authService.AuthenticationSuccess -= TriggerRefreshMenu;
            _authService.AuthenticationError -= TriggerRefreshMenu;
            _authService.LogOutSuccess -= TriggerRefreshMenu;
            _authService.OnAccountUpdatedEvent -= TriggerRefreshMenu;
        }

        public void Dispose()
        {
            Unsubscribe();
        }

        public void Initialize()
        {
            // Neither task is awaited, and they run concurrently. The membership task ends with
            // its own UpdateMenu call, so one rebuild happens after membership state is known.
            Task.Run(GetMembershipDetailsForUserAsync);
            Task.Run(UpdateMenu);
        }

        /// <summary>
        /// Busy is set first and cleared in finally, so the indicator clears even when loading
        /// throws; such failures go only to debug output.
        /// </summary>
        protected async Task UpdateMenu()
        {
            viewManager.IsBusy(true);
            try
            {
                await LoadMenu().ConfigureAwait(false);
            }
            catch (Exception ex)
            {
                System.Diagnostics.Debug.WriteLine(ex);
            }
            finally
            {
                viewManager.IsBusy(false);
            }
        }

        protected async Task LoadMenu()
        {
            var isAuthenticated = await _authService.IsAuthenticated().ConfigureAwait(false);
            // The bottom call-to-action section is toggled before the menu is built, so it updates
            // even if building the menu fails.
            viewManager?.OnToggleBottomCTASection(isAuthenticated);
            var menu = await GetMenu(isAuthenticated).ConfigureAwait(false);
            viewManager?.OnRefresh(menu);
        }

        protected virtual async Task<IEnumerable<GnFeatureItemBase>> GetMenu(bool isAuthenticated)
        {
            var menu = await CyleraFeaturesConstant.GetActiveFeatures(CyleraFeaturesConstant.MenuFeatures)
                        .ConfigureAwait(false);

            if (isAuthenticated)
            {
                // Only the first item of type ElreLixRewards or Rewards is relabelled.
                GnFeatureItemBase rewardsItem = menu.Where(item =>
                        item.Type == GnFeatureType.ElreLixRewards ||
                        item.Type == GnFeatureType.Rewards)
                    .FirstOrDefault();
                if (rewardsItem != null)
                {
                    UserProfile userProfile = await _authService.GetUserProfileAsync(false)
                        .ConfigureAwait(false);
                    if (userProfile != null)
                    {
                        var isVip = await SubscriptionHelper.IsSubscriptionActiveForEmailAsync(userProfile.EmailAddress, false).ConfigureAwait(false);
                        // A VIP user sees "Rewards & Credits", and everyone else keeps the item's
                        // existing label.
                        rewardsItem.SetLabel(isVip ? "Rewards & Credits" : rewardsItem.Label);
                    }
                }

                if (UserHasMemberships)
                {
                    // Added only for signed-in users with memberships, and inserted at index 0 so
                    // it heads the menu.
                    var item = new GnFeatureItem(1, GnFeatureType.UserMemberships, GnFeatureZone.MenuZone, CourseAppsResources.MembershipView);
                    var list = menu.ToList();
                    list.Insert(0, item);
                    menu = list;
                }
            }

            GnFeatureItemBase debugItem = menu.Where(x => x.Type == GnFeatureType.Debug).FirstOrDefault();
            if (debugItem != null)
            {
                // For an app version of "5.2.1" the label becomes "v5.2.1 Debug".
                debugItem.SetLabel($"v{AboutPageResource.AppVersion} Debug");
            }

            if (await ShouldRemoveAdsAsync(menu))
            {
                // Where is lazy, so the filter runs when the returned sequence is enumerated.
                return menu.Where(x => x.Type != GnFeatureType.Advertisement);
            }

            return menu;
        }

        /// <summary>
        /// Returns true when ad items exist and either the ad config is disabled, or it is
        /// geo-specific and the location check fails. When there are no ad items, the config is not
        /// read and the result is false.
        /// </summary>
        protected virtual async Task<bool> ShouldRemoveAdsAsync(IEnumerable<GnFeatureItemBase> menuItems)
        {
            if (menuItems.Any(x => x.Type == GnFeatureType.Advertisement))
            {
                if (MenuAdConfig.Enabled == false)
                {
                    return true;
                }
                else if (MenuAdConfig.IsGeoSpecific)
                {
                    bool isGeoAllowed = await _geolocatorProvider.CheckIfAllowedByGeoAsync(MenuAdConfig.GeoAvailability);
                    if (!isGeoAllowed)
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Every subscribed auth event lands here and starts a fresh background rebuild.
        /// </summary>
        protected void TriggerRefreshMenu(object sender, EventArgs args) => RefreshMenu();

        public void RefreshMenu()
        {
            Task.Run(UpdateMenu);
        }

        public void LogOut()
        {
            // This method itself does not rebuild the menu; any refresh comes from the auth event
            // handlers hooked by Subscribe.
            Task.Run(async () =>
            {
                viewManager.IsBusy(true);

                await _authService.InvalidateAuthenticationAsync();

                viewManager.IsBusy(false);
            });
        }

        /// <summary>
        /// Awaits the membership check first, so the rebuild that follows reads updated membership
        /// state.
        /// </summary>
        private async Task GetMembershipDetailsForUserAsync()
        {
            await _membershipsStoreService
                .CheckIfUserHasMembershipsAsync()
                .ConfigureAwait(false);

            await UpdateMenu();
        }
    }
}
