/*
 * Display row for one balance transaction, holding preformatted text fields, an expiring flag and
 * an icon kind.
 */
using System;

namespace CyleRa.Checkout.Service.Manager.Payment.AccountBalance.model
{
    public class AccountBalanceTransactionItem
    {
        /// <summary>
        /// Internal, so only this assembly sets what a row click does. OnClick does nothing while
        /// this is null.
        /// </summary>
        internal Action clickAction;

        public string Description { get; set; }

        public string CreatedDate { get; set; }
        
        public string ExpirationDate { get; set; }

        public string TransactionAmount { get; set; }

        public string ReferenceID { get; set; }
        
        public bool IsExpiringInXDays { get; set; }

        public TransactionIconEnum TransactionIcon { get; set; }

        public virtual void OnClick()
        {
            clickAction?.Invoke();
        }
    }
}
