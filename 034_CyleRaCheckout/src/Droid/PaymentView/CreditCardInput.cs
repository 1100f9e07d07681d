/*
 * Android card-number input view that delegates its check for an American Express prefix to an
 * assignable utility object.
 */
using Android.Content;
using Android.Util;
using CyleRa.Checkout.Service.Util;
using CyleRa.Droid.XamarinViews;

namespace CyleRa.Checkout.Droid.PaymentView
{
    public class CreditCardInput : BaseCreditCardNumberInput
    {
        public CreditCardInput(Context context) : base(context)
        {
        }

        public CreditCardInput(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public CreditCardInput(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
        }

        /// <summary>
        /// Stays null until a caller assigns it.
        /// </summary>
        public CreditCardNumberUtil CreditCardNumberUtil { get; set; }

        /// <summary>
        /// While the utility is null, this returns false for every number; otherwise it returns the
        /// utility's answer.
        /// </summary>
        public override bool IsStartingAmexNumber(string number)
            => CreditCardNumberUtil?.IsStartingAmexNumber(number) ?? false;
    }
}
