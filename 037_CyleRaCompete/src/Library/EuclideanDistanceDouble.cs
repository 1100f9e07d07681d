using System;

namespace CyleRa.Compete.Library
{
   /// <summary>
   ///    Calculates the Euclidean distance for a one dimensional space
   /// </summary>
   public class EuclideanDistanceDouble : IDistance<double>
   {
      /// <summary>
      /// Absolute difference; 2 and 5 give 3.
      /// </summary>
      public double Distance( double x, double y )
      {
         return Math.Abs( x - y );
      }
   }
}
