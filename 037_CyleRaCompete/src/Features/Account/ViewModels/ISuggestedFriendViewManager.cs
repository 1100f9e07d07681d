/*
 * Suggested friends list: busy state, a result list, removal by a nullable Guid customer id, and
 * opening a profile by a long id, two different id types.
 */
using System;
using System.Collections.Generic;
using CyleRa.Compete.Base.ViewManagers;

namespace CyleRa.Compete.Features.Account.ViewModels
{
    public interface ISuggestedFriendViewManager: IBaseViewManager
    {
        void SuggestedFriendIsBusy(bool isBusy);

        void SuggestedFriendsResponse(List<SuggestedFriend> result);

        void DeleteItemFromSuggestedFriendsList(Guid? customerId);

        void ShowPublicProfile(long profileId);
    }
}
