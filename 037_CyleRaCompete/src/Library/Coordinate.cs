/*
 * Latitude/longitude pair in degrees with validity checks, value equality and spherical-Earth
 * geometry: distance, midpoint, initial bearing and two ways of moving a point by a distance.
 * Every calculation first checks IsValid and returns a sentinel (-1 or Invalid()) instead of
 * throwing. Results from the offset and midpoint methods are not wrapped back into range, so
 * callers may need IsValid afterwards.
 */
using System;
using System.Runtime.Serialization;
using Xamarin.Essentials;

namespace CyleRa.Compete.Library
{
   [DataContract]
   public struct Coordinate
   {
      #region Constants

      /// <summary>
      /// Sphere radius used only by the two offset methods; GetDistance goes through
      /// Xamarin.Essentials instead.
      /// </summary>
      private const double EarthRadiusMeters = 6378137;

      #endregion

      #region Properties

      [DataMember]
      public double Latitude { get; set; }

      [DataMember]
      public double Longitude { get; set; }

      /// <summary>
      /// Bounds are inclusive, so exactly ±90 and ±180 count as valid.
      /// </summary>
      [IgnoreDataMember]
      public bool IsValid => (Math.Abs( Latitude ) <= 90) &&
                             (Math.Abs( Longitude ) <= 180);

      /// <summary>
      /// No value is smaller in magnitude than double.Epsilon except zero, so this is true only for
      /// exact 0 or -0.
      /// </summary>
      [IgnoreDataMember]
      public bool IsZero => (Math.Abs( Latitude ) < double.Epsilon) &&
                            (Math.Abs( Longitude ) < double.Epsilon);

      #endregion

      #region Methods

      /// <summary>
      /// Compares both fields exactly with no tolerance; the two-argument Equals here is the static
      /// object.Equals on boxed doubles.
      /// </summary>
      public override bool Equals( object obj )
      {
         if (obj is Coordinate coordinate) {
            return Equals( Latitude, coordinate.Latitude ) && Equals( Longitude, coordinate.Longitude );
         }

         return false;
      }

      /// <summary>
      /// Combines both fields with the usual multiply-by-31 scheme so equal coordinates hash alike;
      /// unchecked lets the int wrap around instead of throwing.
      /// </summary>
      public override int GetHashCode()
      {
         unchecked
         {
            int hash = 1;
            hash = hash * 31 + Latitude.GetHashCode();
            hash = hash * 31 + Longitude.GetHashCode();

            return hash;
         }
      }

      #endregion

      #region Constructors

      /// <summary>
      /// A latitude of -180 fails IsValid, which is what makes this usable as a marker.
      /// </summary>
      public static Coordinate Invalid()
      {
         return new Coordinate { Latitude = -180, Longitude = -180 };
      }

      public static Coordinate Create( double latitude, double longitude )
      {
         return new Coordinate
         {
            Latitude = latitude,
            Longitude = longitude
         };
      }

      #endregion

      #region Calculations

      /// <summary>
      /// Returns meters, or -1 if either end is invalid, so callers must test for a negative result
      /// before using it.
      /// </summary>
      public static double GetDistance( Coordinate coordinateStart, Coordinate coordinateEnd )
      {
         if ((coordinateStart.IsValid == false) || (coordinateEnd.IsValid == false)) {
            return -1;
         }

         var positionA = new Location( coordinateStart.Latitude, coordinateStart.Longitude );
         var positionB = new Location( coordinateEnd.Latitude, coordinateEnd.Longitude );
         // Location.CalculateDistance gives kilometers; the result is converted to meters below.
         double distanceKilometers = Location.CalculateDistance( positionA, positionB, DistanceUnits.Kilometers );

         return Units.KilometersToMeters( distanceKilometers );
      }

      /// <summary>
      /// Spherical midpoint of the great-circle path, worked in radians and converted back to
      /// degrees at the end.
      /// </summary>
      public static Coordinate GetMidPoint( Coordinate coordinateStart, Coordinate coordinateEnd )
      {
         if ((coordinateStart.IsValid == false) || (coordinateEnd.IsValid == false)) {
            return Invalid();
         }

         double latitudeStart = Units.DegreesToRadians( coordinateStart.Latitude );
         double longitudeStart = Units.DegreesToRadians( coordinateStart.Longitude );
         double latitudeEnd = Units.DegreesToRadians( coordinateEnd.Latitude );
         double longitudeEnd = Units.DegreesToRadians( coordinateEnd.Longitude );
         double deltaLongtitude = longitudeEnd - longitudeStart;

         // bX and bY are the end point's position projected relative to the start meridian; they
         // feed both atan2 calls below.
         double bX = Math.Cos( latitudeEnd ) * Math.Cos( deltaLongtitude );
         double bY = Math.Cos( latitudeEnd ) * Math.Sin( deltaLongtitude );
         double latitude = Math.Atan2( Math.Sin( latitudeStart ) + Math.Sin( latitudeEnd ), Math.Sqrt( (Math.Cos( latitudeStart ) + bX) * (Math.Cos( latitudeStart ) + bX) + bY * bY ) );
         // The longitude is the start longitude plus an offset and is not wrapped, so it can fall
         // outside ±180.
         double longitude = longitudeStart + Math.Atan2( bY, Math.Cos( latitudeStart ) + bX );
            
         // Convert back from Radians to Degrees!
         latitude = Units.RadiansToDegrees( latitude );
         longitude = Units.RadiansToDegrees( longitude );

         return Create( latitude, longitude );
      }

