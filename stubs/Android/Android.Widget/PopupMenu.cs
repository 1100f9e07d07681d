// Stands in for Mono.Android's Android.Widget.PopupMenu: the popup keeps its menu, shows its items
// as a dialog and tells its listeners which item a tap picked.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace Android.Widget
{
    [Register ("android/widget/PopupMenu", DoNotGenerateAcw = true)]
    public partial class PopupMenu : Java.Lang.Object
    {
        public PopupMenu (Context context, View anchor, GravityFlags gravity)
        {
            Anchor = anchor;
            MenuInflater = new MenuInflater (context);
        }

        public View Anchor { get; }

        public IMenu Menu { get; } = new HostMenu ();

        public MenuInflater MenuInflater { get; }

        public bool IsShowing { get; private set; }

        MenuPopup popup;

        public virtual void Show ()
        {
            IsShowing = true;
            popup = new MenuPopup (Anchor, Menu, PerformItemClick);
            popup.Show ();
        }

        public virtual void Dismiss ()
        {
            IsShowing = false;
            popup?.Dismiss ();
        }

        public event EventHandler<MenuItemClickEventArgs> MenuItemClick;

        /// <summary>Picks an item, as the host does when the user taps it.</summary>
        public virtual void PerformItemClick (IMenuItem item)
        {
            MenuItemClick?.Invoke (this, new MenuItemClickEventArgs (item));
            Dismiss ();
        }

        public partial class MenuItemClickEventArgs : EventArgs
        {
            public MenuItemClickEventArgs (IMenuItem item) { Item = item; }
            public IMenuItem Item { get; }
        }
    }
}
