/*
 * Feed entries carry a list of actions. The generic form also keeps the object the entry was built
 * from, which its one-argument constructor sets.
 */
using System.Collections.Generic;

namespace CyleRa.Mobile.Social.ViewModels.ActivityFeed.Models
{
    public class FeedItem
    {
        public IList<ItemAction> Actions { get; set; }

        public FeedItem()
        {
        }
    }

    public class FeedItem<T> : FeedItem
    {
        public T SourceObject { get; set; }

        public FeedItem()
            : base()
        {
        }

        public FeedItem(T sourceObject) : this()
        {
            SourceObject = sourceObject;
        }
    }
}
