using System.Collections.Concurrent;
using CyleRa.Compete.Services.DataContainer.Interfaces;

namespace CyleRa.Compete.Services.DataContainer.Services
{
    /// <summary>
    /// Keeps values in memory, under a text key or under their type. With
    /// DataPolicy.RemoveAfterFirstRead a value is gone once it has been read.
    /// </summary>
    public class DataContainerService : IDataContainer<string>, IDataContainer
    {
        private readonly ConcurrentDictionary<string, object> items = new ConcurrentDictionary<string, object>();

        public DataContainerService(DataPolicy dataPolicy)
        {
            DataPolicy = dataPolicy;
        }

        public DataPolicy DataPolicy { get; }

        public bool ContainsKey(string key)
        {
            return key != null && items.ContainsKey(key);
        }

        public bool TryGet<TValue>(string key, out TValue data)
        {
            data = default(TValue);
            if (key == null || !items.TryGetValue(key, out var value) || !(value is TValue typedValue))
            {
                return false;
            }

            if (DataPolicy == DataPolicy.RemoveAfterFirstRead)
            {
                items.TryRemove(key, out _);
            }

            data = typedValue;
            return true;
        }

        public void Put<TValue>(TValue data, string key, bool overwriteExisting = true)
        {
            if (overwriteExisting)
            {
                items[key] = data;
            }
            else
            {
                items.TryAdd(key, data);
            }
        }

        public void Remove(string key)
        {
            items.TryRemove(key, out _);
        }

        public void Clear()
        {
            items.Clear();
        }

        public void Put<TValue>(TValue data, bool overwriteExisting = true)
        {
            Put(data, TypeKey<TValue>(), overwriteExisting);
        }

        public TValue Get<TValue>()
        {
            TryGet<TValue>(TypeKey<TValue>(), out var data);
            return data;
        }

        private static string TypeKey<TValue>() => typeof(TValue).FullName;
    }
}
