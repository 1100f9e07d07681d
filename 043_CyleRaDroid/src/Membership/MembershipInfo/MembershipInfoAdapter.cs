/*
 * Binds an observable list of memberships to a RecyclerView with one item layout, whose resource
 * id also serves as the view type. Any change to the collection redraws the whole list. The
 * handler is removed when the adapter is detached from the RecyclerView.
 */
using System;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Views;
using AndroidX.RecyclerView.Widget;
using CyleRa.Business.Common.Collections;
using CyleRa.Business.Membership.Model;

namespace CyleRa.Droid.Membership.MembershipInfo
{
    public class MembershipInfoAdapter : RecyclerView.Adapter
    {
        /// <summary>
        /// Zero items until SetMemberships supplies a collection.
        /// </summary>
        public override int ItemCount => _memberships?.Count ?? 0;

        private ExtendedObservableCollection<MembershipInformation> _memberships;

        private bool _subscribedToCollectionChangedEvent = false;

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            if (holder is MembershipInfoViewHolder holderUI)
            {
                holderUI.SetUi(_memberships[position]);
            }
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            View itemView = LayoutInflater.From(parent.Context).Inflate(viewType, parent, false);

            if (viewType == Resource.Layout.item_membership_info)
            {
                MembershipInfoViewHolder holder = new MembershipInfoViewHolder(itemView);

                return holder;
            }

            // Any view type other than the membership layout throws.
            throw new NotSupportedException($"Unsupported viewType: {viewType}");
        }

        public override int GetItemViewType(int position)
        {
            return Resource.Layout.item_membership_info;
        }

        public void SetMemberships(ExtendedObservableCollection<MembershipInformation> memberships)
        {
            _memberships = memberships;
            // Expects a non-null collection, since subscribing reads its CollectionChanged event.
            SubscribeToCollectionChangedEventsIfNeeded();

            NotifyDataSetChanged();
        }

        private void OnMembershipsCollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            // Additions, removals and moves all rebind every item, with no per-item animations.
            NotifyDataSetChanged();
        }

        private void SubscribeToCollectionChangedEventsIfNeeded()
        {
            // The flag is never cleared, so the handler is attached at most once per adapter, to
            // the first collection set.
            if (_subscribedToCollectionChangedEvent)
                return;

            _memberships.CollectionChanged += OnMembershipsCollectionChanged;
            _subscribedToCollectionChangedEvent = true;
        }

        public override void OnDetachedFromRecyclerView(RecyclerView recyclerView)
        {
            base.OnDetachedFromRecyclerView(recyclerView);
            // Guards against a detach before any collection was set.
            if (_memberships != null)
                _memberships.CollectionChanged -= OnMembershipsCollectionChanged;
        }
    }
}
