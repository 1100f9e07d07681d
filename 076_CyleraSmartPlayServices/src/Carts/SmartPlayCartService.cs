namespace Cylera.Smart.Play.Services.Carts
{
    using Akavache;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Reactive.Linq;
    using System.Threading.Tasks;
    using Cylera.Smart.Play.Model.Data;
    using Cylera.Smart.Play.Model.DataContracts;
    using Cylera.Smart.Play.Model.Services.Carts;
    using Cylera.Smart.Play.Model.Services.Menus;

    /// <summary>
    /// Smart Play cart service
    /// </summary>
    /// <seealso cref="Cylera.Smart.Play.Model.Services.Carts.ISmartPlayCartService" />
    public class SmartPlayCartService : ISmartPlayCartService
    {
        /// <summary>
        /// Occurs when [load cart response].
        /// </summary>
        public event EventHandler<int> LoadCartResponse;

        /// <summary>
        /// Occurs when [error].
        /// </summary>
        public event EventHandler<Exception> Error;

        /// <summary>
        /// Gets or sets the cart.
        /// </summary>
        /// <value>
        /// The cart.
        /// </value>
        public Cart Cart { get; set; }

        /// <summary>
        /// The menu service
        /// </summary>
        protected readonly ISmartPlayMenuService menuService;

        /// <summary>
        /// The expiration cart time
        /// </summary>
        protected TimeSpan expirationCartTime = new TimeSpan(6, 0, 0);

        /// <summary>
        /// Gets the cart count.
        /// </summary>
        /// <value>
        /// The cart count.
        /// </value>
        public virtual int CartCount
        {
            // Counts units, not lines, e.g. two lines of quantity 2 and 3 give 5; a null cart
            // gives 0.
            get
            {
                int quantity = 0;
                if (Cart != null)
                {
                    foreach (KeyValuePair<string, BaseProductCart> item in Cart.ProductsCart)
                    {
                        quantity += item.Value.Quantity;
                    }
                }

                return quantity;
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SmartPlayCartService"/> class.
        /// </summary>
        /// <param name="menuService">The menu service.</param>
        /// <exception cref="ArgumentNullException">menuService</exception>
        public SmartPlayCartService(ISmartPlayMenuService menuService)
        {
            this.menuService = menuService ?? throw new ArgumentNullException("menuService");
        }

        /// <summary>
        /// Loads the cart asynchronous.
        /// </summary>
        /// <returns></returns>
        public async virtual Task LoadCartAsync(string courseId)
        {
            // The cart is keyed by course id, so each course keeps its own cart; when none is
            // cached, a new empty cart is stored with a six-hour expiry.
            Cart = await BlobCache.LocalMachine.GetOrCreateObject(courseId, () => new Cart(courseId), DateTimeOffset.Now.Add(expirationCartTime));
            LoadCartResponse?.Invoke(this, CartCount);
        }

        /// <summary>
        /// Fill cart with invoice
        /// </summary>
        /// <param name="Items">The items.</param>
        public virtual void FillCartWithInvoice(IList<InvoiceItem> Items)
        {
            // The previous contents are replaced, not merged. Each invoice line adds one unit, so
            // repeated variant ids add up, e.g. three lines of one variant give quantity 3.
            Cart.ProductsCart = new Dictionary<string, BaseProductCart>();
            foreach (InvoiceItem item in Items)
            {
                // Saving is deferred so the rebuilt cart is written once, after the loop.
                AddProduct(item.VariantId, false);
            }

            SaveCart();
        }

        /// <summary>
        /// Verify products on menu
        /// </summary>
        public virtual void VerifyProductsOnMenu()
        {
            // Ids are collected first because removing from a dictionary while enumerating it
            // throws.
            List<string> itemsToRemove = new List<string>();
            foreach (var product in Cart.ProductsCart)
            {
                if (!menuService.ExistProduct(product.Key))
                {
                    itemsToRemove.Add(product.Key);
                }
            }

            foreach (string id in itemsToRemove)
            {
                Cart.ProductsCart.Remove(id);
            }

            // The cart is saved and its count reported even when nothing was removed.
            SaveCart();
            LoadCartResponse?.Invoke(this, CartCount);
        }

        /// <summary>
        /// Adds the product.
        /// </summary>
        /// <param name="id">The productId.</param>
        /// <param name="save">if set to <c>true</c> [save].</param>
        /// <returns>Quantity</returns>
        public virtual int AddProduct(string id, bool save = true)
        {
            // An existing line grows by one; a new id starts at quantity 1. Callers that batch
            // additions pass save false and save once afterwards.
            if (Cart.ProductsCart.ContainsKey(id))
            {
                Cart.ProductsCart.TryGetValue(id, out BaseProductCart product);
                product.Quantity++;
                if (save)
                {
                    SaveCart();
                }

                return product.Quantity;
            }
            else
            {
                Cart.ProductsCart.Add(id, new BaseProductCart(id, 1));
                if (save)
                {
                    SaveCart();
                }

                return 1;
            }
        }

        /// <summary>
        /// Removes the product.
        /// </summary>
        /// <param name="id">The id.</param>
        /// <returns>
        /// Quantity
        /// </returns>
        public virtual int RemoveProduct(string id)
        {
            if (Cart.ProductsCart.ContainsKey(id))
            {
                Cart.ProductsCart.TryGetValue(id, out BaseProductCart product);
                product.Quantity--;
                // A line that reaches zero is removed, so the cart never keeps entries with zero
                // or negative quantity.
                if (product.Quantity <= 0)
                {
                    Cart.ProductsCart.Remove(id);
                    SaveCart();
                    return 0;
                }
                else
                {
                    SaveCart();
                    return product.Quantity;
                }
            }

            // An id not in the cart leaves it untouched and unsaved.
            return 0;
        }

        /// <summary>
        /// Modifies the quantity product.
        /// </summary>
        /// <param name="id">The id.</param>
        /// <param name="quantity">The quantity.</param>
        public virtual void ModifyQuantityProduct(string id, int quantity)
        {
            // With no cart loaded the call does nothing.
            if (Cart?.ProductsCart == null)
            {
                return;
            }
            // Zero or a negative quantity removes the line rather than storing it.
            if (quantity <= 0)
            {
                if (Cart.ProductsCart.Remove(id))
                {
                    SaveCart();
                }
            }
            else
            {
                if (Cart.ProductsCart.TryGetValue(id, out BaseProductCart product))
                {
                    // The stored quantity is set outright, not added to, e.g. setting 4 on a line
                    // of 2 gives 4.
                    product.Quantity = quantity;
                }
                else
                {
                    Cart?.ProductsCart?.Add(id, new BaseProductCart(id, quantity));
                }
            }

            SaveCart();
        }

        /// <summary>
        /// Saves the cart.
        /// </summary>
        public virtual void SaveCart()
        {
            if (Cart != null)
            {
                // The key is the course id as text; it must match the key used in LoadCartAsync
                // for the saved cart to be found again.
                BlobCache.LocalMachine.InsertObject(Cart.CourseId.ToString(), Cart, expirationCartTime);
            }
        }

        /// <summary>
        /// Gets the product cart list.
        /// </summary>
        /// <returns>List of cart products</returns>
        public virtual IList<BaseProductCart> GetProductCartList() => Cart.ProductsCart.Select(x => x.Value).ToList();

        /// <summary>
        /// Cleans the cart.
        /// </summary>
        public virtual void CleanCart()
        {
            // The invoice link is cleared as well as the items, so a cleaned cart starts with no
            // invoice.
            Cart.InvoiceId = null;
            Cart.ProductsCart = new Dictionary<string, BaseProductCart>();
            SaveCart();
        }

        /// <summary>
        /// Invalidates the cache.
        /// </summary>
        public virtual void InvalidateCache()
        {
            try
            {
                if (Cart != null)
                {
                    // Setting Cart to null means CartCount reads 0 and the cart must be loaded
                    // again before it can be edited; cache errors here are ignored.
                    BlobCache.LocalMachine.Invalidate(Cart.CourseId.ToString());
                    Cart = null;
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Return quantity of products of same ProductId in Cart
        /// </summary>
        /// <param name="id"></param>
        /// <returns>Quantity</returns>
        public virtual int ProductQuantityOnCart(string id)
        {
            // A missing cart, a missing dictionary or an unknown id all give 0.
            if (Cart?.ProductsCart?.ContainsKey(id) == true)
            {
                Cart.ProductsCart.TryGetValue(id, out BaseProductCart product);
                return product?.Quantity ?? 0;
            }

            return 0;
        }

        /// <summary>
        /// Determines whether cart contains this product
        /// </summary>
        /// <param name="id">The identifier.</param>
        /// <returns>
        ///   <c>true</c> if product exists; otherwise, <c>false</c>.
        /// </returns>
        public bool ProductExistsOnCart(string id)
        {
            return Cart?.ProductsCart?.ContainsKey(id) == true;
        }

        /// <summary>
        /// Updates the invoice.
        /// </summary>
        /// <param name="id">The identifier.</param>
        public virtual void UpdateInvoice(string id)
        {
            // Only the invoice id changes; the items stay as they are.
            Cart.InvoiceId = id;
            SaveCart();
        }
    }
}
