/*
 * Drives a checkout screen: it checks the session, loads the saved or guest payment card, asks the
 * order service for an invoice, and turns the invoice response into grouped product rows and fee
 * lines for the view manager. Results arrive as events from the order service, so SubscribeEvents
 * must be called before Load or PlaceOrder for any response to reach the view, and Dispose removes
 * those handlers again. Long work starts on thread-pool tasks, and each view update goes through
 * the view manager's main-thread invoker. Errors from any step go through ShowErrorMessage, which
 * clears the busy state and picks a message by exception type and provider settings.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using CyleRa.Mobile.Models.DataContracts;
using Cylera.Mobile.Services.Authentication.Models;
using Cylera.Mobile.Services.AuthenticationService;
using CyleRa.SmartPlay.WebApi.Contracts;
using Cylera.Smart.Play.Model.DataContracts;
using Cylera.Smart.Play.Model.DataContracts.Relatives;
using Cylera.Smart.Play.Model.Providers;
using Cylera.Smart.Play.Model.Services.Orders;
using Cylera.Smart.Play.Model.Services.Vendor;
using Cylera.Smart.Play.Model.Utils;
using Cylera.Smart.Play.ViewModels.Checkout.Data;
using Cylera.Smart.Play.ViewModels.Products.Data;
using Cylera.Smart.Play.ViewModels.Utils;
using Newtonsoft.Json;

namespace Cylera.Smart.Play.ViewModels.Checkout
{
    /// <summary>
    /// Holds the checkout state shared across calls: the selected payment option, the phone number
    /// sent with the order, the chosen delivery method, the quantity of the last selected row, and
    /// the token source for the pending invoice request.
    /// </summary>
    public class CheckoutViewModel : IDisposable
    {
        /// <summary>
        /// Name of the regex group whose captures CleanupApiError joins into the shown message; the
        /// cleanup pattern from the general provider must define a group with this name for any
        /// text to be extracted.
        /// </summary>
        public const string RegexGroupApiErrorMessage = "message";

        protected readonly ICheckoutViewManager viewManager;
        protected readonly ISmartPlayOrderService orderService;
        protected readonly IAuthenticationService authenticationProvider;
        protected readonly IGnGeneralProvider generalProvider;
        protected readonly IGnPaymentProvider gnPaymentProvider;
        /// <summary>
        /// Token source for the invoice request started in LoadAsync, replaced on each load that
        /// passes session validation and cancelled by Cancel; it stays null until the first such
        /// load.
        /// </summary>
        protected CancellationTokenSource CreateInvoice;
        /// <summary>
        /// Quantity reported by the last SelectItem call; ModifyQuantity subtracts it from the new
        /// quantity so the order service receives a change rather than a total.
        /// </summary>
        protected int productQuantitySelected;
        /// <summary>
        /// Null means no payment option is chosen, and PlaceOrderAsync refuses to place an order in
        /// that state.
        /// </summary>
        public PaymentOptionItem PaymentOptionItemSelected { get; set; }
        /// <summary>
        /// Filled from the user profile, or from the guest phone in guest mode, and sent along with
        /// the purchase order.
        /// </summary>
        public string PhoneNumber { get; set; }

        public ISmartPlayVendorService VendorService => orderService?.VendorService;

        /// <summary>
        /// Set only through DeliveryOptionSelected, either by a preselection in
        /// GetDeliveryOptionsAsync or by the user's choice; until then it holds the enum's default
        /// value.
        /// </summary>
        public DeliveryMethod SelectedDeliveryMethod { get; private set; }

        /// <summary>
        /// Every dependency is required; a null argument throws ArgumentNullException and stops
        /// construction at that point.
        /// </summary>
        public CheckoutViewModel(ICheckoutViewManager viewManager, ISmartPlayOrderService orderService,
            IAuthenticationService authenticationProvider, IGnGeneralProvider generalProvider,
            IGnPaymentProvider gnPaymentProvider)
        {
            this.viewManager = viewManager ?? throw new ArgumentNullException(nameof(viewManager));
            this.orderService = orderService ?? throw new ArgumentNullException(nameof(orderService));
            this.authenticationProvider = authenticationProvider ?? throw new ArgumentNullException(nameof(authenticationProvider));
            this.generalProvider = generalProvider ?? throw new ArgumentNullException(nameof(generalProvider));
            this.gnPaymentProvider = gnPaymentProvider ?? throw new ArgumentNullException(nameof(gnPaymentProvider));

            PaymentOptionItemSelected = null;
        }

        /// <summary>
        /// Wires the order service's response events to this instance; without it, invoice, order,
        /// profile and error results never reach the view. Calling it twice adds each handler
        /// twice, so each event would run its handler twice.
        /// </summary>
        public virtual void SubscribeEvents()
        {
            orderService.CreateInvoiceResponse += OnInvoiceResponse;
            orderService.PurchaseOrderResponse += PurchaseOrderResponse;
            orderService.GetUserProfileResponse += OnUserProfileResponse;
            orderService.Error += OnError;
        }

        /// <summary>
        /// Removes the same four handlers; removing a delegate that was never added has no effect,
        /// so this can run even if SubscribeEvents was not called.
        /// </summary>
        public virtual void UnsubscribeEvents()
        {
            orderService.CreateInvoiceResponse -= OnInvoiceResponse;
            orderService.PurchaseOrderResponse -= PurchaseOrderResponse;
            orderService.GetUserProfileResponse -= OnUserProfileResponse;
            orderService.Error -= OnError;
        }

        /// <summary>
        /// Shows the busy state at once, then runs the load on a thread-pool task so the caller
        /// returns immediately; busy is cleared later by the invoice response, an invalid session
        /// or an error.
        /// </summary>
        public virtual void Load()
        {
            IsBusy(true);
            Task.Run(LoadAsync);
        }

        protected virtual async Task LoadAsync()
        {
            try
            {
                // Session validation comes first; when it fails only the busy state is cleared and
                // no invoice is requested.
                var valid = await VendorService.ValidateSessionExpirationAsync(true);
                if (valid)
                {
                    // The payment card is loaded before the invoice request, so
                    // PaymentOptionItemSelected is set before any invoice reaches the view.
                    await UpdatePaymentSelected();
                    // The invoice call is not awaited; its result arrives through the
                    // CreateInvoiceResponse event handled by OnInvoiceResponse.
                    CreateInvoice = new CancellationTokenSource();
                    orderService.CreateInvoice(CreateInvoice.Token);
                }
                else
                {
                    IsBusy(false);
                }
            }
            catch (Exception ex)
            {
                // Any exception here, including one from session validation or the wallet refresh,
                // is shown through ShowErrorMessage, which also clears busy.
                ShowErrorMessage(ex);
            }
        }

        public virtual void Cancel()
        {
            // Does nothing when no invoice request has been started yet.
            CreateInvoice?.Cancel();
        }

        /// <summary>
        /// A non-null profile supplies the phone number; with no profile in guest mode the guest
        /// phone is used and the view receives null. A null profile outside guest mode changes
        /// nothing and the view is not notified.
        /// </summary>
        protected virtual void OnUserProfileResponse(object sender, UserProfile userProfile)
        {
            if (userProfile != null)
            {
                PhoneNumber = userProfile.PhoneNumber;
                InvokeActionOnMainThread(() => viewManager.OnUserProfileResult(userProfile));
            }
            else if (orderService.IsGuestMode)
            {
                PhoneNumber = orderService.GuestPhone;
                InvokeActionOnMainThread(() => viewManager.OnUserProfileResult(null));
            }
        }

        /// <summary>
        /// Builds the selection from the wallet's preferred payment option; a null wallet or a
        /// wallet without a preferred option clears the selection.
        /// </summary>
        protected virtual void OnUserWalletReceived(Wallet walletResponse)
        {
            if (walletResponse != null)
            {
                PaymentOption preferredOption = walletResponse.PreferredPaymentOption;
                if (preferredOption != null)
                {
                    // The item carries the view manager's ShowPaymentManager method as a delegate
                    // alongside the card's last four digits, type, wallet option id and contract
                    // type.
                    PaymentOptionItemSelected = new PaymentOptionItem(preferredOption.LastFour, preferredOption.Type, preferredOption.WalletOptionId, viewManager.ShowPaymentManager, preferredOption.CType)
                    {
                    };
                }
                else
                    PaymentOptionItemSelected = null;
            }
            else
            {
                PaymentOptionItemSelected = null;
            }

            // The view is notified in every case on this path, including when the selection was
            // cleared.
            InvokeActionOnMainThread(() => viewManager.OnPaymentOptionResult(PaymentOptionItemSelected));
        }

        /// <summary>
        /// Receives the guest payment option details indicating their selected card data
        /// </summary>
        /// <param name="walletResponse"></param>
        protected virtual void OnGuestWalletReceived(GuestWallet walletResponse)
        {
            // Unlike the user wallet path, a null guest wallet leaves the current selection
            // unchanged and sends nothing to the view.
            if (walletResponse != null)
            {
                var card = walletResponse.CreditCard;
                if (card != null)
                {
                    PaymentOptionItemSelected = new PaymentOptionItem(card.LastFour, card.Type, card.WalletOptionId, viewManager.ShowPaymentManager, card.CType)
                    {
                    };
                }
                else
                {
                    PaymentOptionItemSelected = null;
                }

                InvokeActionOnMainThread(() => viewManager.OnPaymentOptionResult(PaymentOptionItemSelected));
            }
        }

        /// <summary>
        /// Guest mode reads the guest wallet directly with no refresh; for a signed-in user the
        /// payment data is refreshed first and then read, so the preferred card reflects the
        /// refreshed wallet.
        /// </summary>
        public virtual async Task UpdatePaymentSelected()
        {
            if (orderService.IsGuestMode)
            {
                var walletGuest = gnPaymentProvider.GetGuestWallet();
                OnGuestWalletReceived(walletGuest);
            }
            else
            {
                await gnPaymentProvider.UpdatePaymentDataAsync();
                var wallet = gnPaymentProvider.GetUserPaymentCards();
                OnUserWalletReceived(wallet);
            }
        }

        protected virtual void OnInvoiceResponse(object sender, CreatesInvoiceResponse invoiceResponse)
        {
            // A null response, a null item list or an empty one all mean the order has nothing
            // left: the local cart is cleared and the view shows the empty-order state.
            if (invoiceResponse?.Items == null || invoiceResponse.Items.Count == 0)
            {
                orderService.CartService.CleanCart();
                InvokeActionOnMainThread(() => viewManager.OrderIsEmptyAction());
            }
            else
            {
                // Grand total, subtotal and taxes are copied from the response; fee amounts are
                // added to OtherFees further down.
                var invoice =
                    new Invoice(invoiceResponse.GrandTotal, invoiceResponse.Subtotal, invoiceResponse.Taxes, null, string.Empty, string.Empty);
                
                var invoiceItemList = new List<BaseProductItem>();
                // Response lines are grouped by variant id: the first line for a variant creates a
                // row with that line's quantity, and each later line with the same variant adds
                // its order product id and raises the quantity by one. Example: three lines for
                // variant V, each with quantity 1, become one row with quantity 3 and three order
                // product ids.
                foreach (var invoiceItem in invoiceResponse.Items)
                {
                    var existingItem = invoiceItemList.Any(x => x.Id == invoiceItem.VariantId);
                    if (!existingItem)
                    {
                        // The select, quantity-change and remove callbacks capture this
                        // iteration's variant id, since a foreach variable is fresh per iteration
                        // in C# 5 and later.
                        var productItem = new ProductItem(invoiceItem.VariantId, invoiceItem.ProductName,
                            invoiceItem.ProductPrice,
                            Color.Black, x => SelectItem(invoiceItem.VariantId, x), null, null,
                            (quantity, ids) => ModifyQuantity(invoiceItem.VariantId, quantity, ids),
                            (quantity, ids) => RemoveProduct(invoiceItem.VariantId, quantity, ids), invoiceItem.Quantity, true);
                        
                        productItem.OrderProductIds.Add(invoiceItem.Id);
                        invoiceItemList.Add(productItem);
                    }
                    else
                    {
                        // The cast holds because only ProductItem rows are ever added to this
                        // list.
                        var item = invoiceItemList.First(x => x.Id == invoiceItem.VariantId) as ProductItem;
                        item.OrderProductIds.Add(invoiceItem.Id);
                        item.Quantity++;
                    }
                }

                invoice.InvoiceItemList = invoiceItemList;
                // Fee lines are built in a fixed order: Subtotal, each response fee in its given
                // order, Taxes, then Total; every fee amount is also added into invoice.OtherFees.
                var feeItemList = new List<TotalInfoItem>();
                
                //SubTotal
                var subtotalItem = new TotalInfoItem("Subtotal", invoiceResponse.Subtotal);
                feeItemList.Add(subtotalItem);

                // A null fee list simply skips the fee lines, leaving Subtotal, Taxes and Total.
                if (invoiceResponse.Fees != null)
                {
                    foreach (var fee in invoiceResponse.Fees)
                    {
                        var feeItem = new TotalInfoItem(fee.Name, fee.Amount);
                        invoice.OtherFees += fee.Amount;
                        feeItemList.Add(feeItem);
                    }
                }

                feeItemList.Add(new TotalInfoItem("Taxes", invoiceResponse.Taxes));
                feeItemList.Add(new TotalInfoItem("Total", invoiceResponse.GrandTotal));
                invoice.FeeItemList = feeItemList;

                // The view receives the invoice before busy is cleared, and both updates go
                // through the main-thread invoker.
                InvokeActionOnMainThread(() => viewManager.OnInvoiceResult(invoice));
                IsBusy(false);
            }
        }

        /// <summary>
        /// Shows the confirmation for the new order id together with the active facility id, read
        /// at the moment the response arrives.
        /// </summary>
        protected virtual void PurchaseOrderResponse(object sender,
            OrderDetailsResponse response)
        {
            InvokeActionOnMainThread(() =>
                viewManager.ShowConfirmationView(response.OrderId, orderService.VendorService.ActiveFacility.ID));
        }

        /// <summary>
        /// Runs on a thread-pool task; the outcome arrives through PurchaseOrderResponse or OnError
        /// rather than being returned.
        /// </summary>
        public virtual void PlaceOrder()
        {
            Task.Run(PlaceOrderAsync);
        }

        protected virtual async Task PlaceOrderAsync()
        {
            try
            {
                IsBusy(true);

                //just to make sure session is active
                var valid = await generalProvider.IsSmartPlaySessionActiveAsync();
                // The session is checked again at order time, since time may have passed since
                // Load.
                if (!valid)
                {
                    //show session expired message
                    InvokeActionOnMainThread(viewManager.ShowSessionExpiredMessage);
                    return;
                }

                // A missing payment option is reported through ShowErrorMessage, which also clears
                // busy, and nothing is sent to the order service.
                if (PaymentOptionItemSelected == null)
                {
                    ShowErrorMessage(new PaymentMethodRequiredException(CommonText.ErrorPaymentMethodRequiredMessage));
                    return;
                }

                Payment payment = null;
                // Signed-in users pay with the stored wallet option id only; guests send full card
                // details read from the guest wallet on the payment provider.
                if (!orderService.IsGuestMode)
                {
                    var walletId = PaymentOptionItemSelected?.WalletOptionId;
                    payment = new Payment
                    {
                        PaymentDetail = new SmartPlayPaymentDetail
                        {
                            WalletOptionId = walletId,
                        }
                    };
                }
                else
                { 
                    //when in guest mode, send credit card from the guest wallet
                    var card = orderService.PaymentProvider?.GetGuestWallet()?.CreditCard;
                    // The expiration month is padded to two digits, so "7" becomes "07"; any other
                    // length passes unchanged.
                    var expMonth = card?.ExpirationMonth;
                    if (expMonth?.Length == 1)
                    {
                        expMonth = "0" + expMonth;
                    }

                    var expYear = card?.ExpirationYear;
                    // A two-digit year gets the first two digits of the current year from the
                    // clock, so in a year 20xx "27" becomes "2027"; four-digit years pass
                    // unchanged.
                    if (expYear?.Length == 2)
                    {
                        expYear = DateTime.Now.Year.ToString().Substring(0, 2) + expYear;
                    }

                    // The postal code is parsed as an integer, with "0" used when there is no card
                    // or no postal code; "02134" becomes 2134, and a non-numeric code throws
                    // FormatException, which lands in the catch below.
                    payment = new Payment()
                    {
                        PaymentDetail = new SmartPlayPaymentDetail()
                        {
                            CType = "CreditCardPayment:#CyleRa.API.Contracts.DataContracts.SmartCourse",
                            BillingZip = int.Parse(card?.PostalCode ?? "0"),
                            ExpirationMonth = expMonth,
                            ExpirationYear = expYear,
                            NameOnCard = card?.Name,
                            Number = card?.Number
                        }
                    };
                    // The local references to card data are cleared once the payment object has
                    // been built.
                    card = null;
                    expMonth = null;
                    expYear = null;
                }

                // The amount comes from the order service's current invoice: the grand total value
                // is formatted as text and parsed back to float, and a missing invoice or total
                // gives 0 with a null currency code.
                payment.Amount = new Amount
                {
                    Value = float.Parse(orderService.Invoice?.GrandTotal?.Value.ToString() ?? "0"),
                    CurrencyCode = orderService.Invoice?.GrandTotal?.CurrencyCode,
                };

                // The phone number and the currently selected delivery method travel with the
                // payment.
                EndPurchaseOrder(payment, this.PhoneNumber, new DeliveryOptions()
                {
                    DeliveryMethod = this.SelectedDeliveryMethod
                });
            }
            catch (Exception ex)
            {
                ShowErrorMessage(ex);
            }
        }

        /// <summary>
        /// Forwards to the order service, reading PhoneNumber and SelectedDeliveryMethod from this
        /// instance.
        /// </summary>
        protected virtual void EndPurchaseOrder(Payment payment, string phoneNumber, DeliveryOptions deliveryOptions)
        {
            orderService.EndPurchaseOrder(payment, this.PhoneNumber, new DeliveryOptions()
            {
                DeliveryMethod = this.SelectedDeliveryMethod
            });
        }

        /// <summary>
        /// Returns null when there is no vendor service or no active facility.
        /// </summary>
        public virtual FacilityVendorDetail GetFacility()
        {
            return orderService?.VendorService?.ActiveFacility;
        }

        /// <summary>
        /// Handler for the order service's Error event; every reported failure takes the same path
        /// as local exceptions.
        /// </summary>
        protected virtual void OnError(object sender, Exception ex) => ShowErrorMessage(ex);

        /// <summary>
        /// Shows the corresponding error message depending on the type of error that occured
        /// </summary>
        /// <param name="ex"></param>
        protected virtual void ShowErrorMessage(Exception ex)
        {
            // Busy is cleared first, whatever the error.
            IsBusy(false);
            string message;
            // API exceptions show the server's reason only when the provider enables API error
            // messages. With it enabled, a message that parses as a fault contract shows that
            // fault's Message; otherwise it falls back to the exception's own message, then the
            // general text, and the result passes through CleanupApiError.
            if (ex is SmartPlaySimpleApiException apiException)
            {
                if (generalProvider.IsApiErrorMessageEnabled)
                {
                    var reason = GetApiExceptionReason(apiException);
                    message = reason?.Message ?? ex?.Message ?? generalProvider.GeneralApiErrorMessage;
                    message = CleanupApiError(message);
                }
                else
                {
                    message = generalProvider.GeneralApiErrorMessage;
                }
            }
            else if (ex is SmartPlayInvalidInvoiceException)
            {
                // Invalid-invoice errors show their own message text.
                message = ex?.Message ?? CommonText.ErrorUnknown;
            }
            else if (ex is TaskCanceledException)
            {
                // TaskCanceledException maps to the timeout text; any other exception type gets
                // the generic unknown-error text.
                message = CommonText.ErrorTimeoutMessage;
            }
            else
            {
                message = CommonText.ErrorUnknown;
            }

            // Calls the view manager's invoker directly, which is what the
            // InvokeActionOnMainThread helper does unless a subclass overrides it.
            viewManager.InvokeActionOnMainThread(() => viewManager.ShowError(ex, message));
        }

        /// <summary>
        /// Cleanups the api error message.
        /// </summary>
        /// <param name="message"></param>
        /// <returns></returns>
        protected virtual string CleanupApiError(string message)
        {
            // Only when cleanup is enabled is the provider's pattern applied, and all captures of
            // the named group are joined with newlines. Example: a pattern whose repeating message
            // group captures twice yields two lines. With no match or no captures the message is
            // returned unchanged.
            if (generalProvider.IsApiErrorMessageCleanupEnabled)
            {
                var regex = new Regex(generalProvider.ApiErrorMessageCleanupRegex);
                var match = regex.Match(message);
                if (match.Success && match.Groups[RegexGroupApiErrorMessage]?.Captures is var msgCaptures && msgCaptures.Count > 0)
                {
                    var messages = msgCaptures.Cast<Capture>().Select(x => x.Value);
                    message = string.Join("\n", messages);
                }
            }
            return message;
        }

        /// <summary>
        /// Treats the exception message as JSON for a fault contract; text that does not parse, or
        /// a null message, leaves the result null because the exception from the parse is
        /// swallowed. The exception and its raw content are logged on every call, whether parsing
        /// succeeded or not.
        /// </summary>
        protected virtual FaultContract GetApiExceptionReason(SmartPlaySimpleApiException exception)
        {
            FaultContract fault = null;
            var content = exception?.Message;
            try
            {
                fault = JsonConvert.DeserializeObject<FaultContract>(content);
            }
            catch
            {
            }

            LogException(exception, nameof(GetApiExceptionReason), ("content", content));

            return fault;
        }

        /// <summary>
        /// Runs on a thread-pool task; the result reaches the view through SetupDeliveryOptions.
        /// </summary>
        public virtual void GetDeliveryOptions()
        {
            Task.Run(GetDeliveryOptionsAsync);
        }

        protected virtual async void GetDeliveryOptionsAsync()
        {
            // The vendor id may be null here; it is passed to the settings request as is.
            var vendorId = VendorService?.ActiveVendor?.VendorId;
            CourseSettings courseSettings;
            try
            {
                // With no active course, or a failed settings request, the checkout error is
                // shown and no delivery options are set up.
                var courseId = VendorService.ActiveFacility.ID;

                courseSettings = await VendorService.GetCourseSettingsAsync(vendorId, courseId);
            }
            catch (Exception ex)
            {
                ShowErrorMessage(ex);
                return;
            }
            var course = courseSettings;
            bool showDeliveryOption = false;
            bool showPickupOption = false;
            
            // Each course order method decides which buttons appear and which delivery method
            // starts selected. An unknown or missing setting falls to the default branch.
            // showDeliveryOption is passed below as the pickup button's flag, showPickupOption as
            // the delivery button's.
            switch ((OrderMethod?)course?.OrderMethod)
            {
                // Both buttons are shown and no method is preselected, so SelectedDeliveryMethod
                // keeps whatever value it already had.
                case OrderMethod.PickupAndDeliver:
                    showDeliveryOption = showPickupOption = true;
                    break;
                case OrderMethod.PickupButtonOnly:
                    showDeliveryOption = true;
                    DeliveryOptionSelected(DeliveryMethod.Pickup);
                    break;
                case OrderMethod.GuestDelivery:
                    showPickupOption = true;
                    DeliveryOptionSelected(DeliveryMethod.Deliver);
                    break;
                // When the pickup-default setting is on, only showPickupOption is set and Deliver
                // is preselected; when off, only showDeliveryOption is set and Pickup is
                // preselected.
                default:
                    showPickupOption = generalProvider.GetSettingEnabled(SmartPlaySetting.PickupDefault);
                    if (showPickupOption)
                    {
                        DeliveryOptionSelected(DeliveryMethod.Deliver);
                    }
                    else
                    {
                        showDeliveryOption = true;
                        DeliveryOptionSelected(DeliveryMethod.Pickup);
                    }
                    break;
            }

            // Each button's title is followed by its visibility flag; the selection callback
            // routes the user's choice through DeliveryOptionSelected so SelectedDeliveryMethod
            // stays in step with the view.
            var deliveryOptions = new DeliveryOptionsInfo(
                CommonText.DeliveryOptionRequired,
                CommonText.PickupButtonTitle,
                showDeliveryOption,
                CommonText.PickupSelectedMessage,
                CommonText.DeliveryButtonTitle,
                showPickupOption,
                selectedDeliveryOption => DeliveryOptionSelected(selectedDeliveryOption),
                ShowDeliveryInfoBottomSheet
            );

            InvokeActionOnMainThread(() => viewManager.SetupDeliveryOptions(deliveryOptions));
        }

        protected virtual void ShowDeliveryInfoBottomSheet()
        {
            InvokeActionOnMainThread(() =>
                viewManager.ShowDeliveryInfoBottomSheet(CommonText.DeliveryOptionBottomSheetTitle,
                    CommonText.DeliveryOptionBottomSheetHtml)
            );
        }

        /// <summary>
        /// Single place that sets SelectedDeliveryMethod; the view is told of every change,
        /// preselections included.
        /// </summary>
        protected virtual void DeliveryOptionSelected(DeliveryMethod selectedDeliveryOption)
        {
            SelectedDeliveryMethod = selectedDeliveryOption;
            InvokeActionOnMainThread(() => viewManager.DeliveryOptionSelected(selectedDeliveryOption));
        }

		#region LogException
		/// <summary>
		/// Handles logging exception to external services.
		/// </summary>
		/// <param name="ex">Exception to be logged</param>
		/// <param name="methodName">Method name causeing the exception</param>
		protected virtual void LogException(Exception ex, string methodName,
			params (string name, string value)[] extras) => generalProvider.LogException(ex, methodName, extras);
		#endregion

		/// <summary>
		/// Sends a change, not a total: the new quantity minus the quantity recorded by SelectItem.
		/// Example: a row selected at 2 and changed to 5 sends +3, and changed to 1 sends -1. This
		/// relies on SelectItem having run for the same row first; otherwise the stored value comes
		/// from an earlier row or is 0.
		/// </summary>
		protected virtual void ModifyQuantity(string productId, int quantity, IList<string> orderProductIds)
        {
            IsBusy(true);

            //quantity could be negative if product quantity is decreased
            orderService.UpdateInvoice(productId, quantity - productQuantitySelected, orderProductIds);
        }

        /// <summary>
        /// Passes the given quantity straight through, with no subtraction as in ModifyQuantity.
        /// </summary>
        protected virtual void RemoveProduct(string productId, int quantity, IList<string> orderProductIds)
        {
            IsBusy(true);
            orderService.UpdateInvoice(productId, quantity, orderProductIds);
        }

        /// <summary>
        /// Records the row's quantity as the baseline for the next ModifyQuantity call before
        /// telling the view which item is selected.
        /// </summary>
        protected virtual void SelectItem(string productId, int quantity)
        {
            productQuantitySelected = quantity;
            InvokeActionOnMainThread(() => viewManager.SelectItem(productId));
        }

        public void ReloadCart()
        {
            orderService.ReloadCart();
        }

        protected virtual void InvokeActionOnMainThread(Action action) => viewManager.InvokeActionOnMainThread(action);
        
        /// <summary>
        /// Each busy change is marshalled to the main thread and tagged with this instance as its
        /// source.
        /// </summary>
        protected virtual void IsBusy(bool isBusy)
        {
            InvokeActionOnMainThread(() => viewManager.IsBusy(this, isBusy));
        }
        
        /// <summary>
        /// Invalidates the cache.
        /// </summary>
        public virtual void InvalidateCache()
        {
             orderService.InvalidateCache();
        }

        /// <summary>
        /// Disposal detaches the four order service handlers so their events stop reaching this
        /// instance.
        /// </summary>
        public virtual void Dispose()
        {
            UnsubscribeEvents();
        }
    }
}
