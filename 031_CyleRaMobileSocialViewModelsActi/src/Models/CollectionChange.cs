/*
 * Holds the indices to delete and to insert between two lists. The constructor sorts each list
 * ascending, so {5, 1, 3} becomes {1, 3, 5}, and turns a null list into an empty one.
 */
using System.Linq;
using System.Collections.Generic;

using CyleRa.Mobile.Social.ViewModels.ActivityFeed.Util;

namespace CyleRa.Mobile.Social.ViewModels.ActivityFeed.Models
{
    public class CollectionChange
    {
        public IList<int> Deletions { get; protected set; }

        public IList<int> Insertions { get; protected set; }

        public CollectionChange(IList<int> deletions, IList<int> insertions)
        {
            Deletions = CollectionUtil.ListOrEmpty(SortAsc(deletions));
            Insertions = CollectionUtil.ListOrEmpty(SortAsc(insertions));
        }

        protected static IList<int> SortAsc(IList<int> list)
        {
            return list?.OrderBy(idx => idx).ToList();
        }
    }
}
