using System.Linq;

namespace CyleRa.CoursePlay.Watch
{
    // The status of the watch app that will be sent from the phone to the paired Apple Watch device.
    public enum WatchAppStatusType
    {
        /// <summary>
        /// Numbers are sent to the watch, so both sides must agree on them; do not renumber.
        /// </summary>
        WatchAppStatusTypeUnknown = 0,
        WatchAppStatusTypeNoCourseGPS = 1,
        WatchAppStatusTypeNoLocationServices = 2,
        WatchAppStatusTypeNoSubscriptionOrNotLoggedIn = 3,
        WatchAppStatusTypeNoRound = 4,
        WatchAppStatusTypeEndOfRound = 5,
        WatchAppStatusTypeInProgress = 6
    }

}
