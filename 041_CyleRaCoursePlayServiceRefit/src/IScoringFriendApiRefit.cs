/*
 * Refit client for a friends list: list with a filter, add, update by id and delete by id, each
 * sending the JSON Accept and signature headers.
 */
namespace CyleRa.CoursePlay.Service.Refit
{
    using System.Threading.Tasks;
    using global::Refit;
    using ScoringFriend;

    [Headers("Accept: application/json", ScoringSignatureHeaderConst.ScoringSignatureHeader)]
    [ScoringSignatureHeaderAttribute]
    public interface IScoringFriendApiRefit : IScoringFriendApi
    {
        [Get("/friends")]
        Task<PagedList<Friend>> GetFriends([AliasAs("filter")] string filter);

        [Post("/friends/")]
        Task<Friend> AddFriend(Friend friend);

        /// <summary>
        /// The id fills {id} in the path while the friend goes as the JSON body.
        /// </summary>
        [Put("/friends/{id}")]
        Task<Friend> UpdateFriend(int id, [Body(BodySerializationMethod.Json)] Friend friend);

        [Delete("/friends/{id}")]
        Task DeleteFriendAsync(int id);

        // Calls through IScoringFriendApi go to the requests above.
        Task<PagedList<Friend>> IScoringFriendApi.GetFriends(string filter) => GetFriends(filter);
        Task<Friend> IScoringFriendApi.AddFriend(Friend friend) => AddFriend(friend);
        /// <summary>
        /// The base parameter friendId is passed on as the Refit method's id.
        /// </summary>
        Task<Friend> IScoringFriendApi.UpdateFriend(int friendId, Friend friend) => UpdateFriend(friendId, friend);
        Task IScoringFriendApi.DeleteFriendAsync(int id) => DeleteFriendAsync(id);
    }
}
