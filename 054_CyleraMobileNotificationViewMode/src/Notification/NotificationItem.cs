/*
 * Notification list entry types, most of which carry display data set only inside this assembly.
 * NotificationItem routes Delete, Click and ShowMoreOptions to actions assigned internally, and
 * each is a no-op while its action is null. Most subclasses add no members and differ only by
 * type. EmptyNotificationItem instead carries fixed placeholder text for an empty list, and
 * CompetitionJoinedNotificationItem adds publicly settable competition details.
 */
using System;
using System.Collections.Generic;

namespace Cylera.Mobile.Notification.ViewModel.Notification
{
    public class NotificationItem : BaseNotificationItem
    {
        #region Properties && methods
        public Guid Id { get; internal set; }
        public bool IsRecent { get; internal set; }
        public string ImageUrl { get; internal set; }
        public string Message { get; internal set; }
        public string Initials { get; internal set; }
        public IList<string> MessageHighlights { get; internal set; }
        /// <summary>
        /// Assigned internally; when it is left null, Delete does nothing.
        /// </summary>
        internal Action DeleteAction { get; set; }
        public virtual void Delete()
        {
            DeleteAction?.Invoke();
        }
        internal Action ClickAction { get; set; }
        public virtual void Click(Action callback)
        {
            // The item is marked read locally before either callback runs, so both callbacks
            // already see IsRead as true.
            IsRead = true;
            // The caller's callback runs before the internally assigned ClickAction; if the
            // callback throws, ClickAction is skipped but IsRead stays true.
            callback?.Invoke();
            ClickAction?.Invoke();
        }

        /// <summary>
        /// Like the other actions, left null means ShowMoreOptions does nothing.
        /// </summary>
        internal Action ShowMoreOptionsAction { get; set; }
        public virtual void ShowMoreOptions()
        {
            ShowMoreOptionsAction?.Invoke();
        }

        public bool IsRead { get; internal set; }
        public bool IsSeen { get; internal set; }
        public string TimeFormatted { get; internal set; }
        #endregion
    }

    public class EmptyNotificationItem : BaseNotificationItem
    {
        /// <summary>
        /// Both texts are constant and cannot be changed by any caller.
        /// </summary>
        public string Title => "No new notifications!";        
        
        public string Description => "You're up-to-date";
    }

    #region Competition
    #region Kind - FriendRequest
    public class FriendRequestNotificationItem : NotificationItem
    {
    }
    #endregion
    #region Kind - CompetitionInvite
    public class CompetitionInviteNotificationItem : NotificationItem
    {
    }
    #endregion
    #region Kind - CompetitionJoined    
    public class CompetitionJoinedNotificationItem : NotificationItem
    {
        /// <summary>
        /// Unlike the base properties, these three have public setters, so any code may fill or
        /// change them.
        /// </summary>
        public string CompetitionSearchCode { get; set; }        
        public string NewPlayerName { get; set; }
        public string CompetitionName { get; set; }
    }
    #endregion
    #region Kind - Competition Update    
    public class CompetitionUpdateNotificationItem : NotificationItem
    {
    }

    public class CompetitionAutoAwardedNotificationItem : CompetitionUpdateNotificationItem
    {
    }

    public class CompetitionAwardedNotificationItem : CompetitionUpdateNotificationItem
    {
    }

    public class CompetitionCancelledNotificationItem : CompetitionUpdateNotificationItem
    {
    }

    public class CompetitionExpiredNotificationItem : CompetitionUpdateNotificationItem
    {
    }

    public class CompetitionStartedNotificationItem : CompetitionUpdateNotificationItem
    {
    }
    #endregion

    public class SuggestedFriendsNotificationItem : BaseNotificationItem
    {
    }
    #endregion

    public class GroupScoringInviteNotificationItem : NotificationItem
    {

    }

    public class GroupScoringRemovedGolferItem : NotificationItem
    {

    }

    public class GroupScoringJoinedItem : NotificationItem
    {

    }
}
