/*
 * Builds the Smart Play landing page. It picks an active facility from the vendor service's nearby
 * facilities, loads order history and the menu in parallel, loads the cart when a menu exists, and
 * reports the combined result through the LoadLandingPageResponse event, with failures reported
 * through Error. The loading steps share state through FacilityId, facilityVendorDetail and
 * orderSummariesResponse, so facility selection has to run first and the later steps read what it
 * left. The class also fills reservations with booking info from the check-in service and posts
 * the device's position to the device service in fire-and-forget background tasks.
 */
using Akavache;
using CyleRa.Mobile.Models;
using Cylera.Mobile.Services.AuthenticationService;
using Cylera.Smart.Play.Model.Data;
using Cylera.Smart.Play.Model.DataContracts;
using Cylera.Smart.Play.Model.DataContracts.Relatives;
using Cylera.Smart.Play.Model.Providers;
using Cylera.Smart.Play.Model.Services.CheckIn;
using Cylera.Smart.Play.Model.Services.Devices;
using Cylera.Smart.Play.Model.Services.LandingPage;
using Cylera.Smart.Play.Model.Services.Orders;
using Cylera.Smart.Play.Model.Services.Vendor;
using System;

using System.Collections.Generic;
using System.Linq;
using System.Reactive.Linq;
using System.Threading.Tasks;

namespace Cylera.Smart.Play.Services.LandingPage
{
    /// <summary>
    /// Represents the service to use while in the landing page of the Smart Play App/>
    /// </summary>
    /// <seealso cref="Cylera.Smart.Play.Model.Services.LandingPage.ISmartPlayLandingPageService" />
    public class SmartPlayLandingPageService : ISmartPlayLandingPageService
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="SmartPlayLandingPageService" /> class.
        /// </summary>
        /// <param name="orderApiProvider">The order API provider.</param>
        /// <param name="vendorService">The vendor service.</param>
        /// <param name="generalProvider">The general provider.</param>
        /// <param name="deviceService">The device service.</param>
        /// <param name="AuthenticationService">The Authentication service.</param>
        /// <param name="OrderService">The order service.</param>
        /// <param name="CheckInApiService">The check-in service.</param>
        /// <exception cref="ArgumentNullException">
        /// orderApiProvider
        /// or
        /// vendorService
        /// or
        /// generalProvider
        /// or
        /// deviceService
        /// or
        /// AuthenticationService
        /// or
        /// OrderService
        /// or
        /// CheckInApiService
        /// </exception>
        public SmartPlayLandingPageService(
            ISmartPlayOrderApiProvider orderApiProvider,
            ISmartPlayVendorService vendorService,
            IGnGeneralProvider generalProvider,
            ISmartPlayDevicesService deviceService,
            IAuthenticationService AuthenticationService,
            ISmartPlayOrderService OrderService,
            ISmartPlayCheckInService CheckInApiService)
        {
            this.orderApiProvider = orderApiProvider ?? throw new ArgumentNullException(nameof(orderApiProvider));
            this.vendorService = vendorService ?? throw new ArgumentNullException(nameof(vendorService));
            this.generalProvider = generalProvider ?? throw new ArgumentNullException(nameof(generalProvider));
            this.deviceService = deviceService ?? throw new ArgumentNullException(nameof(deviceService));
            this.AuthenticationService = AuthenticationService ?? throw new ArgumentNullException(nameof(AuthenticationService));
            this.OrderService = OrderService ?? throw new ArgumentNullException(nameof(OrderService));
            this.CheckInApiService = CheckInApiService ?? throw new ArgumentNullException(nameof(CheckInApiService));

            // These public properties point to the same instances as the readonly fields, but the
            // class itself only reads the fields, so reassigning VendorService or GeneralProvider
            // later does not change how this class behaves.
            VendorService = vendorService;
            GeneralProvider = generalProvider;
        }

        #endregion Constructors

        #region Protected Fields

        /// <summary>
        /// The order API provider
        /// </summary>
        protected readonly ISmartPlayOrderApiProvider orderApiProvider;

        /// <summary>
        /// The vendor service
        /// </summary>
        protected readonly ISmartPlayVendorService vendorService;

        /// <summary>
        /// The device service
        /// </summary>
        protected readonly ISmartPlayDevicesService deviceService;

