using System;
using System.Collections.Generic;
using System.Linq;
using CyleRa.Compete.Util;

namespace CyleRa.Compete.Library
{
    /// <summary>
    /// A model that describes the changes between two datasets
    /// 
    /// based off ios CollectionChangeSet (CyleRa.Mobile.Common.UI.iOS)
    /// </summary>
    public class CollectionChange
    {
        /// <summary>
        ///  An IList of all the indexes that were deleted
        /// </summary>
        public IList<int> Deletions { get; protected set; }
        /// <summary>
        /// An IList of all the indexes that were inserted
        /// </summary>
        public IList<int> Insertions { get; protected set; }

        /// <summary>
        /// Model to hold track data changes for UI Services
        /// 
        /// Set the respective properties of this instance. Protected constructor since this is being populated by the factory method.
        /// </summary>
        /// <param name="deletions"></param>
        /// <param name="insertions"></param>
        protected CollectionChange(IList<int> deletions, IList<int> insertions)
        {
            // Deletions come from dictionary key order, which is not index order, so both lists
            // are sorted here.
            Deletions = SortAscending(deletions).ListOrEmpty();
            Insertions = SortAscending(insertions).ListOrEmpty();
        }

        /// <summary>
        /// Create a CollectionChange factory method based on   the updated and previous lists. This is a generic method that should
        /// only require the key selector.
        /// </summary>
        /// <typeparam name="TSource">The type of the Source</typeparam>
        /// <typeparam name="TKey">Key Field </typeparam>
        /// <param name="previousList">The previous List</param>
        /// <param name="newerList"> The updated list</param>
        /// <param name="keySelector"> a function to extract a key value from the passed TSource</param>
        /// <returns>a factory created instance of CollectionChange with the necessary deletions and insertions.</returns>
        public static CollectionChange Create<TSource, TKey>(IList<TSource> previousList, IList<TSource> newerList, Func<TSource, TKey> keySelector)
        {
            // Declared before the null check, but only called after it, so a null keySelector
            // never reaches Invoke.
            TKey GetItemKey(TSource obj)
            {
                return keySelector.Invoke(obj);
            }

            if (keySelector == null)
            {
                throw new ArgumentNullException(nameof(keySelector));
            }

            // A null list on either side gives null rather than a change set, the same result as
            // "no changes".
            if (previousList == null || newerList == null)
            {
                return null;
            }

            List<int> deletions = new List<int>();
            List<int> insertions = new List<int>();
            Dictionary<TKey, int> previousItemIndexMap = new Dictionary<TKey, int>();

            // First determine the removals
            for (int previousIndex = 0; previousIndex < previousList.Count; previousIndex++)
            {
                // this should be the item key
                var itemKey = GetItemKey(previousList[previousIndex]);

                // Keys in previousList must be unique; a duplicate makes Dictionary.Add throw
                // ArgumentException. Null keys throw as well.
                previousItemIndexMap.Add(itemKey, previousIndex);
            }

            for (int newerIndex = 0; newerIndex < newerList.Count; newerIndex++)
            {
                var itemKey = GetItemKey(newerList[newerIndex]);

                // Matched keys are removed from the map, so whatever remains afterwards was
                // deleted. A key repeated in newerList matches only once; its later copies count
                // as insertions.
                if (previousItemIndexMap.TryGetValue(itemKey, out _))
                {
                    previousItemIndexMap.Remove(itemKey);
                }
                else
                {
                    // Insertions are indexes into newerList, and deletions are indexes into
                    // previousList. Example: [A,B,C] to [B,C,D] gives deletions [0] and insertions
                    // [2].
                    insertions.Add(newerIndex);
                }
            }

            foreach (TKey k in previousItemIndexMap.Keys)
            {
                if (previousItemIndexMap.TryGetValue(k, out int index))
                {
                    deletions.Add(index);
                }
            }

            // Reordering alone is not reported: [A,B] to [B,A] returns null.
            if (deletions.Count == 0 && insertions.Count == 0)
            {
                return null;
            }

            else
            {
                return new CollectionChange(deletions, insertions);
            }
        }

        /// <summary>
        /// A null list stays null; otherwise a new ascending copy is returned.
        /// </summary>
        protected static IList<int> SortAscending(IList<int> list)
        {
            if (list == null)
            {
                return null;
            }

            var sortedList = list.OrderBy(idx => idx);
            return sortedList?.ToList();
        }
    }
}
