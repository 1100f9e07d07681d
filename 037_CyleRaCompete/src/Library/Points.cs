/*
 * Classifies the turn made by three 2D points using the sign of a cross product, with named
 * integer results.
 */
using System;

namespace CyleRa.Compete.Library
{
   public static class Points
   {
      #region Legacy 3PO Point Orientation Logic

      public const int Colinear = 0;

      public const int Clockwise = -1;

      public const int CounterClockwise = 1;

      /// <summary>
      /// Crosses p0→p1 with p0→p2. Example: (0,0), (1,0), (0,1) gives (1,0)×(0,1) = 1, so
      /// CounterClockwise. The epsilon test means only an exact zero counts as colinear.
      /// </summary>
      public static int GetOrientation( Point2D p0, Point2D p1, Point2D p2 )
      {
         Vector A = Vector.Builder.Create2D( p0, p1 );
         Vector B = Vector.Builder.Create2D( p0, p2 );

         double crossProduct = Vectors.GetCrossProduct2D( A, B );
         if (Math.Abs( crossProduct ) < double.Epsilon) {
            return Colinear;
         }
         else if (crossProduct < 0) {
            return Clockwise;
         }
         else {
            return CounterClockwise;
         }
      }

      #endregion
   }
}
