/*
 * Adapts Coordinate.GetDistance to IDistance: meters, or -1 for invalid input.
 */
namespace CyleRa.Compete.Library
{
   public class GeodesicDistanceCoordinate : IDistance<Coordinate>
   {
      public double Distance( Coordinate x, Coordinate y )
      {
         return Coordinate.GetDistance( x, y );
      }
   }
}
