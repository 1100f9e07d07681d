/*
 * Declares order-detail lookup by facility id and order id, either loaded directly or through a
 * cache-or-load variant.
 */
using System.Threading.Tasks;
using CyleRa.Business.CyleraAPI.Models.Products;

namespace CyleRa.Business.Store
{
    public interface IOnlineStoreOrderService
    {
        Task<ProductOrder> GetOrderDetailsAsync(int facilityId, string orderId);
        Task<ProductOrder> GetOrderDetailsFromCacheOrLoadAsync(int facilityId, string orderId);
    }
}
