/*
 * Write-only tee time header: facility summary, date and time, rate name, restricted rate message
 * and rate tags.
 */
using System;
using System.Collections.Generic;
using CyleRa.Checkout.Service.Model;
using CyleRa.Mobile.Models.DataContracts;

namespace CyleRa.Checkout.Service.Views
{
    public interface IFacilityTeeTimeScreen
    {
		FacilitySummary FacilitySummary { set; }

		DateTime TeeTimeDateTime { set; }
        string TeeTimeRateName { set; }
        string RestrictedRateMessage { set; }
		IList<RateTag> TeeTimeRateTags { set; }
	}
}
