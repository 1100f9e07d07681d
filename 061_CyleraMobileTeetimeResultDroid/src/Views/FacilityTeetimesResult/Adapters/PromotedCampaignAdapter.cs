/*
 * Shows a list of promoted campaigns in a RecyclerView, one row layout per item. The row's layout
 * resource id doubles as the view type, so OnCreateViewHolder can inflate whatever GetItemViewType
 * returns, and each row is then filled by its holder's SetUi with the item and the stored context.
 */
using AndroidX.RecyclerView.Widget;
using Cylera.Mobile.TeetimesResult.ViewModels.ViewModels.Details;
using System.Collections.Generic;
using Android.Views;
using Android.Runtime;

namespace Cylera.Mobile.TeetimeResult.Droid.Views.FacilityTeetimesResult.Adapters
{
    public class PromotedCampaignAdapter : RecyclerView.Adapter
    {
        protected List<FacilityPromotedCampaign> items;

        /// <summary>
        /// A null list counts as empty, so the view shows no rows rather than failing.
        /// </summary>
        public override int ItemCount => items?.Count ?? 0;

        protected Android.Content.Context Context;

        public PromotedCampaignAdapter(List<FacilityPromotedCampaign> promotedCampaignsItems, Android.Content.Context context)
        {
            this.items = promotedCampaignsItems;
            Context = context;
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            // Only holders of the campaign type are bound; any other holder is left as it is.
            if (!(holder is PromotedCampaignViewHolder vh)) return;
            vh.SetUi(items[position], Context);
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            View view = LayoutInflater.From(parent.Context).Inflate(viewType, parent, false);
            return new PromotedCampaignViewHolder(view);
        }

        public override int GetItemViewType(int position)
        {
            // Every position returns the same layout id, so the adapter has one view type.
            return Resource.Layout.layout_promoted_campaign;
        }
    }
}
