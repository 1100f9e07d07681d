/*
 * Straight-line distance between two equal-length vectors: the square root of the summed squared
 * differences. Example: (0, 0) and (3, 4) give 9 + 16 = 25, so 5. Mismatched dimensions throw
 * ArgumentException.
 */
using System;

namespace CyleRa.Compete.Library
{
   /// <summary>
   ///    Calculates the Euclidean distance between two vectors of the same dimension
   /// </summary>
   public class EuclideanDistanceVector : IDistance<Vector>
   {
      public double Distance( Vector x, Vector y )
      {
         if ( x.Dimensions != y.Dimensions ) {
            throw new ArgumentException( $"dimension of `{nameof( x )}` ({x.Dimensions}) is inconsistent with the dimension of `{nameof( y.Dimensions )}` ({y.Dimensions})" );
         }

         double distance = 0;
         double d = 0;

         for ( int i = 0; i < x.Dimensions; i++ ) {
            d = x[i] - y[i];
            distance += d * d;
         }

         return Math.Sqrt( distance );
      }
   }
}
