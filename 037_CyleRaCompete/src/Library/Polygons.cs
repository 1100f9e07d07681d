/*
 * Point-in-polygon test by ray casting: a horizontal ray runs from the point toward +x, each
 * polygon edge it crosses is counted, and an odd count means inside. Segment intersection is built
 * on Points.GetOrientation, with bounding-box checks for colinear cases.
 */
using System;

namespace CyleRa.Compete.Library
{
   public static class Polygons
   {
      /// <summary>
      /// Returns false for a polygon that is not IsValid.
      /// </summary>
      public static bool ContainsPoint( Polygon2D polygon, Point2D point )
      {
         if ( polygon.IsValid == false ) {
            return false;
         }

         // The ray's far end sits at double.MaxValue on the point's own y.
         Point2D maxPoint = new Point2D( double.MaxValue, point.Y );

         int count = 0;
         int i = 0;

         // Visits each edge i→next once; the modulo joins the last vertex back to the first and
         // the loop ends when i returns to 0.
         do {
            int next = (i + 1) % polygon.Vertices;
            if ( Intersects( polygon[i], polygon[next], point, maxPoint ) ) {
               // The point lies on this edge's line, so whether it sits on the edge itself decides
               // the result immediately.
               if ( Points.GetOrientation( polygon[i], point, polygon[next] ) == 0 ) {
                  return CheckSegment( polygon[i], point, polygon[next] );
               }

               // A vertex on the ray is counted for only one of its two edges (half-open rule).
               if ( (polygon[i].Y > point.Y) != (polygon[next].Y > point.Y) ) {
                  count++;
               }
            }

            i = next;
         }
         while (i != 0);

         return (count % 2 == 1);
      }

      /// <summary>
      /// True when q lies within the axis-aligned bounding box of p and r; callers use it only
      /// after establishing colinearity.
      /// </summary>
      private static bool CheckSegment( Point2D p, Point2D q, Point2D r )
      {
         return (q.X <= Math.Max( p.X, r.X )) &&
                (q.X >= Math.Min( p.X, r.X )) &&
                (q.Y <= Math.Max( p.Y, r.Y )) &&
                (q.Y >= Math.Min( p.Y, r.Y ));
      }

      /// <summary>
      /// Segments p1q1 and p2q2 intersect when each straddles the other's line, or when an endpoint
      /// is colinear with and lies on the other segment.
      /// </summary>
      private static bool Intersects( Point2D p1, Point2D q1, Point2D p2, Point2D q2 )
      {
         int o1 = Points.GetOrientation( p1, q1, p2 );
         int o2 = Points.GetOrientation( p1, q1, q2 );
         int o3 = Points.GetOrientation( p2, q2, p1 );
         int o4 = Points.GetOrientation( p2, q2, q1 );

         if ((o1 != o2) && (o3 != o4)) {
            return true;
         }

         if ((o1 == 0) && CheckSegment( p1, p2, q1 )) {
            return true;
         }

         if ((o2 == 0) && CheckSegment( p1, q2, q1 )) {
            return true;
         }

         if ((o3 == 0) && CheckSegment( p2, p1, q2 )) {
            return true;
         }

         if ((o4 == 0) && CheckSegment( p2, q1, q2 )) {
            return true;
         }

         return false;
      }
   }
}
