/*
 * Lists drop-down choice strings in a RecyclerView and passes a tapped choice upward. Each holder
 * it creates has its Selected hooked to this adapter. The adapter re-raises the string through its
 * own Selected field, so a listener only needs to subscribe to the adapter.
 */
using System;
using System.Collections.Generic;
using AndroidX.RecyclerView.Widget;
using Android.Views;

namespace CyleRa.Checkout.Droid.ReservationHistory.CancellationWorkflow.DropDown
{
    public class CancellationDropdownAdapter : RecyclerView.Adapter
    {
        public Action<string> Selected;
        public IList<string> Items { get; set; }

        /// <summary>
        /// A null Items list shows as zero rows rather than throwing.
        /// </summary>
        public override int ItemCount => Items?.Count ?? 0;

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            if (holder is CancellationDropdownViewHolder viewHolder)
            {
                viewHolder.Bind(Items[position]);
            }
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            var inflater = LayoutInflater.From(parent.Context);
            var view = inflater?.Inflate(Resource.Layout.item_tee_time_reservation_detail_history_cancel_reason, parent, false);
            var dropdownViewHolder = new CancellationDropdownViewHolder(view);
            dropdownViewHolder.Selected += OnHolderSelected;
            return dropdownViewHolder;
        }

        private void OnHolderSelected(string item)
        {
            Selected?.Invoke(item);
        }
    }
}
