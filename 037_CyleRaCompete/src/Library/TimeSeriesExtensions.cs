/*
 * Turns a TimeSeries into a Matrix with one row per dimension and one column per sample, copying
 * values; e.g. 3 samples of 2 dimensions give a 2×3 matrix.
 */
namespace CyleRa.Compete.Library
{
   public static class TimeSeriesExtensions
   {
      public static Matrix GetMatrix( this TimeSeries timeSeries )
      {
         Matrix matrix = new Matrix( timeSeries.Dimensions, timeSeries.Count );

         for( int i = 0; i < matrix.M; i++ ) {
            // M equals the sample count, so column i receives sample i's components.
            matrix.SetCol( i, timeSeries[i].Data );
         }

         return matrix;
      }
   }
}