        /// <summary>
        /// The general provider
        /// </summary>
        protected readonly IGnGeneralProvider generalProvider;

        /// <summary>
        /// The facility vendor detail
        /// </summary>
        protected FacilityVendorDetail facilityVendorDetail;

        /// <summary>
        /// The order summaries response
        /// </summary>
        protected OrderSummariesResponse orderSummariesResponse;

        #endregion Protected Fields

        #region Public Properties

        /// <summary>
        /// Gets the order service.
        /// </summary>
        /// <value>The order service.</value>
        public ISmartPlayOrderService OrderService { get; protected set; }

        /// <summary>
        /// Gets or sets the authentication service.
        /// </summary>
        /// <value>The authentication service.</value>
        protected IAuthenticationService AuthenticationService { get; set; }

        /// <summary>
        /// Gets or sets the vendor service.
        /// </summary>
        /// <value>The vendor service.</value>
        public ISmartPlayVendorService VendorService { get; set; }

        /// <summary>
        /// Gets or sets the general provider.
        /// </summary>
        /// <value>The general provider.</value>
        public IGnGeneralProvider GeneralProvider { get; set; }

        /// <summary>
        /// Unlike the other services, this settable property is read directly by
        /// UpdateReservationDataAsync, so replacing it changes where booking info and cached
        /// reservations come from.
        /// </summary>
        public ISmartPlayCheckInService CheckInApiService { get; set; }

        /// <summary>
        /// Gets or sets the facility identifier.
        /// </summary>
        /// <value>The facility identifier.</value>
        public long? FacilityId { get; set; }

        #endregion Public Properties

        #region Events

        /// <summary>
        /// Raised at the end of a completed LoadLandingPageAsync; when the load was started through
        /// LoadLandingPage, handlers run on a thread-pool thread.
        /// </summary>
        public event EventHandler<LandingPageResponse> LoadLandingPageResponse;

        /// <summary>
        /// Raised both by LoadActiveFacilityAsync and by LoadLandingPageAsync, and facility
        /// selection does not rethrow, so a single load can raise Error and still go on to raise
        /// LoadLandingPageResponse.
        /// </summary>
        public event EventHandler<Exception> Error;

        /// <summary>
        /// Raised when a requested FacilityId is not among the nearby facilities; the landing page
        /// load still continues afterwards.
        /// </summary>
        public event EventHandler FacilityNotFoundError;

        #endregion Events

        #region Public Methods

        /// <summary>
        /// Loads the landing page.
        /// </summary>
        /// <param name="idFacility">The identifier facility.</param>
        public void LoadLandingPage(long? idFacility)
        {
            // This is set before the background task starts so that LoadActiveFacilityAsync treats
            // it as the facility the caller asked for.
            this.FacilityId = idFacility;
            // The task is not awaited, so callers get results only through the events; any
            // exception thrown inside LoadLandingPageAsync is turned into an Error event.
            Task.Run(this.LoadLandingPageAsync);
        }

        /// <summary>
        /// Loads the landing page async.
        /// </summary>
        public async Task LoadLandingPageAsync()
        {
            try
            {
                await this.LoadActiveFacilityAsync();
                // This overwrites the requested ID with the facility that was actually activated,
                // or with null, so a later direct call to LoadLandingPageAsync asks for that
                // facility again.
                FacilityId = this.vendorService?.ActiveFacility?.ID;

                OrderSummariesResponse orderResponse = null;
                IList<Menu> menus = null;

                if (this.vendorService?.ActiveFacility != null)
                {
                    // The menu load is started before the WhenAll so it runs at the same time as
                    // the order history load; awaiting it again below returns its already finished
                    // result.
                    Task<IList<Menu>> menuTask = this.OrderService.MenuService.LoadMenuListAsync();
                    await Task.WhenAll(this.LoadOrderHistoryAsync(), menuTask);
                    // A successful history search can still set a null result, so both a null
                    // response and a null order list are replaced with empty ones here.
                    orderResponse = orderSummariesResponse ?? new OrderSummariesResponse();
                    if (orderResponse.ResponseOrderList == null)
                    {
                        orderResponse.ResponseOrderList = new List<OrderListResponse>();
                    }

                    menus = await menuTask;
                    // The cart is loaded for the active facility only when the menu has at least
                    // one entry, and it has to be loaded before VerifyProductsOnMenu checks its
                    // products.
                    if (menus?.Count > 0)
                    {
                        await this.OrderService.CartService.LoadCartAsync(this.vendorService.ActiveFacility.ID.ToString());
                        this.OrderService.CartService.VerifyProductsOnMenu();
                    }
                }

                // With no active facility, LatestOrders and Menus stay null, while FacilityDetail
                // holds whatever LoadActiveFacilityAsync left behind, which can be null.
                var response = new LandingPageResponse
                {
                    FacilityDetail = this.facilityVendorDetail,
                    LatestOrders = orderResponse,
                    Menus = menus,
                };

                this.LoadLandingPageResponse?.Invoke(this, response);
                // The position update is started only after handlers have received the response,
                // and it runs in the background.
                this.UpdateDevicePosition();
            }
            catch (Exception ex)
            {
                this.Error?.Invoke(this, ex);
            }
        }

