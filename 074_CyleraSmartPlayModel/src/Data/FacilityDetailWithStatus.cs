using System;
using Cylera.Smart.Play.Model.DataContracts.Relatives;

namespace Cylera.Smart.Play.Model.Data
{
    /// <summary>
    /// How a facility's menu becomes available: by being near it, or by its weekly schedule.
    /// </summary>
    public enum FacilityAvailabilityType
    {
        Geolocation,
        Schedule
    }

    /// <summary>
    /// One day of a facility's menu schedule, in the facility's local time.
    /// </summary>
    public class FacilityAvailableScheduleDay
    {
        public TimeSpan ScheduledFrom { get; set; }
        public TimeSpan ScheduledTo { get; set; }
        public bool IsAvailableToday { get; set; }
    }

    /// <summary>
    /// A configured facility with its menu availability and course settings.
    /// </summary>
    public class FacilityDetailWithStatus
    {
        public FacilityVendorDetail FacilityDetail { get; set; }
        public bool IsCurrentlyAvailable { get; set; }
        public FacilityAvailabilityType AvailabilityType { get; set; }
        public bool EnableSmartPlayMenu { get; set; }
        public bool EnablePayCheckIn { get; set; }
        public FacilityAvailableScheduleDay AvailableScheduleSunday { get; set; }
        public FacilityAvailableScheduleDay AvailableScheduleMonday { get; set; }
        public FacilityAvailableScheduleDay AvailableScheduleTuesday { get; set; }
        public FacilityAvailableScheduleDay AvailableScheduleWednesday { get; set; }
        public FacilityAvailableScheduleDay AvailableScheduleThursday { get; set; }
        public FacilityAvailableScheduleDay AvailableScheduleFriday { get; set; }
        public FacilityAvailableScheduleDay AvailableScheduleSaturday { get; set; }
    }
}
