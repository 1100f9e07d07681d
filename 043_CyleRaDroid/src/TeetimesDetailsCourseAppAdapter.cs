/*
 * Extends the tee-time details adapter with an optional welcome-message row at position 0, bound
 * through SimpleViewHolder. GetValidPosition turns adapter positions into item indexes by
 * subtracting one for each present hot-deal row, promoted-campaign row and message row.
 * SetHotdeals and SetfacilityPromotedCampaignsItems record which of these exist. When results
 * include facilities other than the main one, each tee-time row gets a facility-name label placed
 * above its details through ConstraintSet.
 */
using System.Collections.Generic;
using System.Linq;
using Android.Views;
using Android.Widget;
using AndroidX.ConstraintLayout.Widget;
using AndroidX.RecyclerView.Widget;
using CyleRa.CoursePlay.Droid.Util;
using Cylera.Mobile.TeetimeResult.Droid.Views.FacilityTeetimesResult;
using Cylera.Mobile.TeetimeResult.Droid.Views.Utils;
using Cylera.Mobile.TeetimesResult.Models;
using Cylera.Mobile.TeetimesResult.ViewModels.ViewModels.Details;
using CyleRa.Business.TeetimesResult;

namespace CyleRa.Droid
{
    public class TeetimesDetailsCourseAppAdapter : TeetimesDetailsAdapter
    {
        IList<ItemTeetimeResult> _items;
        /// <summary>
        /// Maps facility id to name. It is null when every item belongs to the main facility, and
        /// that null turns off the facility label.
        /// </summary>
        Dictionary<int, string> _facilities;
        bool _hasHotDeals;
        bool _hasPromotedCampaignItem;
        string _bookingEngineWelcomeMessage;
        public TeetimesDetailsCourseAppAdapter(IList<ItemTeetimeResult> items, FacilityTeetimesDetailsView fragment, bool useExpandedTeetimeView, CustomFacilityTeeTimesDetailsViewModel viewModel) : base(items, fragment, useExpandedTeetimeView)
        {
            _items = items;
            // True when any item's FacilityId differs from the main facility id.
            var hasOther = items.Where(r => r.FacilityId != CyleRa.Model.CyleraConfigConstant.MainFacilityId.Value).Any();
            if (hasOther)
            {
                // Stays null if the view model has no facilities. ToDictionary throws on duplicate
                // IDs.
                _facilities = viewModel.Facilities?.ToDictionary(r => r.ID, r => r.Name);
            }
            // A null message becomes empty, so the whitespace checks treat it as absent.
            _bookingEngineWelcomeMessage = viewModel.BookingEngineWelcomeMessage ?? "";
        }

        public override void SetHotdeals(List<ItemTeetimeResult> hotdeals)
        {
            base.SetHotdeals(hotdeals);
            // A null or empty list adds no offset.
            _hasHotDeals = hotdeals != null && hotdeals.Count > 0;
        }

