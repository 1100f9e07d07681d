/*
 * Charity radio button holder whose amount is not stored but looked up on demand by passing its id
 * to a supplied function.
 */
using System;
using Android.Widget;
using Cylera.Currency;
using Money = Cylera.Mobile.TeetimesResult.ViewModels.Money;

namespace CyleRa.Checkout.Droid.ViewHolders
{
    public class CharityRadioButton : CharityRadioButtonBase
    {
        protected Func<int, Money> GetMoneyFunc { get; set; }
        public CharityRadioButton(int id, int index, Func<int, RadioButton> getView, Func<int, Money> getMoneyFunc) : base(id, index, getView)
        {
            GetMoneyFunc = getMoneyFunc;
        }
        /// <summary>
        /// Overrides the stored Money from the base, so SetMoney-style storage has no effect here;
        /// yields null when no lookup function was given.
        /// </summary>
        public override Money GetMoney() => GetMoneyFunc?.Invoke(Id);
    }
}
