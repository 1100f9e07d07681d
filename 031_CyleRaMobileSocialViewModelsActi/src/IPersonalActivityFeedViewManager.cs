/*
 * Adds to the base view callbacks notifications for errors, missing authentication, feed updates
 * with their collection change, an empty feed and a request to open a destination URL.
 */
using System;
using System.Collections.Generic;
using CyleRa.ActivityFeed.ViewModels.Base;
using CyleRa.Mobile.Social.ViewModels.ActivityFeed.DataWrappers;
using CyleRa.Mobile.Social.ViewModels.ActivityFeed.Models;

namespace CyleRa.Mobile.Social.ViewModels.ActivityFeed
{
    public interface IPersonalActivityFeedViewManager : IBaseActivityFeedViewManager
    {
        void OnError(Exception e);
        void OnNotAuthenticated();
        void OnActivityFeedUpdated(IList<ActivityFeedItem> items, CollectionChange collectionChange);
        void OnActivityFeedEmpty();
        void OnOpenDestination(string destinationUrl);
    }
}
