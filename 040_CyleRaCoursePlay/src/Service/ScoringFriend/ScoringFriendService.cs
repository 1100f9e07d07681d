using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using CyleRa.CoursePlay.Service.EventArguments;
using Cylera.Mobile.Services.Common.EventArguments;

namespace CyleRa.CoursePlay.Service.ScoringFriend
{
    public enum ScoringFriendActions
    {
        FriendAdded,
        FriendRemoved,
        FriendAddedMaximum
    }

    /// <summary>
    /// The golfers the user scores with ("/friends"): loads, adds, edits and deletes them, keeps the
    /// golfer being edited and the golfers picked for the round.
    /// </summary>
    public class ScoringFriendService
    {
        public const string UserIdFilterPrefix = "userId:eq:";

        private readonly IScoringFriendApi friendApi;
        private readonly ICoursePlayCache cache;
        private IEditScoringFriendPresenter presenter;
        private int loadingCount;

        public ScoringFriendService(IScoringFriendApi friendApi, ICoursePlayCache cache, int maxSelectedGolfers)
        {
            this.friendApi = friendApi ?? throw new ArgumentNullException(nameof(friendApi));
            this.cache = cache ?? throw new ArgumentNullException(nameof(cache));
            MaxSelectedGolfers = maxSelectedGolfers;
        }

        public int MaxSelectedGolfers { get; }

        /// <summary>
        /// All the user's golfers as last loaded or changed.
        /// </summary>
        public IList<Friend> Friends { get; private set; } = new List<Friend>();

        /// <summary>
        /// The list the manage-golfers screen shows; SetManageGolfersCache refreshes it.
        /// </summary>
        public IList<Friend> ManageGolferMemoryCache { get; private set; } = new List<Friend>();

        public IList<Friend> SelectedGolfers { get; set; } = new List<Friend>();

        public Friend GolferInEditCache { get; set; }

        public double? GolferHandicapCache { get; set; }

        public bool IsLoading() => loadingCount > 0;

        public void SetPresenter(IEditScoringFriendPresenter editPresenter)
        {
            UnsetPresenter(presenter);
            presenter = editPresenter;
            presenter.AddUpdateFriendEvent += OnAddUpdateFriend;
            presenter.DeleteScoringFriendEvent += OnDeleteScoringFriend;
        }

        public void UnsetPresenter(IEditScoringFriendPresenter editPresenter)
        {
            if (editPresenter == null || editPresenter != presenter)
                return;
            presenter.AddUpdateFriendEvent -= OnAddUpdateFriend;
            presenter.DeleteScoringFriendEvent -= OnDeleteScoringFriend;
            presenter = null;
        }

        /// <summary>
        /// True when the shown list changed and must be redrawn.
        /// </summary>
        public bool SetManageGolfersCache()
        {
            if (ManageGolferMemoryCache.SequenceEqual(Friends))
                return false;
            ManageGolferMemoryCache = Friends.ToList();
            return true;
        }

        public bool IsGolferSelected(Friend golfer) => SelectedGolfers.Any(g => g.Id == golfer.Id);

        public void RemoveSelectedGolfer(Friend golfer)
        {
            SelectedGolfers = SelectedGolfers.Where(g => g.Id != golfer.Id).ToList();
        }

        public ScoringFriendActions AddRemoveSelectedGolfer(Friend golfer)
        {
            if (IsGolferSelected(golfer))
            {
                RemoveSelectedGolfer(golfer);
                return ScoringFriendActions.FriendRemoved;
            }

            if (SelectedGolfers.Count >= MaxSelectedGolfers)
                return ScoringFriendActions.FriendAddedMaximum;

            SelectedGolfers = SelectedGolfers.Concat(new[] { golfer }).ToList();
            return ScoringFriendActions.FriendAdded;
        }

        /// <summary>
        /// Loads the scoring user's golfers and keeps them on the device.
        /// </summary>
        public async Task<IList<Friend>> LoadScoringFriendsAsync()
        {
            return await RunAsync(async () =>
            {
                var user = (await cache.GetScoringUserAsync())?.User;
                var page = await friendApi.GetFriends(UserIdFilterPrefix + user?.Id);
                Friends = page?.Data?.ToList() ?? new List<Friend>();
                await cache.SaveScoringFriendsAsync(new ScoringUserIdFriends { UserId = user?.Id ?? 0, Friends = Friends });
                return Friends;
            });
        }

        private async void OnAddUpdateFriend(object sender, FriendEventArgs e)
        {
            var friend = e.Friend;
            if (string.IsNullOrWhiteSpace(friend.Name))
            {
                presenter?.OnInvalidInput(EditGolferInputField.Name, EditGolferResource.NameRequired);
                return;
            }
            if (!string.IsNullOrWhiteSpace(friend.EmailAddress) && !IsEmail(friend.EmailAddress))
            {
                presenter?.OnInvalidInput(EditGolferInputField.Email, EditGolferResource.EmailInvalid);
                return;
            }

            try
            {
                // A golfer without an id is new.
                var saved = await RunAsync(() => friend.Id == 0 ? friendApi.AddFriend(friend) : friendApi.UpdateFriend(friend.Id, friend));
                Friends = Friends.Where(f => f.Id != saved.Id).Concat(new[] { saved }).ToList();
                SelectedGolfers = SelectedGolfers.Select(g => g.Id == saved.Id ? saved : g).ToList();
                presenter?.OnAddUpdateScoringFriendResult(saved);
            }
            catch (Exception ex)
            {
                presenter?.OnAddUpdateScoringFriendException(ex);
            }
        }

        private async void OnDeleteScoringFriend(object sender, IntEventArgs e)
        {
            try
            {
                await RunAsync(async () => { await friendApi.DeleteFriendAsync(e.Value); return true; });
                Friends = Friends.Where(f => f.Id != e.Value).ToList();
                SelectedGolfers = SelectedGolfers.Where(g => g.Id != e.Value).ToList();
                presenter?.OnDeleteScoringFriendsComplete();
            }
            catch (Exception ex)
            {
                presenter?.OnDeleteScoringFriendException(ex);
            }
        }

        private static bool IsEmail(string text)
        {
            var at = text.IndexOf('@');
            return at > 0 && text.IndexOf('.', at) > at + 1 && !text.EndsWith(".") && !text.Contains(" ");
        }

        private async Task<T> RunAsync<T>(Func<Task<T>> action)
        {
            Interlocked.Increment(ref loadingCount);
            presenter?.UpdateLoadingUi();
            try
            {
                return await action();
            }
            finally
            {
                Interlocked.Decrement(ref loadingCount);
                presenter?.UpdateLoadingUi();
            }
        }
    }
}
