/*
 * Hosts the promo list inside a dialog sheet and relays its two buttons to a PromoSelectorView. A
 * view exists only when promoSelectorModal was supplied through the constructor. OnViewCreated
 * then builds an empty adapter and wires the buttons, and ReloadData later pushes codes and totals
 * into them. ReloadData calls made while no view exists are dropped, so data must be reloaded
 * after the view is created.
 */
using System;
using System.Collections.Generic;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using CyleRa.Checkout.Model.RedeemPromoCodes;

namespace CyleRa.Checkout.Droid.PromoSelector
{
  public class PromoSelectorFragment : BaseCheckoutModuleFragment
  {
    public PromoSelectorView promoSelectorModal;

    protected TextView TotalAmountDue => View.FindViewById<TextView>(Resource.Id.promo_selector_due_now_amount);
    protected TextView TotalDiscountAmount => View.FindViewById<TextView>(Resource.Id.promo_selector_discount_amount);
    protected RecyclerView RecyclerView => View.FindViewById<RecyclerView>(Resource.Id.promo_selector_recyclerview);
    protected TextView RemoveAllButton => View.FindViewById<TextView>(Resource.Id.promo_selector_remove_all_btn);
    protected TextView ReturnToCheckoutButton => View.FindViewById<TextView>(Resource.Id.promo_selector_retuen_button);
    protected EventHandler returnToCheckoutClicked;
    protected EventHandler removeAllClicked;
    protected PromoCodeAdapter promoAdapter;

    /// <summary>
    /// Android makes the selector again through this constructor after a rotation or restore;
    /// without its promoSelectorModal it closes its sheet.
    /// </summary>
    public PromoSelectorFragment()
    {
    }

    public PromoSelectorFragment(PromoSelectorView promoSelectorModal)
    {
      this.promoSelectorModal = promoSelectorModal;
    }

    public override void OnCreate(Bundle savedInstanceState)
    {
      base.OnCreate(savedInstanceState);
    }

    public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
    {
      // Returning null means Android creates no view and skips OnViewCreated, so SetButtons never
      // touches the null modal.
      if (promoSelectorModal == null)
      {
        (ParentFragment as AndroidX.Fragment.App.DialogFragment)?.DismissAllowingStateLoss();
        return null;
      }
      return inflater.Inflate(Resource.Layout.fragment_promo_selector, container, false);
    }

    public override void OnViewCreated(View view, Bundle savedInstanceState)
    {
      SetRecyclerAdapter();
      SetButtons();
    }

    protected virtual void SetButtons()
    {
      RemoveAllButton.Text = promoSelectorModal.RemoveAllButtonTitle;
      ReturnToCheckoutButton.Text = promoSelectorModal.ApplyButtonTitle;

      // Removing before adding means each click handler is attached once, even if SetButtons runs again.
      if (returnToCheckoutClicked == null)
      {
        // Caching the lambda keeps one delegate instance, which is what lets the -= below match
        // and remove the earlier subscription.
        returnToCheckoutClicked = (s, e) => promoSelectorModal.ApplyButtonItemClick();
      }
      ReturnToCheckoutButton.Click -= returnToCheckoutClicked;
      ReturnToCheckoutButton.Click += returnToCheckoutClicked;

      if (removeAllClicked == null)
      {
        removeAllClicked = (s, e) => promoSelectorModal.RemoveAllButtonItemClick();
      }
      RemoveAllButton.Click -= removeAllClicked;
      RemoveAllButton.Click += removeAllClicked;
    }

    protected virtual void SetRecyclerAdapter()
    {
      // A fresh adapter per view creation starts with no items; rows appear only after ReloadData.
      promoAdapter = new PromoCodeAdapter();
      RecyclerView.SetLayoutManager(new LinearLayoutManager(Context));
      RecyclerView.SetAdapter(promoAdapter);
    }

    protected virtual void SetTotals(string discountAmount, string amountDue)
    {
      TotalDiscountAmount.Text = discountAmount;
      TotalAmountDue.Text = amountDue;
    }

    /// <summary>
    /// Totals are set before the list is swapped. The adapter holds the caller's list object, and
    /// NotifyDataSetChanged redraws every row.
    /// </summary>
    public virtual void ReloadData(List<EligiblePromoCode> eligiblePromoCodes, string discountAmount, string amountDue)
    {
      // Also guards promoAdapter, which is assigned only once the view has been created.
      if (View != null)
      {
        SetTotals(discountAmount, amountDue);
        promoAdapter.items = eligiblePromoCodes;
        promoAdapter.NotifyDataSetChanged();
      }
    }
  }
}