      /// <summary>
      /// Initial great-circle bearing in degrees clockwise from north, in [0, 360); -1 signals an
      /// invalid input. Example: from (0, 0) to (0, 1) gives x &gt; 0 and y = 0, so atan2 returns
      /// π/2, i.e. 90 (east).
      /// </summary>
      public static double GetBearing( Coordinate coordinateStart, Coordinate coordinateEnd )
      {
         if ((coordinateStart.IsValid == false) || (coordinateEnd.IsValid == false)) {
            return -1;
         }

         double latitudeStart = Units.DegreesToRadians( coordinateStart.Latitude );
         double latitudeEnd = Units.DegreesToRadians( coordinateEnd.Latitude );
         double deltaLongitude = Units.DegreesToRadians( coordinateEnd.Longitude - coordinateStart.Longitude );

         // Y and X...
         double x = Math.Cos( latitudeEnd ) * Math.Sin( deltaLongitude );
         double y = Math.Cos( latitudeStart ) * Math.Sin( latitudeEnd ) - Math.Sin( latitudeStart ) * Math.Cos( latitudeEnd ) * Math.Cos( deltaLongitude );
         double radians = Math.Atan2( x, y );
         // atan2 yields -180..180 degrees; normalizing maps e.g. -90 to 270.
         double bearing = AngleMath.DegreesNormalize( Units.RadiansToDegrees( radians ) );

         return bearing;
      }

      /// <summary>
      ///    Determine the destination coordinate from north and east offsets in meters
      /// </summary>
      public static Coordinate OffsetCoordinate( Coordinate coordinate, double deltaNorthMeters, double deltaEastMeters )
      {
         if (coordinate.IsValid == false) {
            return Invalid();
         }

         // Flat-Earth approximation: offsets are converted to angles separately, which suits short
         // distances.
         double latitude = coordinate.Latitude;
         double longitude = coordinate.Longitude;

         // Example: 1000 m north is 1000 / 6378137 ≈ 0.000157 rad ≈ 0.00898 degrees of latitude.
         double deltaNorthRadians = deltaNorthMeters / EarthRadiusMeters;
         // An east step covers more longitude as latitude rises because parallels shrink with
         // cos(latitude); near the poles the divisor approaches zero and the offset grows without
         // bound.
         double deltaEastRadians = deltaEastMeters / (EarthRadiusMeters * Math.Cos( Units.DegreesToRadians( latitude ) ));

         double latitudeOffset = latitude + Units.RadiansToDegrees( deltaNorthRadians );
         double longitudeOffset = longitude + Units.RadiansToDegrees( deltaEastRadians );

         return Create( latitudeOffset, longitudeOffset );
      }

      /// <summary>
      /// Moves a point deltaMeters along a great circle; bearingAngle is in degrees with 0 north
      /// and 90 east, as the cos(heading) term on latitude shows.
      /// </summary>
      public static Coordinate OffsetCoordinateWithHeading( Coordinate coordinate, double deltaMeters, double bearingAngle )
      {
         if (coordinate.IsValid == false) {
            return Invalid();
         }

         double latitude = Units.DegreesToRadians( coordinate.Latitude );
         double longitude = Units.DegreesToRadians( coordinate.Longitude );
         double headingRadians = Units.DegreesToRadians( bearingAngle );
         // Distance becomes the angle subtended at the sphere's centre.
         double deltaRadians = deltaMeters / EarthRadiusMeters;

         double sinDeltaRadians = Math.Sin( deltaRadians );
         double cosDeltaRadians = Math.Cos( deltaRadians );
         double sinLatitude = Math.Sin( latitude );
         double cosLatitude = Math.Cos( latitude );

         double latitudeOffset = Math.Asin( (sinLatitude * cosDeltaRadians) + (cosLatitude * sinDeltaRadians * Math.Cos( headingRadians )) );
         // Uses the new latitude just computed, so the order of these two lines matters.
         double longitudeOffset = longitude + Math.Atan2( Math.Sin( headingRadians ) * sinDeltaRadians * cosLatitude,
                                                          cosDeltaRadians - sinLatitude * Math.Sin( latitudeOffset ) );

         latitudeOffset = Units.RadiansToDegrees( latitudeOffset );
         longitudeOffset = Units.RadiansToDegrees( longitudeOffset );

         return Create( latitudeOffset, longitudeOffset );
      }

      #endregion
   }
}
