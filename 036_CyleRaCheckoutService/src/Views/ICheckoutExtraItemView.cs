/*
 * Extra checkout item with body and policy text. It raises a string event on policy press and a
 * bool event on election change.
 */
using System;
using Cylera.Mobile.Services.Common.EventArguments;

namespace CyleRa.Checkout.Service.Views
{
	public interface ICheckoutExtraItemView
	{
		string BodyText { set; }
		string PolicyText { set; }

		event EventHandler<StringEventArgs> OnPolicyPress;
		event EventHandler<BoolEventArgs> OnElectionChange;
	}
}
