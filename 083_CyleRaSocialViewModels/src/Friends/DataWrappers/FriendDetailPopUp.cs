/*
 * Immutable data for a friend detail pop-up: the friend item, two button labels and an optional
 * colour for the first action button, all fixed when it is constructed.
 */
using System.Drawing;

namespace CyleRa.Social.ViewModels.Friends.DataWrappers
{
    public class FriendDetailPopUp
    {
        public IFriendInviteStatusItem FriendItem { get; }

        public string Btn1Text { get; }

        public string Btn2Text { get; }

        /// <summary>
        /// Null when the constructor is called without a colour argument.
        /// </summary>
        public Color? Action1btnColor { get; }

        public FriendDetailPopUp(IFriendInviteStatusItem friendItem, string btn1Text, string btn2Text, Color? action1btnColor = null)
        {
            FriendItem = friendItem;
            Btn1Text = btn1Text;
            Btn2Text = btn2Text;
            Action1btnColor = action1btnColor;
        }
    }
}
