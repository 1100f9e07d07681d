// Stands in for Mono.Android's Android.Widget.PopupMenu:
// the popup keeps its menu and tells its listeners which item the host picked.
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

        public IMenu Menu { get; } = new PopupMenuItems ();

        public MenuInflater MenuInflater { get; }

        public bool IsShowing { get; private set; }

        public virtual void Show () => IsShowing = true;

        public virtual void Dismiss () => IsShowing = false;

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

        sealed class PopupMenuItems : Java.Lang.Object, IMenu
        {
            readonly List<IMenuItem> items = new List<IMenuItem> ();
            public IMenuItem FindItem (int id) => items.Find (i => i.ItemId == id);
            public void Clear () => items.Clear ();
            public int Size () => items.Count;
            public IMenuItem GetItem (int index) => items[index];

            public IMenuItem Add (int groupId, int itemId, int order, string title)
            {
                var item = new PopupMenuItem (itemId, title);
                items.Add (item);
                return item;
            }
        }

        sealed class PopupMenuItem : Java.Lang.Object, IMenuItem
        {
            public PopupMenuItem (int itemId, string title)
            {
                ItemId = itemId;
                Title = title;
            }

            public int ItemId { get; }
            public string Title { get; }
            public bool IsVisible { get; private set; } = true;

            public IMenuItem SetVisible (bool visible)
            {
                IsVisible = visible;
                return this;
            }
        }
    }
}
