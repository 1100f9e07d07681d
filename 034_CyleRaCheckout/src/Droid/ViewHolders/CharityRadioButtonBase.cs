/*
 * Base for charity radio button holders: each keeps an id and index, resolves its RadioButton
 * through a callback keyed by the id, and reports an amount that subclasses either store or
 * compute.
 */
using System;
using Android.Widget;
using Cylera.Currency;
using Money = Cylera.Mobile.TeetimesResult.ViewModels.Money;

namespace CyleRa.Checkout.Droid.ViewHolders
{
    public abstract class CharityRadioButtonBase
    {
        public int Id { get; protected set; }
        public int Index { get; protected set; }
        protected Money Money { get; set; }

        protected Func<int, RadioButton> GetView { get; set; }
        /// <summary>
        /// Calls the callback with Id on every access, so the view is never cached here; null when
        /// no callback was given.
        /// </summary>
        public RadioButton View => GetView?.Invoke(Id);
        public CharityRadioButtonBase(int id, int index, Func<int, RadioButton> getView)
        {
            Id = id;
            GetView = getView;
            Index = index;
        }
        public virtual Money GetMoney() => Money;
    }
}
