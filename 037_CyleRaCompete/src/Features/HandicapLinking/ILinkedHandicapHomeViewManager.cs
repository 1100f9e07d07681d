using CyleRa.Compete.Base.ViewManagers;
using CyleRa.Services.Graph.Abstractions.V2.Models.GPA.Golfer;

namespace CyleRa.Compete.Features.HandicapLinking
{
    /// <summary>
    /// The linked-handicap home: the golfer's card and revisions chart, and starting a round.
    /// </summary>
    public interface ILinkedHandicapHomeViewManager : IBaseViewManager, IProgressViewManager
    {
        void ReloadUI(AccessGolfer accessGolfer, GolferDetail golferDetail, string userImageUrl, HandicapHistory history);

        void ShowStartRound();
    }
}
