/*
 * Single-method contract that takes an email address string for adding a friend.
 */
namespace CyleRa.Social.Droid.Friends
{
    public interface IFriendAddEmailAction
    {
        void AddFriendViaEmail(string email);
    }
}
