/*
 * Exposes a settable FriendDetailPopUp that implementers hold for a profile dialog fragment.
 */
using CyleRa.Social.ViewModels.Friends.DataWrappers;

namespace CyleRa.Social.Droid.Friends
{
    public interface IProfileDialogFragmentData
    {
        FriendDetailPopUp FriendDetailPopUp { get; set; }
    }
}