        /// <summary>
        /// Gets the reservations async.
        /// </summary>
        /// <returns>Reservation response</returns>
        public virtual async Task<List<SmartPlayReservationDetail>> GetReservationsAsync(long facilityId)
        {
            var reservations = await this.generalProvider.GetReservationsForCheckInAsync(facilityId);
            // A null result from the provider becomes an empty list, so callers can always iterate
            // over the return value.
            if (reservations == null) reservations = new List<SmartPlayReservationDetail>();
            return reservations;
        }

        /// <summary>
        /// Updates the reservation data async.
        /// </summary>
        /// <param name="reservations">The reservations.</param>
        public virtual async Task UpdateReservationDataAsync(List<SmartPlayReservationDetail> reservations)
        {
            // The profile is fetched once and shared by all reservations; a null profile means
            // cached reservations are looked up with a null email.
            var profile = await this.AuthenticationService.GetUserProfileAsync(false);

            // All reservations are processed at the same time, each changing only its own detail
            // object, and the method finishes after every lookup has completed.
            await reservations.LoopAsync(async reservationDetails =>
            {
                var bookingInfoRequest = CreateBookingInfoRequest(reservationDetails);
                reservationDetails.BookingInfo = await CheckInApiService.GetReservationBookingInfoAsync(bookingInfoRequest, this.vendorService.ActiveVendor.VendorId);
                var cachedReservation = await CheckInApiService.GetCachedReservationAsync(profile?.EmailAddress, reservationDetails.ConfirmationNumber);

                // A slot counts as available when CheckedIn is false or null. For example, slots
                // with CheckedIn true, null and false leave two available slots.
                reservationDetails.AvaliableBookingSlots = reservationDetails.BookingInfo.Slots
                    .Where(slot => slot.CheckedIn == false || slot.CheckedIn == null)
                    .ToList();
                // This is true only when no slot is left available, meaning every slot has
                // CheckedIn true or the booking has no slots.
                reservationDetails.AllPlayersCheckedIn = reservationDetails.AvaliableBookingSlots?.Count == 0;
                // Payment and check-in details come only from the cached copy of the reservation
                // and are null when nothing is cached.
                reservationDetails.PayAndCheckInOrderDetails = cachedReservation?.PayAndCheckInOrderDetails;
            });
        }

        /// <summary>
        /// Builds the lookup key for one reservation from its facility ID, converted to a string,
        /// and its confirmation number.
        /// </summary>
        protected virtual BookingInfoRequest CreateBookingInfoRequest(SmartPlayReservationDetail reservationDetails)
        {
            var request = new BookingInfoRequest
            {
                FacilityId = reservationDetails.FacilityId.ToString(),
                ReservationId = reservationDetails.ConfirmationNumber
            };
            return request;
        }


        /// <summary>
        /// Updates the device position.
        /// </summary>
        public virtual void UpdateDevicePosition()
        {
            // Fire-and-forget: failures are swallowed inside UpdateDevicePositionAsync, so the
            // caller never sees them.
            Task.Run(this.UpdateDevicePositionAsync);
        }
        
        #endregion

        #region Private Methods

