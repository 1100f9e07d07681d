// Stands in for Mono.Android's Android.Widget.PopupMenu (the members the tee-time screens add to
// the popup of Additions/024): the popup tells its MenuItemClick listeners which item the host picked.
using System;
using Android.Content;
using Android.Views;

namespace Android.Widget
{
    public partial class PopupMenu
    {
        public PopupMenu (Context context, View anchor, GravityFlags gravity) : this (context, anchor)
        {
        }

        public virtual void Dismiss () => IsShowing = false;

        public event EventHandler<MenuItemClickEventArgs> MenuItemClick;

        public partial class MenuItemClickEventArgs : EventArgs
        {
            public MenuItemClickEventArgs (IMenuItem item) { Item = item; }
            public IMenuItem Item { get; }
        }
    }
}
