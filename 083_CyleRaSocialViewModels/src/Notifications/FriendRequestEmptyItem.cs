/*
 * Notification item that carries a title, subtitle and button text for display, plus a callback
 * that FindFriends runs. A null callback makes FindFriends do nothing, and subclasses can replace
 * the three texts.
 */
using System;
using Cylera.Social.Model;


namespace CyleRa.Social.ViewModels.Notifications
{
    public class FriendRequestEmptyItem : NotificationItem
    {
        public string Title { get; protected set; }
        public string Subtitle { get; protected set; }
        public string TextBtn { get; protected set; }

        protected Action FindFriendsAction { get; }

        public FriendRequestEmptyItem(string title, string subtitle, string textBtn, Action findFriendsAction)
        {
            Title = title;
            Subtitle = subtitle;
            TextBtn = textBtn;

            FindFriendsAction = findFriendsAction;
        }

        public virtual void FindFriends() => FindFriendsAction?.Invoke();
    }
}