        /// <summary>
        /// Updates the device position async.
        /// </summary>
        protected virtual async Task UpdateDevicePositionAsync()
        {
            try
            {
                // Any exception, from getting the location through posting it, ends the update
                // silently.
                var location = await this.generalProvider.GetCurrentLocationAsync(5);
                var facilityId = vendorService?.ActiveFacility?.ID;
                // A position is posted only when both a location and an active facility are
                // present, and the customer info refresh runs before it.
                if (location != null && facilityId.HasValue)
                {
                    await UpdateInfoAsync();
                    await this.deviceService.UpdateCurrentPositionForDevice(location.lat, location.lng, facilityId.Value);
                }
            }
            catch (Exception)
            {
                // swallow, if cannot obtain location, can't update
            }
        }

        protected virtual async Task UpdateInfoAsync()
        { 
            // The in-memory cache keeps the result under a fixed key for eight hours, so the
            // authenticated customer update runs at most once per window in this process. Because
            // errors are caught and true is still returned, a failed attempt is also cached until
            // the window ends.
            await Akavache.BlobCache.InMemory.GetOrFetchObject("UpdateInfoAsync", async () =>
                {
                    try
                    {
                        var isAuth = await this.AuthenticationService.IsAuthenticated();
                        if (isAuth)
                        {
                            await this.generalProvider.UpdateAuthenticatedCustomerInfoAsync();
                        }
                    }
                    catch { }
                    return true;
                },
                DateTimeOffset.Now.AddHours(8)
            );
        }

        /// <summary>
        /// Loads the active facility asynchronous.
        /// </summary>
        protected virtual async Task LoadActiveFacilityAsync()
        {
            try
            {
                // Nearby facilities are reloaded on every landing page load, within the accuracy
                // radius from the general provider.
                await vendorService.LoadNearByFacilitiesAsync(generalProvider.NearbyFacilityAccuracyInMiles);

                if (vendorService.NearByFacilities?.Count > 0)
                {
                    // With no requested facility, the current active facility is kept if it is
                    // still nearby, and otherwise the first nearby facility is activated.
                    if (!this.FacilityId.HasValue)
                    {
                        if (this.vendorService.ActiveFacility != null)
                        {
                            // Counts nearby facilities whose ID matches the active one; zero means
                            // the active facility is no longer nearby.
                            int exists = vendorService.NearByFacilities.Count(x => x.ID == vendorService.ActiveFacility.ID);

                            if (exists == 0)
                            {
                                this.facilityVendorDetail = vendorService.NearByFacilities.FirstOrDefault();
                                this.vendorService.ActivateFacility(this.facilityVendorDetail);
                            }
                            else
                            {
                                this.facilityVendorDetail = this.vendorService.ActiveFacility;
                                // The session is restarted only in the branch that keeps the
                                // existing active facility.
                                generalProvider.RestartSmartPlaySession();
                            }
                        }
                        else
                        {
                            this.facilityVendorDetail = vendorService.NearByFacilities.FirstOrDefault();
                            this.vendorService.ActivateFacility(this.facilityVendorDetail);
                        }
                    }
                    else
                    {
                        // With a requested ID, only a nearby facility with that ID is chosen; when
                        // none matches, ActivateFacility receives null before the not-found event
                        // is raised.
                        this.facilityVendorDetail = this.vendorService.NearByFacilities?.FirstOrDefault(x => x.ID == this.FacilityId);
                        this.vendorService.ActivateFacility(this.facilityVendorDetail);
                        if (this.facilityVendorDetail == null)
                        {
                            this.FacilityNotFoundError?.Invoke(this, EventArgs.Empty);
                        }
                    }
                }
                else
                {
                    // With no nearby facilities, both the local detail and the vendor service's
                    // active facility are cleared.
                    this.facilityVendorDetail = null;
                    this.vendorService.ActivateFacility(null);
                }
            }
            catch (Exception e)
            {
                // The error is reported but not rethrown, so the landing page load continues with
                // whatever facility state was reached.
                this.Error?.Invoke(this, e);
            }
        }

