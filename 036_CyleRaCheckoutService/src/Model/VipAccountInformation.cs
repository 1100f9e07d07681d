/*
 * Serializable record of an account's email and subscription. IsVip needs an exact, case-sensitive
 * email match and an active subscription, and returns false when there is no subscription.
 */
using System.Runtime.Serialization;
using CyleRa.Checkout.Model.OrderProduct;

namespace CyleRa.Checkout.Service.Model
{
	[DataContract]
	public class VipAccountInformation
	{
		[DataMember]
		public string EmailAddress { get; set; }

		[DataMember]
		public ProductSubscription ActiveSubscription { get; set; }

		public virtual bool IsVip(string emailAddress)
		{
			return emailAddress == EmailAddress && ActiveSubscription?.IsActive() == true;
		}
	}
}
