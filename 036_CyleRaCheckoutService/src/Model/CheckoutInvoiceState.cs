/*
 * Captures the inputs of a checkout invoice request, such as player count, promo codes, VIP
 * purchase, customer and guest flags, email and rounds to hold, along with the invoices produced
 * for them. It compares by value over those inputs. The constructor turns a null promo list into
 * an empty one and trims the email, so states built from equivalent input compare equal. The
 * invoices are set after construction and count toward equality only by whether they are set.
 */
using CyleRa.Checkout.Model.Invoice;
using System.Collections.Generic;
using System.Linq;

namespace CyleRa.Checkout.Service.Model
{
    public class CheckoutInvoiceState
    {
        public readonly int PlayerCount;
        public readonly List<string> AppliedPromos;
        public readonly bool IsPurchaseVip;
        public readonly bool IsCustomer;
        public readonly bool IsGuest;
        public readonly string CustomerEmailAddress;
        public readonly int? RoundsToHold;
        public TeeTimeInvoice Invoice { get; set; }
        public CourseAppOrderInvoice OrderInv { get; set; }

        public CheckoutInvoiceState(int playerCount, List<string> appliedPromos, bool isPurchaseVip, bool isCustomer, bool isGuest, string customerEmailAddress, int? roundsToHold)
        {
            this.PlayerCount = playerCount;
            // A null list becomes empty so Equals can call SequenceEqual without a null check; the
            // caller's list reference is stored as is.
            this.AppliedPromos = appliedPromos != null ? appliedPromos : new List<string>();
            this.IsPurchaseVip = isPurchaseVip;
            this.IsCustomer = isCustomer;
            this.IsGuest = isGuest;
            // Trims and maps null to empty, so " a@b " equals "a@b", and a null email equals an
            // empty one.
            this.CustomerEmailAddress = customerEmailAddress?.Trim() ?? string.Empty;
            this.RoundsToHold = roundsToHold;
        }

        /// <summary>
        /// SequenceEqual makes promo order matter: the lists [A, B] and [B, A] give unequal states.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (this == obj)
                return true;
            if (obj == null || !(obj is CheckoutInvoiceState))
                return false;

            var target = obj as CheckoutInvoiceState;
            // The invoices are compared only by presence, so two states with the same inputs but
            // different invoice contents are equal.
            return this.PlayerCount == target.PlayerCount
                && this.AppliedPromos.SequenceEqual(target.AppliedPromos)
                && this.IsPurchaseVip == target.IsPurchaseVip
                && this.IsCustomer == target.IsCustomer
                && this.IsGuest == target.IsGuest
                && this.CustomerEmailAddress == target.CustomerEmailAddress
                && this.RoundsToHold == target.RoundsToHold
                && (this.Invoice != null) == (target.Invoice != null)
                && (this.OrderInv != null) == (target.OrderInv != null);
        }

        /// <summary>
        /// Folds each input field in with the multiplier 31, and int overflow wraps in the default
        /// unchecked context. Invoices are left out, which keeps equal states at equal hashes. A
        /// null RoundsToHold and 0 both add 0, a collision that Equals still tells apart.
        /// </summary>
        public override int GetHashCode()
        {
            var hashCode = this.PlayerCount;
            hashCode = hashCode * 31 + (AppliedPromos != null ? AppliedPromos.Aggregate(0, (h, p) => h * 31 + (p != null ? p.GetHashCode() : 0)) : 0);
            hashCode = hashCode * 31 + (IsPurchaseVip ? 1 : 0);
            hashCode = hashCode * 31 + (IsCustomer ? 1 : 0);
            hashCode = hashCode * 31 + (IsGuest ? 1 : 0);
            hashCode = hashCode * 31 + (CustomerEmailAddress != null ? CustomerEmailAddress.GetHashCode() : 0);
            hashCode = hashCode * 31 + (RoundsToHold.HasValue ? RoundsToHold.Value : 0);
            return hashCode;
        }
    }
}
