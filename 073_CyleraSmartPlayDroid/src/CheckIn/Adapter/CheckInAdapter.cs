/*
 * Shows the check-in screen's mixed list in a RecyclerView, choosing a layout and view holder for
 * each item by its runtime type. GetItemViewType maps each item class to a layout resource id,
 * OnCreateViewHolder inflates that id and maps it back to a holder class, and OnBindViewHolder
 * fills the holder from the item. The ad row takes its height from the ad provider, and its ad
 * fragment is attached when the row enters the window. The provider reports adds and removals back
 * through the IContainedFragmentHandler callbacks, which set one flag so the fragment is attached
 * only once while it stays added.
 */
using System;
using System.Collections.Generic;
using AndroidX.RecyclerView.Widget;
using Cylera.Smart.Play.Droid.PayAndCheckIn;
using Cylera.Smart.Play.Model.Data;


using Android.Content;
using Android.Graphics;

using Android.Util;
using Android.Views;
using Android.Widget;
using Java.Lang;
using CyleRa.Checkout.Droid.TeeTimeConfirmationView;
using CyleRa.Checkout.Droid.ViewHolders;
using CyleRa.Mobile.AppStyle;
using CyleRa.Mobile.AppStyle.Droid;
using Cylera.Smart.Play.ViewModels.PayAndCheckIn;
using static AndroidX.RecyclerView.Widget.RecyclerView;
using AndroidX.Fragment.App;

namespace Cylera.Smart.Play.Droid.CheckIn.Adapter
{
    public class CheckInAdapter : RecyclerView.Adapter, IContainedFragmentHandler
    {
        protected readonly Context _context;
        protected readonly IConfirmationAdFragmentProvider _adFragmentProvider;
        protected IList<IPayCheckInItem> _items;
        protected int _loyaltyResourceId;

        public CheckInAdapter(
            Context context,
            IList<IPayCheckInItem> items,
            IConfirmationAdFragmentProvider adFragmentProvider) : base()
        {
            _context = context;
            _items = items;
            _adFragmentProvider = adFragmentProvider;
            // The loyalty layout is looked up by name at run time, so its id is not a compile-time
            // constant and is compared by value in the methods below; GetIdentifier returns 0 when
            // the package has no such layout.
            _loyaltyResourceId = _context.Resources.GetIdentifier("item_loyalty", "layout", _context.PackageName);
        }

        /// <summary>
        /// A null item list counts as an empty list instead of throwing.
        /// </summary>
        public override int ItemCount => _items?.Count ?? 0;

        public override int GetItemViewType(int position)
        {
            // The returned layout id doubles as the view type, so OnCreateViewHolder can inflate
            // it directly; an item of any other class throws.
            return _items[position] switch
            {
                PayCheckInHeaderItem _ => Resource.Layout.layout_pay_checkIn_header_item,
                CheckInConfirmationReservationItem _ => Resource.Layout.layout_checkIn_thank_you,
                WhatsNextNotesItem _ => Resource.Layout.layout_checkIn_notes,
                LoyaltyPointsItem _ => _loyaltyResourceId,
                ConfirmationAdItem _ => Resource.Layout.item_tee_time_reservation_confirmation_ad_view,
                _ => throw new TypeLoadException("Unexpected type:" + _items[position]?.GetType()?.FullName),
            };
        }


        public override void OnBindViewHolder(ViewHolder holder, int position)
        {
            var item = _items[position];
            // Dispatch is on the holder's class, and each item is cast with as, so if an item does
            // not match its holder, SetUi receives null instead of the adapter throwing.
            switch (holder)
            {
                case ConfirmationHeaderViewHolder confirmationVH:
                    confirmationVH.SetUi(_context, item as PayCheckInHeaderItem);
                    break;
                case CheckInThankYouViewHolder checkInVH:
                    checkInVH.SetUi(item as CheckInConfirmationReservationItem);
                    break;
                case CheckInNotesViewHolder checkInNotasVH:
                    checkInNotasVH.SetUi(item as WhatsNextNotesItem);
                    break;
                case SmartPlayLoyaltyViewHolder loyaltyVH:
                    loyaltyVH.SetUi(_context, item as LoyaltyPointsItem, true, false);
                    break;
                // The ad row has nothing to bind here; its content arrives as a fragment in
                // OnViewAttachedToWindow.
                case AdWebViewHolder _:
                    break;
                default:
                    throw new TypeLoadException("Unexpected type:" + item?.GetType()?.FullName);
            }
        }

        public override ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            var view = LayoutInflater.From(parent.Context).Inflate(viewType, parent, false);
            if (viewType == Resource.Layout.layout_pay_checkIn_header_item)
            {
                return new ConfirmationHeaderViewHolder(view);
            }
            else if (viewType == Resource.Layout.layout_checkIn_notes)
            {
                return new CheckInNotesViewHolder(view);
            }
            else if (viewType == Resource.Layout.layout_checkIn_thank_you)
            {
                return new CheckInThankYouViewHolder(view);
            }
            else if (viewType == _loyaltyResourceId)//Loyalty
            {
                return new SmartPlayLoyaltyViewHolder(view);
            }
            else if (viewType == Resource.Layout.item_tee_time_reservation_confirmation_ad_view)
            {
                // Replaces the inflated layout parameters with full width and the provider's
                // AdSectionHeight.
                view.LayoutParameters = new FrameLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, _adFragmentProvider.AdSectionHeight());
                return new AdWebViewHolder(view);
            }
            throw new TypeLoadException(string.Format("Unexpected layout: {0}", view));
        }

        public override void OnViewAttachedToWindow(Java.Lang.Object holder)
        {
            base.OnViewAttachedToWindow(holder);


            // Only ad rows go further, and only when the provider says an ad should be shown.
            if (holder.GetType() != typeof(AdWebViewHolder) || !_adFragmentProvider.ShowAd())
            {
                return;
            }

            // Attach fires again each time the row scrolls back into view, so the flag prevents a
            // second replace transaction while the fragment is still added.
            if (ConfirmationAdAddedToContainer)
            {
                return;
            }

            _adFragmentProvider?.AddContainedAdFragment(_adFragmentProvider?.AdViewFragment, Resource.Id.fragment_ad_view);
        }

        protected bool ConfirmationAdAddedToContainer { get; set; }

        /// <summary>
        /// Called by the provider right after it commits the replace, which marks the ad as in
        /// place.
        /// </summary>
        public void OnContainedFragmentAdded(AndroidX.Fragment.App.Fragment containedFragment)
        {
            ConfirmationAdAddedToContainer = true;
        }

        /// <summary>
        /// Clears the flag, so the next attach of the ad row adds the fragment again.
        /// </summary>
        public void OnContainedFragmentRemoved(AndroidX.Fragment.App.Fragment containedFragment)
        {
            ConfirmationAdAddedToContainer = false;
        }
    }
}
