/*
 * Collects the user's memberships across facilities into flat display rows and passes them to the
 * view. Load awaits the memberships store, which may answer from cache, and then the user profile.
 * It creates one MembershipInformation per membership of each facility, copying that facility's
 * customer id and name onto every row. The view is called once at the end whether or not loading
 * succeeded.
 */
using System;
using CyleRa.Business.Common.Collections;
using CyleRa.Business.Membership.Model;
using CyleRa.Business.Services.CourseAppsApi.ApiModels.Membership;
using CyleRa.Business.Store;
using Cylera.Mobile.Services.Authentication.Models;
using Cylera.Mobile.Services.AuthenticationService;

namespace CyleRa.Business.Membership
{
    public class MembershipInfoViewModel
    {
        protected IMembershipInfoViewManager ViewManager;
        protected IMembershipsStoreService MembershipsStoreService;
        protected IAuthenticationService AuthenticationService;

        public MembershipInfoViewModel(IMembershipInfoViewManager viewManager,
            IMembershipsStoreService membershipsStoreService, IAuthenticationService authenticationService)
        {
            ViewManager = viewManager;
            MembershipsStoreService = membershipsStoreService;
            AuthenticationService = authenticationService;
        }

        /// <summary>
        /// Because this is async void, callers cannot await completion. All loading exceptions are
        /// caught inside, so the call to the view is the only sign that loading finished.
        /// </summary>
        public virtual async void Load()
        {
            var memberships = new ExtendedObservableCollection<MembershipInformation>();
            try
            {
                var facilityMemberships = await MembershipsStoreService.GetUserMembershipsFromCacheOrLoadAsync();
                var user = await AuthenticationService.GetUserProfileAsync(false);
                // With a null profile or null name parts, string concatenation treats null as
                // empty, so the name becomes a single space rather than throwing.
                var customerName = user?.FirstName + " " + user?.LastName;
                foreach (var facilityMembership in facilityMemberships)
                {
                    foreach (var membership in facilityMembership.Memberships)
                    {
                        memberships.Add(new MembershipInformation()
                        {
                            CustomerId = facilityMembership.CustomerId.ToString(),
                            MembershipId = membership.Id.ToString(),
                            MemberName = customerName,
                            MembershipName = membership.Name,
                            StartDate = membership.StartDate,
                            EndDate = membership.ExpirationDate,
                            FacilityName = facilityMembership.FacilityName
                        });
                    }
                }
            }
            catch (Exception)
            {
                // Loading failed; the view is still given the rows gathered so far.
            }

            ViewManager.ShowMembershipInformation(memberships);
        }
    }
}
