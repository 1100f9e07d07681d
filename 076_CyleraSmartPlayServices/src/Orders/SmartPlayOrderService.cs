/*
 * Turns the shopping cart into a server-side invoice, keeps that invoice in step with the cart,
 * places the purchase, and fetches order details and history. Most public methods start work with
 * Task.Run and return at once. Results come back through the CreateInvoiceResponse,
 * PurchaseOrderResponse, GetOrderHistoryResponse, GetUserProfileResponse and Error events. The
 * Invoice property is shared state: CreateInvoice or UpdateInvoice must set it before
 * EndPurchaseOrder, which clears it on success, and ReloadCart copies its items back into the
 * cart. Guest mode picks guest endpoints and the guest email, and the emails of guests who bought
 * are kept in a local Akavache list so their history can be fetched later.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reactive.Linq;
using System.Threading;
using System.Threading.Tasks;
using Akavache;
using CyleRa.Mobile.Models;
using CyleRa.Mobile.Models.DataContracts;
using Cylera.Mobile.Services.Authentication.Models;
using Cylera.Mobile.Services.AuthenticationService;
using Cylera.Mobile.Services.Common.Models;
using Cylera.Smart.Play.Model.Data;
using Cylera.Smart.Play.Model.DataContracts;
using Cylera.Smart.Play.Model.Providers;
using Cylera.Smart.Play.Model.Services.Carts;
using Cylera.Smart.Play.Model.Services.Devices;
using Cylera.Smart.Play.Model.Services.Menus;
using Cylera.Smart.Play.Model.Services.Orders;
using Cylera.Smart.Play.Model.Services.Vendor;
using Cylera.Smart.Play.Utils;
using CyleRa.SmartPlay.WebApi.Contracts;
using Location = CyleRa.Mobile.Models.Location;

namespace Cylera.Smart.Play.Services.Orders
{
    /// <summary>
    /// Class provider for orders services
    /// </summary>
    public class SmartPlayOrderService : ISmartPlayOrderService
    {
        #region (Local Fields)

        /// <summary>
        /// Collaborators supplied through the constructor, which rejects null for each of them; the
        /// active vendor and facility from vendorProvider supply the ids sent with most API calls.
        /// </summary>
        protected readonly ISmartPlayMenuService menuService;
        protected readonly ISmartPlayCartService cartService;
        protected readonly ISmartPlayOrderApiProvider orderApiProvider;
        protected readonly ISmartPlayVendorService vendorProvider;
        protected readonly IGnPaymentProvider gnPaymentProvider;
        protected readonly IAuthenticationService authenticationService;
        protected readonly ISmartPlayWebApiProvider webApiProvider;
        protected readonly IGnGeneralProvider generalProvider;
        protected readonly ISmartPlayDevicesService devicesProvider;

        /// <summary>
        /// Akavache key under which the lowercase emails of guests who completed a purchase are
        /// stored in BlobCache.LocalMachine, read back to build guest order history.
        /// </summary>
        private const string GuestListKey = "GuestListKey";

        #endregion

        #region Events

        /// <summary>
        /// Raised with the invoice after one is created, reconciled with the cart, or changed by
        /// UpdateInvoice; handlers run on a background thread, not the caller's.
        /// </summary>
        public event EventHandler<CreatesInvoiceResponse> CreateInvoiceResponse;

        /// <summary>
        /// Raised with the profile fetched at the start of CreateInvoiceAsync, before any cart
        /// checks.
        /// </summary>
        public event EventHandler<UserProfile> GetUserProfileResponse;

        /// <summary>
        /// Raised with the placed order's details after the purchase succeeds and the device
        /// follow-up has run.
        /// </summary>
        public event EventHandler<OrderDetailsResponse> PurchaseOrderResponse;

        /// <summary>
        /// Raised with server history for signed-in users or with a merged list for guests; a guest
        /// with no saved emails gets an empty list rather than Error.
        /// </summary>
        public event EventHandler<OrderSummariesResponse> GetOrderHistoryResponse;

        /// <summary>
        /// Receives errors from failed API responses, thrown exceptions, or an
        /// ArgumentNullException for a missing cart, saved invoice or Invoice; it can be raised
        /// with null when the history response itself is null.
        /// </summary>
        public event EventHandler<Exception> Error;

        #endregion

        #region (Properties)

        /// <summary>
        /// Gets the current invoice
        /// </summary>
        public CreatesInvoiceResponse Invoice { get; set; }
        /// <summary>
        /// Gets the current menu service
        /// </summary>
        public ISmartPlayMenuService MenuService => this.menuService;
        /// <summary>
        /// Gets the current cart service
        /// </summary>
        public ISmartPlayCartService CartService => this.cartService;
        /// <summary>
        /// Gets the current vendor service
        /// </summary>
        public ISmartPlayVendorService VendorService => this.vendorProvider;
		/// <summary>
		/// Gets the current payment provider
		/// </summary>
		public IGnPaymentProvider PaymentProvider => this.gnPaymentProvider;
        /// <summary>
        /// Ger and Set guest email
        /// </summary>
        public String GuestEmail { get; set; }
        /// <summary>
        /// Ger and Set guest phone
        /// </summary>
        public String GuestPhone { get; set; }
        /// <summary>
        /// Ger and Set guest token
        /// </summary>
        public String GuestToken { get; set; }
        /// <summary>
        /// Ger and Set guest mode
        /// </summary>
        public Boolean IsGuestMode { get; set; } = false;

        #endregion

        #region (Class Constructors)

        /// <summary>
        /// Class constructor
        /// </summary>
        /// <param name="cartService">Cart service instance</param>
        /// <param name="orderApiProvider">Order api provider instance</param>
        public SmartPlayOrderService(ISmartPlayMenuService menuService, ISmartPlayCartService cartService, ISmartPlayOrderApiProvider orderApiProvider, ISmartPlayVendorService vendorProvider, IGnPaymentProvider gnPaymentProvider, IAuthenticationService authenticationService, ISmartPlayWebApiProvider webApiProvider, IGnGeneralProvider generalProvider, ISmartPlayDevicesService devicesProvider)
        {
            this.menuService = menuService ?? throw new ArgumentNullException(nameof(menuService));
            this.cartService = cartService ?? throw new ArgumentNullException(nameof(cartService));
            this.orderApiProvider = orderApiProvider ?? throw new ArgumentNullException(nameof(orderApiProvider));
            this.vendorProvider = vendorProvider ?? throw new ArgumentNullException(nameof(vendorProvider));
			this.gnPaymentProvider = gnPaymentProvider ?? throw new ArgumentNullException(nameof(gnPaymentProvider));
            this.authenticationService = authenticationService ?? throw new ArgumentNullException(nameof(authenticationService));
            this.webApiProvider = webApiProvider ?? throw new ArgumentNullException(nameof(webApiProvider));
            this.generalProvider = generalProvider ?? throw new ArgumentNullException(nameof(generalProvider));
            this.devicesProvider = devicesProvider ?? throw new ArgumentNullException(nameof(devicesProvider));

            // Guest mode always starts off; it is turned on from outside by setting IsGuestMode
            // and the guest fields.
            this.IsGuestMode = false;

            // A successful sign-in ends guest mode for this instance through the handler below.
            authenticationService.AuthenticationSuccess += AuthenticationSuccess; ;
        }

        private void AuthenticationSuccess(object sender, AuthenticationSuccessEventArgs e)
        {
            // Wipes the stored guest email list on a pool thread without awaiting it, so the wipe
            // may finish after the handler returns; the in-memory guest fields are reset at once.
            Task.Run(ClearGuestUser);
            ClearGuestMode();
        }

        #endregion

        #region (Public Methods)

        /// <summary>
        /// Start a new order
        /// </summary>
        /// <param name="cancellationToken">Cancellation token</param>
        public virtual void StartPurchaseOrder(CancellationToken cancellationToken)
        {
            // Returns immediately; the token only keeps the task from starting if it is already
            // cancelled, because StartPurchaseOrderAsync never receives it.
            Task.Run(this.StartPurchaseOrderAsync, cancellationToken);
        }

        /// <summary>
        /// Start a new purchase order async task implementation
        /// </summary>
        protected virtual async Task StartPurchaseOrderAsync()
        {
            // Failures here are swallowed and raise no Error event, so a caller is not told when
            // loading fails.
            try
            {
                // Menu and cart load at the same time, and the cart is loaded for the active
                // facility's id as a string.
                await Task.WhenAll(
                    menuService.LoadMenuListAsync(),
                    cartService.LoadCartAsync(vendorProvider.ActiveFacility.ID.ToString()));

                // Runs only after both loads finish, so the cart is checked against the freshly
                // loaded menu.
                cartService.VerifyProductsOnMenu();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Create a nreq invoice
        /// </summary>
        /// <param name="cancellationToken">Cancellation token</param>
        public virtual void CreateInvoice(CancellationToken cancellationToken)
        {
            // Fire-and-forget like StartPurchaseOrder; the outcome arrives only through the
            // events.
            Task.Run(this.CreateInvoiceAsync, cancellationToken);
        }

        protected virtual async Task CreateInvoiceAsync()
        {
            // Any exception here is reported through Error.
            try
            {
                UserProfile profile = await authenticationService.GetUserProfileAsync(false);
                GetUserProfileResponse?.Invoke(this, profile);

                var cart = cartService.Cart;
                // A null cart, a null product map and an empty one all fall through to the
                // ArgumentNullException below, because a null count compares as false.
                if (cart != null && (cart.ProductsCart?.Count > 0))
                {
                    // With no InvoiceId the whole cart is sent as a new invoice; otherwise the
                    // saved invoice is fetched and only the differences are sent.
                    if (cart.InvoiceId == null)
                    {
                        CreatesInvoiceRequest request = CreateInvoiceRequest(cart);
                        var from = String.Empty;
                        // The guest email is passed as the sender only in guest mode; otherwise an
                        // empty string is sent.
                        if (IsGuestMode && !String.IsNullOrEmpty(GuestEmail))
                        {
                            from = GuestEmail;
                        }

                        HttpQueryResponse<CreatesInvoiceResponse> response = await orderApiProvider.CreateInvoiceRequestAsync(request, vendorProvider.ActiveVendor.VendorId, from);
                        if (response.Success)
                        {
                            // Storing the new id in the cart makes the next call take the
                            // reconcile branch instead of creating a second invoice.
                            cartService.UpdateInvoice(response.Result.Id);
                            this.Invoice = response.Result;
                            this.CreateInvoiceResponse?.Invoke(this, response.Result);
                        }
                        else
                        {
                            this.Error?.Invoke(this, response.Error);
                        }
                    }
                    else
                    {
                        // Passing false skips the extra web API status lookup; a null result means
                        // the fetch or its error check failed.
                        OrderDetailsResponse savedInvoice = await this.GetOrderDetailAsync(cart.InvoiceId, vendorProvider.ActiveFacility.ID, false);

                        if (savedInvoice == null)
                        {
                            this.Error?.Invoke(this, new ArgumentNullException(nameof(savedInvoice)));
                        }
                        else
                        {
                            // Example: cart {A:3, B:1} against saved items that give {A:1, C:2}
                            // yields {A:2, B:1, C:-2}, and idsOrderProduct keeps the saved line
                            // ids for each variant so they can be removed.
                            Dictionary<String, Int32> productsToUpdate = DiferenceCartOrder(GetCartProductsQuantity(cart.ProductsCart), GetOrderProductsQuantity(savedInvoice, out Dictionary<String, IList<String>> idsOrderProduct));

                            var productsToAdd = new List<InvoiceRequestItem>();
                            var productsToRemove = new List<String>();

                            foreach (var product in productsToUpdate)
                            {
                                // Positive differences become one-unit add items; negative ones
                                // pop that many saved line ids, so C:-2 removes the first two ids
                                // recorded for C.
                                var isAdd = product.Value > 0;
                                var quantity = Math.Abs(product.Value);

                                while (quantity > 0)
                                {
                                    quantity--;

                                    var invoiceRequestItem = new InvoiceRequestItem
                                    {
                                        Id = product.Key,
                                        ProductType = 2,
                                        Quantity = 1
                                    };

                                    if (isAdd)
                                    {
                                        productsToAdd.Add(invoiceRequestItem);
                                    }
                                    else
                                    {
                                        // Removal targets a specific invoice line id, not a
                                        // product id; taking index 0 and then dropping it sends
                                        // each id only once.
                                        productsToRemove.Add(idsOrderProduct[product.Key][0]);
                                        idsOrderProduct[product.Key].RemoveAt(0);
                                    }
                                }
                            }

                            // When the cart already matches the saved invoice, no call is made and
                            // the saved order is converted to invoice shape instead.
                            if (productsToAdd.Count > 0 || productsToRemove.Count > 0)
                            {
                                HttpQueryResponse<CreatesInvoiceResponse> response = null;

                                // Adds are sent before removes; a failed add returns at once, so
                                // the removes are skipped and Invoice is left unchanged.
                                if (productsToAdd.Count > 0)
                                {
                                        var updateObject = new UpdateProductsInvoiceRequest
                                        {
                                            OrderId = cart.InvoiceId,
                                            FacilityId = vendorProvider.ActiveFacility.ID,
                                            Items = productsToAdd,
                                        };

                                    response = await this.orderApiProvider.AddProductsInvoiceAsync(updateObject, vendorProvider.ActiveVendor.VendorId);
                                    if (!response.Success)
                                    {
                                        this.Error?.Invoke(this, response.Error);
                                        return;
                                    }
                                }

                                if (productsToRemove.Count > 0)
                                {
                                        var updateObject = new RemoveProductsInvoiceRequest
                                        {
                                            OrderId = cart.InvoiceId,
                                            FacilityId = vendorProvider.ActiveFacility.ID,
                                            Items = productsToRemove,
                                        };

                                    response = await this.orderApiProvider.RemoveProductsInvoiceAsync(updateObject, vendorProvider.ActiveVendor.VendorId);
                                    if (!response.Success)
                                    {
                                        this.Error?.Invoke(this, response.Error);
                                        return;
                                    }
                                }

                                // response holds the last call made, so when both calls ran the
                                // invoice comes from the remove response.
                                this.Invoice = response.Result;
                                this.CreateInvoiceResponse?.Invoke(this, response.Result);
                            }
                            else
                            {
                                this.Invoice = ConvertOrderDetailToInvoice(savedInvoice);
                                this.CreateInvoiceResponse?.Invoke(this, this.Invoice);

                            }
                        }
                    }
                }
                else
                {
                    this.Error?.Invoke(this, new ArgumentNullException(nameof(cart)));
                }
            }
            catch (Exception exception)
            {
                this.Error?.Invoke(this, exception);
            }
        }

        #region Create Invoice Utils
        /// <summary>
        /// Reshapes a saved order into the invoice type so the unchanged-cart path can raise
        /// CreateInvoiceResponse like the other paths; the facility id comes from the active
        /// facility, not from the order.
        /// </summary>
        protected virtual CreatesInvoiceResponse ConvertOrderDetailToInvoice(OrderDetailsResponse order)
        {
            CreatesInvoiceResponse invoice = new CreatesInvoiceResponse
            {
                Discounts = order.Discount,
                FacilityId = vendorProvider.ActiveFacility.ID,
                Fees = order.Fees,
                GrandTotal = order.GrandTotal,
                Id = order.OrderId,
                Items = order.Items,
                OrderNumber = order.OrderNumber,
                Subtotal = order.Subtotal,
                Taxes = order.TotalTaxes,
            };

            return invoice;
        }

        /// <summary>
        /// Maps each cart key to its quantity; these keys are sent as invoice item ids and compared
        /// with the order's VariantId keys in DiferenceCartOrder.
        /// </summary>
        protected virtual Dictionary<string, int> GetCartProductsQuantity(Dictionary<string, BaseProductCart> cart)
        {
            Dictionary<string, int> productsWithQuantities = new Dictionary<string, int>();

            foreach (KeyValuePair<String, BaseProductCart> product in cart)
            {
                productsWithQuantities.Add(product.Key, product.Value.Quantity);
            }

            return productsWithQuantities;
        }

        /// <summary>
        /// Counts saved invoice lines per VariantId, each line counting as one unit, and returns
        /// every line id grouped by variant in the order seen. Example: lines (A,id1), (C,id2),
        /// (C,id3) give {A:1, C:2} and C to [id2, id3].
        /// </summary>
        protected virtual Dictionary<string, int> GetOrderProductsQuantity(OrderDetailsResponse order, out Dictionary<String, IList<String>> idsOrderProduct)
        {
            Dictionary<string, int> productsWithQuantities = new Dictionary<string, int>();
            idsOrderProduct = new Dictionary<string, IList<string>>();

            foreach (InvoiceItem product in order.Items)
            {
                // TryGetValue leaves oldQuantity at 0 for a new variant, so the first line stores
                // 1.
                productsWithQuantities.TryGetValue(product.VariantId, out int oldQuantity);
                int quantity = oldQuantity + 1;

                if (productsWithQuantities.ContainsKey(product.VariantId))
                {
                    productsWithQuantities[product.VariantId] = quantity;
                    idsOrderProduct[product.VariantId].Add(product.Id);
                }
                else
                {
                    productsWithQuantities.Add(product.VariantId, quantity);
                    idsOrderProduct.Add(product.VariantId, new List<string> { product.Id });
                }
            }

            return productsWithQuantities;
        }

        /// <summary>
        /// Returns the cart quantity minus the order quantity for each key, leaving out zero
        /// differences; keys found only in the order come back negated. It removes matched keys
        /// from the order dictionary it is given.
        /// </summary>
        protected virtual Dictionary<String, Int32> DiferenceCartOrder(Dictionary<String, Int32> cart, Dictionary<String, Int32> order)
        {
            Dictionary<string, int> diference = new Dictionary<string, int>();

            foreach (KeyValuePair<String, Int32> productCart in cart)
            {
                var containsInOrder = order.ContainsKey(productCart.Key);
                if (containsInOrder)
                {
                    order.TryGetValue(productCart.Key, out int productOrderValue);
                    var valueDifference = productCart.Value - productOrderValue;

                    if (valueDifference != 0)
                    {
                        diference.Add(productCart.Key, valueDifference);
                    }

                    // Removing matched keys leaves only the order-only products for the negation
                    // loop below.
                    order.Remove(productCart.Key);
                }
                else
                {
                    diference.Add(productCart.Key, productCart.Value);
                }
            }

            foreach (KeyValuePair<String, Int32> productOrder in order)
            {
                diference.Add(productOrder.Key, productOrder.Value * -1);
            }

            return diference;
        }

        #endregion

        /// <summary>
        /// Updates the invoice async
        /// </summary>
        /// <param name="productId">Product Id</param>
        /// <param name="quantity">The Quantity value.</param>
        /// <param name="orderProductIds">Order product ids to remove</param>
        public virtual void UpdateInvoice(string productId, Int32 quantity, IList<String> orderProductIds)
        {
            // The sign picks adding or removing and the magnitude is the unit count; a zero
            // quantity takes the remove path and sends an empty list.
            var add = quantity > 0;

            quantity = Math.Abs(quantity);
            // Fire-and-forget; the background task consumes orderProductIds, so the caller's list
            // shrinks as its ids are used.
            Task.Run(() => UpdateInvoiceAsync(productId, quantity, add, orderProductIds));
        }

        protected virtual async Task UpdateInvoiceAsync(string productId, Int32 quantity, Boolean add, IList<String> orderProductIds)
        {
            Cart cart = cartService?.Cart;
            // Nothing happens without an existing invoice id or an active facility, and no event
            // is raised in either case.
            if (cart.InvoiceId != null)
            {
                if (vendorProvider?.ActiveFacility != null)
                {
                    HttpQueryResponse<CreatesInvoiceResponse> response = null;
                    if (add)
                    {
                        var listItem = new List<InvoiceRequestItem>();

                        // Each unit becomes its own item with quantity 1, the same way
                        // CreateInvoiceRequest builds invoices.
                        while (quantity > 0)
                        {
                            quantity--;
                            var item = new InvoiceRequestItem
                            {
                                Id = productId,
                                ProductType = 2,
                                Quantity = 1
                            };

                            listItem.Add(item);
                        }

                        var updateObject = new UpdateProductsInvoiceRequest
                        {
                            OrderId = cart.InvoiceId,
                            FacilityId = vendorProvider.ActiveFacility.ID,
                            Items = listItem,
                        };

                        response = await orderApiProvider.AddProductsInvoiceAsync(updateObject, vendorProvider.ActiveVendor.VendorId);
                    }
                    else
                    {
                        var listItem = new List<String>();

                        while (quantity > 0)
                        {
                            quantity--;
                            // Ids are taken from the front of the list; if fewer ids than units
                            // are supplied, only the available ids are sent.
                            if (orderProductIds?.Count > 0)
                            {
                                productId = orderProductIds[0];
                                orderProductIds.RemoveAt(0);

                                listItem.Add(productId);
                            }
                        }

                        var updateObject = new RemoveProductsInvoiceRequest
                        {
                            OrderId = cart.InvoiceId,
                            FacilityId = vendorProvider.ActiveFacility.ID,
                            Items = listItem,
                        };

                        response = await orderApiProvider.RemoveProductsInvoiceAsync(updateObject, vendorProvider.ActiveVendor.VendorId);
                    }

                    // On success the invoice is replaced and the cart is refilled from its items,
                    // so the server's invoice becomes the cart's contents.
                    if (response.Success)
                    {
                        Invoice = response.Result;
                        CreateInvoiceResponse(this, response.Result);
                        ReloadCart();
                    }
                    else
                    {
                        Error?.Invoke(this, response.Error);
                    }
                }
            }
        }

        /// <summary>
        /// Get saved order
        /// </summary>
        /// <param name="orderId">The order id</param>
        /// <param name="facilityId">The facility id</param>
        public virtual async Task<OrderDetailsResponse> GetOrderDetailAsync(string orderId, long facilityId, bool addOrderStatus = true)
        {
            // In guest mode with an email, that email is sent as the requester; signed-in calls
            // send an empty string.
            string from = String.Empty;

            if (IsGuestMode && !String.IsNullOrEmpty(GuestEmail))
            {
                from = GuestEmail;
            }

			// This call sits outside the try, so its exceptions reach the caller instead of
			// producing null.
			HttpQueryResponse<OrderDetailsResponse> response = await this.orderApiProvider.GetOrderDetailAsync(vendorProvider.ActiveVendor.VendorId, facilityId, orderId, from);

			try
			{
				// Errors raised by this check end in the empty catch below and give a null result.
				response.ThrowException();

                var orderDetail = response.Result;

                if(addOrderStatus)
                {
                    // The order id must parse as Int32; otherwise the exception lands in the catch
                    // and the whole method returns null.
                    var orderWebApiResp = await webApiProvider.GetOrderAsync(Convert.ToInt32(orderId));
                    if (orderWebApiResp.Success)
                    {
                        var orderWebApi = orderWebApiResp.Result;
                        // Without a web API status, a local status id of 1 maps to Placed and any
                        // other id maps to Cancelled; when the web API has a status, that status
                        // and its delivery details are used instead.
                        if(orderWebApi?.Status == null)
                        {
                            if(orderDetail.Status.Id == 1)
                            {
                                orderDetail.OrderStatus = OrderStatus.Placed;
                            }
                            else
                            {
                                orderDetail.OrderStatus = OrderStatus.Cancelled;
                            }
                        } 
                        else
                        {
                            orderDetail.OrderStatus = orderWebApiResp.Result.Status;
                            orderDetail.DeliveryEmployeeName = orderWebApiResp?.Result?.DeliveryEmployeeName;
                            orderDetail.DeliveryOptions = orderWebApiResp?.Result?.DeliveryOptions;
                        }
                    }
                }

                return orderDetail;
			}
			catch { }

			// Reached only when something inside the try threw.
			return null;
		}

        /// <summary>
        /// Get orders History
        /// </summary>
        /// <param name="startDate">Start Date</param>
        /// <param name="endDate">End Date</param>
        public virtual void GetOrderHistory(DateTime? startDate, DateTime? endDate)
        {
            // Fire-and-forget; results and errors come back through GetOrderHistoryResponse and
            // Error.
            Task.Run(() => GetOrderHistoryAsync(startDate, endDate));
        }

        protected virtual async Task GetOrderHistoryAsync(DateTime? startDate, DateTime? endDate)
        {
            try
            {
                if (authenticationService != null)
                {
                    // Signed-in users query by date range; guests ignore the dates and get every
                    // order for their saved emails.
                    bool isAuthenticated = await authenticationService.IsAuthenticated();

                    if (isAuthenticated)
                    {
                        await GetAuthenticatedUserOrderHistory(startDate, endDate);
                    }
                    else
                    {
                        await GetGuestUserOrderHistory();
                    }
                }
            }
            catch (Exception exception)
            {
                this.Error?.Invoke(this, exception);
            }
        }

        protected virtual async Task GetAuthenticatedUserOrderHistory(DateTime? startDate, DateTime? endDate)
        {
            // These status ids are sent as the search filter, together with the order state from
            // generalProvider and the optional date range.
            int[] statusIDs = { 1, 2, 5, 7 };
            var request = new SearchOrderHistoryRequest(generalProvider.GFOrderState, startDate, endDate, statusIDs);
            HttpQueryResponse<OrderSummariesResponse> response = await this.orderApiProvider.SearchOrderHistory(request, vendorProvider.ActiveVendor.VendorId);

            // A null response counts as a failure.
            if (response?.Success ?? false)
            {
                this.GetOrderHistoryResponse?.Invoke(this, response.Result);
            }
            else
            {
                this.Error?.Invoke(this, response?.Error);
            }
        }

        protected virtual async Task GetGuestUserOrderHistory()
        {
            OrderSummariesResponse result = new OrderSummariesResponse
            {
                ResponseOrderList = new List<OrderListResponse>()
            };

            // The emails come from the local list that AddGuestUser fills after guest purchases.
            var userSaved = await GetGuestUserWithOrders();

            if (userSaved?.Count > 0)
            {
                // One request per email runs concurrently, and WhenAll returns the results in the
                // same order as the emails.
                List<Task<IList<OrderListResponse>>> tasks = userSaved.Select(user => GerOrderListForGuest(user)).ToList();

                IList<OrderListResponse>[] lists = await Task.WhenAll(tasks);

                if (lists != null && lists.Length > 0)
                {
                    var resultList = result.ResponseOrderList.ToList();

                    // Flattens the per-email lists into one list without removing duplicates
                    // across emails.
                    resultList.AddRange(lists.SelectMany(list => list));

                    result.ResponseOrderList = resultList;
                }
            }

            // Raised even when no emails are saved, with an empty list.
            this.GetOrderHistoryResponse?.Invoke(this, result);
        }

        /// <summary>
        /// Failed responses and null lists both give an empty list, so one email's failed response
        /// does not empty the whole history.
        /// </summary>
        protected virtual async Task<IList<OrderListResponse>> GerOrderListForGuest(String guestEmail)
        {
            HttpQueryResponse<OrderSummariesResponse> response = await this.orderApiProvider.GetOrderSummariesHistoryGuestAsync(vendorProvider.ActiveVendor.VendorId, guestEmail);

            if (response.Success)
            {
                return response.Result?.ResponseOrderList ?? new List<OrderListResponse>();
            }

            return new List<OrderListResponse>();
        }

        /// <summary>
        /// Builds a new invoice for one guest with the tracking code from generalProvider, adding
        /// every cart unit as a separate item.
        /// </summary>
        protected virtual CreatesInvoiceRequest CreateInvoiceRequest(Cart cart)
        {
            CreatesInvoiceRequest request = new CreatesInvoiceRequest
            {
                FacilityId = vendorProvider.ActiveFacility.ID,
                NumberOfGuests = 1,
                TrackingCode = generalProvider.FoodBeverageTrackingCode,
                Items = new List<InvoiceRequestItem>()
            };

            foreach (KeyValuePair<String, BaseProductCart> productCart in cart.ProductsCart)
            {
                var quantity = productCart.Value.Quantity;
                // A product with quantity 3 adds three items with quantity 1; a quantity of zero
                // or less adds none.
                while (quantity-- > 0)
                {
                    InvoiceRequestItem invoiceItemRequest = new InvoiceRequestItem
                    {
                        Id = productCart.Key,
                        Quantity = 1,
                        ProductType = 2,
                    };

                    request.Items.Add(invoiceItemRequest);
                }
            }

            return request;
        }

        /// <summary>
        /// End Purchase Order
        /// </summary>
        /// <param name="paymentOption">Payment Option</param>
        /// <param name="phoneNumber">Phone number</param>
        public virtual void EndPurchaseOrder(Payment paymentOption, string phoneNumber, DeliveryOptions deliveryOptions)
        {
            // Fire-and-forget; the outcome arrives through PurchaseOrderResponse or Error.
            Task.Run(() => PlaceOrderAsync(paymentOption, phoneNumber, deliveryOptions));
        }
        protected virtual async Task PlaceOrderAsync(Payment paymentOption, string phoneNumber, DeliveryOptions deliveryOptions)
        {
            // An invoice from CreateInvoice or UpdateInvoice is required; without one, Error gets
            // an ArgumentNullException and nothing is sent.
            if (this.Invoice != null)
            {
                // A missing location is allowed; the request then carries null coordinates.
                var position = await generalProvider.GetCurrentLocationAsync(5);
                UserProfile userProfile = await authenticationService.GetUserProfileAsync(false);

                PurchaseProductsRequest request = GetPurchaseProductRequest(paymentOption, userProfile, phoneNumber, position);

                HttpQueryResponse<OrderDetailsResponse> response;

                // Guest mode uses the guest endpoint with GuestEmail; otherwise the signed-in
                // user's endpoint is used.
                if (IsGuestMode)
                {
                    response = await orderApiProvider.PurchaseInvoiceGuestRequestAsync(request, vendorProvider.ActiveVendor.VendorId, GuestEmail);
                }
                else
                {
                    response = await orderApiProvider.PurchaseInvoiceRequestAsync(request, vendorProvider.ActiveVendor.VendorId);
                }

                if (response.Success)
                {
                    if (IsGuestMode)
                    {
                        // Records the guest email so GetGuestUserOrderHistory can find this order
                        // later, then clears the guest wallet.
                        await AddGuestUser(GuestEmail);
                        PaymentProvider.ClearGuestWallet();
                    }
                    // This helper catches all of its own exceptions, so it cannot stop the success
                    // path.
                    await this.UpdateDeviceWithOrderAsync(response.Result.OrderId);

                    bool updateDeliveryOptionsForOrder = generalProvider.GetSettingEnabled(SmartPlaySetting.UpdateDeliveryOptionsForOrder);
                    if (updateDeliveryOptionsForOrder)
                    {
                        // The order is placed by now, so a failed delivery update must not stop
                        // PurchaseOrderResponse or show the checkout error.
                        try
                        {
                            await this.UpdateDeliveryOptionsForOrderAsync(response.Result.OrderId, deliveryOptions);
                        }
                        catch (Exception) { }
                    }

                    PurchaseOrderResponse?.Invoke(this, response.Result);

                    // Clearing Invoice after the event means the next purchase needs a new
                    // invoice; the cart cache is invalidated as well.
                    Invoice = null;
                    cartService?.InvalidateCache();
                }
                else
                {
                    this.Error?.Invoke(this, response.Error);
                }
            }
            else
            {
                this.Error?.Invoke(this, new ArgumentNullException("Invoice"));
            }
        }

        /// <summary>
        /// The order id must parse as Int32 or Convert throws; PlaceOrderAsync catches that.
        /// </summary>
        protected virtual Task UpdateDeliveryOptionsForOrderAsync(String orderIdValue, DeliveryOptions deliveryOptions)
        {
            return webApiProvider.UpdateDeliveryOptionsForOrderAsync(Convert.ToInt32(orderIdValue), deliveryOptions);
        }

        /// <summary>
        /// Updates the customer info stored for the device, links the order to the device, and
        /// sends the device position for the active facility; any exception is swallowed.
        /// </summary>
        protected async Task UpdateDeviceWithOrderAsync(String orderIdValue)
        {
            try
            {
                Location location = await generalProvider.GetCurrentLocationAsync(5);

                bool isAuthenticated = await authenticationService.IsAuthenticated();

                if (isAuthenticated)
                {
                    await generalProvider.UpdateAuthenticatedCustomerInfoAsync();
                }
                else
                {
                    // Null guest fields are sent as empty strings.
                    await generalProvider.UpdateGuestInfoAsync(GuestEmail ?? string.Empty, GuestPhone ?? string.Empty);
                }

                // An order id that does not parse under the invariant culture is sent as 0.
                await devicesProvider.AssociateOrderIdWithDevice(Int32.TryParse(orderIdValue, NumberStyles.Any, CultureInfo.InvariantCulture, out Int32 orderId) ? orderId : 0);
                int? facilityId = VendorService?.ActiveFacility?.ID;
                // The position is sent only when both a location and an active facility exist.
                if (location != null && facilityId.HasValue)
                {
                    await devicesProvider.UpdateCurrentPositionForDevice(location.lat, location.lng, facilityId.Value);
                }
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Reload the cart with items from the current invoice
        /// </summary>
        public virtual void ReloadCart()
        {
            // Does nothing without an invoice; otherwise the cart contents are replaced with the
            // invoice items.
            if (this.Invoice != null)
            {
                this.cartService.FillCartWithInvoice(this.Invoice.Items);
            }
        }

        /// <summary>
        /// Sets the invoice grand total on the payment object it is given, changing the caller's
        /// instance, and wraps that payment as the only one.
        /// </summary>
        protected virtual PurchaseProductsRequest GetPurchaseProductRequest(Payment paymentOption, UserProfile userProfile, string phoneNumber, Location location)
        {
            List<Payment> payments = new List<Payment>();
            // The total passes through an invariant-culture string, so the decimal separator
            // matches on both sides whatever the device locale is.
            paymentOption.Amount = new Amount
            {
                Value = float.Parse(this.Invoice.GrandTotal.Value.ToString(CultureInfo.InvariantCulture), NumberStyles.Any, CultureInfo.InvariantCulture),
                CurrencyCode = this.Invoice.GrandTotal.CurrencyCode,
            };

            payments.Add(paymentOption);

            var request = new PurchaseProductsRequest
            {
                InvoiceId = this.Invoice.Id,
                OrderDate = DateUtils.ToWCFJsonDate(DateTime.UtcNow),
                Payments = payments,
                Latitude = location?.lat,
                Longitude = location?.lng,
                Location = string.Empty,
                FirstName = userProfile?.FirstName,
                LastName = userProfile?.LastName,
                Email = !IsGuestMode ? userProfile?.EmailAddress : this.GuestEmail,
                Phone = IsGuestMode ? this.GuestPhone : phoneNumber,
                FacilityId = vendorProvider.ActiveFacility.ID,
            };

            return request;
        }

        #endregion

        #region Guest mode utils
        /// <summary>
        /// Drops the invoice, leaves guest mode and invalidates the cart cache so the next order
        /// starts fresh; the stored guest email list is kept.
        /// </summary>
        public virtual void InvalidateCache()
        {
            Invoice = null;
            ClearGuestMode();

            cartService?.InvalidateCache();
        }

        /// <summary>
        /// Resets only the in-memory guest fields; the stored email list is left for
        /// ClearGuestUser.
        /// </summary>
        public virtual void ClearGuestMode()
        {
            IsGuestMode = false;
            GuestPhone = null;
            GuestEmail = null;
            GuestToken = null;
        }

        /// <summary>
        /// Reads the stored list or an empty one, adds the email once, and writes the whole list
        /// back.
        /// </summary>
        public virtual async Task AddGuestUser(string email)
        {
            var usersEmails = await BlobCache.LocalMachine.GetOrCreateObject(GuestListKey, () =>
            {
                return new List<string>();
            });

            // Lowercasing collapses emails that differ only in case into one entry.
            email = email.ToLower();

            if (!usersEmails.Contains(email))
            {
                usersEmails.Add(email);
            }

            await BlobCache.LocalMachine.InsertObject(GuestListKey, usersEmails);
        }

        /// <summary>
        /// Returns an empty list when nothing is stored yet.
        /// </summary>
        public virtual async Task<List<string>> GetGuestUserWithOrders()
        {
            var usersEmails = await BlobCache.LocalMachine.GetOrCreateObject(GuestListKey, () =>
            {
                return new List<string>();
            });

            return usersEmails;
        }

        /// <summary>
        /// Matches the given strings exactly, while AddGuestUser stores lowercase, so lowercase
        /// emails are needed to match; emails not in the list are ignored.
        /// </summary>
        public virtual async Task RemoveGuestUser(List<string> emails)
        {
            var usersEmails = await this.GetGuestUserWithOrders();
            foreach (var email in emails)
            {
                usersEmails.Remove(email);
            }
            await BlobCache.LocalMachine.InsertObject(GuestListKey, usersEmails);
        }
        /// <summary>
        /// Overwrites the stored list with an empty one; AuthenticationSuccess calls this on
        /// sign-in.
        /// </summary>
        public virtual async Task ClearGuestUser()
        {
            await BlobCache.LocalMachine.InsertObject(GuestListKey, new List<string>());
        }
        #endregion
    }

}
