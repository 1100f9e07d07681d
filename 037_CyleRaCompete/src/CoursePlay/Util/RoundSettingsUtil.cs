using CyleRa.Compete.Library;
using CyleRa.Compete.Services.CoursePlay.Interfaces;
using CyleRa.Compete.Services.CoursePlay.Models;
using CyleRa.Compete.Util;

namespace CyleRa.Compete.CoursePlay.Util
{
    /// <summary>
    /// Utility class extensions for converting distances.
    /// </summary>
    public static class RoundSettingsUtil
    {
        /// <summary>
        /// Converts the supplied distance in meters based on what units 
        /// have been chosen for distance measurements.
        /// </summary>
        /// <param name="settingsService">Interface for round settings.</param>
        /// <param name="distanceMeters">Distance in meters.</param>
        /// <returns>Converted distance value.</returns>
        public static double? GetDistanceValue(this IRoundSettingsService settingsService, double? distanceMeters)
        {
            // A null service or null settings leave the value in meters. Only Imperial converts;
            // every other unit passes through unchanged.
            if (settingsService?.RoundSettings != null)
            {
                var unit = settingsService.RoundSettings.Unit;

                if (unit == UnitOfMeasure.Imperial)
                {
                    // A missing distance stays null rather than being converted.
                    if (!distanceMeters.HasValue)
                    {
                        return null;
                    }

                    return Units.MetersToYards(distanceMeters.Value);
                }
            }

            return distanceMeters;
        }

        /// <summary>
        /// Returns the selected measurement unit. Defaults to meters.
        /// </summary>
        /// <param name="settingsService">Interface for round settings.</param>
        /// <returns><see cref="UnitOfMeasure"/> measurement system.</returns>
        public static UnitOfMeasure? GetDistanceUnit(this IRoundSettingsService settingsService)
            => settingsService?.RoundSettings?.Unit ?? UnitOfMeasure.Metric;

        /// <summary>
        /// Gets the text description for the selected measurement unit. Defaults to meters.
        /// </summary>
        /// <param name="settingsService">Interface for round settings.</param>
        /// <returns>Measurement unit text.</returns>
        public static string GetDistanceUnitText(this IRoundSettingsService settingsService)
        {
            // This uses the same checks as GetDistanceValue, so the label says yards exactly when
            // that method converts to yards, and meters otherwise.
            if (settingsService?.RoundSettings != null)
            {
                var unit = settingsService.RoundSettings.Unit;

                if (unit == UnitOfMeasure.Imperial)
                {
                    return TextResource.Yards;
                }
            }

            return TextResource.Meters;
        }
    }
}
