/*
 * Serializable partner record where only Id, EmailAddress and FullName are data members; the two
 * rate flags are left out. Clear and Copy reset or overwrite all five properties in place.
 */
using System.Runtime.Serialization;

namespace CyleRa.Checkout.Service.Model
{
	[DataContract]
	public class GolfPartner
	{
		[DataMember]
		public string Id { get; set; }
		[DataMember]
		public string EmailAddress { get; set; }
		[DataMember]
		public string FullName { get; set; }
		public bool? UseMainRate { get; set; }
		public bool? UseGuestRate { get; set; }

		/// <summary>
		/// Emptiness depends on the email alone, so a partner with an Id or name but no email still
		/// counts as empty.
		/// </summary>
		public bool IsEmpty => string.IsNullOrEmpty(this.EmailAddress); 
		public bool IsNotEmpty => !this.IsEmpty;

		public void Clear()
		{
			this.Id = null;
			this.EmailAddress = null;
			this.FullName = null;
			this.UseMainRate = null;
			this.UseGuestRate = null;
		}

		/// <summary>
		/// A null argument throws NullReferenceException.
		/// </summary>
		public void Copy(GolfPartner golfPartner)
		{
			this.Id = golfPartner.Id;
			this.EmailAddress = golfPartner.EmailAddress;
			this.FullName = golfPartner.FullName;
			this.UseMainRate = golfPartner.UseMainRate;
			this.UseGuestRate = golfPartner.UseGuestRate;
		}
	}
}
