/*
 * Adapter that lists ImageSelectorItem entries with a single layout. It creates an
 * ImageSelectorViewHolder for each row and binds the item at the row's position.
 */
using System.Collections.Generic;
using Android.Views;
using AndroidX.RecyclerView.Widget;

namespace CyleRa.Social.Droid.ProfileScreen.Util.ImageSelector
{
    public class ImageSelectorAdapter : RecyclerView.Adapter
    {
        #region Properties

        private IList<ImageSelectorItem> items;

        /// <summary>
        /// A null list counts as empty.
        /// </summary>
        public override int ItemCount => items?.Count ?? 0;
        #endregion

        public ImageSelectorAdapter(IList<ImageSelectorItem> items)
        {
            this.items = items;
        }

        /// <summary>
        /// Replaces the list without notifying the RecyclerView, so the caller has to trigger a
        /// refresh for the change to appear.
        /// </summary>
        public virtual void SetItems(IList<ImageSelectorItem> items)
        {
            this.items = items;
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            // Every holder is an ImageSelectorViewHolder, because OnCreateViewHolder creates only
            // that type.
            var holderView = holder as ImageSelectorViewHolder;
            holderView.SetUi(items[position]);
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            var view = LayoutInflater.From(parent.Context).Inflate(viewType, parent, false);
            return new ImageSelectorViewHolder(view);
        }

        public override int GetItemViewType(int position)
        {
            return Resource.Layout.layout_image_selector_item;
        }
    }
}
