/*
 * Holds the VIP membership offer state for a checkout. This covers which currencies and countries
 * qualify, the current product from the selector, the side cart exchange and the product invoices
 * keyed by product price id. GetVipSubTotalTaxes resolves the price id through ProductInformation
 * for the selector's current product, then reads that invoice's subtotal and tax.
 */
using CyleRa.Checkout.Model.Invoice;
using CyleRa.Checkout.Model.OrderProduct;
using CyleRa.Checkout.VIP;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;

namespace CyleRa.Checkout.Service.Model
{
	public class VipProductCheckoutData
	{
		protected readonly VipProductSelector vipProductSelector;
		/// <summary>
		/// Both defaults are already uppercase, matching what the setters store.
		/// </summary>
		private ISet<string> _vipAcceptedCourseCurrencyUpper = new HashSet<string> {"USD"};
		private ISet<string> _vipCountryCodeAvailabilityUpper = new HashSet<string> {"US", "CA"};
		
		public readonly IDictionary<int, ProductInvoice> Invoices = new ConcurrentDictionary<int, ProductInvoice>();

		public VipProductCheckoutData(VipProductSelector vipProductSelector)
		{
			this.vipProductSelector = vipProductSelector;
		}

		private static ISet<string> ToSetUpper(IEnumerable<string> data)
		{
			// Blank entries are dropped and the rest uppercased; null input gives an empty set, so
			// no code will then match.
			var upper = data?.Where(s => !string.IsNullOrWhiteSpace(s))?.Select(s => s.ToUpper());
			return upper == null ? new HashSet<string>() : new HashSet<string>(upper);
		}

		public ISet<string> VipAcceptedCourseCurrency
		{
			private get => _vipAcceptedCourseCurrencyUpper;
			// Write-only from outside; the stored set is always the normalized copy.
			set => _vipAcceptedCourseCurrencyUpper = ToSetUpper(value);
		}

		public bool IsCurrencyCodeConforming(string currencyCode) =>
			VipAcceptedCourseCurrency?.Contains(currencyCode?.ToUpper()) == true;

		public ISet<string> VipCountryCodeAvailability
		{
			private get => _vipCountryCodeAvailabilityUpper;
			set => _vipCountryCodeAvailabilityUpper = ToSetUpper(value);
		}

		public bool IsCountryCodeEligible(string countryCode) => VipCountryCodeAvailability?.Contains(countryCode?.ToUpper()) == true;

		public bool IsEligibleUser { get; set; }

		public VipProductSelector VipProductSelector => vipProductSelector;

		public bool IsVipProductAvailable => vipProductSelector?.CurrentProductType != VipProductType.None;

		public VipProduct Product => vipProductSelector?.CurrentProduct;

		public VipProductType ProductType => vipProductSelector.CurrentProductType;

		public decimal? ProductPrice => vipProductSelector.CurrentProductPrice;

		public int? TargetProductId => vipProductSelector?.CurrentProduct?.ProductId;

		public int? TargetProductPriceId => vipProductSelector?.CurrentProduct?.ProductPriceId;

		public string PromoCodes { get; set; }
		/// <summary>
		/// Set once the membership was bought from the pop-up; the side cart reads and clears it.
		/// </summary>
		public bool InterstitialSelected { get; set; }
		/// <summary>
		/// The side cart page offered in checkout, posted by its web view.
		/// </summary>
		public SideCartWebRequest SideCartWebRequest { get; set; }
		/// <summary>
		/// The membership offered with this checkout, with the promo codes it may not be combined
		/// with.
		/// </summary>
		public CustomerProductOffer CustomerProductOffer { get; set; }
		/// <summary>
		/// Raised with the side cart's membership choice, or with null when the page failed.
		/// </summary>
		public Action<bool?> IsPurchasingSideCart { get; set; }
		public bool DidPurchasingSideCartFailToLoad { get; set; }
		public ProductInformation ProductInformation { get; set; }
		/// <summary>
		/// Missing product or price ids are passed as 0.
		/// </summary>
		public ProductInformationPrice VipProductInformationPrice => ProductInformation?.GetProductPrice(
			targetProductId: TargetProductId.GetValueOrDefault(),
			targetProductPriceId: TargetProductPriceId.GetValueOrDefault());

		/// <summary>
		/// 0 when no matching price is found, which GetVipSubTotalTaxes treats as no VIP invoice.
		/// </summary>
		public int VipInvoiceProductPriceId => VipProductInformationPrice?.ProductPriceId ?? 0;

		public Tuple<decimal, decimal> GetVipSubTotalTaxes()
		{
			var productPriceId = VipInvoiceProductPriceId;
			// Returns (0, 0) when there is no price id or no invoice stored for it; Item1 is the
			// subtotal and Item2 the additional tax.
			if (productPriceId != 0)
			{
				if (Invoices.TryGetValue(productPriceId, out var invoice))
				{
					return new Tuple<decimal, decimal>(invoice.Subtotal, invoice.AdditionalTax);
				}
			}

			return new Tuple<decimal, decimal>(0, 0);
		}
	}
}
