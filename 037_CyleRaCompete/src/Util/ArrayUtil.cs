using System.Collections.Generic;
using System.Linq;

namespace CyleRa.Compete.Util
{
    public static class ArrayUtil
    {
        public static IList<T> ListOrEmpty<T>(this IEnumerable<T> items)
        {
            return items?.ToList() ?? new List<T>();
        }

        /// <summary>
        /// True when the list holds an item at the index.
        /// </summary>
        public static bool IsIndexValid<T>(this IList<T> list, int index)
        {
            return list != null && index >= 0 && index < list.Count;
        }

        /// <summary>
        /// Adds to the list each new item it does not already hold, and returns the list.
        /// </summary>
        public static IList<T> AddRangeDistinct<T>(IList<T> list, IEnumerable<T> items)
        {
            foreach (var item in items ?? Enumerable.Empty<T>())
            {
                if (!list.Contains(item))
                {
                    list.Add(item);
                }
            }

            return list;
        }
    }
}
