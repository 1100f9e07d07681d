/*
 * Empty attribute with no members; only its presence on a type carries meaning.
 */
using System;

namespace CyleRa.Checkout.Service.Refit
{
	public class PreserveAttribute : Attribute
	{
	}
}
