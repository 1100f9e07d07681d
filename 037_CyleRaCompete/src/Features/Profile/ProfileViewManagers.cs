using System.Collections.Generic;
using CyleRa.Compete.Base.ViewManagers;
using Cylera.Mobile.Services.Authentication.Models;
using Cylera.Social.Model;
using CyleRa.Services.Graph.Abstractions.V2.Contracts.Scoring;
using CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.PlayerRound;

namespace CyleRa.Compete.Features.Profile
{
    public interface ICompetePersonalProfileCardViewManager : IProgressViewManager, IBaseViewManager
    {
        void UpdateProfileData(UserProfile userProfile, SocialProfile socialProfile);

        void ShowMoreMenuOption();
    }

    public interface ICompetePersonalProfileTabViewManager : IProgressViewManager, IBaseViewManager
    {
        /// <summary>
        /// The 18-hole stats summary and the recent finalized rounds, oldest first.
        /// </summary>
        void LoadScoringData(GetPlayerRoundStatsSummaryResponse statsSummary, List<PlayerRoundSummary> recentRounds);
    }

    public interface ICompetePublicProfileCardViewManager : IProgressViewManager, IBaseViewManager
    {
        long ProfileId { get; }

        void UpdateProfileData(SocialProfile socialProfile, bool friendRequestPending);

        void UpdateToolbarData(bool friendRequestPending);
    }

    public interface ICompetePublicProfileTabViewManager : IProgressViewManager, IBaseViewManager
    {
        long ProfileId { get; }

        void LoadData(SocialProfile socialProfile);

        void ShowError(string message);
    }
}
