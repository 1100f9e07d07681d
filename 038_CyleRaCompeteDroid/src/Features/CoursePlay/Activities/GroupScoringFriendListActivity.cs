using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using CyleRa.Compete.Bootstrapping;
using CyleRa.Compete.CoursePlay.Services;
using CyleRa.Compete.Droid.Base;
using CyleRa.Compete.Droid.Features.Social.Friends;
using CyleRa.Compete.Features.Friends.ViewModels;
using CyleRa.Services.Graph.Abstractions.V1.Models.Customer;
using CyleRa.Services.Graph.Abstractions.V2.Models.Customer.SocialInteraction;
using Fragment = AndroidX.Fragment.App.Fragment;

namespace CyleRa.Compete.Droid.Features.CoursePlay.Activities
{
    /// <summary>
    /// Picks golfers from the friend list for one group of the round; the callback, kept in the
    /// course-play data container, gets the picked golfers when the selection is confirmed.
    /// </summary>
    [Activity]
    public class GroupScoringFriendListActivity : FragmentHostActivity
    {
        public const string ParamTitle = "ParamTitle";
        public const string ParamSelectionLimit = "ParamSelectionLimit";
        protected const string CallbackKey = "GroupScoringFriendListCallbackKey";
        protected const string PlayerListKey = "GroupScoringFriendListPlayersKey";

        public static void ShowGroupScoringFriendListActivity(
            Activity activity,
            IList<RecentSocialInteractionProfileEntryBase> playerList,
            IList<RecentSocialInteractionProfileEntryBase> blockedPlayers,
            int selectionLimit,
            string title,
            string disclaimerText,
            Action<IList<RecentSocialInteractionProfileEntryBase>> onSelected)
        {
            var dataContainer = Locator.Get<ICoursePlayDataContainer>();
            dataContainer.Put(onSelected, CallbackKey);
            dataContainer.Put(playerList, PlayerListKey);

            var intent = new Intent(activity, typeof(GroupScoringFriendListActivity));
            intent.PutExtra(ParamTitle, title);
            intent.PutExtra(ParamSelectionLimit, selectionLimit);
            activity?.StartActivity(intent);
        }

        protected override Fragment CreateFragment()
        {
            var dataContainer = Locator.Get<ICoursePlayDataContainer>();
            dataContainer.TryGet(CallbackKey, out Action<IList<RecentSocialInteractionProfileEntryBase>> onSelected);
            dataContainer.TryGet(PlayerListKey, out IList<RecentSocialInteractionProfileEntryBase> playerList);

            return new GroupScoringFriendListFragment
            {
                Title = Intent.GetStringExtra(ParamTitle),
                SelectionLimit = Intent.GetIntExtra(ParamSelectionLimit, 0),
                PreselectedGolfers = playerList?.OfType<RecentSocialInteractionCustomerProfileEntry>().Select(x => (CustomerBase)x.CustomerProfile).ToList(),
                SelectedItemsCallback = customers => onSelected?.Invoke(customers?
                    .OfType<CustomerProfileSummary>()
                    .Select(x => (RecentSocialInteractionProfileEntryBase)new RecentSocialInteractionCustomerProfileEntry { CustomerProfile = x })
                    .ToList())
            };
        }
    }

    public class GroupScoringFriendListFragment : BaseFriendListFragment
    {
        public string Title { get; set; }

        public int SelectionLimit { get; set; }

        public IList<CustomerBase> PreselectedGolfers { get; set; }

        protected override BaseFriendListViewModel CreateViewModel()
        {
            var viewModel = new BaseFriendListViewModel(this)
            {
                ItemsPerPage = 20,
                SelectionLimit = SelectionLimit,
                Title = Title,
                PrimaryActionText = "Add Golfers",
            };
            viewModel.SetSelectedItems(PreselectedGolfers);
            return viewModel;
        }
    }
}
