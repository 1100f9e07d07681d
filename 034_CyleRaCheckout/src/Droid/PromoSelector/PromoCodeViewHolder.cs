/*
 * Shows a list of eligible promo codes in a RecyclerView, one row per item, and forwards row taps
 * back to the item itself. The adapter uses the row layout's resource id as the view type, so
 * OnCreateViewHolder can inflate that id directly and build a PromoCodeViewHolder for it. Each
 * holder wires its click handler once. On every bind, SetUI points the holder at the item the
 * adapter passes, copies its texts and picks the selection bubble and the disabled overlay.
 */
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using AndroidX.ConstraintLayout.Widget;
using AndroidX.RecyclerView.Widget;
using CyleRa.Checkout.Model.RedeemPromoCodes;

namespace CyleRa.Checkout.Droid.PromoSelector
{
  public class PromoCodeAdapter : RecyclerView.Adapter
  {
    /// <summary>
    /// Assigned from outside, so callers must call NotifyDataSetChanged after replacing it; a null
    /// list shows no rows.
    /// </summary>
    public List<EligiblePromoCode> items;

    public override int ItemCount => items?.Count ?? 0;

    public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
    {
      if (holder is PromoCodeViewHolder promoCodeViewHolder)
      {
        promoCodeViewHolder.SetUI(items[position]);
      }
    }

    /// <summary>
    /// Returns the row layout id itself as the view type, which OnCreateViewHolder then inflates.
    /// </summary>
    public override int GetItemViewType(int position)
    {
      var item = items[position];

      if (item is EligiblePromoCode)
      {
        return Resource.Layout.item_promo_code;
      }

      throw new NotSupportedException($"Unsupported item: {item.GetType()}");
    }

    public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
    {
      View view = LayoutInflater.From(parent.Context).Inflate(viewType, parent, false);

      if (viewType == Resource.Layout.item_promo_code)
      {
        return new PromoCodeViewHolder(view);
      }

      throw new NotSupportedException($"Unsupported viewType: {viewType}");
    }
  }

  public class PromoCodeViewHolder : RecyclerView.ViewHolder
  {
    /// <summary>
    /// Guards Initialize so the click handler is added once per holder, not once per bind.
    /// </summary>
    protected bool isInitalized;
    protected EligiblePromoCode eligiblePromoCode;

    /// <summary>
    /// Each of these looks the view up again on every access rather than caching it.
    /// </summary>
    protected TextView PromoDescription => ItemView.FindViewById<TextView>(Resource.Id.promo_description_tv);
    protected TextView PromoCode => ItemView.FindViewById<TextView>(Resource.Id.promo_code_tv);
    protected TextView PromoExpiration => ItemView.FindViewById<TextView>(Resource.Id.promo_expiration_tv);
    protected TextView PromoStackable => ItemView.FindViewById<TextView>(Resource.Id.promo_stckable_tv);
    protected ImageView PromoBubble => ItemView.FindViewById<ImageView>(Resource.Id.promo_bubble_imgview);
    protected ConstraintLayout PromoLayout => ItemView.FindViewById<ConstraintLayout>(Resource.Id.promo_layout);
    protected View PromoDisabledWhitewash => ItemView.FindViewById<View>(Resource.Id.promo_disabled_whitewash);

    public PromoCodeViewHolder(View itemView) : base(itemView)
    {
    }

    protected virtual void Initialize()
    {
      // The handler reads the field at tap time, so after recycling it acts on the most recently
      // bound item.
      ItemView.Click += (s, e) =>
      {
        eligiblePromoCode?.ItemClick();
      };
    }

    public virtual void SetUI(EligiblePromoCode eligiblePromoCode)
    {
      if (!isInitalized)
      {
        Initialize();
        isInitalized = true;
      }

      this.eligiblePromoCode = eligiblePromoCode;

      PromoDescription.Text = eligiblePromoCode.Description;
      PromoCode.Text = eligiblePromoCode.PromoCode;
      PromoExpiration.Text = eligiblePromoCode.ExpirationDate;
      PromoStackable.Text = eligiblePromoCode.IsStackableString;
      PromoStackable.Visibility = string.IsNullOrWhiteSpace(eligiblePromoCode.IsStackableString) ? ViewStates.Gone : ViewStates.Visible;

      // A disabled item view does not deliver clicks, so ItemClick only fires for enabled promos.
      ItemView.Enabled = eligiblePromoCode.IsPromoEnabled;

      // Selected wins over disabled: a disabled, selected promo shows the selected circle with the
      // whitewash still over it, while an enabled, unselected one shows the empty circle.
      var circleIcon = Resource.Drawable.promo_selector_empty_circle;
      if (!eligiblePromoCode.IsPromoEnabled)
      {
        circleIcon = Resource.Drawable.promo_selector_disabled_circle;
      }
      if (eligiblePromoCode.IsPromoCodeSelected)
      {
        circleIcon = Resource.Drawable.promo_selector_selected_circle;
      }
      PromoBubble.SetImageResource(circleIcon);

      PromoDisabledWhitewash.Visibility = !eligiblePromoCode.IsPromoEnabled ? ViewStates.Visible : ViewStates.Gone;
    }
  }
}
