/*
 * Text fields for one alternate offer row, plus a replaceable delegate that negates a formatted
 * price by prefixing a minus: "5.00" becomes "-5.00".
 */
using System;
using CyleRa.Checkout.Service.Common;
using CyleRa.Checkout.VIP;
using CyleRa.Checkout.Service;
using CyleRa.Checkout.Model.Invoice;

namespace CyleRa.Checkout.Service.Views
{
	public class AlternateOfferAction
	{
		public string Title { get; set; }
		public string Price{ get; set; }
		public string PriceSubTitle { get; set; }
		public string Action{ get; set; }

	}

	public class LabelPriceUtil
	{
		public LabelPriceUtil () {}
		public static Func<string, string> GetNegativePrice = (string price) =>  { return "-" + price; } ;

	}
}
