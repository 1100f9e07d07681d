/*
 * Groups items into density-based clusters. A point with at least minimumPoints items within
 * epsilon of it, under the supplied distance, starts a cluster, and the cluster grows
 * breadth-first through every reachable neighbour that is itself dense. Per-point state lives in
 * PointInfo wrappers, whose Label is null until the point is visited, -1 for noise, or a cluster
 * id. Points left as noise are not returned.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace CyleRa.Compete.Library.DataProcessing
{
    public class DBSCAN<T>
    {
        protected IDistance<T> DistanceFunc { get; }

        public DBSCAN(IDistance<T> distanceFunc)
        {
            DistanceFunc = distanceFunc ?? throw new ArgumentNullException(nameof(distanceFunc));
        }

        public ISet<Cluster> GetClusters(IEnumerable<T> dataset, double epsilon, int minimumPoints)
        {
            if (dataset == null)
            {
                throw new ArgumentNullException(nameof(dataset));
            }

            // Wrapping each item lets labels be tracked even when T has equal values, and every
            // RegionQuery scans all points, so a run makes on the order of n² distance calls.
            PointInfo[] pointsInfo = dataset.Select(x => new PointInfo(x)).ToArray();
            ISet<Cluster> clusters = new HashSet<Cluster>();

            int clusterId = 0;
            foreach (PointInfo point in pointsInfo)
            {
                if (point.Visited) continue;

                PointInfo[] neighbors = RegionQuery(pointsInfo, point, epsilon);

                if (neighbors.Length < minimumPoints)
                {
                    point.Label = PointInfo.Noise;
                }
                else
                {
                    // Ids start at 1, so they never collide with the noise label -1.
                    clusterId++;
                    Cluster cluster = ExpandCluster(pointsInfo, point, neighbors, epsilon, minimumPoints, clusterId);
                    clusters.Add(cluster);
                }
            }

            return clusters;
        }

        protected PointInfo[] RegionQuery(IEnumerable<PointInfo> dataset, PointInfo query, double epsilon)
        {
            return dataset.Where(x => DistanceFunc.Distance(query.Point, x.Point) <= epsilon).ToArray();
        }

        protected Cluster ExpandCluster(IEnumerable<PointInfo> dataset, PointInfo point, 
            IEnumerable<PointInfo> neighbors, double epsilon, int minimumPoints, int clusterId)
        {
            point.Label = clusterId;

            var cluster = new Cluster
            {
                point.Point
            };

            var queue = new Queue<PointInfo>(neighbors);

            while(queue.Any())
            {
                PointInfo pointInfo = queue.Dequeue();

                // A point labelled noise earlier lies within epsilon of a dense point, so it joins
                // this cluster as a border point. It is then already visited and gets skipped, so
                // its own neighbours are not added.
                if (pointInfo.IsNoise)
                {
                    pointInfo.Label = clusterId;
                    cluster.Add(pointInfo.Point);
                }

                // Points already in a cluster, this one included, are skipped, so each keeps the
                // first cluster it joined.
                if (pointInfo.Visited) continue;

                pointInfo.Label = clusterId;
                cluster.Add(pointInfo.Point);

                PointInfo[] ext = RegionQuery(dataset, pointInfo, epsilon);

                // Only dense points extend the search; a sparser point stays in the cluster but
                // the expansion stops there.
                if (ext.Length >= minimumPoints)
                {
                    foreach (var info in ext)
                    {
                        queue.Enqueue(info);
                    }
                }
            }

            return cluster;
        }

        /// <summary>
        /// Being a HashSet, a cluster keeps equal items only once.
        /// </summary>
        public class Cluster : HashSet<T>
        {

        }

        protected class PointInfo
        {

            public const int Noise = -1;
            public T Point;
            public int? Label; // cluster id

            public bool Visited => Label.HasValue;
            public bool IsNoise => Label.HasValue && Label.Value == Noise;

            public PointInfo(T point)
            {
                Point = point;
                Label = null;
            }
        }
    }
}
