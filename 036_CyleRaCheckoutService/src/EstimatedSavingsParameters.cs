using Cylera.Mobile.Services.Common.Resources;
using CyleRa.Checkout.VIP;

namespace CyleRa.Checkout.Service
{
	/// <summary>
	/// Inputs needed to acquire <see cref="CyleRa.Mobile.Services.Common.Resources.EstimatedSavingsResource"/>
	/// </summary>
	public class EstimatedSavingsParameters
	{
		/// <summary>
		/// The user who would be generating these savings
		/// </summary>
		public string UserEmail { get; set; }

		/// <summary>
		/// The price of the hero product being purchased which is driving these savings
		/// </summary>
		public decimal? ProductPrice { get; set; }

		/// <summary>
		/// The currency code of the <see cref="ProductPrice"/>
		/// </summary>
		public string CurrencyCode { get; set; }

		/// <summary>
		/// The <see cref="VipProductType"/> of the product being purchased
		/// </summary>
		public VipProductType ProductType { get; set; }

		/// <summary>
		/// The name of the <see cref="SavingsResource.ProductType"/> being purchased
		/// </summary>
		public string ProductName { get; set; }

		/// <summary>
		/// True if the order being purchased includes a <see cref="VipProductType.NewPurchase"/>
		/// </summary>
		public bool IsPurchasingVip { get; set; }
	}
}
