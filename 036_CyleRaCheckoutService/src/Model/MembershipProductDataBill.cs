/*
 * Holds the amounts and text for one membership product line, set by the constructor. Only
 * subclasses can change the amounts and main text, and only code in the same assembly can change
 * the sub-description. ToString renders every field on one line, and the debugger view reuses it.
 */
using System.Diagnostics;

namespace CyleRa.Checkout.Service.Model
{
	[DebuggerDisplay("{DebuggerDisplay,nq}")]
	public class MembershipProductDataBill
	{
		public decimal ProductOriginalSubTotal { get; protected set; }
		public decimal ProductSubTotal { get; protected set; }
		public decimal ProductTaxes { get; protected set; }
		public string ShortDescriptionText { get; protected set; }
		public string ShortSubDescriptionText { get; internal set; }

		public MembershipProductDataBill(decimal productSubTotal, decimal productTaxes,
										 string shortDescriptionText, string shortSubDescriptionText, decimal? original = null)
		{
			// Without an explicit original, the original equals the sub-total: (20m, 2m, ...)
			// gives 20 for both, while passing original 25m keeps 25 beside a sub-total of 20.
			this.ProductOriginalSubTotal = original.HasValue ? original.Value : productSubTotal;
			this.ProductSubTotal = productSubTotal;
			this.ProductTaxes = productTaxes;
			this.ShortDescriptionText = shortDescriptionText;
			this.ShortSubDescriptionText = shortSubDescriptionText;
		}

		/// <summary>
		/// {0,-5} left-aligns each amount in at least five characters, padding with spaces.
		/// </summary>
		public override string ToString()
			=> string.Format("MembershipProductDataBill -> SubTotal: {0,-5} | Taxes: {1,-5} | Original: {2,-5} | Text: {3} | SubText: {4}", ProductSubTotal, ProductTaxes, ProductOriginalSubTotal, ShortDescriptionText, ShortSubDescriptionText);

		private string DebuggerDisplay => this.ToString();
	}
}
