using System;
using System.Collections.Generic;
using System.Linq;
using CyleRa.Compete.Library;
using CyleRa.Compete.Services.CoursePlay.Util;
using CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.GolfCourse;

namespace CyleRa.Compete.Services.AutoScoring.Util
{
    public static class HoleGeometry
    {
        /// <summary>
        /// Updated HoleFeatures to create a polygon
        /// </summary>

        public static Polygon2D? GetPolygonFromFeatures(HoleFeature holeFeatures)
        {
            if (holeFeatures == null) { return null; }

            Coordinate teeCenter = holeFeatures.TeeBox.GetCoordinate();
            Coordinate greensCenter = holeFeatures.GreenCenter.GetCoordinate();
            Coordinate fairwayCenter = holeFeatures.Fairway?.GetCoordinate() ?? greensCenter;

            Polygon2D polygon = GetPolygonFromFeatures(teeCenter, fairwayCenter, greensCenter);
            
            // Extra features only enlarge the outline. The hull wraps the six base points and
            // every feature point, and its point order replaces the base order.
            if (holeFeatures.OtherFeatures?.Count > 0)  { 
                IList<Point2D> listPoints = new List<Point2D>(polygon.Points);

                foreach (var feature in holeFeatures.OtherFeatures) {
                    listPoints.Add(feature.GetCoordinate().ToPoint());
                }
                listPoints  = ConvexHull.CreateConvexHull(listPoints);
                polygon = new Polygon2D(listPoints.ToArray());
            }

            return polygon;
        }

