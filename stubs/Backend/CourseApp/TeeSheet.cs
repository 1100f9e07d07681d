// The course app stand-in's tee sheets: the tee times of a facility's day computed from its tee
// sheet in Data/course.json (first and last time, interval, rates by day part, holes, players)
// less the players already booked, and the reservations kept as they are made.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.Json.Nodes;

namespace Backend
{
    public static partial class CourseApp
    {
        /// <summary>A tee time of a day for some holes at its day part's rate.</summary>
        public sealed class Slot
        {
            public int FacilityId;
            public DateTime Time;
            public int Holes;
            public string RateName;
            public decimal Price;
            public string[] Tags;
            public int Available;

            /// <summary>The rate id names the facility, day, minute and holes, so a quote finds its slot again.</summary>
            public long RateId => (((long) FacilityId * 100000 + (Time.Date - Epoch).Days) * 10000 + (int) Time.TimeOfDay.TotalMinutes) * 100 + Holes;

            /// <summary>The players a booking may have: one up to those still free (PlayerRule flags).</summary>
            public int PlayerRule => (1 << Math.Min (Available, 4)) - 1;
        }

        /// <summary>A reservation as it was booked, kept for the server's life.</summary>
        public sealed class Reservation
        {
            public long Id;
            public string Email;
            public int FacilityId;
            public DateTime Time;
            public int Holes;
            public int Players;
            public long RateId;
            public string RateName;
            public decimal PerPlayer;
            public decimal Discount;
            public decimal Fee;
            public string PromoCode;
            public string Payment;
            public bool Cancelled;
            public DateTime Booked;
            public string Notes;

            public decimal Total => PerPlayer * Players - Discount + Fee;
        }

        static readonly DateTime Epoch = new DateTime (2020, 1, 1);
        static readonly List<Reservation> reservations = new List<Reservation> ();
        static long nextReservationId = 880001;

        static TimeSpan Clock (string text) => TimeSpan.ParseExact (text, "hh\\:mm", CultureInfo.InvariantCulture);

        /// <summary>Players booked at a facility's tee time (cancelled reservations free their places).</summary>
        public static int Booked (int facilityId, DateTime time)
        {
            lock (gate)
                return reservations.Where (r => !r.Cancelled && r.FacilityId == facilityId && r.Time == time).Sum (r => r.Players);
        }

        /// <summary>The tee times of a facility's day with at least one free place, for the hole counts asked (null: all).</summary>
        public static IEnumerable<Slot> Slots (JsonNode facility, DateTime day, int? holes = null)
        {
            var sheet = facility ["teeSheet"];
            var id = (int) facility ["id"];
            var last = Clock ((string) sheet ["last"]);
            var players = (int) sheet ["players"];
            for (var t = Clock ((string) sheet ["first"]); t <= last; t += TimeSpan.FromMinutes ((int) sheet ["interval"])) {
                var rate = sheet ["rates"].AsArray ().FirstOrDefault (r => Clock ((string) r ["from"]) <= t && t <= Clock ((string) r ["to"]));
                if (rate == null)
                    continue;
                var time = day.Date + t;
                var free = players - Booked (id, time);
                if (free <= 0)
                    continue;
                foreach (var count in sheet ["holes"].AsArray ().Select (h => (int) h)) {
                    var price = (decimal) rate [count == 9 ? "price9" : "price18"];
                    if ((holes == null || holes == count) && price > 0)
                        yield return new Slot {
                            FacilityId = id, Time = time, Holes = count, RateName = (string) rate ["name"], Price = price,
                            Tags = rate ["tags"].AsArray ().Select (x => (string) x).ToArray (), Available = free
                        };
                }
            }
        }

        /// <summary>The slot a rate id names, if it is on the sheet and still has a free place.</summary>
        public static Slot SlotOf (long rateId)
        {
            var holes = (int) (rateId % 100);
            var minute = (int) (rateId / 100 % 10000);
            var day = Epoch.AddDays (rateId / 1000000 % 100000);
            var facility = FacilityOf (rateId / 100000000000);
            return facility == null ? null : Slots (facility, day, holes).FirstOrDefault (s => (int) s.Time.TimeOfDay.TotalMinutes == minute);
        }

        /// <summary>The time of day a filter names: "13:30", "1:30 PM" or an hour.</summary>
        static TimeSpan? TimeFilter (string text)
        {
            if (string.IsNullOrWhiteSpace (text))
                return null;
            if (int.TryParse (text, out var hour))
                return TimeSpan.FromHours (hour);
            if (DateTime.TryParse (text, CultureInfo.InvariantCulture, DateTimeStyles.None, out var time))
                return time.TimeOfDay;
            return null;
        }

        /// <summary>The slots between two dates that meet the search's time, players, holes and price filters.</summary>
        public static List<Slot> Search (JsonNode facility, DateTime from, DateTime to, string timeMin, string timeMax, int? players, int? holes, decimal? priceMin, decimal? priceMax)
        {
            var min = TimeFilter (timeMin);
            var max = TimeFilter (timeMax);
            var found = new List<Slot> ();
            for (var day = from.Date; day <= to.Date; day = day.AddDays (1))
                found.AddRange (Slots (facility, day, holes).Where (s =>
                    (min == null || s.Time.TimeOfDay >= min) && (max == null || max == TimeSpan.Zero || s.Time.TimeOfDay <= max)
                    && (players == null || players <= 0 || s.Available >= players)
                    && (priceMin == null || s.Price >= priceMin) && (priceMax == null || priceMax <= 0 || s.Price <= priceMax)
                    && s.Time >= from));
            return found;
        }
    }
}
