/*
 * Keeps a credit card number field and the brand icon beside it in step, and maps each brand to an
 * Android drawable. CreditCardNumberInput hands the CreditCardNumberUtil to the input, and for a
 * new card it re-estimates the brand on every number change to swap the icon.
 * CreditCardImageHandlerAndroid fills the generic image handler with drawable ids.
 */
using Android.Content;
using Android.Widget;
using CyleRa.Checkout.Model;
using CyleRa.Checkout.Model.PayOption;
using CyleRa.Droid.XamarinViews;
using CyleRa.Checkout.Service.Model;
using CyleRa.Checkout.Service.Util;

namespace CyleRa.Checkout.Droid.PaymentView
{ 
    public class CreditCardNumberInput
    {
        protected readonly ImageView _creditCardImage;

        protected readonly CreditCardInput _numberInput;
        protected readonly CreditCardNumberUtil _creditCardNumberUtil;
        protected readonly CreditCardImageHandlerAndroid _imageHandler;

        /// <summary>
        /// With an existing card, no change handler is attached, so the icon stays fixed to that
        /// card's stored type; a new card starts with the type derived from a null type.
        /// </summary>
        public CreditCardNumberInput(CreditCardInput numberInput, ImageView creditCardImage, 
                CreditCardNumberUtil creditCardNumberUtil, CreditCardPaymentOption editingCreditCard)
        {
            numberInput.CreditCardNumberUtil = creditCardNumberUtil;
            _numberInput = numberInput;
            _imageHandler = new CreditCardImageHandlerAndroid();
            _creditCardImage = creditCardImage;
            _creditCardNumberUtil = creditCardNumberUtil;
            if (editingCreditCard == null) 
            {
                _numberInput.OnNumberChangeEvent += OnCreditCardNumberChange;
            }
            CreditCardType cardType = CreditCardUtil.GetCreditCardType(editingCreditCard?.Type);
            UpdateImage(cardType);
        }

        protected void UpdateImage(CreditCardType cardType)
        {
            int imageId = _imageHandler.GetImage(cardType);
            _creditCardImage.SetImageResource(imageId);
        }

        protected virtual void OnCreditCardNumberChange(object sender, CreditCardNumberInputChangeEventArgs args)
        {
            string number = args.Number;    
            // The brand is estimated again from the partial number on every change, and the error
            // is cleared so a stale message goes away as the user types.
            CreditCardType cardType = _creditCardNumberUtil.EstimateCardType(number);
            UpdateImage(cardType);
            _numberInput.Error = null;
        }
    }

    public class CreditCardImageHandlerAndroid : CreditCardImageHandler<int>
    {
        public CreditCardImageHandlerAndroid() : base()
        {
            this.Visa = Resource.Drawable.icon_visa;
            this.Discover = Resource.Drawable.icon_discover;
            this.Amex = Resource.Drawable.icon_amex;
            this.MasterCard = Resource.Drawable.icon_mastercard;
            // Used as the icon when the type matches none of the four brands.
            this.Fallback = Resource.Drawable.icon_credit_card_outline;
        }
    }
}