        public override void SetfacilityPromotedCampaignsItems(FacilityPromotedCampaignsButton item)
        {
            base.SetfacilityPromotedCampaignsItems(item);
            _hasPromotedCampaignItem = item != null;
        }
        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            if (holder is SimpleViewHolder simpleViewHolder)
            {
                simpleViewHolder.SetUi(_bookingEngineWelcomeMessage);
            }
            else if (holder is TeetimeDetailsViewHolder viewHolder)
            {
                // Converted to an item index before both the base bind and the _items lookup, so
                // the offsets must match the actual row layout.
                position = GetValidPosition(position);
                base.OnBindViewHolder(holder, position);

                //styles
                TextViewStyles.SetPrimaryStyleNoButtons(viewHolder.Price);

                
                var item = _items[position];
                var layout = (ConstraintLayout)viewHolder.ItemView;
                var constraintSet = new ConstraintSet();
                // ConstraintSet works by view id, so children without an id get a generated one
                // before cloning.
                SetChildViewsIds(layout);
                // Holders are recycled, so a label added during an earlier bind is removed first
                // to avoid stacking duplicates.
                if (layout.FindViewById(Resource.Id.tvFacilityName) != null) layout.RemoveView(layout.FindViewById(Resource.Id.tvFacilityName));
                if (_facilities != null) // remove name to include faciltiy information in the time detail
                {
                    //set constraints
                    var constraintIndex = layout.IndexOfChild(viewHolder.Details); // index of details
                    // Density is truncated to an int; for example, 2.75 becomes 2, so the top
                    // margin is 8 pixels.
                    var dpis = (int)layout.Context.Resources.DisplayMetrics.Density;
                    // The item's facility id must be a key in the map, or the indexer throws.
                    var facName = _facilities[(int)item.FacilityId];
                    //facility name
                    var textView = new TextView(layout.Context);
                    TextViewStyles.SetPrimaryStyle(textView);
                    
                    textView.Text = facName;
                    textView.TextSize = 12f;
                    textView.SetMargins(t: 4 * dpis);
                    textView.Id = Resource.Id.tvFacilityName;
                    textView.LayoutParameters = new LinearLayout.LayoutParams(ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent);

                    layout.AddView(textView, constraintIndex - 1);

                    // Cloned after the label is added so the new view is part of the set.
                    constraintSet.Clone(layout);

                    // The label sits under the hole-count view and is left-aligned with the
                    // details. The details are then re-anchored under the label.
                    constraintSet.Connect(textView.Id, ConstraintSet.Top, Resource.Id.teetimeresult_details_holecount, ConstraintSet.Bottom);
                    constraintSet.Connect(textView.Id, ConstraintSet.Left, viewHolder.Details.Id, ConstraintSet.Left);

                    constraintSet.Connect(viewHolder.Details.Id, ConstraintSet.Top, textView.Id, ConstraintSet.Bottom);
                }
                else
                {
                    constraintSet.Clone(layout);
                    // Without facility labels, the details are anchored directly under the name.
                    // This undoes any anchoring left from a recycled bind.
                    constraintSet.Connect(viewHolder.Details.Id, ConstraintSet.Top, viewHolder.Name.Id, ConstraintSet.Bottom);
                }

                constraintSet.ApplyTo(layout);
            }
            else
                base.OnBindViewHolder(holder, position);
        }

        void SetChildViewsIds(ConstraintLayout view)
        {
            for (int i = 0; i < view.ChildCount; i++)
            {
                var child = view.GetChildAt(i);
                if (child.Id <= 0)
                {
                    child.Id = View.GenerateViewId();
                }

            }
        }

        /// <summary>
        /// Example: with hot deals, a promoted campaign and a message all present, adapter position
        /// 5 becomes item index 2.
        /// </summary>
        int GetValidPosition(int position)
        {
            if (_hasHotDeals)
            {
                position = position - 1;
            }
            if (_hasPromotedCampaignItem)
            {
                position = position - 1;
            }
            if (!string.IsNullOrWhiteSpace(_bookingEngineWelcomeMessage))
                position = position - 1;
            return position;
        }

        public override int GetItemViewType(int position)
        {
            // With only a message present, position 1 maps to base position 0.
            if (position == 0 && !string.IsNullOrWhiteSpace(_bookingEngineWelcomeMessage))
                return Resource.Layout.SimpleUI;
            position = GetValidPosition(position);
            return base.GetItemViewType(position);
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            var view = LayoutInflater.From(parent.Context).Inflate(viewType, parent, false);
            // Only the message layout is built here; every other type is created by the base
            // adapter.
            if (viewType == Resource.Layout.SimpleUI)
            {
                return new SimpleViewHolder(view);
            }
            return base.OnCreateViewHolder(parent, viewType);
        }
        /// <summary>
        /// Adds one row for a non-blank welcome message.
        /// </summary>
        public override int ItemCount => base.ItemCount + (string.IsNullOrWhiteSpace(_bookingEngineWelcomeMessage) ? 0 : 1);
    }
}
