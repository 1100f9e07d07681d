/*
 * Display model for one facility search result. MapFromBusinessObject copies the API record's
 * fields and then derives the time and price range strings from the copied values, so those
 * strings depend on the copy happening first. It returns itself so a caller can set OpenEvent in
 * the same expression. Distance and OpenEvent are filled in by the caller, not by the mapping.
 */
using CyleRa.Business.Services.CourseAppsAPI.ApiModels;
using Cylera.Mobile.TeetimesResult.ViewModels.Utils;
using Cylera.Mobile.TeetimesResult.ViewModels;
using System;
using System.Windows.Input;

namespace CyleRa.Business.FacilitySearch
{
    public class FacilitySearchInfoViewModel
    {
        public int ID { get; set; }
        public string Name { get; set; }
        public float? Latitude { get; set; }
        public float? Longitude { get; set; }
        public string ThumbnailImagePath { get; set; }
        public string FullSizeImagePath { get; set; }
        public decimal TimeZoneOffset { get; set; }
        public decimal? PriceMin { get; set; }
        public decimal? PriceMax { get; set; }
        public string CurrencyCode { get; set; }
        public TimeSpan? TimeMin { get; set; }
        public TimeSpan? TimeMax { get; set; }
        public bool HasTeeTimes { get; set; }

        public ICommand OpenEvent { get; set; }

        public double Distance { get; set; }
        public string PriceRangeText { get; set; }
        public string TimeRangeText { get; set; }

        public FacilitySearchInfoViewModel MapFromBusinessObject(FacilitySearchCourseApp facilitySearch)
        {
            ID = facilitySearch.ID;
            Name = facilitySearch.Name;
            Latitude = facilitySearch.Latitude;
            Longitude = facilitySearch.Longitude;
            ThumbnailImagePath = facilitySearch.ThumbnailImagePath;
            FullSizeImagePath = facilitySearch.FullSizeImagePath;
            TimeZoneOffset = facilitySearch.TimeZoneOffset;
            PriceMin = facilitySearch.PriceMin;
            PriceMax = facilitySearch.PriceMax;
            CurrencyCode = facilitySearch.CurrencyCode;
            TimeMin = facilitySearch.TimeMin;
            TimeMax = facilitySearch.TimeMax;
            HasTeeTimes = facilitySearch.HasTeeTimes;

            TimeRangeText = GetTimeRangeText();
            PriceRangeText = GetPriceRangeText();

            return this;
        }

        private string GetTimeRangeText()
        {
            var timeRangeText = "-";
            // Both bounds are needed, otherwise the text is "-". Adding to today's date only
            // serves the h:mmtt format: 07:30 and 16:00 give "7:30AM - 4:00PM" under an English
            // culture.
            if (TimeMin != null && TimeMax != null)
            {
                var time_min_value = DateTime.Today.Add((TimeSpan)TimeMin);
                var time_max_value = DateTime.Today.Add((TimeSpan)TimeMax);
                var time_min_text = string.Format("{0:h:mmtt}", time_min_value);
                var time_max_text = string.Format("{0:h:mmtt}", time_max_value);
                timeRangeText = time_min_text + " - " + time_max_text;
                // Bounds that format to the same text collapse to one value, such as "7:30AM".
                if (time_min_text == time_max_text)
                {
                    timeRangeText = time_min_text;
                }
            }
            return timeRangeText;
        }

        private string GetPriceRangeText()
        {
            var priceRangeText = "-";
            // Both prices are needed, else "-". Each price is wrapped with the shared CurrencyCode
            // and formatted by Money.ToSuperscriptString.
            if (PriceMin != null && PriceMax != null)
            {
                var price_min_value = new Money((decimal)PriceMin, CurrencyCode);
                var price_max_value = new Money((decimal)PriceMax, CurrencyCode);
                priceRangeText = price_min_value.ToSuperscriptString(true) + " - " + price_max_value.ToSuperscriptString(true);
                // When the two Money values compare equal with ==, only one formatted price is
                // shown, falling back to an empty string if formatting gives null.
                if (price_min_value == price_max_value)
                {
                    priceRangeText = price_min_value.ToSuperscriptString(true) ?? "";
                }
            }
            return priceRangeText;
        }
    }
}
