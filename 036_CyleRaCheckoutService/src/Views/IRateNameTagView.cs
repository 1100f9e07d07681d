/*
 * Rate name, restricted rate message and tags, with a HasRateTags query.
 */
using System.Collections.Generic;
using CyleRa.Mobile.Models.DataContracts;

namespace CyleRa.Checkout.Service.Views
{
	public interface IRateNameTagView
	{
		string RateName { set; }
        string RestrictedRateMessage { set; }
        IList<RateTag> RateTags { set; }


        bool HasRateTags();
    }
}
