/*
 * Extension methods on double that convert between frequency and period and between length, angle
 * and pressure units. Each is a single multiplication or reciprocal, except the angle methods,
 * which delegate to Xamarin.Essentials UnitConverters.
 */
using System;

using Xamarin.Essentials;

namespace CyleRa.Compete.Library
{
    public static class Units
    {
        /// <summary>
        /// Takes the reciprocal, so 50 Hz gives 0.02 s. Only zero has a magnitude below
        /// double.Epsilon, so zero returns double.MaxValue instead of dividing, and callers get a
        /// large finite number rather than infinity.
        /// </summary>
        public static double FrequencyToTimePeriod(this double frequency)
        {
            if (Math.Abs(frequency) < double.Epsilon)
            {
                return double.MaxValue;
            }
            return 1.0 / frequency;
        }

        /// <summary>
        /// Uses the same zero guard as FrequencyToTimePeriod; a 0.25 s period gives 4.
        /// </summary>
        public static double TimePeriodToFrequency(this double timePeriod)
        {
            if (Math.Abs(timePeriod) < double.Epsilon)
            {
                return double.MaxValue;
            }
            return 1.0 / timePeriod;
        }

        public static double FeetToMeters(this double feet)
        {
            // 1 feet = 0.3048037064 meters
            return feet * 0.3048037064;
        }

        public static double YardsToMeters(this double yards)
        {
            return yards * 0.91;
        }

        public static double MetersToFeet(this double meters)
        {
            return meters * 3.2808;
        }

        public static double MetersToYards(this double meters)
        {
            return meters * 1.09;
        }

        public static double MetersToMiles(this double meters)
        {
            return meters * 0.00062; // 1 mile = 1609.34 meters
        }

        public static double KilometersToMeters(this double kilometers)
        {
            // 1 km = 1000 meters
            return kilometers * 1000.0;
        }

        /// <summary>
        /// For example, 10 miles gives 16.09344 km.
        /// </summary>
        public static double MilesToKilometers(this double miles)
        {
            return miles * 1.609344;
        }
        
        public static double DegreesToRadians(this double degrees)
        {
            return UnitConverters.DegreesToRadians(degrees);
        }

        public static double RadiansToDegrees(this double radians)
        {
            return UnitConverters.RadiansToDegrees(radians);
        }

        public static double HectopascalToMillibar(this double hectopascal)
        {
            // 1 hPa = 1 mb
            return hectopascal * 1.0;
        }

        /// <summary>
        /// For example, 1013.25 hPa gives about 29.92 inHg.
        /// </summary>
        public static double HectopascalToInchesMercury(this double hectopascal)
        {
            // 1 hPa = 0.02952998307 inHg
            return hectopascal * 0.02952998307;
        }

        public static double HectopascalToKilopascal(this double hectopascal)
        {
            // 10 hPa = 1 kPa
            return hectopascal * 0.1;
        }

        public static double KilopascalToMillibar(this double kilopascal)
        {
            // 1 kPa = 10 mb
            return kilopascal * 10.0;
        }
    }
}
