/*
 * Binds the cancellation workflow's item list to RecyclerView rows. Each item's runtime type picks
 * a CancellationViewHolderType, and its int value is reported as the view type. OnCreateViewHolder
 * turns that value back into the enum, inflates the matching holder's layout and builds the
 * holder, and OnBindViewHolder passes the item to the holder's SetUi. The list is held by
 * reference, so changes made by its owner appear after a notify call. Taps on dropdown rows are
 * forwarded through DropdownTapped.
 */
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Runtime;
using Android.Views;
using AndroidX.RecyclerView.Widget;
using CyleRa.Checkout.Droid.ReservationHistory.CancellationWorkflow.ViewHolders;
using CyleRa.Checkout.Service.CancellationWorkflow;
using RecyclerView = AndroidX.RecyclerView.Widget.RecyclerView;

namespace CyleRa.Checkout.Droid.ReservationHistory.CancellationWorkflow
{
    public class CancellationWorkflowViewAdapter : RecyclerView.Adapter
    {
        /// <summary>
        /// The list is not copied; the caller's list is used directly, so Count and indexing
        /// reflect its current contents.
        /// </summary>
        protected IList<BaseCancellationWorkflowViewItem> Items;

        /// <summary>
        /// Set by the owner; while it is null, dropdown taps are ignored.
        /// </summary>
        public Action<CancellationDropDownFieldViewItem> DropdownTapped { get; set; }
        
        public CancellationWorkflowViewAdapter(IList<BaseCancellationWorkflowViewItem> items)
        {
            Items = items;
        }
        
        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            // RecyclerView passes back the value GetItemViewType produced, so this cast reverses
            // that method's int conversion.
            var viewHolderType = (CancellationViewHolderType) viewType;
            var context = parent.Context;
            View view;

            switch (viewHolderType)
            {
                case CancellationViewHolderType.CancellationDescription:
                    view = Inflate(context, parent, CancellationDescriptionViewHolder.ResourceId);
                    return new CancellationDescriptionViewHolder(view);
                case CancellationViewHolderType.CancellationDropDownField:
                    view = Inflate(context, parent, CancellationDropdownFieldViewHolder.ResourceId);
                    return new CancellationDropdownFieldViewHolder(view);
                case CancellationViewHolderType.CancellationLanreDor:
                    view = Inflate(context, parent, CancellationLanreDorViewHolder.ResourceId);
                    return new CancellationLanreDorViewHolder(view);
                case CancellationViewHolderType.CancellationHeader:
                    view = Inflate(context, parent, CancellationHeaderViewHolder.ResourceId);
                    return new CancellationHeaderViewHolder(view);
                case CancellationViewHolderType.CancellationLabelField:
                    view = Inflate(context, parent, CancellationLabelFieldViewHolder.ResourceId);
                    return new CancellationLabelFieldViewHolder(view);
                case CancellationViewHolderType.CancellationRefundDetailItem:
                    view = Inflate(context, parent, CancellationRefundDetailItemViewHolder.ResourceId);
                    return new CancellationRefundDetailItemViewHolder(view);
                case CancellationViewHolderType.CancellationSeparatorLine:
                    view = Inflate(context, parent, CancellationSeparatorLineViewHolder.ResourceId);
                    return new CancellationSeparatorLineViewHolder(view);
                case CancellationViewHolderType.CancellationStatusToast:
                    view = Inflate(context, parent, CancellationStatusToastViewHolder.ResourceId);
                    return new CancellationStatusToastViewHolder(view);
                case CancellationViewHolderType.CancellationStepIndicator:
                    view = Inflate(context, parent, CancellationStepIndicatorViewHolder.ResourceId);
                    return new CancellationStepIndicatorViewHolder(view);
                case CancellationViewHolderType.CancellationTeeTimeCredits:
                    view = Inflate(context, parent, CancellationTeeTimeCreditsViewHolder.ResourceId);
                    return new CancellationTeeTimeCreditsViewHolder(view);
                // An enum value without a case here throws, so a new item type needs a case in
                // both switches.
                default:
                    throw new ArgumentOutOfRangeException(nameof(viewHolderType));
            }
        }

        protected virtual View Inflate(Context context, ViewGroup parent, int resourceId) 
        {
            // attachToRoot is false because RecyclerView attaches the row itself; the parent is
            // still passed so the layout's parameters resolve against it.
            return LayoutInflater.From(context)?.Inflate(resourceId, parent, false);
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            var item = Items[position];

            // Holders outside the BaseCancellationViewHolder hierarchy are left unbound.
            if(!(holder is BaseCancellationViewHolder viewHolder))
                return;

            viewHolder.SetUi(item);

            if(!(viewHolder is CancellationDropdownFieldViewHolder dropDownFieldViewHolder))
                return;
            
            // Unsubscribing before subscribing keeps exactly one handler on a holder that is
            // rebound many times as it is recycled; removing a handler that is not attached does
            // nothing.
            dropDownFieldViewHolder.DropDownItemOnTapped -= DropDownItemOnTapped;
            dropDownFieldViewHolder.DropDownItemOnTapped += DropDownItemOnTapped;
        }

        /// <summary>
        /// The handler is a method of the adapter, so the -= above matches the same delegate on
        /// every bind, and DropdownTapped can be replaced later without rebinding.
        /// </summary>
        private void DropDownItemOnTapped(CancellationDropDownFieldViewItem item)
        {
            DropdownTapped?.Invoke(item);
        }

        public override int GetItemViewType(int position)
        {
            // For example, a CancellationHeaderViewItem yields (int)CancellationHeader, which
            // OnCreateViewHolder later casts back to build a CancellationHeaderViewHolder.
            return (int)GetViewHolderType(Items[position]);
        }

        protected virtual CancellationViewHolderType GetViewHolderType(BaseCancellationWorkflowViewItem item)
        {
            // Matches on the item's runtime type; an item type that is not listed throws.
            switch (item)
            {
                case CancellationDescriptionViewItem _:
                    return CancellationViewHolderType.CancellationDescription;
                case CancellationDropDownFieldViewItem _:
                    return CancellationViewHolderType.CancellationDropDownField;
                case CancellationLanreDorViewItem _:
                    return CancellationViewHolderType.CancellationLanreDor;
                case CancellationHeaderViewItem _:
                    return CancellationViewHolderType.CancellationHeader;
                case CancellationLabelFieldViewItem _:
                    return CancellationViewHolderType.CancellationLabelField;
                case CancellationRefundDetailViewItem _:
                    return CancellationViewHolderType.CancellationRefundDetailItem;
                case CancellationSeparatorViewItem _:
                    return CancellationViewHolderType.CancellationSeparatorLine;
                case CancellationStatusToastViewItem _:
                    return CancellationViewHolderType.CancellationStatusToast;
                case CancellationStepIndicatorViewItem _:
                    return CancellationViewHolderType.CancellationStepIndicator;
                case CancellationTeeTimeCreditsViewItem _:
                    return CancellationViewHolderType.CancellationTeeTimeCredits;
                default:
                    throw new ArgumentOutOfRangeException(nameof(item));
            }
        }

        /// <summary>
        /// Read live from the shared list, so it changes as soon as the owner clears or refills it.
        /// </summary>
        public override int ItemCount => Items.Count;
    }
}
