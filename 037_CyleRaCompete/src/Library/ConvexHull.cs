/*
 * Builds the convex hull of 2D points with the monotone chain method. The input is copied and
 * sorted with Point2D's own ordering, then a lower chain and an upper chain are built in two
 * sweeps that pop any point not making a counter-clockwise turn.
 */
using System;
using System.Collections.Generic;

namespace CyleRa.Compete.Library
{
   /// <summary>
   ///    Ref: https://www.geeksforgeeks.org/convex-hull-monotone-chain-algorithm/
   /// </summary>
   public static class ConvexHull
   {
      /// <summary>
      /// Throws on null; the input list itself is never modified.
      /// </summary>
      public static IList<Point2D> CreateConvexHull( IList<Point2D> points )
      {
         if (points == null) {
            throw new ArgumentNullException( nameof( points ) );
         }

         // This algorithm only works with 4+ points!
         if( points.Count < 4 ) {
            // Returns the very same list instance, not a copy.
            return points;
         }

         var sortedPoints = new List<Point2D>( points );
         sortedPoints.Sort();

         return CreateConvexHullPresorted( sortedPoints );
      }

      private static IList<Point2D> CreateConvexHullPresorted( IList<Point2D> points )
      {
         bool IsCounterClockwise( Point2D p, Point2D q, Point2D r )
         {
            return Points.GetOrientation( p, q, r ) == Points.CounterClockwise;
         }

         int pointsCount = points.Count;

         // To store results
         IList<Point2D> hull = new List<Point2D>( pointsCount );

         // Build lower hull
         for( int i = 0; i < pointsCount; i++ ) {
            Point2D point = points[i];

            // Remove points which are not part of convex hull from the lower hull
            while( (hull.Count >= 2) && (IsCounterClockwise( hull[hull.Count - 2], hull[hull.Count - 1], point ) == false) ) {
               hull.RemoveAt( hull.Count - 1 );
            }

            hull.Add( point );
         }

         // Build upper hull
         int j = pointsCount - 1;
         // Only points added during the upper sweep may be popped; the threshold protects the
         // finished lower chain.
         int count = hull.Count + 1;

         // The first pass re-adds the last sorted point; on the next step the zero-length edge is
         // not counter-clockwise, so that duplicate is popped.
         for( ; j >= 0; j-- ) {
            Point2D point = points[j];

            while( (hull.Count >= count) && (IsCounterClockwise( hull[hull.Count - 2], hull[hull.Count - 1], point ) == false) ) {
               hull.RemoveAt( hull.Count - 1 );
            }

            hull.Add( point );
         }

         // The upper sweep ends by re-adding the first sorted point, which already starts the
         // hull, so the duplicate is dropped.
         hull.RemoveAt( hull.Count - 1 );

         return hull;
      }
   }
}
