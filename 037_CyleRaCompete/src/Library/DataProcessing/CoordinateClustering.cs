/*
 * Specialises the generic density clustering for coordinates using a geodesic distance, and finds
 * a cluster's centre on the sphere instead of averaging degrees.
 */
using System.Linq;

namespace CyleRa.Compete.Library.DataProcessing
{
    public class CoordinateClustering : DBSCAN<Coordinate>
    {
        public CoordinateClustering() : base(new GeodesicDistanceCoordinate()) { }


        public static Coordinate? GetCentroid(Cluster cluster)
        {
            int count = cluster?.Count ?? 0;

            if (count == 1)
            {
                return cluster.Single(); 
            }

            // Each point becomes a unit vector, the vectors are averaged, and the mean is turned
            // back into latitude and longitude. Example: (0°, 0°) and (0°, 90°) give (1,0,0) and
            // (0,1,0) with mean (0.5,0.5,0), so longitude is atan2(0.5, 0.5) = 45° and latitude is
            // 0°.
            if (count > 1)
            {
                double sumCosCos = 0;
                double sumCosSin = 0;
                double sumSin = 0;

                foreach (Coordinate point in cluster)
                {
                    double rLat = Units.DegreesToRadians(point.Latitude);
                    double rLon = Units.DegreesToRadians(point.Longitude);

                    sumCosCos += System.Math.Cos(rLat) * System.Math.Cos(rLon);
                    sumCosSin += System.Math.Cos(rLat) * System.Math.Sin(rLon);
                    sumSin += System.Math.Sin(rLat);
                }

                double cartX = sumCosCos / count;
                double cartY = sumCosSin / count;
                double cartZ = sumSin / count;

                double lon = System.Math.Atan2(cartY, cartX);
                double hyp = System.Math.Sqrt(cartX * cartX + cartY * cartY);
                double lat = System.Math.Atan2(cartZ, hyp);
                
                return Coordinate.Create(lat * 180 / System.Math.PI, lon * 180 / System.Math.PI);
            }

            // A null or empty cluster yields null.
            return null;
        }
    }
}
