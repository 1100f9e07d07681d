using System.Runtime.Serialization;


namespace CyleRa.Checkout.Model.Reservation
{
	/// <summary>
	/// Byte-backed with Cancelled = 0, so an unset default status reads as Cancelled.
	/// </summary>
	public enum ReservationStatus : byte
	{
		[EnumMember]
		Cancelled = 0,

		[EnumMember]
		Reserved = 1,

		// Booked through the course's own system: the app shows it without an invoice.
		[EnumMember]
		Internal = 2,
		// Names the checkout code uses for the members above.
		Confirmed = Reserved,
		Success = Reserved,
		Voided = Cancelled
	}
}
