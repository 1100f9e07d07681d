/*
 * Row holder whose item view is itself the label TextView. SetUi shows the item's text with its
 * drawable above it. A tap calls the item's callback with the row's adapter position at the moment
 * of the tap.
 */
using System;
using Android.Graphics.Drawables;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;

namespace CyleRa.Social.Droid.ProfileScreen.Util.ImageSelector
{
    public class ImageSelectorViewHolder : RecyclerView.ViewHolder
    {
        #region Properties

        protected ImageSelectorItem item;

        protected TextView Label => ItemView as TextView;
        #endregion
        public ImageSelectorViewHolder(View itemView) : base (itemView)
        {
            itemView.Click += OnClick;
        }

        protected virtual void OnClick(object sender, EventArgs e)
        {
            // Does nothing when tapped before any bind or when the item has no callback.
            item?.OnClick?.Invoke(AdapterPosition);
        }

        public virtual void SetUi(ImageSelectorItem item)
        {
            this.item = item;
            Label.Text = item.Label;

            var drawable = ItemView.Context.GetDrawable(item.ImageResource);
            Label.SetCompoundDrawablesWithIntrinsicBounds(null, drawable, null, null);
        }
    }
}
