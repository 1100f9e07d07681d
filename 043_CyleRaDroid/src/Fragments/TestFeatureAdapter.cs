/*
 * Binds each test feature item to a row showing its label and a right chevron. When a row is
 * selected through the PositionSelectViewAdapter base, the item is activated. Every row uses one
 * layout, whose id also serves as the view type.
 */
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using CyleRa.Business.AppDebug;
using CyleRa.Droid.Setup;
using CyleRa.Droid.Views;

namespace CyleRa.Droid.Fragments
{
    public class TestFeatureAdapter : PositionSelectViewAdapter<TestFeatureItem>
    {
        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            // Data is indexed directly by the adapter position.
            var item = Data[position];

            var textView = GetTextView(holder);
            textView.Text = item.Label;

            var imageView = GetImageView(holder);
            imageView.SetImageDrawable(holder.ItemView.Context.GetDrawable(Resource.Drawable.icon_chev_right_flat));
        }

        /// <summary>
        /// Selecting a row calls Activate on its item.
        /// </summary>
        protected override void OnItemSelect(TestFeatureItem t) => t.Activate();

        protected override int GetLayoutResId(int viewType) => Resource.Layout.listitem_adapterposition_textview_disclose;

        protected override AdapterPositionViewHolder CreateViewHolder(View view, int viewType) => new AdapterPositionViewHolder(view);

        /// <summary>
        /// The layout id serves as the single view type, so every row shares one type and one
        /// holder pool.
        /// </summary>
        public override int GetItemViewType(int position) => Resource.Layout.listitem_adapterposition_textview_disclose;

        protected virtual TextView GetTextView(RecyclerView.ViewHolder holder) => holder.ItemView.FindViewById<TextView>(Resource.Id.textView);

        protected virtual ImageView GetImageView(RecyclerView.ViewHolder holder) => holder.ItemView.FindViewById<ImageView>(Resource.Id.imageView);
    }
}
