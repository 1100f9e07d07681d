/*
 * Aligns two time series with dynamic time warping: a cumulative cost matrix is filled using a
 * pluggable vector distance, the cheapest path is traced back through it, and summary values and
 * scores are derived from both. The instance methods only forward to the static ones with the
 * stored distance. ComputeDistance returns just the final matrix cell, and the similarity and
 * error helpers read the DtwOutputInfo that ComputeDtwOutput builds.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace CyleRa.Compete.Library.DataProcessing
{
    public class DynamicTimeWarp
    {
        public IDistance<Vector> DistanceFunc { get; }

        public DynamicTimeWarp(IDistance<Vector> distanceFunc)
        {
            DistanceFunc = distanceFunc ?? throw new ArgumentException(nameof(distanceFunc));
        }

        public DtwOutputInfo ComputeDtwOutput(TimeSeries tsI, TimeSeries tsJ)
        {
            return ComputeDtwOutput(tsI, tsJ, DistanceFunc);
        }

        public double ComputeDistance(TimeSeries tsI, TimeSeries tsJ)
        {
            return ComputeDistance(tsI, tsJ, DistanceFunc);
        }

        public static DtwOutputInfo ComputeDtwOutput(TimeSeries tsI, TimeSeries tsJ, IDistance<Vector> distanceFunc)
        {
            if (tsI == null)
            {
                throw new ArgumentNullException(nameof(tsI));
            }

            if (tsJ == null)
            {
                throw new ArgumentNullException(nameof(tsJ));
            }
            
            if (distanceFunc == null)
            {
                throw new ArgumentNullException(nameof(distanceFunc));
            }
            
            // Empty input gives null here, which ComputeDistance turns into NaN.
            if (tsI.Count == 0 || tsJ.Count == 0)
            {
                return null;
            }

            int n = tsI.Count;
            int m = tsJ.Count;

            // D[i, j] holds the cheapest accumulated cost of aligning the first i+1 points of tsI
            // with the first j+1 points of tsJ, and the first row and column are running sums
            // because they can only be reached in a straight line. Example with absolute
            // difference as the distance, tsI = [0, 1] and tsJ = [0, 1, 1]: row 0 is 0, 1, 2 and
            // row 1 is 1, 0, 0, so the minimum distance is 0.
            var D = new Matrix(n, m);

            // local distance func
            Func<Vector, Vector, double> localDist = (x, y) => distanceFunc.Distance(x, y);

            // initialize matrix rows and cols
            D[0, 0] = localDist(tsI[0], tsJ[0]);

            // matrix row 0
            for (int j = 1; j < m; j++)
            {
                D[0, j] = D[0, j - 1] + localDist(tsI[0], tsJ[j]);
            }

            
            // compute state values for matrix
            for (int i = 1; i < n; i++)
            {
                // matrix col 0
                D[i, 0] = D[i - 1, 0] + localDist(tsI[i], tsJ[0]);

                // other columns
                for (int j = 1; j < m; j++)
                {
                    D[i, j] = localDist(tsI[i], tsJ[j]) + Min(D[i - 1, j], D[i, j - 1], D[i - 1, j - 1]);
                }
            }

            // compute summary values
            double minimumDistance = D[n - 1, m - 1];
            double totalDistance = double.NaN;
            double averageDistance = double.NaN;

            IndexPair[] warpPath = GetWarpPath(D);
            int warpPathLength = warpPath?.Length ?? 0;

            if (warpPathLength > 0)
            {
                totalDistance = 0;

                // Sums the accumulated cells along the path, not the local distances, so each term
                // already includes all cost before it.
                foreach (var idx in warpPath)
                {
                    totalDistance += D[idx.I, idx.J];
                }

                averageDistance = totalDistance / warpPathLength;
            }

            // NormalizingFactor is the path length, kept at least 1 so the similarity division
            // never divides by zero.
            var outputInfo = new DtwOutputInfo
            {
                I = tsI,
                J = tsJ,
                NormalizingFactor = Math.Max(1, warpPathLength),
                MinimumDistance = minimumDistance,
                AverageDistance = averageDistance,
                TotalDistance = totalDistance,
                CostMatrix = D,
                WarpPath = warpPath
            };

            return outputInfo;
        }

        public static double ComputeDistance(TimeSeries tsI, TimeSeries tsJ, IDistance<Vector> distanceFunc)
        {
            return ComputeDtwOutput(tsI, tsJ, distanceFunc)?.MinimumDistance ?? double.NaN;
        }

        /// <summary>
        /// Walks back from the last cell to (0, 0). At each step it moves to the cheapest of the
        /// diagonal, upper and left neighbours, preferring diagonal, then up, then left on ties,
        /// and moves straight along an edge once row or column 0 is reached. For the example above,
        /// (1, 2) goes left to (1, 1) and then diagonally to (0, 0).
        /// </summary>
        public static IndexPair[] GetWarpPath(Matrix costMatrix)
        {
            int rowIndex = costMatrix.N - 1;
            int colIndex = costMatrix.M - 1;

            IList<IndexPair> warpPath = new List<IndexPair>();
            // Pairs are inserted at the front, so the array runs from (0, 0) to the last cell and
            // holds between max(N, M) and N + M - 1 pairs.
            warpPath.Insert(0, new IndexPair(rowIndex, colIndex));

            // warp path
            while (rowIndex + colIndex > 0)
            {
                if (rowIndex == 0)
                {
                    colIndex--;
                }
                else if (colIndex == 0)
                {
                    rowIndex--;
                }
                else
                {
                    double dg = costMatrix[rowIndex - 1, colIndex - 1]; // diagonal
                    double cup = costMatrix[rowIndex - 1, colIndex];      // up
                    double crt = costMatrix[rowIndex, colIndex - 1];   // left

                    double min = Min(dg, cup, crt);

                    if (object.Equals(min, dg))
                    {
                        rowIndex--;
                        colIndex--;
                    }
                    else if (object.Equals(min, cup))
                    {
                        rowIndex--;
                    }
                    else if (object.Equals(min, crt))
                    {
                        colIndex--;
                    }
                }

                warpPath.Insert(0, new IndexPair(rowIndex, colIndex));
            }

            return warpPath.ToArray();
        }

        public static double ComputeSimilarity(double dist, double distMax)
        {
            // For non-negative dist and positive distMax the result lies in (0, 1]: zero gives 1,
            // and dist equal to distMax gives exp(-0.5), about 0.61.
            double similarity = Math.Exp((-dist) / (2 * distMax));
            return similarity;
        }

        public static double ComputeSimilarity(DtwOutputInfo dtwOutputInfo)
        {
            if (dtwOutputInfo == null)
            {
                throw new ArgumentNullException(nameof(dtwOutputInfo));
            }
            
            double maxDist = dtwOutputInfo.NormalizingFactor;
            double minDist = dtwOutputInfo.MinimumDistance;
            // Compares the minimum distance with the path length and clamps at 0; for example, a
            // 4-pair path with minimum distance 1 gives 0.75, and a distance of 4 or more gives 0.
            double similarity = Math.Max(0, (maxDist - minDist) / maxDist);
            return similarity;
        }

        public static double ComputeError(DtwOutputInfo timeSeriesInfo)
        {
            if (timeSeriesInfo == null)
            {
                throw new ArgumentNullException(nameof(timeSeriesInfo));
            }

            if ((timeSeriesInfo.WarpPath?.Length ?? 0) == 0)
            {
                return double.NaN;
            }

            double errorSum = 0;
            double error = 0;

            // Returns the root mean square of the accumulated path cells, or NaN as soon as a pair
            // lies outside the cost matrix.
            int count = timeSeriesInfo.WarpPath.Length;

            foreach (var indexPair in timeSeriesInfo.WarpPath)
            {
                if (!timeSeriesInfo.CostMatrix.ContainsIndexPair(indexPair))
                {
                    return double.NaN;
                }
                
                error = timeSeriesInfo.CostMatrix[indexPair.I, indexPair.J];
                errorSum += error * error;
            }
            
            return Math.Sqrt(errorSum / count);
        }

        private static double Min(double a, double b, double c)
        {
            return Math.Min(a, Math.Min(b, c));
        }
    }
}
