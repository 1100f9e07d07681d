/*
 * Menu option with a title and a type, whose Click runs an internally assigned action, or nothing
 * when unset.
 */
using System;

namespace Cylera.Mobile.Notification.ViewModel.Notification
{
    public class NotificationOption
    {
        public string Tile { get; internal set; }
        public NotificationOptionType Type { get; internal set; }
        internal Action ClickAction { get; set; }
        public virtual void Click()
        {
            ClickAction?.Invoke();
        }
    }
}