        /// <summary>
        /// Loads the order history async.
        /// </summary>
        protected virtual async Task LoadOrderHistoryAsync()
        {
            var isAuthenticated = await this.AuthenticationService.IsAuthenticated();
            if (isAuthenticated)
            {
                // The search window runs from now minus the start offset to now plus the end
                // offset, both in hours. For example, offsets of 24 and 2 at noon search from noon
                // the previous day until 2 PM.
                var startDate = DateTime.Now.AddHours(this.generalProvider.OrdersSearchStartTimeOffset * -1);
                var endDate = DateTime.Now.AddHours(this.generalProvider.OrdersSearchEndTimeOffset);
                var request = new SearchOrderHistoryRequest(this.generalProvider.GFOrderState, startDate, endDate);

                var response = await this.orderApiProvider.SearchOrderHistory(request, this.vendorService.ActiveVendor.VendorId);
                // A failed search is treated as having no orders instead of as an error.
                orderSummariesResponse = response.Success ? response.Result :
                                         new OrderSummariesResponse();
            }
            else
            {
                // Guests are identified by their stored emails, and each email's order history is
                // requested in parallel.
                List<string> guestList = await this.OrderService.GetGuestUserWithOrders();
                orderSummariesResponse = new OrderSummariesResponse();
                orderSummariesResponse.ResponseOrderList = new List<OrderListResponse>();
                if (guestList?.Count > 0)
                {
                    List<Task<IList<OrderListResponse>>> list = new List<Task<IList<OrderListResponse>>>();
                    for (int i = 0; i < guestList.Count; i++)
                    {
                        // Each task is added at the same index as its email in guestList, which
                        // the result loop below relies on to match results back to emails.
                        list.Add(this.GerOrderListForGuest(guestList[i]));
                    }
                    var results = await Task.WhenAll(list);
                    List<string> emailForRemove = new List<string>();
                    for (int i = 0; i < results.Length; i++)
                    {
                        IList<OrderListResponse> result = results[i];
                        if (result?.Count > 0)
                        {
                            foreach (var item in result)
                            {
                                this.orderSummariesResponse.ResponseOrderList.Add(item);
                            }
                            // Guest mode is switched on only when exactly one guest email is
                            // stored and it has orders.
                            if (guestList.Count == 1)
                            {
                                this.OrderService.IsGuestMode = true;
                                this.OrderService.GuestEmail = guestList[0];
                            }
                        }
                        else if (result != null)
                        {
                            // Emails whose lookup found no orders are removed from local storage;
                            // failed lookups keep their email.
                            emailForRemove.Add(guestList[i]);
                        }
                    }

                    // This is called even when the removal list is empty.
                    await this.OrderService.RemoveGuestUser(emailForRemove);
                }
            }
        }

        protected virtual async Task<IList<OrderListResponse>> GerOrderListForGuest(string guestEmail)
        {
            var response = await this.orderApiProvider.GetOrderSummariesHistoryGuestAsync(
                this.vendorService.ActiveVendor.VendorId, guestEmail, null, null);
            // When the call fails the method returns null, which the guest loop treats as a failed
            // lookup and keeps the email.
            if (response.Success)
            {
                // A missing result yields an empty list, so the caller treats it as having no
                // orders; a failed call yields null.
                var listResponce = response.Result?.ResponseOrderList ?? new List<OrderListResponse>();
                return listResponce;
            }
            return null;
        }
        #endregion

        public virtual void SelectAndTryToActivateFacility(FacilityDetailWithStatus facility)
        {
            // FacilityId is recorded even when the facility cannot be activated now, so the next
            // LoadLandingPageAsync looks for it among the nearby facilities; a null facility
            // clears it.
            this.FacilityId = facility?.FacilityDetail?.ID;
            // The facility is activated immediately only when it reports that it is currently
            // available.
            if (facility?.IsCurrentlyAvailable == true)
            {
                this.facilityVendorDetail = facility.FacilityDetail;
                this.vendorService.ActivateFacility(this.facilityVendorDetail);
            }
        }

        /// <summary>
        /// The library has no tabs; an app with a tab host overrides this.
        /// </summary>
        public virtual void GoBackToHomeTab(int tabIndex)
        {
        }

        /// <summary>
        /// Posts the device position in the background; unlike UpdateDevicePosition, it skips the
        /// customer info refresh.
        /// </summary>
        public virtual void CheckIn()
        {
            Task.Run(this.UpdatePositionAsync);
        }

        protected virtual async Task UpdatePositionAsync()
        {
            Location position = await this.generalProvider.GetCurrentLocationAsync(5);
            // Nothing is posted when no location is available; otherwise the position is tagged
            // with the active facility's ID.
            if (position != null)
            {
                await this.deviceService.UpdateCurrentPositionForDevice(position.lat, position.lng, vendorService.ActiveFacility.ID);
            }
        }
    }
}
