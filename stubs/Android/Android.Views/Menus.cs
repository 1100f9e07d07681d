// Stands in for the Android menus, the AppCompat popup menu, image tints and the gradient drawable
// that the course-play and SmartPlay screens use. A menu holds the items its resource names (their
// ids and titles); a popup menu shown lists its items as a dialog, and the item a tap picks goes to
// its listener.
// Only the members that the project's files call.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace Android.Views
{
    [Register ("android/view/MenuItem", "", "Android.Views.IMenuItemInvoker")]
    public partial interface IMenuItem : IJavaObject, Java.Interop.IJavaPeerable
    {
        int ItemId { get; }

        bool IsVisible { get; }

        IMenuItem SetVisible (bool visible);
    }

    [Register ("android/view/Menu", "", "Android.Views.IMenuInvoker")]
    public partial interface IMenu : IJavaObject, Java.Interop.IJavaPeerable
    {
        int Size ();

        IMenuItem GetItem (int index);

        IMenuItem FindItem (int id);

        void Clear ();

        IMenuItem Add (int groupId, int itemId, int order, string title);
    }

    /// <summary>A menu's items, as its resource lists them.</summary>
    public sealed class HostMenu : Java.Lang.Object, IMenu
    {
        readonly List<IMenuItem> items = new List<IMenuItem> ();

        public int Size () => items.Count;

        public IMenuItem GetItem (int index) => items[index];

        public IMenuItem Add (int itemId)
        {
            var item = new HostMenuItem (itemId);
            items.Add (item);
            return item;
        }

        public IMenuItem Add (int groupId, int itemId, int order, string title)
        {
            var item = (HostMenuItem) Add (itemId);
            item.Title = title;
            return item;
        }

        public IMenuItem FindItem (int id) => items.Find (i => i.ItemId == id);

        public void Clear () => items.Clear ();
    }

    public sealed class HostMenuItem : Java.Lang.Object, IMenuItem
    {
        public HostMenuItem (int itemId)
        {
            ItemId = itemId;
        }

        public int ItemId { get; private set; }

        public string Title { get; set; }

        public bool IsVisible { get; private set; } = true;

        public IMenuItem SetVisible (bool visible)
        {
            IsVisible = visible;
            return this;
        }
    }

    /// <summary>Fills a menu from a menu resource: an item a resource's item element, with its id and title (plain or @string/).</summary>
    [Register ("android/view/MenuInflater", DoNotGenerateAcw = true)]
    public partial class MenuInflater : Java.Lang.Object
    {
        const string AndroidNs = "{http://schemas.android.com/apk/res/android}";

        public MenuInflater (Context context)
        {
        }

        public virtual void Inflate (int menuRes, IMenu menu)
        {
            var root = Android.Content.Res.ResourceTable.Layout (menuRes);
            foreach (var element in root?.Descendants ("item") ?? new System.Xml.Linq.XElement [0]) {
                var id = ((string) element.Attribute (AndroidNs + "id"))?.Split ('/') [1];
                var title = (string) element.Attribute (AndroidNs + "title");
                if (title != null && title.StartsWith ("@string/", StringComparison.Ordinal))
                    title = Android.Content.Res.Resources.System.GetString (Android.Content.Res.ResourceTable.Identifier ("string", title.Substring (8)));
                Android.Content.Res.ResourceTable.TryGetId (id ?? "", out var itemId);
                menu.Add (0, itemId, 0, title);
            }
        }
    }

    /// <summary>
    /// A shown popup menu, as the dialog the host reads: a row a visible item, its title under
    /// android.R.id.text1 (as a spinner's list); a row tapped closes the menu and picks its item.
    /// </summary>
    internal sealed class MenuPopup : Android.App.Dialog
    {
        internal MenuPopup (View anchor, IMenu menu, Action<IMenuItem> pick) : base (anchor.Context)
        {
            var list = new Android.Widget.LinearLayout (anchor.Context) { Orientation = Android.Widget.Orientation.Vertical };
            for (int i = 0; i < menu.Size (); i++) {
                var item = menu.GetItem (i);
                var row = new Android.Widget.TextView (anchor.Context) { Id = Android.Resource.Id.Text1, Text = (item as HostMenuItem)?.Title };
                row.Click += (s, e) => {
                    Dismiss ();
                    pick (item);
                };
                if (item.IsVisible)
                    list.AddView (row);
            }
            SetContentView (list);
        }
    }
}

namespace AndroidX.AppCompat.Widget
{
    [Register ("androidx/appcompat/widget/PopupMenu", DoNotGenerateAcw = true)]
    public partial class PopupMenu : Java.Lang.Object
    {
        public PopupMenu (Context context, View anchor)
        {
            Anchor = anchor;
            MenuInflater = new MenuInflater (context);
        }

        public View Anchor { get; private set; }

        public virtual IMenu Menu { get; } = new HostMenu ();

        public virtual MenuInflater MenuInflater { get; private set; }

        public bool IsShowing { get; private set; }

        IOnMenuItemClickListener listener;

        public virtual void SetOnMenuItemClickListener (IOnMenuItemClickListener listener)
        {
            this.listener = listener;
        }

        public virtual void Show ()
        {
            IsShowing = true;
            new MenuPopup (Anchor, Menu, item => PerformItemClick (item)).Show ();
        }

        /// <summary>The user picks an item: the listener hears it and the popup closes.</summary>
        public bool PerformItemClick (IMenuItem item)
        {
            IsShowing = false;
            return listener != null && listener.OnMenuItemClick (item);
        }

        [Register ("androidx/appcompat/widget/PopupMenu$OnMenuItemClickListener", "", "AndroidX.AppCompat.Widget.PopupMenu/IOnMenuItemClickListenerInvoker")]
        public partial interface IOnMenuItemClickListener : IJavaObject, Java.Interop.IJavaPeerable
        {
            bool OnMenuItemClick (IMenuItem item);
        }
    }
}

namespace Android.Widget
{
    public partial class ImageView
    {
        public virtual Android.Content.Res.ColorStateList ImageTintList { get; set; }
    }
}

namespace Android.Views
{
    public partial class View
    {
        public virtual Android.Graphics.Drawables.Drawable Background { get; set; }

        public virtual void SetBackground (Android.Graphics.Drawables.Drawable background)
        {
            Background = background;
        }
    }
}

namespace Android.Graphics.Drawables
{
    public enum ShapeType
    {
        Rectangle = 0,
        Oval = 1,
        Line = 2,
        Ring = 3
    }

    /// <summary>A shape with a fill, a stroke and corners; it keeps what it is given.</summary>
    [Register ("android/graphics/drawable/GradientDrawable", DoNotGenerateAcw = true)]
    public partial class GradientDrawable : Drawable
    {
        public GradientDrawable ()
        {
        }

        public ShapeType Shape { get; private set; }

        public int Color { get; private set; }

        public int StrokeWidth { get; private set; }

        public int StrokeColor { get; private set; }

        public float CornerRadius { get; private set; }

        public virtual void SetShape (ShapeType shape)
        {
            Shape = shape;
        }

        public virtual void SetColor (int argb)
        {
            Color = argb;
        }

        public virtual void SetStroke (int width, Android.Graphics.Color color)
        {
            StrokeWidth = width;
            StrokeColor = color;
        }

        public virtual void SetCornerRadius (float radius)
        {
            CornerRadius = radius;
        }
    }
}

