/*
 * Builds the tee time confirmation list by adding rows around the sections of its base adapter: an
 * optional VIP purchase row, one row per reservation error, the base rows, and a trailing next
 * action button. GetTypeIndexOrUndefinedType maps a flat position to a view type plus an index
 * within that section, and ItemCount adds the same extra rows. OnCreateViewHolder and
 * OnBindViewHolder handle the three added types and hand every other row to the base. The position
 * mapping and ItemCount must stay in step whenever a section is added.
 */
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Views;
using Android.Widget;
using CyleRa.Checkout.Droid.ViewHolders;
using CyleRa.Checkout.Model.Order;
using CyleRa.Checkout.Service;
using CyleRa.Checkout.Service.Views;
using AndroidX.RecyclerView.Widget;

namespace CyleRa.Checkout.Droid.TeeTimeConfirmationView
{
  public class TeeTimeConfirmationViewAdapter : TeeTimeReservationViewAdapter
  {
    public IList<ErrorMessageCode> TeeTimeReservationError { get; set; }
    public PurchaseDetail ProductDetail { get; set; }

    protected int ReservationErrorType;
    protected int NextActionType;
    /// <summary>
    /// -1 sits outside the 0 to 19 range the constructor assigns, so it never collides with another
    /// type.
    /// </summary>
    protected int VipPurchasedType = -1;

    /// <summary>
    /// False here, so the VIP row appears only when a subclass overrides this.
    /// </summary>
    protected virtual bool IsVipPurchased => false;
    protected virtual int ReservationErrorCount => TeeTimeReservationError?.Count ?? 0;

    public TeeTimeConfirmationViewAdapter(Context context, IInviteToPlayFragmentProvider inviteViewProvider, IAdFragmentProvider adViewProvider = null) : base(context, inviteViewProvider, adViewProvider)
    {
      // Each type is chained to be one more than the previous: ReservationError 0, Confirmation 1,
      // and so on up to Vip 16, NextAction 17, Separator 18 and Loyalty 19. Inserting a type
      // shifts every later id.
      ReservationErrorType = 0;
      ConfirmationType = ReservationErrorType + 1;
      FacilityInfoType = ConfirmationType + 1;
      TeeTimeDateType = FacilityInfoType + 1;
      TeeTimeRateType = TeeTimeDateType + 1;
      InviteToPlayHeaderType = TeeTimeRateType + 1;
      InviteToPlayType = InviteToPlayHeaderType + 1;
      LocationHeaderType = InviteToPlayType + 1;
      LocationType = LocationHeaderType + 1;
      PricingHeaderType = LocationType + 1;
      InvoiceType = PricingHeaderType + 1;
      AdWebViewHeaderType = InvoiceType + 1;
      AdWebViewType = AdWebViewHeaderType + 1;
      AdType = AdWebViewType + 1;
      NotesPoliciesHeaderType = AdType + 1;
      PolicyType = NotesPoliciesHeaderType + 1;
      VipType = PolicyType + 1;
      NextActionType = VipType + 1;
      SeparatorType = NextActionType + 1;
      LoyaltyType = SeparatorType + 1;
    }

    protected override bool ShowConfirmationAds => !TeeTimeCheckoutFlowResource.IsExternalAdSectionHidden && adViewProvider?.AdViewFragment != null;

    protected override void OnBindInvoiceSection(RecyclerView.ViewHolder holder, int row)
    {
      var theViewHolder = holder as LineItemViewHolder;
      // Builds this invoice row's model from the bill, confirmation and payments shared with the
      // base adapter.
      var model = CheckoutUiUtil.GetInvoiceUiItems(row, CurrencyCode, InvoiceBill, null, null, Confirmation, Payments);
      theViewHolder.SetUi(model);
    }

    protected override Tuple<int, int> GetTypeIndexOrUndefinedType(int position)
    {
      // Example with no VIP row and two errors: positions 0 and 1 are errors 0 and 1, and position
      // 2 becomes base position 0. When the base reports UndefinedType, its second item is taken
      // as the leftover offset. Offset 0 becomes the next action button, and anything later stays
      // undefined, one less.
      if (IsVipPurchased)
      {
        if (position == 0) return new Tuple<int, int>(VipPurchasedType, position);
        position--;
      }

      int reservationErrorCount = ReservationErrorCount;
      if (position < reservationErrorCount)
      {
        return new Tuple<int, int>(ReservationErrorType, position);
      }

      position -= reservationErrorCount;
      var result = base.GetTypeIndexOrUndefinedType(position);
      if (result.Item1 != UndefinedType)
      {
        return result;
      }

      position = result.Item2;
      if (position == 0)
      {
        return new Tuple<int, int>(NextActionType, position);
      }

      position--;
      return new Tuple<int, int>(UndefinedType, position);
    }

    public override int ItemCount
    {
      get
      {
        // Must match the mapping: base rows, plus one VIP row when purchased, one row per error
        // and the single next action row.
        int count = base.ItemCount;

        count += IsVipPurchased ? 1 : 0;
        count += ReservationErrorCount;
        count++; // Next action button

        return count;
      }
    }

    public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
    {
      if (viewType == VipPurchasedType)
      {
        var confirmView = InflateView<View>(Resource.Layout.item_tee_time_confirmation_vip_purchase, parent);
        return new TeeTimeVipPurchaseViewHolder(confirmView);
      }

      if (viewType == ReservationErrorType)
      {
        var confirmView = InflateView<TextView>(Resource.Layout.item_tee_time_confirmation_error, parent);
        return new SingleActionViewHolder<TextView>(confirmView);
      }

      if (viewType == NextActionType)
      {
        var confirmView = InflateView<TextView>(Resource.Layout.item_confirmation_action_view, parent);
        var viewHolder = new SingleActionViewHolder<TextView>(confirmView);
        // Subscribed only when the holder is created, so a reused holder keeps a single
        // subscription.
        viewHolder.OnPress += OnKeyActionEvent;
        return viewHolder;
      }

      return base.OnCreateViewHolder(parent, viewType);
    }

    public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
    {
      // VIP and error rows return early, and the next action row is bound here without reaching
      // the base. All other rows go to the base with the original position.
      var typeIndex = GetTypeIndex(position);
      var viewType = typeIndex.Item1;
      var index = typeIndex.Item2;

      if (viewType == VipPurchasedType)
      {
        TeeTimeVipPurchaseViewUtil.SetUi(holder as ITeeTimeVipPurchaseView);
        return;
      }

      if (viewType == ReservationErrorType)
      {
        var viewHolder = holder as SingleActionViewHolder<TextView>;
        viewHolder.View.Text = TeeTimeReservationError[index].Message;
        return;
      }

      if (viewType == NextActionType)
      {
        var viewHolder = holder as SingleActionViewHolder<TextView>;
        var view = viewHolder.View;
        view.Text = TeeTimeCheckoutFlowResource.TeeTimeConfirmationPrimayAction;
        viewHolder.ActionKey = CheckoutActionKey.TeeTimeConfirmationPrimaryAction;
        // Hot deals recolor only the button background; the text and action key stay the same.
        if (IsHotDeal)
        {
          view.SetBackgroundResource(Resource.Color.hot_deals_orange);
        }
      }
      else
      {
        base.OnBindViewHolder(holder, position);
      }
    }
  }
}
