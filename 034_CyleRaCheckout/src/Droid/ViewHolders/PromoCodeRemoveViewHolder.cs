/*
 * Shows an applied promo code with a remove control. Tapping the control raises OnRemovePromoCode
 * with the current PromoCode value, and CanRemove shows or hides that control.
 */
using System;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using CyleRa.Checkout.Service.Views;
using Cylera.Mobile.Services.Common.EventArguments;

namespace CyleRa.Checkout.Droid.ViewHolders
{
    public class PromoCodeRemoveViewHolder : RecyclerView.ViewHolder, IPromoCodeRemoveView
    {
        readonly TextView PromoCodeView;
        readonly View RemovePromoView;

        public PromoCodeRemoveViewHolder(View view) : base(view)
        {
            PromoCodeView = view.FindViewById<TextView>(Resource.Id.promo_code);
            RemovePromoView = view.FindViewById(Resource.Id.remove_promo);

            // PromoCode is read at tap time, so the event carries whatever code was bound last.
            RemovePromoView.Click += (b, e) =>
            {
                OnRemovePromoCode?.Invoke(null, new StringEventArgs(PromoCode));
            };
        }

        public event EventHandler<StringEventArgs> OnRemovePromoCode;
        string _promoCode;

        public string PromoCode
        {
            get => _promoCode;
            set
            {
                _promoCode = value;
                PromoCodeView.Text = _promoCode;
            }
        }

        public virtual bool CanRemove
        {
            set
            {
                if (RemovePromoView != null)
                {
                    // Invisible rather than Gone keeps the control's space, so the code text does
                    // not shift when removal is turned off.
                    RemovePromoView.Visibility = value ? ViewStates.Visible : ViewStates.Invisible;
                }
            }
        }
    }
}
