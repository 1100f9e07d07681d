using System;
using System.Collections.Generic;
using System.Linq;

using CyleRa.Mobile.Social.ViewModels.ActivityFeed.Models;

namespace CyleRa.Mobile.Social.ViewModels.ActivityFeed.Util
{
    public static class CollectionUtil
    {
        /// <summary>
        /// Get the changes in two collections, as an object containing information about which indices
        /// need to be deleted from the old collection, and which indices need to be inserted into the new one,
        /// based on the result of provided <c>getItemKey</c> for each item in the collections.
        /// </summary>
        /// <typeparam name="T">Type of objects in the collections.</typeparam>
        /// <param name="previousList">The previous collection of items.</param>
        /// <param name="newerList">The likely newer collection of items.</param>
        /// <param name="getItemKey">A func to transform each item to its key for keeping track of the diff.</param>
        /// <returns>The collection change information.</returns>
        public static CollectionChange GetCollectionChange<T>(
            IList<T> previousList,
            IList<T> newerList,
            Func<T, string> getItemKey)
        {
            // Either list being null gives null, which is the same result as no change, so callers
            // cannot tell the two apart.
            if (previousList == null ||
                newerList == null)
            {
                return null;
            }

            // Wraps the key func so that a null key, or a null getItemKey, throws at once instead
            // of corrupting the diff.
            Func<T, string> getKey = obj =>
            {
                var key = getItemKey?.Invoke(obj);

                if (key == null)
                {
                    throw new NullReferenceException($"{nameof(getItemKey)} cannot return a null value");
                }

                return key;
            };

            var deletions = new List<int>();
            var insertions = new List<int>();
            var unaccounted = new Dictionary<string, int>();

            for (int idx = 0; idx < previousList.Count; idx++)
            {
                string key = getKey(previousList[idx]);
                // Keys must be unique in the previous list; a duplicate makes Dictionary.Add throw
                // ArgumentException.
                unaccounted.Add(key, idx);
            }

            for (int idx = 0; idx < newerList.Count; idx++)
            {
                string key = getKey(newerList[idx]);

                // A matched key is removed, so a duplicate key in the newer list counts as an
                // insertion the second time.
                if (unaccounted.TryGetValue(key, out int foundAtIdx))
                {
                    unaccounted.Remove(key);
                }
                else
                {
                    insertions.Add(idx);
                }
            }

            // Anything left unmatched was deleted; indices refer to the previous list, insertions
            // to the newer one. Items that only moved are not reported.
            foreach (string key in unaccounted.Keys)
            {
                if (unaccounted.TryGetValue(key, out int unaccountedForIdx))
                {
                    deletions.Add(unaccountedForIdx);
                }
            }

            var noChanges =
                deletions.Count == 0 &&
                insertions.Count == 0;

            // Null means nothing to change.
            return noChanges
                ? null
                : new CollectionChange(deletions, insertions);
        }

        /// <summary>
        /// Get an existing iList, or a new iList if the existing one is null.
        /// </summary>
        /// <typeparam name="T">Type of objects in the iList.</typeparam>
        /// <param name="list">The iList (may be null).</param>
        /// <returns>An iList (never null).</returns>
        public static IList<T> ListOrEmpty<T>(this IList<T> list) => list ?? new List<T>();

        /// <summary>
        /// Appends only items not already present, using Contains and the item's equality; each
        /// check scans the list, so large inputs are quadratic, and duplicates within items are
        /// added once.
        /// </summary>
        public static void AddRangeDistinct<T>(this IList<T> list, IEnumerable<T> items)
        {
            foreach (var item in items)
            {
                if (!list.Contains(item))
                {
                    list.Add(item);
                }
            }
        }
    }
}
