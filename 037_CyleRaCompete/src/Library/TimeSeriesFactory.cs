/*
 * Builds TimeSeries objects from parallel arrays of per-axis values, or from a bundled data file.
 * Each array index becomes one Vector, so the arrays must have equal lengths. Empty arrays produce
 * an empty series of the stated dimension.
 */
using System;
using System.Linq;
using CyleRa.Compete.Library.ResourceLoader;

namespace CyleRa.Compete.Library
{
    public static class TimeSeriesFactory
    {
        /// <summary>
        /// Each value becomes a one-element Vector.
        /// </summary>
        public static TimeSeries Create1DTimeSeries(double[] values)
        {
            if (values == null)
            {
                throw new ArgumentNullException(nameof(values));
            }

            var ts = new TimeSeries(1);
            for (int i = 0; i < values.Length; ++i)
            {
                ts.Add(new Vector(new[] { values[i] }));
            }
            return ts;
        }

        /// <summary>
        /// X {1, 2} and Y {3, 4} give the vectors (1, 3) and (2, 4). Any null array or length
        /// mismatch throws before anything is built.
        /// </summary>
        public static TimeSeries Create2DTimeSeries(double[] valuesX, double[] valuesY)
        {
            if (valuesX == null)
            {
                throw new ArgumentNullException(nameof(valuesX));
            }

            if (valuesY == null)
            {
                throw new ArgumentNullException(nameof(valuesY));
            }

            if (valuesX.Length != valuesY.Length)
            {
                throw new ArgumentException("`valuesX` and `valuesY` must be of the same length");
            }

            var ts = new TimeSeries(2);
            for (int i = 0; i < valuesX.Length; ++i)
            {
                ts.Add(new Vector(new [] { valuesX[i], valuesY[i] }));
            }
            return ts;
        }

        public static TimeSeries Create3DTimeSeries(double[] valuesX, double[] valuesY, double[] valuesZ)
        {
            if (valuesX == null)
            {
                throw new ArgumentNullException(nameof(valuesX));
            }

            if (valuesY == null)
            {
                throw new ArgumentNullException(nameof(valuesY));
            }

            if (valuesZ == null)
            {
                throw new ArgumentNullException(nameof(valuesZ));
            }

            if (valuesX.Length != valuesY.Length || valuesX.Length != valuesZ.Length)
            {
                throw new ArgumentException("`valuesX`, `valuesY`, and `valuesZ` must be of the same length");
            }

            var ts = new TimeSeries(3);
            for (int i = 0; i < valuesX.Length; ++i)
            {
                ts.Add(new Vector(new [] { valuesX[i], valuesY[i], valuesZ[i] }));
            }
            return ts;
        }

        /// <summary>
        /// Opens the name as a resource stream and parses it with TimeSeriesDataReader, whose
        /// format gives the dimension count, then the series count, then each series' length and
        /// rows. Returns null if the file declares zero series. A null stream makes the reader
        /// constructor throw ArgumentNullException. The reader and the stream are both disposed on
        /// exit.
        /// </summary>
        public static TimeSeries CreateTimeSeriesFromDataFile(string dataFilename)
        {
            TimeSeries timeSeries = null;
            var loader = new ResourceLoader.ResourceLoader();
            using (var stream = loader.GetResourceStream(dataFilename))
            using (var reader = new TimeSeriesDataReader(stream))
            {
                // Time series data set files can contain multiple time series; only the first one is returned.
                var timeSeriesArray = reader.GetTimeSeriesData();
                timeSeries = timeSeriesArray?.FirstOrDefault();
            }

            return timeSeries;
        }
    }
}
