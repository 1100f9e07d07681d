/*
 * Models three alternative prompts for a tee-time search panel, each giving a Message, a shorter
 * SubMessage embedded in it, and a button label in ActionTitle. Each subclass builds its text from
 * the one value passed to its constructor. The base stores the PerformSearch delegate for the
 * caller to run when the action is chosen.
 */
using System;

namespace Cylera.Mobile.TeetimesResult.ViewModels.ViewModels.TeetimeDetails
{
    public abstract class TeetimeSearchOptions
    {
        /// <summary>
        /// Stored exactly as passed, with no null check, so callers must test it before invoking.
        /// </summary>
        public Action PerformSearch { get; protected set; }

        public TeetimeSearchOptions(Action performSearch)
        {
            this.PerformSearch = performSearch;
        }

        public abstract string Message { get; }

        public abstract string SubMessage { get; }

        public abstract string ActionTitle { get; }
    }

    public class NearBySearchOptions : TeetimeSearchOptions
    {
        /// <summary>
        /// With a DayCount of 7, SubMessage is "7 days" and the sentence reads "…for the next 7
        /// days.", followed by a blank line and the contact advice.
        /// </summary>
        public override string Message => $"Sorry, this course has no tee times available for the next {SubMessage}.\n\nPlease contact the course directly for tee time availability.";

        public override string SubMessage => $"{DayCount} days";

        public override string ActionTitle => "Search Nearby";

        public int DayCount { get; protected set; }

        public NearBySearchOptions(Action performSearch, int dayCount) : base(performSearch)
        {
            this.DayCount = dayCount;
        }
    }

    public class NextAvailableSearchOptions : TeetimeSearchOptions
    {
        public override string Message => $"The next available tee time with your current filters is on {SubMessage}.";

        /// <summary>
        /// Abbreviated weekday, abbreviated month and day without a leading zero; no culture is
        /// passed, so names follow the current thread culture.
        /// </summary>
        public override string SubMessage => $"{Date:ddd, MMM d}";

        public override string ActionTitle => "View Tee Times";

        public DateTime Date { get; protected set; }

        public NextAvailableSearchOptions(Action performSearch, DateTime date) : base(performSearch)
        {
            this.Date = date;
        }
    }

    public class HiddenResultsSearchOptions : TeetimeSearchOptions
    {
        public override string Message => $"You currently have {SubMessage} hidden by your filter settings.";

        /// <summary>
        /// A TeetimeCount of 3 gives "3 tee times", so Message reads "You currently have 3 tee
        /// times hidden by your filter settings."
        /// </summary>
        public override string SubMessage => $"{TeetimeCount} tee times";

        public override string ActionTitle => "Modify Filters";

        public int TeetimeCount { get; protected set; }

        public HiddenResultsSearchOptions(Action performSearch, int teetimeCount) : base(performSearch)
        {
            this.TeetimeCount = teetimeCount;
        }
    }
}
