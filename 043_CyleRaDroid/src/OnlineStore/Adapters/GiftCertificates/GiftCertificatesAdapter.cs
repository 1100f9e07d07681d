/*
 * Shows purchased gift certificates in a RecyclerView and rebinds every row whenever the backing
 * observable collection changes. SetViewModel swaps the collection and moves the CollectionChanged
 * handler from the old collection to the new one. Attaching to a RecyclerView subscribes again and
 * detaching unsubscribes, while a flag keeps the handler from being added twice. A row tap reports
 * its index back through the view holder, and the adapter then runs that item's details command.
 */
using System;
using System.Collections.Specialized;
using AndroidX.RecyclerView.Widget;
using CyleRa.Business.Common.Collections;
using CyleRa.Business.OnlineStore.ViewModels.GiftCertificate;
using Android.Views;
using CyleRa.Droid.OnlineStore.ViewHolders.GiftCertificates;


namespace CyleRa.Droid.OnlineStore.Adapters.GiftCertificates
{
    public class GiftCertificatesAdapter : RecyclerView.Adapter
    {
        /// <summary>
        /// Null until SetViewModel runs, and ItemCount reports 0 while it is null.
        /// </summary>
        private ExtendedObservableCollection<GiftCertificateInfoViewModel> viewModels;
        /// <summary>
        /// True while OnCollectionChanged is attached to viewModels, so attaching to a RecyclerView
        /// and calling SetViewModel together still add the handler only once.
        /// </summary>
        private bool subscribedToCollectionChangedEvent = false;

        public override int ItemCount => this.viewModels?.Count ?? 0;

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            var giftCertificateViewHolder = holder as GiftCertificateViewHolder;
            if (giftCertificateViewHolder != null)
            {
                giftCertificateViewHolder.SetUi(this.viewModels[position]);
            }
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            var view = LayoutInflater.From(parent.Context).Inflate(viewType, parent, false);
            // The layout resource id doubles as the view type, so this branch matches only while
            // GetItemViewType returns this same id.
            if (viewType == Resource.Layout.gift_certificate_purchased)
            {
                var viewHolder = new GiftCertificateViewHolder(view, (index) =>
                {
                    // The item is looked up when the tap happens, so it is whatever the collection
                    // holds at that index at that moment.
                    var viewModel = this.viewModels[index];
                    viewModel.OpenDetailsCommand?.Execute(null);
                });
                return viewHolder;
            }
            else
            {
                throw new NotSupportedException(string.Format("Unsupported viewType: {0}", viewType));
            }
        }

        public override int GetItemViewType(int position)
        {
            return Resource.Layout.gift_certificate_purchased;
        }

        public override void OnDetachedFromRecyclerView(RecyclerView recyclerView)
        {
            base.OnDetachedFromRecyclerView(recyclerView);
            this.UnsubscribeFromCollectionChangedEvents();
        }

        public override void OnAttachedToRecyclerView(RecyclerView recyclerView)
        {
            base.OnAttachedToRecyclerView(recyclerView);
            if (this.viewModels != null)
                this.SubscribeToCollectionChangedEventsIfNeeded();
        }

        public virtual void SetViewModel(ExtendedObservableCollection<GiftCertificateInfoViewModel> viewModels)
        {
            this.UnsubscribeFromCollectionChangedEvents();
            this.viewModels = viewModels;
            // The subscription moves from any previous collection to this one.
            this.SubscribeToCollectionChangedEventsIfNeeded();
        }

        protected virtual void OnCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Any change, even a single add or move, makes every visible row rebind.
            this.NotifyDataSetChanged();
        }

        protected virtual void SubscribeToCollectionChangedEventsIfNeeded()
        {
            if (this.subscribedToCollectionChangedEvent)
                return;

            this.viewModels.CollectionChanged += OnCollectionChanged;
            this.subscribedToCollectionChangedEvent = true;
        }

        protected virtual void UnsubscribeFromCollectionChangedEvents()
        {
            if (this.viewModels != null)
                this.viewModels.CollectionChanged -= OnCollectionChanged;
            this.subscribedToCollectionChangedEvent = false;
        }
    }
}
