/*
 * View model for a purchase menu screen. It validates the vendor session, starts a purchase order,
 * and turns the menu service's response event into a flat list of menu headers and product groups
 * for the view. Results arrive through events on the order service's menu, cart and vendor
 * services, so SubscribeEvents must run before Load; Initialize hooks the session-expired event
 * separately, and Dispose removes both. Every view update goes through the view manager's
 * main-thread invoker. BackFromLogin carries the login detour of ShowCheckoutAsync back into
 * BackToLoginAction.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using Cylera.Mobile.Services.Authentication.Models;
using Cylera.Mobile.Services.AuthenticationService;
using Cylera.Mobile.Services.Common.Models;
using Cylera.Smart.Play.Model.DataContracts;
using Cylera.Smart.Play.Model.DataContracts.Relatives;
using Cylera.Smart.Play.Model.Services.Orders;
using Cylera.Smart.Play.ViewModels.Menus.Data;
using Cylera.Smart.Play.ViewModels.Utils;

namespace Cylera.Smart.Play.ViewModels.Menus
{
    public class MenuViewModel : IDisposable
    {
        protected readonly IMenuViewManager viewManager;
        protected readonly ISmartPlayOrderService orderService;
        protected readonly IAuthenticationService authenticationService;
        /// <summary>
        /// A new source is created on each valid LoadAsync, so Cancel targets the most recent order
        /// start. It is null until the first valid load, which is why Cancel uses a
        /// null-conditional call.
        /// </summary>
        protected CancellationTokenSource MenuLoad;
        /// <summary>
        /// Cleared by SelectCategory after one accepted tap and set true again by LoadAsync or
        /// BackToLoginAction, so repeated taps open a category only once.
        /// </summary>
        public bool EnableActionClick { get; set; } 

        public MenuViewModel(IMenuViewManager viewManager, ISmartPlayOrderService orderService, IAuthenticationService authenticationService)
        {
            this.viewManager = viewManager ?? throw new ArgumentNullException(nameof(viewManager));
            this.orderService = orderService ?? throw new ArgumentNullException(nameof(orderService));
            this.authenticationService = authenticationService ?? throw new ArgumentNullException(nameof(authenticationService));
        }

        public virtual void Initialize()
        {
            // Reset so a stale login detour does not reopen checkout in BackToLoginAction.
            viewManager.BackFromLogin = false;

            // Only the session-expired event is hooked here; menu and cart events need
            // SubscribeEvents.
            SubscribeSectionExpiredEvent();
        }

        public virtual void SubscribeEvents()
        {
            // Calling this twice without UnsubscribeEvents adds duplicate handlers, and each
            // callback then runs twice.
            orderService.MenuService.LoadMenuResponse += OnLoadMenuResponse;
            orderService.MenuService.Error += OnMenuError;
            orderService.CartService.LoadCartResponse += OnLoadCartResponse;
        }

        public virtual void UnsubscribeEvents()
        {
            orderService.MenuService.LoadMenuResponse -= OnLoadMenuResponse;
            orderService.MenuService.Error -= OnMenuError;
            orderService.CartService.LoadCartResponse -= OnLoadCartResponse;
        }

        public virtual void SubscribeSectionExpiredEvent()
        {
            orderService.VendorService.SessionExpired += OnSessionExpired;
        }

        public virtual void UnsubscribeSectionExpiredEvent()
        {
            orderService.VendorService.SessionExpired -= OnSessionExpired;
        }

        public virtual void Load()
        {
            // Fire-and-forget: the caller never observes exceptions from LoadAsync, and results
            // come back only through the subscribed events.
            Task.Run(LoadAsync);
        }

        public virtual async Task LoadAsync()
        {
            IsBusy(true);
            var valid = await orderService.VendorService.ValidateSessionExpirationAsync(true);
            // On a valid session the busy indicator stays on; OnLoadMenuResponse or OnMenuError
            // turns it off.
            if(valid)
            {
                MenuLoad = new CancellationTokenSource();
                EnableActionClick = true;
                orderService.StartPurchaseOrder(MenuLoad.Token);
            }
            else
            {
                IsBusy(false);
            }
        }
        protected virtual void OnSessionExpired(object sender, EventArgs e)
        {
            // Marshals the view's session-expired handler onto the main thread.
            viewManager.InvokeActionOnMainThread(viewManager.OnSessionExpired);
        }

        public virtual void Cancel()
        {
            MenuLoad?.Cancel();
        }

        public FacilityVendorDetail GetFacility()
        {
            // Returns null if the order service or its vendor service is null, though the
            // constructor already rejects a null orderService.
            return orderService?.VendorService?.ActiveFacility;
        }

        protected virtual void OnMenuError(object sender, Exception e)
        {
            // Busy is cleared first. Timeout and no-internet errors both show the timeout message;
            // any other exception shows the menu-issue message.
            IsBusy(false);
            if (e is TimeoutException)
            {
                InvokeActionOnMainThread(() => viewManager.OnErrorMessage(CommonText.ErrorTimeoutMessage));
            }
            else if (e is Cylera.Mobile.Services.Common.MessageHandler.NoInternetException)
            {
                InvokeActionOnMainThread(() => viewManager.OnErrorMessage(CommonText.ErrorTimeoutMessage));
            }
            else
            {
                InvokeActionOnMainThread(() => viewManager.OnErrorMessage(CommonText.ErrorMenuIssueMessage));
            }
        }

        protected virtual void OnLoadMenuResponse(object sender, IList<Menu> menuList)
        {
            // A null or empty list reports menu-not-found; busy is still cleared at the end.
            if (menuList == null || menuList.Count <= 0)
            {
                InvokeActionOnMainThread(() => viewManager.OnErrorMessage(CommonText.MessageMenuNotFound));
            }
            else
            {
                var menuItems = new List<MenuItem>();

                foreach (var menu in menuList)
                {
                    // Example: with two menus the list becomes header A, A's groups, header B, B's
                    // groups; with one menu no header is added and only its groups appear.
                    if(menuList.Count > 1)
                    {
                        menuItems.Add(new MenuItemMenu(menu.Name, Color.AliceBlue));
                    }

                    if(menu.ProductGroups != null)
                    {
                        foreach (var @group in menu.ProductGroups)
                        {
                            // The lowercased, whitespace-stripped group name builds the icon key:
                            // "Hot Drinks" becomes "hotdrinks", giving "ic_hotdrinks", and a null
                            // name gives "ic_".
                            var idGroup = $"{group?.Name?.ToLower() ?? string.Empty}";
                            idGroup = Regex.Replace(idGroup, @"\s", string.Empty);
                            var image = $"ic_{idGroup}";
                            // The selected image uses the raw name, with spaces and case kept,
                            // e.g. "Hot DrinksBtn.png".
                            var imageSelected = $"{group.Name}Btn.png";
                            // Lifted comparison: a null group or a null product list gives false
                            // rather than an exception.
                            var isHasItems = group?.Products?.Count > 0;
                            var isHasPackages = group?.Packages?.Count > 0;
                            // The lambda captures this menu and group, so each entry selects its
                            // own category when tapped.
                            menuItems.Add(new MenuItemGroup(group.Id, group.Name, image, imageSelected, () => SelectCategory(menu.Id, group.Id), isHasItems, isHasPackages, false));
                        }
                    }
                }
                InvokeActionOnMainThread(() => viewManager.OnResultMenu(menuItems));
            }

            IsBusy(false);
        }

        public virtual void ShowCheckout()
        {
            // Busy is set before the task starts and cleared at the end of ShowCheckoutAsync.
            IsBusy(true);
            Task.Run(ShowCheckoutAsync);
        }

        public virtual async Task BackToLoginAction()
        {
            // Acts only after ShowCheckoutAsync sent the user to login. The flag is cleared at
            // once, so a second call skips this block.
            if (viewManager.BackFromLogin)
            {
                viewManager.BackFromLogin = false;
                var IsAuthenticated = await this.authenticationService.IsAuthenticated();
                // Guest mode also proceeds to checkout when the user is not authenticated.
                if (IsAuthenticated || this.orderService.IsGuestMode)
                {
                    if (this.orderService.IsGuestMode)
                    {
                        //Clean CheckoutWallet
                        try
                        {
                            // Clears any card held in the guest wallet. Any exception from the
                            // wallet lookup is swallowed, so checkout still opens.
                            this.orderService.PaymentProvider.GetGuestWallet().CreditCard = null;
                        }
                        catch
                        {

                        }
                    }
                    InvokeActionOnMainThread(viewManager.ShowCheckoutView);
                }
            }

            // Re-enabled whether or not checkout was shown.
            EnableActionClick = true;
        }

        public virtual async Task ShowCheckoutAsync()
        {
            var IsAuthenticated = await authenticationService.IsAuthenticated();
            if (IsAuthenticated == false)
            {
                // Set before showing login so BackToLoginAction can resume checkout on return.
                viewManager.BackFromLogin = true;
                InvokeActionOnMainThread(viewManager.ShowLoginView);
            }
            else
            {
                InvokeActionOnMainThread(viewManager.ShowCheckoutView);
            }

            IsBusy(false);
        }

        protected virtual void OnLoadCartResponse(object sender, int cartCount)
        {
            InvokeActionOnMainThread(() => viewManager.UpdateCartCount(cartCount));
        }

        protected virtual void SelectCategory(string menuId, string categoryId)
        {
            // Once a tap is accepted, further taps are ignored until EnableActionClick is set true
            // again.
            if (EnableActionClick)
            {
                EnableActionClick = false;
                InvokeActionOnMainThread(() => viewManager.LoadCategoryProducts(menuId, categoryId));
            }
        }

        protected virtual void InvokeActionOnMainThread(Action action) => viewManager.InvokeActionOnMainThread(action);
        protected virtual void IsBusy(bool isBusy)
        {
            InvokeActionOnMainThread(() => viewManager.IsBusy(this, isBusy));
        }

        public virtual void InvalidateCache()
        {
            orderService.InvalidateCache();
        }

        public virtual void SetGuestLogin(string email, string phone)
        {
            // Both values are trimmed, a null stays null, and the order service switches to guest
            // mode.
            orderService.GuestEmail = email?.Trim();
            orderService.GuestPhone = phone?.Trim();
            orderService.IsGuestMode = true;
        }

        protected async Task GetGuestToken()
        {
            // Uses the stored GuestEmail, so SetGuestLogin(email, phone) must run first. On an
            // unsuccessful response the existing GuestToken is kept.
            var response = await authenticationService.GetGuestTokenAsync(orderService.GuestEmail, false);
            if(response.Success)
            {
                orderService.GuestToken = response.Result.Value;
            }
        }

        public virtual void SetGuestLogin()
        {
            // This no-argument overload leaves guest mode and clears the stored email and phone;
            // GuestToken is left as it is.
            orderService.GuestEmail = null;
            orderService.GuestPhone = null;            
            orderService.IsGuestMode = false;
        }

        /// <summary>
        /// Fire-and-forget; the boolean result of the validation is discarded.
        /// </summary>
        public virtual void ValidateSessionExpiration() => Task.Run(() => orderService.VendorService.ValidateSessionExpirationAsync(true));

        public virtual void Dispose()
        {
            // Removes both sets of subscriptions; removing a handler that was never added has no
            // effect on a C# event.
            UnsubscribeSectionExpiredEvent();
            UnsubscribeEvents();
        }
    }
}
