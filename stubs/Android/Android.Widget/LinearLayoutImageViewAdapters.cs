// Stand-in for Mono.Android's Android.Widget views and adapters: LinearLayout, ImageView,
// BaseAdapter, ArrayAdapter. Views keep their state; nothing is drawn. Only the members that the
// project's files call.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace Android.Widget
{
    public enum Orientation
    {
        Horizontal = 0,
        Vertical = 1,
    }

    [Register ("android/widget/LinearLayout", DoNotGenerateAcw = true)]
    public partial class LinearLayout : ViewGroup
    {
        public LinearLayout (Context context) : base (context)
        {
        }

        public LinearLayout (Context context, IAttributeSet attrs) : base (context, attrs)
        {
        }

        public LinearLayout (Context context, IAttributeSet attrs, int defStyleAttr) : base (context, attrs, defStyleAttr)
        {
        }

        public LinearLayout (Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base (context, attrs, defStyleAttr, defStyleRes)
        {
        }

        protected LinearLayout (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
        {
        }

        public virtual Orientation Orientation { get; set; }
    }

    [Register ("android/widget/ImageView", DoNotGenerateAcw = true)]
    public partial class ImageView : View
    {
        public ImageView (Context context) : base (context)
        {
        }

        public ImageView (Context context, IAttributeSet attrs) : base (context, attrs)
        {
        }

        public ImageView (Context context, IAttributeSet attrs, int defStyleAttr) : base (context, attrs, defStyleAttr)
        {
        }

        public ImageView (Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base (context, attrs, defStyleAttr, defStyleRes)
        {
        }

        protected ImageView (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
        {
        }

        public virtual Drawable Drawable { get; private set; }

        /// <summary>The drawable resource last set, 0 when the image came otherwise.</summary>
        public int ImageResourceId { get; private set; }

        public virtual void SetImageDrawable (Drawable drawable)
        {
            Drawable = drawable;
            ImageResourceId = 0;
        }

        public virtual void SetImageResource (int resId)
        {
            ImageResourceId = resId;
            Drawable = resId == 0 ? null : new ResourceDrawable (resId);
        }
    }

    [Register ("android/widget/BaseAdapter", DoNotGenerateAcw = true)]
    public abstract partial class BaseAdapter : Java.Lang.Object, IAdapter
    {
        protected BaseAdapter ()
        {
        }

        protected BaseAdapter (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
        {
        }

        public abstract int Count { get; }
        public abstract Java.Lang.Object GetItem (int position);
        public abstract long GetItemId (int position);
        public abstract View GetView (int position, View convertView, ViewGroup parent);

        public virtual View GetDropDownView (int position, View convertView, ViewGroup parent)
        {
            return GetView (position, convertView, parent);
        }

        public event EventHandler DataSetChanged;

        public virtual void NotifyDataSetChanged ()
        {
            DataSetChanged?.Invoke (this, EventArgs.Empty);
        }
    }

    [Register ("android/widget/ArrayAdapter", DoNotGenerateAcw = true)]
    public partial class ArrayAdapter : BaseAdapter
    {
        readonly List<Java.Lang.Object> items = new List<Java.Lang.Object> ();
        readonly int resource;

        public ArrayAdapter (Context context, int resource)
        {
            Context = context;
            this.resource = resource;
        }

        protected ArrayAdapter (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
        {
        }

        public virtual Context Context { get; private set; }

        public override int Count { get { return items.Count; } }

        public virtual void Add (Java.Lang.Object item)
        {
            items.Add (item);
            NotifyDataSetChanged ();
        }

        public override Java.Lang.Object GetItem (int position)
        {
            return items [position];
        }

        public override long GetItemId (int position)
        {
            return position;
        }

        /// <summary>Shows the item's text in the resource's text view.</summary>
        public override View GetView (int position, View convertView, ViewGroup parent)
        {
            var view = convertView ?? LayoutInflater.From (Context).Inflate (resource, parent, false);
            var text = view as TextView;
            if (text != null)
                text.Text = ItemText (position);
            return view;
        }

        /// <summary>The text the item's view shows.</summary>
        internal virtual string ItemText (int position) => GetItem (position)?.ToString ();
    }
}

namespace Android.Graphics.Drawables
{
    /// <summary>A drawable that stands for a drawable resource of the app.</summary>
    public sealed class ResourceDrawable : Drawable
    {
        public ResourceDrawable (int resourceId)
        {
            ResourceId = resourceId;
        }

        public int ResourceId { get; private set; }
    }
}
