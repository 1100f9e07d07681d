/*
 * Loads membership catalogues per facility and the signed-in user's own memberships, caches both,
 * and buys a membership payment plan in two steps. User memberships are keyed by the email from
 * the authentication profile; without an email, every user-membership query returns empty instead
 * of calling the API. GetUserMembershipsFromCacheOrLoadAsync holds a one-slot semaphore around the
 * cache check and the load, so concurrent callers wait and then find what the first one cached. A
 * purchase invalidates the user's cached memberships and starts a background reload.
 * CheckIfUserHasMembershipsAsync turns the loaded data into the IsUserHasMemberships flag.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using CyleRa.Business.CyleraAPI.Models.Products;
using CyleRa.Business.OnlineStore.Cache;
using CyleRa.Business.Service;
using CyleRa.Business.Services.CourseAppsApi.ApiModels.Membership;
using CyleRa.Business.Services.CourseAppsApi;
using CyleRa.Business.Services.CyleRaApi;
using CyleRa.Business.Store.Cache;
using CyleRa.Business.Store.Models;
using CyleRa.Model;
using Cylera.Mobile.Services.AuthenticationService;
using Refit;

namespace CyleRa.Business.Store
{
    public class MembershipsStoreService : IMembershipsStoreService
    {
        private readonly IAuthenticationService _authenticationService;
        private readonly IMembershipsApiRefit _membershipsApiRefit;
        private readonly IMobileCyleRaApi _mobileCyleRaApi;
        private readonly IMembershipsCache _membershipsCache;
        private readonly IUserMembershipsCache _userMembershipsCache;
        /// <summary>
        /// Starts with one free slot, so at most one cache-or-load of user memberships runs at a
        /// time. Only GetUserMembershipsFromCacheOrLoadAsync takes it; direct
        /// GetUserMembershipsAsync calls bypass it.
        /// </summary>
        private readonly SemaphoreSlim _semaphore = new SemaphoreSlim(1, 1);

        /// <summary>
        /// Raised by GetUserMembershipsAsync when the fetched list holds at least one membership
        /// across all facilities. It fires before those results are cached and carries empty event
        /// arguments.
        /// </summary>
        public event EventHandler OnUserMembershipsLoaded;

        public MembershipsStoreService(
            IAuthenticationService authenticationService,
            IMembershipsApiRefit membershipsApiRefit,
            IMobileCyleRaApi mobileCyleRaApi,
            IMembershipsCache membershipsCache,
            IUserMembershipsCache userMembershipsCache)
        {
            _authenticationService = authenticationService ?? throw new ArgumentNullException(nameof(authenticationService));
            _membershipsApiRefit = membershipsApiRefit ?? throw new ArgumentNullException(nameof(membershipsApiRefit));
            _mobileCyleRaApi = mobileCyleRaApi ?? throw new ArgumentNullException(nameof(mobileCyleRaApi));
            _membershipsCache = membershipsCache ?? throw new ArgumentNullException(nameof(membershipsCache));
            _userMembershipsCache = userMembershipsCache ?? throw new ArgumentNullException(nameof(userMembershipsCache));
        }

        /// <summary>
        /// Within this class it is set only by CheckIfUserHasMembershipsAsync, so it keeps its
        /// default of false until that call has completed.
        /// </summary>
        public bool IsUserHasMemberships { get; protected set; }

        public async Task<IEnumerable<FacilityMemberships>> GetMembershipsAsync(IEnumerable<int> facilityIds)
        {
            MembershipsRequest request = new MembershipsRequest
            {
                FacilityIds = facilityIds
            };

            IEnumerable<FacilityMemberships> memberships = Enumerable.Empty<FacilityMemberships>();

            try
            {
                memberships = await _membershipsApiRefit.GetMembershipsAsync(CyleraConfigConstant.ApplicationId, request);

                // Written only after a successful fetch, under the same facility ids that
                // GetMembershipsFromCacheOrLoadAsync reads with.
                await _membershipsCache.InsertAsync(facilityIds, memberships);
            }
            catch (Exception e)
            {
                ExceptionService.LogException(e, nameof(MembershipsStoreService), nameof(GetMembershipsAsync));
                throw new Exception(e.Message);
            }

            return memberships;
        }

        public async Task<IEnumerable<FacilityMembershipDetails>> GetUserMembershipsAsync()
        {
            IEnumerable<FacilityMembershipDetails> memberships = Enumerable.Empty<FacilityMembershipDetails>();

            try
            {
                Cylera.Mobile.Services.Authentication.Models.UserProfile user = await _authenticationService.GetUserProfileAsync(false);
                string userEmail = user?.EmailAddress;
                // No signed-in email means there is nothing to look up: an empty list is returned,
                // no API call is made and nothing is cached.
                if (string.IsNullOrWhiteSpace(userEmail))
                {
                    return memberships;
                }

                memberships = await _membershipsApiRefit.GetMembershipsForUserAsync(CyleraConfigConstant.ApplicationId, userEmail);

                // Flattens every facility's Memberships. For example, two facilities with zero and
                // one membership give one item, so the event fires, while facilities that all have
                // empty lists do not raise it. The null-conditional checks make a null API result
                // count as having none.
                if (memberships?.SelectMany(m => m.Memberships)?.Any() == true)
                {
                    OnUserMembershipsLoaded?.Invoke(this, EventArgs.Empty);
                }

                // Cached even when empty, but GetUserMembershipsFromCacheOrLoadAsync treats an
                // empty cached list as a miss, so it is fetched again next time.
                await _userMembershipsCache.InsertAsync(userEmail, memberships);
            }
            catch (Exception e)
            {
                ExceptionService.LogException(e, nameof(MembershipsStoreService), nameof(GetUserMembershipsAsync));
                throw new Exception(e.Message);
            }

            return memberships;
        }

        public async Task<IEnumerable<FacilityMembershipDetails>> GetUserMembershipsFromCacheOrLoadAsync()
        {
            // The email check happens before the semaphore, so signed-out callers return at once
            // without waiting for the slot.
            Cylera.Mobile.Services.Authentication.Models.UserProfile user = await _authenticationService.GetUserProfileAsync(false);
            string userEmail = user?.EmailAddress;

            if (string.IsNullOrWhiteSpace(userEmail))
            {
                return Enumerable.Empty<FacilityMembershipDetails>();
            }

            // Taking the slot before reading the cache means a second concurrent caller waits
            // until the first has loaded and cached, then normally finds a non-empty cache instead
            // of fetching again.
            await _semaphore.WaitAsync();

            try
            {
                IEnumerable<FacilityMembershipDetails> userMemberships = await _userMembershipsCache.GetAsync(userEmail);

                if (userMemberships.Any())
                    return userMemberships;

                return await GetUserMembershipsAsync();
            }
            finally
            {
                // Released in finally so that a failed load or cache read cannot leave the
                // semaphore held and block every later call.
                _semaphore.Release();
            }
        }

        public async Task CheckIfUserHasMembershipsAsync()
        {
            // Exceptions from the load propagate, leaving IsUserHasMemberships unchanged.
            IEnumerable<FacilityMembershipDetails> facilityUserMemberships = await GetUserMembershipsFromCacheOrLoadAsync();
            IEnumerable<CustomerMembershipDetails> allUserMemberships = facilityUserMemberships?.SelectMany(m => m.Memberships);
            // Counts memberships across all facilities, so facilities returned only with empty
            // lists yield false.
            IsUserHasMemberships = allUserMemberships?.Any() ?? false;
        }

        public async Task<ProductInvoice> GetMembershipInvoiceAsync(UserData userData, int facilityId, int paymentPlanId)
        {
            // The invoice holds a single payment-plan item identified by paymentPlanId as text;
            // unlike the gift-certificate invoice, it carries no metadata.
            ProductInvoiceRequest request = new ProductInvoiceRequest
            {
                Email = userData.Email,
                FeatureType = 4, // Online Store
                FacilityId = facilityId,
                Items = new List<ProductItem>()
                {
                    new ProductItem()
                    {
                        Quantity = 1,
                        ProductType = 6, // Membership Payment Plan
                        Id =  paymentPlanId.ToString()
                    }
                },
                FirstName = userData.FirstName,
                LastName = userData.LastName,
                Phone = userData.Phone
            };

            ProductInvoice invoice = null;

            try
            {
                invoice = await _mobileCyleRaApi.GetProductInvoice(request);
            }
            catch (ApiException apiEx)
            {
                ExceptionService.LogException(apiEx, nameof(MembershipsStoreService), nameof(GetMembershipInvoiceAsync));

                // An API error with a body becomes an OnlineStoreApiException with the server's
                // code and message, thrown from inside this catch so the general catch does not
                // wrap it. An API error without a body is only logged, and null is returned.
                if (apiEx.HasContent)
                {
                    ErrorMessage errorMessage = apiEx.GetContentAs<ErrorMessage>();
                    throw new OnlineStoreApiException(errorMessage.ErrorCode, errorMessage.Message);
                }
            }
            catch (Exception e)
            {
                ExceptionService.LogException(e, nameof(MembershipsStoreService), nameof(GetMembershipInvoiceAsync));
                throw new Exception(e.Message);
            }

            return invoice;
        }

        public async Task<ProductOrder> PurchaseMembershipAsync(UserData userData, ProductInvoice invoice, PaymentMethod paymentMethod)
        {
            // Pays the invoice's GrandTotal in one payment and takes the facility and invoice id
            // from the invoice, so it must be the one returned by GetMembershipInvoiceAsync.
            PurchaseInvoiceRequest request = new PurchaseInvoiceRequest
            {
                Email = userData.Email,
                FeatureType = 4, // Online Store
                FacilityId = invoice.FacilityId,
                InvoiceId = invoice.Id,
                IsFinalizeOrder = true,
                Payments = new List<InvoicePayment>
                {
                    new InvoicePayment
                    {
                        Amount = invoice.GrandTotal,
                        PaymentDetail = paymentMethod
                    }
                },
                FirstName = userData.FirstName,
                LastName = userData.LastName,
                Phone = userData.Phone,
                Notes = "Membership order"
            };

            ProductOrder order = null;

            try
            {
                order = await _mobileCyleRaApi.PurchaseProducts(request);
                // Runs only after the purchase call succeeds. The cached entry for userData.Email
                // is dropped so that a stale non-empty list cannot hide the new membership from
                // the next cache-or-load call.
                await _userMembershipsCache.InvalidateCacheAsync(userData.Email);

                // Reloads in the background without awaiting, so the purchase returns without
                // waiting for it. LoadUserMembershipsToCacheAsync catches its own errors, so the
                // discarded task does not fault.
                _ = Task.Run(() => LoadUserMembershipsToCacheAsync());
            }
            catch (ApiException apiEx)
            {
                ExceptionService.LogException(apiEx, nameof(MembershipsStoreService), nameof(PurchaseMembershipAsync));

                if (apiEx.HasContent)
                {
                    ErrorMessage errorMessage = apiEx.GetContentAs<ErrorMessage>();
                    throw new OnlineStoreApiException(errorMessage.ErrorCode, errorMessage.Message);
                }
            }
            catch (Exception e)
            {
                ExceptionService.LogException(e, nameof(MembershipsStoreService), nameof(PurchaseMembershipAsync));
                throw new Exception(e.Message);
            }

            return order;
        }

        public async Task<IEnumerable<FacilityMemberships>> GetMembershipsFromCacheOrLoadAsync(IEnumerable<int> facilityIds)
        {
            IEnumerable<FacilityMemberships> all = await _membershipsCache.GetAsync(facilityIds);

            // Follows the same rule as the gift certificates: a non-empty cached list is returned
            // regardless of age, and an empty one triggers a fetch.
            if (all.Any())
                return all;

            return await GetMembershipsAsync(facilityIds);
        }

        /// <summary>
        /// Fetches and caches the user's memberships only for the side effects (cache write and
        /// event). It discards the result and logs any failure instead of rethrowing it.
        /// </summary>
        public async Task LoadUserMembershipsToCacheAsync()
        {
            try
            {
                await GetUserMembershipsAsync();
            }
            catch (Exception ex)
            {
                ExceptionService.LogException(ex, nameof(MembershipsStoreService), nameof(LoadUserMembershipsToCacheAsync));
            }
        }
    }
}
