/*
 * Confirmation number and label, with a button action taking a string.
 */
using System;

namespace CyleRa.Checkout.Service.Views
{
	public interface IReservationConfirmationView
	{
		string ConfirmationNumber { set; }
		Action<string> ButtonAction { set; }
		string LabelText { set; }
	}
}
