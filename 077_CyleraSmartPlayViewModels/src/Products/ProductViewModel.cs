/*
 * Drives a product menu screen. It reads categories and products from the menu service, builds
 * list rows whose callbacks route back into this class for selection and cart changes, and pushes
 * results to the view manager. Loading and checkout run on thread-pool tasks, so every view update
 * goes through InvokeActionOnMainThread. The menuAdItem and idCategory fields carry state from the
 * initial Load to later group or parent selections. The view manager's BackFromLogin flag links
 * ShowCheckoutAsync to a later BackToLoginAction.
 */
using Cylera.Mobile.Services.AuthenticationService;
using Cylera.Smart.Play.Model.Services.Carts;
using Cylera.Smart.Play.Model.Services.Menus;
using Cylera.Smart.Play.Model.Services.Orders;
using Cylera.Smart.Play.Model.Services.Vendor;
using Cylera.Smart.Play.ViewModels.Menus.Data;
using Cylera.Smart.Play.ViewModels.Products.Data;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Cylera.Smart.Play.ViewModels.Products
{
    public class ProductViewModel : IDisposable
    {
        protected readonly ISmartPlayOrderService orderServiceProvider;

        protected readonly IAuthenticationService authenticationService;

        protected readonly IProductsViewManager viewManager;

        /// <summary>
        /// Fetched once per load by GetMenuAdItemAsync and reused by InsertTopAdIfNeeded for later
        /// group and parent selections; null means no ad row.
        /// </summary>
        protected ProductMenuAdItem menuAdItem;

        protected string idMenu = null;
        protected string idCategory = null;

        protected ISmartPlayMenuService MenuServiceProvider => orderServiceProvider?.MenuService;
        protected ISmartPlayCartService CartServiceProvider => orderServiceProvider?.CartService;
        public ISmartPlayVendorService VendorService => orderServiceProvider?.VendorService;

        public ProductViewModel(
            IProductsViewManager viewManager,
            ISmartPlayOrderService orderServiceProvider,
            IAuthenticationService authenticationService)
        {
            this.orderServiceProvider = orderServiceProvider ?? throw new ArgumentNullException(nameof(orderServiceProvider));
            this.authenticationService = authenticationService ?? throw new ArgumentNullException(nameof(authenticationService));
            this.viewManager = viewManager ?? throw new ArgumentNullException(nameof(viewManager));
        }

        public virtual void Initialize()
        {
            // Clears any pending return-from-login state, so BackToLoginAction does nothing until
            // ShowCheckoutAsync sets it again.
            viewManager.BackFromLogin = false;
        }


        public virtual void SubscribeEvents()
        {
        }

        public virtual void UnsubscribeEvents()
        {
        }

        public virtual void Load(string menuId, string productGroupId)
        {
            // Fire-and-forget: returns before loading finishes, and results arrive through the
            // view manager.
            Task.Run(() => LoadAsync(menuId, productGroupId));
        }

        protected virtual async Task LoadAsync(string menuId, string productGroupId)
        {
            // Stored before the session check; idCategory is read later by SelectParentItem.
            idMenu = menuId;
            idCategory = productGroupId;

            try
            {
            var valid = await VendorService.ValidateSessionExpirationAsync();
            // When the session is not valid nothing is sent to the view; only the busy indicator
            // is cleared in finally.
            if (valid)
            {
                int categorySelectedPosition;
                var groupItems = LoadCategories(menuId, productGroupId, out categorySelectedPosition);
                var productItems = LoadProducts(menuId, productGroupId);


                // The ad must be fetched before InsertTopAdIfNeeded runs, because that method
                // reads this field rather than taking the ad as an argument.
                menuAdItem = await GetMenuAdItemAsync();
                productItems = InsertTopAdIfNeeded(productItems);

                InvokeActionOnMainThread(() => viewManager.OnResultProducts(productItems, groupItems, categorySelectedPosition, 0));
                InvokeActionOnMainThread(() => viewManager.UpdateCartCount(CartServiceProvider.CartCount));
            }
            }
            finally
            {
                // Runs even when the session check or loading throws, so the view's busy state is
                // cleared.
                IsBusy(false);
            }
        }

        protected virtual IList<BaseExtendedMenuItem> InsertTopAdIfNeeded(IList<BaseExtendedMenuItem> items)
        {
            // Leaves the list unchanged when there is no ad, when it already starts with an ad, or
            // when it is empty. The first-item check matters because SelectParentItem passes a
            // parent's own child list, which this method changes in place; touching the same
            // parent twice would otherwise stack two ads.
            if (menuAdItem == null || items?.FirstOrDefault() is ProductMenuAdItem || items.Count == 0)
            {
                return items;
            }
            items.Insert(0, menuAdItem);
            return items;
        }

        protected virtual async Task<ProductMenuAdItem> GetMenuAdItemAsync()
        {
            // The base view model shows no ad; overrides can supply one.
            return null;
        }

        protected virtual List<MenuItemGroup> LoadCategories(string menuId, string productGroupId, out int itemSelectedPosition)
        {
            var groups = MenuServiceProvider.GetProductGroupList(menuId);
            var listGroups = new List<MenuItemGroup>();
            var index = 0;
            itemSelectedPosition = 0;

            // Example: with groups A, B, C and productGroupId equal to B's id, A gets alternate
            // true (index 0) and B gets false. The selected position becomes 2 because index is
            // incremented before it is recorded; no match leaves 0.
            foreach (var item in groups)
            {
                var selected = item.Id == productGroupId;

                // Tapping a group reloads products for the same menu through SelectProductGroup.
                var groupItem = new MenuItemGroup(
                    item.Id,
                    item.Name,
                    () => SelectProductGroup(menuId, item.Id),
                    (index++) % 2 == 0,
                    selected);
                if (selected)
                    itemSelectedPosition = index;
                listGroups.Add(groupItem);
            }
            return listGroups;
        }

        protected virtual IList<BaseExtendedMenuItem> LoadProducts(string menuId, string productGroupId)
        {
            // A null product list is treated as empty, giving an empty result.
            var productBooks = MenuServiceProvider.GetProductList(menuId, productGroupId) ?? new List<Model.DataContracts.Product>();

            var items = new List<BaseExtendedMenuItem>();
            var isParent = false;

            foreach (var product in productBooks)
            {
                ProductItemParent parentItem = null;

                // More than one variant makes a parent row holding one child per variant, and a
                // single variant becomes a flat row. A product with null or no variants adds
                // nothing.
                if (product.ProductVariants?.Count > 1)
                {
                    isParent = true;
                    parentItem = new ProductItemParent(
                        product.Id,
                        product.ProductName,
                        System.Drawing.Color.Black,
                        (x) => SelectParentItem(product.ProductName, x));
                }
                else
                {
                    isParent = false;
                }

                if (product.ProductVariants != null)
                {
                    foreach (var productVariant in product.ProductVariants)
                    {
                        // Children of a parent are named "Product - Variant"; a lone variant uses
                        // only its own name.
                        var productName = product.ProductVariants.Count > 1 ?
                            $"{product.ProductName} - {productVariant.Name}" : productVariant.Name;

                        // Each row's callbacks are bound to its variant id, and its starting
                        // quantity comes from the cart, so rows reflect items already added.
                        var item = new ProductItem(
                            productVariant.Id,
                            productName,
                            productVariant.Price,
                            System.Drawing.Color.Black,
                            (x) => SelectItem(productVariant.Id),
                            () => AddProductToCart(productVariant.Id),
                            () => RemoveProductToCart(productVariant.Id),
                            (x) => ModifyQuantityOnCart(productVariant.Id, x),
                            CartServiceProvider.ProductQuantityOnCart(productVariant.Id)
                            );


                        if (isParent)
                        {
                            parentItem?.ProductItems.Add(item);
                        }
                        else
                        {
                            items.Add(item);
                        }
                    }
                }

                if (isParent)
                {
                    // Added after its children are filled, so its summed Quantity is complete when
                    // shown.
                    items.Add(parentItem);
                }
            }

            return items;
        }

        public virtual async Task BackToLoginAction()
        {
            // Acts only once per login detour: the flag set by ShowCheckoutAsync is cleared before
            // the await, so a second call finds it false.
            if (viewManager.BackFromLogin)
            {
                viewManager.BackFromLogin = false;

                var IsAuthenticated = await authenticationService.IsAuthenticated();
                // Guest mode reaches checkout even without authentication.
                if (IsAuthenticated || orderServiceProvider.IsGuestMode)
                {
                    if (orderServiceProvider.IsGuestMode)
                    {
                        try
                        {
                            // Clears any stored guest card before checkout; failures here are
                            // ignored so checkout still opens.
                            orderServiceProvider.PaymentProvider.GetGuestWallet().CreditCard = null;
                        }
                        catch
                        { }
                    }
                    InvokeActionOnMainThread(viewManager.ShowCheckoutView);
                }
            }
        }

        public virtual void ShowCheckout()
        {

            // Busy is set here and cleared in the finally block of ShowCheckoutAsync.
            IsBusy(true);
            Task.Run(ShowCheckoutAsync);
        }

        public virtual async Task ShowCheckoutAsync()
        {
            try
            {
            var IsAuthenticated = await authenticationService.IsAuthenticated();

            if (!IsAuthenticated)
            {
                // Set before showing login so BackToLoginAction can continue to checkout when the
                // user returns.
                viewManager.BackFromLogin = true;
                InvokeActionOnMainThread(viewManager.ShowLoginView);
            }
            else
            {
                InvokeActionOnMainThread(viewManager.ShowCheckoutView);
            }
            }
            finally
            {
                IsBusy(false);
            }
        }

        public virtual void SelectProductGroup(string menuId, string groupId)
        {
            // Runs synchronously on the caller's thread; both busy updates are queued through the
            // main-thread dispatcher in order.
            IsBusy(true);

            // Stored so SelectParentItem, which has no group argument, reports the right category.
            idCategory = groupId;

            var productList = LoadProducts(menuId, groupId);
            productList = InsertTopAdIfNeeded(productList);
            InvokeActionOnMainThread(() => viewManager.UpdateProductList(productList, groupId));

            IsBusy(false);
        }

        public virtual void SelectParentItem(string parentName, IList<BaseExtendedMenuItem> productList)
        {
            // The list is the parent's own child collection, so the ad is inserted into it
            // directly.
            productList = InsertTopAdIfNeeded(productList);
            InvokeActionOnMainThread(() => viewManager.UpdateProductList(productList, idCategory, parentName));
        }

        protected virtual void SelectItem(string productId)
        {
            InvokeActionOnMainThread(() => viewManager.SelectItem(productId));
        }

        protected virtual void AddProductToCart(string productId)
        {
            // The cart returns the product's new quantity, which is pushed to the selected row
            // together with the refreshed total count.
            var quantity = CartServiceProvider.AddProduct(productId, true);
            InvokeActionOnMainThread(() => viewManager.UpdateCartCount(CartServiceProvider.CartCount));
            InvokeActionOnMainThread(() => viewManager.UpdateProductSelected(quantity));
        }

        protected virtual void RemoveProductToCart(string productId)
        {
            var quantity = CartServiceProvider.RemoveProduct(productId);
            InvokeActionOnMainThread(() => viewManager.UpdateCartCount(CartServiceProvider.CartCount));
            InvokeActionOnMainThread(() => viewManager.UpdateProductSelected(quantity));
        }

        protected virtual void ModifyQuantityOnCart(string id, int quantity)
        {
            CartServiceProvider.ModifyQuantityProduct(id, quantity);
            InvokeActionOnMainThread(() => viewManager.UpdateCartCount(CartServiceProvider.CartCount));
            // Unlike add and remove, this reports the requested quantity rather than a value
            // returned by the cart.
            InvokeActionOnMainThread(() => viewManager.UpdateProductSelected(quantity));
        }

        protected virtual void InvokeActionOnMainThread(Action action) => viewManager.InvokeActionOnMainThread(action);

        protected virtual void IsBusy(bool isBusy)
        {
            // Marshalled like the other view updates, so it can be called from background tasks.
            InvokeActionOnMainThread(() => { viewManager.IsBusy(this, isBusy); });
        }

        public virtual void SetGuestLogin(string email, string phone)
        {
            orderServiceProvider.GuestEmail = email;
            orderServiceProvider.GuestPhone = phone;
            // Enabling guest mode lets BackToLoginAction go to checkout without authentication.
            orderServiceProvider.IsGuestMode = true;
        }

        protected async Task GetGuestToken()
        {
            // Uses the guest email set by SetGuestLogin; on failure the existing token is left
            // unchanged.
            var response = await authenticationService.GetGuestTokenAsync(orderServiceProvider.GuestEmail);
            if (response.Success)
            {
                orderServiceProvider.GuestToken = response.Result.Value;
            }
        }

        /// <summary>
        /// The parameterless overload leaves guest mode and clears the stored contact details.
        /// </summary>
        public virtual void SetGuestLogin()
        {
            orderServiceProvider.GuestEmail = null;
            orderServiceProvider.GuestPhone = null;
            orderServiceProvider.IsGuestMode = false;
        }

        /// <summary>
        /// Fire-and-forget; the result of the check is discarded here.
        /// </summary>
        public virtual void ValidateSessionExpiration()
            => Task.Run(() => orderServiceProvider.VendorService.ValidateSessionExpirationAsync());

        public virtual void Dispose()
        {
            // The base SubscribeEvents and UnsubscribeEvents are empty; subclasses that add
            // subscriptions get them removed here on disposal.
            UnsubscribeEvents();
        }

    }
}
