/*
 * Declares the gift-certificate store flow: list certificates for facilities, get a ProductInvoice
 * for one facility and certificate, then purchase with that invoice and a payment method. The
 * cache-or-load variant returns the same type as the direct load.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using CyleRa.Business.CyleraAPI.Models.Products;
using CyleRa.Business.Services.CourseAppsAPI.ApiModels.GiftCertificate;
using CyleRa.Business.Store.Models;

namespace CyleRa.Business.Store
{
    public interface IGiftCertificatesStoreService
    {
        Task<IEnumerable<GiftCertificateInfo>> GetGiftCertificatesAsync(IEnumerable<int> facilityIds);
        
        Task<ProductInvoice> GetGiftCertificateInvoiceAsync(UserData userData, int facilityId, GiftCertificateData certificateData);

        Task<ProductOrder> PurchaseGiftCertificateAsync(UserData userData, ProductInvoice invoice,
            PaymentMethod paymentMethod);

        Task<IEnumerable<GiftCertificateInfo>> GetGiftCertificatesFromCacheOrLoadAsync(IEnumerable<int> facilityIds);
    }
}
