/*
 * Asynchronous friend operations: filtered paged listing, add, update by id, and delete by id.
 */
using System.Threading.Tasks;

namespace CyleRa.CoursePlay.Service.ScoringFriend {
    public interface IScoringFriendApi {
        Task<PagedList<Friend>> GetFriends(string filter);
        Task<Friend> AddFriend(Friend friend);
        Task<Friend> UpdateFriend(int friendId, Friend friend);
        Task DeleteFriendAsync(int id);
    }
}
