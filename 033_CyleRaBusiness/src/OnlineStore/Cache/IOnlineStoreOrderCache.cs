using System;
using System.Reactive.Linq;
using System.Threading.Tasks;
using Akavache.Sqlite3;
using CyleRa.Business.CyleraAPI.Models.Products;
using Xamarin.Essentials;

namespace CyleRa.Business.OnlineStore.Cache
{
    public interface IOnlineStoreOrderCache
    {
        Task<ProductOrder> GetAsync(int facilityId, string orderId);
        Task InsertAsync(int facilityId, ProductOrder order);
    }
}
