/*
 * Charity radio button holder for a user-chosen amount, which is pushed in through SetMoney and
 * read back by the inherited GetMoney.
 */
using System;
using Android.Widget;
using Cylera.Currency;
using Money = Cylera.Mobile.TeetimesResult.ViewModels.Money;

namespace CyleRa.Checkout.Droid.ViewHolders
{
    public class CharityRadioButtonOther : CharityRadioButtonBase
    {
        public CharityRadioButtonOther(int id, int index, Func<int, RadioButton> getView) : base(id, index, getView)
        { 
        }

        /// <summary>
        /// The constructor sets no amount, so GetMoney returns the property's default until this is
        /// called.
        /// </summary>
        public void SetMoney(Money money)
        {
            Money = money;
        }
    }
}
