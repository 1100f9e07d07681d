/*
 * Feeds a RecyclerView with membership view models held in an observable collection and keeps the
 * rows in step with that collection. SetMemberships swaps the collection and moves the
 * CollectionChanged subscription to the new one. Attaching to a RecyclerView adds the subscription
 * and detaching drops it, and a flag keeps it to a single handler. Any change in the collection
 * triggers a full rebind. Each row is a MembershipViewHolder, and tapping a row runs that item's
 * OpenDetailsCommand.
 */
using System;
using System.Collections.Specialized;
using Android.Views;
using AndroidX.RecyclerView.Widget;
using CyleRa.Business.Common.Collections;
using CyleRa.Business.OnlineStore.ViewModels.Membership;
using CyleRa.Droid.OnlineStore.ViewHolders;

namespace CyleRa.Droid.OnlineStore.Adapters
{
    public class MembershipsAdapter :  RecyclerView.Adapter
    {
        private ExtendedObservableCollection<MembershipInfoViewModel> memberships;
        private readonly MembershipsViewModel viewModel;
        private bool isTruncateDescription = false;

        /// <summary>
        /// Zero rows while no collection has been set.
        /// </summary>
        public override int ItemCount => memberships?.Count ?? 0;
        /// <summary>
        /// True while the handler is attached to the current collection; it stops the handler being
        /// added twice, which would fire NotifyDataSetChanged twice for each change.
        /// </summary>
        private bool subscribedToCollectionChangedEvent = false;

        public MembershipsAdapter(MembershipsViewModel viewModel, bool isTruncateDescription = false)
        {
            this.viewModel = viewModel ?? throw new ArgumentNullException(nameof(viewModel));
            this.isTruncateDescription = isTruncateDescription;
        }
        
        public override void OnDetachedFromRecyclerView(RecyclerView recyclerView)
        {
            base.OnDetachedFromRecyclerView(recyclerView);
            UnsubscribeFromCollectionChangedEvents();
        }

        /// <summary>
        /// Re-subscribes when the adapter is attached again after a detach, but only when a
        /// collection is set, because subscribing reads the collection.
        /// </summary>
        public override void OnAttachedToRecyclerView(RecyclerView recyclerView)
        {
            base.OnAttachedToRecyclerView(recyclerView);
            if (memberships != null)
                SubscribeToCollectionChangedEventsIfNeeded();
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            if (holder is MembershipViewHolder vh)
            {
                vh.SetUi(memberships[position]);
            }
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            // The view type is a layout resource id (see GetItemViewType), so it is inflated
            // directly; attachToRoot is false because RecyclerView adds the row itself.
            var view = LayoutInflater.From(parent.Context).Inflate(viewType, parent, false);

            if (viewType == Resource.Layout.membership_item)
            {
                var vh = new MembershipViewHolder(view,
                    index =>
                    { 
                        // Both callbacks look the item up by index at tap time in whatever
                        // collection is current, and a null command is skipped.
                        var vm = memberships[index];
                        vm.OpenDetailsCommand?.Execute(null);
                    },
                    index =>
                    {
                        var vm = memberships[index];
                        vm.OpenDetailsCommand?.Execute(null);
                    }, isTruncateDescription);
                
                return vh;
            }

            throw new NotSupportedException($"Unsupported viewType: {viewType}");
        }

        public override int GetItemViewType(int position)
        {
            return Resource.Layout.membership_item;
        }

        /// <summary>
        /// The collection is stored here, and the subscription moves from any previous collection to it.
        /// </summary>
        public void SetMemberships(ExtendedObservableCollection<MembershipInfoViewModel> memberships)
        {
            // Unsubscribing must happen while the field still points at the old collection; in the
            // other order the old collection would keep calling this adapter.
            UnsubscribeFromCollectionChangedEvents();
            this.memberships = memberships;
            SubscribeToCollectionChangedEventsIfNeeded();
        }
       
        
        private void OnMembershipsCollectionChanged(object sender,
            NotifyCollectionChangedEventArgs e)
        {
            // Rebinds every row whatever the kind of change, so adding one item still redraws all
            // rows.
            NotifyDataSetChanged();
        }

        private void SubscribeToCollectionChangedEventsIfNeeded()
        {
            if (subscribedToCollectionChangedEvent)
                return;

            memberships.CollectionChanged += OnMembershipsCollectionChanged;
            subscribedToCollectionChangedEvent = true;
        }

        private void UnsubscribeFromCollectionChangedEvents()
        {
            if (memberships != null)
                memberships.CollectionChanged -= OnMembershipsCollectionChanged;
            // The flag is cleared even when no collection is set, so a later subscribe is never
            // blocked.
            subscribedToCollectionChangedEvent = false;
        }
    }
}
