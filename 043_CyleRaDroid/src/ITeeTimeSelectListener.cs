/*
 * Receives a chosen tee time for a facility with the player-count filter, in either of two
 * tee-time shapes.
 */
using Cylera.Mobile.TeetimesResult.Models;
using CyleRa.Mobile.Models.DataContracts;
using Cylera.Mobile.TeetimesResult.Models.Api;

namespace CyleRa.Droid
{
    public interface ITeeTimeSelectListener
    {
        void OnTeeTimeSelect(FacilityDetail facility, ItemTeetimeResult teeTime, int filterPlayerCount);

        void OnTeeTimeSelect(FacilityDetail facility, RollTeeTime teeTime, int filterPlayerCount);
    }
}