        /// <summary>
        /// Creates a polygon consisting of six points, the first and second of which are the tees,  
        /// the third directly across from origin at some distance away from the polygon, the fourth
        /// which is the first corner 90 degrees of the green, the fifth which is a second corner and
        /// travels 90 degrees straight back to the origin.
        /// </summary>
        /// <param name="teesCenter">Origin point where hole starts</param>
        /// <param name="fairwayCenter">Fairway center to determine if polygon is for straight left to right, a dog leg left to dog leg right</param>
        /// <param name="greensCenter">End point where hole ends</param>
        /// <returns>A new hole polygon object</returns>
        public static Polygon2D GetPolygonFromFeatures(Coordinate teesCenter, Coordinate fairwayCenter, Coordinate greensCenter)
        {
            // Works in raw latitude/longitude degrees. Only the offsets below use a distance.
            Coordinate a = teesCenter;
            Coordinate b = CorrectFairwayCenter(teesCenter, fairwayCenter, greensCenter);
            Coordinate c = greensCenter;

            // Create vectors in suitable reference frame (ha) for calculating angles and signs
            Vector ba = new Vector(a.Latitude - b.Latitude, a.Longitude - b.Longitude);
            Vector bc = new Vector(c.Latitude - b.Latitude, c.Longitude - b.Longitude);

            // Get angle between ab and bc using dot product and its inverse (aka arccos)
            double dotproduct = Vectors.GetDotProduct(ba, bc) / (Vectors.GetMagnitude(ba) * Vectors.GetMagnitude(bc));
            // This is the angle at the fairway between tee and green. It is 180 for a straight
            // hole and smaller as the dogleg sharpens. When tee and green coincide, the vectors
            // have zero length and the angle is NaN.
            double angle = Units.RadiansToDegrees(Math.Acos(Math.Max(-1.0, Math.Min(1.0, dotproduct))));
            double angleoverallows = 90;

            // Get the sign of the of ABC
            Vector ab = new Vector(b.Latitude - a.Latitude, b.Longitude - a.Longitude);
            Vector ac = new Vector(c.Latitude - a.Latitude, c.Longitude - a.Longitude);
            double cp = Vectors.GetCrossProduct2D(ab, ac);
            // The cross product sign gives the bend direction: left and right doglegs get opposite
            // signs, and collinear points give 0.
            double sign = Math.Sign(cp);

            // Calculate angle of polygonal corner angle relative to old corner angle and preserves negative signage
            double ac_phi = angleoverallows - sign * ((180 - angle) / 2);

            // Calculate heading between points
            double ab_heading = Coordinate.GetBearing(a, b);
            double bc_heading = Coordinate.GetBearing(b, c);

            // 22.86 meters: to one elephant foot
            // 29.29 to elephant foot to corner distance when 90 degree angles are used

            double tees_offset_angle_left = AngleMath.DegreesRotateRight(ab_heading);
            double tees_offset_angle_right = AngleMath.DegreesInvert(tees_offset_angle_left);

            double fairway_offset_angle = AngleMath.DegreesRotateBy(bc_heading, ac_phi);
            double fairway_offset_angle_backward = AngleMath.DegreesInvert(fairway_offset_angle);

            double green_offset_angel_90_degrees_left = AngleMath.DegreesRotateRight(bc_heading);
            double green_offset_angel_90_degrees_right = AngleMath.DegreesInvert(green_offset_angel_90_degrees_left);

            // The tee is pushed back against ab_heading and the green pushed on along bc_heading,
            // each by 22.86, so the outline covers both ends.
            a = Coordinate.OffsetCoordinateWithHeading(a, 22.86, AngleMath.DegreesInvert(ab_heading));
            c = Coordinate.OffsetCoordinateWithHeading(c, 22.86, bc_heading);

            // coordinates for elephant footprints (easier to read and explained by their respective variable names)
            Coordinate elephant_footprint1 = Coordinate.OffsetCoordinateWithHeading(a, 29.29, tees_offset_angle_left); //elephant foot 1
            Coordinate elephant_footprint2 = Coordinate.OffsetCoordinateWithHeading(a, 29.29, tees_offset_angle_right); //elephant foot 2
            Coordinate elephant_footprint3 = Coordinate.OffsetCoordinateWithHeading(b, 45.72, fairway_offset_angle_backward); //elephant foot 3
            Coordinate elephant_footprint4 = Coordinate.OffsetCoordinateWithHeading(c, 22.86, green_offset_angel_90_degrees_right); //elephant foot 4
            Coordinate elephant_footprint5 = Coordinate.OffsetCoordinateWithHeading(c, 22.86, green_offset_angel_90_degrees_left); //elephant foot 5
            Coordinate elephant_footprint6 = Coordinate.OffsetCoordinateWithHeading(b, 45.72, fairway_offset_angle); //elephant foot 6

            //convert coordinates to simple X, Y points
            Point2D ElephantFootprint1 = ToPoint(elephant_footprint1);
            Point2D ElephantFootprint2 = ToPoint(elephant_footprint2);
            Point2D ElephantFootprint3 = ToPoint(elephant_footprint3);
            Point2D ElephantFootprint4 = ToPoint(elephant_footprint4);
            Point2D ElephantFootprint5 = ToPoint(elephant_footprint5);
            Point2D ElephantFootprint6 = ToPoint(elephant_footprint6);

            Polygon2D polygon = new Polygon2D(ElephantFootprint1, ElephantFootprint2, ElephantFootprint3, ElephantFootprint4, ElephantFootprint5, ElephantFootprint6);
            return polygon;
        }

        /// <summary>
        /// The fairway center is replaced by the midpoint of tees and greens when it is invalid, zero,
        /// or closer than 1 to either the teesCenter or the greensCenter
        /// </summary>
        private static Coordinate CorrectFairwayCenter(Coordinate teesCenter, Coordinate fairwayCenter, Coordinate greensCenter)
        {
            bool isFairwayValid = fairwayCenter.IsValid && !fairwayCenter.IsZero;
            double fairwayToTeesDistance = Coordinate.GetDistance(fairwayCenter, teesCenter);
            double fairwayToGreensDistance = Coordinate.GetDistance(fairwayCenter, greensCenter);

            // Below 1 (in GetDistance's unit) the fairway would sit on an end point and give a
            // zero-length vector in the angle math.
            if ( !isFairwayValid || (fairwayToTeesDistance < 1) || (fairwayToGreensDistance < 1))
            {
                return Coordinate.GetMidPoint(teesCenter, greensCenter);
            }

            return fairwayCenter;
        }

        /// <summary>
        /// converts a coordinate (latitude | longitude) to a Point (X | Y)
        /// </summary>
        private static Point2D ToPoint(this Coordinate coordinate)
        {
            // X is latitude and Y is longitude, in unscaled degrees, so any test against these
            // polygons must use the same mapping.
            return new Point2D(coordinate.Latitude, coordinate.Longitude);
        }
    }
}
