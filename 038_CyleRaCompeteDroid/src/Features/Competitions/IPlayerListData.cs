/*
 * Holds a competition's search code, ids, invite permissions and capacity as read-write properties
 * for player lists.
 */
namespace CyleRa.Compete.Droid.Features.Competitions
{
    public interface IPlayerListData
    {
        string CompetitionSearchCode { get; set; }
        bool CanModifyInvites { get; set; }
        bool CanInvite { get; set; }
        long CompetitionId { get; set; }
        int DivisionId { get; set; }
        int CompetitionCapacity { get; set; }
    }
}
