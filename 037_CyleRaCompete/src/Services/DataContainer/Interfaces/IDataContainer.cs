/*
 * Store keyed by TKey that holds values of any type, which are read back through TryGet.
 */
namespace CyleRa.Compete.Services.DataContainer.Interfaces
{
    public enum DataPolicy
    {
        Default = 0,
        RemoveAfterFirstRead
    }

    public interface IDataContainer<TKey>
    {
        DataPolicy DataPolicy { get; }
        bool ContainsKey(TKey key);
        bool TryGet<TValue>(TKey key, out TValue data);
        /// <summary>
        /// Put takes the value before the key, and by default replaces an existing entry.
        /// </summary>
        void Put<TValue>(TValue data, TKey key, bool overwriteExisting = true);
        void Remove(TKey key);
        void Clear();
    }
}
