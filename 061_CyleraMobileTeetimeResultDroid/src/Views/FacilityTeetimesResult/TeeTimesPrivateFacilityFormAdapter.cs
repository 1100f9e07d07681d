/*
 * Adapter that shows a single row holding the private course web form, always inflated from
 * layout_private_course_webview.
 */
using Android.Views;
using AndroidX.AppCompat.Widget;
using Cylera.Mobile.TeetimesResult.ViewModels.ViewModels.TeetimeDetails;

namespace Cylera.Mobile.TeetimeResult.Droid.Views.FacilityTeetimesResult
{
    public class TeeTimesPrivateFacilityFormAdapter : AndroidX.RecyclerView.Widget.RecyclerView.Adapter
    {
        public TeeTimesPrivateFacilityFormAdapter() : base()
        {
        }

        public override int ItemCount => 1;

        /// <summary>
        /// Set this before binding; OnBindViewHolder passes it, even when null, to the holder's
        /// SetUi.
        /// </summary>
        public WebFormOption Option { get; set; }

        public override void OnBindViewHolder(AndroidX.RecyclerView.Widget.RecyclerView.ViewHolder holder, int position)
        {
            // Only a TeeTimesPrivateFacilityFormViewHolder receives the option; any other holder
            // type is left untouched.
            if (holder is TeeTimesPrivateFacilityFormViewHolder viewHolder)
            {
                viewHolder.SetUi(Option);
            }
        }

        public override AndroidX.RecyclerView.Widget.RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            var itemView = LayoutInflater.From(parent.Context).Inflate(viewType, parent, false);
            return new TeeTimesPrivateFacilityFormViewHolder(itemView);
        }

        /// <summary>
        /// The layout id is used as the view type and inflated as it is by OnCreateViewHolder.
        /// </summary>
        public override int GetItemViewType(int position) => Resource.Layout.layout_private_course_webview;
    }
}
