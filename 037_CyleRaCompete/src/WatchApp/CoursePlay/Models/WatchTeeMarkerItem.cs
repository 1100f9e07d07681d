/*
 * Adds a gender to a setup tee-marker item and uses it to choose which rating set, female or male,
 * supplies the slope and rating text shown for the tee.
 */
using CyleRa.Compete.CoursePlay.Models;
using CyleRa.Compete.Services.CoursePlay.Util;
using CyleRa.Mobile.Models.Enumerations;

namespace CyleRa.Compete.WatchApp.CoursePlay.Models
{
    public class WatchTeeMarkerItem : SetupTeeMarkerItem
    {
        public Gender Gender { get; set; }

        public string SlopeText
        {
            get
            {
                // Any gender other than Female reads the male rating, and a missing Data or rating
                // prints 0, e.g. "Slope: 0".
                return Gender == Gender.Female ?
                    $"Slope: {Data?.GetRatingFemale()?.Slope ?? 0}" :
                    $"Slope: {Data?.GetRatingMale()?.Slope ?? 0}";
            }
        }

        public string RatingText
        {
            get
            {
                return Gender == Gender.Female ?
                    $"Rating: {Data?.GetRatingFemale()?.Rating ?? 0}" :
                    $"Rating: {Data?.GetRatingMale()?.Rating ?? 0}";
            }
        }
    }
}
