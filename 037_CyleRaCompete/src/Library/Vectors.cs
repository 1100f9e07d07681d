/*
 * Basic vector algebra over Vector: dot product, magnitude, and 2D and 3D cross products, each
 * checking dimensions and throwing ArgumentException on a mismatch.
 */
using System;

namespace CyleRa.Compete.Library
{
   public static class Vectors
   {
      public static double GetDotProduct( Vector v0, Vector v1 )
      {
         if (v0.Dimensions != v1.Dimensions) {
            throw new ArgumentException( "dimensions of `v0` and `v1` must be the same" );
         }

         double p = 0;
         for( int i = 0; i < v0.Dimensions; i++ ) {
            p += v0[i] * v1[i];
         }

         return p;
      }

      /// <summary>
      /// Square root of the summed squares; a zero-length vector gives 0.
      /// </summary>
      public static double GetMagnitude( this Vector v0 )
      {
         double m = 0;
         for( int i = 0; i < v0.Dimensions; i++ ) {
            m += v0[i] * v0[i];
         }

         return Math.Sqrt( m );
      }

      /// <summary>
      /// The z-component of the 3D cross product; its sign gives the turn direction used by
      /// Points.GetOrientation.
      /// </summary>
      public static double GetCrossProduct2D( Vector v0, Vector v1 )
      {
         if ((v0.Dimensions != 2) || (v1.Dimensions != 2)) {
            throw new ArgumentException( "`v0` and `v1` must be 2D vectors" );
         }

         return v0.I * v1.J - v0.J * v1.I;
      }

      /// <summary>
      /// Example: (1,0,0)×(0,1,0) gives (0·0−0·1, 0·0−1·0, 1·1−0·0) = (0,0,1).
      /// </summary>
      public static Vector GetCrossProduct3D( Vector v0, Vector v1 )
      {
         if ((v0.Dimensions != 3) || (v1.Dimensions != 3)) {
            throw new ArgumentException( "`v0` and `v1` must be 3D vectors" );
         }

         double a = v0.J * v1.K - v0.K * v1.J;
         double b = v0.K * v1.I - v0.I * v1.K;
         double c = v0.I * v1.J - v0.J * v1.I;

         return new Vector( a, b, c );
      }
   }
}
