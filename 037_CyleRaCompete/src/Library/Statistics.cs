/*
 * Per-dimension rescaling of a TimeSeries: min-max normalization, z-score standardization and mean
 * removal. Each works on a deep copy, so the input series is unchanged, and each treats column j
 * across all samples independently.
 */
using System;

namespace CyleRa.Compete.Library
{
   public static class Statistics
   {
      /// <summary>
      /// Maps each dimension to [0, 1]; e.g. 2, 4, 6 becomes 0, 0.5, 1. A constant dimension gives
      /// 0/0, which is NaN.
      /// </summary>
      public static TimeSeries Normalize( TimeSeries timeSeries )
      {
         if (timeSeries == null) {
            throw new ArgumentNullException( nameof( timeSeries ) );
         }

         int samples = timeSeries.Count;
         int dimensions = timeSeries.Dimensions;

         TimeSeries normalized = timeSeries.Copy();
         for( int j = 0; j < dimensions; j++ ) {
            // Starting from the opposite extremes lets the first sample set both bounds.
            double min = double.MaxValue;
            double max = double.MinValue;
            for( int i = 0; i < samples; i++ ) {
               double value = timeSeries[i, j];
               if (value < min) {
                  min = value;
               }

               if (value > max) {
                  max = value;
               }
            }

            for( int i = 0; i < samples; i++ ) {
               normalized[i, j] = (timeSeries[i, j] - min) / (max - min);
            }
         }

         return normalized;
      }

      /// <summary>
      /// Uses the sample standard deviation (n - 1 divisor). Example: 1, 2, 3 has mean 2 and
      /// squared deviations summing to 2; 2 / 2 = 1, so the output is -1, 0, 1.
      /// </summary>
      public static TimeSeries Standardize( TimeSeries timeSeries )
      {
         if (timeSeries == null) {
            throw new ArgumentNullException( nameof( timeSeries ) );
         }

         int samples = timeSeries.Count;
         int dimensions = timeSeries.Dimensions;

         TimeSeries standardized = timeSeries.Copy();

         for( int j = 0; j < dimensions; j++ ) {
            // Calculate mean
            double mean = 0;
            for( int i = 0; i < samples; i++ ) {
               mean += timeSeries[i, j];
            }

            mean /= samples;

            // Calculate stddev
            double stddev = 0;
            for( int i = 0; i < samples; i++ ) {
               double v = timeSeries[i, j] - mean;
               stddev += v * v;
            }

            // With a single sample the divisor is zero and the result is NaN, which the floor
            // check below does not catch.
            stddev = Math.Sqrt( stddev / (samples - 1) );
            // A near-constant dimension divides by 1 instead, so it is only centred and not blown
            // up.
            if (stddev < 0.001) {
               stddev = 1;
            }

            for( int i = 0; i < samples; i++ ) {
               standardized[i, j] = (timeSeries[i, j] - mean) / stddev;
            }
         }

         return standardized;
      }

      /// <summary>
      /// Subtracts each dimension's mean; an empty series writes nothing.
      /// </summary>
      public static TimeSeries Demean( TimeSeries timeSeries )
      {
         if (timeSeries == null) {
            throw new ArgumentNullException( nameof( timeSeries ) );
         }

         int samples = timeSeries.Count;
         int dimensions = timeSeries.Dimensions;

         TimeSeries demeaned = timeSeries.Copy();

         for( int j = 0; j < dimensions; j++ ) {
            double mean = 0;
            for( int i = 0; i < samples; i++ ) {
               mean += timeSeries[i, j];
            }

            mean /= samples;

            for( int i = 0; i < samples; i++ ) {
               demeaned[i, j] = timeSeries[i, j] - mean;
            }
         }

         return demeaned;
      }
   }
}
