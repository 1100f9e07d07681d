using System.Threading.Tasks;

namespace Cylera.Mobile.Services.Common.Providers
{
    /// <summary>
    /// Objects kept under a key in the device's secure cache.
    /// </summary>
    public interface ISecureCacheProvider
    {
        Task<T> GetObjectAsync<T>(string cacheKey);

        Task InsertObjectAsync<T>(string cacheKey, T obj);

        Task InvalidateObjectAsync<T>(string cacheKey);
    }
}
