/*
 * Runs a check-in screen. It loads a reservation, can price green fees and add-on products as
 * invoices on the server, and pays them with the user's preferred wallet option before checking
 * in. Load starts LoadAsync on a background task; it fetches course settings, facility,
 * reservation and booking info, reusing any result already cached in a field, then builds an
 * ordered list of display items and hands it to the view manager on the main thread. Tapping or
 * clearing products changes quantities and calls Load again, so the item list and both invoices
 * are rebuilt each time. PayAndCheckInNowAsync either buys the green-fee invoice and then the
 * products, or calls the check-in service, whose CheckInResponse event, wired by SubscribeEvents,
 * buys the products later. The isLoading flag makes product and payment actions do nothing while a
 * load is running.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using CyleRa.Checkout.Model.Invoice;
using CyleRa.Mobile.Models.DataContracts;
using CyleRa.SmartPlay.WebApi.Contracts;
using Cylera.Mobile.Services.Authentication;
using Cylera.Mobile.Services.Authentication.Models;
using Cylera.Mobile.Services.AuthenticationService;
using Cylera.Mobile.Services.Common.Models;
using Cylera.Mobile.Services.IoC;
using Cylera.Smart.Play.Model.Data;
using Cylera.Smart.Play.Model.DataContracts;
using Cylera.Smart.Play.Model.DataContracts.Relatives;
using Cylera.Smart.Play.Model.Providers;
using Cylera.Smart.Play.Model.Services.CheckIn;
using Cylera.Smart.Play.Model.Utils;
using Cylera.Smart.Play.Utils;
using Cylera.Smart.Play.ViewModels.Utils;
using System.Diagnostics;
using Money = Cylera.Smart.Play.Model.DataContracts.Money;

namespace Cylera.Smart.Play.ViewModels.PayAndCheckIn
{
    /// <summary>
    /// View model for Pay And Check In screen.
    /// </summary>
    public partial class PayAndCheckInViewModel : IDisposable
    {
        /// <summary>
        /// Confirmation course note type.
        /// </summary>
        protected const int ConfirmationNoteType = 7;

        /// <summary>
        /// The view manager. <see cref="IPayAndCheckInViewManager"/>
        /// </summary>
        protected IPayAndCheckInViewManager viewManager;

        /// <summary>
        /// The booking info.
        /// </summary>
        protected ReservationBookingInfo BookingInfo;

        /// <summary>
        /// The reservation detail.
        /// </summary>
        public SmartPlayReservationDetail reservationDetail;

        /// <summary>
        /// The facility details.
        /// </summary>
        protected FacilityDetail facilityDetails;

        /// <summary>
        /// The pay and check in invoice response.
        /// </summary>
        public CreatesInvoiceResponse payAndCheckInInvoice;

        /// <summary>
        /// The product check in invoice response.
        /// </summary>
        public CreatesInvoiceResponse productInvoice;

        /// <summary>
        /// The is loading.
        /// </summary>
        protected bool isLoading;

        /// <summary>
        /// The programatically decide wether the product section should show
        /// </summary>
        protected bool enableProductLines = false;

        /// <summary>
        /// The updating product UI item. This is used to update the div with the quantity selection
        /// </summary>
        PayCheckInProductItem updatingProductItem = null;

        /// <summary>
        /// The payment option.
        /// </summary>
        protected PayCheckInPaymentOptionItem paymentOptionItem;

        /// <summary>
        /// The last reached step, written to the console when an error occurs.
        /// </summary>
        private string debugString;

        /// <summary>
        /// Gets the validated gn general provider.
        /// </summary>
        /// <value>
        /// The gn general provider.
        /// </value>
        protected virtual IGnGeneralProvider GeneralProvider => ServiceLocator.Get<IGnGeneralProvider>();

        /// <summary>
        /// Gets the validated order api provider.
        /// </summary>
        /// <value>
        /// The order provider.
        /// </value>
        protected virtual ISmartPlayOrderApiProvider OrderProvider => ServiceLocator.Get<ISmartPlayOrderApiProvider>();

        /// <summary>
        /// Gets the gn payment provider.
        /// </summary>
        /// <value>
        /// The gn payment provider.
        /// </value>
        protected virtual IGnPaymentProvider GnPaymentProvider => ServiceLocator.Get<IGnPaymentProvider>();

        /// <summary>
        /// Gets the base authentication service.
        /// </summary>
        /// <value>
        /// The authentication service.
        /// </value>
        protected virtual IAuthenticationService AuthenticationService => ServiceLocator.Get<IAuthenticationService>();

        /// <summary>
        /// Gets the validated check in api service.
        /// </summary>
        /// <value>
        /// The check in service.
        /// </value>
        protected virtual ISmartPlayCheckInService CheckInApiService => ServiceLocator.Get<ISmartPlayCheckInService>();

        /// <summary>
        /// Gets the validated smart play facility api provider.
        /// </summary>
        /// <value>
        /// The facility provider.
        /// </value>
        protected virtual ISmartPlayFacilityApiProvider SmartPlayFacilityApiProvider => ServiceLocator.Get<ISmartPlayFacilityApiProvider>();

        /// <summary>
        /// The payment option.
        /// </summary>
        protected PaymentOption paymentOption;

        /// <summary>
        /// Avaliable booking slots.
        /// </summary>
        /// <value>
        /// The avaliable booking slots.
        /// </value>
        protected List<Slot> AvaliableBookingSlots => reservationDetail?.AvaliableBookingSlots ?? new List<Slot>();

        /// <summary>
        /// Gets the reservation identifier.
        /// </summary>
        /// <value>
        /// The reservation identifier.
        /// </value>
        protected virtual long ReservationId => viewManager?.ReservationId ?? 0;

        /// <summary>
        /// Gets the number of players in the reservation.
        /// </summary>
        /// <value>
        /// The player count.
        /// </value>
        protected virtual int PlayerCount => reservationDetail?.ReservationPlayerCount ?? 0;

        /// <summary>
        /// Gets the validated facility identifier.
        /// </summary>
        /// <value>
        /// The facility identifier.
        /// </value>
        protected virtual long FacilityId => viewManager?.FacilityId ?? 0;

        /// <summary>
        /// True when pay and check in. Otherwise false.
        /// </summary>
        /// <value>
        ///   <c>true</c> if [is pay and check in]; otherwise, <c>false</c>.
        /// </value>
        public virtual bool IsPayAndCheckIn => (reservationDetail?.DueAtCourseTotal ?? 0) > 0;

        /// <summary>
        /// Title depending on the type of Check in
        /// </summary>
        /// <value>
        /// The card title
        /// </value>
        public virtual string Title => IsPayAndCheckIn
            ? CommonText.CheckInAndPayTitle
            : CommonText.LandingPageReservationCheckIn;

        /// <summary>
        /// Gets the products.
        /// </summary>
        /// <value>
        /// The products available for addOn
        /// </value>
        protected virtual List<PayCheckInProductItem> Products { get; set; }

        /// <summary>
        /// The vendor id for the smart play request
        /// </summary>
        protected string VendorId = "";

        /// <summary>
        /// Initializes a new instance of the <see cref="PayAndCheckInViewModel" /> class.
        /// </summary>
        /// <param name="viewManager">The view manager.</param>
        public PayAndCheckInViewModel(IPayAndCheckInViewManager viewManager)
        {
            // A null view manager is rejected here. Later code still reads it through ?. because
            // Dispose sets the field to null while tasks started by Load or PayAndCheckInNow may
            // still be running.
            this.viewManager = viewManager ?? throw new ArgumentNullException(nameof(viewManager));
        }

        /// <summary>
        /// Clear workspace
        /// </summary>
        public virtual void Dispose()
        {
            // Handlers are detached first, so a late CheckInResponse or Error is not delivered to
            // this instance. Nulling the view manager then turns every later UI call into a no-op
            // through the ?. guards in InvokeActionOnMainThread and the other helpers.
            UnsubscribeEvents();
            viewManager = null;
        }

        /// <summary>
        /// Called to load ui.
        /// </summary>
        public virtual void Load()
        {
            // The task is started and not awaited, so nothing outside sees its exceptions.
            // LoadAsync catches everything itself and reports through OnError. Callers in this
            // class, such as UpdateProductQuantity and ClearProductSelection, check isLoading
            // before calling this.
            Task.Run(LoadAsync);
        }

        /// <summary>
        /// Invoked when consumer decides to authorize payment and complete the transaction.
        /// </summary>
        public virtual void PayAndCheckInNow()
        {
            // Also started without awaiting. PayAndCheckInNowAsync catches its own exceptions,
            // then clears the busy state and re-enables the purchase button on failure.
            Task.Run(PayAndCheckInNowAsync);
        }

        /// <summary>
        /// Updates the payment method.
        /// </summary>
        public virtual void UpdatePaymentSelected()
        {
            // Ignored during a load, because LoadAsync itself fetches the preferred payment option
            // when none is known yet and rebuilds the whole list.
            if (isLoading)
                return;

            // Mirrors the condition under which LoadAsync adds the payment option item, which
            // UpdatePaymentSelectedAsync writes into. Prepaid reservations without products have
            // no payment row to update.
            if (IsPayAndCheckIn || productInvoice != null)
            {
                // notify set to true makes only the payment cell redraw, at the position stored
                // when the item was created, rather than rebuilding the whole item list.
                Task.Run(() => UpdatePaymentSelectedAsync(true));
            }
        }

        /// <summary>
        /// Subscribes the child events.
        /// </summary>
        public virtual void SubscribeEvents()
        {
            // Each call adds one more handler to the C# events, so pair every call with
            // UnsubscribeEvents or the handlers run more than once. The prepaid check-in path
            // relies on CheckInResponse and Error to finish, so this must run before
            // PayAndCheckInNow is used for such a reservation.
            CheckInApiService.CheckInResponse += CheckInRespose;
            CheckInApiService.Error += Error;
        }

        /// <summary>
        /// Unsubscribe the child events.
        /// </summary>
        public virtual void UnsubscribeEvents()
        {
            // Removing a handler that was never added has no effect on a C# event, so this can run
            // before SubscribeEvents, and Dispose calls it unconditionally.
            CheckInApiService.CheckInResponse -= CheckInRespose;
            CheckInApiService.Error -= Error;
        }

        /// <summary>
        /// Gets the purchase total due.
        /// </summary>
        /// <returns></returns>
        public virtual string GetPurchaseTotalDue()
        {
            // With pay-and-check-in, the green-fee and product invoice totals are added as Money.
            // Otherwise the product invoice total is used, or, when there is none, the total
            // prepaid online in the reservation's currency. The ?? applies only in the second
            // branch. Example: a prepaid 80.00 reservation with no products yields 80.00.
            var invoice = IsPayAndCheckIn
                ? (payAndCheckInInvoice?.GrandTotal + productInvoice?.GrandTotal)
                : productInvoice?.GrandTotal ?? new Money(reservationDetail?.DueOnlineSummary?.Summary?.Total ?? 0, reservationDetail?.CurrencyCode);
            // The double negative reads as follows: the "check-in total" label applies when
            // something is due now, from green fees or products, and the "paid" label applies only
            // to a prepaid reservation with no product invoice.
            var title = !(!IsPayAndCheckIn && productInvoice == null) ? CommonText.CheckInTotal : CommonText.CheckInPaid;
            title += $": {invoice}";
            return title;
        }

        /// <summary>
        /// Called to load ui.
        /// </summary>
        protected virtual async Task LoadAsync()
        {
            // debugString holds the last milestone reached and is overwritten at each step, so
            // OnError can print where a failed load stopped.
            debugString = "[SMARTPLAY] LoadAsync Start";
            // isLoading and the disabled purchase button cover the whole load. The finally block
            // resets both, whether the load succeeds or throws.
            isLoading = true;
            EnablePurchaseBtn(false);
            IsBusy(true);
            try
            {
                List<IPayCheckInItem> items = null;
                // Both ids come from the view manager and read as 0 when it is null, for example
                // after Dispose. The load then throws here instead of querying with id 0.
                if (ReservationId == 0 || FacilityId == 0)
                {
                    debugString = "[SMARTPLAY] ReservationId or FacilityId == 0";
                    throw new SmartPlayReservationException(debugString);
                }

                // Starts from the note stored on the reservation by a previous load, or empty on
                // the first load. The course settings that produce a fresh note are fetched only
                // while VendorId is still blank.
                var confirmationWhatsNextNote = reservationDetail?.FacilityNotes ?? string.Empty;
                // VendorId also marks that course settings were loaded. Once it is set, later
                // reloads skip this block and keep the vendor, the confirmation note and
                // enableProductLines from the earlier pass.
                if (string.IsNullOrWhiteSpace(VendorId))
                {
                    // The channel id from the general provider is sent as a string together with
                    // the facility id.
                    var courseSettingsResponse = await SmartPlayFacilityApiProvider.GetCourseSettingsAsync(
                        facilityId: FacilityId,
                        channelId: GeneralProvider.GetChannelId().ToString());

                    // Assigned before the checks below, so it stays set in the field even if one
                    // of them throws.
                    VendorId = courseSettingsResponse?.Result?.VendorId;

                    // A missing vendor stops the load, because the booking-info and invoice calls
                    // below are all sent with it.
                    if (string.IsNullOrWhiteSpace(VendorId))
                    {
                        debugString = "[SMARTPLAY] VendorId is null";
                        throw new VendorException(debugString);
                    }

                    // The feature must be explicitly enabled. Both false and a missing settings
                    // result take this branch and throw a VendorException, which OnError reports
                    // with dismiss set.
                    if (courseSettingsResponse?.Result?.EnablePayCheckIn != true)
                    {
                        debugString = "[SMARTPLAY] not a smart play course, EnablePayCheckIn == false";
                        throw new VendorException(debugString);
                    }

                    // Takes the text of the first note whose type is the confirmation type. A
                    // missing Notes list or no matching note yields null, which selects the
                    // default text on the next line.
                    var infoNote = courseSettingsResponse?.Result?.Notes?.Where(x => x.NoteTypeId == ConfirmationNoteType).Select(x => x.Notes).FirstOrDefault();
                    // A non-blank note is placed into the format string, and blank or missing
                    // notes use the default text. The result is copied onto the reservation
                    // further down.
                    confirmationWhatsNextNote = string.IsNullOrWhiteSpace(infoNote) ? CommonText.ConfirmationWhatsNextDefaultText : string.Format(CommonText.ConfirmationWhatsNextNoteFormat, infoNote);

                    // Products are enabled only when both the app-wide switch and the course
                    // setting allow them; a missing course setting counts as false. When the app
                    // switch is off, enableProductLines keeps its default false.
                    if (GeneralProvider.IsExtraProductsEnabled)
                    {
                        enableProductLines = courseSettingsResponse?.Result?.EnableProductLines ?? false;
                    }
                }

                debugString = "[SMARTPLAY] Loaded vendor id and confirmed smart play";

                // Each of the three lookups is skipped when an earlier load already cached its
                // result in a field. Reloads after a product tap therefore reuse the facility,
                // reservation and booking info, and only the invoices are requested again.
                var facilityTask = (this.facilityDetails == null)
                    ? GeneralProvider.GetFacilityDetailAsync(FacilityId)
                    : Task.FromResult(facilityDetails);
                var reservationTask = this.reservationDetail == null
                    ? GeneralProvider.GetReservationForCheckInAsync(ReservationId)
                    : Task.FromResult(this.reservationDetail);

                // The booking-info request carries both ids as strings.
                var bookingRequest = new BookingInfoRequest()
                {
                    FacilityId = FacilityId.ToString(),
                    ReservationId = ReservationId.ToString()
                };

                var reservationBookingInfoTask = (BookingInfo == null)
                    ? CheckInApiService.GetReservationBookingInfoAsync(bookingRequest, VendorId)
                    : Task.FromResult(BookingInfo);

                // All tasks are started before any is awaited, so the requests run concurrently.
                // await Task.WhenAll rethrows the first failure into the catch block below.
                var tasks = new List<Task>
                {
                    facilityTask,
                    reservationTask,
                    reservationBookingInfoTask
                };

                // Defaults to the cached list wrapped in a completed task. The await further down
                // then returns the same product objects, with their chosen quantities kept.
                var productsTask = Task.FromResult(Products);

                // Fetched only on a load with products enabled and nothing cached. GetProducts
                // returns an empty list on failure, which is cached below, so later loads do not
                // ask again.
                if (enableProductLines && Products == null)
                {
                    productsTask = GetProducts();
                    tasks.Add(productsTask);
                }

                await Task.WhenAll(tasks);

                // Items are appended in display order. Order matters because the payment item
                // records its own index as a position.
                items = new List<IPayCheckInItem>();

                // Awaiting an already completed task just unwraps its result. A null facility only
                // omits the facility header item, and the load continues.
                facilityDetails = await facilityTask;
                if (facilityDetails != null)
                {
                    debugString = "[SMARTPLAY] Loaded initial facilityDetails";
                    items.Add(new PayCheckInFacilityItem { Name = facilityDetails.Name, Address = facilityDetails.Address?.FullAddress(), ImagePath = facilityDetails.FullSizeImagePath });
                }

                // Unlike the facility, a missing reservation ends the load, because every section
                // below reads it.
                reservationDetail = await reservationTask;
                if (reservationDetail == null)
                {
                    debugString = "[SMARTPLAY] reservationDetail == null";
                    throw new SmartPlayReservationException(debugString);
                }
                // The facility name and the confirmation note are stored on the reservation
                // object, which is later passed to the confirmation screen.
                reservationDetail.FacilityName = facilityDetails?.Name;
                reservationDetail.FacilityNotes = confirmationWhatsNextNote;
                debugString = "[SMARTPLAY] added facilityDetails info";
                items.Add(new PayCheckInReservationItem { Date = reservationDetail.Date });

                BookingInfo = await reservationBookingInfoTask;
                if (BookingInfo == null)
                {
                    debugString = "[SMARTPLAY] Booking Info == null";
                    throw new SmartPlayReservationException(debugString);
                }

                debugString = "[SMARTPLAY] Booking Info loaded";

                // A null slot list is replaced on the cached booking info itself, so this loop and
                // later reads see an empty list instead of null.
                BookingInfo.Slots = BookingInfo.Slots ?? new List<Cylera.Smart.Play.Model.Data.Slot>();
                // Collects slots that are not yet checked in (false or null) and stops once the
                // reservation's player count is reached. Example: with 2 players and slots whose
                // CheckedIn is true, false, null, false, the second and third slots are kept and
                // the loop stops.
                var bookingSlots = new List<Cylera.Smart.Play.Model.Data.Slot>();
                foreach (var slot in BookingInfo.Slots)
                {
                    if (slot.CheckedIn == false || !slot.CheckedIn.HasValue)
                    {
                        bookingSlots.Add(slot);
                        // With a player count of 0, the count is already 1 after the first add and
                        // never equals 0, so every open slot is kept.
                        if (bookingSlots.Count == reservationDetail.ReservationPlayerCount)
                        {
                            break;
                        }
                    }
                }

                // This list backs AvaliableBookingSlots, which supplies the slot numbers for both
                // the green-fee invoice request and the purchase request.
                this.reservationDetail.AvaliableBookingSlots = bookingSlots;

                // Each load creates a new green-fee invoice from the first SelectedPlayerCount
                // open slots, so a reload picks up the current golfer selection.
                if (IsPayAndCheckIn)
                {
                    var payAndCheckInInvoiceRequest = CreatePayAndCheckInInvoiceRequest();
                    var payAndCheckInInvoiceService = await OrderProvider.CreateInvoiceRequestAsync(payAndCheckInInvoiceRequest, VendorId);
                    // The marker is set before ThrowException, so if that call throws, OnError
                    // logs this invoice request as the last step reached.
                    debugString = "[SMARTPLAY] OrderProvider.CreateInvoiceRequestAsync";
                    payAndCheckInInvoiceService.ThrowException();
                    payAndCheckInInvoice = payAndCheckInInvoiceService.Result;
                }

                // The loyalty step reads payAndCheckInInvoice, so it must follow the invoice
                // request above.
                AddInvoiceLoyaltyItemIfNeeded(items);
                // The golfer counter's total is the number of open slots collected above, which
                // the loop caps at the reservation's player count.
                AddGolferCountIfNeeded(items, bookingSlots);

                // Awaiting picks up either the fresh fetch or the cached list.
                // AddProductsIfPossible then re-invoices the products from their current
                // quantities.
                if (enableProductLines && productsTask != null)
                {
                    Products = await productsTask;
                    await AddProductsIfPossible(items);
                }

                CreateSpacerItem(items);

                // Must follow AddProductsIfPossible, because the review section lists the product
                // invoice lines and picks its titles by whether that invoice exists.
                AddReviewAndPaySection(items);

                // A payment method row appears only when money is due now, from green fees or from
                // a product invoice.
                if (IsPayAndCheckIn || productInvoice != null)
                {
                    CreateSpacerItem(items);

                    // Created once and reused by later loads, so a reload keeps its Position from
                    // the first creation. At creation, Position is items.Count, which is the index
                    // the item receives when it is added below on that load.
                    paymentOptionItem = paymentOptionItem ?? new PayCheckInPaymentOptionItem { Title = CommonText.CheckInHeaderPaymentMethod, Action = OpenPaymentOptions, Position = items.Count};

                    // Fetched only when no option is known yet, and without notify, because the
                    // whole list is refreshed at the end of this method. Later changes arrive
                    // through UpdatePaymentSelected.
                    if (paymentOption == null)
                        await UpdatePaymentSelectedAsync();

                    debugString = "[SMARTPLAY] Updated selected payment";
                    items.Add(paymentOptionItem); //Payment Option (Last)
                }

                CreateSpacerItem(items);

                // This method runs on a background task started by Load, so the list is handed to
                // the view on the main thread.
                InvokeActionOnMainThread(() => { viewManager?.RefreshUi(items); });
                debugString = "[SMARTPLAY] End Try block";
            }
            catch (Exception e)
            {
                // dismiss is passed as true here, unlike the purchase and event error paths, which
                // pass false.
                OnError(e, true);
            }

            finally
            {
                // Always runs, so the spinner, the purchase button and isLoading are restored even
                // after a failure, and product taps are accepted again.
                IsBusy(false);
                EnablePurchaseBtn(true);
                isLoading = false;
            }
        }

        /// <summary>
        /// Adds the product section when there are products to offer, and invoices the products
        /// picked. A failed product invoice is logged and leaves the products uninvoiced, so it
        /// never blocks the check-in.
        /// </summary>
        protected virtual async Task AddProductsIfPossible(List<IPayCheckInItem> items)
        {
            // A null or empty product list adds no product section at all and leaves
            // productInvoice as it was.
            if (!(Products?.Count > 0))
                return;

            // The previous invoice is discarded first. When no quantity is positive, or the
            // request fails, the review section and the purchase then behave as if no products
            // were chosen.
            productInvoice = null;
            if (Products.Any(product => product.Quantity > 0))
            {
                var productInvoiceResponse = await OrderProvider.CreateInvoiceRequestAsync(CreateProductsInvoiceRequest(), VendorId);
                if (productInvoiceResponse.Success)
                {
                    productInvoice = productInvoiceResponse.Result;
                }
                else
                {
                    // A failed product invoice is logged with the facility and vendor ids rather
                    // than thrown, so the green-fee part of the screen still loads.
                    GeneralProvider.LogException(productInvoiceResponse.Error, nameof(AddProductsIfPossible), ("FacilityId", FacilityId.ToString()), ("VendorId", VendorId));
                }
            }

            CreateSpacerItem(items);
            // The section is shown even when nothing is picked; its price is then null because
            // productInvoice is null. RemoveAction lets the view clear every quantity.
            items.Add(new PayCheckInProductsItem
            {
                Title = CommonText.AddToRoundTitle,
                SubTitle = CommonText.AddToRoundSubTitle,
                Price = productInvoice?.GrandTotal?.ToString(),
                Products = Products,
                RemoveAction = ClearProductSelection
            });
        }

        /// <summary>
        /// Adds a loyalty points row when the flag in the text resources enables it.
        /// Pay-and-check-in takes the loyalty figures from the green-fee invoice, while a prepaid
        /// reservation uses the configured default for both base and promotional points. No row is
        /// added when HigherEarnablePoints is missing or not positive. Otherwise the chosen loyalty
        /// is also stored on the reservation passed to the confirmation screen.
        /// </summary>
        protected virtual void AddInvoiceLoyaltyItemIfNeeded(List<IPayCheckInItem> items)
        {
            if (!CommonText.CheckInLoyaltyEnabled)
                return;

            var loyaltyInfo = IsPayAndCheckIn
                ? payAndCheckInInvoice.Loyalty
                : new Loyalty
                {
                    TotalBaseEarnablePoints = CommonText.CheckInPrepaidLoyaltyPointsDefaultValue,
                    TotalPromotionalEarnablePoints = CommonText.CheckInPrepaidLoyaltyPointsDefaultValue
                };

            if ((loyaltyInfo?.HigherEarnablePoints ?? 0) <= 0)
                return;

            CreateSpacerItem(items);
            reservationDetail.Loyalty = loyaltyInfo;
            items.Add(new LoyaltyPointsItem { Loyalty = loyaltyInfo });
        }

        /// <summary>
        /// Adds the golfers counter.
        /// </summary>
        protected virtual void AddGolferCountIfNeeded(List<IPayCheckInItem> items, List<Slot> slots)
        {
            // Only pay-and-check-in lets the user choose how many golfers to pay for, so prepaid
            // reservations get no counter.
            if (!IsPayAndCheckIn)
                return;

            CreateSpacerItem(items);
            // TotalGolferCount is the number of open slots found by LoadAsync, and
            // SelectGolferCount is the current choice held by the view manager.
            items.Add(new GolferSelectionItem
            {
                TotalGolferCount = slots.Count(),
                SelectGolferCount = viewManager.SelectedPlayerCount,
                Title = CommonText.CheckInNumGolfersTitle,
                SubTitle = CommonText.CheckInNumGolfersSubTitle
            });
        }

        /// <summary>
        /// Creates the review and pay section.
        /// </summary>
        protected virtual void AddReviewAndPaySection(List<IPayCheckInItem> items)
        {
            // The header says "review and pay" when anything is due now and plain "review" for a
            // prepaid reservation without products.
            items.Add(new PayCheckInInvoiceItem
            {
                Title = !(!IsPayAndCheckIn && productInvoice == null) ? CommonText.CheckInHeaderReviewAndPay : CommonText.CheckInHeaderReview,
                BoldFont = true
            });
            if (IsPayAndCheckIn)
            {
                // The subtitle pairs the selected golfer count with the invoice subtotal. All
                // amounts in this branch come from the green-fee invoice created during the load.
                var numPlayers = viewManager.SelectedPlayerCount;
                items.Add(new PayCheckInInvoiceItem
                {
                    Title = CommonText.CheckInGreenFees,
                    TitleRight = payAndCheckInInvoice.Subtotal.ToString(),
                    SubTitle = CommonText.CheckInGreenFeesSubtitle(numPlayers, payAndCheckInInvoice.Subtotal.ToString())
                });

                // GetAdditionalFees returns null when the invoice has no positive fee total, and
                // then no fee row is added.
                var additionalFees = GetAdditionalFees(payAndCheckInInvoice);
                if (additionalFees != null)
                {
                    items.Add(additionalFees);
                }

                items.Add(new PayCheckInInvoiceItem
                {
                    Title = CommonText.CheckInEstimatedTaxes,
                    TitleRight = payAndCheckInInvoice.Taxes.ToString()
                });
                items.Add(new PayCheckInInvoiceTotalItem
                {
                    Title = CommonText.CheckInDueNow,
                    TitleRight = payAndCheckInInvoice.GrandTotal.ToString()
                });
            }
            else
            {
                // The prepaid branch builds its rows from the online summary stored at booking,
                // wrapping each raw amount in the reservation's currency.
                var greensFee = new Money(reservationDetail.DueOnlineSummary.GreensFeeItem.SubTotal,
                    reservationDetail.CurrencyCode);

                // The per-player price is the green-fee subtotal divided by the reservation's
                // player count. Example: a 120 subtotal for 4 players shows 30 each.
                var singleSubtotal = new Money(reservationDetail.DueOnlineSummary.GreensFeeItem.SubTotal / PlayerCount, reservationDetail.CurrencyCode);
                items.Add(new PayCheckInInvoiceItem
                {
                    Title = CommonText.CheckInGreenFees,
                    TitleRight = greensFee.ToString(),
                    SubTitle = CommonText.CheckInGreenFeesSubtitle(PlayerCount, singleSubtotal.ToString())
                });

                // Sums every fee subtotal from the summary. A sum of zero or less hides the fee
                // row.
                var additionalFees = reservationDetail.DueOnlineSummary.TrueFees.Sum(fee => fee.SubTotal);
                if (additionalFees > 0)
                {
                    var additionalFeesMoney = new Money(additionalFees, reservationDetail.CurrencyCode);
                    items.Add(new PayCheckInInvoiceItem
                    {
                        Title = CommonText.CheckInGreenAdditionalFees,
                        TitleRight = additionalFeesMoney.ToString()
                    });
                }

                var taxes = new Money(reservationDetail.DueOnlineSummary.Summary.SalesTax, reservationDetail.CurrencyCode);
                items.Add(new PayCheckInInvoiceItem
                {
                    Title = CommonText.CheckInEstimatedTaxes,
                    TitleRight = taxes.ToString()
                });

                // When a product invoice is listed below, the prepaid total is titled "paid at
                // booking", which sets it apart from the product amount due now.
                var total = new Money(reservationDetail.DueOnlineSummary.Summary.Total, reservationDetail.CurrencyCode);
                items.Add(new PayCheckInInvoiceTotalItem
                {
                    Title = productInvoice != null ? CommonText.CheckInPaidAtBooking : CommonText.CheckInPaid,
                    TitleRight = total.ToString()
                });
            }

            // A bold separator closes the green-fee block before any product lines.
            CreateBoldSpacerItem(items);
            if (productInvoice != null)
            {
                // Each product line shows name and quantity through the template, priced as unit
                // price times quantity. Example: 2 items at 4.50 show 9.00.
                items.AddRange(productInvoice.Items.Select(invoiceItem => new { invoiceItem, price = invoiceItem.ProductPrice * invoiceItem.Quantity })
                    .Select(e => new PayCheckInInvoiceItem()
                    {
                        Title = string.Format(CommonText.ProductLineItemTemplate, e.invoiceItem.ProductName, e.invoiceItem.Quantity),
                        TitleRight = e.price.ToString()
                    }));

                // Product fees reuse the same fee-row builder as the green-fee invoice and are
                // likewise omitted when they total nothing.
                var additionalFees = GetAdditionalFees(productInvoice);
                if (additionalFees != null)
                {
                    items.Add(additionalFees);
                }

                items.Add(new PayCheckInInvoiceItem
                {
                    Title = CommonText.CheckInEstimatedTaxes,
                    TitleRight = productInvoice.Taxes.ToString()
                });
                items.Add(new PayCheckInInvoiceTotalItem
                {
                    Title = CommonText.CheckInDueNow,
                    TitleRight = productInvoice.GrandTotal.ToString()
                });

                CreateBoldSpacerItem(items);
            }
        }

        /// <summary>
        /// Creates a bold spacer item in the items passed
        /// </summary>
        /// <param name="items">The list of items where the item should be added</param>
        protected virtual void CreateBoldSpacerItem(List<IPayCheckInItem> items)
        {
            // A total-style item with no text serves only as a bold separator line.
            items.Add(new PayCheckInInvoiceTotalItem
            {
                BoldFont = true
            });
        }

        /// <summary>
        /// Creates a header item spacer in the items passed
        /// </summary>
        /// <param name="items">The list of items where the item should be added</param>
        protected virtual void CreateSpacerItem(List<IPayCheckInItem> items)
        {
            // An empty header item serves as a vertical gap between sections.
            items.Add(new PayCheckInHeaderItem { Title = string.Empty });
        }

        /// <summary>
        /// Gets the additional fees.
        /// </summary>
        /// <returns>The additional fees.</returns>
        /// <param name="invoice">Invoice.</param>
        protected virtual PayCheckInInvoiceItem GetAdditionalFees(CreatesInvoiceResponse invoice)
        {
            // A null Fees list is replaced on the invoice object that was passed in, so the
            // caller's invoice is changed.
            if (invoice.Fees == null)
                invoice.Fees = new List<Fee>();
            var item = new PayCheckInInvoiceItem
            {
                Title = CommonText.CheckInGreenAdditionalFees
            };
            Money additionalFeesMoney = null;
            // Null entries are skipped. The subtitle then lists the names of the remaining fees,
            // including those with a null amount.
            var additionalFees = invoice.Fees?.Where(fee => fee != null).ToList();
            if (additionalFees?.Count > 0)
            {
                item.SubTitle = string.Join(", ", additionalFees.Select(fee => fee.Name));
                foreach (var fee in additionalFees)
                {
                    // Amounts are added as Money, and a null amount counts as zero in the
                    // reservation's currency. Example: fees of 2.00 and 1.50 give 3.50 and a
                    // subtitle listing both names.
                    additionalFeesMoney = additionalFeesMoney == null
                        ? GetValidMoney(fee.Amount)
                        : additionalFeesMoney + GetValidMoney(fee.Amount);
                }
            }
            // With no fees the sum is still null, so it becomes zero here and the method returns
            // null below.
            additionalFeesMoney = GetValidMoney(additionalFeesMoney);
            if (additionalFeesMoney.Value > 0)
            {
                item.SubTitle = additionalFeesMoney > 0 ? item.SubTitle : null;
                item.TitleRight = additionalFeesMoney.ToString();
                return item;
            }
            return null;
        }

        /// <summary>
        /// Return a valid money element
        /// </summary>
        /// <returns>The valid money.</returns>
        /// <param name="money">Money input.</param>
        protected virtual Money GetValidMoney(Money money, decimal defValue = 0)
        {
            // A null amount is replaced by defValue, zero by default, in the reservation's
            // currency, so reservationDetail must already be loaded.
            return money ?? new Money(defValue, reservationDetail.CurrencyCode);
        }

        /// <summary>
        /// Opens the payment options.
        /// </summary>
        protected virtual void OpenPaymentOptions()
        {
            // Runs as the payment row's action. The view manager opens the payment options on the
            // main thread.
            InvokeActionOnMainThread(() => { viewManager?.OpenPaymentOptions(); });
        }

        /// <summary>
        /// Creates the payment invoice request.
        /// </summary>
        /// <returns>The payment invoice request.</returns>
        protected virtual CreatesInvoiceRequest CreatePayAndCheckInInvoiceRequest()
        {
            // Sends the slot numbers of the first SelectedPlayerCount open slots, in booking-info
            // order; when fewer slots exist, Take returns them all. Example: open slots 2, 3 and 4
            // with 2 selected sends 2 and 3.
            var slots = AvaliableBookingSlots.Select(slot => slot.SlotNumber);
            var selectedSlots = slots.Take(viewManager.SelectedPlayerCount).ToList();
            return new CreatesInvoiceRequest
            {
                FacilityId = reservationDetail.FacilityId,
                TrackingCode = GeneralProvider.PayCheckInTrackingCode,
                ReferenceId = ReservationId.ToString(),
                Items = new List<InvoiceRequestItem>
                {
                    new InvoiceRequestPayAndCheckInItem
                    {
                        // The reservation id serves both as the item id and as the invoice
                        // ReferenceId.
                        Id = ReservationId.ToString(),
                        SlotNumbers = selectedSlots
                    }
                }
            };
        }

        /// <summary>
        /// Creates the Product Lines invoice request.
        /// </summary>
        /// <returns>The product lines invoice request.</returns>
        protected virtual CreatesInvoiceRequest CreateProductsInvoiceRequest()
        {
            // Only products with a positive quantity are invoiced, each as its product id and
            // quantity.
            var items = Products.Where(product => product.Quantity > 0).Select(ConvertProductToItem).ToList();
            // The same FeatureType value of 1 is set on the matching purchase request in
            // CreatePurchaseProductsRequestAsync. The product tracking code comes from the general
            // provider.
            return new CreatesInvoiceRequest
            {
                FacilityId = reservationDetail.FacilityId,
                FeatureType = 1,
                Items = items,
                TrackingCode = GeneralProvider.FeaturedProductTrackingCode,
                ReferenceId = ReservationId.ToString()
            };
        }

        /// <summary>
        /// Converts the product to purchase request item.
        /// </summary>
        /// <returns>The product to item.</returns>
        /// <param name="productItem">Product item.</param>
        protected virtual InvoiceRequestItem ConvertProductToItem(PayCheckInProductItem productItem)
        {
            return new InvoiceRequestItem { Id = productItem.Id, Quantity = productItem.Quantity };
        }

        /// <summary>
        /// Called when [error].
        /// </summary>
        /// <param name="ex">Exception.</param>
        protected virtual void OnError(Exception ex, bool dismiss = false)
        {
            // Prints the last step reached to the console. It then shows the generic check-in
            // error text and the exception through the view manager on the main thread.
            System.Console.WriteLine($"[SMARTPLAY] Exception caught! debugString: {debugString}");
            InvokeActionOnMainThread(() => { viewManager?.OnError(CommonText.ErrorCheckInText, ex, dismiss); });
        }

        /// <summary>
        /// Pays and check in async.
        /// </summary>
        /// <returns>The and check in async.</returns>
        protected virtual async Task PayAndCheckInNowAsync()
        {
            // On the pay path the button is re-enabled after the confirmation. On the prepaid path
            // it stays disabled after success until the check-in service raises CheckInResponse.
            EnablePurchaseBtn(false);
            IsBusy(true);
            try
            {
                if (IsPayAndCheckIn)
                {
                    // The green-fee invoice exists only after a successful load. Without it there
                    // is no invoice id or total to pay.
                    if (payAndCheckInInvoice == null)
                    {
                        throw new Exception(CommonText.ErrorUnknown);
                    }
                    // A missing preferred payment option raises a dedicated exception, which
                    // OnError shows without dismissing the screen.
                    if (paymentOption == null)
                    {
                        throw new PaymentMethodRequiredException(CommonText.ErrorPaymentMethodRequiredMessage);
                    }
                    // The profile supplies the names, email and phone for the purchase request and
                    // the email the reservation is saved under.
                    var userProfile = await AuthenticationService.GetUserProfileAsync();
                    debugString = "Getting profile";
                    var request = CreatePayAndCheckInRequestAsync(userProfile);
                    if (string.IsNullOrWhiteSpace(VendorId))
                    {
                        debugString = "[SMARTPLAY] vendorId == null";
                        throw new Exception();
                    }
                    // The green fees are bought first; products are bought afterwards in
                    // PurchaseProductsAsync.
                    var response = await OrderProvider.PurchaseInvoiceRequestAsync(request, VendorId);
                    debugString = "received purchase invoice response";
                    response.ThrowException();
                    OrderDetailsResponse confirmation = response.Result;
                    // The green-fee order details are attached to the reservation object that is
                    // later shown on the confirmation screen.
                    reservationDetail.PayAndCheckInOrderDetails = confirmation;
                    debugString = "Assigned OrderDetails";
                    // Saved under the user's email before the booking refresh below changes the
                    // slot data.
                    await CheckInApiService.SaveReservationForCheckInAsync(userProfile.EmailAddress, reservationDetail);
                    debugString = "saved reservation for check in";

                    // Update the check in slots
                    debugString = "Updated reservation data";
                    // Reads AllPlayersCheckedIn as it stood before the refresh below. The refresh
                    // recomputes that flag but does not change IsAllowedToCheckIn.
                    if (reservationDetail.AllPlayersCheckedIn)
                    {
                        reservationDetail.IsAllowedToCheckIn = false;
                    }

                    // Try to refresh the reservation info
                    var bookingRequest = new BookingInfoRequest()
                    {
                        FacilityId = FacilityId.ToString(),
                        ReservationId = ReservationId.ToString()
                    };
                    // Refetches booking info so the open-slot list reflects the slots just paid
                    // for. Here a slot counts as open when CheckedIn is null or false, with no
                    // player-count cap, unlike in LoadAsync.
                    var bookingInfo = await CheckInApiService.GetReservationBookingInfoAsync(bookingRequest, VendorId);
                    reservationDetail.BookingInfo = bookingInfo;
                    reservationDetail.AvaliableBookingSlots = reservationDetail.BookingInfo.Slots
                        .Where(slot => slot.CheckedIn == null || slot.CheckedIn == false).ToList();

                    // All players count as checked in once no open slot remains. Example: 4 slots,
                    // all now checked in, leave an empty list and set the flag to true.
                    reservationDetail.AllPlayersCheckedIn = reservationDetail.AvaliableBookingSlots?.Count == 0;

                    //Product orders will exist when user selects/scans at least one, otherwise just continue with the based confirmation
                    await PurchaseProductsAsync(reservationDetail);

                    // Reached after the products were bought and the confirmation was shown, so
                    // the busy state and button are restored here.
                    IsBusy(false);
                    EnablePurchaseBtn(true);
                }
                else
                {
                    // A prepaid check-in with products still needs a payment option and a vendor.
                    // Those products are bought only after the check-in service reports back
                    // through CheckInRespose.
                    if (productInvoice != null)
                    {
                        if (paymentOption == null)
                        {
                            throw new PaymentMethodRequiredException(CommonText.ErrorPaymentMethodRequiredMessage);
                        }
                        if (string.IsNullOrWhiteSpace(VendorId))
                        {
                            debugString = "[SMARTPLAY] vendorId == null";
                            throw new Exception();
                        }
                    }
                    // The outcome arrives through the service's CheckInResponse or Error event
                    // rather than here, and those handlers clear the busy state.
                    await CheckInApiService.CheckInAsync(reservationDetail);
                }
            }
            catch (Exception ex)
            {
                // dismiss stays false here, so the screen remains open and the purchase button is
                // enabled again.
                OnError(ex);
                IsBusy(false);
                EnablePurchaseBtn(true);
            }
        }

        /// <summary>
        /// Purchases the selected products, if any, and shows the confirmation.
        /// </summary>
        protected virtual async Task PurchaseProductsAsync(SmartPlayReservationDetail reservationDetail)
        {
            // Without a product invoice, this only shows the confirmation. A failed product
            // purchase does not fail the check-in; it sets ProductError and the confirmation is
            // still shown.
            if (productInvoice != null)
            {
                var userProfile = await AuthenticationService.GetUserProfileAsync();
                // The product purchase uses the product invoice's id and grand total, with the
                // same payment option as the green fees.
                var request = CreatePurchaseProductsRequestAsync(userProfile);
                var productResponse = await OrderProvider.PurchaseInvoiceRequestAsync(request, VendorId);
                if (productResponse.Success)
                {
                    reservationDetail.ProductOrderDetails = productResponse.Result;
                }
                else
                {
                    reservationDetail.ProductError = true;
                }
            }
            // The confirmation follows every purchase attempt, success or failure, unless an
            // exception is thrown first.
            OnPurchaseConfirmation(reservationDetail);
        }

        /// <summary>
        /// Enables the purchase button.
        /// </summary>
        /// <param name="enable">If set to <c>true</c> enable.</param>
        protected virtual void EnablePurchaseBtn(bool enable)
        {
            // Switching the purchase button on or off is passed to the view manager on the main
            // thread, like every other view call.
            InvokeActionOnMainThread(() => { viewManager?.EnablePurchaseBtn(enable); });
        }

        /// <summary>
        /// Called when [purchase response].
        /// </summary>
        /// <param name="reservationDetail">Detailed info about the reservation.</param>
        protected virtual void OnPurchaseConfirmation(SmartPlayReservationDetail reservationDetail)
        {
            // The reservation passed in, not necessarily the field, is shown on the confirmation
            // screen. CheckInRespose passes the one the check-in service sent.
            InvokeActionOnMainThread(() => { viewManager?.ShowConfirmation(reservationDetail); });
        }

        /// <summary>
        /// Creates the pay and check in request async.
        /// </summary>
        /// <returns>The check in request async.</returns>
        /// <param name="userProfile">User profile.</param>
        protected virtual PurchaseProductsPayAndCheckInRequest CreatePayAndCheckInRequestAsync(UserProfile userProfile)
        {
            // Every selected slot is named with the user's last name. The first-N selection
            // matches CreatePayAndCheckInInvoiceRequest, so the purchase covers the slots that
            // were invoiced, provided the open slots and selection have not changed in between.
            var slots = AvaliableBookingSlots.Select(slot => new BookingSlots { SlotNumber = slot.SlotNumber, Name = userProfile.LastName });
            var selectedSlots = slots.Take(viewManager.SelectedPlayerCount).ToList();
            // The base request carries the green-fee invoice id and total. The slot list is then
            // set on its reservation detail.
            var purchaseRequest = CreateBasePurchaseRequest(userProfile, payAndCheckInInvoice);
            purchaseRequest.ReservationDetail.BookingSlots = selectedSlots;
            return purchaseRequest;
        }

        /// <summary>
        /// Builds the product purchase from the product invoice, using the same FeatureType as the
        /// product invoice request. The reference id is the reservation's id, and the order date is
        /// the current UTC time converted by DateUtils.
        /// </summary>
        protected virtual PurchaseProductsPayAndCheckInRequest CreatePurchaseProductsRequestAsync(UserProfile userProfile)
        {
            var purchaseRequest = CreateBasePurchaseRequest(userProfile, productInvoice);
            purchaseRequest.FeatureType = 1;
            purchaseRequest.ReferenceId = reservationDetail.Id.ToString();
            purchaseRequest.OrderDate = DateUtils.ToWCFJsonDate(DateTime.UtcNow);
            return purchaseRequest;
        }

        /// <summary>
        /// Shared by both purchases: it pays the invoice grand total with the selected wallet
        /// option and copies the user's contact details. paymentOption and facilityDetails must be
        /// non-null when this runs. The total is converted to float by formatting and parsing with
        /// the invariant culture, so a device locale that writes a comma as the decimal separator
        /// does not change the value. Example: 12.50 formats as "12.50" and parses back to 12.5.
        /// </summary>
        protected virtual PurchaseProductsPayAndCheckInRequest CreateBasePurchaseRequest(UserProfile userProfile, CreatesInvoiceResponse invoice)
        {
            var payment = new Payment
            {
                PaymentDetail = new SmartPlayPaymentDetail
                {
                    WalletOptionId = paymentOption.WalletOptionId
                },
                Amount = new Amount
                {
                    Value = float.Parse(invoice.GrandTotal.Value.ToString(CultureInfo.InvariantCulture), NumberStyles.Any,
                        CultureInfo.InvariantCulture),
                    CurrencyCode = invoice.GrandTotal.CurrencyCode
                }
            };


            return new PurchaseProductsPayAndCheckInRequest
            {
                FacilityId = facilityDetails.ID,
                InvoiceId = invoice.Id,
                Payments = new List<Payment> { payment },
                FirstName = userProfile?.FirstName,
                LastName = userProfile?.LastName,
                Email = userProfile?.EmailAddress,
                Phone = userProfile?.PhoneNumber,
                ReservationDetail = new Cylera.Smart.Play.Model.DataContracts.ReservationDetail
                {
                    ReservationID = ReservationId
                }
            };
        }

        /// <summary>
        /// Updates the payment card.
        /// </summary>
        protected virtual async Task UpdatePaymentSelectedAsync(bool notify = false)
        {
            // Refreshes the wallet data before reading the preferred option. A null wallet or no
            // preferred option leaves paymentOption null, and a later purchase then fails with the
            // payment-required error.
            await GnPaymentProvider.UpdatePaymentDataAsync();
            var walletResponse = GnPaymentProvider.GetUserPaymentCards();
            paymentOption = walletResponse?.PreferredPaymentOption;
            paymentOptionItem.Title = CommonText.CheckInHeaderPaymentMethod;
            // Credit cards show their type and last four digits, with "Exp." followed by month, a
            // slash and year beneath.
            if (paymentOption is CreditCardPaymentOption cc)
            {
                paymentOptionItem.TitleRight = paymentOption.Type + " " + paymentOption.LastFour;
                paymentOptionItem.SubTitleRight = "Exp. " + cc.ExpirationMonth + "/" + cc.ExpirationYear;
            }
            else
            {
                // Other option types show their type and LastFour value; both are null when no
                // option is set.
                paymentOptionItem.TitleRight = paymentOption?.Type;
                paymentOptionItem.SubTitleRight = paymentOption?.LastFour;
            }

            if (notify)
            {
                // Only the cell at the position recorded when the payment item was created is
                // redrawn.
                UpdatePaymentCell(paymentOptionItem.Position);
            }
        }

        /// <summary>
        /// Updates the payment cell.
        /// </summary>
        /// <param name="pos">Cell Position.</param>
        protected virtual void UpdatePaymentCell(int pos)
        {
            InvokeActionOnMainThread(() => { viewManager?.UpdatePaymentCell(pos);});
        }

        /// <summary>
        /// Called when updating.
        /// </summary>
        /// <param name="isBusy">If set to <c>true</c> is busy.</param>
        protected virtual void IsBusy(bool isBusy)
        {
            // The busy state is passed to the view manager with this view model as the first
            // argument, on the main thread.
            InvokeActionOnMainThread(() => { viewManager?.IsBusy(this, isBusy); });

        }

        /// <summary>
        /// Invokes the action on main thread.
        /// </summary>
        /// <param name="action">Action.</param>
        protected virtual void InvokeActionOnMainThread(Action action)
        {
            // Every view call in this class goes through here. Once Dispose has nulled the view
            // manager, the call does nothing.
            viewManager?.InvokeActionOnMainThread(action);
        }

        /// <summary>
        /// Gets the OTA product lines.
        /// </summary>
        /// <returns>The products.</returns>
        protected virtual async Task<List<PayCheckInProductItem>> GetProducts()
        {
            try
            {
                var products = new List<PayCheckInProductItem>();
                // Requests product lines for the facility and vendor, restricted to the line ids
                // the general provider supplies.
                var productsResponse = await SmartPlayFacilityApiProvider.GetProductLines(FacilityId, VendorId, GeneralProvider.GetProductLineIds);

                // An unsuccessful response or one without categories gives an empty list, which
                // LoadAsync caches and which adds no product section.
                if (productsResponse?.Success != true || !(productsResponse?.Result?.Categories?.Count > 0))
                {
                    return products;
                }

                // Categories are ordered by the position of their id among the CategoryNames keys
                // and then cut to MaxProducts. Ids missing from the map get index -1 and sort
                // first. Example: keys A and B with categories B, X, A yield X, A, B.
                var finalProducts = productsResponse?.Result?.Categories
                        .OrderBy(product => GeneralProvider.CategoryNames.Keys.ToList().IndexOf(product.Id))
                        .Take(GeneralProvider.MaxProducts).ToList();

                // Only categories whose first item has a tag price become products, using that
                // item's id and price. The title comes from GetCategoryName and the image URL from
                // the category id. A null Items list is filtered out, but an empty one makes First
                // throw, and the catch below then returns an empty list.
                products.AddRange(finalProducts?.Where(product => product.Items?.First()?.TagPrice != null)
                    .Select(product =>
                    {
                        var item = product.Items.First();
                        var price = new Money(item.TagPrice.Value, item.TagPrice.CurrencyCode);
                        return new PayCheckInProductItem
                        {
                            Id = item.Id,
                            Action = UpdateProductQuantity,
                            Title = GetCategoryName(product),
                            Price = price.ToString(),
                            ImageUrl = string.Format(GeneralProvider.ProductUrlTemplate, product.Id)
                        };
                    }));

                return products;
            }
            catch (Exception e)
            {
                // Any failure is logged with the facility and vendor ids and yields an empty list,
                // so a product error does not stop the load.
                GeneralProvider.LogException(e, "GetProducts", ("FacilityId", FacilityId.ToString()), ("VendorId",VendorId));
                return new List<PayCheckInProductItem>();
            }
        }

        /// <summary>
        /// Clears the product selection.
        /// This is used when course or vendor change improperly due to tee times URL update
        /// </summary>
        protected virtual void ClearProductSelection()
        {
            // Ignored during a load. Otherwise it sets every quantity to zero and reloads;
            // AddProductsIfPossible then finds no positive quantity and drops the product invoice.
            if (isLoading)
                return;
            Debug.WriteLine("ClearProductSelection");
            // Products is non-null here because this action is attached only to the product
            // section, which is built only when Products has items.
            foreach (var product in Products)
            {
                product.Quantity = 0;
            }
            Load();
        }

        /// <summary>
        /// Updates the product quantity.
        /// </summary>
        /// <param name="item">Item.</param>
        protected virtual void UpdateProductQuantity(PayCheckInProductItem item)
        {
            if (isLoading)
                return;
            // Each tap adds one. In this class quantities only grow here and are reset by
            // ClearProductSelection. The reload re-invoices all products with the new quantities.
            item.Quantity++;
            updatingProductItem = item;
            Debug.WriteLine($"UpdateProductQuantity - {item.Title}: {item.Quantity}");
            Load();
        }

        /// <summary>
        /// Gets the category name.
        /// </summary>
        /// <returns>The category name.</returns>
        /// <param name="category">Category.</param>
        protected virtual string GetCategoryName(ProductLinesCategory category)
        {
            // Uses the display name configured for the category id when there is one, otherwise
            // the category's own name.
            return GeneralProvider.CategoryNames.ContainsKey(category.Id) ? GeneralProvider.CategoryNames[category.Id] : category.Name;
        }

        /// <summary>
        /// Called when the check in response is received.
        /// </summary>
        protected virtual async void CheckInRespose(object sender, SmartPlayReservationDetail e)
        {
            // An async void event handler, so nothing awaits it and its exceptions must be caught
            // here. It buys any products and shows the confirmation for the reservation the
            // check-in service sent.
            try
            {
                await PurchaseProductsAsync(e);
            }
            catch(Exception ex)
            {
                OnError(ex);
            }
            // The busy state and purchase button are restored after the product purchase, whether
            // it succeeded or failed.
            IsBusy(false);
            EnablePurchaseBtn(true);
        }

        /// <summary>
        /// Errors the specified error.
        /// </summary>
        /// <param name="error">Error.</param>
        protected virtual void Error(object sender, Exception e)
        {
            // Reports a check-in service failure as the generic unknown-error text with dismiss
            // false, so the screen stays open.
            IsBusy(false);
            viewManager?.InvokeActionOnMainThread(() => viewManager.OnError(CommonText.ErrorUnknown, e, false));
        }
    }
}
