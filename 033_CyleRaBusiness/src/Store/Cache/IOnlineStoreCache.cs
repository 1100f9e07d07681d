/*
 * Generic cache contract that stores and returns entities of type T, keyed by a set of facility
 * ids.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

namespace CyleRa.Business.Store.Cache
{
    public interface IOnlineStoreCache<T>
    {
        Task<IEnumerable<T>> GetAsync(IEnumerable<int> facilityIds);
        Task InsertAsync(IEnumerable<int> facilityIds, IEnumerable<T> entities);
    }
}
