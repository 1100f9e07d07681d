using CyleRa.Business.Common;

namespace CyleRa.Business.PartnerBooking
{
    /// <summary>
    /// The screen that searches the golfers a player can book with.
    /// </summary>
    public interface IPlayerPartnerSearchViewManager : IBaseViewManager
    {
        void OnSearchResultsChanged();
    }
}
