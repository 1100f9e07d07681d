/*
 * Feeds facility rows to the list. It holds a list reference set by SetData and reports a count of
 * zero while the list is null. It creates one view holder type whose layout resource id doubles as
 * the view type.
 */
using System;
using System.Collections.Generic;
using Android.Views;
using AndroidX.RecyclerView.Widget;
using CyleRa.Business.FacilitySearch;

namespace CyleRa.Droid.FacilitySearch
{
    public class FacilitySearchFacilitesAdapter : RecyclerView.Adapter
    {
        IList<FacilitySearchInfoViewModel> Facilities { get; set; }
        public override int ItemCount => Facilities?.Count ?? 0;

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            if (holder is FacilitySearchFacilityViewHolder myHolder)
                myHolder.SetUI(Facilities[position]);
        }

        /// <summary>
        /// Because GetItemViewType returns a layout resource id, the view type is inflated
        /// directly; any other value throws.
        /// </summary>
        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            var itemView = LayoutInflater.From(parent.Context).Inflate(viewType, parent, false);
            if (viewType == Resource.Layout.facility_item)
            {
                return new FacilitySearchFacilityViewHolder(itemView);
            }

            throw new NotSupportedException($"Unsupported viewType: {viewType}");
        }

        public override int GetItemViewType(int position)
        {
            return Resource.Layout.facility_item;
        }

        /// <summary>
        /// Only replaces the reference; the caller must notify the adapter before the list redraws.
        /// </summary>
        public void SetData(IList<FacilitySearchInfoViewModel> facilities)
        {
            Facilities = facilities;
        }
    }
}
