/*
 * Holds the display data for one suggested-friend row, along with three callbacks that the
 * suggested-friends view model binds to this customer's id for the row's buttons and profile link.
 */
using System;
namespace CyleRa.Compete.Features.Account.ViewModels
{
    public class SuggestedFriend
    {
        public Guid? CustomerId { get; set; }

        public string FullName { get; set; }

        public string Initials { get;  set; }

        public string AvatarUrl { get; set; }

        public string Address { get; set; }

        public string ActiveBtnText { get; set; }

        public string DisableBtnText { get; set; }

        public Action SendFriendRequestAction { get; set; }

        public Action RemoveSuggestedFriendAction { get; set; }

        public Action ShowPublicProfileAction { get; set; }
    }
}
