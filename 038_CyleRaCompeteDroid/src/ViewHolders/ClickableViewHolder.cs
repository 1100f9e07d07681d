/*
 * Wraps a RecyclerView item view so that taps invoke the Click action. Clickable items get the
 * theme's list-item background, and the captured original background is restored when an item is
 * made unclickable.
 */
using System;
using Android.Graphics.Drawables;
using Android.Util;
using Android.Views;
using AndroidX.RecyclerView.Widget;

namespace CyleRa.Compete.Droid.ViewHolders
{
    [Obsolete("Use `BasicViewHolder` instead.")]
    public abstract class ClickableViewHolder : RecyclerView.ViewHolder
    {
        public Action Click { get; set; }
        protected Drawable OriginalBackground { get; }

        public ClickableViewHolder(View itemView, bool clickable = true) : base(itemView)
        {
            // Captured before SetClickable can replace it, so it holds the background the item
            // view had when the holder was created.
            OriginalBackground = ItemView.Background;
            SetClickable(clickable);
        }

        protected void SetClickable(bool clickable)
        {
            if (clickable)
            {
                ItemView.Click += OnClick;
                TypedValue outValue = new TypedValue();
                // If the theme lacks the attribute, the background is left as it is.
                if (ItemView.Context.Theme.ResolveAttribute(Resource.Attribute.AntiquewhiteListItem, outValue, true))
                {
                    ItemView.SetBackgroundResource(outValue.ResourceId);
                }
            }
            else
            {
                ItemView.Click -= OnClick;
                // A null original leaves the themed background in place.
                if (OriginalBackground != null)
                {
                    ItemView.Background = OriginalBackground;
                }
            }

            ItemView.Clickable = clickable;
        }

        protected void OnClick(object sender, EventArgs e)
        {
            Click?.Invoke();
        }
    }
}
