/*
 * Item action that also carries a destination URL and adds nothing else.
 */
using CyleRa.Mobile.Social.ViewModels.ActivityFeed.Models;

namespace CyleRa.Mobile.Social.ViewModels.ActivityFeed.DataWrappers
{
    public class ActivityItemAction : ItemAction
    {
        public string DestinationUrl { get; set; }

        public ActivityItemAction() { }
    }
}
