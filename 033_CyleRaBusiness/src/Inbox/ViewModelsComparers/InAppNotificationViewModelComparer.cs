/*
 * Treats two inbox item view models as equal when their Ids match, ignoring every other field, for
 * equality-based collection operations.
 */
using System.Collections.Generic;
using CyleRa.Business.Inbox.ViewModels;

namespace CyleRa.Business.Inbox.ViewModelsComparers
{
    public class InAppNotificationViewModelComparer : IEqualityComparer<InAppNotificationViewModel>
    {
        public bool Equals(InAppNotificationViewModel x, InAppNotificationViewModel y)
        {
            return x.Id == y.Id;
        }

        public int GetHashCode(InAppNotificationViewModel obj)
        {
            return obj.Id.GetHashCode();
        }
    }
}
