/*
 * Declares the membership store flow, which mirrors the gift-certificate one: list facility
 * memberships, get a ProductInvoice for a payment plan, then purchase with that invoice and a
 * payment method. A second group of members covers the user's own memberships. It offers direct
 * and cache-or-load reads, a check call, an IsUserHasMemberships flag and an
 * OnUserMembershipsLoaded event.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using CyleRa.Business.CyleraAPI.Models.Products;
using CyleRa.Business.Services.CourseAppsApi.ApiModels.Membership;
using CyleRa.Business.Store.Models;

namespace CyleRa.Business.Store
{
    public interface IMembershipsStoreService
    {
        Task<IEnumerable<FacilityMemberships>> GetMembershipsAsync(IEnumerable<int> facilityIds);
        
        Task<ProductInvoice> GetMembershipInvoiceAsync(UserData userData,  int facilityId, int paymentPlanId);

        Task<ProductOrder> PurchaseMembershipAsync(UserData userData, ProductInvoice invoice,
            PaymentMethod paymentMethod);

        Task<IEnumerable<FacilityMemberships>> GetMembershipsFromCacheOrLoadAsync(IEnumerable<int> facilityIds);

        bool IsUserHasMemberships { get; }

        Task<IEnumerable<FacilityMembershipDetails>> GetUserMembershipsAsync();

        Task<IEnumerable<FacilityMembershipDetails>> GetUserMembershipsFromCacheOrLoadAsync();

        Task CheckIfUserHasMembershipsAsync();

        event System.EventHandler OnUserMembershipsLoaded;
    }
}
