using System.Collections.Generic;

namespace CyleRa.Business.Util
{
    public static class TeeTimesCourseAppUtil
    {
        /// <summary>
        /// The value stored under the key, or the type's default when the key is absent.
        /// </summary>
        public static TValue GetValue<TKey, TValue>(IDictionary<TKey, TValue> dictionary, TKey key)
            => dictionary != null && dictionary.TryGetValue(key, out var value) ? value : default;
    }
}
