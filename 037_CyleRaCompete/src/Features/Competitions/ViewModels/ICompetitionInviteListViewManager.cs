using System;
using System.Collections.Generic;
using CyleRa.Compete.Base.Models;
using CyleRa.Compete.Base.ViewManagers;
using CyleRa.Services.Graph.Abstractions.V2.Models.Invite;

namespace CyleRa.Compete.Features.Competitions.ViewModels
{
    public interface ICompetitionInviteListViewManager : IProgressViewManager, IBaseViewManager
    {
        long CompetitionId { get; }

        /// <summary>
        /// Which invites the list shows: the confirmed entries or the invites of that status.
        /// </summary>
        InviteStatus InviteStatus { get; }

        bool CanModifyInvites { get; }

        Action<bool> UpdateCanInviteOption { get; }

        void InvitesResponse(List<ViewItem> invites, bool isLoadMore);

        void RemoveLoadMoreItem();
    }
}
